/*
 * Maintains the main window's feed-filter menu, "My Feeds" panel, friend and user-search actions,
 * and History tab. The filter menu is rebuilt on each opening from the item controls in pnlActual;
 * the chosen feed id is kept in lastSelectedFilterOnFeeds and applied by executeFilter. Filling
 * pnlMyFeeds for a category wires each feed control's events back into handlers here, which keep
 * selectedCategory, selectedFeed and selectedFeedTitle current and send removals and saves to
 * mainService. Server calls that take an AsyncCallback get the proxy back from AsyncState, call
 * EndExecute, and mostly re-post the Response to the UI thread through BeginInvoke. The History
 * tab is filled from the client's local history first, then from the server, and de-duplicated by
 * HashUri.
 */
namespace Melridex.Main.Desktop.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Melridex.Common;
    using Melridex.Common.Feeds;
    using Melridex.Common.User;
    using Melridex.Main.Desktop.Common;
    using Melridex.Main.Desktop.Controls;
    using Melridex.Main.Desktop.Controls.Tabs;

    /// <summary>
    /// Defines the <see cref="MainForm" />
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The cmFilterOnFeeds_Opening
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.ComponentModel.CancelEventArgs"/></param>
        private void cmFilterOnFeeds_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu always opens; its items are rebuilt on every opening so the checked entry
            // and unread counts reflect the current state.
            e.Cancel = false;
            // Clearing first keeps entries from an earlier opening from piling up.
            this.cmFilterOnFeeds.Items.Clear();

            // show all
            var miFFShowAllFeeds = new ToolStripMenuItem();
            miFFShowAllFeeds.Text = Melridex.ClientLib.Client.Instance.Translate("miFFShowAllFeeds", Melridex.ClientLib.Common.ResourceTextType.Label);
            // Bold text sets the "show all" entry apart from the per-feed entries below the
            // separator.
            miFFShowAllFeeds.Font = new System.Drawing.Font(miFFShowAllFeeds.Font, System.Drawing.FontStyle.Bold);
            // lastSelectedFilterOnFeeds uses -1 as the "no filter" sentinel, so this entry is
            // checked only when no single feed is selected.
            if (this.lastSelectedFilterOnFeeds == -1)
            {
                miFFShowAllFeeds.Checked = true;
            }

            // -1 means show all
            miFFShowAllFeeds.Tag = -1;

            // The final layout is "show all", a separator, then the sorted feed entries.
            this.cmFilterOnFeeds.Items.Add(miFFShowAllFeeds);
            var separator = new ToolStripSeparator();
            this.cmFilterOnFeeds.Items.Add(separator);

            // Entries are collected here and sorted before being added, so their menu order comes
            // from ToolStripMenuItemComparer, not from the order of controls in the panel.
            List<ToolStripMenuItem> miFFToSortList = new List<ToolStripMenuItem>();
            // Fetched once, outside the loop, and scanned again for each feed's unread count.
            var allUserFeedItems = Melridex.ClientLib.Client.Instance.GetAllUserFeedItems();

            // Only feeds that have at least one item control in pnlActual get an entry; feeds with
            // no item shown are absent from the menu.
            foreach (Control control in this.pnlActual.Controls)
            {
                var uiUserFeedItem = control as UIUserFeedItem;
                // Controls that are not feed items, or that carry no item, are skipped.
                if (uiUserFeedItem == null || uiUserFeedItem.UserFeedItem == null)
                    continue;
                var userFeed = Melridex.ClientLib.Client.Instance.FindUserFeed(uiUserFeedItem.UserFeedItem.FeedId);
                // miFFItemExists keeps one entry per feed when several of its items are on the
                // panel; feeds that FindUserFeed cannot resolve are left out.
                if (uiUserFeedItem != null && uiUserFeedItem.UserFeedItem != null && userFeed != null && !miFFItemExists(miFFToSortList, uiUserFeedItem.UserFeedItem.FeedId))
                {
                    var miFFItem = new ToolStripMenuItem();
                    // A non-empty user title takes precedence over the feed's own title.
                    if (userFeed.UserTitle.Length > 0)
                    {
                        miFFItem.Text = formatFilterFeedTitle(userFeed.UserTitle);
                    }
                    else
                    {
                        miFFItem.Text = formatFilterFeedTitle(userFeed.Title);
                    }

                    // Checks the entry of the feed the current filter is on, so the active filter
                    // is visible when the menu opens.
                    if (this.lastSelectedFilterOnFeeds == uiUserFeedItem.UserFeedItem.FeedId)
                    {
                        miFFItem.Checked = true;
                    }

                    // The feed id is kept as a boxed int in Tag; miFFItemExists and
                    // cmFilterOnFeeds_ItemClicked both read it from there.
                    miFFItem.Tag = uiUserFeedItem.UserFeedItem.FeedId;

                    // Counts every unread item of this feed in the full client item list, not only
                    // those shown in the panel. Example: three items of feed 7, one of them read,
                    // gives a count of 2.
                    int unreadFeedItemCounter = 0;
                    foreach (var userFeedItem in allUserFeedItems)
                    {
                        if (userFeedItem.ParentMelridexFeed.FeedID == uiUserFeedItem.UserFeedItem.FeedId)
                        {
                            if (!userFeedItem.Read)
                            {
                                unreadFeedItemCounter++;
                            }
                        }
                    }

                    // With the count of 2 from the example the text becomes "Title (2)"; a count
                    // of zero adds no suffix.
                    if (unreadFeedItemCounter > 0)
                    {
                        miFFItem.Text += " (" + unreadFeedItemCounter + ")";
                    }

                    miFFToSortList.Add(miFFItem);
                }
            }

            miFFToSortList.Sort(new ToolStripMenuItemComparer());

            foreach (ToolStripMenuItem miFFItem in miFFToSortList)
            {
                this.cmFilterOnFeeds.Items.Add(miFFItem);
            }
        }

        /// <summary>
        /// The formatFilterFeedTitle
        /// </summary>
        /// <param name="title">The title<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        private static string formatFilterFeedTitle(string title)
        {
            // Titles longer than 60 characters are cut to their first 60 plus "..": a 75-character
            // title becomes 62 characters, while one of exactly 60 is returned unchanged. The
            // title must not be null, since Length is read.
            if (title.Length > 60)
            {
                // shorten it
                return title.Substring(0, 60) + "..";
            }
            else
            {
                return title;
            }
        }

        /// <summary>
        /// The miFFItemExists
        /// </summary>
        /// <param name="titles">The titles<see cref="List{ToolStripMenuItem}"/></param>
        /// <param name="feedId">The feedId<see cref="int"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private static bool miFFItemExists(List<ToolStripMenuItem> titles, int feedId)
        {
            // Linear search over the pending entries; an entry whose Tag is not a boxed int never
            // matches.
            foreach (ToolStripMenuItem item in titles)
            {
                if (item.Tag is int && (int)item.Tag == feedId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The cmFilterOnFeeds_ItemClicked
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ToolStripItemClickedEventArgs"/></param>
        private void cmFilterOnFeeds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The separator is not a ToolStripMenuItem, so clicking it yields null and does
            // nothing.
            var item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                // Every menu item built in cmFilterOnFeeds_Opening carries an int Tag, -1 or a
                // feed id. The selection is stored first because executeFilter and
                // setFilterOnFeedsInfo both read it; focus then returns to the item panel.
                this.lastSelectedFilterOnFeeds = (int)item.Tag;
                this.executeFilter();
                this.setFilterOnFeedsInfo();
                this.pnlActual.Focus();
            }
        }

        /// <summary>
        /// The setFilterOnFeedsInfo
        /// </summary>
        private void setFilterOnFeedsInfo()
        {
            // The info strip is shown only while a single feed is filtered; -1 hides it.
            if (this.lastSelectedFilterOnFeeds != -1)
            {
                this.pnlFilterOnFeedsInfo.Visible = true;
                // The result is used without a null check, so the filtered feed id must still be
                // known to the client.
                var userFeed = Melridex.ClientLib.Client.Instance.FindUserFeed(this.lastSelectedFilterOnFeeds);
                string feedTitle = string.Empty;
                if (userFeed.UserTitle.Length > 0)
                {
                    feedTitle = userFeed.UserTitle;
                }
                else
                {
                    feedTitle = userFeed.Title;
                }

                // The translated label text is used as a composite format string and receives the
                // feed title as its argument.
                this.lblFilterOnFeedInfo.Text = string.Format(Melridex.ClientLib.Client.Instance.Translate("lblFilterOnFeedInfo", Melridex.ClientLib.Common.ResourceTextType.Label), feedTitle);
            }
            else
            {
                this.pnlFilterOnFeedsInfo.Visible = false;
            }
        }

        /// <summary>
        /// The btnMyCategories_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void btnMyCategories_Click(object sender, EventArgs e)
        {
            // Toggles the category tree and its splitter together; the arrow image in pictureBox3
            // shows which state the tree is in.
            if (this.categoryTree.Visible)
            {
                this.pictureBox3.Image = Melridex.Main.Desktop.Properties.Resources.down;
                this.categoryTree.Visible = false;
                this.splitter1.Visible = false;
            }
            else
            {
                this.pictureBox3.Image = Melridex.Main.Desktop.Properties.Resources.up;
                // The tree is refilled before it is shown, so it lists the categories as they are
                // now.
                this.categoryTree.Fill();
                this.categoryTree.Visible = true;
                this.splitter1.Visible = true;
                // WinForms docking follows z-order, so bringing the splitter and then pnlMyFeeds
                // to the front places them after the tree in the docked layout.
                this.splitter1.BringToFront();
                this.pnlMyFeeds.BringToFront();
            }
        }

        /// <summary>
        /// The categoryTree_CategorySelected
        /// </summary>
        /// <param name="cea">The cea<see cref="CategoryEventArgs"/></param>
        private void categoryTree_CategorySelected(CategoryEventArgs cea)
        {
            // The panel is rebuilt for the category the tree reports; fillMyFeedsPanel also makes
            // it the selected category.
            this.fillMyFeedsPanel(cea.Category);
        }

        /// <summary>
        /// The fillMyFeedsPanel
        /// </summary>
        /// <param name="category">The category<see cref="MelridexCategory"/></param>
        private void fillMyFeedsPanel(MelridexCategory category)
        {
            // Layout is suspended while the controls are replaced and resumed once at the end,
            // instead of relaying out after each addition.
            this.pnlMyFeeds.SuspendLayout();
            this.pnlMyFeeds.Controls.Clear();

            // With Dock Top, controls added later stack above earlier ones. Adding the list from
            // its end therefore shows the feeds top to bottom in the category's list order: for
            // [A, B, C], C is added first and A last, and A ends up at the top.
            for (int i = category.UserFeeds.Count - 1; i >= 0; i--)
            {
                var uiFeed = new UIUserFeed(category.UserFeeds[i]);
                uiFeed.Dock = System.Windows.Forms.DockStyle.Top;
                uiFeed.TabIndex = getNextFreeTabIndex(this.pnlMyFeeds);
                // Each feed control reports category changes, removal, open/close, "who reads" and
                // the two dialog requests back to this form.
                uiFeed.CategoryChanged += new UIUserFeed.UserFeedEventHandler(this.uiFeed_CategoryChanged);
                uiFeed.UserFeedRemoving += new UIUserFeed.UserFeedEventHandler(this.uiFeed_UserFeedRemoving);
                uiFeed.OpenCloseChanged += new System.EventHandler(this.uiFeed_OpenCloseChanged);
                uiFeed.WhoReadsThisFeed += new System.EventHandler(this.uiFeed_WhoReadsThisFeed);
                uiFeed.FeedProperties += new UIUserFeed.UserFeedEventHandler(this.uiFeed_FeedProperties);
                uiFeed.FeedReviewAndRate += new UIUserFeed.UserFeedEventHandler(this.uiFeed_FeedReviewAndRate);
                this.pnlMyFeeds.Controls.Add(uiFeed);
            }

            // Stored so that uiFeed_UserFeedRemoving can refill the same category and
            // categoryTree_CategoryRenamed can tell whether the shown header needs updating.
            this.selectedCategory = category;
            this.pnlSelectedCategory.Content = category.Title;
            this.pnlMyFeeds.ResumeLayout(true);
        }

        /// <summary>
        /// The uiFeed_WhoReadsThisFeed
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void uiFeed_WhoReadsThisFeed(object sender, EventArgs e)
        {
            // Reads selectedFeed rather than the sender, so this relies on uiFeed_OpenCloseChanged
            // having recorded an open feed first.
            this.WhoReadsThisFeed(this.selectedFeed.XmlUri.Uri, this.selectedFeedTitle);
        }

        /// <summary>
        /// Opens the feed's properties; their reviews tab loads the reviews of the feed.
        /// </summary>
        private void uiFeed_FeedProperties(UserFeed userFeed)
        {
            // Shown modally; control returns here only after the dialog closes.
            new FeedPropertiesForm(userFeed).ShowDialog();
        }

        /// <summary>
        /// Opens the user's own rating and review of the feed; ReviewForm saves it.
        /// </summary>
        private void uiFeed_FeedReviewAndRate(UserFeed userFeed)
        {
            // The feed is assigned before ShowDialog so the dialog has it when it opens.
            Melridex.Main.Desktop.Dialogs.ReviewForm reviewForm = new Melridex.Main.Desktop.Dialogs.ReviewForm();
            reviewForm.UserFeed = userFeed;
            reviewForm.ShowDialog();
        }

        /// <summary>
        /// The uiFeed_OpenCloseChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void uiFeed_OpenCloseChanged(object sender, EventArgs e)
        {
            // The selection is reset and then rebuilt from whichever sibling is open. If several
            // are open, the last one in collection order wins; if none is open, the selection
            // stays cleared.
            this.selectedFeed = null;
            this.selectedFeedTitle = string.Empty;
            foreach (var control in ((Control)sender).Parent.Controls)
            {
                // Siblings may be user feeds or plain feeds. User feeds prefer a non-empty
                // UserTitle, while plain feeds always use Title.
                if (control is UIUserFeed)
                {
                    UIUserFeed uiuserFeed = (UIUserFeed)control;
                    if (uiuserFeed.IsOpen)
                    {
                        this.selectedFeed = uiuserFeed.UserFeed;
                        if (uiuserFeed.UserFeed.UserTitle.Length > 0)
                        {
                            this.selectedFeedTitle = uiuserFeed.UserFeed.UserTitle;
                        }
                        else
                        {
                            this.selectedFeedTitle = uiuserFeed.UserFeed.Title;
                        }
                    }
                }
                else if (control is UIFeed)
                {
                    UIFeed uifeed = (UIFeed)control;
                    if (uifeed.IsOpen)
                    {
                        this.selectedFeed = uifeed.Feed;
                        this.selectedFeedTitle = uifeed.Feed.Title;
                    }
                }
            }

            // Toolbar buttons depend on selectedFeed, so they are refreshed after every open or
            // close.
            this.refreshToolbar();
        }

        /// <summary>
        /// The uiFeed_UserFeedRemoving
        /// </summary>
        /// <param name="userFeed">The userFeed<see cref="UserFeed"/></param>
        private void uiFeed_UserFeedRemoving(UserFeed userFeed)
        {
            // The progress indicator stays visible until removeUserFeed hides it after the server
            // call.
            this.tsProgress.Visible = true;
            // The local client is updated first, so the refilled panel and the unread count below
            // no longer include this feed.
            Melridex.ClientLib.Client.Instance.RemoveUserFeed(userFeed);
            this.fillMyFeedsPanel(this.selectedCategory);
            // The feed's items are taken out of both the inbox panel and the history panel before
            // the unread count is recalculated.
            removeUserFeedFromPanel(this.pnlActual, userFeed);
            removeUserFeedFromPanel(this.pnlHistory, userFeed);
            this.updateUnreadFeedItemsCount();
            // The server removal runs last and synchronously, blocking the UI thread until it
            // answers.
            this.removeUserFeed(userFeed);
        }

        /// <summary>
        /// The removeUserFeedFromPanel
        /// </summary>
        /// <param name="panel">The panel<see cref="Panel"/></param>
        /// <param name="userFeed">The userFeed<see cref="UserFeed"/></param>
        private static void removeUserFeedFromPanel(Panel panel, UserFeed userFeed)
        {
            // A null panel is accepted, for example pnlHistory when the History tab was never
            // created.
            if (panel != null)
            {
                // Matches are gathered first and removed afterwards, because removing controls
                // while enumerating the same Controls collection would alter it mid-loop.
                var userFeedItems = new List<UIUserFeedItem>();
                foreach (Control control in panel.Controls)
                {
                    var uifeedItem = control as UIUserFeedItem;
                    // Each item control is expected to carry a UserFeedItem; the match is on the
                    // feed id.
                    if (uifeedItem != null && uifeedItem.UserFeedItem.FeedId == userFeed.FeedID)
                    {
                        userFeedItems.Add(uifeedItem);
                    }
                }

                panel.SuspendLayout();
                foreach (UIUserFeedItem uiUserFeedItem in userFeedItems)
                {
                    panel.Controls.Remove(uiUserFeedItem);
                }

                panel.ResumeLayout(true);
            }
        }

        /// <summary>
        /// The removeUserFeed
        /// </summary>
        /// <param name="userFeed">The userFeed<see cref="UserFeed"/></param>
        private void removeUserFeed(Melridex.Common.Feeds.UserFeed userFeed)
        {
            // The request carries only the feed id.
            var form = new Melridex.Common.Form.ObjectForm(userFeed.FeedID);
            try
            {
                // The wait cursor covers only the blocking Execute call; the finally block
                // restores the cursor if Execute throws.
                this.Cursor = Cursors.WaitCursor;
                var resp = mainService.Execute(Melridex.Common.MethodNames.FEED_RemoveUserFeed, form);
                this.Cursor = Cursors.Default;

                // Two failure paths: errors in the response are shown to the user, while a false
                // Status in a successful response is only logged.
                if (!resp.ContainsError)
                {
                    var doc = (Melridex.Common.Document.StatusDocument)resp.Document;
                    if (!doc.Status)
                    {
                        // an error occurred
                        Log4.Error("Removing UserFeed failed.");
                    }
                }
                else
                {
                    Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the local removal already done is not
                // rolled back.
                Log4.Error("Removing UserFeed failed.", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Placed after the try block so the indicator is hidden on success, error and
            // exception alike.
            this.tsProgress.Visible = false;
        }

        /// <summary>
        /// The uiFeed_CategoryChanged
        /// </summary>
        /// <param name="userFeed">The userFeed<see cref="UserFeed"/></param>
        private void uiFeed_CategoryChanged(Melridex.Common.Feeds.UserFeed userFeed)
        {
            // Any control for this feed is removed from the currently shown category panel, since
            // the feed's category has changed. Controls are collected first and removed after the
            // scan.
            var userFeedPanels = new List<UIUserFeed>();
            foreach (Control control in this.pnlMyFeeds.Controls)
            {
                var uiUserFeed = control as UIUserFeed;
                if (uiUserFeed != null && uiUserFeed.UserFeed.FeedID == userFeed.FeedID)
                {
                    userFeedPanels.Add(uiUserFeed);
                }
            }

            this.pnlMyFeeds.SuspendLayout();
            foreach (UIUserFeed uiUserFeed in userFeedPanels)
            {
                this.pnlMyFeeds.Controls.Remove(uiUserFeed);
            }

            this.pnlMyFeeds.ResumeLayout(true);
            // The changed CategoryId is sent to the server through SaveUserFeed.
            SaveUserFeed(userFeed);
        }

        /// <summary>
        /// The categoryTree_CategoryRenamed
        /// </summary>
        /// <param name="cea">The cea<see cref="CategoryEventArgs"/></param>
        private void categoryTree_CategoryRenamed(CategoryEventArgs cea)
        {
            // Compares by reference, so only a rename of the exact category object shown in the
            // header updates it.
            if (this.selectedCategory != null && cea.Category == this.selectedCategory)
            {
                this.pnlSelectedCategory.Content = cea.Category.Title;
            }
        }

        /// <summary>
        /// The categoryTree_CategoryRemoved
        /// </summary>
        /// <param name="cea">The cea<see cref="CategoryEventArgs"/></param>
        private void categoryTree_CategoryRemoved(CategoryEventArgs cea)
        {
            // The removed category's items, including those of its subcategories, leave the inbox
            // and history. The panel switches to MainUserCategory because the shown category may
            // have been the removed one.
            this.removeCategoryUserFeedFromInbox(cea.Category);
            this.fillMyFeedsPanel(Melridex.ClientLib.Client.Instance.MainUserCategory);
            this.updateUnreadFeedItemsCount();
        }

        /// <summary>
        /// The removeCategoryUserFeedFromInbox
        /// </summary>
        /// <param name="category">The category<see cref="MelridexCategory"/></param>
        private void removeCategoryUserFeedFromInbox(MelridexCategory category)
        {
            // Depth-first: the category's own feeds are handled first, then each subcategory
            // recursively, so a whole subtree is cleared.
            foreach (var uf in category.UserFeeds)
            {
                removeUserFeedFromPanel(this.pnlActual, uf);
                removeUserFeedFromPanel(this.pnlHistory, uf);
            }

            // now all subcategoys
            foreach (var cat in category.Categories)
            {
                this.removeCategoryUserFeedFromInbox(cat);
            }
        }

        /// <summary>
        /// The SaveUserFeed
        /// </summary>
        /// <param name="userFeed">The userFeed<see cref="UserFeed"/></param>
        public static void SaveUserFeed(Melridex.Common.Feeds.UserFeed userFeed)
        {
            // Every user-editable field of the feed is copied into the update form, so one call
            // saves category, rating, title, description, comment, tags and privacy together.
            var form = new Melridex.Common.Form.UpdateUserFeedForm();
            form.FeedId = userFeed.FeedID;
            form.CategoryId = userFeed.CategoryId;
            form.Rating = (decimal)userFeed.UserRating;
            form.UserTitle = userFeed.UserTitle;
            form.UserDescription = userFeed.UserDescription;
            form.Comment = userFeed.Comment;
            form.UserTags = userFeed.UserTags;
            form.KeepPrivate = userFeed.KeepPrivate;
            form.ReadStoriesMode = userFeed.ReadStoriesMode;
            // Static and asynchronous, so other code can save a feed without a form instance and
            // without waiting for the answer.
            mainService.Execute(Melridex.Common.MethodNames.FEED_UpdateUserFeed, form, new AsyncCallback(saveUserFeedCompleted));
        }

        /// <summary>
        /// The saveUserFeedCompleted
        /// </summary>
        /// <param name="ar">The ar<see cref="IAsyncResult"/></param>
        private static void saveUserFeedCompleted(IAsyncResult ar)
        {
            try
            {
                // Relies on Execute passing the service proxy as AsyncState; its communication
                // state is checked before EndExecute reads the result.
                var proxy = (MainServiceClient)ar.AsyncState;
                Desktop.Utility.ErrorHandling.CheckServiceCommunicationState(proxy.State);
                var resp = proxy.EndExecute(ar);

                // As in removeUserFeed, response errors are shown and a false Status is only
                // logged. This callback calls the message box directly instead of going through
                // BeginInvoke.
                if (!resp.ContainsError)
                {
                    var doc = (Melridex.Common.Document.StatusDocument)resp.Document;
                    if (!doc.Status)
                    {
                        // an error occurred
                        Log4.Error("SaveUserFeed failed.");
                    }
                }
                else
                {
                    Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the cast, the state check or EndExecute ends up here and is
                // logged.
                Log4.Error("SaveUserFeed failed.", ex);
            }
        }

        /// <summary>
        /// The initFriendsTabPage
        /// </summary>
        private void initFriendsTabPage()
        {
            // The page is given this form so it can call back into the friend methods below.
            this.tpFriends = new MyFriendsTabPage(this);
            this.tcMain.TabPages.Add(this.tpFriends);
        }

        /// <summary>
        /// The AddFriend
        /// </summary>
        /// <param name="friend">The friend<see cref="Friend"/></param>
        /// <param name="personalMessage">The personalMessage<see cref="string"/></param>
        internal void AddFriend(Friend friend, string personalMessage)
        {
            // A user already in the friends page is ignored, so a repeated request sends nothing.
            if (!this.tpFriends.UserExists(friend))
            {
                // Friend will become friend when the other user accepts us
                friend.ApprovedByMe = true;
                // The friend is shown as not confirmed straight away, before the server has
                // answered.
                this.tpFriends.AddAsNotconfirmed(friend);
                // The authentication request goes out through the notify service, and the
                // friendship is recorded through mainService asynchronously.
                Melridex.ClientLib.Services.NotifyService.Instance.RequestAuthentication(friend.ID, personalMessage);
                Melridex.Common.Form.AddFriendForm form = new Melridex.Common.Form.AddFriendForm();
                form.UserId = friend.ID;
                form.PersonalMessage = personalMessage;
                mainService.Execute(Melridex.Common.MethodNames.FRIEND_AddFriend, form, new AsyncCallback(addFriendCompleted));
            }
        }

        /// <summary>
        /// The addFriendCompleted
        /// </summary>
        /// <param name="ar">The ar<see cref="IAsyncResult"/></param>
        private void addFriendCompleted(IAsyncResult ar)
        {
            try
            {
                var proxy = (MainServiceClient)ar.AsyncState;
                Desktop.Utility.ErrorHandling.CheckServiceCommunicationState(proxy.State);
                var resp = proxy.EndExecute(ar);
                // EndExecute runs on the callback thread; the response is then posted to the UI
                // thread, where the Response overload of addFriendCompleted handles it.
                this.BeginInvoke(new Common.ServiceExecutionCompletedDelegate(addFriendCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("addFriend failed.", ex);
            }
        }

        /// <summary>
        /// The addFriendCompleted
        /// </summary>
        /// <param name="resp">The resp<see cref="Melridex.Common.Response"/></param>
        private void addFriendCompleted(Melridex.Common.Response resp)
        {
            // A successful add needs no further UI, since the friend was already shown as
            // unconfirmed.
            if (!resp.ContainsError)
            {
                return;
            }

            Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
        }

        /// <summary>
        /// The RemoveUserFromContacts
        /// </summary>
        /// <param name="user">The user<see cref="User"/></param>
        internal void RemoveUserFromContacts(User user)
        {
            // This and the two methods below block on Execute and ignore the returned response.
            var form = new Melridex.Common.Form.ObjectForm(user.ID);
            mainService.Execute(Melridex.Common.MethodNames.FRIEND_RemoveFriend, form);
        }

        /// <summary>
        /// The DenyUserAuthentication
        /// </summary>
        /// <param name="user">The user<see cref="User"/></param>
        internal void DenyUserAuthentication(User user)
        {
            var form = new Melridex.Common.Form.ObjectForm(user.ID);
            mainService.Execute(Melridex.Common.MethodNames.FRIEND_DenyUserAuthentication, form);
        }

        /// <summary>
        /// The AcceptUserAuthentication
        /// </summary>
        /// <param name="user">The user<see cref="User"/></param>
        internal void AcceptUserAuthentication(User user)
        {
            var form = new Melridex.Common.Form.ObjectForm(user.ID);
            mainService.Execute(Melridex.Common.MethodNames.FRIEND_AcceptUserAuthentication, form);
        }

        /// <summary>
        /// The ShowShareItems
        /// </summary>
        /// <param name="user">The user<see cref="User"/></param>
        /// <param name="shareItems">The shareItems<see cref="List{ShareItem}"/></param>
        internal void ShowShareItems(User user, List<Melridex.Common.Share.ShareItem> shareItems)
        {
            ShareHistoryTabPage tpShareHistory = new ShareHistoryTabPage(this, user);
            // A non-empty list is shown directly with the offline flag set; an empty list makes
            // the page load share items from the server.
            if (shareItems.Count > 0)
            {
                // set shareItems offline
                tpShareHistory.FillShareItems(shareItems, true);
            }
            else
            {
                // get shareItems from the server
                tpShareHistory.FillShareItemsFromServer();
            }

            // Each call adds a new tab page and selects it.
            this.tcMain.TabPages.Add(tpShareHistory);
            this.tcMain.SelectedTab = tpShareHistory;
        }

        /// <summary>
        /// The startUserSearch
        /// </summary>
        private void startUserSearch()
        {
            Melridex.Main.Desktop.Dialogs.SearchUsersForm form = new Melridex.Main.Desktop.Dialogs.SearchUsersForm();
            // The search is sent only when the dialog closes with OK; cancelling does nothing.
            if (form.ShowDialog() == DialogResult.OK)
            {
                var searchForm = new Melridex.Common.Form.UserSearchForm(form.BasicSearchString);
                mainService.Execute(Melridex.Common.MethodNames.USER_SearchUsers, searchForm, new AsyncCallback(this.searchUsersCompleted));
            }
        }

        /// <summary>
        /// The searchUsersCompleted
        /// </summary>
        /// <param name="ar">The ar<see cref="IAsyncResult"/></param>
        private void searchUsersCompleted(IAsyncResult ar)
        {
            try
            {
                var proxy = (MainServiceClient)ar.AsyncState;
                Desktop.Utility.ErrorHandling.CheckServiceCommunicationState(proxy.State);
                var resp = proxy.EndExecute(ar);
                // Posts the response to the UI thread, where the Response overload builds the
                // results tab.
                this.BeginInvoke(new Common.ServiceExecutionCompletedDelegate(this.searchUsersCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("searchUsers failed.", ex);
            }
        }

        /// <summary>
        /// The searchUsersCompleted
        /// </summary>
        /// <param name="resp">The resp<see cref="Melridex.Common.Response"/></param>
        private void searchUsersCompleted(Melridex.Common.Response resp)
        {
            if (!resp.ContainsError)
            {
                var doc = (Melridex.Common.Document.UserListDocument)resp.Document;
                // Results open in a new selected tab page; an empty result shows an info message
                // and adds no tab.
                if (doc.UserList.Count > 0)
                {
                    var page = new SearchUsersTabPage(this);
                    page.FillFoundUsers(doc.UserList);
                    this.tcMain.TabPages.Add(page);
                    this.tcMain.SelectedTab = page;
                }
                else
                {
                    // no users found
                    Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowInfo(Melridex.Common.Errors.ErrorString.SEARCH_NO_USERS_FOUND);
                }
            }
            else
            {
                Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
            }
        }

        #region History

        /// <summary>
        /// The initHistory
        /// </summary>
        /// <param name="visible">The visible<see cref="bool"/></param>
        private void initHistory(bool visible)
        {
            // An existing History tab is closed first, so calling this again rebuilds the tab
            // instead of adding a second one.
            if (this.tpHistory != null && this.tcMain.TabPages.Contains(this.tpHistory))
            {
                this.CloseTabPage(this.tpHistory);
            }

            // When visible is false, no tab is created and the ViewHistory setting is set to
            // false. The true branch does not set it.
            if (visible)
            {
                this.tpHistory = new TabPage(Melridex.ClientLib.Client.Instance.Translate("tpHistory", Melridex.ClientLib.Common.ResourceTextType.Label));
                this.tpHistory.Name = "tpHistory";
                this.tpHistory.ToolTipText = Melridex.ClientLib.Client.Instance.Translate("tpHistory", Melridex.ClientLib.Common.ResourceTextType.Label);
                this.tpHistory.BackColor = System.Drawing.Color.FromArgb(249, 252, 255);
                this.tpHistory.ImageIndex = 2;
                this.tpHistory.Tag = Common.TabPageMode.ViewMenu;

                this.tpHistory.SuspendLayout();

                // A new panel is created for each rebuild; addHistoryUserFeedItems,
                // removeHistoryUserFeedItem and uiUserFeedItemExists all work on this field.
                this.pnlHistory = new Panel();
                this.pnlHistory.AutoScroll = true;
                this.pnlHistory.Controls.Clear();
                this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tpHistory.Controls.Add(this.pnlHistory);

                TopHeaderPanel topPnl = new TopHeaderPanel();
                topPnl.Name = "historyTopPnl";
                topPnl.Height = 27;
                topPnl.Dock = System.Windows.Forms.DockStyle.Top;
                topPnl.Title = Melridex.ClientLib.Client.Instance.Translate("pnlHistoryTitle", Melridex.ClientLib.Common.ResourceTextType.Label);
                // The explanatory header content is set only while feedExplorerMadeFirstLoop is
                // still false.
                if (!this.feedExplorerMadeFirstLoop)
                {
                    topPnl.Content = Melridex.ClientLib.Client.Instance.Translate("pnlHistoryContent", Melridex.ClientLib.Common.ResourceTextType.Label);
                }

                this.tpHistory.Controls.Add(topPnl);

                this.pnlHistory.Controls.Clear();
                // Local history is shown right away; the server request started at the end of this
                // method adds further items when it answers.
                var historyUserFeedItems = Melridex.ClientLib.Client.Instance.GetHistoryUserFeedItems();
                this.addHistoryUserFeedItems(historyUserFeedItems, false);

                // The History startup-module arguments are passed to u only while the application
                // state is Initializing.
                if (this.CurrentApplicationState == ApplicationState.Initializing)
                {
                    this.u.Invoke(new Common.OperationEventArgs(Common.InternalOperation.StartUpModule, Common.StartUpModule.History, true));
                }

                this.tcMain.TabPages.Add(this.tpHistory);
                this.tpHistory.ResumeLayout(true);
                // Started after the tab is added, so the server answer merges into a panel that
                // already exists.
                getHistoryFromServer();
            }
            else
            {
                Melridex.Main.Desktop.Properties.Settings.Default.ViewHistory = false;
            }
        }

        /// <summary>
        /// The getHistoryFromServer
        /// </summary>
        private void getHistoryFromServer()
        {
            // The period runs from LoadHistoryOfLastDays before the current UTC time to
            // DateTime.MaxValue. With a setting of 7, it starts seven days before now and has no
            // upper bound.
            var p = new Melridex.Common.Period(DateTime.UtcNow.AddDays((double)Melridex.Main.Desktop.Properties.Settings.Default.LoadHistoryOfLastDays * -1), DateTime.MaxValue);
            var form = new Melridex.Common.Form.PeriodForm(p);
            mainService.Execute(Melridex.Common.MethodNames.FEED_GetUserHistory, form, new AsyncCallback(getHistoryFromServerCompleted));
        }

        /// <summary>
        /// The getHistoryFromServerCompleted
        /// </summary>
        /// <param name="ar">The ar<see cref="IAsyncResult"/></param>
        private void getHistoryFromServerCompleted(IAsyncResult ar)
        {
            try
            {
                var proxy = (MainServiceClient)ar.AsyncState;
                Desktop.Utility.ErrorHandling.CheckServiceCommunicationState(proxy.State);
                var resp = proxy.EndExecute(ar);
                // Posts the response to the UI thread, where the Response overload merges the
                // items.
                this.BeginInvoke(new Common.ServiceExecutionCompletedDelegate(this.getHistoryFromServerCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("getHistoryFromServer failed.", ex);
            }
        }

        /// <summary>
        /// The getHistoryFromServerCompleted
        /// </summary>
        /// <param name="resp">The resp<see cref="Melridex.Common.Response"/></param>
        private void getHistoryFromServerCompleted(Melridex.Common.Response resp)
        {
            if (!resp.ContainsError)
            {
                var doc = (Melridex.Common.Document.UserFeedListDocument)resp.Document;
                // clearFirst is false, so server items are merged with those already shown and
                // duplicates are skipped by HashUri.
                this.addHistoryUserFeedItems(doc.UserFeedList, false);
            }
            else
            {
                Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
            }
        }

        /// <summary>
        /// The uiFeedItem_Unvoted
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void uiFeedItem_Unvoted(object sender, EventArgs e)
        {
            // Wired to the Voted event of history items. The item's vote is recorded, its hash
            // leaves the client's voted set, and it is removed from the history panel.
            var feedItem = ((UIUserFeedItem)sender).UserFeedItem;
            Melridex.ClientLib.MarkingManager.Instance.AddVote(feedItem.HashUri, feedItem.FeedId, feedItem.Vote);

            if (Melridex.ClientLib.Client.Instance.VotedUserFeedItemsHashUris.Contains(feedItem.HashUri))
            {
                Melridex.ClientLib.Client.Instance.VotedUserFeedItemsHashUris.Remove(feedItem.HashUri);
            }

            this.removeHistoryUserFeedItem(feedItem);
        }

        /// <summary>
        /// The uiFeedItemHistory_OpenCloseChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void uiFeedItemHistory_OpenCloseChanged(object sender, EventArgs e)
        {
            // The selection is reset, then taken from the open history item. If several are open,
            // the last one in collection order wins.
            this.selectedFeedItem = null;
            this.selectedFeedTitle = string.Empty;
            foreach (var control in this.pnlHistory.Controls)
            {
                var uUserFeedItem = control as UIUserFeedItem;
                if (uUserFeedItem != null && uUserFeedItem.IsOpen)
                {
                    this.selectedFeedItem = uUserFeedItem.UserFeedItem;
                    Melridex.Common.Feeds.UserFeed userFeed = Melridex.ClientLib.Client.Instance.FindUserFeed(uUserFeedItem.UserFeedItem.FeedId);
                    if (userFeed != null)
                    {
                        // The title falls back from the subscribed feed's Title to the parent
                        // feed's title, and finally to "-" when neither is available.
                        this.selectedFeedTitle = userFeed.Title;
                    }
                    else if (uUserFeedItem.UserFeedItem.ParentMelridexFeed != null)
                    {
                        this.selectedFeedTitle = uUserFeedItem.UserFeedItem.ParentMelridexFeed.Title;
                    }
                    else
                    {
                        this.selectedFeedTitle = "-";
                    }
                }
            }

            this.refreshToolbar();
        }

        /// <summary>
        /// The feedsVotedUpdatesAvailable
        /// </summary>
        /// <param name="feedExplorerEventArgs">The feedExplorerEventArgs<see cref="Melridex.ClientLib.Common.FeedExplorerEventArgs"/></param>
        private void feedsVotedUpdatesAvailable(Melridex.ClientLib.Common.FeedExplorerEventArgs feedExplorerEventArgs)
        {
            // The item list goes through addHistoryUserFeedItems, which moves the work to the UI
            // thread if this is called from another thread.
            this.addHistoryUserFeedItems(feedExplorerEventArgs.UserFeedItems, false);
        }

        /// <summary>
        /// The addHistoryUserFeedItems
        /// </summary>
        /// <param name="userFeedItems">The userFeedItems<see cref="List{UserFeedItem}"/></param>
        /// <param name="clearFirst">The clearFirst<see cref="bool"/></param>
        private void addHistoryUserFeedItems(List<Melridex.Common.Feeds.UserFeedItem> userFeedItems, bool clearFirst)
        {
            // Does nothing when the History tab was never created or the list is empty.
            if (this.tpHistory != null && userFeedItems.Count > 0)
            {
                // On the UI thread the controls are added directly; otherwise the else branch
                // re-posts the call.
                if (this.pnlHistory.InvokeRequired == false)
                {
                    this.pnlHistory.SuspendLayout();
                    if (clearFirst)
                    {
                        this.pnlHistory.Controls.Clear();
                    }

                    // Reverse order with Dock Top keeps each batch in list order and places it
                    // above earlier items. Example: panel holds X, adding [A, B] shows A, B, X
                    // from the top.
                    for (int i = userFeedItems.Count - 1; i >= 0; i--)
                    {
                        // Items whose HashUri is already on the panel are skipped, which is what
                        // lets local and server history merge.
                        if (!this.uiUserFeedItemExists(userFeedItems[i]))
                        {
                            var uiUserfeedItem = new UIUserFeedItem(userFeedItems[i]);
                            // History items cannot be marked as read.
                            uiUserfeedItem.MarkAsReadPossible = false;
                            uiUserfeedItem.Dock = System.Windows.Forms.DockStyle.Top;
                            uiUserfeedItem.TabIndex = getNextFreeTabIndex(this.pnlHistory);
                            uiUserfeedItem.Recommend += new System.EventHandler(this.uiFeedItem_Recommend);
                            // In history, the Voted event removes the item from the panel through
                            // uiFeedItem_Unvoted.
                            uiUserfeedItem.Voted += new System.EventHandler(this.uiFeedItem_Unvoted);
                            uiUserfeedItem.WhoReadsThisFeed += new System.EventHandler(this.uiFeedItem_WhoReadsThisFeed);
                            uiUserfeedItem.OpenCloseChanged += new System.EventHandler(this.uiFeedItemHistory_OpenCloseChanged);
                            uiUserfeedItem.ShowEnclosure += new System.EventHandler(this.uiFeedItem_ShowEnclosure);
                            this.pnlHistory.Controls.Add(uiUserfeedItem);
                        }
                    }

                    this.pnlHistory.ResumeLayout(true);
                }
                else
                {
                    // run this method again on the UI thread
                    this.pnlHistory.BeginInvoke(new actionUserFeedItemsDelegate(this.addHistoryUserFeedItems), userFeedItems, clearFirst);
                }
            }
        }

        /// <summary>
        /// The uiUserFeedItemExists
        /// </summary>
        /// <param name="userFeedItem">The userFeedItem<see cref="UserFeedItem"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool uiUserFeedItemExists(Melridex.Common.Feeds.UserFeedItem userFeedItem)
        {
            // Every control in pnlHistory is cast to UIUserFeedItem, so the panel must hold only
            // item controls. Matching is by HashUri, not by reference.
            foreach (UIUserFeedItem fi in this.pnlHistory.Controls)
            {
                if (fi.UserFeedItem.HashUri == userFeedItem.HashUri)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The removeHistoryUserFeedItem
        /// </summary>
        /// <param name="userFeedItem">The userFeedItem<see cref="UserFeedItem"/></param>
        private void removeHistoryUserFeedItem(UserFeedItem userFeedItem)
        {
            if (this.tpHistory != null)
            {
                if (this.pnlHistory.InvokeRequired == false)
                {
                    UIUserFeedItem removeUIUserFeedItem = null;
                    // Matches by object reference. The control is removed after the loop so the
                    // collection is not changed while it is being enumerated.
                    foreach (UIUserFeedItem uiFeedItem in this.pnlHistory.Controls)
                    {
                        if (uiFeedItem.UserFeedItem == userFeedItem)
                        {
                            removeUIUserFeedItem = uiFeedItem;
                        }
                    }

                    if (removeUIUserFeedItem != null)
                    {
                        this.pnlHistory.SuspendLayout();
                        this.pnlHistory.Controls.Remove(removeUIUserFeedItem);
                        this.pnlHistory.ResumeLayout(true);
                    }
                }
                else
                {
                    // From another thread, the removal is re-posted to the panel's UI thread with
                    // the same item.
                    this.pnlHistory.BeginInvoke(new actionFeedItemDelegate(this.removeHistoryUserFeedItem), userFeedItem);
                }
            }
        }

        #endregion history
    }
}
