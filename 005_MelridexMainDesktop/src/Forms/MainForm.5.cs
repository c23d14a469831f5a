/*
 * Builds and tears down the portal-menu tabs (statistics, buzz, similar users, suggested feeds,
 * recommended items, readers of a feed) and handles the profile and bottom menu commands of the
 * main form. Most server-backed tabs follow one path: an init or public method prepares a tab page
 * and shows tsProgress, a start method sends a form through mainService.Execute, the callback ends
 * the call and hands the Response to a Completed method on the UI thread through BeginInvoke, and
 * that method fills the page with UIUser, UIFeed or UIFeedItem controls and hides tsProgress.
 * While CurrentApplicationState is Initializing, the statistics, buzz, similar-users and
 * suggested-feeds paths report the outcome by calling u with an OperationEventArgs naming their
 * StartUpModule. The tab pages, panels, selectedFeedItem, selectedFeedTitle and tempPassword are
 * fields shared between a request and its completion.
 */
using System;
using FeedDotNet.Common;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.Helpers;
using Melridex.Common.User;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Controls.Tabs;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;


namespace Melridex.Main.Desktop.Forms
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region portal menu

        private void initStatistics( bool visible )
        {
            // Showing reuses the statistics page if tcMain already has one under that key, and
            // creates it otherwise; hiding closes it and clears the ViewStatistics setting.
            if( visible )
            {
                if( !tcMain.TabPages.ContainsKey("tpStatistics") )
                {
                    tpStatistics = new StatisticsTabPage(this);
                    tcMain.TabPages.Add(tpStatistics);
                }

                tpStatistics.Mode = TabPageMode.ViewMenu;


                // The completion of the page's operation is only forwarded to u during startup;
                // after startup the page runs without this link.
                if ( CurrentApplicationState == ApplicationState.Initializing )
                {
                    tpStatistics.TabOperationCompleted += (eventArgs) =>
                    {
                        u(eventArgs);
                    };
                }

                // Execute runs on both new and reused pages, so showing the tab again reloads its
                // content.
                tpStatistics.Execute();
                tcMain.SelectedTab = tpStatistics;
            }
            else
            {
                CloseTabPage(tpStatistics);
                Settings.Default.ViewStatistics = false;
            }

        }

        private void initBuzz( bool visible )
        {

            // Unlike statistics, an existing tpBuzz object is kept and re-added, so a page that
            // was closed earlier comes back with the same instance.
            if( visible )
            {
                if( !tcMain.TabPages.ContainsKey("tpBuzz") )
                {
                    if( tpBuzz == null )
                    {
                        tpBuzz = new BuzzTabPage(this);
                    }
                    tcMain.TabPages.Add(tpBuzz);
                }
                tpBuzz.FillBuzzItems();
                tcMain.SelectedTab = tpBuzz;
            }
            else
            {
                // Stop is called before the page is closed, while tpBuzz still refers to it.
                tpBuzz.Stop();
                CloseTabPage(tpBuzz);
                Settings.Default.ViewBuzz = false;
            }

            // During startup this reports success for Buzz whether the tab was shown or hidden,
            // since buzz filling does not go through a service callback here.
            if ( CurrentApplicationState == ApplicationState.Initializing )
            {
                u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.Buzz, true));
            }
        }

        private void initSimilarInterests( bool visible )
        {
            // When the tab already exists only its contents are rebuilt: Controls.Clear drops the
            // old panel and header before new ones are made.
            if( visible )
            {
                if( !tcMain.TabPages.ContainsKey("tpSimilarUsers") )
                {
                    tpSimilarUsers = new TabPage(Client.Instance.Translate("tpSimilarUsers", ResourceTextType.Title));
                    tcMain.TabPages.Add(tpSimilarUsers);
                }
                tpSimilarUsers.Controls.Clear();

                tpSimilarUsers.Name = "tpSimilarUsers";
                tpSimilarUsers.ToolTipText = Client.Instance.Translate("tpSimilarUsers", ResourceTextType.Title);
                tpSimilarUsers.BackColor = Color.FromArgb(249, 252, 255);
                tpSimilarUsers.ImageIndex = 7;
                tpSimilarUsers.Tag = TabPageMode.ViewMenu;

                tpSimilarUsers.SuspendLayout();

                // The fill panel is added before the header, so the header takes the top strip and
                // the panel fills the rest of the page.
                pnlSimilarUsers = new Panel();
                pnlSimilarUsers.AutoScroll = true;
                pnlSimilarUsers.Controls.Clear();
                pnlSimilarUsers.Dock = DockStyle.Fill;
                tpSimilarUsers.Controls.Add(pnlSimilarUsers);

                TopHeaderPanel pnlTopUsers = new TopHeaderPanel();
                pnlTopUsers.Name = "userTopPnl";
                pnlTopUsers.Height = 27;
                pnlTopUsers.Dock = DockStyle.Top;
                pnlTopUsers.Title = Client.Instance.Translate("pnlOrderUsers", ResourceTextType.Title);

                // Only VotedFeeds and Feeds set a header text; any other view mode leaves Content
                // unset.
                if( similarUsersViewMode == SimilarUsersViewMode.VotedFeeds )
                {
                    pnlTopUsers.Content = Client.Instance.Translate("miOrderUsersByVoting", ResourceTextType.Title);
                }
                else if( similarUsersViewMode == SimilarUsersViewMode.Feeds )
                {
                    pnlTopUsers.Content = Client.Instance.Translate("miOrderUsersBySubscription", ResourceTextType.Title);
                }
                tpSimilarUsers.Controls.Add(pnlTopUsers);

                PictureBox pbSimUsers = new PictureBox();
                pbSimUsers.Name = "pbSimUsers";
                pbSimUsers.Image = Resources.RecordHS;
                pbSimUsers.BackColor = Color.Transparent;
                pbSimUsers.Cursor = Cursors.Hand;
                pbSimUsers.SizeMode = PictureBoxSizeMode.AutoSize;
                pbSimUsers.Size = pbSimUsers.Image.Size;
                pbSimUsers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // The sort icon is placed 19 pixels from the header's right edge and anchored
                // right, so it stays at that edge when the header is resized.
                pbSimUsers.Location = new Point(pnlTopUsers.Width - 19, 5);
                pbSimUsers.Click += btnSort_Click;

                toolTipFilter.SetToolTip(pbSimUsers, Client.Instance.Translate("TOOLTIP_VIEW_MODE", ResourceTextType.System));

                pnlTopUsers.Controls.Add(pbSimUsers);

                tpSimilarUsers.ResumeLayout(true);

                // The list itself is filled later by getUsersWithSimilarInterestsCompleted, which
                // writes into pnlSimilarUsers, so the panel must exist before this request goes
                // out.
                getUsersWithSimilarInterests(similarUsersViewMode);
            }
            else
            {
                CloseTabPage(tpSimilarUsers);
                Settings.Default.ViewFindUsersWithSimilarInterests = false;
            }
        }

        private void getUsersWithSimilarInterests( SimilarUsersViewMode similarUsersViewMode )
        {
            tsProgress.Visible = true;

            var form = new SimilarUsersForm(similarUsersViewMode);

            // The callback is not on the UI thread; it only ends the call and marshals the
            // Response back with BeginInvoke, because the Completed method touches controls.
            mainService.Execute(MethodNames.FEED_GetUsersWithSimilarInterests, form, (ar) =>
            {
                try
                {
                    var serviceClient = (MainServiceClient)ar.AsyncState;
                    ErrorHandling.CheckServiceCommunicationState(serviceClient.State);

                    var resp = serviceClient.EndExecute(ar);
                    this.BeginInvoke(new ServiceExecutionCompletedDelegate(getUsersWithSimilarInterestsCompleted), new object[] {resp});
                }
                catch ( Exception ex )
                {
                    Log4.Error("getUsersWithSimilarInterests failed.", ex);
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        tsProgress.Visible = false;
                        if ( CurrentApplicationState == ApplicationState.Initializing )
                        {
                            u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.SimilarUsers, false));
                        }
                    }));
                }
            });
        }

        private void getUsersWithSimilarInterestsCompleted( Response resp )
        {
            pnlSimilarUsers.SuspendLayout();
            // Old entries are removed first, so a repeated request replaces the list instead of
            // adding to it.
            pnlSimilarUsers.Controls.Clear();

            if( !resp.ContainsError )
            {
                var document = (UserSimilarityListDocument)resp.Document;

                // Controls docked to the top stack with the last-added one uppermost, so walking
                // the list backwards keeps the server order on screen: with three entries, entry 2
                // is added first and entry 0 last, and entry 0 shows at the top.
                for( int i = document.UserSimilarities.Count - 1; i >= 0; i-- )
                {
                    var pair = document.UserSimilarities[i];
                    // Each entry carries the similarity value from its pair, which the readers
                    // list below passes as null.
                    var uiUser = new UIUser(pair.user, pair.similarity);
                    uiUser.AddToContacts += uiUser_AddToContacts;
                    uiUser.RequestedUserSubscriptions += uiUser_RequestedUserSubscriptions;
                    uiUser.RequestedUserFriends += uiUser_RequestedUserFriends;
                    uiUser.TabIndex = getNextFreeTabIndex(pnlSimilarUsers);
                    uiUser.Dock = DockStyle.Top;
                    pnlSimilarUsers.Controls.Add(uiUser);
                }

                if ( CurrentApplicationState == ApplicationState.Initializing )
                {
                    u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.SimilarUsers, true));
                }
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);

                if ( CurrentApplicationState == ApplicationState.Initializing )
                {
                    u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.SimilarUsers, false));
                }

            }
            // Layout is held for the whole batch and run once here, instead of once for each added
            // user.
            pnlSimilarUsers.ResumeLayout(false);
            pnlSimilarUsers.PerformLayout();
            tsProgress.Visible = false;

        }

        private void initFeedsIMayBeInterestedIn( bool visible )
        {
            // Any open suggested-feeds page is closed first, so each call builds a fresh page and
            // the completion never needs to clear old entries; hiding only needs this step.
            if( tpInterestingFeeds != null && tcMain.TabPages.Contains(tpInterestingFeeds) )
                CloseTabPage(tpInterestingFeeds);

            if( visible )
            {
                tpInterestingFeeds = new TabPage(Melridex.ClientLib.Client.Instance.Translate("tpInterestingFeeds", ResourceTextType.Title));
                tpInterestingFeeds.Name = "tpInterestingFeeds";
                tpInterestingFeeds.ToolTipText = Melridex.ClientLib.Client.Instance.Translate("tpInterestingFeeds", ResourceTextType.Title);
                tpInterestingFeeds.BackColor = Color.FromArgb(249, 252, 255);
                tpInterestingFeeds.AutoScroll = true;
                tpInterestingFeeds.ImageIndex = 4;
                tpInterestingFeeds.Tag = TabPageMode.ViewMenu;
                tcMain.TabPages.Add(tpInterestingFeeds);

                getFeedIMayBeInterestedIn();
            }
        }

        private void getFeedIMayBeInterestedIn()
        {
            tsProgress.Visible = true;

            // The period runs back ExploreRecommendedPeriod days from now in UTC; with a setting
            // of 7, it covers the last seven days up to the current moment.
            var period = new Period(DateTime.UtcNow.AddDays((int)Settings.Default.ExploreRecommendedPeriod * -1), DateTime.UtcNow);
            var form = new PeriodForm(period);

            mainService.Execute(MethodNames.FEED_GetFeedsUserMayBeInterestedIn, form, (ar) =>
            {
                try
                {
                    var serviceClient = (MainServiceClient)ar.AsyncState;
                    ErrorHandling.CheckServiceCommunicationState(serviceClient.State);

                    var resp = serviceClient.EndExecute(ar);
                    this.BeginInvoke(new ServiceExecutionCompletedDelegate(getFeedIMayBeInterestedInCompleted), new object[] {resp});
                }
                catch ( Exception ex )
                {
                    Log4.Error("getFeedIMayBeInterestedIn failed.", ex);
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        tsProgress.Visible = false;
                        if ( CurrentApplicationState == ApplicationState.Initializing )
                        {
                            u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.FeedsUserMayBeInterestedIn, false));
                        }
                    }));
                }
            });
        }

        private void getFeedIMayBeInterestedInCompleted( Response resp )
        {
            if( !resp.ContainsError )
            {
                var document = (FeedListDocument)resp.Document;

                // With an empty list the page stays blank, but the startup report still counts it
                // as a success.
                if( document.FeedList.Count > 0 )
                {
                    tpInterestingFeeds.SuspendLayout();

                    // Backwards for the same reason as the similar-users list, so the first feed
                    // from the server ends up on top.
                    for( int i = document.FeedList.Count - 1; i >= 0; i-- )
                    {
                        var feed = document.FeedList[i];
                        var uiFeed = new UIFeed(feed);
                        uiFeed.AddedToMyFeeds += uiFeed_AddedToMyFeeds;
                        uiFeed.WhoReadsThisFeed += uiFeed_WhoReadsThisFeed;
                        uiFeed.OpenCloseChanged += uiFeed_OpenCloseChanged;
                        uiFeed.TabIndex = getNextFreeTabIndex(tpInterestingFeeds);
                        uiFeed.Dock = DockStyle.Top;
                        tpInterestingFeeds.Controls.Add(uiFeed);
                    }

                    tpInterestingFeeds.ResumeLayout(false);
                    tpInterestingFeeds.PerformLayout();
                }

                if ( CurrentApplicationState == ApplicationState.Initializing )
                {
                    u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.FeedsUserMayBeInterestedIn, true));
                }

            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);

                if ( CurrentApplicationState == ApplicationState.Initializing )
                {
                    u(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.FeedsUserMayBeInterestedIn, false));
                }
            }

            tsProgress.Visible = false;
        }

        private void tsbRecommended_Click( object sender, EventArgs e )
        {
            Recommend(selectedFeedItem.HashUri);
        }

        /// <summary>
        /// Each call opens a new Dynamic tab and stores it in tpRecommended, and
        /// recommendStartCompleted fills whichever page that field refers to when the response
        /// arrives.
        /// </summary>
        public void Recommend( string hashUri )
        {
            // Offline mode stops the request before any tab is created.
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            tsProgress.Visible = true;

            tpRecommended = new TabPage(Client.Instance.Translate("tpRecommended", ResourceTextType.Title));
            tpRecommended.ToolTipText = Client.Instance.Translate("tpRecommended", ResourceTextType.Title);
            tpRecommended.Name = "tpRecommended";
            tpRecommended.ImageIndex = 5;
            tpRecommended.BackColor = Color.FromArgb(249, 252, 255);
            tpRecommended.Tag = TabPageMode.Dynamic;
            tpRecommended.AutoScroll = true;

            tcMain.TabPages.Add(tpRecommended);
            tcMain.SelectedTab = tpRecommended;

            recommendStart(hashUri);
        }

        private void recommendStart( string hashUri )
        {
            var form = new RecommendedFeedItemsForm();
            form.HashUri = hashUri;
            // Uses the same ExploreRecommendedPeriod window as the suggested-feeds request, ending
            // at the current UTC time.
            form.Period = new Period(DateTime.UtcNow.AddDays((int)Settings.Default.ExploreRecommendedPeriod * -1),
                DateTime.UtcNow);

            mainService.Execute(MethodNames.FEED_GetRecommendedFeedItems, form, (ar) =>
            {
                try
                {
                    var serviceClient = (MainServiceClient)ar.AsyncState;
                    ErrorHandling.CheckServiceCommunicationState(serviceClient.State);

                    var resp = serviceClient.EndExecute(ar);
                    this.BeginInvoke(new ServiceExecutionCompletedDelegate(recommendStartCompleted), new object[] {resp});
                }
                catch ( Exception ex )
                {
                    // Failure here only hides the progress bar; the new tab stays open and empty,
                    // and no startup module is reported.
                    Log4.Error("recommend failed.", ex);
                    this.BeginInvoke(new MethodInvoker(() => tsProgress.Visible = false));
                }
            });
        }

        private void recommendStartCompleted( Response resp )
        {
            if( !resp.ContainsError )
            {
                var document = (FeedItemListDocument)resp.Document;

                tpRecommended.SuspendLayout();

                // Reverse order keeps the server's first item at the top of the docked stack, as
                // in the other lists.
                for( int i = document.FeedList.Count - 1; i >= 0; i-- )
                {
                    var feeditem = document.FeedList[i];
                    var uiFeedItem = new UIFeedItem(feeditem);
                    uiFeedItem.Recommend += uiFeedItem_Recommend;
                    uiFeedItem.WhoReadsThisFeed += uiFeedItem_WhoReadsThisFeed;
                    uiFeedItem.ShowEnclosure += uiFeedItem_ShowEnclosure;
                    // Open and close changes on these items go to the handler below, which
                    // rebuilds the toolbar selection from the current tab.
                    uiFeedItem.OpenCloseChanged += uiFeedItemRecommended_OpenCloseChanged;
                    uiFeedItem.AddedToMyFeeds += uiFeedItem_AddedToMyFeeds;
                    uiFeedItem.TabIndex = getNextFreeTabIndex(tpRecommended);
                    uiFeedItem.Dock = DockStyle.Top;
                    tpRecommended.Controls.Add(uiFeedItem);
                }

                tpRecommended.ResumeLayout(false);
                tpRecommended.PerformLayout();
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }

            tsProgress.Visible = false;
        }

        private void uiFeedItemRecommended_OpenCloseChanged( object sender, EventArgs e )
        {
            // The selection is cleared first and then set from the open items of the selected tab;
            // if several are open the last one in Controls wins, and if none are open the
            // selection stays empty.
            selectedFeedItem = null;
            selectedFeedTitle = String.Empty;

            foreach( Control control in tcMain.SelectedTab.Controls )
            {
                UIFeedItem uiFeedItem = control as UIFeedItem;

                if( (uiFeedItem != null) && uiFeedItem.IsOpen )
                {
                    selectedFeedItem = uiFeedItem.FeedItem;

                    if( !(uiFeedItem.FeedItem.ParentMelridexFeed is null) )
                    {
                        selectedFeedTitle = uiFeedItem.FeedItem.ParentMelridexFeed.Title;
                    }
                    else
                    {
                        // Items without a parent feed get "-" as title, which is then used as the
                        // feed title for the readers tab.
                        selectedFeedTitle = "-";
                    }
                }
            }
            refreshToolbar();
        }

        private void uiFeedItem_AddedToMyFeeds( object sender, EventArgs e )
        {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;

            // Items without a parent feed are ignored, since there is no feed URI to offer to the
            // add-feed form.
            if( !(uiFeedItem.FeedItem.ParentMelridexFeed is null) )
            {
                ShowAddFeedForm(uiFeedItem.FeedItem.ParentMelridexFeed.XmlUri.Uri);
            }
        }

        private void tsbWhoReadsThisFeed_Click( object sender, EventArgs e )
        {
            // A selected item's parent feed takes precedence over selectedFeed; if an item is
            // selected but has no parent and no feed is selected, feedUri stays empty and is still
            // passed on.
            if( !(selectedFeedItem is null) || !(selectedFeed is null) )
            {
                string feedUri = String.Empty;

                if( !(selectedFeedItem is null) && !(selectedFeedItem.ParentMelridexFeed is null) )
                {
                    feedUri = selectedFeedItem.ParentMelridexFeed.XmlUri.Uri;
                }
                else if( !(selectedFeed is null) )
                {
                    feedUri = selectedFeed.XmlUri.Uri;
                }
                WhoReadsThisFeed(feedUri, selectedFeedTitle);
            }
        }

        /// <summary>
        /// Follows the same pattern as Recommend: an offline check, a new Dynamic tab kept in
        /// tpWhoReadsThisFeed, then the request.
        /// </summary>
        public void WhoReadsThisFeed( string feedUri, string feedTitle )
        {
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            tsProgress.Visible = true;

            tpWhoReadsThisFeed = new TabPage(Client.Instance.Translate("tpWhoReadsThisFeed", ResourceTextType.Title));
            tpWhoReadsThisFeed.ToolTipText = Client.Instance.Translate("tpWhoReadsThisFeed", ResourceTextType.Title);
            tpWhoReadsThisFeed.Name = "tpWhoReadsThisFeed";
            tpWhoReadsThisFeed.ImageIndex = 8;
            tpWhoReadsThisFeed.BackColor = Color.FromArgb(249, 252, 255);
            tpWhoReadsThisFeed.Tag = TabPageMode.Dynamic;

            tcMain.TabPages.Add(tpWhoReadsThisFeed);
            tcMain.SelectedTab = tpWhoReadsThisFeed;

            pnlWhoReadsThisFeed = new Panel();
            pnlWhoReadsThisFeed.AutoScroll = true;
            pnlWhoReadsThisFeed.Controls.Clear();
            pnlWhoReadsThisFeed.Dock = DockStyle.Fill;
            tpWhoReadsThisFeed.Controls.Add(pnlWhoReadsThisFeed);

            TopHeaderPanel pnlTopWhoReads = new TopHeaderPanel();
            pnlTopWhoReads.Name = "pnlTopWhoReads";
            pnlTopWhoReads.Height = 27;
            pnlTopWhoReads.Dock = DockStyle.Top;
            // The translated title is used as a format string with the feed title as argument {0}.
            pnlTopWhoReads.Title = String.Format(Client.Instance.Translate("pnlTopWhoReads", ResourceTextType.Title), feedTitle);

            // Added after the fill panel, so this header docks above the user list.
            tpWhoReadsThisFeed.Controls.Add(pnlTopWhoReads);

            whoReadsThisFeedStart(feedUri);
        }

        private void whoReadsThisFeedStart( string feedUri )
        {
            var form = new ObjectForm(feedUri);

            mainService.Execute(MethodNames.FEED_GetUsersWhoReadThisFeed, form, (ar) =>
            {
                try
                {
                    var serviceClient = (MainServiceClient)ar.AsyncState;
                    ErrorHandling.CheckServiceCommunicationState(serviceClient.State);

                    var resp = serviceClient.EndExecute(ar);
                    this.BeginInvoke(new ServiceExecutionCompletedDelegate(whoReadsThisFeedCompleted), new object[] {resp});
                }
                catch ( Exception ex )
                {
                    Log4.Error("whoReadsThisFeed failed.", ex);
                    this.BeginInvoke(new MethodInvoker(() => tsProgress.Visible = false));
                }
            });
        }

        /// <summary>
        /// Fills pnlWhoReadsThisFeed, so this relies on WhoReadsThisFeed having created the panel
        /// for the current request.
        /// </summary>
        private void whoReadsThisFeedCompleted( Response resp )
        {
            pnlWhoReadsThisFeed.SuspendLayout();
            pnlWhoReadsThisFeed.Controls.Clear();

            if( !resp.ContainsError )
            {
                var document = (UserListDocument)resp.Document;

                for( int i = document.UserList.Count - 1; i >= 0; i-- )
                {
                    var user = document.UserList[i];
                    // Readers are shown without a similarity value, unlike the similar-users list.
                    var uiUser = new UIUser(user, null);
                    uiUser.AddToContacts += uiUser_AddToContacts;
                    uiUser.RequestedUserSubscriptions += uiUser_RequestedUserSubscriptions;
                    uiUser.RequestedUserFriends += uiUser_RequestedUserFriends;
                    uiUser.TabIndex = getNextFreeTabIndex(pnlWhoReadsThisFeed);
                    uiUser.Dock = DockStyle.Top;
                    pnlWhoReadsThisFeed.Controls.Add(uiUser);
                }
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }

            // ResumeLayout(true) also runs the pending layout, so no separate PerformLayout is
            // needed here.
            pnlWhoReadsThisFeed.ResumeLayout(true);

            tsProgress.Visible = false;
        }

        #endregion
        
        #region my profile menu

        private void uiUser_AddToContacts( object sender, EventArgs e )
        {
            AddToContacts(((UIUser)sender).User);
        }

        public void AddToContacts( User user )
        {
            // The request dialog is shown modeless with Show, so this method returns right away
            // and the user can keep working in the main form.
            RequestUserAuthorizationForm _form = new RequestUserAuthorizationForm(this);
            _form.User = user;

            _form.Show();
        }

        private void uiUser_RequestedUserSubscriptions( object sender, EventArgs e )
        {
            RequestUserSubscriptions(((UIUser)sender).User);
        }

        public void RequestUserSubscriptions( User user )
        {
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            // The page starts loading with the user's ID before it is added and selected; loading
            // and display are left to UserSubscriptionsTabPage.
            UserSubscriptionsTabPage _tpUserSubscriptions = new UserSubscriptionsTabPage(this);
            _tpUserSubscriptions.UserName = user.FriendlyName;
            _tpUserSubscriptions.Execute(user.ID);

            tcMain.TabPages.Add(_tpUserSubscriptions);
            tcMain.SelectedTab = _tpUserSubscriptions;

        }

        private void uiUser_RequestedUserFriends( object sender, EventArgs e )
        {
            RequestUserFriends(((UIUser)sender).User);
        }

        public void RequestUserFriends( User user )
        {
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            // Like subscriptions, the friends page gets the user's name in its constructor and
            // starts loading before it is shown.
            UserFriendsTabPage _tpUserFriends = new UserFriendsTabPage(this, user.FriendlyName);
            _tpUserFriends.Execute(user.ID);

            tcMain.TabPages.Add(_tpUserFriends);
            tcMain.SelectedTab = _tpUserFriends;
        }

        private void miMyProfile_Click( object sender, EventArgs e )
        {
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            UserProfileForm userProfileForm = new UserProfileForm();
            // The profile is only saved when the dialog closes with OK; any other result discards
            // the entries.
            if( userProfileForm.ShowDialog() == DialogResult.OK )
            {
                saveOwnProfile(userProfileForm.UserForm);
            }
        }

        private void miChangePassword_Click( object sender, EventArgs e )
        {
            if( Client.Instance.CurrentStatus == Status.Offline )
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            ChangePasswordForm passwordForm = new ChangePasswordForm();
            if( passwordForm.ShowDialog() == DialogResult.OK )
            {
                // The dialog supplies both passwords; only OK starts the change request.
                changePassword(passwordForm.OldPassword, passwordForm.NewPassword);
            }
        }

        /// <summary>
        /// Static so the static Response overload of changePasswordCompleted can read the new
        /// password after the asynchronous call returns.
        /// </summary>
        private static string tempPassword;

        private void changePassword( string _oldPassword, string _newPassword )
        {
            // The new password is kept until the server confirms the change, because the
            // completion may need to store it.
            tempPassword = _newPassword;
            // The old password is sent as a SHA-1 byte array, while the new one goes into the form
            // as the plain string.
            byte[] oldPassword = Encryption.GetSHA1ArrayFromString(_oldPassword);
            PasswordForm form = new PasswordForm(oldPassword, _newPassword);

            // Passing the method group here selects the IAsyncResult overload as the service
            // callback.
            mainService.Execute(MethodNames.USER_ChangePassword, form, changePasswordCompleted);
        }

        private void changePasswordCompleted( IAsyncResult ar )
        {
            try
            {
                var serviceClient = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(serviceClient.State);

                var resp = serviceClient.EndExecute(ar);
                // Wrapping the same name in ServiceExecutionCompletedDelegate selects the Response
                // overload, which then runs on the UI thread.
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(changePasswordCompleted), new object[] {resp});
            }
            catch ( Exception ex )
            {
                // Failures here are only logged; the user sees no message.
                Log4.Error("changePassword failed.", ex);
            }
        }

        private static void changePasswordCompleted( Response resp )
        {
            if( !resp.ContainsError )
            {
                // The stored password is only updated when automatic sign-in is enabled, and only
                // then is tempPassword reset to empty; otherwise it keeps the new password.
                if( Settings.Default.AutoSignIn )
                {
                    // The settings keep the result of protectPassword applied to the new password,
                    // and Save writes it to disk immediately.
                    Settings.Default.UserPassword = protectPassword(tempPassword);
                    Settings.Default.Save();
                    tempPassword = String.Empty;
                }

                MelridexMessageBox.ShowInfo("SECURITY_PASSWORD_CHANGED");
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }

        }

        #endregion

        #region bottom main menu

        private void miSignOut_Click( object sender, EventArgs e )
        {
            // Logout runs before the sign-in panel is shown, so the panel appears in the
            // signed-out state.
            Logout();
            
            ShowSignInPanel();
        }

        private void miClose_Click( object sender, EventArgs e )
        {
            // The flag is set before Close so it is already true while the form's closing events
            // run.
            closeApplication = true;
            Close();
        }

        private void miViewToolbar_CheckedChanged( object sender, EventArgs e )
        {
            // The setting is saved on every change, so the choice survives a restart even if the
            // application exits abnormally.
            tsMain.Visible = miViewToolbar.Checked;
            Settings.Default.ViewToolbar = miViewToolbar.Checked;
            Settings.Default.Save();
            this.Refresh();
        }

        private void miViewStatusbar_Click( object sender, EventArgs e )
        {
            // Uses the item's Checked state at click time, so the status bar and the saved setting
            // follow the menu check mark.
            ssMain.Visible = miViewStatusbar.Checked;
            Settings.Default.ViewStatusbar = miViewStatusbar.Checked;
            Settings.Default.Save();
            this.Refresh();
        }

        #endregion

    }
}
