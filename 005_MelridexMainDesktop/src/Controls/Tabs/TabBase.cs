/*
 * Base tab page that hosts a fill-docked, scrolling content panel beneath a header strip. The
 * header stays hidden until Header gets a non-empty value, and Mode is mirrored into Tag.
 * Subclasses place their controls in ContentPanel and may override Translate. The constructor
 * builds the layout before it stores the MainForm handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Forms;
using log4net;
using Melridex.ClientLib.Services;
using Melridex.Main.Desktop.Controls;

namespace Melridex.Main.Desktop.Controls.Tabs
{
    public class TabBase : TabPage
	{
		#region System variables
		/// <summary>
		/// Shared by all subclasses; the logger is keyed to TabBase itself, because the declaring
		/// type is taken here rather than the runtime type.
		/// </summary>
		protected static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private TabPageMode mode = TabPageMode.Dynamic;
		private Panel contentPanel = new Panel();
        private TopHeaderPanel pnlTop = new TopHeaderPanel();
        private System.ComponentModel.IContainer components;
		#endregion

		protected MainForm Handler;
        protected MainService MainService;

		#region Property
		public Panel ContentPanel
		{
			get { return contentPanel; }
		}
		internal string Header
		{
			get { return pnlTop.Title; }
			set 
            {
                // Value must not be null. An empty string hides the strip but leaves the previous
                // title stored in pnlTop.
                if (value.Length > 0)
                {
                    pnlTop.Title = value;
                    pnlTop.Visible = true;
                }
                else pnlTop.Visible = false;
            }
		}

		internal TabPageMode Mode
		{
			get { return mode; }
			// Tag is kept equal to the mode, so code holding only the TabPage can read it; init
			// sets Tag to Dynamic to match the field's default.
			set { mode = value; this.Tag = mode; }
		}
		#endregion
        #region Constructor & Destructor public

        public TabBase(MainForm handler)
		{
            InitializeComponent();
            MainService = new MainService();
			// init runs before Handler is assigned, so Handler is still null while the layout is
			// set up.
			init();
			Handler = handler;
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

		#endregion
		#region Other public methods
		public void GiveFocus()
		{
			contentPanel.Focus();
		}
		#endregion
		#region  Other Protected methods

		/// <summary>
		/// Возвращает номер "свободного" tabIndex, который можно присвоить при
		/// добавлении нового контрола. Дальше все стандартно, лишь бы автосоздаваемым
		/// контрола присваивались табиндексы, в обратном порядке
		/// </summary>
		/// <returns></returns>
		protected int GetNextFreeTabIndex()
		{
			// Takes the lowest TabIndex among the content controls, minus one: indexes 5 and 3
			// give 2. With no controls the result is int.MaxValue - 1.
			int res = int.MaxValue;
			for (int i = 0; i < contentPanel.Controls.Count; i++)
				res = Math.Min(res, contentPanel.Controls[i].TabIndex);
			return res - 1;
		}
		/// <summary>
		/// В дочерних окнах должен быть переопределен
		/// </summary>
		public virtual void Translate()
		{
		}
		#endregion
		#region Other private methods

		private void init()
		{
			this.Tag = TabPageMode.Dynamic;
			this.SuspendLayout();

			this.BackColor = Color.FromArgb(249, 252, 255);
			// Добавляем контрол на TabPage
			contentPanel.AutoScroll = true;
			contentPanel.Controls.Clear();
			contentPanel.Dock = DockStyle.Fill;
			this.Controls.Add(contentPanel);

            pnlTop.Name = "pnlTop";
            pnlTop.Height = 27;
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Visible = false;

            // Because it is added after the content panel, the header is docked first, so the Fill
            // panel takes only the space below it.
            this.Controls.Add(pnlTop);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
    }
}
