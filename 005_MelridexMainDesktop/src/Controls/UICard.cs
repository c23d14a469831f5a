using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melridex.Controls.Utility;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Owner-drawn card under the story and feed cards, drawn like UIUser: a 36 px header when
    /// closed and OpenHeight when open. A click on the header or focus opens it, a left click on
    /// the header or leaving closes it. The child controls show only while it is open.
    /// </summary>
    public abstract class UICard : Control
    {
        protected const int HeaderHeight = 36;
        protected const int OffsetLeft = 6;

        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private ContextMenuStrip cmCard;
        protected Font FontSmall = new Font("Segoe UI", 8.25f);
        protected int OpenHeight = 100;

        private bool isOpen;
        private bool openedOnEnter;
        private bool isMouseOver;
        private Rectangle titleRec;

        public event EventHandler OpenCloseChanged;

        public bool IsOpen
        {
            get { return isOpen; }
        }

        protected UICard()
        {
            this.cmCard = new ContextMenuStrip(this.components);
            this.cmCard.Opening += new System.ComponentModel.CancelEventHandler(cmCard_Opening);
            this.ContextMenuStrip = this.cmCard;

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.Height = HeaderHeight;
            this.Width = 280;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        public virtual void SetText()
        {
            Utility.Translator.TranslateMenu(this.cmCard.Items);
            Invalidate();
        }

        protected ToolStripMenuItem AddMenuItem(string name, EventHandler click)
        {
            ToolStripMenuItem mi = new ToolStripMenuItem();
            mi.Name = name;
            mi.Click += click;
            this.cmCard.Items.Add(mi);
            return mi;
        }

        /// <summary>
        /// Lets a card enable or relabel its menu items before the menu shows.
        /// </summary>
        protected virtual void OnMenuOpening()
        {
        }

        private void cmCard_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnMenuOpening();
        }

        public void Open()
        {
            this.Height = OpenHeight;
            this.isOpen = true;
            foreach (Control control in this.Controls)
            {
                control.Visible = true;
            }
            onOpenCloseChanged();
            this.Focus();
            this.Invalidate();
        }

        public void Close()
        {
            this.Height = HeaderHeight;
            this.isOpen = false;
            foreach (Control control in this.Controls)
            {
                control.Visible = false;
            }
            onOpenCloseChanged();
            this.Invalidate();
        }

        /// <summary>
        /// Called on a left click on the title of an open card. A card that returns false is
        /// closed, as by a click elsewhere on the header.
        /// </summary>
        protected virtual bool OnTitleClick()
        {
            return false;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!isOpen)
            {
                Open();
                openedOnEnter = true;
                BeginInvoke(new MethodInvoker(() => openedOnEnter = false));
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (isOpen && Parent != null)
            {
                Close();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && isOpen && Parent != null)
            {
                Close();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isMouseOver = true;
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseOver = false;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // As in UIUser, a closed card opens on any button, so the context menu belongs to the
            // card it was opened on; an open card closes only on the left button.
            if (e.Y < HeaderHeight)
            {
                if (!isOpen)
                {
                    Open();
                }
                else if (e.Button == MouseButtons.Left && !openedOnEnter)
                {
                    if (!(titleRec.Contains(e.Location) && OnTitleClick()))
                    {
                        Close();
                    }
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Cursor = e.Y < HeaderHeight ? Cursors.Hand : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected abstract void PaintCard(Graphics g);

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle controlRectangle = new Rectangle(0, 0, this.Width, this.Height);
            using (GraphicsPath path = Drawings.GetRoundedRectPath(controlRectangle, 3, 0))
            {
                if (isOpen)
                {
                    g.FillPath(Brushes.White, path);
                }
                else if (isMouseOver)
                {
                    using (Brush hover = new SolidBrush(Color.FromArgb(193, 210, 236)))
                    {
                        g.FillPath(hover, path);
                    }
                }
                else
                {
                    using (LinearGradientBrush bgBrush = new LinearGradientBrush(controlRectangle, Color.FromArgb(247, 245, 241), Color.FromArgb(196, 196, 173), LinearGradientMode.Vertical))
                    {
                        bgBrush.SetSigmaBellShape(0.14f, 0.4f);
                        g.FillPath(bgBrush, path);
                    }
                }
            }

            if (isOpen)
            {
                Rectangle shadowRec = new Rectangle(3, this.Height - 5, this.Width - 3, 5);
                using (LinearGradientBrush shadowBrush = new LinearGradientBrush(shadowRec, Color.Gray, Color.White, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(shadowBrush, shadowRec);
                }
                using (Pen frame = new Pen(Color.FromArgb(49, 106, 197), 0.001f))
                {
                    g.DrawRectangle(frame, 0, 0, Width - 1, Height - 5);
                }
                using (Pen separator = new Pen(Color.Silver, 0.001f))
                {
                    g.DrawLine(separator, OffsetLeft, HeaderHeight, this.Width - 6, HeaderHeight);
                }
            }
            else if (isMouseOver)
            {
                using (Pen frame = new Pen(Color.FromArgb(49, 106, 197), 0.001f))
                {
                    g.DrawRectangle(frame, 0, 0, Width - 1, Height - 1);
                }
            }
            else
            {
                using (Pen border = new Pen(ColorTranslator.FromHtml("#A6A69D"), 0.001f))
                {
                    g.DrawLine(border, 0, 0, 0, 35);
                    g.DrawLine(border, 0, 35, this.Width - 1, 35);
                    g.DrawLine(border, Width - 1, 0, this.Width - 1, 35);
                }
            }

            PaintCard(g);
        }

        /// <summary>
        /// Draws the title (bold while unread, as a link while open when titleIsLink), the source and
        /// date line below it, and the rating at the right in the colour of StarControl's number.
        /// </summary>
        protected void DrawHeader(Graphics g, string title, string sourceAndDate, int rating, bool bold, bool titleIsLink)
        {
            TextFormatFlags tff = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis | TextFormatFlags.NoPrefix;
            FontStyle style = bold ? FontStyle.Bold : FontStyle.Regular;
            Color titleColor = Color.Black;
            if (isOpen && titleIsLink)
            {
                style |= FontStyle.Underline;
                titleColor = Color.FromArgb(49, 106, 197);
            }

            // The title leaves 45 px at the right for the rating, as UIUser's name leaves room for
            // its share button.
            using (Font f = new Font("Segoe UI", 9.0f, style))
            {
                Size textSize = TextRenderer.MeasureText(title, f);
                this.titleRec = new Rectangle(OffsetLeft, 3, Math.Min(textSize.Width, this.Width - 45 - OffsetLeft), textSize.Height);
                TextRenderer.DrawText(g, title, f, new Rectangle(OffsetLeft, 3, this.Width - 45 - OffsetLeft, textSize.Height), titleColor, tff);
            }

            TextRenderer.DrawText(g, sourceAndDate, FontSmall, new Rectangle(OffsetLeft, 19, this.Width - 45 - OffsetLeft, 15), Color.DimGray, tff);

            using (Font ratingFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, rating.ToString(), ratingFont, new Rectangle(this.Width - 40, 3, 34, 15), ColorTranslator.FromHtml("#B0A18E"), TextFormatFlags.Right | TextFormatFlags.SingleLine);
            }
        }

        /// <summary>
        /// Draws wrapped text in the open part; the text is cut with an ellipsis where it does not
        /// fit.
        /// </summary>
        protected void DrawDetail(Graphics g, string text, int y, int height)
        {
            TextFormatFlags tff = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(g, text, FontSmall, new Rectangle(OffsetLeft, y, this.Width - 2 * OffsetLeft, height), Color.Black, tff);
        }

        /// <summary>
        /// Story and feed descriptions are HTML; the card shows their text only.
        /// </summary>
        protected static string PlainText(string html)
        {
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), "\\s+", " ").Trim();
        }

        /// <summary>
        /// The source followed by the date (Updated, else Published), as the header's second line
        /// and the viewer's title line show them.
        /// </summary>
        protected static string SourceAndDate(string source, DateTime? updated, DateTime? published)
        {
            DateTime? date = updated.HasValue ? updated : published;
            if (!date.HasValue)
            {
                return source;
            }
            return (source.Length > 0 ? source + "  " : string.Empty) + date.Value.ToString("g");
        }

        protected static string TagsText(string label, List<string> tags, string noTags)
        {
            return label + " " + (tags.Count > 0 ? string.Join(", ", tags.ToArray()) : noTags);
        }

        private void onOpenCloseChanged()
        {
            if (OpenCloseChanged != null)
            { OpenCloseChanged(this, new EventArgs()); }
        }
    }
}
