/*
 * A modal dialog that collects an invite code and lets the user confirm only when the text box
 * holds exactly ten characters. The OK button starts disabled, and the TextChanged handler
 * switches it on or off after every edit. MaxLength caps typing at 10, so reaching the cap is what
 * enables OK. On Load the dialog may pin itself on top and replaces its texts with translated
 * strings. OK and Cancel close the dialog through their DialogResult values, and callers read
 * InviteCode after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melridex.ClientLib.Common;
using Melridex.ClientLib;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    public class EnterInviteCodeForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblEnterInviteCode;
        private System.Windows.Forms.TextBox tbInviteCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Returns the text box contents as typed, without trimming.
        /// </summary>
        public string InviteCode
        {
            get { return tbInviteCode.Text; }
        }

        public EnterInviteCodeForm()
        {
            InitializeComponent();
        }

        private void tbInviteCode_TextChanged(object sender, EventArgs e)
        {
            // For example, 9 characters leave OK disabled and 10 enable it, and deleting one
            // character disables it again.
            if (tbInviteCode.Text.Length == 10)
            {
                btnOk.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;
            }
        }

        private void EnterInviteCodeForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            // The explicit button and title assignments below run afterwards, so they set the
            // final texts for these controls.
            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_ENTER_INVITE_CODE", ResourceTextType.Form);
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
            this.lblEnterInviteCode = new System.Windows.Forms.Label();
            this.tbInviteCode = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEnterInviteCode
            // 
            this.lblEnterInviteCode.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterInviteCode.Location = new System.Drawing.Point(12, 9);
            this.lblEnterInviteCode.Name = "lblEnterInviteCode";
            this.lblEnterInviteCode.Size = new System.Drawing.Size(516, 40);
            this.lblEnterInviteCode.TabIndex = 0;
            this.lblEnterInviteCode.Text = "You need an invite code to partipiate in this private beta program.  Please entrer your code here.";
            // 
            // tbInviteCode
            // 
            this.tbInviteCode.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInviteCode.Location = new System.Drawing.Point(219, 52);
            this.tbInviteCode.MaxLength = 10;
            this.tbInviteCode.Name = "tbInviteCode";
            this.tbInviteCode.Size = new System.Drawing.Size(102, 25);
            this.tbInviteCode.TabIndex = 0;
            this.tbInviteCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbInviteCode.TextChanged += new System.EventHandler(this.tbInviteCode_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 79);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(372, 79);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // EnterInviteCodeForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 110);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbInviteCode);
            this.Controls.Add(this.lblEnterInviteCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterInviteCodeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter your invite code";
            this.Load += new System.EventHandler(this.EnterInviteCodeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
