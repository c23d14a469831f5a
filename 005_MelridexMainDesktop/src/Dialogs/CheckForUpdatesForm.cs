/*
 * Shows a marquee progress bar under a translated title. It has no buttons and no code that closes
 * it, so whoever shows it must close it.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Shown while the version check runs; MainForm closes it when the reply arrives.
    /// </summary>
    public class CheckForUpdatesForm : Form
    {
        /// <summary>
        /// Stays null because InitializeComponent creates nothing that needs a container; the null
        /// check in Dispose covers that.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblChekForUpdatesText;
        private System.Windows.Forms.ProgressBar progressBar1;

        public CheckForUpdatesForm()
        {
            InitializeComponent();
        }

        private void CheckForUpdatesForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            this.Text = Client.Instance.Translate("FORM_CHECK_FOR_UPDATES", ResourceTextType.UIFormTitle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.lblChekForUpdatesText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblChekForUpdatesText);
            this.gradientPanel1.Controls.Add(this.progressBar1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblChekForUpdatesText
            // 
            this.lblChekForUpdatesText.BackColor = System.Drawing.Color.Transparent;
            this.lblChekForUpdatesText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChekForUpdatesText.Location = new System.Drawing.Point(24, 24);
            this.lblChekForUpdatesText.Name = "lblChekForUpdatesText";
            this.lblChekForUpdatesText.Size = new System.Drawing.Size(312, 23);
            this.lblChekForUpdatesText.Text = "Checking for updates...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(24, 56);
            this.progressBar1.MarqueeAnimationSpeed = 50;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(312, 16);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // CheckForUpdatesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckForUpdatesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Check for updates";
            this.Load += new System.EventHandler(this.CheckForUpdatesForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
