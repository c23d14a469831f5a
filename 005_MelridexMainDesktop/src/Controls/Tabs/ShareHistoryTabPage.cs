/*
 * Displays the feeds, feed items and users that one user has shared, as controls stacked in the
 * tab's content panel. FillShareItemsFromServer shows the main form's progress indicator and
 * starts an asynchronous service call keyed by the sender's ID. The callback runs off the UI
 * thread: it ends the call and posts the Response back through BeginInvoke to the UI-thread
 * overload, which rebuilds the panel through FillShareItems or shows the errors, then hides the
 * indicator. Events raised by each item control are forwarded to the MainForm handler, and
 * Translate reapplies the localized tab texts.
 */
using System;
using System.Collections.Generic;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Form;
using Melridex.Common.Share;
using Melridex.Common.User;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Utility;
using FeedDotNet.Common;
using Melridex.ClientLib.Common;
using FeedDotNet.Modules;
using Melridex.ClientLib;
using log4net;

namespace Melridex.Main.Desktop.Controls.Tabs {
    internal class ShareHistoryTabPage : TabBase, IDisposable {
        /// <summary>
        /// The user whose history is shown; its ID keys the server request and its FriendlyName
        /// fills the tooltip and header. The event handlers below take a parameter also named
        /// sender, which hides this field and refers to the item control.
        /// </summary>
        private User sender;

        public ShareHistoryTabPage(MainForm handler, User sender)
            : base(handler) {
            this.sender = sender;

            // Must follow the field assignment, because setText reads sender.FriendlyName.
            setText();

            this.Name = "tpShareHistory";
            this.ImageIndex = 11;
            this.Mode = TabPageMode.Dynamic;
        }

        private void setText() {
            this.Text = Client.Instance.Translate("tpShareHistory", ResourceTextType.Common);
            // The translated strings are used as String.Format patterns, with the sender's
            // FriendlyName as the only argument.
            this.ToolTipText = String.Format(Client.Instance.Translate("tpShareHistoryTooltip", ResourceTextType.Common), sender.FriendlyName);
            this.Header = String.Format(Client.Instance.Translate("pnlTopShareHistory", ResourceTextType.Common), sender.FriendlyName);
        }

        public override void Translate() {
            base.Translate();

            // Runs after the base translation so that the tab's own texts also switch to the new
            // language.
            setText();
        }

        internal void FillShareItems(List<ShareItem> shareItems, bool markAsNew) {
            ContentPanel.SuspendLayout();

            // Each call replaces the whole panel. Duplicate checks therefore only compare items
            // within the list passed to this call.
            ContentPanel.Controls.Clear();

            // Walking the list backwards makes the first item end up on top, because the last
            // control added with DockStyle.Top sits at the top. For example, [A, B, C] is added as
            // C, B, A and shown as A, B, C.
            for (int i = shareItems.Count - 1; i >= 0; --i) {
                // Items whose payload is null, items already present and items of any other
                // ShareItem type are skipped silently.
                if (shareItems[i] is ShareFeed && ((ShareFeed)shareItems[i]).MelridexFeed != null && !isExist((ShareFeed)shareItems[i])) {
                    UIFeed uiFeed = new UIFeed(((ShareFeed)shareItems[i]).MelridexFeed);
                    uiFeed.AddedToMyFeeds += new EventHandler(uiFeed_AddedToMyFeeds);
                    uiFeed.WhoReadsThisFeed += new EventHandler(uiFeed_WhoReadsThisFeed);
                    uiFeed.TabIndex = GetNextFreeTabIndex();
                    uiFeed.Dock = System.Windows.Forms.DockStyle.Top;
                    // Every control added in this call gets the same unread state; the server path
                    // passes false.
                    uiFeed.Unread = markAsNew;
                    ContentPanel.Controls.Add(uiFeed);
                } else if (shareItems[i] is ShareFeedItem && ((ShareFeedItem)shareItems[i]).MelridexFeedItem != null && !isExist((ShareFeedItem)shareItems[i])) {
                    UIFeedItem uiFeedItem = new UIFeedItem(((ShareFeedItem)shareItems[i]).MelridexFeedItem);
                    uiFeedItem.AddedToMyFeeds += new EventHandler(uiFeedItem_AddedToMyFeeds);
                    uiFeedItem.Recommend += new EventHandler(uiFeedItem_Recommend);
                    uiFeedItem.WhoReadsThisFeed += new EventHandler(uiFeedItem_WhoReadsThisFeed);
                    uiFeedItem.ShowEnclosure += new System.EventHandler(uiFeedItem_ShowEnclosure);
                    uiFeedItem.TabIndex = GetNextFreeTabIndex();
                    uiFeedItem.Dock = System.Windows.Forms.DockStyle.Top;
                    uiFeedItem.Unread = markAsNew;
                    ContentPanel.Controls.Add(uiFeedItem);
                } else if (shareItems[i] is ShareUser && ((ShareUser)shareItems[i]).User != null && !isExist((ShareUser)shareItems[i])) {
                    UIUser uiUser = new UIUser(((ShareUser)shareItems[i]).User, null);
                    uiUser.TabIndex = GetNextFreeTabIndex();
                    uiUser.AddToContacts += new EventHandler(uiUser_AddToContacts);
                    uiUser.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
                    uiUser.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);
                    uiUser.Dock = System.Windows.Forms.DockStyle.Top;
                    uiUser.Unread = markAsNew;
                    ContentPanel.Controls.Add(uiUser);
                }
            }

            // Layout is suspended across the loop so the panel is arranged once here, not after
            // every Add.
            ContentPanel.ResumeLayout(true);
        }

