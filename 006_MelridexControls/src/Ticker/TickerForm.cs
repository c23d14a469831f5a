using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melridex.Common.Feeds;

namespace Melridex.Controls.Ticker
{
    /// <summary>
    /// Borderless strip: the caption at the left (drag it to move the window), the stories
    /// scrolling to the left, a close mark at the right. Only a story's title is a link.
    /// </summary>
    public class TickerForm : Form
    {
        private const int TickerHeight = 22;
        private const int CloseWidth = 18;
        private const int StoryGap = 30;
        private const float PixelsPerTick = 2;

        private class Story
        {
            public UserFeedItem UserFeedItem;
            public string Title;
            public string Rest;
            public int X;
            public int TitleWidth;
            public int Width;
        }

        private readonly TickerController controller;
        private readonly Timer tmrScroll = new Timer();
        private readonly Font titleFont;
        private readonly Font captionFont;
        private List<Story> stories = new List<Story>();
        private int stripWidth;
        private int captionWidth;
        private string caption = "";
        private float offset;
        private Point dragStart;
        private bool dragging;

        public double SpeedRatio { get; set; } = 1;

        internal TickerForm(TickerController controller)
        {
            this.controller = controller;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            DoubleBuffered = true;
            BackColor = Color.FromArgb(229, 238, 255);
            titleFont = new Font(Font, FontStyle.Underline);
            captionFont = new Font(Font, FontStyle.Bold);
            tmrScroll.Interval = 30;
            tmrScroll.Tick += new EventHandler(tmrScroll_Tick);
            LayoutStories();
        }

        internal void SetPlace(int left, int top, int width)
        {
            Bounds = new Rectangle(left, top, width, TickerHeight);
        }

        internal void LayoutStories()
        {
            TickerTranslation translation = controller.Translation;

            List<Story> laidOut = new List<Story>();
            int x = 0;
            foreach (UserFeedItem userFeedItem in controller.GetUnreadStories())
            {
                Story story = new Story();
                story.UserFeedItem = userFeedItem;
                story.Title = userFeedItem.Title;
                story.Rest = "";
                if (userFeedItem.ParentMelridexFeed != null)
                {
                    story.Rest = " " + translation.On + " " + userFeedItem.ParentMelridexFeed.Title;
                    if (userFeedItem.ParentMelridexFeed.Authors.Count > 0)
                    {
                        story.Rest += " " + translation.By + " " + userFeedItem.ParentMelridexFeed.Authors[0].Name;
                    }
                }
                story.X = x;
                story.TitleWidth = TextRenderer.MeasureText(story.Title, titleFont, Size.Empty, TextFormatFlags.NoPadding).Width;
                story.Width = story.TitleWidth + TextRenderer.MeasureText(story.Rest, Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                laidOut.Add(story);
                x += story.Width + StoryGap;
            }
            stories = laidOut;
            stripWidth = x;
            caption = (translation.UnreadItems + "").Replace("?x#", laidOut.Count.ToString());
            captionWidth = TextRenderer.MeasureText(caption, captionFont).Width + 10;
            Invalidate();
        }

        private UserFeedItem titleAt(int x)
        {
            if (x < captionWidth || x >= Width - CloseWidth)
            {
                return null;
            }
            int stripX = x - captionWidth - (int)offset;
            foreach (Story story in stories)
            {
                if (stripX >= story.X && stripX < story.X + story.TitleWidth)
                {
                    return story.UserFeedItem;
                }
            }
            return null;
        }

        private void tmrScroll_Tick(object sender, EventArgs e)
        {
            if (controller.UnreadStoryCount != stories.Count)
            {
                LayoutStories();
            }
            offset -= PixelsPerTick * (float)SpeedRatio;
            if (offset + stripWidth < 0)
            {
                offset = Width - captionWidth - CloseWidth;
            }
            Invalidate();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            tmrScroll.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;

            g.SetClip(new Rectangle(captionWidth, 0, Width - captionWidth - CloseWidth, Height));
            foreach (Story story in stories)
            {
                int x = captionWidth + (int)offset + story.X;
                if (x + story.Width < captionWidth || x > Width)
                {
                    continue;
                }
                TextRenderer.DrawText(g, story.Title, titleFont, new Rectangle(x, 0, story.TitleWidth, Height), Color.MediumBlue, flags);
                TextRenderer.DrawText(g, story.Rest, Font, new Rectangle(x + story.TitleWidth, 0, story.Width - story.TitleWidth, Height), Color.DimGray, flags);
            }
            g.ResetClip();

            g.FillRectangle(Brushes.LightSteelBlue, 0, 0, captionWidth, Height);
            TextRenderer.DrawText(g, caption, captionFont, new Rectangle(5, 0, captionWidth - 5, Height), Color.Black, flags);
            TextRenderer.DrawText(g, "x", captionFont, new Rectangle(Width - CloseWidth, 0, CloseWidth, Height), Color.Black, flags | TextFormatFlags.HorizontalCenter);
            g.DrawRectangle(Pens.SteelBlue, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.X < captionWidth)
            {
                dragging = true;
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
            }
            Cursor = titleAt(e.X) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.X >= Width - CloseWidth)
            {
                Close();
                return;
            }
            UserFeedItem userFeedItem = titleAt(e.X);
            if (userFeedItem != null)
            {
                controller.OnLinkClicked(userFeedItem);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            tmrScroll.Stop();
            controller.OnTickerClosing(Left, Top, Width);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tmrScroll.Dispose();
                titleFont.Dispose();
                captionFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
