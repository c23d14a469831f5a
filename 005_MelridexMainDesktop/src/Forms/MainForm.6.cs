/*
 * Handles the main window's menu, toolbar, tray and status events: view toggles that change the UI
 * and store the choice in Settings.Default, inbox and feed commands, the update check, tray-icon
 * notifications, online status switching, and closing to the tray. The update check starts on the
 * UI thread, ends its service call on a callback thread and hands the Response back through
 * BeginInvoke, with checkForUpdatesForm and autoCheckForUpdatesActive shared across those steps.
 * Tray notifications keep their counts in a TrayIconInfo stored in niIcon.Tag, which the
 * double-click and tab-selection handlers read and mark as opened. Closing the window hides it
 * unless closeApplication is set, in which case the form logs out and saves its last non-minimized
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Dialogs;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Feeds;
using Melridex.Common.Share;
using Melridex.Common.Form;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Properties;
using Melridex.ClientLib.Checkers;
using Melridex.Main.Desktop.Controls;
using Melridex.Controls;
using System.Threading;
using System.ServiceModel;
using System.ComponentModel;

namespace Melridex.Main.Desktop.Forms
{
    public partial class MainForm : Form
    {
        #region View

        /// <summary>
        /// Treats the menu item's current Checked state as the new choice and applies it to every
        /// toolbar item, so the toolbar never ends up with some items showing text and others not.
        /// </summary>
        private void miTextToolbar_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem tsi in tsMain.Items)
            {
                if (miTextToolbar.Checked)
                {
                    tsi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
                else
                {
                    tsi.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }
            // The choice is saved right away so the next start shows the toolbar the same way.
            Settings.Default.ShowTextOnToolbar = miTextToolbar.Checked;
            Settings.Default.Save();

            this.Refresh();
        }

        /// <summary>
        /// Tab captions are rebuilt from each page's Name through the translation lookup rather
        /// than cached, so turning text back on shows captions in the current language.
        /// </summary>
        private void miTextTabs_Click(object sender, EventArgs e)
        {
            foreach (TabPage tp in tcMain.TabPages)
            {
                if (miTextTabs.Checked)
                {
                    tp.Text = Client.Instance.Translate(tp.Name, ResourceTextType.Title);
                }
                else
                {
                    tp.Text = string.Empty;
                }
            }
            Settings.Default.ShowTextOnTabs = miTextTabs.Checked;
            Settings.Default.Save();

            this.Refresh();
        }

        /// <summary>
        /// Each of these view toggles passes the new Checked state to its init method first and
        /// only then persists it, so the stored setting matches what was just applied.
        /// </summary>
        private void miViewHistory_Click(object sender, EventArgs e)
        {
            initHistory(miViewHistory.Checked);

            Settings.Default.ViewHistory = miViewHistory.Checked;
            Settings.Default.Save();
        }

        private void miViewStatistics_Click(object sender, EventArgs e)
        {
            initStatistics(miViewStatistics.Checked);

            Settings.Default.ViewStatistics = miViewStatistics.Checked;
            Settings.Default.Save();
        }

        private void miViewBuzz_Click(object sender, EventArgs e)
        {
            initBuzz(miViewBuzz.Checked);

            Settings.Default.ViewBuzz = miViewBuzz.Checked;
            Settings.Default.Save();
        }

        private void miFindUsersWithSimilarInterests_Click(object sender, EventArgs e)
        {
            initSimilarInterests(miViewUsersLikeMe.Checked);

            Settings.Default.ViewFindUsersWithSimilarInterests = miViewUsersLikeMe.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Shared handler for both ordering items; it behaves like a radio group by clearing both
        /// checks and then checking the clicked item.
        /// </summary>
        private void miOrderUsers_Clicked(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = (ToolStripMenuItem)sender;

            miOrderUsersByVoting.Checked = false;
            miOrderUsersBySubscription.Checked = false;
            tsi.Checked = true;

            // The mode is chosen from the item's Tag, not its text; a Tag that is neither "voting"
            // nor "subscription" leaves similarUsersViewMode unchanged but still reloads the list
            // with the old mode.
            if (tsi.Tag.ToString() == "voting")
            {
                similarUsersViewMode = SimilarUsersViewMode.Voting;
            }
            if (tsi.Tag.ToString() == "subscription")
            {
                similarUsersViewMode = SimilarUsersViewMode.Subscription;
            }

            // The header panel is looked up by its control name "userTopPnl" and shows the clicked
            // item's text as the active ordering.
            TopHeaderPanel headerPanel = (TopHeaderPanel)tpSimilarUsers.Controls["userTopPnl"];
            headerPanel.Content = tsi.Text;

            // The user list is fetched again with the mode that is now set.
            getUsersWithSimilarInterests(similarUsersViewMode);
        }

        private void miFeedsIMayBeInterestedIn_Click(object sender, EventArgs e)
        {
            initFeedsIMayBeInterestedIn(miFeedsIMayBeInterestedIn.Checked);

            Settings.Default.ViewFeedsIMayBeInterestedIn = miFeedsIMayBeInterestedIn.Checked;
            Settings.Default.Save();
        }
        
        private void btnSort_Click(object sender, EventArgs e)
        {
            // Opens the ordering menu just offset from the picture box's top-left corner, at 9,9
            // in its client coordinates.
            cmUsersOrder.Show((PictureBox)sender, 9, 9);
        }
        #endregion
        #region Inbox
        private void tsbAddFeed_Click(object sender, EventArgs e)
        {
            showAddFeedForm();
        }

        private void miMarkAllAsRead_Click(object sender, EventArgs e)
        {
            markAllFeedItemsAsReadEntry();
        }

        /// <summary>
        /// Entry point for the menu command: asks for confirmation only when ShowConfirmations is
        /// on, and does nothing if the user answers anything but Yes.
        /// </summary>
        private void markAllFeedItemsAsReadEntry()
        {
            if (Settings.Default.ShowConfirmations)
            {
                const string TEXT_CODE_MARK_ALL_AS_READ = "STORY_REALLY_MARK_ALL_AS_READ";
                DialogResult dr = MelridexMessageBox.ShowQuestion(TEXT_CODE_MARK_ALL_AS_READ);
                if (dr == DialogResult.Yes)
                {
                    markAllFeedItemsAsRead();
                }
            }
            else
            {
                markAllFeedItemsAsRead();
            }
        }

        /// <summary>
        /// Marks only the items the current filter leaves visible and that are still unread, so
        /// hidden items keep their state.
        /// </summary>
        private void markAllFeedItemsAsRead()
        {
            foreach (UIUserFeedItem uiUserFeedItem in pnlActual.Controls)
            {
                if (uiUserFeedItem.Visible
                    &&
                    !uiUserFeedItem.UserFeedItem.Read)
                {
                    // The local flag is set and the control repainted before the server is told,
                    // so the item looks read at once.
                    uiUserFeedItem.UserFeedItem.Read = true;
                    uiUserFeedItem.Invalidate();
                    markUserFeedItemAsRead(uiUserFeedItem.UserFeedItem);
                }
            }
            // Filter and unread count are refreshed once after the loop rather than per item, so
            // items that no longer match the filter drop out and the counter shows the new total.
            executeFilter();
            updateUnreadFeedItemsCount();
        }
        #endregion
        #region My feeds
        private void miAddFeed_Click(object sender, EventArgs e)
        {
            showAddFeedForm();
        }

        private void miExportOpml_Click(object sender, EventArgs e)
        {
            // Exports only when the user confirms the save dialog; the chosen file name goes
            // straight to OpmlManager.
            DialogResult dr = svdExportOpml.ShowDialog();
            if (dr == DialogResult.OK)
            {
                OpmlManager.Export(svdExportOpml.FileName);
            }
        }

        private void miImportOpml_Click(object sender, EventArgs e)
        {
            openOpmlForm();
        }

        /// <summary>
        /// Import needs the server, so when offline it shows a message and opens no dialog.
        /// </summary>
        private void openOpmlForm()
        {
            if (Client.Instance.CurrentStatus == Status.Offline)
            {
                const string TEXT_CODE_EXECUTE_FAILED = "EXECUTE_FAILED_OFFLINE";
                MelridexMessageBox.ShowInfo(TEXT_CODE_EXECUTE_FAILED);
            }
            else
            {
                ImportOpmlForm imopFrm = new ImportOpmlForm();
                // A selected category is handed to the dialog as its default target.
                if (selectedCategory != null)
                {
                    imopFrm.SelectedCategory = selectedCategory;
                }
                // The feed panel is refilled only when the import was confirmed and a category is
                // selected.
                if (imopFrm.ShowDialog() == DialogResult.OK)
                {
                    if (selectedCategory != null)
                    {
                        fillMyFeedsPanel(selectedCategory);
                    }
                }
                // The category tree is refilled whatever the dialog returned, keeping the current
                // selection.
                categoryTree.Fill(selectedCategory);
            }
        }
        #endregion
        #region Friends
        private void tsbAddUser_Click(object sender, EventArgs e)
        {
            startUserSearch();
        }

        private void miSearchUsers_Click(object sender, EventArgs e)
        {
            startUserSearch();
        }
        #endregion
        #region Options
        private void miOptions_Click(object sender, EventArgs e)
        {
            OptionsForm frm = new OptionsForm();
            // Settings are reloaded only when the options dialog returns OK; a cancelled dialog
            // leaves the running state as it was.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                reLoadSettings();
            }
        }
        #endregion
        #region Help
        private void miHelpOpen_Click(object sender, EventArgs e)
        {
            Starter.OpenUriInBrowser("http://www.helpsite.example/Help/");
        }

        private void miFaq_Click(object sender, EventArgs e)
        {
            Starter.OpenUriInBrowser("http://www.helpsite.example/Help/Faq.aspx");
        }

        private void miTipsTricks_Click(object sender, EventArgs e)
        {
            Starter.OpenUriInBrowser("http://www.helpsite.example/Help/TipsAndTricks.aspx");
        }

        private void miCheckUpdate_Click(object sender, EventArgs e)
        {
            // A second click while a check is running does nothing; the form reference is cleared
            // when the reply is handled or the call fails.
            if (checkForUpdatesForm == null)
            {
                checkForUpdatesForm = new CheckForUpdatesForm();
                checkForUpdatesForm.Show();
                checkUpdate();
            }
        }

        /// <summary>
        /// Builds the version request from the Windows client type, the executing assembly's
        /// version, the beta preference and the UI language, then starts the call with
        /// checkUpdateCompleted as callback.
        /// </summary>
        private void checkUpdate()
        {
            ClientVersionForm cvf = new ClientVersionForm();
            cvf.ClientType = (byte)ClientType.Win;
            cvf.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            cvf.LookForBetas = Settings.Default.CheckForBetaUpdates;
            cvf.LanguageCode = Settings.Default.Language;
            mainService.Execute(MethodNames.SYSTEM_GetLastClientVersionInfo, cvf, new AsyncCallback(checkUpdateCompleted));
        }

        /// <summary>
        /// Runs on the service callback thread, not the UI thread, and expects AsyncState to be the
        /// MainServiceClient that started the call.
        /// </summary>
        private void checkUpdateCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient asyncService = (MainServiceClient)ar.AsyncState;
                // For a manual check the connection state goes through the normal error handling;
                // for an automatic check a faulted connection is only logged and ends the
                // automatic mode, without any message to the user.
                if (!autoCheckForUpdatesActive)
                {
                    ErrorHandling.CheckServiceCommunicationState(asyncService.State);
                }
                else
                {
                    if (asyncService.State == CommunicationState.Faulted)
                    {
                        autoCheckForUpdatesActive = false;
                        Log4.Error("Check for updates failed. Connection.State=" + asyncService.State.ToString());
                    }
                }
                // EndExecute collects the reply; the Response is then queued to the UI thread,
                // where the delegate type selects the checkUpdateCompleted(Response) overload.
                Response response = asyncService.EndExecute(ar);
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(checkUpdateCompleted), response);
            }
            catch (Exception ex)
            {
                // Any failure ends the automatic-check mode, so a later manual check reports its
                // results; a manual check's progress form is closed, so the next click checks again.
                autoCheckForUpdatesActive = false;
                Log4.Error("checkUpdate failed.", ex);
                this.BeginInvoke(new MethodInvoker(closeCheckForUpdatesForm));
            }
        }

        /// <summary>
        /// Runs on the UI thread; the progress form is closed first so that any dialog shown next
        /// is not left behind it.
        /// </summary>
        private void checkUpdateCompleted(Response resp)
        {
            closeCheckForUpdatesForm();

            if (!resp.ContainsError)
            {
                ClientVersionDocument cvd = (ClientVersionDocument)resp.Document;
                if (cvd.UpdateAvailable)
                {
                    // For a required update the user is logged out before the dialog appears; a
                    // failed logout is only logged as a warning so the dialog is still shown.
                    if (cvd.VersionInfo.RequiredUpdate)
                    {
                        try
                        {
                            Logout();
                        }
                        catch (Exception ex)
                        {
                            Log4.Warn("Failed to logout while RequiredUpdate is detected.", ex);
                        }
                    }
                    // The version dialog is modal; only OK opens the download location in the
                    // browser.
                    VersionAvailableForm vaf = new VersionAvailableForm();
                    vaf.VersionInfo = cvd.VersionInfo;
                    DialogResult dr = vaf.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Starter.OpenUriInBrowser(cvd.VersionInfo.FileLocation);
                    }
                }
                else
                {
                    // The up-to-date message is shown only for manual checks, so automatic checks
                    // stay silent when nothing is new.
                    if (!autoCheckForUpdatesActive)
                    {
                        MelridexMessageBox.ShowInfo("VERSION_LAST_VERSION_INSTALLED");
                    }
                }
            }
            else
            {
                // Server-side errors are shown to the user for both manual and automatic checks.
                MelridexMessageBox.ShowErrors(resp.Errors);
            }
            // Cleared on every reply path, so a later check counts as manual unless it is started
            // as automatic again.
            autoCheckForUpdatesActive = false;
        }

        /// <summary>
        /// Does nothing when no progress form is open, as for an automatic check, so both the reply
        /// path and the failure path may call it.
        /// </summary>
        private void closeCheckForUpdatesForm()
        {
            if (checkForUpdatesForm != null)
            {
                checkForUpdatesForm.Close();
                checkForUpdatesForm = null;
            }
        }

        private void miManageBetaInvites_Click(object sender, EventArgs e)
        {
            BetaInviteForm bif = new BetaInviteForm();
            bif.Show();
        }
        #endregion
        #region About
        private void miAbout_Click(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.Show();
        }
        #endregion

        #region Tray Notifications

        private void timerBlinkTray_Tick(object sender, EventArgs e)
        {
            // Each tick swaps between the normal and the highlighted logo; trayblinkState records
            // which one is showing.
            niIcon.Icon = trayblinkState ? Melridex.Main.Desktop.Properties.Resources.mylogo : Melridex.Main.Desktop.Properties.Resources.mylogo_h;
            trayblinkState = !trayblinkState;
        }

        /// <summary>
        /// Stops the blinking, puts back the normal logo and resets the tooltip from the tray
        /// counts to the window title.
        /// </summary>
        private void timerBlinkTrayStop()
        {
            timerBlinkTray.Stop();

            niIcon.Icon = Melridex.Main.Desktop.Properties.Resources.mylogo;
            niIcon.Text = this.Text;
        }

        /// <summary>
        /// Counts accumulate in the TrayIconInfo kept in niIcon.Tag, created on first use; for
        /// example two unread-item calls with 3 and then 2 give UnreadFeedItems 5, and the tooltip
        /// line is formatted with 5.
        /// </summary>
        internal void ShowTrayNotification(TrayNotificationType trayNotificationType, int items)
        {
            TrayIconInfo trayIconInfo = niIcon.Tag as TrayIconInfo;

            if (trayIconInfo == null)
            {
                trayIconInfo = new TrayIconInfo();
            }

            switch (trayNotificationType)
            {
                case TrayNotificationType.UnreadFeedItems:
                    {
                        trayIconInfo.UnreadFeedItems += items;
                        break;
                    }
                case TrayNotificationType.IncomingsFromFriends:
                    {
                        trayIconInfo.IncomingShareItems += items;
                        break;
                    }
            }

            // One translated line is added for each count above zero, so the tooltip can hold one
            // line, two lines or nothing.
            StringBuilder trayNotificationSb = new StringBuilder();
            if (trayIconInfo.UnreadFeedItems > 0)
            {
                trayNotificationSb.AppendLine(string.Format(Client.Instance.Translate("TRAY_NEW_ITEMS_ARRIVED", ResourceTextType.Text), trayIconInfo.UnreadFeedItems));
            }
            if (trayIconInfo.IncomingShareItems > 0)
            {
                trayNotificationSb.AppendLine(string.Format(Client.Instance.Translate("TRAY_NEW_SHARE_ITEMS_ARRIVED", ResourceTextType.Text), trayIconInfo.IncomingShareItems));
            }

            string trayNotificationString = trayNotificationSb.ToString();
            // Caps the tooltip at 63 characters, the most NotifyIcon.Text takes, so a long translated
            // text loses its end rather than being shown in full.
            if (trayNotificationString.Length > 63)
            {
                trayNotificationString = trayNotificationString.Substring(0, 63);
            }

            niIcon.Text = trayNotificationString;
            // The updated info is stored back in Tag so the next call and the double-click handler
            // see the totals.
            niIcon.Tag = trayIconInfo;

            // Blinking always starts, and is stopped again right away when the main window is
            // active and already shows the tab the notification is about.
            timerBlinkTray.Start();

            if (Form.ActiveForm == this && trayNotificationType == TrayNotificationType.UnreadFeedItems && tcMain.SelectedTab == tpInbox)
            {
                timerBlinkTrayStop();
            }

            if (Form.ActiveForm == this && trayNotificationType == TrayNotificationType.IncomingsFromFriends && tcMain.SelectedTab == tpFriends)
            {
                timerBlinkTrayStop();
            }
        }

        /// <summary>
        /// Acts only on the entry GetNextTrayInfo returns; blinking stops here only when that entry
        /// is about unread feed items.
        /// </summary>
        private void hideTrayNotificationIcon()
        {
            TrayIconInfo trayIconInfo = niIcon.Tag as TrayIconInfo;
            if (trayIconInfo != null)
            {
                KeyValuePair<TrayNotificationType, int> trayIconInfoPair = trayIconInfo.GetNextTrayInfo();
                switch (trayIconInfoPair.Key)
                {
                    case TrayNotificationType.UnreadFeedItems:
                        {
                            timerBlinkTrayStop();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Switches to the tab that matches the pending entry and then marks that entry as opened
        /// in TrayIconInfo.
        /// </summary>
        private void selectTabFromTrayNotificationIcon()
        {
            TrayIconInfo trayIconInfo = niIcon.Tag as TrayIconInfo;
            if (trayIconInfo != null)
            {
                KeyValuePair<TrayNotificationType, int> trayIconInfoPair = trayIconInfo.GetNextTrayInfo();
                switch (trayIconInfoPair.Key)
                {
                    case TrayNotificationType.UnreadFeedItems:
                        {
                            tcMain.SelectedTab = tpInbox;
                            break;
                        }
                    case TrayNotificationType.IncomingsFromFriends:
                        {
                            tcMain.SelectedTab = tpFriends;
                            break;
                        }
                }
                trayIconInfo.MarkTrayInfoAsOpened(trayIconInfoPair.Key);
            }
        }

        /// <summary>
        /// Called with the tab being shown: a pending entry is marked as opened only when the
        /// matching tab is selected, and any other entry type stops the blinking.
        /// </summary>
        private void checkTrayNotificationVisibility(TabPage selectedTabPage)
        {
            TrayIconInfo trayIconInfo = niIcon.Tag as TrayIconInfo;
            if (trayIconInfo != null)
            {
                KeyValuePair<TrayNotificationType, int> trayIconInfoPair = trayIconInfo.GetNextTrayInfo();
                switch (trayIconInfoPair.Key)
                {
                    case TrayNotificationType.UnreadFeedItems:
                        {
                            if (selectedTabPage == tpInbox)
                            {
                                trayIconInfo.MarkTrayInfoAsOpened(trayIconInfoPair.Key);
                            }
                            break;
                        }
                    case TrayNotificationType.IncomingsFromFriends:
                        {
                            if (selectedTabPage == tpFriends)
                            {
                                trayIconInfo.MarkTrayInfoAsOpened(trayIconInfoPair.Key);
                            }
                            break;
                        }
                    default:
                        {
                            timerBlinkTrayStop();
                            break;
                        }
                }
            }
        }
        #endregion

        #region Task Bar

        /// <summary>
        /// Order matters: blinking is handled and the matching tab selected, which marks the entry
        /// as opened, before the window is shown.
        /// </summary>
        private void niIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            hideTrayNotificationIcon();
            selectTabFromTrayNotificationIcon();
            showForm();
        }

        private void showHideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showHideMainForm();
        }

        /// <summary>
        /// The context menu's first item is relabelled each time it opens, reading "show" while the
        /// window is minimized and "hide" otherwise.
        /// </summary>
        private void cmToolbarIcon_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                tscmShowHide.Text = Client.Instance.Translate("show", ResourceTextType.Title);
            }
            else
            {
                tscmShowHide.Text = Client.Instance.Translate("hide", ResourceTextType.Title);
            }
        }
        #endregion Task Bar

        #region Settings / Status - menu structure

        private void tsbStatus_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part of the split button opens the same status menu as the
            // arrow.
            tsbStatus.ShowDropDown();
        }

        /// <summary>
        /// Going offline stops every background service, including the buzz tab when it exists, and
        /// disables the views that need the server.
        /// </summary>
        private void tsmOffline_Click(object sender, EventArgs e)
        {
            Client.Instance.CurrentStatus = Status.Offline;
            FeedExplorer.Instance.Stop();
            UsersOnlineChecker.Instance.Stop();
            MarkingManager.Instance.Stop();
            Ping.Instance.Stop();
            RealTimeChecker.Instance.Stop();
            if (tpBuzz != null)
            {
                tpBuzz.Stop();
            }
            setCurrentStatusUI();

            miStatusOnline.Checked = false;
            miStatusOffline.Checked = true;
            miStatusOccupied.Checked = false;
            miViewUsersLikeMe.Enabled = false;
            miViewStatistics.Enabled = false;
            miViewHistory.Enabled = false;
            miFeedsIMayBeInterestedIn.Enabled = false;
        }

        private void tsmOnline_Click(object sender, EventArgs e)
        {
            // The explorer settings are built from the stored options before the status is
            // checked, so a restart uses the current interval, day range and update-tracking flag.
            FeedExplorerSetting feedExplorerSetting = new FeedExplorerSetting();
            feedExplorerSetting.ExploreIntervalMinutes = Convert.ToInt32(Melridex.Main.Desktop.Properties.Settings.Default.FeedsUpdateInterval);
            feedExplorerSetting.ExploreLastDays = Convert.ToInt32(Melridex.Main.Desktop.Properties.Settings.Default.LoadNewItemsOfLastDays);
            feedExplorerSetting.TrackStoriesUpdates = Melridex.Main.Desktop.Properties.Settings.Default.TrackStoriesUpdates;

            // From Offline every background service is started again and the server-backed views
            // are enabled.
            if (Client.Instance.CurrentStatus == Status.Offline)
            {
                Client.Instance.CurrentStatus = Status.Online;
                FeedExplorer.Instance.Run(feedExplorerSetting);
                UsersOnlineChecker.Instance.Start();
                RealTimeChecker.Instance.Start();
                MarkingManager.Instance.Start();
                Ping.Instance.Start();
                if ((tpBuzz != null) && Settings.Default.ViewBuzz)
                {
                    // The buzz tab is refilled only when it exists and the user has it switched
                    // on.
                    tpBuzz.FillBuzzItems();
                }
                setCurrentStatusUI();

                miStatusOnline.Checked = true;
                miStatusOffline.Checked = false;
                miStatusOccupied.Checked = false;
                miViewUsersLikeMe.Enabled = true;
                miViewStatistics.Enabled = true;
                miViewHistory.Enabled = true;
                miFeedsIMayBeInterestedIn.Enabled = true;
            }
            else if (Client.Instance.CurrentStatus == Status.StatusNotVisibleToOthers)
            {
                Client.Instance.CurrentStatus = Status.Online;
                FeedExplorer.Instance.Run(feedExplorerSetting);
                setCurrentStatusUI();

                miStatusOnline.Checked = true;
                miStatusOffline.Checked = false;
                miStatusOccupied.Checked = false;
            }
        }

        /// <summary>
        /// Occupied status means connected but hidden: the server-backed views are enabled and the
        /// menu checks set before the services are changed.
        /// </summary>
        private void tsmOccupied_Click(object sender, EventArgs e)
        {
            miStatusOnline.Checked = false;
            miStatusOffline.Checked = false;
            miStatusOccupied.Checked = true;
            miViewUsersLikeMe.Enabled = true;
            miViewStatistics.Enabled = true;
            miViewHistory.Enabled = true;
            miFeedsIMayBeInterestedIn.Enabled = true;

            // From Online only the feed explorer is stopped; from Offline the other services are
            // started while the feed explorer stays off.
            if (Client.Instance.CurrentStatus == Status.Online)
            {
                FeedExplorer.Instance.Stop();
            }
            else if (Client.Instance.CurrentStatus == Status.Offline)
            {
                RealTimeChecker.Instance.Start();
                UsersOnlineChecker.Instance.Start();
                MarkingManager.Instance.Start();
                Ping.Instance.Start();
            }
            Client.Instance.CurrentStatus = Status.StatusNotVisibleToOthers;
            setCurrentStatusUI();
        }
        #endregion Settings / Status - menu structure

        #region Send changed UserStatus to the Server
        private void usersOnlineChecker_Updated(AmountEventArgs amountEventArgs)
        {
            try
            {
                // GUI Thread ist evtl. gerade beschäftigt! Deswegen nicht einfach mit Invoke arbeiten...
                ssMain.BeginInvoke(new amountDelegate(showNumberOfUsersOnline), amountEventArgs.Amount);
            }
            catch (Exception ex)
            {
                Log4.Error("showNumberOfUsersOnline failed.", ex);
            }
        }

        /// <summary>
        /// Stores the count in the label's Tag so the text can be rebuilt later, then formats it
        /// with "N" and zero decimals; with this fresh NumberFormatInfo 12345 shows as "12,345".
        /// </summary>
        private void showNumberOfUsersOnline(int numberOfUsersOnline)
        {
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalDigits = 0;

            tslUsersOnline.Tag = numberOfUsersOnline;
            tslUsersOnline.Text = string.Format(Client.Instance.Translate("tslUsersOnline", ResourceTextType.Title), numberOfUsersOnline.ToString("N", nfi));
        }

        /// <summary>
        /// Rebuilds the label text from the stored count with the current translation; it does
        /// nothing until a count has been stored as an int.
        /// </summary>
        private void showNumberOfUsersOnline()
        {
            if (tslUsersOnline.Tag is int)
            {
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                nfi.NumberDecimalDigits = 0;
                tslUsersOnline.Text = string.Format(Client.Instance.Translate("tslUsersOnline", ResourceTextType.Title), ((int)(tslUsersOnline.Tag)).ToString("N", nfi));
            }
        }
        #endregion Send changed UserStatus to the Server

        /// <summary>
        /// Only logs the unhandled exception and whether the runtime is terminating; it does not
        /// prevent termination.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                Log4.Fatal("UnhandledException. ExceptionObject: " + e.ExceptionObject.ToString());
            }
            Log4.Fatal("UnhandledException. IsTerminating: " + e.IsTerminating);
        }

        /// <summary>
        /// Reacts to single settings as they change, so saved options take effect without a
        /// restart.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AutoStartUp")
            {
                setAutostart(Settings.Default.AutoStartUp);
            }
            if (e.PropertyName == "FeedsUpdateInterval")
            {
                // Reads the explorer's current setting, changes interval and update tracking and
                // assigns it back; ExploreLastDays keeps its earlier value.
                FeedExplorerSetting feedExplorerSetting = FeedExplorer.Instance.FeedExplorerSetting;
                feedExplorerSetting.ExploreIntervalMinutes = Convert.ToInt32(Settings.Default.FeedsUpdateInterval);
                feedExplorerSetting.TrackStoriesUpdates = Settings.Default.TrackStoriesUpdates;
                FeedExplorer.Instance.FeedExplorerSetting = feedExplorerSetting;
            }
            if (e.PropertyName == "TickerOpacity" || e.PropertyName == "TickerSpeed" || e.PropertyName == "TickerTopMost")
            {
                // Ticker changes are queued on the UI thread with BeginInvoke rather than applied
                // in the event.
                this.BeginInvoke(new MethodInvoker(updateTickerSettings));
            }
        }

        /// <summary>
        /// Read last updates
        /// </summary>
        /// <param name="updatesAvailableEventArgs"></param>
        private void dynamicUpdatesAvailable(PublisherUpdatedEventArgs updatesAvailableEventArgs)
        {
            // Each update list is passed to the client only when it holds entries.
            if (updatesAvailableEventArgs.PublisherUpdate.Votes.Count > 0)
            {
                Client.Instance.UpdateVotes(updatesAvailableEventArgs.PublisherUpdate.Votes);
            }

            if (updatesAvailableEventArgs.PublisherUpdate.Ratings.Count > 0)
            {
                Client.Instance.UpdateRatings(updatesAvailableEventArgs.PublisherUpdate.Ratings);
            }

            if (updatesAvailableEventArgs.PublisherUpdate.FeedTags.Count > 0)
            {
                Client.Instance.UpdateFeedTags(updatesAvailableEventArgs.PublisherUpdate.FeedTags);
            }

            // One repaint is queued per tab page so views drawn from votes, ratings and tags show
            // the new data.
            foreach (TabPage tabPage in tcMain.TabPages)
            {
                this.BeginInvoke(new refreshUIDelegate(refreshUIControl), tabPage);
            }
        }

        /// <summary>
        /// Handles the event that a realtime update is available
        /// </summary>
        private void realTime_UpdatesAvailable(PublisherUpdatedEventArgs updatesAvailableEventArgs)
        {
            // Authorization requests are handed on one at a time before the shared items are
            // processed.
            foreach (AuthRequest authRequest in updatesAvailableEventArgs.PublisherUpdate.AuthRequests)
            {
                addAuthRequest(authRequest);
            }

            foreach (ShareItem shareItem in updatesAvailableEventArgs.PublisherUpdate.ShareItems)
            {
                // Shared feeds and shared feed items each get metadata built from their feed or
                // item; the continue ensures an item gets at most one kind.
                ShareFeed shareFeed = shareItem as ShareFeed;
                if (shareFeed != null)
                {
                    shareFeed.FeedMetadata = new FeedMetadata(shareFeed.MelridexFeed);
                    continue;
                }
                
                ShareFeedItem shareFeedItem = shareItem as ShareFeedItem;
                if (shareFeedItem != null)
                {
                    shareFeedItem.FeedItemMetadata = new FeedItemMetadata(shareFeedItem.MelridexFeedItem);
                }
            }
            // The whole list, with metadata filled in, is passed to the background worker,
            // including items that matched neither type.
            runSharedItemsWorker(updatesAvailableEventArgs.PublisherUpdate.ShareItems);
        }

        private void refreshUIControl(Control controlToRefresh)
        {
            controlToRefresh.Refresh();
        }

        /// <summary>
        /// Unless closeApplication is set, closing is cancelled and the window is minimized and
        /// hidden, so the app keeps running in the tray.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (closeApplication)
            {
                if (Settings.Default.ShowConfirmations)
                {
                    DialogResult dr = MelridexMessageBox.ShowQuestion("APP_CONFIRM_EXIT");
                    if (dr == DialogResult.Yes)
                    {
                        formClose();                        
                    }
                    else
                    {
                        // Declining the confirmation also clears closeApplication, so the next
                        // close only hides the window again.
                        e.Cancel = true;
                        closeApplication = false;
                    }
                }
                else
                {
                    formClose();
                }
            }
            else
            {
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                this.Hide();
            }
        }
		
		/// <summary>
		/// Logs out first, then hides the tray icon and saves the bounds collected by the location
		/// and resize handlers.
		/// </summary>
		private void formClose()
		{
		    Logout();
            niIcon.Visible = false;
			
            //Remember last form size
            Settings.Default.WindowLeft = lastValidFormLocation.X;
            Settings.Default.WindowTop = lastValidFormLocation.Y;
            Settings.Default.WindowWidth = lastValidFormSize.Width;
            Settings.Default.WindowHeight = lastValidFormSize.Height;
            // The window state is saved as its enum name string.
            Settings.Default.WindowState = WindowState.ToString();
            Settings.Default.Save();
		}

        /// <summary>
        /// Positions seen while minimized are skipped, so the saved location is always the last one
        /// from a visible window.
        /// </summary>
        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                lastValidFormLocation = new Point(Location.X, Location.Y);
            }
        }

        /// <summary>
        /// Sizes seen while minimized are likewise skipped, so a restart does not restore the
        /// minimized size.
        /// </summary>
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                lastValidFormSize = new Size(Size.Width, Size.Height);
            }
        }

        #region Login - functions
        private void llCreateAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The account form gets the installation guid and opens non-modal.
            CreateAccountForm caf = new CreateAccountForm();
            caf.InstallationGuid = installationGuid;
            caf.Show();
        }
        #endregion

        private void miCloseTab_Click(object sender, EventArgs e)
        {
            TabPage tp = tcMain.SelectedTab;
            CloseTabPage(tp);
        }

        /// <summary>
        /// The tab context menu opens only for tabs whose Tag is TabPageMode.Dynamic; for any other
        /// tab it is cancelled.
        /// </summary>
        private void cmTabPage_Opening(object sender, CancelEventArgs e)
        {
            if ((TabPageMode)tcMain.SelectedTab.Tag != TabPageMode.Dynamic)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Before removing the tab, the most recent earlier tab is selected from
        /// lastSelectedTabPages, skipping null entries, the tab being closed and tabs no longer in
        /// tcMain.
        /// </summary>
        public void CloseTabPage(TabPage tabPage)
        {
            try
            {
                // The loop ends only when a tab is chosen or an exception is thrown; an
                // InvalidOperationException, as from popping an empty history, falls back to the
                // Inbox tab.
                while (true)
                {
                    TabPage tp = lastSelectedTabPages.Pop();
                    if (tp != null &&
                        tp != tabPage &&
                        isTabPageVisible(tp))
                    {
                        tcMain.SelectedTab = tp;
                        break;
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                Log4.Warn("CloseTabPage InvalidOperationException.", ex);

                tcMain.SelectedTab = tpInbox;
            }

            if (tabPage != null)
            {
                // The enclosure tab hosts ActiveX controls, which are disposed before the page is
                // removed.
                if (tabPage.Name == "tpEnclosure")
                {
                    disposeComControls(tabPage);
                }
                tcMain.TabPages.Remove(tabPage);
            }
        }

        /// <summary>
        /// Walks the control tree depth first, handling each child's descendants before disposing
        /// the child itself when it is an AxHost.
        /// </summary>
        private static void disposeComControls(Control ctrl)
        {
            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                disposeComControls(ctrl.Controls[i]);

                AxHost comControl = ctrl.Controls[i] as AxHost;
                if (comControl != null)
                {
                    comControl.Dispose();
                }
                comControl = null;
            }
        }

        /// <summary>
        /// Checks membership in tcMain.TabPages rather than the Visible property, so a closed tab
        /// counts as not visible.
        /// </summary>
        private bool isTabPageVisible(TabPage tabPage)
        {
            foreach (TabPage tp in tcMain.TabPages)
            {
                if (tp == tabPage)
                    return true;
            }
            return false;
        }

        #region Filter
        /// <summary>
        /// On hover the arrow image switches to its highlighted variant, pointing down while the
        /// filter panel is hidden and up while it is shown.
        /// </summary>
        private void btnShowFilter_MouseEnter(object sender, EventArgs e)
        {
            if (!pnlFilterOptions.Visible)
            {
                btnShowFilter.Image = Melridex.Main.Desktop.Properties.Resources.down2;
            }
            else
            {
                btnShowFilter.Image = Melridex.Main.Desktop.Properties.Resources.up2;
            }
        }

        /// <summary>
        /// Leaving puts back the plain arrow, with the same direction rule as on hover.
        /// </summary>
        private void btnShowFilter_MouseLeave(object sender, EventArgs e)
        {
            if (!pnlFilterOptions.Visible)
            {
                btnShowFilter.Image = Melridex.Main.Desktop.Properties.Resources.down;
            }
            else
            {
                btnShowFilter.Image = Melridex.Main.Desktop.Properties.Resources.up;
            }
        }

        #endregion
    }
}
