/*
 * Shows one user's public profile in a fixed dialog, filling it from the User passed to the
 * constructor. InitializeComponent builds a two-column table: captions on the left and value
 * labels on the right, all made by newLabel. The Load handler then translates the controls and
 * sets the picture, the title and each value from the user. Any value it never assigns keeps the
 * "-" placeholder. The website link and the close button are the only other handlers.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.User;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    /// <summary>
    /// Shows the public profile of another user: picture, names, public e-mail, sex, birthday as
    /// far as its visibility allows, country, city, website and about me.
    /// </summary>
    public class PublicUserProfileForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pbUserPicture;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TableLayoutPanel tlpProfile;
        private System.Windows.Forms.Label lblNickName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblEmailPublic;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblBirthday;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.LinkLabel llWebsite;
        private System.Windows.Forms.Label lblAboutMe;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Set by the constructor and read by Load and the link handler, neither of which checks it
        /// for null.
        /// </summary>
        private User user;

        public PublicUserProfileForm(User user)
        {
            InitializeComponent();
            // Load runs only when the form is shown, so the user is stored before any handler
            // reads it.
            this.user = user;
        }

        private void PublicUserProfileForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnClose.Text = Client.Instance.Translate("BTN_CLOSE", ResourceTextType.Button);
            this.Text = "Melridex - " + user.FriendlyName;

            if (!string.IsNullOrEmpty(user.PicturePath))
            {
                // The medium-size picture path is the base path, then the stored name, then "_m",
                // then the extension; for example "pics/" + "ab12" + "_m" + ".jpg" gives
                // "pics/ab12_m.jpg".
                pbUserPicture.ImageLocation = Client.Instance.BaseUserPicturePath + user.PicturePath + "_m" + user.PictureExtension;
            }
            else
            {
                pbUserPicture.Image = Properties.Resources.user_middle;
            }

            lblUserName.Text = user.FriendlyName;
            lblNickName.Text = user.NickName;
            lblFirstName.Text = user.FirstName;
            lblLastName.Text = user.LastName;
            lblEmailPublic.Text = user.EmailPublic;

            // Any Sex value other than Male or Female leaves the label at "-".
            switch (user.Sex)
            {
                case Sex.Male:
                    lblSex.Text = Client.Instance.Translate("MALE", ResourceTextType.Common);
                    break;
                case Sex.Female:
                    lblSex.Text = Client.Instance.Translate("FEMALE", ResourceTextType.Common);
                    break;
            }

            if (user.Birthday.HasValue)
            {
                // With no birthday, or any visibility other than these two, the label stays "-".
                // The "M" format is the culture's month-day pattern, so the year is left out.
                switch (user.BirthdayVisibility)
                {
                    case BirthdayVisibility.Visible:
                        lblBirthday.Text = user.Birthday.Value.ToLongDateString();
                        break;
                    case BirthdayVisibility.DayMonthOnly:
                        lblBirthday.Text = user.Birthday.Value.ToString("M");
                        break;
                }
            }

            if (!string.IsNullOrEmpty(user.Country))
            {
                // The country is stored as a code and is looked up only when it is non-empty.
                // City, website and about me are assigned unchecked, so null or empty replaces the
                // "-".
                lblCountry.Text = Client.Instance.GetCountryFromCode(user.Country);
            }
            lblCity.Text = user.City;
            llWebsite.Text = user.Website;
            lblAboutMe.Text = user.AboutMe;
        }

        private void llWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Website string is passed as stored, with no check here.
            Starter.OpenUriInBrowser(user.Website);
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

        /// <summary>
        /// Gives value and caption labels one style. A maximum width of 260 with a height of 0 lets
        /// AutoSize wrap long text and grow the label downward.
        /// </summary>
        private System.Windows.Forms.Label newLabel(string name, string text)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.BackColor = System.Drawing.Color.Transparent;
            label.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            label.MaximumSize = new System.Drawing.Size(260, 0);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.pbUserPicture = new System.Windows.Forms.PictureBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.tlpProfile = new System.Windows.Forms.TableLayoutPanel();
            this.lblNickName = newLabel("lblNickName", "-");
            this.lblFirstName = newLabel("lblFirstName", "-");
            this.lblLastName = newLabel("lblLastName", "-");
            this.lblEmailPublic = newLabel("lblEmailPublic", "-");
            this.lblSex = newLabel("lblSex", "-");
            this.lblBirthday = newLabel("lblBirthday", "-");
            this.lblCountry = newLabel("lblCountry", "-");
            this.lblCity = newLabel("lblCity", "-");
            this.llWebsite = new System.Windows.Forms.LinkLabel();
            this.lblAboutMe = newLabel("lblAboutMe", "-");
            this.btnClose = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPicture)).BeginInit();
            this.tlpProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.pbUserPicture);
            this.gradientPanel1.Controls.Add(this.lblUserName);
            this.gradientPanel1.Controls.Add(this.tlpProfile);
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(460, 415);
            this.gradientPanel1.TabIndex = 0;
            // 
            // pbUserPicture
            // 
            this.pbUserPicture.BackColor = System.Drawing.Color.Transparent;
            this.pbUserPicture.Location = new System.Drawing.Point(24, 20);
            this.pbUserPicture.Name = "pbUserPicture";
            this.pbUserPicture.Size = new System.Drawing.Size(60, 74);
            this.pbUserPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbUserPicture.TabStop = false;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoEllipsis = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(96, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(320, 30);
            this.lblUserName.Text = "-";
            // 
            // tlpProfile
            // 
            this.tlpProfile.AutoSize = true;
            this.tlpProfile.BackColor = System.Drawing.Color.Transparent;
            this.tlpProfile.ColumnCount = 2;
            this.tlpProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpProfile.Controls.Add(newLabel("lblProfileUsername", "Username:"), 0, 0);
            this.tlpProfile.Controls.Add(this.lblNickName, 1, 0);
            this.tlpProfile.Controls.Add(newLabel("lblProfileFirstname", "First name:"), 0, 1);
            this.tlpProfile.Controls.Add(this.lblFirstName, 1, 1);
            this.tlpProfile.Controls.Add(newLabel("lblProfileLastname", "Last name:"), 0, 2);
            this.tlpProfile.Controls.Add(this.lblLastName, 1, 2);
            this.tlpProfile.Controls.Add(newLabel("lblProfileEmailPublic", "Public e-mail:"), 0, 3);
            this.tlpProfile.Controls.Add(this.lblEmailPublic, 1, 3);
            this.tlpProfile.Controls.Add(newLabel("lblProfileSex", "Sex:"), 0, 4);
            this.tlpProfile.Controls.Add(this.lblSex, 1, 4);
            this.tlpProfile.Controls.Add(newLabel("lblProfileBirthday", "Birthday:"), 0, 5);
            this.tlpProfile.Controls.Add(this.lblBirthday, 1, 5);
            this.tlpProfile.Controls.Add(newLabel("lblProfileCountry", "Country:"), 0, 6);
            this.tlpProfile.Controls.Add(this.lblCountry, 1, 6);
            this.tlpProfile.Controls.Add(newLabel("lblProfileCity", "City:"), 0, 7);
            this.tlpProfile.Controls.Add(this.lblCity, 1, 7);
            this.tlpProfile.Controls.Add(newLabel("lblProfileWebsite", "Website:"), 0, 8);
            this.tlpProfile.Controls.Add(this.llWebsite, 1, 8);
            this.tlpProfile.Controls.Add(newLabel("lblProfileAboutme", "About me:"), 0, 9);
            this.tlpProfile.Controls.Add(this.lblAboutMe, 1, 9);
            this.tlpProfile.Location = new System.Drawing.Point(96, 60);
            this.tlpProfile.Name = "tlpProfile";
            this.tlpProfile.RowCount = 10;
            // 
            // llWebsite
            // 
            this.llWebsite.AutoSize = true;
            this.llWebsite.BackColor = System.Drawing.Color.Transparent;
            this.llWebsite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.llWebsite.Name = "llWebsite";
            this.llWebsite.Text = "-";
            this.llWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWebsite_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(361, 375);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PublicUserProfileForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 415);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PublicUserProfileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - User profile";
            this.Load += new System.EventHandler(this.PublicUserProfileForm_Load);
            this.tlpProfile.ResumeLayout(false);
            this.tlpProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPicture)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
