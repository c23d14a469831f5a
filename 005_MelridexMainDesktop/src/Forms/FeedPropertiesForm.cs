/*
 * Shows the read-only properties dialog for one feed. The Feed constructor stores the feed, and
 * Load fills the header, the info tab and the tag list from it, plus an optional AnonymousFeedInfo
 * set by the caller. Reviews come from one of two places. Anonymous reviews are shown at once. A
 * MelridexFeed's reviews are fetched from the service the first time its Reviews tab is selected,
 * and the reply reaches showFeedInfo through a worker-thread callback and BeginInvoke. Writing a
 * review through ReviewForm updates the review panel in place and adjusts the global rating drawn
 * over pbRating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using log4net;
using FeedDotNet.Common;
using Melridex.Main.Desktop.Common;
using Melridex.Common;
using Melridex.Common.Form;
using Melridex.Common.Feeds;
using Melridex.Common.Document;
using Melridex.Common.Helpers;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Controls;
using Melridex.ClientLib.Services;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    public partial class FeedPropertiesForm : Form
    {
        //fields
        private Feed feed;
        /// <summary>
        /// Stays null until the Reviews-tab request succeeds; tabControl1_Selecting treats a
        /// non-null value as "reviews already loaded".
        /// </summary>
        private ExtendedFeedInfo feedInfo;
        /// <summary>
        /// Only created by the Feed constructor, so tab-triggered loading relies on the form being
        /// built that way.
        /// </summary>
        private MainService mainService;
        #region AnonymousFeedInfo
        private ExtendedFeedInfo anonymousFeedInfo;
        /// <summary>
        /// Must be set before the form loads, because Load reads it once for tags and reviews;
        /// pictureBox2_Paint also falls back to its GlobalRating when the feed is not a
        /// MelridexFeed.
        /// </summary>
        public ExtendedFeedInfo AnonymousFeedInfo
        {
            get { return anonymousFeedInfo; }
            set { anonymousFeedInfo = value; }
        }
        #endregion
        #region private static fields
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        /// <summary>
        /// Placeholder shown inside pnlReviews whenever no review is visible; it is built in code,
        /// not in the designer, and only styled by the Feed constructor.
        /// </summary>
        private Label lblNoReviews = new Label();
        //constructor
        public FeedPropertiesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load dereferences feed, so this overload is the one that leaves the form usable; the
        /// parameterless one leaves feed and mainService null.
        /// </summary>
        public FeedPropertiesForm(Feed feed)
        {
            InitializeComponent();
            mainService = new MainService();
            this.feed = feed;

            lblNoReviews.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNoReviews.ForeColor = System.Drawing.Color.SlateGray;
            lblNoReviews.Location = new System.Drawing.Point(3, 144);
            lblNoReviews.Name = "lblNoReviews";
            lblNoReviews.Size = new System.Drawing.Size(370, 23);
            lblNoReviews.TabIndex = 0;
            lblNoReviews.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        private void FeedPropertiesForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
                this.TopMost = true;

            #region translations
            Utility.Translator.TranslateCommonControls(this.Controls);
            btnClose.Text = ClientLib.Client.Instance.Translate("BTN_CLOSE", ClientLib.Common.ResourceTextType.Text);
            chFeedInfoTag.Text = ClientLib.Client.Instance.Translate("chFeedInfoTag", ClientLib.Common.ResourceTextType.Label);
            chFeedInfoOccurs.Text = ClientLib.Client.Instance.Translate("chFeedInfoOccurs", ClientLib.Common.ResourceTextType.Label);
            lblNoReviews.Text = ClientLib.Client.Instance.Translate("lblNoReviews", ClientLib.Common.ResourceTextType.Label);
            
            ttToolTip.SetToolTip(pbShield, ClientLib.Client.Instance.Translate("FEED_PRIVATE", ClientLib.Common.ResourceTextType.Tooltip));
            this.Text = ClientLib.Client.Instance.Translate("FORM_FEED_PROPERTIES", ClientLib.Common.ResourceTextType.WindowTitle);
            #endregion
            // With system tooltips off, RemoveAll also clears the "Private" tooltip set on
            // pbShield just above.
            if (Properties.Settings.Default.ShowSystemTooltips)
                ttToolTip.SetToolTip(pbRating, ClientLib.Client.Instance.Translate("FEED_GLOBAL_RATING", ClientLib.Common.ResourceTextType.Tooltip));
            else
                ttToolTip.RemoveAll();

            // These header values are provisional; for a UserFeed they are replaced further down
            // by the user's own title and description when those are non-empty.
            lblUserTitle.Text = this.feed.Title;
            lblUserDescription.Text = this.feed.Description;
            lblTitle.Text = feed.Title;
            lblDescription.Text = feed.Description;
            
            // Authors
            if (feed.Authors.Count > 0)
            {
                // Only the first author is shown; with an empty list the labels keep their "---"
                // text.
                lblAuthor.Text = feed.Authors[0].Name;
                llAuthorEmail.Text = feed.Authors[0].Email;
            }
            
            // Handlers are attached here rather than in the designer, so they exist only after
            // Load has run.
            llAuthorEmail.Click += new System.EventHandler(llAuthorEmail_Click);
            llUrl.Text = feed.WebUri.Uri;
            llUrl.Click += new System.EventHandler(llUrl_Click);
            
            // Feed Version
            if (feed.VersionAsText.Length > 0)
                lblProtocol.Text = feed.VersionAsText;
            else
                lblProtocol.Text = ClientLib.Client.Instance.Translate("UNKNOWN", ClientLib.Common.ResourceTextType.Tooltip);
            
            // Language
            String language = feed.Language;
            // Only two-character codes are looked up; for example "de" becomes the native name
            // followed by the display name in brackets, while longer tags and codes the lookup
            // rejects are shown unchanged.
            if (language.Trim().Length == 2)
            {
                try {
                    CultureInfo ci = CultureInfo.GetCultureInfoByIetfLanguageTag(language);

                    language = ci.NativeName + " (" + ci.DisplayName + ")";
                } catch {
                }
            }
            lblLanguage.Text = language;
            
            // Tags
            UserFeed uf = this.feed as UserFeed;
            // A feed can match either cast, both or neither, and each block below runs only for
            // the type that matched.
            MelridexFeed mf = this.feed as MelridexFeed;
            
            // global tags
            if(mf != null)
                foreach (TagVote tv in mf.FeedTags)
                {
                    // Global tags go in as listed with their vote counts, without a duplicate
                    // check.
                    ListViewItem listViewItem = new ListViewItem(tv.Tag);
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(
                                                listViewItem, tv.Votes.ToString()));   
                    lvGlobalTags.Items.Add(listViewItem);
                }
            
            // user tags
            if(uf != null) {
                if (uf.KeepPrivate)
                    pbShield.Visible = true;

                // A user tag already listed, compared without regard to case, is neither added
                // again nor counted; a new one is listed with a count of "1".
                foreach (String userTag in uf.UserTags)
                {
                    ListViewItem existingListViewItem = getExistingTag(userTag);
                    if(existingListViewItem == null){
                        ListViewItem li = new ListViewItem(userTag);
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, "1"));
                        lvGlobalTags.Items.Add(li);
                    }
                }
            }
            //anonymous feedinfo
            #region anonymousfeedinfo
            if (anonymousFeedInfo != null)
            {
                // These tags are appended without checking for ones already listed.
                foreach (TagVote tv in anonymousFeedInfo.FeedTags)
                {
                    ListViewItem listViewItem = new ListViewItem(tv.Tag);
                    listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(
                                                listViewItem, tv.Votes.ToString()));
                    lvGlobalTags.Items.Add(listViewItem);
                }   
            }
            #endregion
            //review
            if (uf != null)
            {
                llFeedInfoWriteReview.Visible = true;
                btnClose.Visible = true;
                // An empty user title or description falls back to the feed's own value, so the
                // header is never blank because of an unset user field.
                lblUserTitle.Text = uf.UserTitle.Length > 0 ? uf.UserTitle : uf.Title;
                lblUserDescription.Text = uf.UserDescription.Length > 0 ? uf.UserDescription : uf.Description;
            }
            //show anonymous feedinfo on right side
            #region anonymousfeedinfo
            if (anonymousFeedInfo != null)
            {
                // Anonymous reviews are shown at once. A MelridexFeed loads its reviews on tab
                // selection instead.
                showFeedInfo(anonymousFeedInfo.RatingsAndComments);
            }
            #endregion
        }
        //helper methods
        private ListViewItem getExistingTag(String tag)
        {
            // Linear, case-insensitive scan; "News" matches an existing "news" row.
            foreach (ListViewItem li in lvGlobalTags.Items)
            {
                if (li.Text.ToLowerInvariant() == tag.ToLowerInvariant())
                {
                    return li;
                }
            }
            return null;
        }

        
        private void llAuthorEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws when the feed has no authors; the catch below logs that and any other
                // failure as a warning, so no mail client opens.
                String path = StringFunctions.GetMailToConformString("mailto:\"" + this.feed.Authors[0].Name + "\" <" + this.feed.Authors[0].Email +">");
                path += "?Subject=[Melridex]&Body=";
                String greet = ClientLib.Client.Instance.Translate("EMAIL_DEAR", ClientLib.Common.ResourceTextType.Tooltip) + " ";
                greet += this.feed.Authors[0].Name + ", " + Environment.NewLine + Environment.NewLine + Environment.NewLine + " ---" + Environment.NewLine + " Melridex | http://www.melridex.com";
                greet = StringFunctions.GetMailToConformString(greet);
                Starter.OpenUriInBrowser(path + greet);

            }
            catch (Exception ex)
            {
                Log4.Warn("Email could not be created.", ex);
            }
        }

        private void llUrl_Click(object sender, EventArgs e)
        {
            // Opens the same address that Load put in llUrl.
            Starter.OpenUriInBrowser(this.feed.WebUri.Uri);
        }
        #region review
        

        private void llWriteReview_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The cast assumes a UserFeed; the link that raises this event is only made visible
            // for one.
            UserFeed uf = (UserFeed)this.feed;
            bool reviewAlreadyExists = false; 
            // Read before the dialog opens, so the branches below compare against the state the
            // dialog started from.
            if (uf.Comment.Length > 0)
            {
                reviewAlreadyExists = true;   
            }
            int oldGlobalRating = uf.UserRating;
                
            ReviewForm reviewForm = new ReviewForm();            
            reviewForm.UserFeed = uf;
            if (reviewForm.ShowDialog() == DialogResult.OK)
            {
                this.pnlReviews.SuspendLayout();
                // Branch chosen by whether a comment existed before and whether one exists now:
                // new comment adds a review, edited comment updates it, cleared comment hides it;
                // no comment before or after leaves the panel unchanged.
                if (!reviewAlreadyExists && reviewForm.RatingsAndComment.comment.Length > 0)
                {
                    if (this.pnlReviews.Controls.Contains(this.lblNoReviews))
                    {
                        this.pnlReviews.Controls.Remove(this.lblNoReviews);
                    }
                    UIReview review = new UIReview(reviewForm.RatingsAndComment);
                    review.Dock = DockStyle.Top;
                    this.pnlReviews.Controls.Add(review);

                }
                else if (reviewAlreadyExists && reviewForm.RatingsAndComment.comment.Length > 0)
                {
                    if (this.pnlReviews.Controls.Contains(this.lblNoReviews))
                    {
                        this.pnlReviews.Controls.Remove(this.lblNoReviews);
                    }
                    // Finds the current user's review by nickname and gives it the edited data.
                    foreach (UIReview review in this.pnlReviews.Controls)
                    {
                        if (review.RatingCommentUser.user.NickName == ClientLib.Client.Instance.CurrentUserNickname)
                        {
                            review.RatingCommentUser = reviewForm.RatingsAndComment;
                        }
                    }
                }
                else if (reviewAlreadyExists && reviewForm.RatingsAndComment.comment.Length == 0)
                {
                    // The review is hidden, not removed, which is why uiReviewExists checks
                    // visibility.
                    foreach (UIReview review in this.pnlReviews.Controls)
                    {
                        if (review.RatingCommentUser.user.NickName == ClientLib.Client.Instance.CurrentUserNickname)
                        {
                            review.Visible = false;
                        }
                    }
                    // The placeholder returns only when no visible review is left, and is added
                    // only once.
                    if (!uiReviewExists() && !this.pnlReviews.Controls.Contains(this.lblNoReviews))
                    {
                        this.pnlReviews.Controls.Add(this.lblNoReviews);
                    }
                }
                // The shown global rating moves by the change in this user's rating. For example,
                // 40 with an old rating of 3 and a new rating of 5 gives 42. Invalidate makes
                // pictureBox2_Paint redraw the number. The cast requires the UserFeed to also be a
                // MelridexFeed.
                if (reviewForm.RatingsAndComment.rating != oldGlobalRating)
                {
                    ((MelridexFeed)uf).GlobalRating += ((reviewForm.RatingsAndComment.rating) - oldGlobalRating);
                    pbRating.Invalidate();
                }
                this.pnlReviews.ResumeLayout(true);
            }
        }

        /// <summary>
        /// checks, if ui review is visible
        /// there can't be a ui review which is not visible
        /// -> return false
        /// </summary>
        /// <returns></returns>
        private bool uiReviewExists()
        {
            // Counts only UIReview controls that are visible, so reviews hidden after a cleared
            // comment do not count.
            foreach (Control ctrl in this.pnlReviews.Controls)
            {
                if (ctrl is UIReview && ctrl.Visible)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Reviews for a MelridexFeed load only when their tab is first selected. Once feedInfo
            // is set, later selections reuse what is shown. The cursor stays AppStarting until the
            // UI-thread handler resets it.
            if (feed is MelridexFeed && e.TabPage == this.tpFeedInfoReviews && feedInfo == null)
            {
                this.Cursor = Cursors.AppStarting;
                // The request is keyed by the feed's XML URI; getExtendedFeedInfoCompleted
                // receives the reply.
                ObjectForm obfInfo = new ObjectForm(((MelridexFeed)feed).XmlUri.Uri);
                mainService.Execute(MethodNames.FEED_GetExtendedFeedInfo, obfInfo, getExtendedFeedInfoCompleted);                
            }
        }

        private void getExtendedFeedInfoCompleted(IAsyncResult ar)
        {
            try
            {
                // Runs on the service callback thread; AsyncState carries the client so EndExecute
                // can be called on it.
                MainServiceClient ws = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(ws.State);

                Response resp = ws.EndExecute(ar);
                // Control changes must happen on the UI thread, so the reply is passed to the
                // Response overload through BeginInvoke.
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(getExtendedFeedInfoCompleted), new Object[] { resp });
            }
            catch (Exception xcp)
            {
                Log4.Error("Get Extended FeedInfo failed.", xcp);
            }
        }

        private void getExtendedFeedInfoCompleted(Response resp)
        {
            // On success the document is cached in feedInfo so later tab selections skip the
            // request; on error the messages are shown and feedInfo stays null, so the next
            // selection of the tab asks again.
            if (!resp.ContainsError)
            {
                FeedInfoDocument fiDoc = (FeedInfoDocument)resp.Document;
                feedInfo = fiDoc.FeedInfo;
                showFeedInfo(feedInfo.RatingsAndComments);
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);                                             
            }
            this.Cursor = Cursors.Default;
        }

        private void showFeedInfo(List<RatingCommentUser> ratingsAndComments)
        {
            this.pnlReviews.SuspendLayout();
            pnlReviews.Controls.Clear();
            // Walks the list backwards: each control is docked to the top, and the one added last
            // sits uppermost, so item 0, marked TopItem, appears first.
            for (int i = (ratingsAndComments.Count - 1); i >= 0; i--)
            {
                UIReview review = new UIReview(ratingsAndComments[i]);
                review.Dock = DockStyle.Top;
                if (i == 0)
                    review.TopItem = true;
                pnlReviews.Controls.Add(review);
            }
            // An empty list leaves only the placeholder in the cleared panel.
            if (ratingsAndComments.Count == 0)
            {
                pnlReviews.Controls.Add(lblNoReviews);

            }
            this.pnlReviews.ResumeLayout(true);
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);            
            Font f = new Font("Segoe UI", 13, FontStyle.Regular);
            // The rating number is centred horizontally in a 66 by 21 pixel area near the top-left
            // of the rating image.
            Rectangle textRect = new Rectangle(4,1,66,21);
            Color c = Color.FromArgb(70,70,70);
            TextFormatFlags textFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding;

            // A MelridexFeed's own GlobalRating, which llWriteReview_LinkClicked may have
            // adjusted, wins over the anonymous value; with neither, only the image is drawn.
            if (this.feed is MelridexFeed)
            {
                TextRenderer.DrawText(e.Graphics, ((MelridexFeed)this.feed).GlobalRating.ToString(), f, textRect, c, textFlags);
            }
            else if(anonymousFeedInfo != null)
            {
                TextRenderer.DrawText(e.Graphics, anonymousFeedInfo.GlobalRating.ToString(), f, textRect, c, textFlags);   
            }
        }

        private void btnFeedInfoDetailed_Click(object sender, EventArgs e)
        {
            // Opens a separate modal dialog for the same feed, identified by its XML URI.
            Melridex.Main.Desktop.Dialogs.DetailedFeedInfoForm feedInfoForm = new Melridex.Main.Desktop.Dialogs.DetailedFeedInfoForm(feed.XmlUri.Uri);
            feedInfoForm.ShowDialog();
        }
    }
}
