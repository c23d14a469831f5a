using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    public class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.ListBox lb;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.GroupBox gbNotifications;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private SeparatorLabel sepOptionStartup;
        private System.Windows.Forms.CheckBox cbAutoStartUp;
        private System.Windows.Forms.CheckBox cbAutoSignIn;
        private System.Windows.Forms.CheckBox cbKeepOnTop;
        private SeparatorLabel sepOptionView;
        private System.Windows.Forms.CheckBox cbShowTooltips;
        private SeparatorLabel sepOptionPopup;
        private System.Windows.Forms.CheckBox cbActivatePopUps;
        private System.Windows.Forms.NumericUpDown nudPopUpVisibilityDuration;
        private SeparatorLabel sepOptionSounds;
        private System.Windows.Forms.GroupBox gbUpdates;
        private System.Windows.Forms.CheckBox cbAutoCheckForUpdates;
        private System.Windows.Forms.Label lblOptionBetaNotice;
        private System.Windows.Forms.CheckBox cbCheckForBetaUpdates;
        private System.Windows.Forms.Label lblOptionUpdateTitle;
        private System.Windows.Forms.CheckBox cbMarkVotedFeedUserItemsAsRead;
        private SeparatorLabel sepOptionInbox;
        private System.Windows.Forms.GroupBox gbExplore;
        private SeparatorLabel sepOptionGeneral;
        private System.Windows.Forms.NumericUpDown nudRecommendedPeriod;
        private System.Windows.Forms.Label lblOptionRecommended;
        private System.Windows.Forms.CheckBox cbShowSystemTooltips;
        private System.Windows.Forms.Button btnPlaySound;
        private System.Windows.Forms.Label lblOptionDefaultPeriodMessage;
        private System.Windows.Forms.NumericUpDown nudLoadNewItemsOfLastDays;
        private System.Windows.Forms.Label lblOptionDefaultPeriod;
        private SeparatorLabel sepOptionRecommended;    
        private System.Windows.Forms.GroupBox gbSharing;
        private System.Windows.Forms.Label lblOptionSharing;
        private System.Windows.Forms.ListView lvSharingSelectedProviders;
        private System.Windows.Forms.Label lblOptionSharingSelectedProviders;
        private System.Windows.Forms.Label lblOptionSharingAllProviders;
        private System.Windows.Forms.Button btnAddSharingProvider;
        private System.Windows.Forms.Button btnRemoveSharingProvider;
        private System.Windows.Forms.ListView lvSharingAllProviders;
        private System.Windows.Forms.ImageList ilSharingProviders;
        private System.Windows.Forms.NumericUpDown nudUpdateInterval;
        private System.Windows.Forms.Label lblOptionUpdateInterval;
        private System.Windows.Forms.GroupBox gbAdvanced;
        private SeparatorLabel sepOptionExternalApps;
        private System.Windows.Forms.CheckBox cbOpenLinksInNewWindow;
        private SeparatorLabel sepOptionHistory;
        private System.Windows.Forms.NumericUpDown nudHistoryDays;
        private System.Windows.Forms.Label lblOptionHistory;
        private System.Windows.Forms.CheckBox cbShowConfirmations;
        private SeparatorLabel sepOptionConfirmation;
        private System.Windows.Forms.CheckBox cbShowShortcuts;
        private System.Windows.Forms.CheckBox cbShowNextStory;
        private System.Windows.Forms.CheckBox cbTrackStoriesUpdates;
        private System.Windows.Forms.RadioButton rbReadStoriesAuto;
        private System.Windows.Forms.RadioButton rbReadStoriesViewer;
        private System.Windows.Forms.RadioButton rbReadStoriesBrowser;
        private SeparatorLabel sepOptionReadStories;
        private System.Windows.Forms.Label lblOptionReadStoriesText;
        private SeparatorLabel sepOptionBuzz;
        private System.Windows.Forms.Label lblOptionBuzz;
        private System.Windows.Forms.NumericUpDown nudBuzzPeriod;
        private System.Windows.Forms.Label lblOptionMinBuzzSources;
        private System.Windows.Forms.NumericUpDown nudMinBuzzSources;
        private System.Windows.Forms.Label lblOptionPopupVisibilityDuration;
        private SeparatorLabel sepOptionTicker;
        private System.Windows.Forms.Label lblOptionFeatureUnstable;
        private System.Windows.Forms.Panel pnlTicker;
        private System.Windows.Forms.NumericUpDown nudTickerOpacity;
        private System.Windows.Forms.Label lblTickerOpacity;
        private System.Windows.Forms.NumericUpDown nudTickerSpeed;
        private System.Windows.Forms.Label lblTickerSpeed;
        private System.Windows.Forms.CheckBox cbTickerTopMost;
        private System.Windows.Forms.CheckBox cbShowTicker;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbOptionsSpeak;
        private System.Windows.Forms.RadioButton rbOptionsPlaySound;
        private System.Windows.Forms.RadioButton rbOptionsNoSounds;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.lb = new System.Windows.Forms.ListBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.cbShowNextStory = new System.Windows.Forms.CheckBox();
            this.cbShowShortcuts = new System.Windows.Forms.CheckBox();
            this.cbShowSystemTooltips = new System.Windows.Forms.CheckBox();
            this.cbMarkVotedFeedUserItemsAsRead = new System.Windows.Forms.CheckBox();
            this.cbAutoStartUp = new System.Windows.Forms.CheckBox();
            this.cbShowTooltips = new System.Windows.Forms.CheckBox();
            this.cbKeepOnTop = new System.Windows.Forms.CheckBox();
            this.cbAutoSignIn = new System.Windows.Forms.CheckBox();
            this.sepOptionInbox = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionView = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionStartup = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.gbNotifications = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbOptionsNoSounds = new System.Windows.Forms.RadioButton();
            this.rbOptionsSpeak = new System.Windows.Forms.RadioButton();
            this.rbOptionsPlaySound = new System.Windows.Forms.RadioButton();
            this.pnlTicker = new System.Windows.Forms.Panel();
            this.nudTickerOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblTickerOpacity = new System.Windows.Forms.Label();
            this.nudTickerSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblTickerSpeed = new System.Windows.Forms.Label();
            this.cbTickerTopMost = new System.Windows.Forms.CheckBox();
            this.lblOptionFeatureUnstable = new System.Windows.Forms.Label();
            this.lblOptionPopupVisibilityDuration = new System.Windows.Forms.Label();
            this.nudPopUpVisibilityDuration = new System.Windows.Forms.NumericUpDown();
            this.btnPlaySound = new System.Windows.Forms.Button();
            this.cbShowTicker = new System.Windows.Forms.CheckBox();
            this.sepOptionTicker = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionSounds = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionPopup = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.cbActivatePopUps = new System.Windows.Forms.CheckBox();
            this.gbUpdates = new System.Windows.Forms.GroupBox();
            this.lblOptionUpdateTitle = new System.Windows.Forms.Label();
            this.lblOptionBetaNotice = new System.Windows.Forms.Label();
            this.cbCheckForBetaUpdates = new System.Windows.Forms.CheckBox();
            this.cbAutoCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.gbExplore = new System.Windows.Forms.GroupBox();
            this.lblOptionDefaultPeriod = new System.Windows.Forms.Label();
            this.lblOptionUpdateInterval = new System.Windows.Forms.Label();
            this.nudLoadNewItemsOfLastDays = new System.Windows.Forms.NumericUpDown();
            this.lblOptionHistory = new System.Windows.Forms.Label();
            this.nudUpdateInterval = new System.Windows.Forms.NumericUpDown();
            this.lblOptionRecommended = new System.Windows.Forms.Label();
            this.nudHistoryDays = new System.Windows.Forms.NumericUpDown();
            this.lblOptionBuzz = new System.Windows.Forms.Label();
            this.nudRecommendedPeriod = new System.Windows.Forms.NumericUpDown();
            this.lblOptionMinBuzzSources = new System.Windows.Forms.Label();
            this.nudBuzzPeriod = new System.Windows.Forms.NumericUpDown();
            this.nudMinBuzzSources = new System.Windows.Forms.NumericUpDown();
            this.cbTrackStoriesUpdates = new System.Windows.Forms.CheckBox();
            this.sepOptionHistory = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionBuzz = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionRecommended = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.lblOptionDefaultPeriodMessage = new System.Windows.Forms.Label();
            this.sepOptionGeneral = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.gbSharing = new System.Windows.Forms.GroupBox();
            this.lvSharingSelectedProviders = new System.Windows.Forms.ListView();
            this.lblOptionSharingSelectedProviders = new System.Windows.Forms.Label();
            this.lblOptionSharingAllProviders = new System.Windows.Forms.Label();
            this.btnAddSharingProvider = new System.Windows.Forms.Button();
            this.btnRemoveSharingProvider = new System.Windows.Forms.Button();
            this.lvSharingAllProviders = new System.Windows.Forms.ListView();
            this.ilSharingProviders = new System.Windows.Forms.ImageList(this.components);
            this.lblOptionSharing = new System.Windows.Forms.Label();
            this.gbAdvanced = new System.Windows.Forms.GroupBox();
            this.lblOptionReadStoriesText = new System.Windows.Forms.Label();
            this.rbReadStoriesAuto = new System.Windows.Forms.RadioButton();
            this.rbReadStoriesViewer = new System.Windows.Forms.RadioButton();
            this.rbReadStoriesBrowser = new System.Windows.Forms.RadioButton();
            this.cbShowConfirmations = new System.Windows.Forms.CheckBox();
            this.sepOptionConfirmation = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.cbOpenLinksInNewWindow = new System.Windows.Forms.CheckBox();
            this.sepOptionReadStories = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.sepOptionExternalApps = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.pnlBottom.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.gbNotifications.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlTicker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickerOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickerSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPopUpVisibilityDuration)).BeginInit();
            this.gbUpdates.SuspendLayout();
            this.gbExplore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLoadNewItemsOfLastDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistoryDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecommendedPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBuzzPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinBuzzSources)).BeginInit();
            this.gbSharing.SuspendLayout();
            this.gbAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb
            // 
            this.lb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb.Dock = System.Windows.Forms.DockStyle.Left;
            this.lb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb.FormattingEnabled = true;
            this.lb.ItemHeight = 32;
            this.lb.Location = new System.Drawing.Point(0, 0);
            this.lb.Name = "lb";
            this.lb.Size = new System.Drawing.Size(164, 420);
            this.lb.TabIndex = 1;
            this.lb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lb_DrawItem);
            this.lb.SelectedIndexChanged += new System.EventHandler(this.lb_SelectedIndexChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 425);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(607, 41);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(508, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(427, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Controls.Add(this.cbShowNextStory);
            this.gbGeneral.Controls.Add(this.cbShowShortcuts);
            this.gbGeneral.Controls.Add(this.cbShowSystemTooltips);
            this.gbGeneral.Controls.Add(this.cbMarkVotedFeedUserItemsAsRead);
            this.gbGeneral.Controls.Add(this.cbAutoStartUp);
            this.gbGeneral.Controls.Add(this.cbShowTooltips);
            this.gbGeneral.Controls.Add(this.cbKeepOnTop);
            this.gbGeneral.Controls.Add(this.cbAutoSignIn);
            this.gbGeneral.Controls.Add(this.sepOptionInbox);
            this.gbGeneral.Controls.Add(this.sepOptionView);
            this.gbGeneral.Controls.Add(this.sepOptionStartup);
            this.gbGeneral.Location = new System.Drawing.Point(170, 0);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(431, 417);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            this.gbGeneral.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbGeneral_HelpRequested);
            // 
            // cbShowNextStory
            // 
            this.cbShowNextStory.AutoSize = true;
            this.cbShowNextStory.Checked = true;
            this.cbShowNextStory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowNextStory.Location = new System.Drawing.Point(54, 235);
            this.cbShowNextStory.Name = "cbShowNextStory";
            this.cbShowNextStory.Size = new System.Drawing.Size(256, 17);
            this.cbShowNextStory.TabIndex = 10;
            this.cbShowNextStory.Text = "After marking a story as read, go to the next story";
            this.cbShowNextStory.UseVisualStyleBackColor = true;
            // 
            // cbShowShortcuts
            // 
            this.cbShowShortcuts.AutoSize = true;
            this.cbShowShortcuts.Checked = true;
            this.cbShowShortcuts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowShortcuts.Location = new System.Drawing.Point(54, 212);
            this.cbShowShortcuts.Name = "cbShowShortcuts";
            this.cbShowShortcuts.Size = new System.Drawing.Size(101, 17);
            this.cbShowShortcuts.TabIndex = 9;
            this.cbShowShortcuts.Text = "Show Shortcuts";
            this.cbShowShortcuts.UseVisualStyleBackColor = true;
            // 
            // cbShowSystemTooltips
            // 
            this.cbShowSystemTooltips.AutoSize = true;
            this.cbShowSystemTooltips.Checked = true;
            this.cbShowSystemTooltips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowSystemTooltips.Location = new System.Drawing.Point(54, 189);
            this.cbShowSystemTooltips.Name = "cbShowSystemTooltips";
            this.cbShowSystemTooltips.Size = new System.Drawing.Size(130, 17);
            this.cbShowSystemTooltips.TabIndex = 8;
            this.cbShowSystemTooltips.Text = "Show System Tooltips";
            this.cbShowSystemTooltips.UseVisualStyleBackColor = true;
            // 
            // cbMarkVotedFeedUserItemsAsRead
            // 
            this.cbMarkVotedFeedUserItemsAsRead.AutoSize = true;
            this.cbMarkVotedFeedUserItemsAsRead.Location = new System.Drawing.Point(54, 290);
            this.cbMarkVotedFeedUserItemsAsRead.Name = "cbMarkVotedFeedUserItemsAsRead";
            this.cbMarkVotedFeedUserItemsAsRead.Size = new System.Drawing.Size(151, 17);
            this.cbMarkVotedFeedUserItemsAsRead.TabIndex = 7;
            this.cbMarkVotedFeedUserItemsAsRead.Text = "Mark voted Items as Read";
            this.cbMarkVotedFeedUserItemsAsRead.UseVisualStyleBackColor = true;
            // 
            // cbAutoStartUp
            // 
            this.cbAutoStartUp.AutoSize = true;
            this.cbAutoStartUp.Checked = true;
            this.cbAutoStartUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoStartUp.Location = new System.Drawing.Point(54, 79);
            this.cbAutoStartUp.Name = "cbAutoStartUp";
            this.cbAutoStartUp.Size = new System.Drawing.Size(206, 17);
            this.cbAutoStartUp.TabIndex = 2;
            this.cbAutoStartUp.Text = "Start Melridex when the computer starts";
            this.cbAutoStartUp.UseVisualStyleBackColor = true;
            // 
            // cbShowTooltips
            // 
            this.cbShowTooltips.AutoSize = true;
            this.cbShowTooltips.Location = new System.Drawing.Point(54, 166);
            this.cbShowTooltips.Name = "cbShowTooltips";
            this.cbShowTooltips.Size = new System.Drawing.Size(120, 17);
            this.cbShowTooltips.TabIndex = 2;
            this.cbShowTooltips.Text = "Show Feed Tooltips";
            this.cbShowTooltips.UseVisualStyleBackColor = true;
            // 
            // cbKeepOnTop
            // 
            this.cbKeepOnTop.AutoSize = true;
            this.cbKeepOnTop.Location = new System.Drawing.Point(54, 143);
            this.cbKeepOnTop.Name = "cbKeepOnTop";
            this.cbKeepOnTop.Size = new System.Drawing.Size(119, 17);
            this.cbKeepOnTop.TabIndex = 2;
            this.cbKeepOnTop.Text = "Keep always on top";
            this.cbKeepOnTop.UseVisualStyleBackColor = true;
            // 
            // cbAutoSignIn
            // 
            this.cbAutoSignIn.AutoSize = true;
            this.cbAutoSignIn.Location = new System.Drawing.Point(54, 56);
            this.cbAutoSignIn.Name = "cbAutoSignIn";
            this.cbAutoSignIn.Size = new System.Drawing.Size(168, 17);
            this.cbAutoSignIn.TabIndex = 2;
            this.cbAutoSignIn.Text = "Sign me in when Melridex starts";
            this.cbAutoSignIn.UseVisualStyleBackColor = true;
            // 
            // sepOptionInbox
            // 
            this.sepOptionInbox.Location = new System.Drawing.Point(43, 266);
            this.sepOptionInbox.Name = "sepOptionInbox";
            this.sepOptionInbox.Size = new System.Drawing.Size(383, 16);
            this.sepOptionInbox.TabIndex = 1;
            this.sepOptionInbox.Title = "Inbox";
            // 
            // sepOptionView
            // 
            this.sepOptionView.Location = new System.Drawing.Point(42, 119);
            this.sepOptionView.Name = "sepOptionView";
            this.sepOptionView.Size = new System.Drawing.Size(383, 16);
            this.sepOptionView.TabIndex = 1;
            this.sepOptionView.Title = "View";
            // 
            // sepOptionStartup
            // 
            this.sepOptionStartup.Location = new System.Drawing.Point(34, 29);
            this.sepOptionStartup.Name = "sepOptionStartup";
            this.sepOptionStartup.Size = new System.Drawing.Size(383, 16);
            this.sepOptionStartup.TabIndex = 1;
            this.sepOptionStartup.Title = "StartUp";
            // 
            // gbNotifications
            // 
            this.gbNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNotifications.Controls.Add(this.panel1);
            this.gbNotifications.Controls.Add(this.pnlTicker);
            this.gbNotifications.Controls.Add(this.lblOptionFeatureUnstable);
            this.gbNotifications.Controls.Add(this.lblOptionPopupVisibilityDuration);
            this.gbNotifications.Controls.Add(this.nudPopUpVisibilityDuration);
            this.gbNotifications.Controls.Add(this.btnPlaySound);
            this.gbNotifications.Controls.Add(this.cbShowTicker);
            this.gbNotifications.Controls.Add(this.sepOptionTicker);
            this.gbNotifications.Controls.Add(this.sepOptionSounds);
            this.gbNotifications.Controls.Add(this.sepOptionPopup);
            this.gbNotifications.Controls.Add(this.cbActivatePopUps);
            this.gbNotifications.Location = new System.Drawing.Point(170, 0);
            this.gbNotifications.Name = "gbNotifications";
            this.gbNotifications.Size = new System.Drawing.Size(431, 417);
            this.gbNotifications.TabIndex = 4;
            this.gbNotifications.TabStop = false;
            this.gbNotifications.Text = "Notifications";
            this.gbNotifications.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbNotifications_HelpRequested);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOptionsNoSounds);
            this.panel1.Controls.Add(this.rbOptionsSpeak);
            this.panel1.Controls.Add(this.rbOptionsPlaySound);
            this.panel1.Location = new System.Drawing.Point(42, 137);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 69);
            this.panel1.TabIndex = 10;
            // 
            // rbOptionsNoSounds
            // 
            this.rbOptionsNoSounds.AutoSize = true;
            this.rbOptionsNoSounds.Location = new System.Drawing.Point(15, 47);
            this.rbOptionsNoSounds.Name = "rbOptionsNoSounds";
            this.rbOptionsNoSounds.Size = new System.Drawing.Size(78, 17);
            this.rbOptionsNoSounds.TabIndex = 6;
            this.rbOptionsNoSounds.Text = "No Sounds";
            this.rbOptionsNoSounds.UseVisualStyleBackColor = true;
            this.rbOptionsNoSounds.CheckedChanged += new System.EventHandler(this.rbOptionsSounds_CheckedChanged);
            // 
            // rbOptionsSpeak
            // 
            this.rbOptionsSpeak.AutoSize = true;
            this.rbOptionsSpeak.Location = new System.Drawing.Point(15, 25);
            this.rbOptionsSpeak.Name = "rbOptionsSpeak";
            this.rbOptionsSpeak.Size = new System.Drawing.Size(81, 17);
            this.rbOptionsSpeak.TabIndex = 6;
            this.rbOptionsSpeak.Text = "Read Aloud";
            this.rbOptionsSpeak.UseVisualStyleBackColor = true;
            this.rbOptionsSpeak.CheckedChanged += new System.EventHandler(this.rbOptionsSounds_CheckedChanged);
            // 
            // rbOptionsPlaySound
            // 
            this.rbOptionsPlaySound.AutoSize = true;
            this.rbOptionsPlaySound.Checked = true;
            this.rbOptionsPlaySound.Location = new System.Drawing.Point(15, 3);
            this.rbOptionsPlaySound.Name = "rbOptionsPlaySound";
            this.rbOptionsPlaySound.Size = new System.Drawing.Size(79, 17);
            this.rbOptionsPlaySound.TabIndex = 6;
            this.rbOptionsPlaySound.TabStop = true;
            this.rbOptionsPlaySound.Text = "Play Sound";
            this.rbOptionsPlaySound.UseVisualStyleBackColor = true;
            this.rbOptionsPlaySound.CheckedChanged += new System.EventHandler(this.rbOptionsSounds_CheckedChanged);
            // 
            // pnlTicker
            // 
            this.pnlTicker.Controls.Add(this.nudTickerOpacity);
            this.pnlTicker.Controls.Add(this.lblTickerOpacity);
            this.pnlTicker.Controls.Add(this.nudTickerSpeed);
            this.pnlTicker.Controls.Add(this.lblTickerSpeed);
            this.pnlTicker.Controls.Add(this.cbTickerTopMost);
            this.pnlTicker.Enabled = false;
            this.pnlTicker.Location = new System.Drawing.Point(43, 325);
            this.pnlTicker.Name = "pnlTicker";
            this.pnlTicker.Size = new System.Drawing.Size(377, 80);
            this.pnlTicker.TabIndex = 9;
            // 
            // nudTickerOpacity
            // 
            this.nudTickerOpacity.Location = new System.Drawing.Point(334, 28);
            this.nudTickerOpacity.Name = "nudTickerOpacity";
            this.nudTickerOpacity.Size = new System.Drawing.Size(40, 20);
            this.nudTickerOpacity.TabIndex = 8;
            this.nudTickerOpacity.Value = new decimal(new int[] {
            95,
            0,
            0,
            0});
            // 
            // lblTickerOpacity
            // 
            this.lblTickerOpacity.AutoSize = true;
            this.lblTickerOpacity.Location = new System.Drawing.Point(11, 30);
            this.lblTickerOpacity.Name = "lblTickerOpacity";
            this.lblTickerOpacity.Size = new System.Drawing.Size(43, 13);
            this.lblTickerOpacity.TabIndex = 7;
            this.lblTickerOpacity.Text = "Opacity";
            // 
            // nudTickerSpeed
            // 
            this.nudTickerSpeed.Location = new System.Drawing.Point(334, 54);
            this.nudTickerSpeed.Name = "nudTickerSpeed";
            this.nudTickerSpeed.Size = new System.Drawing.Size(40, 20);
            this.nudTickerSpeed.TabIndex = 8;
            this.nudTickerSpeed.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // lblTickerSpeed
            // 
            this.lblTickerSpeed.AutoSize = true;
            this.lblTickerSpeed.Location = new System.Drawing.Point(11, 56);
            this.lblTickerSpeed.Name = "lblTickerSpeed";
            this.lblTickerSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblTickerSpeed.TabIndex = 7;
            this.lblTickerSpeed.Text = "Speed";
            // 
            // cbTickerTopMost
            // 
            this.cbTickerTopMost.AutoSize = true;
            this.cbTickerTopMost.Checked = true;
            this.cbTickerTopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTickerTopMost.Location = new System.Drawing.Point(14, 6);
            this.cbTickerTopMost.Name = "cbTickerTopMost";
            this.cbTickerTopMost.Size = new System.Drawing.Size(92, 17);
            this.cbTickerTopMost.TabIndex = 6;
            this.cbTickerTopMost.Text = "Always on top";
            this.cbTickerTopMost.UseVisualStyleBackColor = true;
            // 
            // lblOptionFeatureUnstable
            // 
            this.lblOptionFeatureUnstable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOptionFeatureUnstable.ForeColor = System.Drawing.Color.DimGray;
            this.lblOptionFeatureUnstable.Location = new System.Drawing.Point(54, 265);
            this.lblOptionFeatureUnstable.Name = "lblOptionFeatureUnstable";
            this.lblOptionFeatureUnstable.Size = new System.Drawing.Size(363, 34);
            this.lblOptionFeatureUnstable.TabIndex = 8;
            this.lblOptionFeatureUnstable.Text = "Please note that this feature is currently being developed and may not work as ex" +
                "pected.";
            // 
            // lblOptionPopupVisibilityDuration
            // 
            this.lblOptionPopupVisibilityDuration.AutoSize = true;
            this.lblOptionPopupVisibilityDuration.Location = new System.Drawing.Point(51, 75);
            this.lblOptionPopupVisibilityDuration.Name = "lblOptionPopupVisibilityDuration";
            this.lblOptionPopupVisibilityDuration.Size = new System.Drawing.Size(84, 13);
            this.lblOptionPopupVisibilityDuration.TabIndex = 0;
            this.lblOptionPopupVisibilityDuration.Text = "Visibility duration";
            // 
            // nudPopUpVisibilityDuration
            // 
            this.nudPopUpVisibilityDuration.Location = new System.Drawing.Point(377, 73);
            this.nudPopUpVisibilityDuration.Name = "nudPopUpVisibilityDuration";
            this.nudPopUpVisibilityDuration.Size = new System.Drawing.Size(40, 20);
            this.nudPopUpVisibilityDuration.TabIndex = 1;
            this.nudPopUpVisibilityDuration.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // btnPlaySound
            // 
            this.btnPlaySound.Location = new System.Drawing.Point(329, 137);
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.Size = new System.Drawing.Size(88, 23);
            this.btnPlaySound.TabIndex = 7;
            this.btnPlaySound.Text = "Play";
            this.btnPlaySound.UseVisualStyleBackColor = true;
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);
            // 
            // cbShowTicker
            // 
            this.cbShowTicker.AutoSize = true;
            this.cbShowTicker.Location = new System.Drawing.Point(57, 302);
            this.cbShowTicker.Name = "cbShowTicker";
            this.cbShowTicker.Size = new System.Drawing.Size(86, 17);
            this.cbShowTicker.TabIndex = 6;
            this.cbShowTicker.Text = "Show Ticker";
            this.cbShowTicker.UseVisualStyleBackColor = true;
            this.cbShowTicker.CheckedChanged += new System.EventHandler(this.cbShowTicker_CheckedChanged);
            // 
            // sepOptionTicker
            // 
            this.sepOptionTicker.Location = new System.Drawing.Point(37, 242);
            this.sepOptionTicker.Name = "sepOptionTicker";
            this.sepOptionTicker.Size = new System.Drawing.Size(383, 16);
            this.sepOptionTicker.TabIndex = 4;
            this.sepOptionTicker.Title = "Ticker";
            // 
            // sepOptionSounds
            // 
            this.sepOptionSounds.Location = new System.Drawing.Point(37, 115);
            this.sepOptionSounds.Name = "sepOptionSounds";
            this.sepOptionSounds.Size = new System.Drawing.Size(383, 16);
            this.sepOptionSounds.TabIndex = 4;
            this.sepOptionSounds.Title = "Sounds";
            // 
            // sepOptionPopup
            // 
            this.sepOptionPopup.Location = new System.Drawing.Point(34, 29);
            this.sepOptionPopup.Name = "sepOptionPopup";
            this.sepOptionPopup.Size = new System.Drawing.Size(383, 16);
            this.sepOptionPopup.TabIndex = 2;
            this.sepOptionPopup.Title = "Pop-Ups";
            // 
            // cbActivatePopUps
            // 
            this.cbActivatePopUps.AutoSize = true;
            this.cbActivatePopUps.Checked = true;
            this.cbActivatePopUps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivatePopUps.Location = new System.Drawing.Point(57, 52);
            this.cbActivatePopUps.Name = "cbActivatePopUps";
            this.cbActivatePopUps.Size = new System.Drawing.Size(145, 17);
            this.cbActivatePopUps.TabIndex = 0;
            this.cbActivatePopUps.Text = "Activate pop-up windows";
            this.cbActivatePopUps.UseVisualStyleBackColor = true;
            this.cbActivatePopUps.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // gbUpdates
            // 
            this.gbUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUpdates.Controls.Add(this.lblOptionUpdateTitle);
            this.gbUpdates.Controls.Add(this.lblOptionBetaNotice);
            this.gbUpdates.Controls.Add(this.cbCheckForBetaUpdates);
            this.gbUpdates.Controls.Add(this.cbAutoCheckForUpdates);
            this.gbUpdates.Location = new System.Drawing.Point(170, 0);
            this.gbUpdates.Name = "gbUpdates";
            this.gbUpdates.Size = new System.Drawing.Size(431, 417);
            this.gbUpdates.TabIndex = 5;
            this.gbUpdates.TabStop = false;
            this.gbUpdates.Text = "Updates";
            this.gbUpdates.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbUpdates_HelpRequested);
            // 
            // lblOptionUpdateTitle
            // 
            this.lblOptionUpdateTitle.Location = new System.Drawing.Point(9, 29);
            this.lblOptionUpdateTitle.Name = "lblOptionUpdateTitle";
            this.lblOptionUpdateTitle.Size = new System.Drawing.Size(416, 35);
            this.lblOptionUpdateTitle.TabIndex = 2;
            this.lblOptionUpdateTitle.Text = "To get the latest features and bugfixes, it\'s very important that you always kee" +
                "p your Melridex software up-to-date. ";
            // 
            // lblOptionBetaNotice
            // 
            this.lblOptionBetaNotice.Location = new System.Drawing.Point(51, 112);
            this.lblOptionBetaNotice.Name = "lblOptionBetaNotice";
            this.lblOptionBetaNotice.Size = new System.Drawing.Size(374, 45);
            this.lblOptionBetaNotice.TabIndex = 1;
            this.lblOptionBetaNotice.Text = "With beta software some functions may work not properly. There are cases, where " +
                "you may loose data.";
            // 
            // cbCheckForBetaUpdates
            // 
            this.cbCheckForBetaUpdates.AutoSize = true;
            this.cbCheckForBetaUpdates.Location = new System.Drawing.Point(34, 92);
            this.cbCheckForBetaUpdates.Name = "cbCheckForBetaUpdates";
            this.cbCheckForBetaUpdates.Size = new System.Drawing.Size(137, 17);
            this.cbCheckForBetaUpdates.TabIndex = 0;
            this.cbCheckForBetaUpdates.Text = "Check for beta updates";
            this.cbCheckForBetaUpdates.UseVisualStyleBackColor = true;
            // 
            // cbAutoCheckForUpdates
            // 
            this.cbAutoCheckForUpdates.AutoSize = true;
            this.cbAutoCheckForUpdates.Checked = true;
            this.cbAutoCheckForUpdates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoCheckForUpdates.Location = new System.Drawing.Point(34, 69);
            this.cbAutoCheckForUpdates.Name = "cbAutoCheckForUpdates";
            this.cbAutoCheckForUpdates.Size = new System.Drawing.Size(206, 17);
            this.cbAutoCheckForUpdates.TabIndex = 0;
            this.cbAutoCheckForUpdates.Text = "Check for updates when Melridex starts";
            this.cbAutoCheckForUpdates.UseVisualStyleBackColor = true;
            // 
            // gbExplore
            // 
            this.gbExplore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbExplore.Controls.Add(this.lblOptionDefaultPeriod);
            this.gbExplore.Controls.Add(this.lblOptionUpdateInterval);
            this.gbExplore.Controls.Add(this.nudLoadNewItemsOfLastDays);
            this.gbExplore.Controls.Add(this.lblOptionHistory);
            this.gbExplore.Controls.Add(this.nudUpdateInterval);
            this.gbExplore.Controls.Add(this.lblOptionRecommended);
            this.gbExplore.Controls.Add(this.nudHistoryDays);
            this.gbExplore.Controls.Add(this.lblOptionBuzz);
            this.gbExplore.Controls.Add(this.nudRecommendedPeriod);
            this.gbExplore.Controls.Add(this.lblOptionMinBuzzSources);
            this.gbExplore.Controls.Add(this.nudBuzzPeriod);
            this.gbExplore.Controls.Add(this.nudMinBuzzSources);
            this.gbExplore.Controls.Add(this.cbTrackStoriesUpdates);
            this.gbExplore.Controls.Add(this.sepOptionHistory);
            this.gbExplore.Controls.Add(this.sepOptionBuzz);
            this.gbExplore.Controls.Add(this.sepOptionRecommended);
            this.gbExplore.Controls.Add(this.lblOptionDefaultPeriodMessage);
            this.gbExplore.Controls.Add(this.sepOptionGeneral);
            this.gbExplore.Location = new System.Drawing.Point(170, 0);
            this.gbExplore.Name = "gbExplore";
            this.gbExplore.Size = new System.Drawing.Size(431, 417);
            this.gbExplore.TabIndex = 6;
            this.gbExplore.TabStop = false;
            this.gbExplore.Text = "Explore";
            this.gbExplore.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbExplore_HelpRequested);
            // 
            // lblOptionDefaultPeriod
            // 
            this.lblOptionDefaultPeriod.AutoSize = true;
            this.lblOptionDefaultPeriod.Location = new System.Drawing.Point(65, 78);
            this.lblOptionDefaultPeriod.Name = "lblOptionDefaultPeriod";
            this.lblOptionDefaultPeriod.Size = new System.Drawing.Size(105, 13);
            this.lblOptionDefaultPeriod.TabIndex = 7;
            this.lblOptionDefaultPeriod.Text = "Use default period of";
            // 
            // lblOptionUpdateInterval
            // 
            this.lblOptionUpdateInterval.AutoSize = true;
            this.lblOptionUpdateInterval.Location = new System.Drawing.Point(65, 53);
            this.lblOptionUpdateInterval.Name = "lblOptionUpdateInterval";
            this.lblOptionUpdateInterval.Size = new System.Drawing.Size(82, 13);
            this.lblOptionUpdateInterval.TabIndex = 12;
            this.lblOptionUpdateInterval.Text = "Update interval:";
            // 
            // nudLoadNewItemsOfLastDays
            // 
            this.nudLoadNewItemsOfLastDays.Location = new System.Drawing.Point(375, 76);
            this.nudLoadNewItemsOfLastDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.nudLoadNewItemsOfLastDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLoadNewItemsOfLastDays.Name = "nudLoadNewItemsOfLastDays";
            this.nudLoadNewItemsOfLastDays.Size = new System.Drawing.Size(42, 20);
            this.nudLoadNewItemsOfLastDays.TabIndex = 8;
            this.nudLoadNewItemsOfLastDays.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // lblOptionHistory
            // 
            this.lblOptionHistory.Location = new System.Drawing.Point(65, 196);
            this.lblOptionHistory.Name = "lblOptionHistory";
            this.lblOptionHistory.Size = new System.Drawing.Size(306, 29);
            this.lblOptionHistory.TabIndex = 16;
            this.lblOptionHistory.Text = "Load history data from past";
            // 
            // nudUpdateInterval
            // 
            this.nudUpdateInterval.Location = new System.Drawing.Point(375, 51);
            this.nudUpdateInterval.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.nudUpdateInterval.Name = "nudUpdateInterval";
            this.nudUpdateInterval.Size = new System.Drawing.Size(42, 20);
            this.nudUpdateInterval.TabIndex = 13;
            this.nudUpdateInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblOptionRecommended
            // 
            this.lblOptionRecommended.Location = new System.Drawing.Point(65, 263);
            this.lblOptionRecommended.Name = "lblOptionRecommended";
            this.lblOptionRecommended.Size = new System.Drawing.Size(306, 29);
            this.lblOptionRecommended.TabIndex = 3;
            this.lblOptionRecommended.Text = "Look for recommended feeds from the last";
            // 
            // nudHistoryDays
            // 
            this.nudHistoryDays.Location = new System.Drawing.Point(375, 195);
            this.nudHistoryDays.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudHistoryDays.Name = "nudHistoryDays";
            this.nudHistoryDays.Size = new System.Drawing.Size(42, 20);
            this.nudHistoryDays.TabIndex = 17;
            this.nudHistoryDays.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // lblOptionBuzz
            // 
            this.lblOptionBuzz.Location = new System.Drawing.Point(62, 323);
            this.lblOptionBuzz.Name = "lblOptionBuzz";
            this.lblOptionBuzz.Size = new System.Drawing.Size(309, 13);
            this.lblOptionBuzz.TabIndex = 0;
            this.lblOptionBuzz.Text = "Analyze Buzz of the last days";
            // 
            // nudRecommendedPeriod
            // 
            this.nudRecommendedPeriod.Location = new System.Drawing.Point(377, 261);
            this.nudRecommendedPeriod.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nudRecommendedPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecommendedPeriod.Name = "nudRecommendedPeriod";
            this.nudRecommendedPeriod.Size = new System.Drawing.Size(40, 20);
            this.nudRecommendedPeriod.TabIndex = 6;
            this.nudRecommendedPeriod.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblOptionMinBuzzSources
            // 
            this.lblOptionMinBuzzSources.Location = new System.Drawing.Point(62, 347);
            this.lblOptionMinBuzzSources.Name = "lblOptionMinBuzzSources";
            this.lblOptionMinBuzzSources.Size = new System.Drawing.Size(309, 34);
            this.lblOptionMinBuzzSources.TabIndex = 0;
            this.lblOptionMinBuzzSources.Text = "Minimum amount of sources needed to recognize a story as a buzz";
            // 
            // nudBuzzPeriod
            // 
            this.nudBuzzPeriod.Location = new System.Drawing.Point(377, 323);
            this.nudBuzzPeriod.Maximum = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nudBuzzPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBuzzPeriod.Name = "nudBuzzPeriod";
            this.nudBuzzPeriod.Size = new System.Drawing.Size(40, 20);
            this.nudBuzzPeriod.TabIndex = 1;
            this.nudBuzzPeriod.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // nudMinBuzzSources
            // 
            this.nudMinBuzzSources.Location = new System.Drawing.Point(377, 349);
            this.nudMinBuzzSources.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudMinBuzzSources.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMinBuzzSources.Name = "nudMinBuzzSources";
            this.nudMinBuzzSources.Size = new System.Drawing.Size(40, 20);
            this.nudMinBuzzSources.TabIndex = 1;
            this.nudMinBuzzSources.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbTrackStoriesUpdates
            // 
            this.cbTrackStoriesUpdates.AutoSize = true;
            this.cbTrackStoriesUpdates.Location = new System.Drawing.Point(65, 148);
            this.cbTrackStoriesUpdates.Name = "cbTrackStoriesUpdates";
            this.cbTrackStoriesUpdates.Size = new System.Drawing.Size(130, 17);
            this.cbTrackStoriesUpdates.TabIndex = 19;
            this.cbTrackStoriesUpdates.Text = "Track stories\' updates";
            // 
            // sepOptionHistory
            // 
            this.sepOptionHistory.Location = new System.Drawing.Point(34, 173);
            this.sepOptionHistory.Name = "sepOptionHistory";
            this.sepOptionHistory.Size = new System.Drawing.Size(383, 16);
            this.sepOptionHistory.TabIndex = 15;
            this.sepOptionHistory.Title = "History";
            // 
            // sepOptionBuzz
            // 
            this.sepOptionBuzz.Location = new System.Drawing.Point(37, 297);
            this.sepOptionBuzz.Name = "sepOptionBuzz";
            this.sepOptionBuzz.Size = new System.Drawing.Size(383, 16);
            this.sepOptionBuzz.TabIndex = 11;
            this.sepOptionBuzz.Title = "Buzz";
            // 
            // sepOptionRecommended
            // 
            this.sepOptionRecommended.Location = new System.Drawing.Point(37, 238);
            this.sepOptionRecommended.Name = "sepOptionRecommended";
            this.sepOptionRecommended.Size = new System.Drawing.Size(383, 16);
            this.sepOptionRecommended.TabIndex = 11;
            this.sepOptionRecommended.Title = "Recommended";
            // 
            // lblOptionDefaultPeriodMessage
            // 
            this.lblOptionDefaultPeriodMessage.Location = new System.Drawing.Point(86, 99);
            this.lblOptionDefaultPeriodMessage.Name = "lblOptionDefaultPeriodMessage";
            this.lblOptionDefaultPeriodMessage.Size = new System.Drawing.Size(331, 46);
            this.lblOptionDefaultPeriodMessage.TabIndex = 10;
            this.lblOptionDefaultPeriodMessage.Text = "Attention: it\'s not recommended to setting this value to high. It may drastically" +
                " increase application start-up time.";
            // 
            // sepOptionGeneral
            // 
            this.sepOptionGeneral.Location = new System.Drawing.Point(34, 28);
            this.sepOptionGeneral.Name = "sepOptionGeneral";
            this.sepOptionGeneral.Size = new System.Drawing.Size(383, 16);
            this.sepOptionGeneral.TabIndex = 2;
            this.sepOptionGeneral.Title = "General";
            // 
            // gbSharing
            // 
            this.gbSharing.Controls.Add(this.lvSharingSelectedProviders);
            this.gbSharing.Controls.Add(this.lblOptionSharingSelectedProviders);
            this.gbSharing.Controls.Add(this.lblOptionSharingAllProviders);
            this.gbSharing.Controls.Add(this.btnAddSharingProvider);
            this.gbSharing.Controls.Add(this.btnRemoveSharingProvider);
            this.gbSharing.Controls.Add(this.lvSharingAllProviders);
            this.gbSharing.Controls.Add(this.lblOptionSharing);
            this.gbSharing.Location = new System.Drawing.Point(170, 0);
            this.gbSharing.Name = "gbSharing";
            this.gbSharing.Size = new System.Drawing.Size(431, 387);
            this.gbSharing.TabIndex = 7;
            this.gbSharing.TabStop = false;
            this.gbSharing.Text = "Sharing";
            this.gbSharing.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbSharing_HelpRequested);
            // 
            // lvSharingSelectedProviders
            // 
            this.lvSharingSelectedProviders.Location = new System.Drawing.Point(297, 104);
            this.lvSharingSelectedProviders.Name = "lvSharingSelectedProviders";
            this.lvSharingSelectedProviders.Size = new System.Drawing.Size(120, 259);
            this.lvSharingSelectedProviders.TabIndex = 4;
            this.lvSharingSelectedProviders.UseCompatibleStateImageBehavior = false;
            // 
            // lblOptionSharingSelectedProviders
            // 
            this.lblOptionSharingSelectedProviders.AutoSize = true;
            this.lblOptionSharingSelectedProviders.Location = new System.Drawing.Point(294, 88);
            this.lblOptionSharingSelectedProviders.Name = "lblOptionSharingSelectedProviders";
            this.lblOptionSharingSelectedProviders.Size = new System.Drawing.Size(98, 13);
            this.lblOptionSharingSelectedProviders.TabIndex = 3;
            this.lblOptionSharingSelectedProviders.Text = "Selected providers:";
            // 
            // lblOptionSharingAllProviders
            // 
            this.lblOptionSharingAllProviders.AutoSize = true;
            this.lblOptionSharingAllProviders.Location = new System.Drawing.Point(39, 88);
            this.lblOptionSharingAllProviders.Name = "lblOptionSharingAllProviders";
            this.lblOptionSharingAllProviders.Size = new System.Drawing.Size(104, 13);
            this.lblOptionSharingAllProviders.TabIndex = 3;
            this.lblOptionSharingAllProviders.Text = "All sharing providers:";
            // 
            // btnAddSharingProvider
            // 
            this.btnAddSharingProvider.Location = new System.Drawing.Point(173, 134);
            this.btnAddSharingProvider.Name = "btnAddSharingProvider";
            this.btnAddSharingProvider.Size = new System.Drawing.Size(114, 23);
            this.btnAddSharingProvider.TabIndex = 2;
            this.btnAddSharingProvider.Text = "Add >>";
            this.btnAddSharingProvider.UseVisualStyleBackColor = true;
            // 
            // btnRemoveSharingProvider
            // 
            this.btnRemoveSharingProvider.Location = new System.Drawing.Point(173, 104);
            this.btnRemoveSharingProvider.Name = "btnRemoveSharingProvider";
            this.btnRemoveSharingProvider.Size = new System.Drawing.Size(114, 23);
            this.btnRemoveSharingProvider.TabIndex = 2;
            this.btnRemoveSharingProvider.Text = "<< Remove";
            this.btnRemoveSharingProvider.UseVisualStyleBackColor = true;
            // 
            // lvSharingAllProviders
            // 
            this.lvSharingAllProviders.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("DIGG", 0)});
            this.lvSharingAllProviders.Location = new System.Drawing.Point(42, 104);
            this.lvSharingAllProviders.Name = "lvSharingAllProviders";
            this.lvSharingAllProviders.Size = new System.Drawing.Size(120, 259);
            this.lvSharingAllProviders.SmallImageList = this.ilSharingProviders;
            this.lvSharingAllProviders.TabIndex = 1;
            this.lvSharingAllProviders.UseCompatibleStateImageBehavior = false;
            this.lvSharingAllProviders.View = System.Windows.Forms.View.List;
            // 
            // ilSharingProviders
            // 
            this.ilSharingProviders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSharingProviders.ImageStream")));
            this.ilSharingProviders.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSharingProviders.Images.SetKeyName(0, "facebook.gif");
            // 
            // lblOptionSharing
            // 
            this.lblOptionSharing.Location = new System.Drawing.Point(39, 29);
            this.lblOptionSharing.Name = "lblOptionSharing";
            this.lblOptionSharing.Size = new System.Drawing.Size(374, 44);
            this.lblOptionSharing.TabIndex = 0;
            this.lblOptionSharing.Text = "You can...";
            // 
            // gbAdvanced
            // 
            this.gbAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAdvanced.Controls.Add(this.lblOptionReadStoriesText);
            this.gbAdvanced.Controls.Add(this.rbReadStoriesAuto);
            this.gbAdvanced.Controls.Add(this.rbReadStoriesViewer);
            this.gbAdvanced.Controls.Add(this.rbReadStoriesBrowser);
            this.gbAdvanced.Controls.Add(this.cbShowConfirmations);
            this.gbAdvanced.Controls.Add(this.sepOptionConfirmation);
            this.gbAdvanced.Controls.Add(this.cbOpenLinksInNewWindow);
            this.gbAdvanced.Controls.Add(this.sepOptionReadStories);
            this.gbAdvanced.Controls.Add(this.sepOptionExternalApps);
            this.gbAdvanced.Location = new System.Drawing.Point(170, 0);
            this.gbAdvanced.Name = "gbAdvanced";
            this.gbAdvanced.Size = new System.Drawing.Size(431, 417);
            this.gbAdvanced.TabIndex = 8;
            this.gbAdvanced.TabStop = false;
            this.gbAdvanced.Text = "Advanced";
            this.gbAdvanced.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gbAdvanced_HelpRequested);
            // 
            // lblOptionReadStoriesText
            // 
            this.lblOptionReadStoriesText.Location = new System.Drawing.Point(34, 54);
            this.lblOptionReadStoriesText.Name = "lblOptionReadStoriesText";
            this.lblOptionReadStoriesText.Size = new System.Drawing.Size(379, 26);
            this.lblOptionReadStoriesText.TabIndex = 9;
            this.lblOptionReadStoriesText.Text = "Specify how do you wish to read the stories. This setting will be overriden by ch" +
                "anging the feed\'s \"Reading Preferences\" option.";
            // 
            // rbReadStoriesAuto
            // 
            this.rbReadStoriesAuto.Checked = true;
            this.rbReadStoriesAuto.Location = new System.Drawing.Point(50, 137);
            this.rbReadStoriesAuto.Name = "rbReadStoriesAuto";
            this.rbReadStoriesAuto.Size = new System.Drawing.Size(363, 31);
            this.rbReadStoriesAuto.TabIndex = 8;
            this.rbReadStoriesAuto.TabStop = true;
            this.rbReadStoriesAuto.Text = "in melridex viewer if appropriate content is available. Else, open story in browse" +
                "r.";
            this.rbReadStoriesAuto.UseVisualStyleBackColor = true;
            // 
            // rbReadStoriesViewer
            // 
            this.rbReadStoriesViewer.AutoSize = true;
            this.rbReadStoriesViewer.Location = new System.Drawing.Point(50, 116);
            this.rbReadStoriesViewer.Name = "rbReadStoriesViewer";
            this.rbReadStoriesViewer.Size = new System.Drawing.Size(137, 17);
            this.rbReadStoriesViewer.TabIndex = 8;
            this.rbReadStoriesViewer.Text = "always in melridex viewer";
            this.rbReadStoriesViewer.UseVisualStyleBackColor = true;
            // 
            // rbReadStoriesBrowser
            // 
            this.rbReadStoriesBrowser.AutoSize = true;
            this.rbReadStoriesBrowser.Location = new System.Drawing.Point(50, 91);
            this.rbReadStoriesBrowser.Name = "rbReadStoriesBrowser";
            this.rbReadStoriesBrowser.Size = new System.Drawing.Size(108, 17);
            this.rbReadStoriesBrowser.TabIndex = 7;
            this.rbReadStoriesBrowser.Text = "always in browser";
            this.rbReadStoriesBrowser.UseVisualStyleBackColor = true;
            // 
            // cbShowConfirmations
            // 
            this.cbShowConfirmations.AutoSize = true;
            this.cbShowConfirmations.Checked = true;
            this.cbShowConfirmations.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowConfirmations.Location = new System.Drawing.Point(54, 284);
            this.cbShowConfirmations.Name = "cbShowConfirmations";
            this.cbShowConfirmations.Size = new System.Drawing.Size(149, 17);
            this.cbShowConfirmations.TabIndex = 6;
            this.cbShowConfirmations.Text = "Show confirmation dialogs";
            this.cbShowConfirmations.UseVisualStyleBackColor = true;
            // 
            // sepOptionConfirmation
            // 
            this.sepOptionConfirmation.Location = new System.Drawing.Point(34, 254);
            this.sepOptionConfirmation.Name = "sepOptionConfirmation";
            this.sepOptionConfirmation.Size = new System.Drawing.Size(383, 16);
            this.sepOptionConfirmation.TabIndex = 5;
            this.sepOptionConfirmation.Title = "Confirmations";
            // 
            // cbOpenLinksInNewWindow
            // 
            this.cbOpenLinksInNewWindow.AutoSize = true;
            this.cbOpenLinksInNewWindow.Location = new System.Drawing.Point(50, 218);
            this.cbOpenLinksInNewWindow.Name = "cbOpenLinksInNewWindow";
            this.cbOpenLinksInNewWindow.Size = new System.Drawing.Size(223, 17);
            this.cbOpenLinksInNewWindow.TabIndex = 4;
            this.cbOpenLinksInNewWindow.Text = "Always open links in new browser window";
            this.cbOpenLinksInNewWindow.UseVisualStyleBackColor = true;
            // 
            // sepOptionReadStories
            // 
            this.sepOptionReadStories.Location = new System.Drawing.Point(30, 29);
            this.sepOptionReadStories.Name = "sepOptionReadStories";
            this.sepOptionReadStories.Size = new System.Drawing.Size(383, 16);
            this.sepOptionReadStories.TabIndex = 3;
            this.sepOptionReadStories.Title = "Read Stories";
            // 
            // sepOptionExternalApps
            // 
            this.sepOptionExternalApps.Location = new System.Drawing.Point(30, 191);
            this.sepOptionExternalApps.Name = "sepOptionExternalApps";
            this.sepOptionExternalApps.Size = new System.Drawing.Size(383, 16);
            this.sepOptionExternalApps.TabIndex = 3;
            this.sepOptionExternalApps.Title = "External Applications";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(607, 466);
            this.Controls.Add(this.gbNotifications);
            this.Controls.Add(this.gbAdvanced);
            this.Controls.Add(this.gbExplore);
            this.Controls.Add(this.gbUpdates);
            this.Controls.Add(this.gbSharing);
            this.Controls.Add(this.gbGeneral);
            this.Controls.Add(this.lb);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.pnlBottom.ResumeLayout(false);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.gbNotifications.ResumeLayout(false);
            this.gbNotifications.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTicker.ResumeLayout(false);
            this.pnlTicker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickerOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTickerSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPopUpVisibilityDuration)).EndInit();
            this.gbUpdates.ResumeLayout(false);
            this.gbUpdates.PerformLayout();
            this.gbExplore.ResumeLayout(false);
            this.gbExplore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLoadNewItemsOfLastDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpdateInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHistoryDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecommendedPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBuzzPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinBuzzSources)).EndInit();
            this.gbSharing.ResumeLayout(false);
            this.gbSharing.PerformLayout();
            this.gbAdvanced.ResumeLayout(false);
            this.gbAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public OptionsForm()
        {
            InitializeComponent();
            fillMenuListBox();
        }

        private void OptionsForm_Load(object sender, System.EventArgs e)
        {
            if (Settings.Default.KeepWindowOnTop)
            {
                TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);

            btnOK.Text = Client.Instance.Translate("BTN_OK", ClientLib.Common.ResourceTextType.Caption);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ClientLib.Common.ResourceTextType.Caption);
            btnPlaySound.Text = Client.Instance.Translate("BTN_PLAYSOUND", ClientLib.Common.ResourceTextType.Caption);

            gbGeneral.Text = Client.Instance.Translate("OPTION_GENERAL");
            gbExplore.Text = Client.Instance.Translate("OPTION_EXPLORE");
            gbNotifications.Text = Client.Instance.Translate("OPTION_NOTIFICATIONS");
            gbUpdates.Text = Client.Instance.Translate("OPTION_UPDATES");
            gbAdvanced.Text = Client.Instance.Translate("OPTION_ADVANCED");

            sepOptionInbox.Title = Client.Instance.Translate("sepOptionInbox", ResourceTextType.Literal);
            sepOptionGeneral.Title = Client.Instance.Translate("sepOptionGeneral", ResourceTextType.Literal);
            sepOptionPopup.Title = Client.Instance.Translate("sepOptionPopup", ResourceTextType.Literal);
            sepOptionRecommended.Title = Client.Instance.Translate("sepOptionRecommended", ResourceTextType.Literal);
            sepOptionSounds.Title = Client.Instance.Translate("sepOptionSounds", ResourceTextType.Literal);
            sepOptionStartup.Title = Client.Instance.Translate("sepOptionStartup", ResourceTextType.Literal);
            sepOptionView.Title = Client.Instance.Translate("sepOptionView", ResourceTextType.Literal);
            sepOptionExternalApps.Title = Client.Instance.Translate("sepOptionExternalApps", ResourceTextType.Literal);
            sepOptionHistory.Title = Client.Instance.Translate("sepOptionHistory", ResourceTextType.Literal);
            sepOptionReadStories.Title = Client.Instance.Translate("sepOptionReadStories", ResourceTextType.Literal);
            sepOptionConfirmation.Title = Client.Instance.Translate("sepOptionConfirmation", ResourceTextType.Literal);
            sepOptionBuzz.Title = Client.Instance.Translate("sepOptionBuzz", ResourceTextType.Literal);
            sepOptionTicker.Title = Client.Instance.Translate("sepOptionTicker", ResourceTextType.Literal);

            btnAddSharingProvider.Text = Client.Instance.Translate("BTN_ADD", ResourceTextType.Caption) + " >>";
            btnRemoveSharingProvider.Text = "<< " + Client.Instance.Translate("BTN_REMOVE", ResourceTextType.Caption);

            this.Text = Client.Instance.Translate("FORM_OPTIONS", ResourceTextType.Title);

            loadSettings();

        }

        private int selectedIndex = 0;

        private void fillMenuListBox()
        {
            lb.Items.Add(new LeftMenuItem(Client.Instance.Translate("OPTION_GENERAL"), Desktop.Properties.Resources.general24, gbGeneral));
            lb.Items.Add(new LeftMenuItem(Client.Instance.Translate("OPTION_EXPLORE"), Desktop.Properties.Resources.explore_gr24, gbExplore));
            lb.Items.Add(new LeftMenuItem(Client.Instance.Translate("OPTION_NOTIFICATIONS"), Desktop.Properties.Resources.notifications_gr24, gbNotifications));
            lb.Items.Add(new LeftMenuItem(Client.Instance.Translate("OPTION_UPDATES"), Desktop.Properties.Resources.update24, gbUpdates));
            lb.Items.Add(new LeftMenuItem(Client.Instance.Translate("OPTION_ADVANCED"), Desktop.Properties.Resources.adv_gr24, gbAdvanced));

            lb.SelectedIndex = 0;
        }

        private class LeftMenuItem
        {
            public string name;
            public System.Drawing.Bitmap image;
            public System.Windows.Forms.GroupBox groupBox;

            public LeftMenuItem(string name, System.Drawing.Bitmap image, System.Windows.Forms.GroupBox groupBox)
            {
                this.name = name;
                this.image = image;
                this.groupBox = groupBox;
            }
        }

        private void lb_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            LeftMenuItem item = (LeftMenuItem)lb.Items[e.Index];
            System.Drawing.Font myFont = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Regular);
            if (e.Index == selectedIndex)
            {
                myFont = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
            }

            e.DrawBackground();

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawImage(item.image, new System.Drawing.Rectangle(e.Bounds.Left + 4, e.Bounds.Top + 4, 24, 24));

            e.Graphics.DrawString(item.name, myFont, new System.Drawing.SolidBrush(e.ForeColor), e.Bounds.Left + 38, e.Bounds.Top + 8);

            e.DrawFocusRectangle();
        }

        private void lb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LeftMenuItem item = (LeftMenuItem)lb.SelectedItem;
            item.groupBox.BringToFront();
            selectedIndex = lb.SelectedIndex;
            lb.Invalidate();
        }

        private void loadSettings()
        {
            cbAutoSignIn.Checked = Settings.Default.AutoSignIn;
            cbAutoStartUp.Checked = Settings.Default.AutoStartUp;
            cbKeepOnTop.Checked = Settings.Default.KeepWindowOnTop;
            cbShowTooltips.Checked = Settings.Default.ShowToolTips;
            cbShowSystemTooltips.Checked = Settings.Default.ShowSystemTooltips;
            cbShowShortcuts.Checked = Settings.Default.ShowShortcuts;
            cbShowNextStory.Checked = Settings.Default.ShowNextStory;
            cbMarkVotedFeedUserItemsAsRead.Checked = Settings.Default.MarkVotedFeedUserItemsAsRead;
            cbActivatePopUps.Checked = Settings.Default.ShowPopUpNotifications;

            rbOptionsPlaySound.Checked = Settings.Default.PlaySoundNotification;
            rbOptionsSpeak.Checked = Settings.Default.VoiceNotification;
            rbOptionsNoSounds.Checked = Settings.Default.NoSoundsNotification;

            cbShowTicker.Checked = Settings.Default.TickerVisible;
            cbTickerTopMost.Checked = Settings.Default.TickerTopMost;
            
            lblOptionPopupVisibilityDuration.Enabled = cbActivatePopUps.Checked;
            pnlTicker.Enabled = cbShowTicker.Checked;

            nudPopUpVisibilityDuration.Value = Settings.Default.PopUpVisibilityDuration;

            nudTickerOpacity.Value = Settings.Default.TickerOpacity;
            nudTickerSpeed.Value = Settings.Default.TickerSpeed;

            nudPopUpVisibilityDuration.Enabled = cbActivatePopUps.Checked;
            btnPlaySound.Enabled = !Settings.Default.NoSoundsNotification;

            cbTrackStoriesUpdates.Checked = Settings.Default.TrackStoriesUpdates;
            nudUpdateInterval.Value = Settings.Default.FeedsUpdateInterval;
            nudLoadNewItemsOfLastDays.Value = Settings.Default.LoadNewItemsOfLastDays;
            nudHistoryDays.Value = Settings.Default.LoadHistoryOfLastDays;
            nudRecommendedPeriod.Value = Settings.Default.ExploreRecommendedPeriod;
            nudBuzzPeriod.Value = Settings.Default.AnalyzeBuzzPeriod;
            nudMinBuzzSources.Value = Settings.Default.MinBuzzSources;

            switch (Settings.Default.ReadStoriesMode)
            {
                case 0:
                    rbReadStoriesAuto.Checked = true;
                    break;
                case 1:
                    rbReadStoriesBrowser.Checked = true;
                    break;
                case 2:
                    rbReadStoriesViewer.Checked = true;
                    break;
            }

            cbOpenLinksInNewWindow.Checked = Settings.Default.OpenLinksInNewWindow;
            cbShowConfirmations.Checked = Settings.Default.ShowConfirmations;

            cbAutoCheckForUpdates.Checked = Settings.Default.AutoCheckForUpdates;
            cbCheckForBetaUpdates.Checked = Settings.Default.CheckForBetaUpdates;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Settings.Default.AutoSignIn = cbAutoSignIn.Checked;
            Settings.Default.AutoStartUp = cbAutoStartUp.Checked;
            Settings.Default.KeepWindowOnTop = cbKeepOnTop.Checked;
            Settings.Default.ShowToolTips = cbShowTooltips.Checked;
            Settings.Default.ShowSystemTooltips = cbShowSystemTooltips.Checked;
            Settings.Default.ShowShortcuts = cbShowShortcuts.Checked;
            Settings.Default.ShowNextStory = cbShowNextStory.Checked;
            Settings.Default.MarkVotedFeedUserItemsAsRead = cbMarkVotedFeedUserItemsAsRead.Checked;
            Settings.Default.ShowPopUpNotifications = cbActivatePopUps.Checked;

            Settings.Default.PlaySoundNotification = rbOptionsPlaySound.Checked;
            Settings.Default.VoiceNotification = rbOptionsSpeak.Checked;
            Settings.Default.NoSoundsNotification = rbOptionsNoSounds.Checked;

            Settings.Default.TickerVisible = cbShowTicker.Checked;
            Settings.Default.TickerTopMost = cbTickerTopMost.Checked;
            Settings.Default.PopUpVisibilityDuration = nudPopUpVisibilityDuration.Value;

            Settings.Default.TickerOpacity = nudTickerOpacity.Value;
            Settings.Default.TickerSpeed = nudTickerSpeed.Value;

            Settings.Default.TrackStoriesUpdates = cbTrackStoriesUpdates.Checked;
            Settings.Default.FeedsUpdateInterval = nudUpdateInterval.Value;
            Settings.Default.LoadNewItemsOfLastDays = nudLoadNewItemsOfLastDays.Value;
            Settings.Default.LoadHistoryOfLastDays = nudHistoryDays.Value;
            Settings.Default.ExploreRecommendedPeriod = nudRecommendedPeriod.Value;
            Settings.Default.AnalyzeBuzzPeriod = nudBuzzPeriod.Value;
            Settings.Default.MinBuzzSources = nudMinBuzzSources.Value;

            if (rbReadStoriesAuto.Checked)
            {
                Settings.Default.ReadStoriesMode = 0;
            }

            if (rbReadStoriesBrowser.Checked)
            {
                Settings.Default.ReadStoriesMode = 1;
            }

            if (rbReadStoriesViewer.Checked)
            {
                Settings.Default.ReadStoriesMode = 2;
            }

            Settings.Default.OpenLinksInNewWindow = cbOpenLinksInNewWindow.Checked;
            Settings.Default.ShowConfirmations = cbShowConfirmations.Checked;

            Settings.Default.AutoCheckForUpdates = cbAutoCheckForUpdates.Checked;
            Settings.Default.CheckForBetaUpdates = cbCheckForBetaUpdates.Checked;

            Settings.Default.Save();
        }


        private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
        {
            lblOptionPopupVisibilityDuration.Enabled = cbActivatePopUps.Checked;
            nudPopUpVisibilityDuration.Enabled = cbActivatePopUps.Checked;
        }

        private void btnPlaySound_Click(object sender, System.EventArgs e)
        {
            if (rbOptionsPlaySound.Checked)
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer();
                player.Stream = Properties.Resources.dingdong;
                player.Play();
            }
            else if (rbOptionsSpeak.Checked)
            {
                try
                {
                    System.Speech.Synthesis.SpeechSynthesizer synth = new System.Speech.Synthesis.SpeechSynthesizer();
                    System.Speech.Synthesis.PromptBuilder builder = new System.Speech.Synthesis.PromptBuilder();

                    //Creates a prompt style
                    System.Speech.Synthesis.PromptStyle promptstyle = new System.Speech.Synthesis.PromptStyle();
                    promptstyle.Emphasis = System.Speech.Synthesis.PromptEmphasis.Moderate;
                    promptstyle.Rate = System.Speech.Synthesis.PromptRate.Slow;

                    builder.StartStyle(promptstyle);
                    builder.StartSentence();
                    builder.AppendText("Hello, " + Settings.Default.UserNickname + "!");
                    builder.EndSentence();
                    builder.StartSentence();
                    builder.AppendText("I will read aloud the titles of the incoming stories!");
                    builder.EndSentence();
                    builder.EndStyle();

                    synth.SpeakAsync(builder);
                }
                catch (System.Exception)
                {
                    Dialogs.MelridexMessageBox.ShowError("VOICE_INITIALIZATION_FAILED");
                }
                
            }
        }

        private void gbExplore_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            showHelp("Explore");
        }

        private void gbUpdates_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            showHelp("Updates");
        }

        private void gbSharing_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
        }

        private void gbNotifications_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            showHelp("Notifications");
        }

        private void gbGeneral_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            showHelp("General");
        }

        private void gbAdvanced_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            showHelp("Advanced");
        }

        private void showHelp(string category)
        {
            Starter.OpenUriInBrowser("http://www.feedreader-help.example/help/options.aspx#" + category);
        }

        private void cbShowTicker_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlTicker.Enabled = cbShowTicker.Checked;
        }

        private void rbOptionsSounds_CheckedChanged(object sender, System.EventArgs e)
        {
            btnPlaySound.Enabled = !rbOptionsNoSounds.Checked;
        }
    }
}
