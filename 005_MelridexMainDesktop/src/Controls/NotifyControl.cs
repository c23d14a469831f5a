/*
 * Draws a fixed-size notification popup for one notifier action: a gradient header with an alert
 * caption and close icon, a feed icon or user picture, the action's title, and its text. The
 * paint, mouse-move and click handlers share hit rectangles. textRec and controlRectangle come
 * from the constructor's size, and closeRec is recomputed on every paint. Mouse moves set the
 * cursor and an underline flag, then force an immediate repaint. A left click runs the action
 * unless it lands on the close icon, and in either case raises Closing so the owner can dismiss
 * the popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melridex.Common.User;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;

namespace Melridex.Main.Desktop.Controls
{
    internal class NotifyControl : Control
    {
        #region Data

        /// <summary>
        /// Source of the icon choice, title, body text, parameters and click callback. OnPaint and
        /// OnMouseClick dereference it, so it has to be assigned before the control is shown.
        /// </summary>
        private Melridex.Main.Desktop.Notify.INotifierSingleAction action;

        private Rectangle controlRectangle;
        /// <summary>
        /// Assigned in OnPaint, so mouse hit tests use the close-icon position from the most recent
        /// paint. Before the first paint it is an empty rectangle.
        /// </summary>
        private Rectangle closeRec;
        private Rectangle textRec;

        private string textAlert = string.Empty;
        /// <summary>
        /// Made visible only for user notifications that have a picture path. It sits at 5,37, the
        /// same spot where the feed icon or default user icon is drawn.
        /// </summary>
        private PictureBox pb = new PictureBox();
        /// <summary>
        /// Left edge of the header caption, title and body text, which leaves room for the 16-pixel
        /// icons drawn at x 4 to 5.
        /// </summary>
        private int leftTextMargin = 30;
        /// <summary>
        /// Title flags: one line, cut at a word boundary with an ellipsis, and '&amp;' is shown
        /// literally instead of as a mnemonic prefix.
        /// </summary>
        private TextFormatFlags singleLineFlags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;
        /// <summary>
        /// Body flags: the text wraps at words and ends with an ellipsis when it overflows textRec.
        /// </summary>
        private TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
        /// <summary>
        /// True while the pointer is inside textRec. OnPaint then draws the body text underlined.
        /// </summary>
        private bool mouseOverText = false;

        private IContainer components;
        #endregion

        #region Event

        public event EventHandler Closing;

        #endregion

        #region Ctor

        public NotifyControl()
        {
            InitializeComponent();

            // Double buffering with all painting done in WM_PAINT avoids the flicker that the
            // Invalidate and Update on every mouse move would otherwise cause.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            Height = 115;
            Width = 300;

            pb.Location = new Point(5, 37);
            pb.BorderStyle = BorderStyle.None;
            pb.InitialImage = Properties.Resources.ajax_loader;
            pb.Visible = false;
            pb.Size = new Size(23, 28);

            Controls.Add(pb);

            textAlert = "Melridex - " + Client.Instance.Translate("NOTIFY_ALERT", ResourceTextType.MessageOrNotification);

            // One pixel smaller than the control because DrawRectangle covers width+1 by height+1
            // pixels. At 300x115 the border spans 0..299 by 0..114 and stays inside the control.
            controlRectangle = new Rectangle(0, 0, Width - 1, Height - 1);
            // Body area below the title. At 300x115 it starts at x 30, y 52 and is 270 wide and 62
            // high. It is not recomputed if the control is resized.
            textRec = new Rectangle(leftTextMargin, 52, Width - 30, Height - 53);
        }

        #endregion

        #region Properties

        public Melridex.Main.Desktop.Notify.INotifierSingleAction Action
        {
            get { return action; }
            set { action = value; }
        }

        #endregion

        #region Overrides

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A 1x1 rectangle at the pointer turns IntersectsWith into a point-in-rectangle test.
            Rectangle rec = new Rectangle(e.Location, new Size(1, 1));

            if (closeRec.IntersectsWith(rec) || textRec.IntersectsWith(rec))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            if (textRec.IntersectsWith(rec))
            {
                mouseOverText = true;
            }
            else
            {
                mouseOverText = false;
            }

            // Update right after Invalidate paints synchronously, so the underline follows the
            // pointer without waiting for the message queue.
            Invalidate();
            Update();

            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Rectangle rec = new Rectangle(e.Location, new Size(1, 1));

            if (e.Button == MouseButtons.Left)
            {
                if (closeRec.IntersectsWith(rec))
                {
                    onClosing();
                }
                else
                {
                    // Any left click outside the close icon, including clicks on the header and
                    // margins, runs the action before Closing is raised.
                    action.Action();
                    onClosing();
                }
            }

            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;

            g.Clear(Color.White);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //header
            Color startColor = ColorTranslator.FromHtml("#C0CDD4");
            Color endColor = ColorTranslator.FromHtml("#EDF3F6");

            Rectangle headerredActionangle = new Rectangle(0, 0, this.Width, 28);

            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(headerredActionangle,
                startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            g.FillRectangle(brush, headerredActionangle);

            //border
            g.DrawRectangle(Pens.LightSteelBlue, controlRectangle);

            //alert
            g.DrawImage(Properties.Resources.Notifications_gr16, new Rectangle(4, 6, 16, 16));

            Font fontAlert = new Font("Segoe UI", 9, FontStyle.Bold);

            TextRenderer.DrawText(g, textAlert, fontAlert, new Point(leftTextMargin, 6), Color.Black);

            fontAlert.Dispose();

            //close

            closeRec = new Rectangle(this.Width - Properties.Resources.stop_16_h.Width - 6, 6, 16, 16);
            // closeRec is placed 6 pixels in from the right edge using the image's width, but the
            // icon is always drawn at 16x16. With a 16-pixel image and a width of 300 it starts at
            // x 278.
            g.DrawImage(Properties.Resources.stop_16_h, closeRec);

            g.DrawLine(Pens.LightSteelBlue, 2, 28, this.Width - 2, 28);

            //main icon
            switch (action.NotifyType)
            {
                // Notify types other than Feed and User draw no main icon.
                case Melridex.Main.Desktop.Notify.NotifyType.Feed:
                    g.DrawImage(Properties.Resources.feed_icon16x16, new Rectangle(5, 37, 16, 16));
                    break;
                case Melridex.Main.Desktop.Notify.NotifyType.User:
                    drawUserPicture(g);
                    break;
            }

            Font fontTitle = new Font("Segoe UI", 9, FontStyle.Underline);
           
            // The title sits between the header line at y 28 and the body at y 52, clipped to one
            // 16-pixel line.
            TextRenderer.DrawText(g, action.Title, fontTitle, new Rectangle(leftTextMargin, 34, this.Width - 30, 16), Color.Black, singleLineFlags);

            fontTitle.Dispose();

            // The two branches differ only in the font style, which is underlined while the
            // pointer is over the text.
            if (mouseOverText)
            {
                Font fontText = new Font("Segoe UI", 8, FontStyle.Underline);

                TextRenderer.DrawText(g, action.Text, fontText, textRec, Color.DarkBlue, flags);

                fontText.Dispose();
            }
            else
            {
                Font fontText = new Font("Segoe UI", 8);

                TextRenderer.DrawText(g, action.Text, fontText, textRec, Color.DarkBlue, flags);

                fontText.Dispose();
            }
            
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Draw helper

        private void drawUserPicture(Graphics g)
        {
            // Expects Parameters to hold a Friend under the key "User". The cast throws if that
            // entry has another type.
            Friend user = (Friend)action.Parameters["User"];

            if (!string.IsNullOrEmpty(user.PicturePath))
            {
                // Small-picture URL: base path + PicturePath + "_s" + PictureExtension, e.g. a
                // path "p1" with ".png" yields base + "p1_s.png".
                string uri = Client.Instance.BaseUserPicturePath + user.PicturePath + "_s" + user.PictureExtension;

                // The PictureBox loads ImageLocation itself and shows its InitialImage loader
                // meanwhile. This code runs on every paint of a user notification.
                pb.Visible = true;

                pb.ImageLocation = uri;
            }
            else
            {
                g.DrawImage(Properties.Resources.user_small, 5, 37,
                    Properties.Resources.user_small.Width, Properties.Resources.user_small.Height);
            }
        }

        #endregion

        #region Event methods

        private void onClosing()
        {
            // Raised both for the close icon and after an action has run. It does nothing when
            // there are no subscribers.
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Component

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
       
    }
}
