/*
 * Collects the current password and a new one typed twice, and exposes both texts for the caller
 * to read once ShowDialog returns OK. Load applies the keep-on-top setting and the translated
 * texts. The OK handler clears the old error marks, runs the length and equality checks, and
 * closes the form only when both pass. Cancel closes through the button's own DialogResult, which
 * is also the form's CancelButton.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Asks for the old password and the new one twice. OK closes with OK only when the new
    /// password has at least MIN_PASSWORD_LENGTH characters and both entries are equal.
    /// </summary>
    public class ChangePasswordForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblChangePasswordTitle;
        private System.Windows.Forms.Label lblChangePasswordOld;
        private System.Windows.Forms.Label lblChangePasswordNew;
        private System.Windows.Forms.Label lblChangePasswordConfirm;
        private System.Windows.Forms.TextBox tbOldPassword;
        private System.Windows.Forms.TextBox tbNewPassword;
        private System.Windows.Forms.TextBox tbConfirmPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider ep;

        /// <summary>
        /// Returns the box text exactly as typed, with no trimming or checks, so read it only after
        /// the dialog has closed with OK.
        /// </summary>
        public string OldPassword
        {
            get { return tbOldPassword.Text; }
        }

        public string NewPassword
        {
            get { return tbNewPassword.Text; }
        }

        public ChangePasswordForm()
        {
            InitializeComponent();
        }

        private void ChangePasswordForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            // The explicit assignments below run after the shared translation step, so their texts
            // are what the buttons and the title end up showing.
            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_CHANGE_PASSWORD", ResourceTextType.UIFormTitle);
        }

        /// <summary>
        /// Both checks run even when the first one fails, so every problem is marked in one click.
        /// Enter reaches this handler too, because btnOk is the AcceptButton.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool isOk = true;

            // Setting an empty string removes an earlier mark; without it, an error from a
            // previous click would stay after the input is corrected.
            this.ep.SetError(this.tbNewPassword, string.Empty);
            this.ep.SetError(this.tbConfirmPassword, string.Empty);

            // Length counts UTF-16 characters. The minimum is passed to string.Format as its only
            // argument, so the translated message can show it.
            if (this.tbNewPassword.Text.Length < Client.MIN_PASSWORD_LENGTH)
            {
                this.ep.SetError(this.tbNewPassword, string.Format(Client.Instance.Translate("PASSWORD_TOO_SHORT", ResourceTextType.Error), Client.MIN_PASSWORD_LENGTH));
                isOk = false;
            }
            // An ordinal, case-sensitive comparison: "Secret" against "secret" fails.
            if (this.tbNewPassword.Text != this.tbConfirmPassword.Text)
            {
                this.ep.SetError(this.tbConfirmPassword, Client.Instance.Translate("PASSWORDS_NOT_EQUAL", ResourceTextType.Error));
                isOk = false;
            }

            // btnOk has no DialogResult of its own, so leaving it unset keeps the form open for
            // another attempt.
            if (isOk)
            {
                this.DialogResult = DialogResult.OK;
            }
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
            this.components = new System.ComponentModel.Container();
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.lblChangePasswordTitle = new System.Windows.Forms.Label();
            this.lblChangePasswordOld = new System.Windows.Forms.Label();
            this.lblChangePasswordNew = new System.Windows.Forms.Label();
            this.lblChangePasswordConfirm = new System.Windows.Forms.Label();
            this.tbOldPassword = new System.Windows.Forms.TextBox();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblChangePasswordTitle);
            this.gradientPanel1.Controls.Add(this.lblChangePasswordOld);
            this.gradientPanel1.Controls.Add(this.tbOldPassword);
            this.gradientPanel1.Controls.Add(this.lblChangePasswordNew);
            this.gradientPanel1.Controls.Add(this.tbNewPassword);
            this.gradientPanel1.Controls.Add(this.lblChangePasswordConfirm);
            this.gradientPanel1.Controls.Add(this.tbConfirmPassword);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblChangePasswordTitle
            // 
            this.lblChangePasswordTitle.AutoSize = true;
            this.lblChangePasswordTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblChangePasswordTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangePasswordTitle.Location = new System.Drawing.Point(24, 20);
            this.lblChangePasswordTitle.Name = "lblChangePasswordTitle";
            this.lblChangePasswordTitle.Text = "Change password";
            // 
            // lblChangePasswordOld
            // 
            this.lblChangePasswordOld.BackColor = System.Drawing.Color.Transparent;
            this.lblChangePasswordOld.Location = new System.Drawing.Point(27, 72);
            this.lblChangePasswordOld.Name = "lblChangePasswordOld";
            this.lblChangePasswordOld.Size = new System.Drawing.Size(140, 20);
            this.lblChangePasswordOld.Text = "Old password:";
            // 
            // tbOldPassword
            // 
            this.tbOldPassword.Location = new System.Drawing.Point(170, 69);
            this.tbOldPassword.Name = "tbOldPassword";
            this.tbOldPassword.Size = new System.Drawing.Size(180, 20);
            this.tbOldPassword.TabIndex = 0;
            this.tbOldPassword.UseSystemPasswordChar = true;
            // 
            // lblChangePasswordNew
            // 
            this.lblChangePasswordNew.BackColor = System.Drawing.Color.Transparent;
            this.lblChangePasswordNew.Location = new System.Drawing.Point(27, 102);
            this.lblChangePasswordNew.Name = "lblChangePasswordNew";
            this.lblChangePasswordNew.Size = new System.Drawing.Size(140, 20);
            this.lblChangePasswordNew.Text = "New password:";
            // 
            // tbNewPassword
            // 
            this.tbNewPassword.Location = new System.Drawing.Point(170, 99);
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.Size = new System.Drawing.Size(180, 20);
            this.tbNewPassword.TabIndex = 1;
            this.tbNewPassword.UseSystemPasswordChar = true;
            // 
            // lblChangePasswordConfirm
            // 
            this.lblChangePasswordConfirm.BackColor = System.Drawing.Color.Transparent;
            this.lblChangePasswordConfirm.Location = new System.Drawing.Point(27, 132);
            this.lblChangePasswordConfirm.Name = "lblChangePasswordConfirm";
            this.lblChangePasswordConfirm.Size = new System.Drawing.Size(140, 20);
            this.lblChangePasswordConfirm.Text = "Confirm password:";
            // 
            // tbConfirmPassword
            // 
            this.tbConfirmPassword.Location = new System.Drawing.Point(170, 129);
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.Size = new System.Drawing.Size(180, 20);
            this.tbConfirmPassword.TabIndex = 2;
            this.tbConfirmPassword.UseSystemPasswordChar = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(194, 175);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // ChangePasswordForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 220);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Change password";
            this.Load += new System.EventHandler(this.ChangePasswordForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
