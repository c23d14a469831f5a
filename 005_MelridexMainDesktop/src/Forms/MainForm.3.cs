/*
 * Builds the inbox of feed item cards, filters which of them are visible, shows a feed item's
 * first enclosure in its own tab, and runs an extended search on the server. Cards added to
 * pnlActual get handlers for voting, reading, recommending, who-reads, open/close and enclosures.
 * Read and vote marks go to MarkingManager and the client's hash URI lists, and then executeFilter
 * runs filterConditionMet again on every card to set its visibility. Opening or closing a card
 * sets selectedFeedItem and selectedFeedTitle, which refreshToolbar and the who-reads handler
 * depend on. The extended search locks the filter panels until its callback unlocks them on the UI
 * thread.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Controls;
using Melridex.External;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Utility;
using Melridex.Media;
using Melridex.Main.Desktop.Controls;
using Client = Melridex.ClientLib.Client;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Feed = FeedDotNet.Common.Feed;
using Form = System.Windows.Forms.Form;
using FormBorderStyle = System.Windows.Forms.FormBorderStyle;
using FormWindowState = System.Windows.Forms.FormWindowState;
using IAsyncResult = System.IAsyncResult;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Forms;
using Point = System.Drawing.Point;
using Resources = Melridex.Main.Desktop.Properties.Resources;
using Settings = Melridex.Main.Desktop.Properties.Settings;
using Size = System.Drawing.Size;
using ToolStripItem = System.Windows.Forms.ToolStripItem;
using Melridex.Common.Document;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DialogResult = System.Windows.Forms.DialogResult;
using EventArgs = System.EventArgs;
using Image = System.Drawing.Image;
using LinkLabelLinkClickedEventArgs = System.Windows.Forms.LinkLabelLinkClickedEventArgs;
using ListViewItem = System.Windows.Forms.ListViewItem;
using MouseDownEventArgs = System.Windows.Forms.MouseEventArgs;
using Timer = System.Windows.Forms.Timer;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

#endregion

namespace Melridex.Main.Desktop.Forms
{
    public partial class MainForm : Form
    {
        #region addFeedItemUI

        /// <summary>
        /// Safe to call from any thread: off the UI thread it posts itself with the same item to
        /// pnlActual and returns, so the card is always created and added on the thread that owns
        /// the panel.
        /// </summary>
        private void addFeedItemUI(UserFeedItem userFeedItem)
        {
            if (!pnlActual.InvokeRequired)
            {
                var uiFeedItem = new UIUserFeedItem(userFeedItem);

                uiFeedItem.MarkAsReadPossible = true;
                uiFeedItem.Voted += uiFeedItem_Voted;
                uiFeedItem.Read += uiFeedItem_Read;
                uiFeedItem.Recommend += uiFeedItem_Recommend;
                uiFeedItem.WhoReadsThisFeed += uiFeedItem_WhoReadsThisFeed;
                uiFeedItem.OpenCloseChanged += uiFeedItem_OpenCloseChanged;
                uiFeedItem.ShowEnclosure += uiFeedItem_ShowEnclosure;
                // The tab index comes from getNextFreeTabIndex on pnlActual, so keyboard
                // navigation follows the order in which cards are added.
                uiFeedItem.TabIndex = getNextFreeTabIndex(pnlActual);
                // With Dock set to Top, each card stacks along the panel's top edge instead of
                // needing a manual position.
                uiFeedItem.Dock = DockStyle.Top;

                // The current filter is applied when the card is inserted, so a new card follows
                // the search text and date range without running executeFilter over the whole
                // panel.
                if (!filterConditionMet(userFeedItem, txtSearch.Text.ToLowerInvariant()))
                    uiFeedItem.Visible = false;

                pnlActual.Controls.Add(uiFeedItem);
            }
            else
                pnlActual.BeginInvoke(new actionFeedItemDelegate(addFeedItemUI), userFeedItem);
        }

        #endregion

        /// <summary>
        /// Uses the item recorded by uiFeedItem_OpenCloseChanged, not the sender. Nothing happens
        /// when that item has no ParentMelridexFeed.
        /// </summary>
        private void uiFeedItem_WhoReadsThisFeed(object sender, EventArgs e)
        {
            if (selectedFeedItem.ParentMelridexFeed != null)
            {
                WhoReadsThisFeed(selectedFeedItem.ParentMelridexFeed.XmlUri.Uri, selectedFeedTitle);
            }
        }

        private void uiFeedItem_Recommend(object sender, EventArgs e)
        {
            // The inbox holds UIUserFeedItem cards, the recommended tab UIFeedItem cards.
            UIUserFeedItem uiUserFeedItem = sender as UIUserFeedItem;
            // When the sender is not a UIUserFeedItem, it is cast to UIFeedItem, and that card's
            // FeedItem hash URI is used instead.
            Recommend(uiUserFeedItem != null ? uiUserFeedItem.UserFeedItem.HashUri : ((UIFeedItem)sender).FeedItem.HashUri);
        }

        /// <summary>
        /// Marks the item read and then refilters, so the card disappears at once unless read items
        /// are shown. Unless ShowNextStory is on, focus then moves to the card's parent panel.
        /// </summary>
        private void uiFeedItem_Read(object sender, EventArgs e)
        {
            var userFeedItem = ((UIUserFeedItem)sender).UserFeedItem;

            markUserFeedItemAsRead(userFeedItem);
            executeFilter();
            if (!Settings.Default.ShowNextStory)
                ((UIUserFeedItem) sender).Parent.Focus();
        }

        #region ShowEnclosure

        private void uiFeedItem_ShowEnclosure(object sender, EventArgs size)
        {
            ShowEnclosure(sender);
        }

        /// <summary>
        /// Public, so it can be called with either card type. When the client is offline it stops
        /// after an info box. Only the first enclosure of the item is used.
        /// </summary>
        public void ShowEnclosure(object sender)
        {
            if (Client.Instance.CurrentStatus == Status.Offline)
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            // Stays true for any sender. Only the two card branches below can clear it, when their
            // item has no enclosures.
            bool enclosureExists = true;

            string title = string.Empty;
            string encUri = string.Empty;
            string type = string.Empty;
            int enclosureLength = 0;

            if (sender is UIUserFeedItem)
            {
                var uiFeedItem = (UIUserFeedItem) sender;

                if (uiFeedItem.UserFeedItem.Enclosures.Count > 0)
                {
                    // Uses the enclosure's own title when it is not empty, and the item title
                    // otherwise.
                    if (uiFeedItem.UserFeedItem.Enclosures[0].Title.Length > 0)
                        title = uiFeedItem.UserFeedItem.Enclosures[0].Title;
                    else
                        title = uiFeedItem.UserFeedItem.Title;

                    encUri = uiFeedItem.UserFeedItem.Enclosures[0].Uri;
                    enclosureLength = uiFeedItem.UserFeedItem.Enclosures[0].Length;
                    type = uiFeedItem.UserFeedItem.Enclosures[0].Type;
                }
                else
                    enclosureExists = false;
            }
            else if (sender is UIFeedItem)
            {
                var uiFeedItem = (UIFeedItem) sender;

                if (uiFeedItem.FeedItem.Enclosures.Count > 0)
                {
                    if (uiFeedItem.FeedItem.Enclosures[0].Title.Length > 0)
                        title = uiFeedItem.FeedItem.Enclosures[0].Title;
                    else
                        title = uiFeedItem.FeedItem.Title;

                    encUri = uiFeedItem.FeedItem.Enclosures[0].Uri;
                    enclosureLength = uiFeedItem.FeedItem.Enclosures[0].Length;
                    type = uiFeedItem.FeedItem.Enclosures[0].Type;
                }
                else
                    enclosureExists = false;
            }

            if (enclosureExists)
            {
                // Each call creates and selects a new tab and points the tpEnclosure and
                // pnlEnclosure fields at the new controls.
                tpEnclosure = new TabPage(Client.Instance.Translate("tpEnclosure", ResourceTextType.Client));
                tpEnclosure.ToolTipText = Client.Instance.Translate("tpEnclosure", ResourceTextType.Client);
                tpEnclosure.Name = "tpEnclosure";
                tpEnclosure.ImageIndex = 9;
                tpEnclosure.BackColor = Color.FromArgb(249, 252, 255);
                tpEnclosure.Tag = TabPageMode.Dynamic;

                tcMain.TabPages.Add(tpEnclosure);
                tcMain.SelectedTab = tpEnclosure;

                pnlEnclosure = new Panel();
                pnlEnclosure.Controls.Clear();
                pnlEnclosure.Dock = DockStyle.Fill;
                tpEnclosure.Controls.Add(pnlEnclosure);

                var gpMain = new GradientPanel();
                gpMain.Radius = 2;
                gpMain.BorderWidth = 10;
                gpMain.BorderStyle = BorderStyle.FixedSingle;
                gpMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left) | AnchorStyles.Right));
                gpMain.Location = new Point(12, 12);
                // The height is three quarters of the width, with integer division. For example, a
                // panel 402 wide gives 378 by 282, because 378/4 is 94 and 94*3 is 282.
                // MinimumSize keeps at least 260 by 195, which is also 4:3.
                gpMain.Size = new Size(pnlEnclosure.Width - 24, (pnlEnclosure.Width - 24)/4*3);
                gpMain.MinimumSize = new Size(260, 195);
                // Path.GetExtension keeps the leading dot, so the configured media type lists are
                // checked for values such as ".mp3".
                string extension = Path.GetExtension(encUri);
                // Layout is suspended before the try block and resumed after the catch, so it is
                // resumed even when creating or starting a player throws.
                pnlEnclosure.SuspendLayout();
                gpMain.SuspendLayout();
                pnlEnclosure.Controls.Add(gpMain);

                try
                {
                    // The lists are checked in order: Windows Media, then QuickTime, then images.
                    // The first list that contains the extension decides how the enclosure is
                    // shown.
                    if (Settings.Default.MediaTypesWM.Contains(extension))
                    {
                        IMediaPlayer wmPlayer = new WinPlayer();
                        wmPlayer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left) | AnchorStyles.Right));
                        wmPlayer.Location = new Point(14, 14);
                        // The player sits 14 pixels inside the gradient panel on every side, so 28
                        // is taken from each dimension.
                        wmPlayer.Size = new Size(gpMain.Width - 28, gpMain.Height - 28);
                        wmPlayer.ErrorOccurred += player_ErrorOccurred;
                        wmPlayer.AddToControl(gpMain);
                        // Playback starts only after the error handler is attached and the player
                        // is placed in gpMain, so an early failure still reaches
                        // player_ErrorOccurred.
                        wmPlayer.Play(encUri);
                    }
                    else if (Settings.Default.MediaTypesQT.Contains(extension))
                    {
                        IMediaPlayer qtPlayer = new QTPlayer();
                        qtPlayer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left) | AnchorStyles.Right));
                        qtPlayer.Location = new Point(14, 14);
                        qtPlayer.Size = new Size(gpMain.Width - 28, gpMain.Height - 28);
                        qtPlayer.ErrorOccurred += player_ErrorOccurred;
                        qtPlayer.AddToControl(gpMain);
                        qtPlayer.Play(encUri);
                    }
                    else if (Settings.Default.MediaTypesIMG.Contains(extension))
                    {
                        var pbImage = new PictureBox();
                        pbImage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left) | AnchorStyles.Right));
                        pbImage.Location = new Point(14, 14);
                        pbImage.Size = new Size(gpMain.Width - 28, gpMain.Height - 28);
                        pbImage.SizeMode = PictureBoxSizeMode.Zoom;
                        pbImage.InitialImage = Resources.ajax_loader;

                        // The shared progress bar is switched to Continuous so it can show the
                        // load percentage. LoadCompleted switches it back to Marquee and hides it.
                        tsProgress.Style = ProgressBarStyle.Continuous;
                        tsProgress.Visible = true;

                        pbImage.Cursor = Cursors.Hand;
                        // PictureBox raises LoadProgressChanged only for asynchronous loads
                        // started through ImageLocation. Setting ImageLocation last, after the
                        // handlers and the parent are in place, makes sure no progress or
                        // completion event is missed.
                        pbImage.LoadProgressChanged += (o, pce) => { tsProgress.Value = pce.ProgressPercentage; };
                        pbImage.LoadCompleted += (e, g) =>
                                                     {
                                                         tsProgress.Visible = false;
                                                         tsProgress.Style = ProgressBarStyle.Marquee;
                                                     };
                        pbImage.Click += (e, g) =>
                                             {
                                                 Starter.OpenUriInBrowser(encUri);
                                             };

                        gpMain.Controls.Add(pbImage);

                        pbImage.ImageLocation = encUri;
                    }
                    else
                    {
                        // For an unknown extension, the user may open the URI in the browser
                        // instead. The tab created above is removed in either case.
                        if (MelridexMessageBox.ShowQuestion("MEDIA_NOT_SUPPORTED", type) == DialogResult.Yes)
                            Starter.OpenUriInBrowser(encUri);

                        tcMain.TabPages.Remove(tpEnclosure);
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and shown, but the tab stays open with the empty panel.
                    Log4.Error(Client.Instance.Translate("MEDIA_LOAD_FAILED", ResourceTextType.Error), ex);
                    MessageBox.Show(Client.Instance.Translate("MEDIA_LOAD_FAILED", ResourceTextType.Error), Text);
                }
                gpMain.ResumeLayout(false);
                pnlEnclosure.ResumeLayout(false);

                var topMedia = new TopHeaderPanel();
                topMedia.Name = "pnlTopMedia";
                topMedia.Height = 27;
                topMedia.Dock = DockStyle.Top;
                topMedia.Title = title;
                // The size is shown in the largest whole unit, with integer division. For example,
                // 5,000,000 bytes gives 4882 KB, which is 4 MB. 3000 bytes gives 2 KB, and 500
                // gives 500 bytes. A length of zero or less adds nothing.
                if (enclosureLength > 0)
                {
                    string displayLength = string.Empty;
                    if (enclosureLength/1024/1024 > 0)
                        displayLength = (enclosureLength/1024/1024) + Client.Instance.Translate("MB", ResourceTextType.Application);
                    else if (enclosureLength/1024 > 0)
                        displayLength = (enclosureLength/1024) + Client.Instance.Translate("KB", ResourceTextType.Application);
                    else
                        displayLength = enclosureLength + Client.Instance.Translate("BYTE", ResourceTextType.Application);

                    topMedia.Title += "  (" + Client.Instance.Translate("SIZE", ResourceTextType.Application) + ": "  + displayLength + ")";
                }

                // The header is added after the fill panel. WinForms docks the controls added last
                // first, so the header takes the top strip and the panel fills the rest.
                tpEnclosure.Controls.Add(topMedia);
            }
            else
            {
                // Logs the sender's string form to identify the card that had no enclosure.
                Log4.Error("Element has no enclosures. Object: " + sender);
                MessageBox.Show(Client.Instance.Translate("MEDIA_LOAD_FAILED", ResourceTextType.Error), Text);
            }
        }

        private void player_ErrorOccurred(MediaErrorEventArgs eventArgs)
        {
            try
            {
                // Shows the player's description and failing source after the translated failure
                // text.
                MessageBox.Show(Client.Instance.Translate("MEDIA_LOAD_FAILED", ResourceTextType.Error) + Environment.NewLine + eventArgs.Description + Environment.NewLine + eventArgs.SourceUri, Text);
            }
                // prevent InvalidCastExceptions --> the faulty SourceUri is not always parseable
            catch (InvalidCastException)
            {
                MessageBox.Show(Client.Instance.Translate("MEDIA_LOAD_FAILED", ResourceTextType.Error), Text);
            }
        }

        #endregion

        /// <summary>
        /// Clears the selection and then scans every card. The last open card that passes wins, so
        /// with two open cards the one with the higher index becomes selectedFeedItem. A read card
        /// counts only while read items are shown.
        /// </summary>
        private void uiFeedItem_OpenCloseChanged(object sender, EventArgs e)
        {
            selectedFeedItem = null;
            selectedFeedTitle = string.Empty;

            for (int i = 0; i < pnlActual.Controls.Count; i++)
            {
                // Casts every control in pnlActual, so the panel must hold only UIUserFeedItem
                // cards when this runs.
                var uiUserFeedItem = (UIUserFeedItem) pnlActual.Controls[i];

                if (uiUserFeedItem != null && uiUserFeedItem.IsOpen)
                {
                    if (!uiUserFeedItem.UserFeedItem.Read || cbShowFeedItemsMarkedAsRead.Checked)
                    {
                        selectedFeedItem = uiUserFeedItem.UserFeedItem;

                        if (uiUserFeedItem.ParentUserFeed != null)
                        {
                            // Without a ParentUserFeed, the title stays empty while the item is
                            // still selected.
                            selectedFeedTitle = uiUserFeedItem.ParentUserFeed.Title;
                        }
                    }
                }
            }

            // Called last, so the toolbar reflects the selection just computed.
            refreshToolbar();
        }

        /// <summary>
        /// Disables both command pairs first, then enables them again. Who-reads needs a selected
        /// item or a selected feed, while recommend needs a selected item.
        /// </summary>
        private void refreshToolbar()
        {
            tsbRecommended.Enabled = false;
            miRecommended.Enabled = false;
            tsbWhoReadsThisFeed.Enabled = false;
            miWhoReadsThisFeed.Enabled = false;

            if (selectedFeedItem != null || selectedFeed != null)
            {
                tsbWhoReadsThisFeed.Enabled = true;
                miWhoReadsThisFeed.Enabled = true;
            }

            if (selectedFeedItem != null)
            {
                tsbRecommended.Enabled = true;
                miRecommended.Enabled = true;
            }
        }

        /// <summary>
        /// Records the vote with MarkingManager and adds the hash URI to the voted list once. It
        /// then puts the single item into the history through a one-item list.
        /// </summary>
        private void uiFeedItem_Voted(object sender, EventArgs e)
        {
            UserFeedItem userFeedItem = ((UIUserFeedItem)sender).UserFeedItem;

            MarkingManager.Instance.AddVote(userFeedItem.HashUri, userFeedItem.FeedId, userFeedItem.Vote);

            if (!Client.Instance.VotedUserFeedItemsHashUris.Contains(userFeedItem.HashUri))
                Client.Instance.VotedUserFeedItemsHashUris.Add(userFeedItem.HashUri);

            var temp = new List<UserFeedItem>();
            temp.Add(userFeedItem);
            addHistoryUserFeedItems(temp, false);

            // Marking as read is optional here. When the setting is off, the voted card stays
            // visible as unread.
            if (Settings.Default.MarkVotedFeedUserItemsAsRead)
            {
                markUserFeedItemAsRead(userFeedItem);
                executeFilter();
            }
            if (!Settings.Default.ShowNextStory)
                ((UIUserFeedItem)sender).Parent.Focus();
        }

        /// <summary>
        /// Adds the hash URI only if it is missing, so repeated reads leave one entry. The item's
        /// Read flag is passed to MarkingManager as it stands, and the unread counter is then
        /// recounted.
        /// </summary>
        private void markUserFeedItemAsRead(UserFeedItem userFeedItem)
        {
            if (!Client.Instance.ReadUserFeedItemsHashUris.Contains(userFeedItem.HashUri))
                Client.Instance.ReadUserFeedItemsHashUris.Add(userFeedItem.HashUri);

            MarkingManager.Instance.MarkAsRead(userFeedItem.HashUri, userFeedItem.FeedId, userFeedItem.Read);

            updateUnreadFeedItemsCount();
        }

        /// <summary>
        /// Counts unread items over all cards, hidden ones included, so the number does not depend
        /// on the current filter. The count fills the translated status text as its first format
        /// argument.
        /// </summary>
        private void updateUnreadFeedItemsCount()
        {
            int unreadFeedItemsCount = 0;

            foreach (UIUserFeedItem ui in pnlActual.Controls)
            {
                if (!ui.UserFeedItem.Read)
                    unreadFeedItemsCount++;
            }

            tslUnreadItems.Text = string.Format(Client.Instance.Translate("tslUnreadItems", ResourceTextType.Client),
                                                unreadFeedItemsCount);
        }

        #region Filter

        private void btnShowFilter_Click(object sender, EventArgs e)
        {
            ShowFilter();
        }

        /// <summary>
        /// Toggles the filter options. Hiding them also hides the extended search. Showing them
        /// lets showPnlFilterExtended decide about the extended search, then selects the search
        /// text so typing replaces it.
        /// </summary>
        public void ShowFilter()
        {
            if (pnlFilterOptions.Visible)
            {
                btnShowFilter.Image = Resources.down;
                pnlFilterOptions.Visible = false;
                flpExtendedSearch.Visible = false;
            }
            else
            {
                btnShowFilter.Image = Resources.up;
                pnlFilterOptions.Visible = true;

                showPnlFilterExtended();

                txtSearch.SelectAll();
                txtSearch.Focus();
            }
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            resetSearchString();
        }

        /// <summary>
        /// Puts the translated placeholder back when the box is empty. filterConditionMet and
        /// llStartExtendedSearch treat that placeholder as "no search text".
        /// </summary>
        private void resetSearchString()
        {
            if (txtSearch.Text == string.Empty)
            {
                txtSearch.Text = Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH",
                                                           ResourceTextType.Application);
                txtSearch.SelectAll();
            }
        }

        /// <summary>
        /// Restarts the timer on every key release, so filtering runs only after typing pauses for
        /// the timer interval.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            filterSearchTimer.Stop();
            filterSearchTimer.Start();
        }

        /// <summary>
        /// Clears the placeholder on the first click so the user types into an empty box.
        /// </summary>
        private void txtSearch_MouseDown(object sender, MouseDownEventArgs e)
        {
            if (txtSearch.Text == Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH",
                                                            ResourceTextType.Application))
                txtSearch.Text = string.Empty;
        }

        private void dtpFrom_CloseUp(object sender, EventArgs e)
        {
            showPnlFilterExtended();
        }

        /// <summary>
        /// The extended search is offered when the from-date lies before the local window of
        /// LoadNewItemsOfLastDays days counted back from today in UTC, or when read items are
        /// shown. With a setting of 7, a from-date 8 days back shows it, and one 7 days back does
        /// not.
        /// </summary>
        private void showPnlFilterExtended()
        {
            tpInbox.SuspendLayout();
            var date = dtpFrom.Value;

            if (date.Date < DateTime.UtcNow.AddDays((double)Settings.Default.LoadNewItemsOfLastDays*-1).Date || cbShowFeedItemsMarkedAsRead.Checked)
            {
                flpExtendedSearch.Visible = true;
                flpExtendedSearch.BringToFront();
            }
            else
                flpExtendedSearch.Visible = false;

            // Bringing pnlSpl and then pnlActual to the front sets the z-order again, which
            // WinForms uses to order docking, after the extended search panel has moved.
            pnlSpl.BringToFront();
            pnlActual.BringToFront();

            tpInbox.ResumeLayout(true);
        }

        private void dtpTillFrom_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the range ordered. Moving the till-date before the from-date pulls the
            // from-date back to the same value.
            if (dtpFrom.Value > dtpTill.Value)
                dtpFrom.Value = dtpTill.Value;
            showPnlFilterExtended();
            executeFilter();
        }

        private void cbShowFeedItemsMarkedAsRead_CheckedChanged(object sender, EventArgs e)
        {
            showPnlFilterExtended();
            executeFilter();
        }

        /// <summary>
        /// Runs a server search over the chosen period. A placeholder search becomes an empty
        /// string, and a text shorter than 4 characters asks for confirmation first. When
        /// ShowConfirmations is off, both cases go ahead without asking.
        /// </summary>
        private void llStartExtendedSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Client.Instance.CurrentStatus == Status.Offline)
            {
                MelridexMessageBox.ShowInfo("EXECUTE_FAILED_OFFLINE");
                return;
            }

            bool go = true;
            string searchItem = txtSearch.Text;

            if (searchItem == Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH", ResourceTextType.Application))
            {
                searchItem = string.Empty;
                
                if (Settings.Default.ShowConfirmations && MelridexMessageBox.ShowQuestion("FILTER_EMPTY_QUERYSTRING") == DialogResult.No)
                    go = false;
            }
            else if (searchItem != Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH", ResourceTextType.Application) && searchItem.Length < 4)
            {
                if (Settings.Default.ShowConfirmations && MelridexMessageBox.ShowQuestion("FILTER_SHORT_QUERYSTRING") == DialogResult.No)
                    go = false;
            }

            if (go)
            {
                // The progress bar is shown and the filter controls are locked until the callback
                // unlocks them, whatever the outcome.
                tsProgress.Visible = true;
                pnlFilter.Enabled = false;
                pnlFilterOptions.Enabled = false;
                flpExtendedSearch.Enabled = false;

                var period = new Period(dtpFrom.Value, dtpTill.Value);

                var form = new SearchFeedItemsForm();
                form.Period = period;
                form.SearchText = searchItem;
                form.GetReadItemsAsWell = cbShowFeedItemsMarkedAsRead.Checked;

                // The call is asynchronous and completes in searchFeedItemsCompleted(IAsyncResult)
                // off the UI thread.
                mainService.Execute(MethodNames.FEED_SearchFeedItems, form, searchFeedItemsCompleted);
            }
        }

        /// <summary>
        /// Service callback, running off the UI thread. It only ends the call and hands the
        /// response to the UI thread. Exceptions here are logged, and the locked input is unlocked
        /// on the UI thread.
        /// </summary>
        private void searchFeedItemsCompleted(IAsyncResult ar)
        {
            try
            {
                // Expects Execute to pass the service client as the async state, because it is
                // used here to end the call.
                var service = (MainServiceClient)ar.AsyncState;
                // The channel state is checked before EndExecute, so a faulted channel ends in the
                // catch block.
                ErrorHandling.CheckServiceCommunicationState(service.State);
                var resp = service.EndExecute(ar);

                // The delegate type picks the Response overload, which then runs on the UI thread.
                BeginInvoke(new ServiceExecutionCompletedDelegate(searchFeedItemsCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("Search FeedItems failed.", ex);
                BeginInvoke(new MethodInvoker(delegate
                                                  {
                                                      tsProgress.Visible = false;
                                                      pnlFilter.Enabled = true;
                                                      pnlFilterOptions.Enabled = true;
                                                      flpExtendedSearch.Enabled = true;
                                                  }));
            }
        }

        /// <summary>
        /// Runs on the UI thread. On success, the items from GetOnlyNewUserFeedItems are linked to
        /// their user feeds and posted to addUserFeedItems. The controls are unlocked on both
        /// branches.
        /// </summary>
        private void searchFeedItemsCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                UserFeedListDocument doc = (UserFeedListDocument)resp.Document;

                List<UserFeedItem> tbAdded = Client.Instance.GetOnlyNewUserFeedItems(doc.UserFeedList);
                Client.Instance.AssociateWithUserFeeds(tbAdded);

                // Posted with BeginInvoke, so the cards are added after this handler returns and
                // the controls are unlocked.
                pnlActual.BeginInvoke(new actionUserFeedItemsDelegate(addUserFeedItems), tbAdded, false);
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
                Log4.Error("Search FeedItems failed.");
            }

            tsProgress.Visible = false;
            pnlFilter.Enabled = true;
            pnlFilterOptions.Enabled = true;
            flpExtendedSearch.Enabled = true;
        }

        /// <summary>
        /// Stops first, so each typing pause gives one tick. It then restores the placeholder if
        /// the box was cleared and filters.
        /// </summary>
        private void filterSearchTimer_Tick(object sender, EventArgs e)
        {
            filterSearchTimer.Stop();
            resetSearchString();
            executeFilter();
        }

        private void filterChangeDateTimer_Tick(object sender, EventArgs e)
        {
            // Only in the first minutes after local midnight: if the till-date is still yesterday,
            // it moves to today so the range keeps including new items.
            if (DateTime.Now.Hour == 0 && DateTime.Now.Minute <= 3)
            {
                if (dtpTill.Value.AddDays(1).Date == DateTime.Now.Date)
                    dtpTill.Value = DateTime.Now.Date;
            }
        }

        // contains all filter logic
        private void executeFilter()
        {
            // The search text is lowercased once for all cards. Layout is suspended so hiding or
            // showing many cards lays the panel out only once.
            string searchItem = txtSearch.Text.ToLowerInvariant();

            pnlActual.SuspendLayout();

            for (int i = 0; i < pnlActual.Controls.Count; i++)
            {
                // Controls that are not UIUserFeedItem cards are skipped.
                var uiFeedItem = pnlActual.Controls[i] as UIUserFeedItem;
                if (uiFeedItem != null)
                {
                    var userFeedItem = uiFeedItem.UserFeedItem;

                    if (filterConditionMet(userFeedItem, searchItem))
                        uiFeedItem.Visible = true;
                    else
                        uiFeedItem.Visible = false;
                }
            }

            pnlActual.ResumeLayout(true);
        }

        /// <summary>
        /// A card is visible only when the from-date test, the till-date test, the text test and
        /// the read/feed test all pass.
        /// </summary>
        private bool filterConditionMet(UserFeedItem userFeedItem, string searchItem)
        {
            bool filterOn = true, dateFilterOn = false, dateFilterOn2 = false, stringOn;

            if (userFeedItem.Published != null || userFeedItem.Updated != null)
            {
                // Published is tried first, and Updated only when Published is missing or fails.
                // For example, with Published ten days ago, Updated yesterday and a from-date
                // three days back, the test passes through Updated.
                if ((userFeedItem.Published != null && ((DateTime) userFeedItem.Published).Date >= dtpFrom.Value.Date))
                    dateFilterOn = true;
                else if ((userFeedItem.Updated != null && ((DateTime) userFeedItem.Updated).Date >= dtpFrom.Value.Date))
                    dateFilterOn = true;

                if ((userFeedItem.Published != null && ((DateTime) userFeedItem.Published).Date <= dtpTill.Value.Date))
                    dateFilterOn2 = true;
                else if ((userFeedItem.Updated != null && ((DateTime) userFeedItem.Updated).Date <= dtpTill.Value.Date))
                    dateFilterOn2 = true;
            }
            else
            {
                // Items without Published or Updated pass both date tests.
                dateFilterOn = true;
                dateFilterOn2 = true;
            }

            // The lowercased placeholder means no text filter. Otherwise title, summary, content
            // or tags must contain the text. An empty string is contained in every string, so it
            // matches all.
            stringOn = searchItem == Client.Instance.Translate("FILTER_TYPE_HERE_TO_START_SEARCH", ResourceTextType.Application).ToLowerInvariant()
                       || userFeedItem.Title.ToLowerInvariant().Contains(searchItem)
                       || userFeedItem.Summary.ToLowerInvariant().Contains(searchItem)
                       || userFeedItem.Content.ToLowerInvariant().Contains(searchItem)
                       || userFeedItem.TagExists(searchItem);

            var userFeed = Client.Instance.FindUserFeed(userFeedItem.FeedId);
            if (userFeed != null)
            {
                // A match in the feed's user title or user tags also counts, so every item of a
                // matching feed passes the text test.
                if (userFeed.UserTitle.ToLowerInvariant().Contains(searchItem) || userFeed.UserTags.Contains(searchItem))
                {
                    stringOn = true;
                }
            }

            if (userFeedItem.Read && !cbShowFeedItemsMarkedAsRead.Checked)
                filterOn = false;

            // A positive lastSelectedFilterOnFeeds limits the list to that feed id. Zero or less
            // shows all feeds.
            if (lastSelectedFilterOnFeeds > 0 && userFeedItem.FeedId != lastSelectedFilterOnFeeds)
                filterOn = false;

            if (filterOn && dateFilterOn && dateFilterOn2 && stringOn)
                return true;
            return false;
        }

        #endregion

        private void btnFilterOnFeeds_Click(object sender, EventArgs e)
        {
            // The sender must be a PictureBox. The menu opens 9 pixels right of and below its
            // top-left corner.
            cmFilterOnFeeds.Show((PictureBox) sender, 9, 9);
        }
    }
}
