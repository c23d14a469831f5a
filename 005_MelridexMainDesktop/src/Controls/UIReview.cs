/*
 * Draws one review as a painted control: a header with the reviewer's name on the left and the
 * local publish date on the right, a StarControl child below it, and the word-wrapped comment from
 * a fixed offset down. Setting RatingCommentUser updates the stars, recomputes the height from the
 * comment measured at the current width, and repaints. A resize recomputes the height again, so
 * the control grows or shrinks as its width changes. TopItem only decides whether the separator at
 * the top is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common.Feeds;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// One review line: the reviewer, the date, the rating as stars (when rated) and the comment.
    /// Its height follows the comment's length at the current width. Every item but the top one
    /// draws a separator line above itself.
    /// </summary>
    public class UIReview : Control
    {
        /// <summary>
        /// Space above the comment, holding the reviewer line at y=3 and the stars at y=20.
        /// </summary>
        private const int HEADER_HEIGHT = 40;
        /// <summary>
        /// Left and right margin. It is also added below the comment in updateHeight.
        /// </summary>
        private const int PADDING = 6;

        private RatingCommentUser ratingCommentUser;
        private bool topItem;
        private StarControl starRating;
        /// <summary>
        /// Both fonts belong to this control and are disposed in Dispose.
        /// </summary>
        private Font boldFont = new Font("Segoe UI", 8.25F, FontStyle.Bold);
        private Font textFont = new Font("Segoe UI", 8.25F, FontStyle.Regular);

        public UIReview(RatingCommentUser ratingCommentUser)
        {
            // Double buffering and painting only in WM_PAINT avoid flicker. ResizeRedraw repaints
            // everything on resize, which is needed because the date is right-aligned and the
            // comment rewraps.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;

            starRating = new StarControl();
            starRating.StarRatingType = StarControl.RatingType.GlobalRating;
            starRating.Location = new Point(PADDING, 20);
            this.Controls.Add(starRating);

            // This goes through the property setter, so the stars and the height are set up
            // exactly as on a later change. The star control must already exist here.
            this.RatingCommentUser = ratingCommentUser;
        }

        public RatingCommentUser RatingCommentUser
        {
            get { return ratingCommentUser; }
            set
            {
                ratingCommentUser = value;
                // A negative rating means unrated: the stars are hidden and Vote is clamped to 0.
                // For example, rating -1 gives hidden stars with Vote 0, and rating 3 shows Vote
                // 3.
                starRating.Visible = ratingCommentUser.rating >= 0;
                starRating.Vote = Math.Max(0, ratingCommentUser.rating);
                updateHeight();
                this.Invalidate();
            }
        }

        public bool TopItem
        {
            get { return topItem; }
            set
            {
                topItem = value;
                this.Invalidate();
            }
        }

        private Size commentArea()
        {
            // Width for the comment, with unbounded height so MeasureText wraps only by width. It
            // never goes below 50, so a very narrow control still measures a real column. For
            // example, Width 300 gives 288.
            return new Size(Math.Max(this.Width - 2 * PADDING, 50), int.MaxValue);
        }

        private void updateHeight()
        {
            int commentHeight = TextRenderer.MeasureText(ratingCommentUser.comment, textFont, commentArea(), TextFormatFlags.WordBreak).Height;
            // For example, a comment measuring 39 pixels high gives 40 + 39 + 6 = 85.
            int height = HEADER_HEIGHT + commentHeight + PADDING;
            // Setting Height raises OnResize, which calls this again. The width is unchanged, so
            // the height already matches and the second call stops here.
            if (this.Height != height)
            {
                this.Height = height;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A resize can arrive before any review is assigned, when there is nothing to measure.
            if (ratingCommentUser != null)
            {
                updateHeight();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The top item has nothing above it to separate from.
            if (!topItem)
            {
                e.Graphics.DrawLine(Pens.LightGray, PADDING, 0, this.Width - PADDING, 0);
            }

            string reviewer = Client.Instance.Translate("REVIEWER", ResourceTextType.Common) + ": " + ratingCommentUser.user.FriendlyName;
            TextRenderer.DrawText(e.Graphics, reviewer, boldFont, new Point(PADDING, 3), Color.FromArgb(70, 70, 70));

            // The stored time is treated as UTC whatever its Kind, converted to local time, then
            // formatted as a short date in the current culture.
            string published = DateTime.SpecifyKind(ratingCommentUser.published, DateTimeKind.Utc).ToLocalTime().ToShortDateString();
            Size publishedSize = TextRenderer.MeasureText(published, textFont);
            // Right-aligned by subtracting the measured text width from the right margin.
            TextRenderer.DrawText(e.Graphics, published, textFont, new Point(this.Width - PADDING - publishedSize.Width, 3), Color.SlateGray);

            // The same width as in updateHeight, so the text wraps here just as it was measured
            // there. The height reaches the bottom of the control.
            Rectangle commentRect = new Rectangle(new Point(PADDING, HEADER_HEIGHT), new Size(commentArea().Width, this.Height - HEADER_HEIGHT));
            TextRenderer.DrawText(e.Graphics, ratingCommentUser.comment, textFont, commentRect, Color.Black, TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                boldFont.Dispose();
                textFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
