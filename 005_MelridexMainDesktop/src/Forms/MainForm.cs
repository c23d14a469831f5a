/*
 * Runs the main window of a desktop feed-reader client, from first start-up through sign-in and
 * language changes. The constructor upgrades or seeds persisted settings, picks the UI culture and
 * translates the controls; setCultures must run before translateUI, because it sets the language
 * that every Translate lookup uses. MainForm_Load then subscribes to events raised by shared
 * singletons (update, real-time, feed, online-user and notify services and the ticker), places the
 * window, and either signs in with stored credentials or shows the sign-in panel. A global hot key
 * registered against the form's handle arrives in WndProc and toggles the window. Menus and
 * toolbar buttons are translated by walking their item collections and looking up each control's
 * Name as the resource key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Melridex.ClientLib;
using Melridex.ClientLib.Checkers;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Controls;
using Melridex.Controls.Ticker;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Controls.Tabs;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;
using FeedDotNet.Common;

namespace Melridex.Main.Desktop.Forms
{
    [DebuggerDisplay("MainForm")]
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 hot-key registration. MainForm_Load binds it to this form's Handle, so the hot-key
        /// message is posted to this window and handled in WndProc.
        /// </summary>
        [DllImport("user32.dll")]
        static public extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vlc);
        [DllImport("user32.dll")]
        static public extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Set at the end of MainForm_Load from the form's position and size once the window has
        /// been placed.
        /// </summary>
        private Point lastValidFormLocation = new Point();
        private Size lastValidFormSize = new Size();

        private bool userMovedLocation = false;

        //tray item flashing
        bool trayblinkState = false;

        /// <summary>
        /// LinkDemand requires the immediate caller to hold unmanaged-code permission, matching the
        /// native interop this form uses.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // 0x0312 is the Windows hot-key message; any hot key registered on this handle toggles
            // the window, and the message still goes on to base.WndProc so default handling is
            // kept.
            if (m.Msg == 0x0312)
            {
                showHideMainForm();
            }
            base.WndProc(ref m);
        }

        MelridexCategory selectedCategory = null;

        private int lastSelectedFilterOnFeeds = -1;
        private bool closeApplication = false;
        MelridexFeedItem selectedFeedItem = null;
        MelridexFeed selectedFeed = null;
        string selectedFeedTitle = string.Empty;
        Stack<TabPage> lastSelectedTabPages = new Stack<TabPage>();
        private UIUserFeedItem lastSelectedUIFeedItemResortTemp = null;

        private CheckForUpdatesForm checkForUpdatesForm = null;

        BackgroundWorker bwSharedItems = new BackgroundWorker();

        List<UserFeedItem> userFeedItemsToNotify = new List<UserFeedItem>();

        private bool autoCheckForUpdatesActive = false;
        private bool setOccupiedAfterLogin = false;

        private bool feedExplorerMadeFirstLoop = false;

        /// <summary>
        /// Starts in SignIn; the form begins with the sign-in or auto-login path in MainForm_Load.
        /// </summary>
        public ApplicationState CurrentApplicationState = ApplicationState.SignIn;

        /// <summary>
        /// Rebuilt by initStartUpModules with one entry per optional view enabled in settings, each
        /// added with the value false.
        /// </summary>
        Dictionary<StartUpModule, bool> startUpModules = new Dictionary<StartUpModule, bool>();

        /// <summary>
        /// Filled with translated ticker texts by translateTicker and passed to TickerController
        /// after each translation.
        /// </summary>
        TickerTranslation tickerTranslation=new TickerTranslation();

        internal event OperationCompletedDelegate OperationCompleted;
        private OperationCompletedDelegate u { get { return OperationCompleted; } }

        /// <summary>
        /// Readonly and assigned only in the constructor: either a new Guid on first install or the
        /// Guid stored in settings on every later start.
        /// </summary>
        private readonly Guid installationGuid;

        /// <summary>
        /// Static, so it is shared by every MainForm instance and replaced each time MainForm_Load
        /// runs.
        /// </summary>
        static private MainService mainService;

        private MyFriendsTabPage tpFriends;

        Panel pnlHistory = new Panel();
        private TabPage tpHistory;

        private StatisticsTabPage tpStatistics;
        private BuzzTabPage tpBuzz;

        // Panels Similar Users tab
        private Panel pnlSimilarUsers = new Panel();
        private TabPage tpSimilarUsers;

        private TabPage tpInterestingFeeds;
        private TabPage tpRecommended;
        private TabPage tpHotFeeds;
        private TabPage tpWhoReadsThisFeed;
        private TabPage tpEnclosure;
        private SimilarUsersViewMode similarUsersViewMode;
        Panel pnlWhoReadsThisFeed = new Panel();
        Panel pnlEnclosure = new Panel();

        LoginService loginService;

        private IContainer components;
        private ImageList ilTabs;
        private TabControl tcMain;
        private TabPage tpInbox;
        private TabPage tpMy;
        private MenuStrip msMain;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miFeeds;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miHelp;
        private ToolStripMenuItem miStatus;
        private ToolStripMenuItem miMyProfile;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miClose;
        private ToolStripMenuItem miViewToolbar;
        private ToolStripMenuItem miViewStatusbar;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miTextToolbar;
        private ToolStripMenuItem miTextTabs;
        private ToolStripMenuItem miAddFeed;
        private ToolStripMenuItem miLanguage;
        private ToolStripMenuItem miOptions;
        private ToolStripMenuItem miHelpOpen;
        private ToolStripMenuItem miFaq;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem miCheckUpdate;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem miAbout;
        private ToolStripMenuItem miLEnglish;
        private ToolStripMenuItem miLGerman;
        private ToolStripMenuItem miLRussian;
        private ToolStripMenuItem miStatusOnline;
        private ToolStripMenuItem miStatusOffline;
        private ToolStrip tsMain;
        private ToolStripButton tsbAddFeed;
        private ToolStripButton tsbRecommended;
        private ToolStripSeparator toolStripSeparator5;
        private StatusStrip ssMain;
        private ToolStripSplitButton tsbStatus;
        private ToolStripMenuItem tsmOnline;
        private ToolStripMenuItem tsmOffline;
        private ToolStripStatusLabel tslUsersOnline;
        private PictureBox pictureBox1;
        private Label lblSignInTitle;
        private EnterTextBox tbSignInPassword;
        private Label lblPassword;
        private EnterTextBox tbSignInName;
        private Label lblUserName;
        private LinkLabel llCreateAccount;
        private LinkLabel llForgotPassword;
        private Button btnSignIn;
        private CheckBox cbAutoStartUp;
        private CheckBox cbAutoSignIn;
        private ToolStripMenuItem miSignOut;
        private ToolStripSeparator toolStripSeparator6;
        private ImageList imageList1;
        private PictureBox pictureBox2;
        private Panel panel1;
        private Label lblWaitText;
        private NotifyIcon niIcon;
        private ContextMenuStrip cmToolbarIcon;
        private ToolStripMenuItem tscmClose;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tscmShowHide;
        private ToolStripSeparator toolStripSeparator8;
        private CategoryTree categoryTree;
        private Panel pnlMyFeeds;
        private ToolStripMenuItem tscmOptions;
        private Panel pnlActual;
        private FlowLayoutPanel flpExtendedSearch;
        private Label lblFilterText;
        private LinkLabel llStartExtendedSearch;
        private Label lblTill;
        private Label lblFrom;
        private DateTimePicker dtpTill;
        private DateTimePicker dtpFrom;
        private EnterTextBox txtSearch;
        private System.Windows.Forms.Timer filterSearchTimer;
        private System.Windows.Forms.Timer filterChangeDateTimer;
        private System.Windows.Forms.SaveFileDialog svdExportOpml;
        private ToolStripMenuItem oPMLToolStripMenuItem;
        private ToolStripMenuItem miImportOpml;
        private ToolStripMenuItem miExportOpml;
        private ToolStripMenuItem miChangePassword;
        private ToolStripMenuItem themeToolStripMenuItem;
        private ToolStripMenuItem defaultToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem darkGlassToolStripMenuItem;
        private ToolStripMenuItem web20ToolStripMenuItem;
        private CheckBox cbShowFeedItemsMarkedAsRead;
        private ContextMenuStrip cmTabPage;
        private ToolStripMenuItem miCloseTab;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem miHotFeedsWithCertainTags;
        private ToolStripMenuItem miRecommended;
        private ToolStripSeparator toolStripSeparator11;
        private Label lblPleaseWait;
        private Panel pnlFilterOptions;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem miViewHistory;
        private ToolStripMenuItem miViewStatistics;
        private PictureBox btnShowFilter;
        private ToolTip toolTipFilter;
        private PictureBox pictureBox3;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem miFeedsIMayBeInterestedIn;
        private ToolStripMenuItem miViewUsersLikeMe;
        private ToolStripButton tsbHotFeedsWithCertainTags;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem miLFrench;
        private ContextMenuStrip cmUsersOrder;
        private ToolStripMenuItem miOrderUsersByVoting;
        private ToolStripMenuItem miOrderUsersBySubscription;
        private TopHeaderPanel pnlSelectedCategory;
        private Splitter splitter1;
        private TopHeaderPanel pnlFilter;
        private Panel pnlSpl;
        private ToolStripButton tsbWhoReadsThisFeed;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem miWhoReadsThisFeed;
        private ToolStripMenuItem miStatusOccupied;
        private ToolStripMenuItem tsmOccupied;
        private PictureBox btnFilterOnFeeds;
        private ContextMenuStrip cmFilterOnFeeds;
        private GradientPanel pnlSignIn;
        public ToolStripProgressBar tsProgress;
        private GradientPanel pnlWait;
        private ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.Timer timerNotify;
        private ToolStripStatusLabel tslUnreadItems;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem miMarkAllAsRead;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem miViewSortByRating;
        private ToolStripMenuItem miViewSortByDate;
        private Panel pnlFilterOnFeedsInfo;
        private Label lblFilterOnFeedInfo;
        private ToolStripMenuItem miManageBetaInvites;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem miViewBuzz;
        private ToolStripMenuItem miUsers;
        private ToolStripMenuItem miSearchUsers;
        private ToolStripButton tsbAddUser;
        private System.Windows.Forms.Timer timerBlinkTray;
        private ToolStripMenuItem miTipsTricks;

        #region Log4

        /// <summary>
        /// One static logger per class, named after the declaring type found through reflection.
        /// </summary>
        private static readonly log4net.ILog Log4 =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Order matters here: settings are upgraded and the installation Guid is fixed first, then
        /// InitializeComponent creates the controls, setCultures picks the language, and only then
        /// can translateUI write translated text into those controls.
        /// </summary>
        public MainForm()
        {
            if (Log4.IsInfoEnabled) Log4.Info("Melridex started");

            // Registered before the rest of start-up runs, so exceptions thrown later in
            // construction or loading reach the handler.
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // When Windows logs off or shuts down, formClose runs so the application can close
            // while the session ends.
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            // Settings.Upgrade copies values saved by an earlier application version into the
            // current settings; clearing CallUpgrade and saving stops the copy from repeating on
            // later starts.
            if (Melridex.Main.Desktop.Properties.Settings.Default.CallUpgrade)
            {
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
                Settings.Default.Save();

                if (Log4.IsInfoEnabled) Log4.Info("New version detected. Settings upgraded.");
            }

            // On the first run a new Guid is created and saved, autostart is switched on, and
            // FirstInstall is cleared, so later starts take the else branch and reuse the stored
            // Guid.
            if (Settings.Default.FirstInstall)
            {
                installationGuid = System.Guid.NewGuid();
                Settings.Default.InstallationGuid = installationGuid;
                Settings.Default.FirstInstall = false;
                Settings.Default.Save();

                setAutostart(true);
                if (Log4.IsInfoEnabled) Log4.Info("First Melridex Installation.");
            }
            else
            {
                installationGuid = Settings.Default.InstallationGuid;
            }

            // Painting everything in WM_PAINT into an off-screen buffer reduces flicker when the
            // form redraws.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            this.InitializeComponent();

            setCultures();
            reLoadSettings();

            translateUI();
        }

        /// <summary>
        /// Runs formClose when the session ends, the same close path used elsewhere, so the form is
        /// not left open during logoff.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            formClose();
        }

        /// <summary>
        /// Load runs after the handle exists, which RegisterHotKey needs. Event wiring and services
        /// come first, and the sign-in decision comes last, after the window has been placed and
        /// the main UI disabled.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Settings.Default.PropertyChanged +=
                new System.ComponentModel.PropertyChangedEventHandler(Default_PropertyChanged);

            // Modifier value 6 is Control (2) plus Shift (4), so the hot key is Ctrl+Shift+M. The
            // id is the type's hash code, and the message is delivered to this form's WndProc.
            RegisterHotKey(Handle, GetType().GetHashCode(), 6, (int)Keys.M);

            // Routes OperationCompleted raised by this form to internalOperationCompleted.
            OperationCompleted += internalOperationCompleted;

            // Both order choices share one click handler, which must tell them apart by sender.
            miOrderUsersByVoting.Click += new EventHandler(miOrderUsers_Clicked);
            miOrderUsersBySubscription.Click += new EventHandler(miOrderUsers_Clicked);

            // Subscriptions to process-wide singletons; their events are handled by the methods
            // named here.
            UpdateChecker.Instance.UpdatesAvailable += new UpdatesAvailableEventHandler(dynamicUpdatesAvailable);
            RealTimeChecker.Instance.UpdatesAvailable += new UpdatesAvailableEventHandler(realTime_UpdatesAvailable);
            FeedExplorer.Instance.UpdatesAvailable += new UpdatesAvailableDelegate(feedsUpdatesAvailable);
            FeedExplorer.Instance.VotedUpdatesAvailable += new UpdatesAvailableDelegate(feedsVotedUpdatesAvailable);
            FeedExplorer.Instance.LoopCompleted += new FeedExplorer.LoopCompletedDelegate(feedExplorer_LoopCompleted);
            UsersOnlineChecker.Instance.NumberOfUsersOnlineUpdated += new UsersOnlineChecker.UsersOnlineUpdatedEventHandler(usersOnlineChecker_Updated);

            // A ticker link opens the first web URI of the clicked feed item in the browser.
            TickerController.Instance.LinkClicked +=
                new TickerDelegate(
                    delegate(TickerEventArgs ea)
                    {
                        Starter.OpenUriInBrowser(ea.ClickedUserFeedItem.WebUris[0].Uri);
                    }
                    );

            // Saves the ticker's position and width when it closes, so its placement is remembered
            // between runs.
            TickerController.Instance.TickerClosing +=
                new TickerDelegate(
                    delegate(TickerEventArgs ea)
                    {
                        Settings.Default.TickerLeft = ea.TickerLeft;
                        Settings.Default.TickerTop = ea.TickerTop;
                        Settings.Default.TickerWidth = ea.TickerWidth;
                        Settings.Default.Save();
                    }
                    );

            // Both services are created before Login or ShowSignInPanel is reached further down.
            loginService = new LoginService();
            mainService = new MainService();

            // Work and completion handlers for shared items are attached once here, before the
            // worker is started anywhere.
            bwSharedItems.DoWork += new DoWorkEventHandler(bwSharedItems_DoWork);
            bwSharedItems.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSharedItems_RunWorkerCompleted);

            NotifyService.Instance.RequestedAuthentication += new NotifyDelegate(notifyService_RequestedAuthentication);
            NotifyService.Instance.GrantedDeniedAuthentication +=new NotifyDelegate(Instance_GrantedDeniedAuthentication);
            NotifyService.Instance.ItemsShared += new NotifyDelegate(notifyService_ItemsShared);

            // The flag is set before checkUpdate is called, so it is already true while that check
            // runs.
            if (Settings.Default.AutoCheckForUpdates)
            {
                autoCheckForUpdatesActive = true;
                checkUpdate();
            }

            // Top and Left of -1 mean no saved position. The form then goes to the bottom-right of
            // the primary working area with a 3-pixel margin; for example, a width of 1920 and a
            // form 400 wide give Left = 1920 - 400 - 3 = 1517.
            if (Settings.Default.WindowTop == -1 && Settings.Default.WindowLeft == -1)
            {
                //in bottom right corner
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                //aside with small border
                this.Left = workingArea.Width - this.Width-3;
                //under with small border
                this.Top = workingArea.Height - this.Height-3;
            }
            else
            {
                // Restores the saved bounds, including size, which the default placement leaves
                // unchanged.
                this.Left = Settings.Default.WindowLeft;
                this.Top = Settings.Default.WindowTop;
                this.Width = Settings.Default.WindowWidth;
                this.Height = Settings.Default.WindowHeight;
            }
            // Each language item's Tag holds a language code; only the item whose Tag equals the
            // stored language is checked, and every other item is cleared.
            foreach (ToolStripMenuItem tsmi in miLanguage.DropDownItems)
            {
                if (tsmi.Tag.ToString() == Settings.Default.Language)
                    tsmi.Checked = true;
                else
                    tsmi.Checked = false;
            }

            // Captured after placement, so these hold the restored or computed bounds.
            lastValidFormLocation = Location;
            lastValidFormSize = Size;

            // set icon resource
            niIcon.Icon = Properties.Resources.mylogo;
            // used while tab initialization
            tpInbox.Tag = TabPageMode.Static;
            tpMy.Tag = TabPageMode.Static;

            // The main UI stays disabled until a sign-in completes.
            initFriendsTabPage();
            initViewMenu();
            disableMainUI();

            // The default filter range ends today at midnight and starts that many days back from
            // now; with 7, From is this time a week ago.
            dtpFrom.Value = DateTime.Now.AddDays((double)Settings.Default.LoadNewItemsOfLastDays * -1);
            dtpTill.Value = DateTime.Today;

            // Auto sign-in needs the flag plus a non-empty stored nickname and password. The
            // stored password is unprotected before it is passed to Login; otherwise the sign-in
            // panel is shown.
            if (Settings.Default.AutoSignIn && Settings.Default.UserNickname.Length > 0 && Settings.Default.UserPassword.Length > 0)
                Login(Settings.Default.UserNickname, unprotectPassword(Settings.Default.UserPassword));
            else
                ShowSignInPanel();

            // Any stored state other than "Normal" starts the application hidden: minimized,
            // invisible and left out of the taskbar, so only the tray icon remains.
            if (Settings.Default.WindowState != "Normal")
            {
                WindowState = FormWindowState.Minimized;
                this.Visible = false;
                this.ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// "Auto" is replaced on first use by the two-letter ISO code of the installed Windows UI
        /// language (for example "de") and saved, so later starts read a fixed code. The code then
        /// initializes the client translator, the resource culture and the UI culture of the
        /// current thread.
        /// </summary>
        private static void setCultures()
        {
            string language;
            // sets Language to InstalledUICulture on first startup
            if (Settings.Default.Language == "Auto")
            {
                language = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                Settings.Default.Language = language;
                Settings.Default.Save();
            }
            else
            {
                language = Settings.Default.Language;
            }

            Client.Instance.Init(language);
            Resources.Culture = new CultureInfo(language);
            Thread.CurrentThread.CurrentUICulture = Resources.Culture;
        }

        // Sets view menus as defined in settings
        private void initViewMenu()
        {
            // Each toggle is applied to its control and to the menu check that mirrors it, so the
            // menu and the visible UI start out matching.
            tsMain.Visible = Settings.Default.ViewToolbar;
            miViewToolbar.Checked = Settings.Default.ViewToolbar;

            ssMain.Visible = Settings.Default.ViewStatusbar;
            miViewStatusbar.Checked = Settings.Default.ViewStatusbar;

            // Every toolbar item gets the same display style: image plus text, or image only.
            foreach (ToolStripItem tsmi in tsMain.Items)
            {
                if (Settings.Default.ShowTextOnToolbar)
                    tsmi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                else
                    tsmi.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            miTextToolbar.Checked = Settings.Default.ShowTextOnToolbar;

            // Each tab's caption is kept in ToolTipText, so Text can be blanked and later restored
            // from it without losing the title.
            foreach (TabPage tp in tcMain.TabPages)
            {
                if (Settings.Default.ShowTextOnTabs)
                    tp.Text = tp.ToolTipText;
                else
                    tp.Text = string.Empty;
            }
            miTextTabs.Checked = Settings.Default.ShowTextOnTabs;
            miViewHistory.Checked = Settings.Default.ViewHistory;
            miViewStatistics.Checked = Settings.Default.ViewStatistics;
            miViewUsersLikeMe.Checked = Settings.Default.ViewFindUsersWithSimilarInterests;
            miFeedsIMayBeInterestedIn.Checked = Settings.Default.ViewFeedsIMayBeInterestedIn;
            miViewBuzz.Checked = Settings.Default.ViewBuzz;

            // Settings are saved and the form repainted so the applied view state shows at once.
            Settings.Default.Save();
            this.Refresh();
        }

        // Sets Autostart in registry when required
        private static void setAutostart(bool enable)
        {
            try
            {
                // The Run key under HKEY_LOCAL_MACHINE starts the executable for every user at
                // logon. Deleting with throwOnMissingValue false means disabling does not throw
                // when no value exists.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

                if (enable)
                    regKey.SetValue("Melridex", Application.ExecutablePath, RegistryValueKind.String);
                else
                    regKey.DeleteValue("Melridex", false);

                regKey.Close();
            }
            catch (Exception ex)
            {
                // Any failure, such as missing write access to the machine hive, is logged and not
                // rethrown, so start-up continues without autostart.
                Log4.Error("Can't write to registry.", ex);
            }
        }

        private void initStartUpModules()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key; a second call
            // without Clear would fail for any module already present.
            startUpModules.Clear();

            if (Settings.Default.ViewHistory)
                startUpModules.Add(StartUpModule.History, false);

            if (Settings.Default.ViewStatistics)
                startUpModules.Add(StartUpModule.Statistics, false);

            if (Settings.Default.ViewFindUsersWithSimilarInterests)
                startUpModules.Add(StartUpModule.SimilarUsers, false);

            if (Settings.Default.ViewFeedsIMayBeInterestedIn)
                startUpModules.Add(StartUpModule.FeedsUserMayBeInterestedIn, false);

             if (Settings.Default.ViewBuzz)
                startUpModules.Add(StartUpModule.Buzz, false);
        }

        // Loads all text data for the selected language.
        private void translateUI()
        {
            // Common controls are translated first, then menus, context menus, the status
            // drop-down, toolbar buttons, and finally the texts set in code, tabs, items and the
            // ticker.
            Translator.TranslateCommonControls(this.Controls);

            translateMenu(msMain.Items);
            translateMenu(cmToolbarIcon.Items);
            translateMenu(cmTabPage.Items);
            translateMenu(tsbStatus.DropDownItems);

            translateToolbar(tsMain.Items);
            translateExplicit();

            translateTabPages();
            translateItems();
            translateTicker();
            translateMenu(cmUsersOrder.Items);

        }

        private void translateTicker()
        {
            // The four ticker strings are looked up and then passed to the ticker in one call.
            tickerTranslation.BuzzItems = Client.Instance.Translate("TICKER_BUZZ_ITEMS", ResourceTextType.Other);
            tickerTranslation.UnreadItems = Client.Instance.Translate("TICKER_UNREAD_ITEMS", ResourceTextType.Other);
            tickerTranslation.On = Client.Instance.Translate("TICKER_ON", ResourceTextType.Other);
            tickerTranslation.By = Client.Instance.Translate("TICKER_BY", ResourceTextType.Other);
            TickerController.Instance.Translate(tickerTranslation);
        }

        // Translates all texts explicit per in code definition and not from Resource file.
        private void translateExplicit()
        {
            // Texts that have no control name to key on are set here directly with fixed resource
            // keys.
            svdExportOpml.Title = Client.Instance.Translate("DIALOG_EXPORT_OPML", ResourceTextType.Title);

            // Resets the search box to the translated prompt, replacing whatever text it held.
            txtSearch.Text = Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH", ResourceTextType.Other);

            toolTipFilter.SetToolTip(btnShowFilter, Client.Instance.Translate("FILTER_EXPAND", ResourceTextType.Other));
            toolTipFilter.SetToolTip(btnFilterOnFeeds, Client.Instance.Translate("FILTER_ON_FEEDS", ResourceTextType.Other));

            pnlSelectedCategory.Title = Client.Instance.Translate("lblCategoryLabel", ResourceTextType.Title);

            // Shows the selected category's title, or "-" when nothing is selected.
            if (selectedCategory != null)
                pnlSelectedCategory.Content = selectedCategory.Title;
            else
                pnlSelectedCategory.Content = "-";

            // Status texts built from live values are recomposed so they appear in the new
            // language.
            showNumberOfUsersOnline();
            updateUnreadFeedItemsCount();
            setCurrentStatusUI();
            setFilterOnFeedsInfo();
        }

        // Loops and translates all main menu items.
        private static void translateMenu(ToolStripItemCollection mis)
        {
            // Recurses into each menu item's DropDownItems, so nested submenus of any depth are
            // translated, and uses the item's Name as the key. Separators and other non-menu items
            // are skipped.
            foreach (ToolStripItem tsi in mis)
            {
                ToolStripMenuItem tsmi = tsi as ToolStripMenuItem;

                if (tsmi != null)
                {
                    tsmi.Text = Client.Instance.Translate(tsmi.Name, ResourceTextType.Title);
                    translateMenu(tsmi.DropDownItems);
                }
            }
        }

        /// <summary>
        /// Only ToolStripButton items are translated. Text uses the button's Name as the key and
        /// the tooltip uses Name + "ToolTip"; separators and other item kinds are left unchanged.
        /// </summary>
        private static void translateToolbar(ToolStripItemCollection bis)
        {
            foreach (ToolStripItem tsi in bis)
            {
                ToolStripButton tsmb = tsi as ToolStripButton;

                if (tsmb != null)
                {
                    tsmb.Text = Client.Instance.Translate(tsmb.Name, ResourceTextType.Title);
                    tsmb.ToolTipText = Client.Instance.Translate(tsmb.Name + "ToolTip", ResourceTextType.Title);
                }
            }
        }
    }
}
