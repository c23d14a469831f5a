/*
 * Dialog with labels on a gradient panel and a single Close button, which is both the accept and
 * the cancel button, so Enter and Escape both close it. On load it applies the keep-on-top
 * setting, translates the controls and their texts, and fills the version line from the executing
 * assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Program name, the version of this assembly and the notices.
    /// </summary>
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblAboutTitle;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAboutFeedDotNet;
        private System.Windows.Forms.Label lblAllRightsReserved;
        private System.Windows.Forms.Button btnClose;

        public AboutBox()
        {
            InitializeComponent();
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            // Runs before the explicit texts below, so those are the ones that end up shown.
            Translator.TranslateCommonControls(this.Controls);
            btnClose.Text = Client.Instance.Translate("BTN_CLOSE", ResourceTextType.Button);
            // Ampersands in the menu text mark mnemonics, so they are removed for the window
            // title.
            this.Text = Client.Instance.Translate("miAbout", ResourceTextType.UI).Replace("&", string.Empty);

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            lblVersion.Text = string.Format(Client.Instance.Translate("APP_VERSION", ResourceTextType.Common), version.ToString(2), version.Build);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lblAboutTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAboutFeedDotNet = new System.Windows.Forms.Label();
            this.lblAllRightsReserved = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblAboutTitle);
            this.gradientPanel1.Controls.Add(this.lblVersion);
            this.gradientPanel1.Controls.Add(this.lblAboutFeedDotNet);
            this.gradientPanel1.Controls.Add(this.lblAllRightsReserved);
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Size = new System.Drawing.Size(390, 230);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblAboutTitle
            // 
            this.lblAboutTitle.AutoSize = true;
            this.lblAboutTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblAboutTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutTitle.Location = new System.Drawing.Point(30, 30);
            this.lblAboutTitle.Name = "lblAboutTitle";
            this.lblAboutTitle.Text = "Melridex";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(33, 75);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "-";
            // 
            // lblAboutFeedDotNet
            // 
            this.lblAboutFeedDotNet.BackColor = System.Drawing.Color.Transparent;
            this.lblAboutFeedDotNet.Location = new System.Drawing.Point(33, 105);
            this.lblAboutFeedDotNet.Name = "lblAboutFeedDotNet";
            this.lblAboutFeedDotNet.Size = new System.Drawing.Size(330, 40);
            this.lblAboutFeedDotNet.Text = "Reads RSS and Atom feeds.";
            // 
            // lblAllRightsReserved
            // 
            this.lblAllRightsReserved.BackColor = System.Drawing.Color.Transparent;
            this.lblAllRightsReserved.Location = new System.Drawing.Point(33, 150);
            this.lblAllRightsReserved.Name = "lblAllRightsReserved";
            this.lblAllRightsReserved.Size = new System.Drawing.Size(330, 20);
            this.lblAllRightsReserved.Text = "All rights reserved.";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(288, 190);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(390, 230);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About Melridex";
            this.Load += new System.EventHandler(this.AboutBox_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
