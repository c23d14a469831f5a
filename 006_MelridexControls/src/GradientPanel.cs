using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Melridex.Controls
{
	/// <summary>
	/// Summary description for GradientPanel.
	/// </summary>

	public class GradientPanel : System.Windows.Forms.Panel {
		

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Properties.

		/// <summary>
		/// Each DefaultValue must match its field initializer below, or the designer writes the
		/// default into generated code and Reset restores a different colour.
		/// </summary>
		[DefaultValue(typeof(Color), "229,238,255")]
		public Color BgColor1
		{
			get{return  bgColor1;}
			set{bgColor1= value;}
		}

		[DefaultValue(typeof(Color), "147,160,184")]
		public Color BgColor2
		{
			get{return  bgColor2;}
			set{bgColor2= value;}
		}

		[DefaultValue(typeof(Color), "199,206,219")]
		public Color GradientColor1
		{
			get{return  gradientColor1;}
			set{gradientColor1= value;}
		}

		[DefaultValue(typeof(Color), "242,245,255")]
		public Color GradientColor2
		{
			get{return  gradientColor2;}
			set{gradientColor2= value;}
		}


		[DefaultValue(5)]
		public int Radius
		{
			get{return  radius;}
			set{radius= value;}
		}

		[DefaultValue(LinearGradientMode.Vertical)]
		public LinearGradientMode LinearGradientMode
		{
			get{return  linearGradientMode;}
			set{linearGradientMode= value;}
		}


		[DefaultValue(LinearGradientMode.Vertical)]
		public LinearGradientMode BgLinearGradientMode
		{
			get{return  bgLinearGradientMode;}
			set{bgLinearGradientMode= value;}
		}


		[DefaultValue(15)]
		public int BorderWidth
		{
			get{return  borderWidth;}
			set{borderWidth= value;}
		}


		private Color  bgColor1				= System.Drawing.Color.FromArgb(229,238,255);
		private Color  bgColor2				= System.Drawing.Color.FromArgb(147,160,184);
		private Color  gradientColor1		= System.Drawing.Color.FromArgb(199,206,219);
		private Color  gradientColor2		= System.Drawing.Color.FromArgb(242,245,255);
		private LinearGradientMode  linearGradientMode = LinearGradientMode.Vertical;
		private LinearGradientMode  bgLinearGradientMode = LinearGradientMode.Vertical;
		private int radius					= 5;
		private int borderWidth			= 15;
		
		private int defaultWidth = 200;
		private int defaultHeight = 140;

		
		#endregion


		public GradientPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Enables the double buffering so flickering can be avoided.
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			// Border and gradients scale with the control's size, so the whole surface must
			// repaint on resize, not only the newly exposed strip.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Width = defaultWidth;
			Height = defaultHeight;
		}
		
		protected override void OnPaint(PaintEventArgs pe) {
			
			base.OnPaint(pe); 
			
			// Calculate the width/height based on the Width/Height
			int width = this.Width;
			int height = Height;

			// See if the property values are default values or not.
			if(width == 0) {
				// A zero size falls back to the same 200x140 defaults the constructor applies.
				width = defaultWidth;
			}
			if(height == 0) {
				height = defaultHeight;
			}
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias; 
			// Two outlines sit just outside the fill, this one 2 pixels out and the white one 1
			// pixel out. With 200x140 and border 15 they are (13,13,174,114) and (14,14,172,112),
			// and the fill is (15,15,170,110).
			System.Drawing.Drawing2D.GraphicsPath pathOut = Utility.Drawings.GetRoundedRectPath(new Rectangle(borderWidth - 2,borderWidth -2,width - borderWidth * 2 + 4, height - borderWidth * 2 + 4), this.radius, 0);
			
			pe.Graphics.DrawPath(new Pen(ColorTranslator.FromHtml("#9CA4B4")), pathOut);
			System.Drawing.Drawing2D.GraphicsPath pathInner = Utility.Drawings.GetRoundedRectPath(new Rectangle(borderWidth - 1,borderWidth -1,width - borderWidth * 2 + 2, height - borderWidth * 2 + 2), radius, 0);
			pe.Graphics.DrawPath(System.Drawing.Pens.White, pathInner);
			// Calculate the gradient rectangle.
			Rectangle rectGradient = new Rectangle(0, 0, width, height);
			// Create the gradient.
			LinearGradientBrush brushGradient = new LinearGradientBrush(rectGradient, gradientColor1, gradientColor2, 
				this.linearGradientMode);

			// Calculate the inner rectangle/
			Rectangle rect = new System.Drawing.Rectangle(borderWidth,borderWidth, width - borderWidth * 2, height - borderWidth * 2);
			// Create the rounded rectangle.
			System.Drawing.Drawing2D.GraphicsPath path = Utility.Drawings.GetRoundedRectPath(rect, this.radius, 0);
			// Paint the inner region with the gradient.
			pe.Graphics.FillPath(brushGradient, path);
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
			base.OnPaintBackground(e);

			// Make sure we draw anti-aliased.
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			// A transparent first background colour skips the gradient entirely, leaving only the
			// base background painting.
			if(this.bgColor1 != Color.Transparent) {
				int width = this.Width;
				int height = Height;

				// See if the property values are default values or not.
				if(width == 0) {
					width = defaultWidth;
				}
				if(height == 0) {
					height = defaultHeight;
				}


				// Paint the background
				g.Clear(Color.White);

				Rectangle rectangle = new System.Drawing.Rectangle(0,0,width, height);
				// Create the background fill
				LinearGradientBrush brush = new LinearGradientBrush(rectangle, bgColor1, bgColor2, bgLinearGradientMode);
				g.FillRectangle(brush, rectangle);
			}
		}
	}
}
