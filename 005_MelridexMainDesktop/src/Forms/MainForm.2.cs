/*
 * Manages the main window's session lifecycle: translating captions, switching between the sign-in
 * panel and the signed-in user area, logging in and out, loading the account, and feeding story
 * controls into the inbox panel. Sign-in runs signIn, then Login, then an asynchronous login call
 * whose callback moves the Response to the UI thread with BeginInvoke and reports the outcome to u
 * as OperationEventArgs. internalOperationCompleted reacts to Login, InitAccount and StartUpModule
 * outcomes, loading the account after login and finishing start-up once every module in
 * startUpModules is flagged loaded. startUpModules, CurrentApplicationState and the
 * Client.Instance session fields are shared state that Login sets up and Logout resets.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Windows;

using Wpf = System.Windows;
using Drawing = System.Drawing;

using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Controls.Ticker;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Controls.Tabs;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Properties;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Main.Desktop.Utility;


#endregion

namespace Melridex.Main.Desktop.Forms
{
    public partial class MainForm : Form
    {
        #region Translate

        /// <summary>
        /// Applies the current language to every tab page. A page's tooltip key is its Name plus
        /// "Tooltip", so a page named tpInbox reads the key tpInboxTooltip. Pages derived from
        /// TabBase also translate their own contents.
        /// </summary>
        private void translateTabPages()
        {
            foreach (TabPage tabPage in tcMain.TabPages)
            {
                // When the setting is off, the existing Text is left unchanged rather than
                // cleared.
                if (Settings.Default.ShowTextOnTabs)
                    tabPage.Text = Client.Instance.Translate(tabPage.Name, ResourceTextType.Caption);

                tabPage.ToolTipText = Client.Instance.Translate(tabPage.Name + "Tooltip", ResourceTextType.Caption);

                // The as-cast yields null for plain TabPage instances, which get only the caption
                // and tooltip.
                TabBase tabBase = tabPage as TabBase;
                if (tabBase != null)
                    tabBase.Translate();
            }
        }

        /// <summary>
        /// Re-runs SetText on the item controls of each panel, and re-translates the header panels,
        /// which are looked up by control name. Tabs that may not exist yet are skipped while null.
        /// </summary>
        private void translateItems()
        {
            // The foreach casts every control to UIUserFeedItem, so the panel must hold only that
            // type; any other control throws InvalidCastException here.
            foreach (UIUserFeedItem uiFeedItem in pnlActual.Controls)
                uiFeedItem.SetText();

            foreach (UIUserFeed uiUserFeed in pnlMyFeeds.Controls)
                uiUserFeed.SetText();

            if (tpHistory != null)
            {
                TopHeaderPanel topHeader = (TopHeaderPanel)tpHistory.Controls["historyTopPnl"];
                topHeader.Title = Client.Instance.Translate("pnlHistoryTitle", ResourceTextType.Caption);
                // An empty Content stays empty, so a header whose content was cleared is not
                // refilled by a language change.
                if (topHeader.Content.Length > 0)
                    topHeader.Content = Client.Instance.Translate("pnlHistoryContent", ResourceTextType.Caption);

                foreach (UIUserFeedItem uiFeedItem in pnlHistory.Controls)
                    uiFeedItem.SetText();
            }

            if (tpHotFeeds != null)
            {
                foreach (UIFeed uiFeed in tpHotFeeds.Controls)
                    uiFeed.SetText();
            }

            if (tpInterestingFeeds != null)
            {
                foreach (UIFeed uiFeed in tpInterestingFeeds.Controls)
                    uiFeed.SetText();
            }

            if (tpRecommended != null)
            {
                foreach (UIFeedItem uiFeedItem in tpRecommended.Controls)
                    uiFeedItem.SetText();
            }

            if (tpWhoReadsThisFeed != null)
            {
                TopHeaderPanel topHeader = (TopHeaderPanel)tpWhoReadsThisFeed.Controls["pnlTopWhoReads"];
                // The caption is a format string with the selected feed's title filling its
                // placeholder.
                topHeader.Title = string.Format(Client.Instance.Translate("pnlTopWhoReads", ResourceTextType.Caption), selectedFeedTitle);
                
                foreach (UIUser uiUser in pnlWhoReadsThisFeed.Controls)
                    uiUser.SetText();
            }

            if (tpSimilarUsers != null)
            {
                TopHeaderPanel topHeader = (TopHeaderPanel)tpSimilarUsers.Controls["userTopPnl"];
                PictureBox pb = (PictureBox)topHeader.Controls["pbSimUsers"];
                topHeader.Title = Client.Instance.Translate("pnlOrderUsers", ResourceTextType.Caption);
                toolTipFilter.SetToolTip(pb, Client.Instance.Translate("TOOLTIP_VIEW_MODE", ResourceTextType.Tooltip));

                // Content follows the current view mode; any mode other than these two leaves the
                // existing Content as it is.
                if (similarUsersViewMode == SimilarUsersViewMode.ByInterest)
                    topHeader.Content = Client.Instance.Translate("miOrderUsersByVoting", ResourceTextType.Caption);
                else if (similarUsersViewMode == SimilarUsersViewMode.BySubscription)
                    topHeader.Content = Client.Instance.Translate("miOrderUsersBySubscription", ResourceTextType.Caption);

                foreach (UIUser uiUser in pnlSimilarUsers.Controls)
                    uiUser.SetText();
            }
        }

        #endregion

        #region Show/Hide Panel

        /// <summary>
        /// Switches the window into the signed-in state, undoing disableMainUI. The toolbar
        /// reappears only if the ViewToolbar setting asks for it. It then hides the progress
        /// indicator and the wait panel, re-translates the UI, and puts the Inbox tab in front with
        /// pnlActual focused.
        /// </summary>
        private void ShowUserArea()
        {
            if (Settings.Default.ViewToolbar)
            {
                tsMain.Visible = true;
            }

            tslUsersOnline.Visible = true;
            tslUnreadItems.Visible = true;

            tsbStatus.Enabled = true;
            miStatus.Enabled = true;
            setCurrentStatusUI();

            miMyProfile.Enabled = true;
            miChangePassword.Enabled = true;
            miSignOut.Enabled = true;

            miView.Enabled = true;
            miFeeds.Enabled = true;
            miUsers.Enabled = true;

            miManageBetaInvites.Enabled = true;

            tsProgress.Visible = false;

            pnlWait.Visible = false;

            translateUI();

            tcMain.BringToFront();
            tcMain.SelectedTab = tpInbox;
            pnlActual.Focus();
        }

        /// <summary>
        /// Sets the status caption, tray icon and status button image from
        /// Client.Instance.CurrentStatus, then builds the window title from the nickname.
        /// </summary>
        private void setCurrentStatusUI()
        {
            string status = string.Empty;
            if (Client.Instance.CurrentStatus == Status.Online)
            {
                status = Client.Instance.Translate("miStatusOnline", ResourceTextType.Caption);
                niIcon.Icon = Resources.mylogo;
                tsbStatus.Image = Resources.mylogo16;
            }
            else if (Client.Instance.CurrentStatus == Status.Offline)
            {
                status = Client.Instance.Translate("miStatusOffline", ResourceTextType.Caption);
                niIcon.Icon = Resources.logo16_disabled;
                tsbStatus.Image = Resources.logo16disabled;
            }
            else if (Client.Instance.CurrentStatus == Status.Occupied)
            {
                status = Client.Instance.Translate("miStatusOccupied", ResourceTextType.Caption);
                niIcon.Icon = Resources.logo16occupied1;
                tsbStatus.Image = Resources.logo16occupied;
            }

            // The title looks like "Melridex - nick (Online)". If the status matched none of the
            // three cases above, the parentheses are empty.
            if (Client.Instance.CurrentUserNickname != string.Empty)
                Text = "Melridex - " + Client.Instance.CurrentUserNickname + " (" + status + ")";
            else
                Text = "Melridex";

            // The tray icon's hover text mirrors the window title.
            niIcon.Text = Text;
        }

        /// <summary>
        /// Returns to the sign-in screen. It re-enables the button that signIn disabled and
        /// pre-fills the last saved nickname. Focus goes to the nickname box when no nickname is
        /// saved, otherwise to the password box.
        /// </summary>
        private void ShowSignInPanel()
        {
            btnSignIn.Enabled = true;

            tbSignInName.Text = Settings.Default.UserNickname;

            pnlSignIn.BringToFront();

            disableMainUI();

            if (String.IsNullOrEmpty(Settings.Default.UserNickname))
                tbSignInName.Select();
            else
                tbSignInPassword.Select();                        
        }

        /// <summary>
        /// Hides or disables every session-dependent control. It first refreshes the title and
        /// icons, so an Offline status shows before the menus go grey.
        /// </summary>
        private void disableMainUI()
        {
            setCurrentStatusUI();

            tsMain.Visible = false;
            tslUsersOnline.Visible = false;
            tslUnreadItems.Visible = false;

            tsbStatus.Enabled = false;
            miStatus.Enabled = false;

            miMyProfile.Enabled = false;
            miChangePassword.Enabled = false;
            miSignOut.Enabled = false;

            miView.Enabled = false;
            miFeeds.Enabled = false;
            miUsers.Enabled = false;

            miManageBetaInvites.Enabled = false;
        }

        #endregion

        #region Init Account

        /// <summary>
        /// Builds explorer settings from the user settings on every call, although only the two
        /// finishing paths below use them. Each failure path marshals ShowSignInPanel onto the UI
        /// thread with Invoke when called from another thread.
        /// </summary>
        private void internalOperationCompleted(OperationEventArgs eventArgs)
        {
            FeedExplorerSetting feedExplorerSetting = new FeedExplorerSetting();

            feedExplorerSetting.ExploreIntervalMinutes = Convert.ToInt32(Settings.Default.FeedsUpdateInterval);
            feedExplorerSetting.ExploreLastDays = Convert.ToInt32(Settings.Default.LoadNewItemsOfLastDays);

            feedExplorerSetting.TrackStoriesUpdates = Settings.Default.TrackStoriesUpdates;

            switch (eventArgs.InternalOperation)
            {
                case InternalOperation.Login:
                    // A successful login starts loading the account, and that load's own
                    // completion later arrives here as InitAccount.
                    if (eventArgs.Successed)
                    {
                        Log4.Info("Login completed.");

                        initAccountFromServer();
                        MarkingManager.Instance.Start();
                    }
                    else
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() => this.ShowSignInPanel()));
                        }
                        else
                        {
                            this.ShowSignInPanel();
                        }
                    }
                    break;

                case InternalOperation.InitAccount:
                    if (eventArgs.Successed)
                    {
                        Log4.Info("InitAccount completed.");

                        // With registered modules, the finishing steps are deferred to the
                        // StartUpModule case, which runs them once the last module reports
                        // success; with none, they run immediately.
                        if (startUpModules.Count > 0)
                        {
                            executeStartUpModules();
                        }
                        else
                        {
                            ShowUserArea();

                            UsersOnlineChecker.Instance.Start();
                            RealTimeChecker.Instance.Start();
                            Ping.Instance.Start();

                            CurrentApplicationState = ApplicationState.Initialized;

                            FeedExplorer.Instance.Run(feedExplorerSetting);
                        }

                        // BeginInvoke queues showTicker behind the current message, so the ticker
                        // appears in both branches after this handler returns.
                        BeginInvoke(new MethodInvoker(() => showTicker()));
                    }
                    else
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() => this.ShowSignInPanel()));
                        }
                        else
                        {
                            this.ShowSignInPanel();
                        }
                    }
                    break;

                case InternalOperation.StartUpModule:
                    if (eventArgs.Successed)
                    {
                        Log4.Info("StartUpModule completed. Module: " + eventArgs.StartUpModule);

                        // A completion for a module that was never registered is logged and thrown
                        // rather than silently added to the dictionary.
                        if (!startUpModules.ContainsKey(eventArgs.StartUpModule))
                        {
                            Log4.Error(eventArgs.StartUpModule + " is not in the list of startUpModules.");
                            throw new Exception(eventArgs.StartUpModule + " is not in the list of startUpModules.");
                        }
                        else
                        {
                            startUpModules[eventArgs.StartUpModule] = true;
                        }

                        // Each successful module runs this check, so the finishing sequence runs
                        // on the completion that flips the last false flag.
                        if (areAllStartUpModulesLoaded())
                        {
                            ShowUserArea();

                            UsersOnlineChecker.Instance.Start();
                            RealTimeChecker.Instance.Start();
                            Ping.Instance.Start();

                            CurrentApplicationState = ApplicationState.Initialized;

                            FeedExplorer.Instance.Run(feedExplorerSetting);
                        }
                    }
                    else
                    {
                        // A failed module only logs; its flag stays false.
                        Log4.Error("StartUpModule could not be started: " + eventArgs.StartUpModule);
                    }
                    break;

                default:
                    Log4.Fatal("Unknown Operation completed.");
                    break;
            }
        }

        /// <summary>
        /// Returns true only when no module is flagged false, which includes an empty dictionary.
        /// </summary>
        private bool areAllStartUpModulesLoaded()
        {
            foreach (KeyValuePair<StartUpModule, bool> kvp in startUpModules)
            {
                if (!kvp.Value)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps the same module keys but resets every flag to false. It does this by building a
        /// replacement dictionary, so the dictionary being enumerated is never written during the
        /// loop.
        /// </summary>
        private void markAllStartUpModulesAsUnloaded()
        {
            Dictionary<StartUpModule, bool> tempStartUpModules = new Dictionary<StartUpModule, bool>();

            foreach (KeyValuePair<StartUpModule, bool> kvp in startUpModules)
            {
                tempStartUpModules.Add(kvp.Key, false);
            }

            startUpModules = tempStartUpModules;
        }

        /// <summary>
        /// Starts every module still flagged false; modules already loaded are skipped, so a
        /// repeated call only starts the pending ones.
        /// </summary>
        private void executeStartUpModules()
        {
            // The loop runs over a copy, so startUpModules itself can change while the loop runs
            // without invalidating the enumerator.
            Dictionary<StartUpModule, bool> tempStartUpModules = new Dictionary<StartUpModule, bool>(startUpModules);

            foreach (KeyValuePair<StartUpModule, bool> kvp in tempStartUpModules)
            {
                if (kvp.Value)
                    continue;

                switch (kvp.Key)
                {
                    case StartUpModule.History:
                        initHistory(true);
                        break;
                    case StartUpModule.Statistics:
                        initStatistics(true);
                        break;
                    case StartUpModule.SimilarUsers:
                        initSimilarInterests(true);
                        break;
                    case StartUpModule.FeedsUserMayBeInterestedIn:
                        initFeedsIMayBeInterestedIn(true);
                        break;
                    case StartUpModule.Buzz:
                        initBuzz(true);
                        break;
                    default:
                        Log4.Warn("Failed to start unknown StartUpModule. " + kvp.Key);
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the ticker is enabled. Otherwise it shows the ticker with new and
        /// previously unread topics, using the saved position, width and display options.
        /// </summary>
        private void showTicker()
        {
            if (Settings.Default.TickerVisible)
            {
                TickerSettings tickerSetting = new TickerSettings();
                tickerSetting.TopicTypes.Add(Melridex.Controls.Ticker.TopicType.NewUnreadTopic);
                tickerSetting.TopicTypes.Add(Melridex.Controls.Ticker.TopicType.PreviouslyUnreadTopic);

                tickerSetting.Left = Settings.Default.TickerLeft;
                tickerSetting.Top = Settings.Default.TickerTop;
                tickerSetting.Width = Settings.Default.TickerWidth;
                tickerSetting.Opacity = (double)(Settings.Default.TickerOpacity / 100);
                // Speed is stored as a percentage; a saved value of 150 gives 150 / 100 = 1.5 as
                // the speed ratio.
                tickerSetting.SpeedRatio = (double)(Settings.Default.TickerSpeed / (decimal)100);
                tickerSetting.TopMost = Settings.Default.TickerTopMost;

                Melridex.Controls.Ticker.TickerController.Instance.Show(tickerSetting, tickerTranslation);
            }
        }

        /// <summary>
        /// Pushes only opacity, speed and top-most to the running ticker; position and width are
        /// not part of this update.
        /// </summary>
        private void updateTickerSettings()
        {
            TickerSettings tickerSetting = new TickerSettings();

            tickerSetting.Opacity = (double)(Settings.Default.TickerOpacity / 100);
            tickerSetting.SpeedRatio = (double)(Settings.Default.TickerSpeed / (decimal)100);
            tickerSetting.TopMost = Settings.Default.TickerTopMost;

            Melridex.Controls.Ticker.TickerController.Instance.UpdateSetting(tickerSetting);
        }

        #endregion

        #region Login

        /// <summary>
        /// Starts an asynchronous sign-in, but only from the Offline status; calls made while
        /// online or occupied are ignored. The state becomes Initializing and the start-up modules
        /// are registered before the request goes out.
        /// </summary>
        public void Login(string nickName, string password)
        {
            if (Client.Instance.CurrentStatus == Status.Offline)
            {
                CurrentApplicationState = ApplicationState.Initializing;

                initStartUpModules();

                // Control.Invoke shows the wait panel from any thread, and runs it directly when
                // already on the UI thread.
                pnlWait.Invoke(new MethodInvoker(showWaitPanelAsync));

                Client.Instance.Login();
                Client.Instance.CurrentUserNickname = nickName;
                Client.Instance.CurrentUserPassword = password;

                string clientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                loginService.Login(nickName, password, installationGuid, ClientType.FeedDotNet, clientVersion, new AsyncCallback(loginCompleted));
            }
        }

        /// <summary>
        /// Runs on the service callback thread. The cast needs ar.AsyncState to be the
        /// LoginServiceClient. The Response is handed to the UI thread through BeginInvoke. On any
        /// exception it clears the session state and stored credentials and shows the sign-in
        /// panel.
        /// </summary>
        private void loginCompleted(IAsyncResult ar)
        {
            try
            {
                LoginServiceClient client = (LoginServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(client.State);
                Response resp = client.EndLogin(ar);
                BeginInvoke(new ServiceExecutionCompletedDelegate(loginCompleted), resp);
            }
            catch (Exception e)
            {
                Log4.Error("Login failed.", e);

                CurrentApplicationState = ApplicationState.None;

                Client.Instance.CurrentUserNickname = string.Empty;
                Client.Instance.CurrentUserPassword = string.Empty;

                Invoke(new MethodInvoker(() => ShowSignInPanel()));
            }
        }

		/// <summary>
		/// Handles the login Response on the UI thread. Success stores the session, sets the
		/// status, saves the credentials and reports Login success. An error response shows the
		/// errors and returns to sign-in only if no session exists yet. A null response or an
		/// exception reports Login failure.
		/// </summary>
		private void loginCompleted(Response resp)
		{
			try
			{
				if (resp != null)
				{
					if (!resp.ContainsError)
					{
						Client.Instance.SessionGuid = resp.SessionGuid;
						NotifyService.Instance.Init(resp.SessionGuid);

						userMovedLocation = ((StatusDocument)resp.Document).Status;

						// setOccupiedAfterLogin is used once: it is cleared here, so later logins
						// default to Online.
						if (setOccupiedAfterLogin)
						{
							Client.Instance.CurrentStatus = Status.Occupied;
							setOccupiedAfterLogin = false;

							// The three status menu items are kept mutually exclusive; exactly one
							// ends up checked.
							miStatusOnline.Checked = false;
							miStatusOccupied.Checked = true;
						}
						else
						{
							Client.Instance.CurrentStatus = Status.Online;

							miStatusOnline.Checked = true;
							miStatusOccupied.Checked = false;
						}

						miStatusOffline.Checked = false;
						setCurrentStatusUI();

						SaveUser(Client.Instance.CurrentUserNickname, Client.Instance.CurrentUserPassword);

						u.Invoke(new OperationEventArgs(InternalOperation.Login, true));
					}
					else
					{
						MelridexMessageBox.ShowErrors(resp.Errors);

						// When a session already exists, the current UI stays in place and only
						// the errors are shown.
						if (Client.Instance.SessionGuid == Guid.Empty)
						{
							if (InvokeRequired)
							{
								Invoke(new MethodInvoker(() => this.ShowSignInPanel()));
							}
							else
							{
								this.ShowSignInPanel();
							}

						}
					}
				}
				else
				{
					MelridexMessageBox.ShowError("SYSTEM_UNKNOWN_ERROR");
					u.Invoke(new OperationEventArgs(InternalOperation.Login, false));
				}
			}
			catch (FaultException<System.ServiceModel.ExceptionDetail> ex)
			{
				Log4.Error("USER_CONNECTION_FAILED", ex);
				MelridexMessageBox.ShowError("USER_CONNECTION_FAILED");
				u.Invoke(new OperationEventArgs(InternalOperation.Login, false));
			}
			catch (Exception ex)
			{
				// The sign-in panel is shown only when an inner exception exists. A WebException
				// or SoapException also gets a specific message; other inner exception types get
				// none.
				if (ex.InnerException != null)
				{
					if (ex.InnerException is System.Net.WebException)
					{
						MelridexMessageBox.ShowError("USER_CONNECTION_FAILED");
					}
					else if (ex.InnerException is SoapException)
					{
						MelridexMessageBox.ShowError("USER_SERVER_WRONG_VERSION");
					}
					if (InvokeRequired)
					{
						Invoke(new MethodInvoker(() => this.ShowSignInPanel()));
					}
					else
					{
						this.ShowSignInPanel();
					}
				}
				u.Invoke(new OperationEventArgs(InternalOperation.Login, false));
				Log4.Error("Service_LoginCompleted: ", ex);
			}
			finally
			{
				// The progress indicator is hidden on every path, including after an exception.
				tsProgress.Visible = false;
			}
		}

        /// <summary>
        /// Makes the wait panel visible and raises it above the sign-in and main panels.
        /// </summary>
        private void showWaitPanelAsync()
        {
            pnlWait.Visible = true;
            pnlWait.BringToFront();
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            signIn();
        }

        private void tbSignInPassword_KeyUp(object sender, KeyEventArgs e)
        {
			// KeyData includes modifier flags, so only a plain Enter submits; Shift+Enter or
			// Ctrl+Enter does not.
			if (e.KeyData == Keys.Enter)
			{
				e.Handled = true;
				signIn();
			}
        }

        private void signIn()
        {
            // Disabling the button keeps a second click from starting another Login while one is
            // pending; ShowSignInPanel re-enables it.
            btnSignIn.Enabled = false;

            // The current settings are persisted before the login request is made.
            Settings.Default.Save();

            Login(tbSignInName.Text, tbSignInPassword.Text);
        }

        #endregion

        #region Logout

        /// <summary>
        /// Hides the ticker whenever it is enabled, but ends the session only from Online or
        /// Occupied. In that case it stops the background workers that are running, resets the
        /// selection and panel state, removes dynamic tabs, and then tells the server
        /// asynchronously.
        /// </summary>
        public void Logout()
        {
            if (Settings.Default.TickerVisible)
                Melridex.Controls.Ticker.TickerController.Instance.Hide();

            if (Client.Instance.CurrentStatus == Status.Online || Client.Instance.CurrentStatus == Status.Occupied)
            {
                // The session id is read before Client.Instance.Logout, so the server logout call
                // below receives the session that was active.
                Guid sessionGuidBeforeReset = Client.Instance.SessionGuid;

                if (MarkingManager.Instance.Running)
                    MarkingManager.Instance.Stop();

                if (FeedExplorer.Instance.Running)
                    FeedExplorer.Instance.Stop();

                if (Ping.Instance.Running)
                    Ping.Instance.Stop();

                if (UsersOnlineChecker.Instance.Running)
                    UsersOnlineChecker.Instance.Stop();

                if (UpdateChecker.Instance.Running)
                    UpdateChecker.Instance.Stop();

                if (RealTimeChecker.Instance.Running)
                    RealTimeChecker.Instance.Stop();

                if (tpBuzz != null)
                    tpBuzz.Stop();

                NotifyService.Instance.Quit();
                Client.Instance.Logout();

                miStatusOnline.Checked = false;
                miStatusOffline.Checked = true;
                miStatusOccupied.Checked = false;

                setCurrentStatusUI();

                // Resetting the flags lets the next login's initialisation run every module again.
                markAllStartUpModulesAsUnloaded();

                tslUsersOnline.Visible = false;
                tslUnreadItems.Visible = false;

                selectedCategory = null;
                selectedFeedItem = null;

                lastSelectedUIFeedItemResortTemp = null;

                selectedFeedTitle = string.Empty;
                lastSelectedFilterOnFeeds = -1;

                pnlActual.Controls.Clear();
                pnlMyFeeds.Controls.Clear();

                txtSearch.Clear();

                pnlFilterOptions.Visible = false;

                categoryTree.Visible = false;

                feedExplorerMadeFirstLoop = false;

                tcMain.SelectedTab = tpInbox;
                // Iterating an ArrayList copy allows pages to be removed from tcMain.TabPages
                // inside the loop. Every page's Tag must hold a TabPageMode, since a null or
                // different Tag fails the unboxing cast.
                foreach (TabPage tabPage in new System.Collections.ArrayList(tcMain.TabPages))
                {
                    if ((TabPageMode)tabPage.Tag == TabPageMode.Dynamic)
                    {
                        tcMain.TabPages.Remove(tabPage);
                    }
                }

                try
                {
                    // A failure to send the logout request is only logged; the local session is
                    // already torn down.
                    loginService.Logout(sessionGuidBeforeReset, new AsyncCallback(logoutCompleted));
                }
                catch (Exception e)
                {
                    Log4.Error("Couldn't logout. ", e);
                }
            }
        }

        /// <summary>
        /// Only writes a log entry; it does not call an End method on the service.
        /// </summary>
        private void logoutCompleted(IAsyncResult ar)
        {
            Log4.Info("Logged out successfully.");
        }

        #endregion

        #region Init

        //Initialize account (server).
        private void initAccountFromServer()
        {
            //Load all unread News-Entries of the past x days. 
            Period period = new Period(DateTime.UtcNow.AddDays((double)Settings.Default.LoadNewItemsOfLastDays * -1), DateTime.MaxValue);

            // The period runs from LoadNewItemsOfLastDays days before the current UTC time to
            // DateTime.MaxValue. A setting of 7 therefore asks for everything from one week ago
            // onward.
            InitForm initForm = new InitForm(period);

            mainService.Execute(MethodNames.ACCOUNT_INIT, initForm, new AsyncCallback(initAccountFromServerCompleted));
        }

        /// <summary>
        /// Runs on the service callback thread. It casts AsyncState to MainServiceClient and
        /// forwards the Response to the UI thread. Any exception resets the application state and
        /// reports InitAccount failure to u.
        /// </summary>
        private void initAccountFromServerCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient client = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(client.State);
                Response resp = client.EndExecute(ar);
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(initAccountFromServerCompleted), resp);
            }
            catch (Exception e)
            {
                Log4.Error("InitAccountFromServer failed.", e);

                CurrentApplicationState = ApplicationState.None;

                u.Invoke(new OperationEventArgs(InternalOperation.InitAccount, false));
                return;
            }
        }

        /// <summary>
        /// Builds the client's category, feed, read and vote data from the server document. It then
        /// fills the friends list and the My Feeds panel and replaces the inbox with all stories
        /// before reporting InitAccount success.
        /// </summary>
        private void initAccountFromServerCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                InitDocument initDoc = (InitDocument)resp.Document;
                
                Client.Instance.BuildInitTree(initDoc.Categories, initDoc.UserFeeds, initDoc.ReadUserFeedItems, initDoc.VotedUserFeedItems);
                Client.Instance.SetBaseUserPicturePath(initDoc.BaseUserPicturePath);
                tpFriends.FillFriends(initDoc.Friends);
                
                fillMyFeedsPanel(Client.Instance.MainUserCategory);
                List<UserFeedItem> userFeedItems = Client.Instance.GetAllUserFeedItems();
                // The unread stories loaded at sign-in reach the ticker, as the explorer's new ones do;
                // before addUserFeedItems, which sorts the list in place.
                foreach (UserFeedItem item in userFeedItems)
                {
                    if (!item.Read)
                        Melridex.Controls.Ticker.TickerController.Instance.AddUnreadStory(item);
                }
                addUserFeedItems(userFeedItems, true);

                u.Invoke(new OperationEventArgs(InternalOperation.InitAccount, true));
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
                u.Invoke(new OperationEventArgs(InternalOperation.InitAccount, false));
            }
        }

        //Initialize account (disk).
        private void initAccountFromDisk()
        {
            // Restores the account from saved local state and falls back to the server when
            // nothing was saved. Votes are passed as null, and unlike the server path no stories
            // are sent to the ticker.
            PersistState persistState = StateMaintainer.Instance.LoadState();

            if (persistState != null)
            {
                Client.Instance.BuildInitTree(persistState.Categories, persistState.UserFeeds, persistState.ReadUserFeedItems, null);

                fillMyFeedsPanel(Client.Instance.MainUserCategory);

                addUserFeedItems(persistState.UserFeedItems, true);

                u.Invoke(new OperationEventArgs(InternalOperation.InitAccount, true));
            }
            else
            {
                initAccountFromServer();
            }
        }

        /// <summary>
        /// Appends newly found stories to the inbox without clearing it, queues them for
        /// notification, and sends every one of them to the ticker.
        /// </summary>
        private void feedsUpdatesAvailable(FeedExplorerEventArgs feedExplorerEventArgs)
        {
            pnlActual.BeginInvoke(new actionUserFeedItemsDelegate(addUserFeedItems), feedExplorerEventArgs.UserFeedItems, false);

            // userFeedItemsToNotify is shared, so additions are made under padlock.
            lock (padlock)
            {
                userFeedItemsToNotify.AddRange(feedExplorerEventArgs.UserFeedItems);
            }
            List<UserFeedItem> userFeedItemsForTicker = new List<UserFeedItem>(feedExplorerEventArgs.UserFeedItems);
            foreach (UserFeedItem item in userFeedItemsForTicker)
            {
                Melridex.Controls.Ticker.TickerController.Instance.AddUnreadStory(item);
            }            
        }

        /// <summary>
        /// Adds story controls to pnlActual, optionally clearing it first. Sort reorders the
        /// caller's list in place, using the items' own comparison.
        /// </summary>
        private void addUserFeedItems(List<UserFeedItem> userFeedItems, bool clearFirst)
        {
            if (!pnlActual.InvokeRequired)
            {
                pnlActual.SuspendLayout();

                if (clearFirst)
                    pnlActual.Controls.Clear();

                userFeedItems.Sort();

                //Insert in descending order so the recent items are on top of the List
                for (int i = userFeedItems.Count - 1; i >= 0; i--)
                {
                    addFeedItemUI(userFeedItems[i]);
                }

                pnlActual.ResumeLayout(true);
            }
            else
            {
                // Called off the UI thread, the method re-queues itself onto pnlActual's thread
                // and returns.
                pnlActual.BeginInvoke(new actionUserFeedItemsDelegate(addUserFeedItems), userFeedItems, clearFirst);
            }

            // This runs in both branches. Off the UI thread, the count is therefore refreshed once
            // before the queued items are added and again when the queued call runs.
            updateUnreadFeedItemsCount();
        }

        #endregion

        #region Resort Selected Story Helper

        /// <summary>
        /// Remembers the open story control in pnlActual. If several are open, the last one in
        /// control order wins; if none is open, the field stays null.
        /// </summary>
        private void persistSelectedUIFeedItem()
        {
            lastSelectedUIFeedItemResortTemp = null;

            foreach (UIUserFeedItem tempUiFeedItem in pnlActual.Controls)
            {
                if (tempUiFeedItem.IsOpen)
                {
                    lastSelectedUIFeedItemResortTemp = tempUiFeedItem;
                }
            }
        }

        /// <summary>
        /// Reopens the remembered story only if that same control instance is still in pnlActual. A
        /// control that was re-created for the same story does not match the reference comparison.
        /// </summary>
        private void restoreSelectedUIFeedItem()
        {
            if (lastSelectedUIFeedItemResortTemp != null)
            {
                foreach (UIUserFeedItem tempUiFeedItem in pnlActual.Controls)
                {
                    if (object.ReferenceEquals(tempUiFeedItem, lastSelectedUIFeedItemResortTemp))
                    {
                        tempUiFeedItem.Open();
                    }
                }
            }
        }

        #endregion
    }
}
