/*
 * Asks the user to confirm a contact request for a given User and lets them add an optional
 * personal message. The caller passes the MainForm to the constructor and sets User before showing
 * the form. Load shows the user's friendly name. OK wraps the user in a Friend, hands it and the
 * message to MainForm.AddFriend, then closes the form. Cancel closes it without sending anything.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common.User;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Asks another user to become a contact, with a personal message. OK sends the request
    /// through MainForm.AddFriend and closes the form.
    /// </summary>
    public class RequestUserAuthorizationForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblRequestUserAuthorizationTitle;
        private System.Windows.Forms.Label lblRequestUserAuthorizationDescription;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblRequestUserAuthorizationPeronalMsg;
        private System.Windows.Forms.TextBox tbPersonalMessage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Kept from the constructor so the OK handler can forward the request.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Must be set before the form is shown.
        /// </summary>
        private User user;
        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public RequestUserAuthorizationForm(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Reads user.FriendlyName, so User has to be assigned before the form loads. The captions
        /// are translated here, replacing the English defaults set in InitializeComponent.
        /// </summary>
        private void RequestUserAuthorizationForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_REQUEST_USER_AUTHORIZATION", ResourceTextType.UIFormTitle);

            lblUserName.Text = user.FriendlyName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The message is sent as typed, without trimming, and may be empty.
            mainForm.AddFriend(new Friend(user), tbPersonalMessage.Text);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also reached by pressing Esc, because this button is the form's CancelButton.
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
            this.lblRequestUserAuthorizationTitle = new System.Windows.Forms.Label();
            this.lblRequestUserAuthorizationDescription = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblRequestUserAuthorizationPeronalMsg = new System.Windows.Forms.Label();
            this.tbPersonalMessage = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblRequestUserAuthorizationTitle);
            this.gradientPanel1.Controls.Add(this.lblRequestUserAuthorizationDescription);
            this.gradientPanel1.Controls.Add(this.lblUserName);
            this.gradientPanel1.Controls.Add(this.lblRequestUserAuthorizationPeronalMsg);
            this.gradientPanel1.Controls.Add(this.tbPersonalMessage);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblRequestUserAuthorizationTitle
            // 
            this.lblRequestUserAuthorizationTitle.AutoSize = true;
            this.lblRequestUserAuthorizationTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblRequestUserAuthorizationTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequestUserAuthorizationTitle.Location = new System.Drawing.Point(24, 20);
            this.lblRequestUserAuthorizationTitle.Name = "lblRequestUserAuthorizationTitle";
            this.lblRequestUserAuthorizationTitle.Text = "Add to contacts";
            // 
            // lblRequestUserAuthorizationDescription
            // 
            this.lblRequestUserAuthorizationDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblRequestUserAuthorizationDescription.Location = new System.Drawing.Point(27, 60);
            this.lblRequestUserAuthorizationDescription.Name = "lblRequestUserAuthorizationDescription";
            this.lblRequestUserAuthorizationDescription.Size = new System.Drawing.Size(360, 32);
            this.lblRequestUserAuthorizationDescription.Text = "This user will be asked to accept you as a contact:";
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(27, 95);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(360, 20);
            this.lblUserName.Text = "-";
            // 
            // lblRequestUserAuthorizationPeronalMsg
            // 
            this.lblRequestUserAuthorizationPeronalMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblRequestUserAuthorizationPeronalMsg.Location = new System.Drawing.Point(27, 125);
            this.lblRequestUserAuthorizationPeronalMsg.Name = "lblRequestUserAuthorizationPeronalMsg";
            this.lblRequestUserAuthorizationPeronalMsg.Size = new System.Drawing.Size(360, 20);
            this.lblRequestUserAuthorizationPeronalMsg.Text = "Personal message:";
            // 
            // tbPersonalMessage
            // 
            this.tbPersonalMessage.Location = new System.Drawing.Point(27, 148);
            this.tbPersonalMessage.MaxLength = 500;
            this.tbPersonalMessage.Multiline = true;
            this.tbPersonalMessage.Name = "tbPersonalMessage";
            this.tbPersonalMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPersonalMessage.Size = new System.Drawing.Size(360, 80);
            this.tbPersonalMessage.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(231, 245);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(312, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RequestUserAuthorizationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 290);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequestUserAuthorizationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Add to contacts";
            this.Load += new System.EventHandler(this.RequestUserAuthorizationForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
