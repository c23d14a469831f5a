/*
 * Shows a fixed English licence text in a read-only, resizable dialog with a single Close button.
 * The text is set once in the constructor. Load then replaces the title, the button text and the
 * window caption with translated strings, but the licence body itself is not translated. Close is
 * both the AcceptButton and the CancelButton, so Enter and Esc also dismiss the form with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    /// <summary>
    /// Shows the licence agreement; nothing is read back.
    /// </summary>
    public class EulaForm : Form
    {
        /// <summary>
        /// Lines are separated by "\r\n", which a multiline TextBox needs in order to start a new
        /// line.
        /// </summary>
        private const string LICENSE_TEXT =
            "Melridex licence agreement\r\n\r\n" +
            "1. You may install and use this program on any number of your own computers.\r\n\r\n" +
            "2. You may not sell, rent or lend the program, and you may not remove or change its notices.\r\n\r\n" +
            "3. Your account, your profile and what you choose to share with other users are kept by the " +
            "Melridex service. The service uses your ratings and subscriptions to recommend stories, feeds " +
            "and users to you and to others. Your private e-mail address is never shown to other users.\r\n\r\n" +
            "4. You are responsible for what you publish through the service, such as reviews, tags and " +
            "personal messages. Content that is unlawful or offends others may be removed and the account " +
            "closed.\r\n\r\n" +
            "5. The feeds and stories shown belong to their publishers. The program only shows them to you.\r\n\r\n" +
            "6. The program is provided \"as is\", without warranty of any kind. In no event shall the authors " +
            "be liable for any damage arising from its use.\r\n\r\n" +
            "By creating an account you accept this agreement.";

        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblEulaTitle;
        private System.Windows.Forms.TextBox tbLicense;
        private System.Windows.Forms.Button btnClose;

        public EulaForm()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, because that call creates tbLicense; before it
            // the field is null.
            tbLicense.Text = LICENSE_TEXT;
        }

        private void EulaForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            // Runs before the explicit Translate calls, so the title, button and caption end up
            // with their keyed translations whatever this common pass set for them.
            Translator.TranslateCommonControls(this.Controls);
            lblEulaTitle.Text = Client.Instance.Translate("EULAFORM_EULA", ResourceTextType.Common);
            btnClose.Text = Client.Instance.Translate("BTN_CLOSE", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_EULA", ResourceTextType.UIFormTitle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form can be resized down to 400 by 300. The licence box is anchored on all four
        /// sides and the Close button to the bottom right, so the text area grows and shrinks with
        /// the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.lblEulaTitle = new System.Windows.Forms.Label();
            this.tbLicense = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblEulaTitle);
            this.gradientPanel1.Controls.Add(this.tbLicense);
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Size = new System.Drawing.Size(534, 415);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblEulaTitle
            // 
            this.lblEulaTitle.AutoSize = true;
            this.lblEulaTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblEulaTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEulaTitle.Location = new System.Drawing.Point(24, 20);
            this.lblEulaTitle.Name = "lblEulaTitle";
            this.lblEulaTitle.Text = "License Agreement";
            // 
            // tbLicense
            // 
            this.tbLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLicense.BackColor = System.Drawing.SystemColors.Window;
            this.tbLicense.Location = new System.Drawing.Point(27, 60);
            this.tbLicense.Multiline = true;
            this.tbLicense.Name = "tbLicense";
            this.tbLicense.ReadOnly = true;
            this.tbLicense.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLicense.Size = new System.Drawing.Size(480, 300);
            this.tbLicense.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(432, 375);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // EulaForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(534, 415);
            this.Controls.Add(this.gradientPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "EulaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - License Agreement";
            this.Load += new System.EventHandler(this.EulaForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
