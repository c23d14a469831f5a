/*
 * Lets the current user set a star rating and a written review for one UserFeed. Load copies the
 * feed's title, rating and comment into the controls. OK writes the values back, saves the feed
 * through the static MainForm.SaveUserFeed, and builds a RatingCommentUser for the caller to read.
 * Cancel closes the form through its DialogResult without touching the feed.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common.Feeds;
using Melridex.Common.User;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Writes or edits the user's rating and review of a feed. OK stores them on the UserFeed,
    /// saves it through MainForm.SaveUserFeed and leaves the result in RatingsAndComment.
    /// </summary>
    public class ReviewForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblReviewTitle;
        private System.Windows.Forms.Label lblFeedTitle;
        private System.Windows.Forms.Label lblReviewYourRating;
        private StarControl starRating;
        private System.Windows.Forms.Label lblReviewComment;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Must be set before the form is shown.
        /// </summary>
        private UserFeed userFeed;
        public UserFeed UserFeed
        {
            get { return userFeed; }
            set { userFeed = value; }
        }

        /// <summary>
        /// Stays null unless OK was pressed; the caller reads it after the dialog closes.
        /// </summary>
        private RatingCommentUser ratingsAndComment;
        public RatingCommentUser RatingsAndComment
        {
            get { return ratingsAndComment; }
        }

        public ReviewForm()
        {
            InitializeComponent();
        }

        private void ReviewForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_REVIEW", ResourceTextType.UIFormTitle);

            // A non-empty UserTitle takes precedence. With UserTitle "News" and Title "Daily Feed"
            // the label shows "News"; with an empty UserTitle it falls back to "Daily Feed".
            lblFeedTitle.Text = (userFeed.UserTitle.Length > 0) ? userFeed.UserTitle : userFeed.Title;
            // Negative stored ratings show as zero stars, so -1 becomes 0. Values of zero or more
            // pass through unchanged.
            starRating.Vote = Math.Max(0, userFeed.UserRating);
            tbComment.Text = userFeed.Comment;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            userFeed.UserRating = starRating.Vote;
            // Trimmed, so a review made only of spaces is stored as an empty string.
            userFeed.Comment = tbComment.Text.Trim();
            // CommentTaken is stamped in local time, while the RatingCommentUser built below is
            // stamped with DateTime.UtcNow.
            userFeed.CommentTaken = DateTime.Now;
            MainForm.SaveUserFeed(userFeed);

            ratingsAndComment = new RatingCommentUser(userFeed.UserRating, userFeed.Comment, DateTime.UtcNow);
            // NickName is the only field filled in on this User.
            ratingsAndComment.user = new User();
            ratingsAndComment.user.NickName = Client.Instance.CurrentUserNickname;

            // On a form opened with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            this.DialogResult = DialogResult.OK;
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
            this.lblReviewTitle = new System.Windows.Forms.Label();
            this.lblFeedTitle = new System.Windows.Forms.Label();
            this.lblReviewYourRating = new System.Windows.Forms.Label();
            this.starRating = new StarControl();
            this.lblReviewComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblReviewTitle);
            this.gradientPanel1.Controls.Add(this.lblFeedTitle);
            this.gradientPanel1.Controls.Add(this.lblReviewYourRating);
            this.gradientPanel1.Controls.Add(this.starRating);
            this.gradientPanel1.Controls.Add(this.lblReviewComment);
            this.gradientPanel1.Controls.Add(this.tbComment);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblReviewTitle
            // 
            this.lblReviewTitle.AutoSize = true;
            this.lblReviewTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblReviewTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReviewTitle.Location = new System.Drawing.Point(24, 20);
            this.lblReviewTitle.Name = "lblReviewTitle";
            this.lblReviewTitle.Text = "Review and rate";
            // 
            // lblFeedTitle
            // 
            this.lblFeedTitle.AutoEllipsis = true;
            this.lblFeedTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFeedTitle.Location = new System.Drawing.Point(27, 58);
            this.lblFeedTitle.Name = "lblFeedTitle";
            this.lblFeedTitle.Size = new System.Drawing.Size(400, 20);
            this.lblFeedTitle.Text = "-";
            // 
            // lblReviewYourRating
            // 
            this.lblReviewYourRating.BackColor = System.Drawing.Color.Transparent;
            this.lblReviewYourRating.Location = new System.Drawing.Point(27, 90);
            this.lblReviewYourRating.Name = "lblReviewYourRating";
            this.lblReviewYourRating.Size = new System.Drawing.Size(120, 20);
            this.lblReviewYourRating.Text = "Your rating:";
            // 
            // starRating
            // 
            this.starRating.BackColor = System.Drawing.Color.Transparent;
            this.starRating.Location = new System.Drawing.Point(150, 90);
            this.starRating.Name = "starRating";
            this.starRating.StarRatingType = StarControl.RatingType.UserRating;
            this.starRating.TabIndex = 0;
            // 
            // lblReviewComment
            // 
            this.lblReviewComment.BackColor = System.Drawing.Color.Transparent;
            this.lblReviewComment.Location = new System.Drawing.Point(27, 120);
            this.lblReviewComment.Name = "lblReviewComment";
            this.lblReviewComment.Size = new System.Drawing.Size(400, 20);
            this.lblReviewComment.Text = "Your review:";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(27, 143);
            this.tbComment.MaxLength = Client.MAX_REVIEW_LENGTH;
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.Size = new System.Drawing.Size(400, 120);
            this.tbComment.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(271, 280);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(352, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ReviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 320);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReviewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Review";
            this.Load += new System.EventHandler(this.ReviewForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
