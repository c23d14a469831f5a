/*
 * Owner-drawn header strip that paints a vertical gradient with two rule lines, a bold title and,
 * to its right, regular content text. Setting Title or Content repaints it at once. Content can be
 * set from another thread, in which case the repaint is posted to the UI thread. Hovering darkens
 * the lower gradient colour until the mouse leaves.
 */
using System;
using System.Windows.Forms;
using Melridex.Main.Desktop.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melridex.Main.Desktop.Controls
{
    public class TopHeaderPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        private string title = string.Empty;
        private string content = string.Empty;

        /// <summary>
        /// Bottom colour of the gradient; OnMouseEnter and OnMouseLeave swap it, and OnPaint reads
        /// it.
        /// </summary>
        private Color secondColor = ColorTranslator.FromHtml("#E3E3E3");

        public string Title 
        { 
            get 
            { 
                return title;
            }
            set
            {
                title = value;
                // Invalidate followed by Update forces a synchronous repaint instead of waiting
                // for the next paint message.
                this.Invalidate();
                this.Update();
            }
        }

        public string Content
        {
            get 
            {
                return content;
            }
            set 
            {
                content = value;
                TopHeaderPanelDelegate td = new TopHeaderPanelDelegate(() =>
                {
                    this.Invalidate();
                    this.Update();
                });
                // Off the UI thread, BeginInvoke queues the repaint without blocking the caller;
                // on the UI thread, the repaint runs directly.
                if (this.InvokeRequired) this.BeginInvoke(td);
                else td();
            }
        }

        public TopHeaderPanel()
		{
			InitializeComponent();
			// Redraws on every resize so the gradient stretches to the new size, and double
			// buffers to avoid flicker.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.Width = 300;
            this.Height = 27;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Clear(Color.FromKnownColor(System.Drawing.KnownColor.Control));

            // The gradient spans the whole client area from top to bottom.
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            LinearGradientBrush grad = new LinearGradientBrush(rect, ColorTranslator.FromHtml("#FEFEFE"), secondColor, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(grad, rect);
            e.Graphics.DrawLine(new Pen(ColorTranslator.FromHtml("#EBEBEB")), 0, 0, this.Width, 0);
            // Dark rule line two pixels above the bottom edge.
            e.Graphics.DrawLine(new Pen(ColorTranslator.FromHtml("#B8B5A4")), 0, this.Height - 2, this.Width, this.Height - 2);

            Font f1 = new Font("Segoe UI", 9, FontStyle.Bold);
            
            // The bold title's measured width positions the content text: a title 80 pixels wide
            // puts the content at x = 87.
            Size txtSize = TextRenderer.MeasureText(this.title, f1);
            TextRenderer.DrawText(e.Graphics, title, f1, new Point(6, 6), System.Drawing.Color.FromArgb(64, 64, 64));
            f1.Dispose();

            Font f2 = new System.Drawing.Font("Segoe UI", 9, FontStyle.Regular);
            TextRenderer.DrawText(e.Graphics, content, f2, new Point(txtSize.Width + 7, 6), Color.FromArgb(64, 64, 64));
            f2.Dispose();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hovering switches the gradient's bottom colour, and the forced repaint shows the
            // change immediately.
            secondColor = Color.LightGray;
            this.Invalidate();
            this.Update();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Restores the same bottom colour the field starts with.
            secondColor = ColorTranslator.FromHtml("#E3E3E3");
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Parameterless delegate that wraps the repaint so it can be passed to BeginInvoke.
        /// </summary>
        private delegate void TopHeaderPanelDelegate();
    }
}