        void uiUser_RequestedUserFriends(object sender, EventArgs e) {
            UIUser uiUser = (UIUser)sender;
            Handler.RequestUserFriends(uiUser.User);
        }

        void uiFeedItem_ShowEnclosure(object sender, EventArgs e) {
            Handler.ShowEnclosure(sender);
        }

        void uiFeedItem_WhoReadsThisFeed(object sender, EventArgs e) {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;
            // Feed items without a parent feed ignore this request.
            if (uiFeedItem.FeedItem.ParentMelridexFeed != null)
                Handler.WhoReadsThisFeed(uiFeedItem.FeedItem.ParentMelridexFeed.XmlUri.Uri, uiFeedItem.FeedItem.ParentMelridexFeed.Title);
        }

        void uiFeedItem_Recommend(object sender, EventArgs e) {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;
            Handler.Recommend(uiFeedItem.FeedItem.HashUri);
        }

        void uiFeedItem_AddedToMyFeeds(object sender, EventArgs e) {
            UIFeedItem uiFeedItem = (UIFeedItem)sender;
            if (uiFeedItem.FeedItem.ParentMelridexFeed != null)
                Handler.ShowAddFeedForm(uiFeedItem.FeedItem.ParentMelridexFeed.XmlUri.Uri);
        }

        void uiUser_RequestedUserSubscriptions(object sender, EventArgs e) {
            UIUser uiUser = (UIUser)sender;
            Handler.RequestUserSubscriptions(uiUser.User);
        }

        void uiUser_AddToContacts(object sender, EventArgs e) {
            UIUser uiUser = (UIUser)sender;
            Handler.AddToContacts(uiUser.User);
        }

        void uiFeed_WhoReadsThisFeed(object sender, EventArgs e) {
            UIFeed uiFeed = (UIFeed)sender;
            Handler.WhoReadsThisFeed(uiFeed.Feed.XmlUri.Uri, uiFeed.Feed.Title);
        }

        void uiFeed_AddedToMyFeeds(object sender, EventArgs e) {
            UIFeed uiFeed = (UIFeed)sender;
            Handler.ShowAddFeedForm(uiFeed.Feed.XmlUri.Uri);
        }

        internal void FillShareItemsFromServer() {
            // Hidden again on both the success and the failure path.
            Handler.tsProgress.Visible = true;

            ObjectForm request = new ObjectForm(sender.ID);

            // The callback is invoked on a thread other than the UI thread.
            MainService.Execute(
                MethodNames.FRIEND_GetSharingHistory,
                request,
                new AsyncCallback(fillShareItemsFromServerCompleted));
        }

        void fillShareItemsFromServerCompleted(IAsyncResult ar) {
            try {
                // Depends on the client being passed as the async state. A failure here, in the
                // state check or in EndExecute all fall into the catch.
                MainServiceClient bp = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(bp.State);
                Response er = bp.EndExecute(ar);
                // Passing the Response selects the UI-thread overload below.
                BeginInvoke(new ServiceExecutionCompletedDelegate(fillShareItemsFromServerCompleted), er);
            } catch (Exception ex) {
                Log4.Error("Get Sharing History failed.", ex);
                // BeginInvoke needs a live window handle, so the failure is shown only while the
                // tab still exists.
                if (!IsDisposed && IsHandleCreated) {
                    BeginInvoke(new Action<string>(fillShareItemsFromServerFailed), ex.Message);
                }
            }
        }

        private void fillShareItemsFromServerFailed(string message) {
            Handler.tsProgress.Visible = false;
            System.Windows.Forms.MessageBox.Show(message);
        }

        void fillShareItemsFromServerCompleted(Response resp) {
            if (!resp.ContainsError) {
                // Assumes the response document for this method is a ShareHistoryDocument.
                ShareHistoryDocument doc = (ShareHistoryDocument)resp.Document;

                FillShareItems(doc.ShareItems, false);
            } else {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }

            // Runs for both outcomes, so the indicator never stays on after a reply.
            Handler.tsProgress.Visible = false;
        }

        /// <summary>
        /// Linear scan of the panel, so filling n items costs up to n squared comparisons. Feeds
        /// match by FeedID, feed items by HashUri and users by ID.
        /// </summary>
        private bool isExist(ShareFeed shareFeed) {
            foreach (System.Windows.Forms.Control control in ContentPanel.Controls) {
                UIFeed uiFeed = control as UIFeed;
                if (uiFeed != null && uiFeed.Feed.FeedID == shareFeed.MelridexFeed.FeedID) {
                    return true;
                }
            }
            return false;
        }

        private bool isExist(ShareFeedItem shareFeedItem) {
            foreach (System.Windows.Forms.Control control in ContentPanel.Controls) {
                UIFeedItem uiFeedItem = control as UIFeedItem;
                if (uiFeedItem != null && uiFeedItem.FeedItem.HashUri == shareFeedItem.MelridexFeedItem.HashUri) {
                    return true;
                }
            }
            return false;
        }

        private bool isExist(ShareUser shareUser) {
            foreach (System.Windows.Forms.Control control in ContentPanel.Controls) {
                UIUser uiUser = control as UIUser;
                if (uiUser != null && uiUser.User.ID == shareUser.User.ID) {
                    return true;
                }
            }
            return false;
        }

        #region IDisposable members

        /// <summary>
        /// The explicit interface member routes to the inherited Dispose(true).
        /// </summary>
        void IDisposable.Dispose() {
            Dispose(true);
        }

        #endregion
    }
}
