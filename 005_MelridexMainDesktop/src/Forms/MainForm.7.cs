/*
 * Main window behaviour for the desktop client. It covers hover icons, tab focus, and friend
 * requests and grants shown as pop-ups. Incoming shares are processed on background workers and
 * then reported in the tray and in pop-ups. It also stores and reads the saved DPAPI-encrypted
 * password, shows or hides the window, and runs the add-feed and hot-feeds dialogs. The
 * asynchronous service calls all follow one pattern: a callback on the service thread calls
 * EndExecute, then passes the Response to the UI thread with BeginInvoke. Pending new-item notices
 * are shared between writers and a timer, guarded by padlock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using log4net;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.Share;
using Melridex.Common.User;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Controls.Tabs;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Notify;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Client = Melridex.ClientLib.Client;

namespace Melridex.Main.Desktop.Forms
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Guards userFeedItemsToNotify, so that a writer holding the same lock cannot add an item
		/// between the timer's copy and its Clear, where it would be lost.
		/// </summary>
		private static readonly object padlock = new object();

		/// <summary>
		/// The arrow shows whether categoryTree is open (down when hidden, up when shown), and the
		/// "2" images are the hover variants that MouseLeave swaps back.
		/// </summary>
		private void pictureBox3_MouseEnter(object sender, EventArgs e)
		{
			if (categoryTree.Visible == false)
			{
				pictureBox3.Image = Resources.down2; 
				return;
			}
			pictureBox3.Image = Resources.up2; 
		}

		private void pictureBox3_MouseLeave(object sender, EventArgs e)
		{
			if (categoryTree.Visible == false)
			{
				pictureBox3.Image = Resources.down; 
				return;
			}
			pictureBox3.Image = Resources.up; 
		}

		private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Every selection is pushed, including re-selections of a tab already on the stack, so
			// lastSelectedTabPages can hold duplicates.
			lastSelectedTabPages.Push(tcMain.SelectedTab);

			// Focus goes to the content panel of the fixed tabs; dynamic TabBase tabs decide their
			// own focus target through GiveFocus.
			if (tcMain.SelectedTab == tpInbox)
				pnlActual.Focus();
			else if (tcMain.SelectedTab == tpMy)
				pnlMyFeeds.Focus();
			else if (tcMain.SelectedTab == tpHistory)
				pnlHistory.Focus();
			else if (tcMain.SelectedTab == tpSimilarUsers)
				pnlSimilarUsers.Focus();
			else if (tcMain.SelectedTab == tpWhoReadsThisFeed)
				pnlWhoReadsThisFeed.Focus();
			else if (tcMain.SelectedTab is TabBase)
			{
				TabBase tabBase = (TabBase)tcMain.SelectedTab;
				tabBase.GiveFocus();
			}

           checkTrayNotificationVisibility(tcMain.SelectedTab);

		}
		private void MainForm_Activated(object sender, EventArgs e)
		{
		}

		private void feedExplorer_LoopCompleted(AmountEventArgs amountEventArgs)
		{
			if (amountEventArgs.Amount > 0)
			{
				// feedExplorerMadeFirstLoop makes this run once, on the first loop that found at
				// least one item; loops with Amount 0 leave the history header text in place.
				if (feedExplorerMadeFirstLoop == false)
				{
					feedExplorerMadeFirstLoop = true;
					if (tpHistory != null)
					{
						// The header is looked up by control name and cast directly, so renaming
						// "historyTopPnl" would make this throw.
						TopHeaderPanel topHeaderPanel = (TopHeaderPanel)tpHistory.Controls["historyTopPnl"];
						topHeaderPanel.Content = string.Empty;
					}
				}
			}
		}

		private void notifyService_RequestedAuthentication(NotifyEventArgs notifyEventArgs)
		{
			RequestAuthenticationEventArgs requestAuthenticationEventArgs = (RequestAuthenticationEventArgs)notifyEventArgs;
			AuthRequest authRequest = new AuthRequest(requestAuthenticationEventArgs.Friend, requestAuthenticationEventArgs.PersonalMessage);
			addAuthRequest(authRequest);
		}

		private void addAuthRequest(AuthRequest authRequest)
		{
			// Duplicate requests are dropped before any pop-up, so a repeated notice from the
			// service does not notify the user twice.
			if (tpFriends.AuthRequestExists(authRequest) == false)
			{
				tpFriends.AddAuthRequests(authRequest);

				if (Settings.Default.ShowPopUpNotifications)
				{
					INotifierSingleAction notifierAction = new AuthRequestAction();
					notifierAction.Title = string.Format(Client.Instance.Translate("NOTIFY_FRIEND_REQUEST"), ((User)authRequest.Friend).FriendlyName);
					notifierAction.Text = authRequest.PersonalMessage;
					notifierAction.ShowNotifications = true;
					notifierAction.AddParameters("MainForm", this);
					notifierAction.AddParameters("User", authRequest.Friend);

					Notifier.Notify(notifierAction);
				}
			}


		}
		private void Instance_GrantedDeniedAuthentication(NotifyEventArgs notifyEventArgs)
		{
			GrantedDeniedAuthenticationEventArgs grantedDeniedAuthenticationEventArgs = (GrantedDeniedAuthenticationEventArgs)notifyEventArgs;

			// The friend is fetched before GrantDenyAuthentication changes its state; if no friend
			// is known, the grant or deny is still applied but no pop-up is shown.
			User friend = tpFriends.GetFriendById(grantedDeniedAuthenticationEventArgs.FriendId);


			tpFriends.GrantDenyAuthentication(grantedDeniedAuthenticationEventArgs.FriendId, grantedDeniedAuthenticationEventArgs.Granted);

			if (Settings.Default.ShowPopUpNotifications)
			{
				if (friend == null) return;

				INotifierSingleAction notifierAction = new AuthGrantDenyAction();

				if (grantedDeniedAuthenticationEventArgs.Granted)
				{
					notifierAction.Title = Client.Instance.Translate("NOTIFY_REQUEST_CONFIRMED_TITLE"); ;
					notifierAction.Text = string.Format(Client.Instance.Translate("NOTIFY_REQUEST_CONFIRMED_TEXT"), friend.FriendlyName);
				}
				else
				{
					notifierAction.Title = Client.Instance.Translate("NOTIFY_REQUEST_DENIED_TITLE"); ;
					notifierAction.Text = string.Format(Client.Instance.Translate("NOTIFY_REQUEST_DENIED_TEXT"), friend.FriendlyName);
				}
				notifierAction.ShowNotifications = true;
				notifierAction.AddParameters("MainForm", this);
				notifierAction.AddParameters("User", friend);
				// The Granted flag travels with the action so the pop-up can tell a confirmation
				// from a denial.
				notifierAction.AddParameters("Granted", grantedDeniedAuthenticationEventArgs.Granted);

				Notifier.Notify(notifierAction);
			}
		}

		private void notifyService_ItemsShared(NotifyEventArgs notifyEventArgs)
		{
			ItemsSharedEventArgs itemsSharedEventArgs = (ItemsSharedEventArgs)notifyEventArgs;
			runSharedItemsWorker(itemsSharedEventArgs.ShareItems);

		}

		/// <summary>
		/// Shares arrive both by notice and by the publisher's check; a batch that comes while
		/// bwSharedItems is still busy gets a worker of its own.
		/// </summary>
		private void runSharedItemsWorker(List<ShareItem> shareItems)
		{
			// Locking keeps the IsBusy check and RunWorkerAsync together, because BackgroundWorker
			// throws InvalidOperationException when started while busy.
			lock (bwSharedItems)
			{
				BackgroundWorker bw = bwSharedItems;
				if (bw.IsBusy)
				{
					bw = new BackgroundWorker();
					bw.DoWork += bwSharedItems_DoWork;
					bw.RunWorkerCompleted += bwSharedItems_RunWorkerCompleted;
				}
				bw.RunWorkerAsync(shareItems);
			}
		}

		/// <summary>
		/// Runs on a worker thread: it first marks the items as received on the service, then
		/// builds their local objects from metadata. An exception here arrives in
		/// RunWorkerCompleted as e.Error.
		/// </summary>
		private void bwSharedItems_DoWork(object sender, DoWorkEventArgs e)
		{
			List<ShareItem> shareItems = (List<ShareItem>)e.Argument;

			MarkService markService = new MarkService();
			markService.MarkShareItemsAsReceived(shareItems);
			Client.Instance.CreateShareItemsFromMetadata(shareItems);

			e.Result = shareItems;
		}

		private void bwSharedItems_RunWorkerCompleted(object s, RunWorkerCompletedEventArgs e)
		{
			// On failure the batch is only logged; no tray notice or pop-up appears, and the items
			// are not added to the friends tab.
			if (e.Error != null)
			{
				Log4.Error("Processing shared items failed.", e.Error);
				return;
			}
			List<ShareItem> shareItems = (List<ShareItem>)e.Result;
			tpFriends.AddIncomingShareItems(shareItems);
			// InvokeRequired covers a worker that was started from a thread with no UI
			// synchronization context, where this handler would not run on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new Notifier.NotifyDelegate(ShowTrayNotification), TrayNotificationType.IncomingsFromFriends, shareItems.Count);
			}
			else
			{
				ShowTrayNotification(TrayNotificationType.IncomingsFromFriends, shareItems.Count);
			}
			if (Settings.Default.ShowPopUpNotifications)
			{
				// One pop-up per item. Items from unknown senders, or whose shared user, feed or
				// feed item is null, are skipped; the tray count above still includes them.
				foreach (ShareItem shareItem in shareItems)
				{
					User friend = tpFriends.GetFriendById(shareItem.SenderUserId);
					if (friend == null) continue;
					INotifierSingleAction notifierAction = new IncomingShareItemAction();
					notifierAction.Title = string.Format(Client.Instance.Translate("NOTIFY_SHARE_ITEM"), friend.FriendlyName);
					if (shareItem is ShareUser)
					{
						ShareUser shareUser = (ShareUser)shareItem;
						if (shareUser.User == null) continue;
						notifierAction.Text = shareUser.User.FriendlyName;
					}
					else if (shareItem is ShareFeed)
					{
						ShareFeed shareFeed = (ShareFeed)shareItem;
						if (shareFeed.MelridexFeed == null) continue;
						notifierAction.Text = shareFeed.MelridexFeed.Title;
						notifierAction.Text += Environment.NewLine;
						notifierAction.Text += shareFeed.MelridexFeed.Description;
					}
					else if (shareItem is ShareFeedItem)
					{
						ShareFeedItem shareFeedItem = (ShareFeedItem)shareItem;
						if (shareFeedItem.MelridexFeedItem == null) continue;
						// Text is built as title, newline, then "(parent feed title)" when the
						// item has a parent feed.
						notifierAction.Text = shareFeedItem.MelridexFeedItem.Title;
						notifierAction.Text += Environment.NewLine;
						if (shareFeedItem.MelridexFeedItem.ParentMelridexFeed != null)
							notifierAction.Text += "(" + shareFeedItem.MelridexFeedItem.ParentMelridexFeed.Title + ")";
					}
					notifierAction.ShowNotifications = true;
					notifierAction.AddParameters("MainForm", this);
					notifierAction.AddParameters("User", friend);

					Notifier.Notify(notifierAction);
				}
			}
		}

		public void SaveUser(string nickName, string password)
		{
			Settings.Default.UserNickname = nickName;
			// The nickname is stored as given; only the password goes through protectPassword
			// before Settings.Save persists both.
			Settings.Default.UserPassword = protectPassword(password);
			Settings.Default.Save();
		}

		/// <summary>
		/// The saved password is encrypted for the current user of the computer (DPAPI), so the
		/// settings file doesn't hold it readable.
		/// </summary>
		private static string protectPassword(string password)
		{
			// UTF-8 bytes are encrypted with DPAPI for the current Windows user with no extra
			// entropy, then Base64-encoded so they fit in a string setting. Only the same user can
			// reverse this.
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
		}

		private static string unprotectPassword(string savedPassword)
		{
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(savedPassword), null, DataProtectionScope.CurrentUser));
			}
			catch (FormatException)
			{
				// Saved in plain text by an earlier version; the sign-in saves it encrypted.
				return savedPassword;
			}
			catch (CryptographicException)
			{
				// A value that is valid Base64 but cannot be decrypted (for example, encrypted by
				// another Windows user) is also returned unchanged.
				return savedPassword;
			}
		}

		private void reLoadSettings()
		{
			this.TopMost = Settings.Default.KeepWindowOnTop;
			setShortCutVisibility(msMain.Items, Settings.Default.ShowShortcuts);
		}

		/// <summary>
		/// Walks the whole menu tree recursively; separators and other non-menu items are skipped,
		/// along with anything beneath them.
		/// </summary>
		private void setShortCutVisibility(ToolStripItemCollection menuItems, bool visible)
		{
			foreach (ToolStripItem toolStripItem in menuItems)
			{
				ToolStripMenuItem toolStripMenuItem = toolStripItem as ToolStripMenuItem;
				if (toolStripMenuItem != null)
				{
					toolStripMenuItem.ShowShortcutKeys = visible;
					if (toolStripMenuItem.DropDownItems.Count > 0)
						setShortCutVisibility(toolStripMenuItem.DropDownItems, visible);
				}
			}
		}

		/// <summary>
		/// Returns one less than the smallest TabIndex in the panel, so each newly added control
		/// sorts before all existing ones. For TabIndex values 5 and 3 the result is 2; an empty
		/// panel gives int.MaxValue - 1.
		/// </summary>
		private static int getNextFreeTabIndex(Panel panel)
		{
			int idx = int.MaxValue;
			for (int i = 0; i < panel.Controls.Count; i++)
			{
				idx = Math.Min(idx, panel.Controls[i].TabIndex);
			}

			return idx - 1;
		}


		private void showHideMainForm()
		{
			if (this.WindowState == FormWindowState.Minimized)
				showForm();
			else
			{
				// Location and size are recorded while the window is still normal, because a
				// minimized window reports an off-screen position.
				refreshInternalFormLocation();
				this.WindowState = FormWindowState.Minimized;
				this.Hide();
			}
		}

		private void showForm()
		{
			this.Show();
			// Show comes before setting Normal so a hidden, minimized window is both made visible
			// and restored.
			this.WindowState = FormWindowState.Normal;
			this.ShowInTaskbar = true;
			refreshInternalFormLocation();
		}
		private void selectTab(string tab)
		{
			tcMain.SelectTab(tab);
		}
		public void ShowFormAndSelectTab(string tabName)
		{
			showForm();
			selectTab(tabName);
		}

		private void refreshInternalFormLocation()
		{
            lastValidFormLocation = new Point(this.Location.X, this.Location.Y);
            lastValidFormSize = new Size(this.Size.Width, this.Size.Height);
		}

        private void showAddFeedForm()
        {
            ShowAddFeedForm(string.Empty);
        }

        public void ShowAddFeedForm(string feedUri)
        {
			if (Client.Instance.CurrentStatus == Status.Offline)
			{
				MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
				return;
			}

            // The dialog gets the current value of dtpFrom as its start date.
            AddFeedForm addFeedForm = new AddFeedForm(feedUri, dtpFrom.Value);

            if (selectedCategory != null)
			    addFeedForm.Category = selectedCategory;
            else
                addFeedForm.Category = Client.Instance.MainUserCategory;
            
            // The refresh runs for any result other than None. The tree is refilled, the My Feeds
            // panel only when the edited category is the selected one, and feeds of categories
            // removed in the dialog are pulled out of the inbox.
            if (addFeedForm.ShowDialog() != DialogResult.None)
			{
				// update tree-nodes
				categoryTree.Fill(selectedCategory);

				// update panel when same category
				if (selectedCategory != null && selectedCategory.ID == addFeedForm.Category.ID)
					fillMyFeedsPanel(selectedCategory);

				// remove feeds of removed category
				foreach (MelridexCategory category in addFeedForm.RemovedCategories)
					removeCategoryUserFeedFromInbox(category);
			}
        }

		private void saveOwnProfile(UserForm userForm)
		{
			mainService.Execute(MethodNames.USER_SaveOwnProfile, userForm, saveOwnProfileCompleted);
		}
		/// <summary>
		/// Runs on the service callback thread; the Response is passed to the UI thread through the
		/// overload below. Communication or EndExecute failures are only logged.
		/// </summary>
		private void saveOwnProfileCompleted(IAsyncResult ar)
		{
			try
			{
				MainServiceClient proxy = (MainServiceClient)ar.AsyncState;
				ErrorHandling.CheckServiceCommunicationState(proxy.State);

				Response resp = proxy.EndExecute(ar);

				this.BeginInvoke(new ServiceExecutionCompletedDelegate(saveOwnProfileCompleted), resp);
			}
			catch (Exception ex)
			{
				Log4.Error("Save OwnProfile failed.", ex);
			}
		}

		/// <summary>
		/// Only errors are reported; a successful save shows nothing.
		/// </summary>
		private static void saveOwnProfileCompleted(Response resp)
		{
			if (resp.ContainsError)
			{
				MelridexMessageBox.ShowErrors(resp.Errors);
				Log4.Error("Save OwnProfile failed.");
			}
		}

		public static void SaveUserFeedItemTags(UserFeedItem userFeedItem)
		{
			UserFeedItemTagsForm form = new UserFeedItemTagsForm();
			form.HashUri = userFeedItem.HashUri;
			form.UserTags = userFeedItem.UserTags;
			form.FeedId = userFeedItem.FeedId;

			mainService.Execute(MethodNames.TAG_SaveUserFeedItemTags, form, saveUserFeedItemTagsCompleted);
		}

		/// <summary>
		/// Static callback with no UI-thread hand-off. A StatusDocument with Status false means the
		/// server refused the save without returning errors, and that case gets its own message.
		/// </summary>
		private static void saveUserFeedItemTagsCompleted(IAsyncResult ar)
		{
			try
			{
				MainServiceClient proxy = (MainServiceClient)ar.AsyncState;
				ErrorHandling.CheckServiceCommunicationState(proxy.State);

				Response resp = proxy.EndExecute(ar);

				// no errors
				if (resp.ContainsError == false)
				{
					// status
					StatusDocument status = (StatusDocument)resp.Document;

					// not saved
					if (!status.Status)
					{
						Log4.Warn("Could not save UserFeedItem-Tags.");
						MelridexMessageBox.ShowError(ErrorString.TAG_SAVE_USERFEEDITEMTAGS_FAILED);
					}
				}
				else
				{
					MelridexMessageBox.ShowErrors(resp.Errors);
				}
			}
			catch (Exception ex)
			{
				Log4.Error("SaveUserFeedItemTags failed.", ex);
			}
		}

		// HOT-FEEDS WITH TAGS

		private void uiFeed_AddedToMyFeeds(object sender, EventArgs e)
		{
			UIFeed uiFeed = (UIFeed)sender;
			ShowAddFeedForm(uiFeed.Feed.XmlUri.Uri);
		}

        private void miHotFeedsWithCertainTags_Click(object sender, EventArgs e)
        {
			if (Client.Instance.CurrentStatus == Status.Offline)
			{
				MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
				return;
			}

            FindHotFeedsWithTagsForm findHotFeedsWithTagsForm = new FindHotFeedsWithTagsForm();
            if (findHotFeedsWithTagsForm.ShowDialog() == DialogResult.OK)
            {
                // The progress indicator stays visible until hotFeedsWithCertainTagsCompleted
                // finishes or the callback's catch hides it.
                tsProgress.Visible = true;
                TagsLanguagesForm form = new TagsLanguagesForm(findHotFeedsWithTagsForm.Tags);
                mainService.Execute(MethodNames.FEED_GetFeedsFromHotFeedTags, form, hotFeedsWithCertainTagsCompleted);
            }
        }

        private void hotFeedsWithCertainTagsCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient proxy = (MainServiceClient)ar.AsyncState;
				ErrorHandling.CheckServiceCommunicationState(proxy.State);

				Response resp = proxy.EndExecute(ar);

				this.BeginInvoke(new ServiceExecutionCompletedDelegate(hotFeedsWithCertainTagsCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("hotFeedsWithCertainTags failed.", ex);
                // The catch also hides the progress indicator through BeginInvoke, so a failed
                // call does not leave it visible.
                this.BeginInvoke(new MethodInvoker(() => tsProgress.Visible = false));
            }
        }

        private void hotFeedsWithCertainTagsCompleted(Response resp)
        {
			// no errors
			if (resp.ContainsError == false)
			{
				// feedlist
				FeedListDocument feedListDocument = (FeedListDocument)resp.Document;
				// An empty result shows FEED_NO_FEEDS_FOUND and keeps any existing hot-feeds tab;
				// only a non-empty result replaces it.
				if (feedListDocument.FeedList.Count > 0)
				{
					// is there all ready a tpHotFeeds tab?
					if (tpHotFeeds != null && tcMain.TabPages.Contains(tpHotFeeds))
						CloseTabPage(tpHotFeeds);

					// create tab
					tpHotFeeds = new TabPage(Client.Instance.Translate("tpHotFeeds", ResourceTextType.Controls));
					tpHotFeeds.ToolTipText = Client.Instance.Translate("tpHotFeeds", ResourceTextType.Controls);
					tpHotFeeds.Name = "tpHotFeeds";
					tpHotFeeds.ImageIndex = 3;
					tpHotFeeds.AutoScroll = true;
					tpHotFeeds.BackColor = Color.FromArgb(249, 252, 255);
					// TabPageMode.Dynamic marks the tab as one that is created at run time.
					tpHotFeeds.Tag = TabPageMode.Dynamic;
					tcMain.TabPages.Add(tpHotFeeds);
					tcMain.SelectedTab = tpHotFeeds;

					// feeds
					tpHotFeeds.SuspendLayout();
					// Feeds are added in reverse, each docked to the top with a lower TabIndex
					// than the last. The first feed in the list ends up on top and first in tab
					// order.
					for (int i = feedListDocument.FeedList.Count - 1; i >= 0; --i)
					{
						MelridexFeed feed = feedListDocument.FeedList[i];

						UIFeed uiFeed = new UIFeed(feed);
						uiFeed.AddedToMyFeeds += new EventHandler(uiFeed_AddedToMyFeeds);

						uiFeed.TabIndex = getNextFreeTabIndex(tpHotFeeds);
						uiFeed.Dock = DockStyle.Top;
						tpHotFeeds.Controls.Add(uiFeed);
					}
					tpHotFeeds.ResumeLayout(false);
					tpHotFeeds.PerformLayout();
				}
				else
				{
					MelridexMessageBox.ShowError("FEED_NO_FEEDS_FOUND");
				}
			}
			else
			{
				MelridexMessageBox.ShowErrors(resp.Errors);
			}
			tsProgress.Visible = false;
        }

		private void llForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RetrievePasswordForm retrievePswForm = new RetrievePasswordForm();
			retrievePswForm.Show();
		}

		private void miLanguage_Click(object sender, EventArgs e)
		{
			// uncheck
			foreach (ToolStripMenuItem item in miLanguage.DropDownItems)
				item.Checked = false;

			// apply language
			ToolStripMenuItem langItem = (ToolStripMenuItem)sender;
			// The menu items act like radio buttons. The item's Tag holds the language value saved
			// to settings, and cultures are set before translateUI so the texts use the new
			// language.
			langItem.Checked = true;

			Settings.Default.Language = langItem.Tag.ToString();
			Settings.Default.Save();

			setCultures();
			translateUI();
		}

		private void timerNotify_Tick(object sender, EventArgs e)
		{
			if (userFeedItemsToNotify.Count > 0)
			{
				// The search text is lower-cased once so filterConditionMet gets the same value
				// for every queued item.
				string searchText = txtSearch.Text.ToLowerInvariant();
				List<UserFeedItem> userFeedItems = null;

				lock (padlock)
				{
					userFeedItems = new List<UserFeedItem>();
					foreach (UserFeedItem userFeedItem in userFeedItemsToNotify)
					{
						if (filterConditionMet(userFeedItem, searchText))
							userFeedItems.Add(userFeedItem);
					}

					// The queue is cleared completely, so items that failed the filter are dropped
					// rather than kept for a later tick.
					userFeedItemsToNotify.Clear();
				}

				if (userFeedItems.Count > 0)
					Notifier.Notify(userFeedItems, this);
			}
		}

		// SORTING

		private void miViewSortByRating_Click(object sender, EventArgs e)
		{
			sortUIUserFeedItems(FeedItemSort.Vote);
		}

		private void miViewSortByDate_Click(object sender, EventArgs e)
		{
			sortUIUserFeedItems(FeedItemSort.DateTime);
		}

		private void sortUIUserFeedItems(FeedItemSort feedItemSort)
		{
			List<UIUserFeedItem> uiFeedItems = new List<UIUserFeedItem>();
			// The foreach casts each control in pnlActual to UIUserFeedItem, so the panel must
			// hold only those controls.
			foreach (UIUserFeedItem uiFeedItem in pnlActual.Controls)
				uiFeedItems.Add(uiFeedItem);

			switch (feedItemSort)
			{
				case FeedItemSort.DateTime:
					uiFeedItems.Sort(new UIUserFeedItemComparerDateTime());
					break;
				case FeedItemSort.Vote:
					uiFeedItems.Sort(new UIUserFeedItemComparerRating());
					break;
				default:
					throw new ArgumentException("FeedItemSort not set.");
			}

			pnlActual.SuspendLayout();
			pnlActual.Controls.Clear();
			// The same reverse add with Dock Top and decreasing TabIndex as for hot feeds: the
			// first item after sorting appears on top and is first in tab order.
			for (int i = uiFeedItems.Count - 1; i >= 0; --i)
			{
				UIUserFeedItem uiFeedItem = (UIUserFeedItem)uiFeedItems[i];
				uiFeedItem.TabIndex = getNextFreeTabIndex(pnlActual);
				uiFeedItem.Dock = DockStyle.Top;

				pnlActual.Controls.Add(uiFeedItem);
			}

			pnlActual.ResumeLayout(true);
		}


		/// <summary>
		/// Disposes the designer's component container when disposing is true, then lets the Form
		/// base class release the window.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
