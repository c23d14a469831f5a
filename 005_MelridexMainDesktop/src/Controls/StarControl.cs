/*
 * Draws a row of ten star polygons, fills those left of a stored click position, and outlines the
 * star under the pointer in a brighter pen. In user mode, a click becomes a whole-number vote
 * raised through VoteChanged. The Vote setter and OnMouseClick both set mouseClickLocation, so
 * OnPaint reads one X value whichever of them set it. OnMouseMove and OnMouseLeave set
 * mouseLocation for the hover outline. Mouse input acts only in UserRating mode; in GlobalRating
 * mode the control also prints the value last given to Vote beside the stars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melridex.Main.Desktop.Controls
{
    public class StarControl : Control
    {
        /// <summary>
        /// GlobalRating shows a fixed value with its number; UserRating accepts hover and clicks.
        /// </summary>
        public enum RatingType
        {
            GlobalRating = 0,
            UserRating = 1
        }
        public delegate void VoteEventHandler(int newVote);
        public event VoteEventHandler VoteChanged;
        /// <summary>
        /// Does nothing when no handler is attached, and passes the vote already computed by
        /// OnMouseClick.
        /// </summary>
        private void onVoteChanged()
        {
            if (VoteChanged != null)
            {
                VoteChanged(vote);
            }
        }
        private RatingType starRatingType;
        /// <summary>
        /// Hover position. An empty Point (X = 0) outlines no star, because 0 is never greater than
        /// the first star's left edge of 5.
        /// </summary>
        private Point mouseLocation = new Point();
        /// <summary>
        /// Only X is read. It marks how far the filled run of stars reaches.
        /// </summary>
        private Point mouseClickLocation = new Point();
        private int vote = 0;
        /// <summary>
        /// Set only through Vote, so clicks change vote but not the number printed in GlobalRating
        /// mode.
        /// </summary>
        private int origVote = 0; 



        public StarControl()
            : base()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT keeps the repaints queued on
            // every mouse move from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // With minimum height/width
            this.Height = 15;
            this.Width = 175;
        }
        public int Vote
        {
            set
            {
                // Turns the vote back into the pixel X that OnPaint fills up to. A vote of 3 gives
                // 39, which is past the left edges 5, 18 and 31 but not 44, so three stars fill.
                this.mouseClickLocation.X = value * 13;
                this.vote = value;
                this.origVote = value;

                // Update paints any pending invalid area now, and Invalidate then queues a repaint
                // with the new value.
                this.Update();
                this.Invalidate();
 
            }
            get
            {
                return this.vote;
            }
        }

        public RatingType StarRatingType
        {
            set
            {
                this.starRatingType = value;
            }

            get
            {
                return this.starRatingType;
            }


        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe); 
            pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            bool fill = false;
            bool drawBorder = false;
            // Iteration on number of stars (10)
            for (int x = 5; x < 135; x += 13)
            {
                // Left edges run 5, 18, ..., 122 in steps of 13, with stars 12 pixels wide. That
                // gives ten stars with a 1-pixel gap, ending before 135, the limit the mouse
                // handlers also test.
                Rectangle starRect = new Rectangle(x, 1, 12, 12);
                // Mouse Click location
                if (mouseClickLocation.X > x)
                {
                    // A star fills only when the click X lies strictly past its left edge, so a
                    // click exactly on an edge leaves that star empty.
                    fill = true;
                }
                else
                {
                    fill = false;
                }
                // Mouse Move location
                if (mouseLocation.X > x && mouseLocation.X < x + 13)
                {
                    // Strict bounds on both sides mean a pointer exactly on a left edge outlines
                    // no star.
                    drawBorder = true;
                }
                else
                {
                    drawBorder = false;
                }
                // Drawing a star in the current rect and based on the previous conditions
                DrawStar(pe.Graphics, starRect, drawBorder, fill);
            }
            Font font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            // Only GlobalRating prints the number, at X = 140, just right of the last star, which
            // ends at 134.
            if (starRatingType == RatingType.GlobalRating)
            {
                //paint the orginal vote if you want to
                pe.Graphics.DrawString(origVote.ToString(), font, new System.Drawing.SolidBrush(ColorTranslator.FromHtml("#B0A18E")), 140, 1);  
            }
            //dispose of font
            font.Dispose();
            

        }
        protected void DrawStar(Graphics g, Rectangle rect, bool drawBorder, bool fill)
        {
            Brush BrushStar = Brushes.Gold;
            Pen PenStarOut = new Pen(ColorTranslator.FromHtml("#FFB200"), 0.02f);
            Pen PenStar = new Pen(ColorTranslator.FromHtml("#999900"), 0.02f);
            // Point array that holds the polygon points 
            PointF[] starPoints = new PointF[10];
            // Calulation of the polygon

            starPoints[0].X = (float)(rect.X + rect.Width / 2);                         // 32,0
            starPoints[0].Y = (float)(rect.Y);

            // Each vertex scales a point from a 64 by 64 template into rect using integer
            // division. For a 12-pixel star, 42 * 12 / 64 truncates 504 / 64 to 7. The ten points
            // alternate outer tips and inner corners, starting at the top.
            starPoints[1].X = (float)(rect.X + 42 * rect.Width / 64);                   // 42,19                     
            starPoints[1].Y = (float)(rect.Y + 19 * rect.Height / 64);

            starPoints[2].X = (float)(rect.X + rect.Width);                             // 64,22
            starPoints[2].Y = (float)(rect.Y + 22 * rect.Height / 64);

            starPoints[3].X = (float)(rect.X + 48 * rect.Width / 64);                   // 48,38
            starPoints[3].Y = (float)(rect.Y + 38 * rect.Height / 64);

            starPoints[4].X = (float)(rect.X + 52 * rect.Width / 64);                   // 52,64
            starPoints[4].Y = (float)(rect.Y + rect.Height);

            starPoints[5].X = (float)(rect.X + rect.Width / 2);                         // 32,52
            starPoints[5].Y = (float)(rect.Y + 52 * rect.Height / 64);

            starPoints[6].X = (float)(rect.X + 12 * rect.Width / 64);                   // 12,64
            starPoints[6].Y = (float)(rect.Y + rect.Height);

            starPoints[7].X = (float)(rect.X + rect.Width / 4);                         // 16,38
            starPoints[7].Y = (float)(rect.Y + 38 * rect.Height / 64);

            starPoints[8].X = (float)(rect.X);                                          // 0,22
            starPoints[8].Y = (float)(rect.Y + 22 * rect.Height / 64);

            starPoints[9].X = (float)(rect.X + 22 * rect.Width / 64);                   // 22,19
            starPoints[9].Y = (float)(rect.Y + 19 * rect.Height / 64);

            // The fill is drawn first so the outline drawn next stays visible over it.
            if (fill)
            {
                g.FillPolygon(BrushStar, starPoints);
            }
            // The hovered star gets the brighter outline; every other star gets the darker one.
            if (drawBorder)
            {
                g.DrawPolygon(PenStarOut, starPoints);
            }
            else
            {
                g.DrawPolygon(PenStar, starPoints);
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (starRatingType == RatingType.UserRating)
            {
                // Uses the same 0 to 135 band as the star row. Outside it only the cursor changes,
                // and mouseLocation keeps its last in-band value.
                if (e.X >= 0 && e.X < 135)
                {
                    this.mouseLocation = e.Location;
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            // Repaints on every move in user mode so the hover outline follows the pointer.
            this.Invalidate();
            }

        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (starRatingType == RatingType.UserRating)
            {
                if (e.X >= 0 && e.X < 135)
                {
                    this.mouseClickLocation = e.Location;
                    // Counts the star edges the click lies past. X = 40 gives 47 / 13 = 3 and X =
                    // 20 gives 27 / 13 = 2, the same counts OnPaint fills for those X values.
                    this.vote = (this.mouseClickLocation.X + 7) / 13;
                    onVoteChanged();
                }
                base.OnMouseClick(e);
                this.Invalidate();
            }

        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Resetting to (0, 0) removes the hover outline once the pointer leaves.
            this.mouseLocation = new Point();
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
