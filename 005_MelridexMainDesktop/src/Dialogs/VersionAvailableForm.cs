/*
 * A dialog that describes one available update and lets the user choose to download now or later.
 * The caller must set VersionInfo before showing the form, because the Load handler reads it
 * without a null check. Load fills in the version, the mandatory flag, the local publish time, the
 * description and the change log, with every caption translated through Client.Instance. "Download
 * Now" closes the form with OK through its designer DialogResult and is also the accept button.
 * "Download Later" returns Cancel from code, and for a required update it may first ask for
 * confirmation.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;

namespace Melridex.Main.Desktop.Dialogs
{
    using Common = Melridex.Common;

    public class VersionAvailableForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblUpdateTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblUpdateMessage;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblUpdateVersion;
        private System.Windows.Forms.Label lblUpdateIsMandatory;
        private System.Windows.Forms.Label lblUpdatePublished;
        private System.Windows.Forms.Label lblUpdateWhatsNew;
        private System.Windows.Forms.Button btnLater;
        private System.Windows.Forms.ListBox lbChangeLog;
        private System.Windows.Forms.Label lblUpdateChangeLog;
        private System.Windows.Forms.Button btnNow;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblPublished;
        private System.Windows.Forms.Label lblMandatory;

        /// <summary>
        /// Backing field for VersionInfo, read both by the Load handler and by the Later button
        /// handler.
        /// </summary>
        private Common.VersionInfo versionInfo;
        public Common.VersionInfo VersionInfo
        {
            get { return versionInfo; }
            set { versionInfo = value; }
        }

        public VersionAvailableForm()
        {
            InitializeComponent();
        }

        void VersionAvailableForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Utility.Translator.TranslateCommonControls(this.Controls);
            btnLater.Text = Client.Instance.Translate("BTN_DOWNLOAD_LATER", ResourceTextType.Button);
            btnNow.Text = Client.Instance.Translate("BTN_DOWNLOAD_NOW", ResourceTextType.Button);

            this.Text = Client.Instance.Translate("FORM_VERSION_AVAILABLE", ResourceTextType.Form);

            lblVersion.Text = versionInfo.Version;

            // For example, version "2.1" with IsBeta set shows as "2.1 (" plus the translated beta
            // word plus ")".
            if (versionInfo.IsBeta)
            {
                lblVersion.Text += " (" + Client.Instance.Translate("APP_BETA", ResourceTextType.Text) + ")";
            }

            if (versionInfo.RequiredUpdate)
            {
                lblMandatory.Text = Client.Instance.Translate("YES", ResourceTextType.Text);
                // The new font copies the label's current font and changes only the style, so a
                // mandatory update stands out in bold.
                lblMandatory.Font = new System.Drawing.Font(lblMandatory.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                lblMandatory.Text = Client.Instance.Translate("NO", ResourceTextType.Text);
            }

            // SpecifyKind marks the stored value as UTC without shifting it, and ToLocalTime then
            // converts it. For example, 12:00 UTC shows as 14:00 on a machine at UTC+2.
            DateTime published = DateTime.SpecifyKind(versionInfo.PublishedDate, DateTimeKind.Utc).ToLocalTime();
            lblPublished.Text = published.ToLongDateString() + " " + published.ToShortTimeString();
            lblDescription.Text = versionInfo.ShortDescription;

            
            // Each change becomes one list line of the form "type: description", in the order the
            // collection gives them.
            foreach (Common.ChangeItem item in versionInfo.ListOfChanges)
            {
                lbChangeLog.Items.Add(getChangeTypeString(item.ChangeType) + ": " + item.Description);
            }
        }

        /// <summary>
        /// Maps a change type to its translated label. Any value other than New, Improved or BugFix
        /// returns an empty string, so that list line starts with ": ".
        /// </summary>
        private string getChangeTypeString(Melridex.Common.ChangeType changeType)
        {
            string changeTypeString = string.Empty;

            switch (changeType)
            {
                case Common.ChangeType.New:
                    changeTypeString = Client.Instance.Translate("VERSION_NEW_FEATURE", ResourceTextType.Text);
                    break;
                case Common.ChangeType.Improved:
                    changeTypeString = Client.Instance.Translate("VERSION_IMPROVED_FEATURE", ResourceTextType.Text);
                    break;
                case Common.ChangeType.BugFix:
                    changeTypeString = Client.Instance.Translate("VERSION_BUGFIX", ResourceTextType.Text); ;
                    break;
            }

            return changeTypeString;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form, and this button has no designer
        /// DialogResult, so this handler is its only way to close. For a required update with
        /// confirmations on, any answer other than Yes leaves DialogResult unset and keeps the
        /// dialog open. Without confirmations, or for an optional update, the form closes with
        /// Cancel at once.
        /// </summary>
        private void btnLater_Click(object sender, EventArgs e)
        {
            if (versionInfo.RequiredUpdate)
            {
                if (Properties.Settings.Default.ShowConfirmations)
                {
                    if (MelridexMessageBox.ShowQuestion("VERSION_REALLY_CANCEL_UPDATE") == DialogResult.Yes)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            this.btnNow = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.btnLater = new System.Windows.Forms.Button();
            this.lbChangeLog = new System.Windows.Forms.ListBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPublished = new System.Windows.Forms.Label();
            this.lblMandatory = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblUpdateChangeLog = new System.Windows.Forms.Label();
            this.lblUpdateWhatsNew = new System.Windows.Forms.Label();
            this.lblUpdatePublished = new System.Windows.Forms.Label();
            this.lblUpdateIsMandatory = new System.Windows.Forms.Label();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.lblUpdateMessage = new System.Windows.Forms.Label();
            this.lblUpdateTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNow
            // 
            this.btnNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNow.Location = new System.Drawing.Point(221, 429);
            this.btnNow.Name = "btnNow";
            this.btnNow.Size = new System.Drawing.Size(128, 23);
            this.btnNow.TabIndex = 11;
            this.btnNow.Text = "Download Now";
            this.btnNow.UseVisualStyleBackColor = true;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btnNow);
            this.gradientPanel1.Controls.Add(this.btnLater);
            this.gradientPanel1.Controls.Add(this.lbChangeLog);
            this.gradientPanel1.Controls.Add(this.lblDescription);
            this.gradientPanel1.Controls.Add(this.lblPublished);
            this.gradientPanel1.Controls.Add(this.lblMandatory);
            this.gradientPanel1.Controls.Add(this.lblVersion);
            this.gradientPanel1.Controls.Add(this.lblUpdateChangeLog);
            this.gradientPanel1.Controls.Add(this.lblUpdateWhatsNew);
            this.gradientPanel1.Controls.Add(this.lblUpdatePublished);
            this.gradientPanel1.Controls.Add(this.lblUpdateIsMandatory);
            this.gradientPanel1.Controls.Add(this.lblUpdateVersion);
            this.gradientPanel1.Controls.Add(this.lblUpdateMessage);
            this.gradientPanel1.Controls.Add(this.lblUpdateTitle);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(521, 479);
            this.gradientPanel1.TabIndex = 1;
            this.gradientPanel1.Text = "gradientPanel1";
            // 
            // btnLater
            // 
            this.btnLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLater.Location = new System.Drawing.Point(355, 429);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new System.Drawing.Size(135, 23);
            this.btnLater.TabIndex = 11;
            this.btnLater.Text = "Download Later";
            this.btnLater.UseVisualStyleBackColor = true;
            this.btnLater.Click += new System.EventHandler(this.btnLater_Click);
            // 
            // lbChangeLog
            // 
            this.lbChangeLog.FormattingEnabled = true;
            this.lbChangeLog.HorizontalScrollbar = true;
            this.lbChangeLog.Location = new System.Drawing.Point(113, 276);
            this.lbChangeLog.Name = "lbChangeLog";
            this.lbChangeLog.Size = new System.Drawing.Size(377, 134);
            this.lbChangeLog.TabIndex = 10;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(246, 191);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(244, 56);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "-";
            // 
            // lblPublished
            // 
            this.lblPublished.AutoSize = true;
            this.lblPublished.BackColor = System.Drawing.Color.Transparent;
            this.lblPublished.Location = new System.Drawing.Point(246, 171);
            this.lblPublished.Name = "lblPublished";
            this.lblPublished.Size = new System.Drawing.Size(10, 13);
            this.lblPublished.TabIndex = 9;
            this.lblPublished.Text = "-";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.BackColor = System.Drawing.Color.Transparent;
            this.lblMandatory.Location = new System.Drawing.Point(246, 151);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(10, 13);
            this.lblMandatory.TabIndex = 9;
            this.lblMandatory.Text = "-";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(246, 132);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(10, 13);
            this.lblVersion.TabIndex = 9;
            this.lblVersion.Text = "-";
            // 
            // lblUpdateChangeLog
            // 
            this.lblUpdateChangeLog.AutoSize = true;
            this.lblUpdateChangeLog.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateChangeLog.Location = new System.Drawing.Point(110, 258);
            this.lblUpdateChangeLog.Name = "lblUpdateChangeLog";
            this.lblUpdateChangeLog.Size = new System.Drawing.Size(68, 13);
            this.lblUpdateChangeLog.TabIndex = 9;
            this.lblUpdateChangeLog.Text = "Change Log:";
            // 
            // lblUpdateWhatsNew
            // 
            this.lblUpdateWhatsNew.AutoSize = true;
            this.lblUpdateWhatsNew.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateWhatsNew.Location = new System.Drawing.Point(110, 191);
            this.lblUpdateWhatsNew.Name = "lblUpdateWhatsNew";
            this.lblUpdateWhatsNew.Size = new System.Drawing.Size(66, 13);
            this.lblUpdateWhatsNew.TabIndex = 9;
            this.lblUpdateWhatsNew.Text = "What's new:";
            // 
            // lblUpdatePublished
            // 
            this.lblUpdatePublished.AutoSize = true;
            this.lblUpdatePublished.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdatePublished.Location = new System.Drawing.Point(110, 171);
            this.lblUpdatePublished.Name = "lblUpdatePublished";
            this.lblUpdatePublished.Size = new System.Drawing.Size(71, 13);
            this.lblUpdatePublished.TabIndex = 9;
            this.lblUpdatePublished.Text = "Published on:";
            // 
            // lblUpdateIsMandatory
            // 
            this.lblUpdateIsMandatory.AutoSize = true;
            this.lblUpdateIsMandatory.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateIsMandatory.Location = new System.Drawing.Point(110, 151);
            this.lblUpdateIsMandatory.Name = "lblUpdateIsMandatory";
            this.lblUpdateIsMandatory.Size = new System.Drawing.Size(98, 13);
            this.lblUpdateIsMandatory.TabIndex = 9;
            this.lblUpdateIsMandatory.Text = "Mandatory Update:";
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.AutoSize = true;
            this.lblUpdateVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateVersion.Location = new System.Drawing.Point(110, 132);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Size = new System.Drawing.Size(45, 13);
            this.lblUpdateVersion.TabIndex = 9;
            this.lblUpdateVersion.Text = "Version:";
            // 
            // lblUpdateMessage
            // 
            this.lblUpdateMessage.AutoSize = true;
            this.lblUpdateMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateMessage.Location = new System.Drawing.Point(110, 102);
            this.lblUpdateMessage.Name = "lblUpdateMessage";
            this.lblUpdateMessage.Size = new System.Drawing.Size(210, 13);
            this.lblUpdateMessage.TabIndex = 8;
            this.lblUpdateMessage.Text = "There is a new version of Melridex available!";
            // 
            // lblUpdateTitle
            // 
            this.lblUpdateTitle.AutoSize = true;
            this.lblUpdateTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateTitle.ForeColor = System.Drawing.Color.Black;
            this.lblUpdateTitle.Location = new System.Drawing.Point(109, 40);
            this.lblUpdateTitle.Name = "lblUpdateTitle";
            this.lblUpdateTitle.Size = new System.Drawing.Size(181, 32);
            this.lblUpdateTitle.TabIndex = 7;
            this.lblUpdateTitle.Text = "Melridex Update";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.update64;
            this.pictureBox1.Location = new System.Drawing.Point(39, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 62);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // VersionAvailableForm
            // 
            this.AcceptButton = this.btnNow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 479);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionAvailableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Update";
            this.Load += new System.EventHandler(this.VersionAvailableForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
