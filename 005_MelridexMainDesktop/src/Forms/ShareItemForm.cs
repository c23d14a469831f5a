/*
 * Builds a share request from drag and drop: approved friends dropped on the upper panel become
 * recipients, while users, recipients, feeds and stories dropped on the lower panel become items
 * to share. Four lists hold this state, and the two refresh methods rebuild the recipient chips
 * and the item list from those lists after every change. OK and Ctrl+Enter call execute, which
 * turns the lists into IDs, starts an asynchronous service call and notifies each recipient. The
 * service callback passes the Response back to the UI thread, where the form closes on success or
 * shows the errors and enables OK again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Common;
using Melridex.Common.Feeds;
using Melridex.Common.Form;
using Melridex.Common.User;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    public partial class ShareItemForm : Form
    {
        #region CTOR

        /// <summary>
        /// The service client is created once per form and used by each execute call.
        /// </summary>
        public ShareItemForm()
        {
            this.InitializeComponent();
            this.mainService = new Melridex.ClientLib.Services.MainService();
        }
        #endregion

        #region EVENTHANDLER

        /// <summary>
        /// Runs once the controls exist, so the translated texts and the label sizes are available
        /// here.
        /// </summary>
        private void ShareItemForm_Load(object sender, EventArgs e)
        {
            #region OPTIONS

			// TopMost: KeepWindowOnTop setting
			if (Melridex.Main.Desktop.Properties.Settings.Default.KeepWindowOnTop)
			{
				this.TopMost = true;
			}

            #endregion

            #region TRANSLATE UI COMPONENTS
            Translator.TranslateCommonControls(this.Controls);
            
            this.btnOK.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Static);
            this.btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Static);

            this.chTitle.Text = Client.Instance.Translate("chShareItemTitle", ResourceTextType.Form);
            
            this.chType.Text = Client.Instance.Translate("chShareItemType", ResourceTextType.Form);

            this.Text = Client.Instance.Translate("FORM_SHARE_ITEMS", ResourceTextType.Window);
            #endregion

            // Centring comes after translation because both placeholder labels are AutoSize, so
            // their width depends on the text they end up with.
            this.alignLabel(this.lblShareItemsDragRecipients);
            this.alignLabel(this.lblShareItemsDragItems);
        }

        /// <summary>
        /// Copy is shown only for a recipient that is not null and approved by both sides. Any
        /// other payload leaves Effect unchanged, so the drop is not offered.
        /// </summary>
        private void pnlRecipients_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragObject)))
            {
                DragObject dropObject = (DragObject)e.Data.GetData(typeof(DragObject));
                if (dropObject.DragType == DragType.Recipient && dropObject.Recipient != null && dropObject.Recipient.ApprovedByFriend && dropObject.Recipient.ApprovedByMe)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// The drop repeats the DragOver checks and adds a check for a duplicate ID, because
        /// DragOver does not look at the current list. Dropping the same friend twice leaves a
        /// single entry.
        /// </summary>
        private void pnlRecipients_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragObject)))
            {
                DragObject dropObject = (DragObject)e.Data.GetData(typeof(DragObject));
                if (dropObject.DragType == DragType.Recipient && dropObject.Recipient != null && !this.isRecipientExists(dropObject.Recipient) && dropObject.Recipient.ApprovedByFriend && dropObject.Recipient.ApprovedByMe)
                {
                    this.recipients.Add(dropObject.Recipient);
                    this.refreshRecipientsField();
                }
            }
        }

        /// <summary>
        /// The items panel accepts four drag types and does not check approval, so any recipient or
        /// user can be shared as an item.
        /// </summary>
        private void pnlItemsToShare_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragObject)))
            {
                DragObject dragObject = (DragObject)e.Data.GetData(typeof(DragObject));
                if (dragObject.DragType == DragType.User || dragObject.DragType == DragType.Recipient || dragObject.DragType == DragType.Feed || dragObject.DragType == DragType.FeedItem)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void pnlItemsToShare_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragObject)))
            {
                DragObject dragObject = (DragObject)e.Data.GetData(typeof(DragObject));
                // A dropped recipient goes into shareUsers, the same list as dropped users. No
                // duplicate check is made here, so dropping the same feed twice adds two rows.
                switch (dragObject.DragType)
                {
                    case DragType.Feed:
                        this.shareFeeds.Add(dragObject.MelridexFeed);
                        break;
                    case DragType.FeedItem:
                        this.shareFeedItems.Add(dragObject.MelridexFeedItem);
                        break;
                    case DragType.Recipient:
                        this.shareUsers.Add(dragObject.Recipient);
                        break;
                    case DragType.User:
                        this.shareUsers.Add(dragObject.User);
                        break;
                }

                this.refreshSharedItemsField();
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Ctrl+Enter is caught here even while a child control
        /// has focus.
        /// </summary>
        private void ShareItemForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.Enter))
            {
                this.DialogResult = DialogResult.OK;
                this.execute();
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one row can be selected and removed.
        /// </summary>
        private void lvShareItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (this.lvShareItems.SelectedItems.Count > 0)
                    this.removeSelectedSharedItem();
            }
        }

        /// <summary>
        /// The row's Tag shows which of the three lists holds the item. A dropped recipient is
        /// stored in shareUsers, so its Tag is caught by the User test.
        /// </summary>
        private void removeSelectedSharedItem()
        {
            if (this.lvShareItems.SelectedItems.Count > 0)
            {
                object tag = this.lvShareItems.SelectedItems[0].Tag;
                if (tag is User)
                {
                    this.shareUsers.Remove((User)this.lvShareItems.SelectedItems[0].Tag);
                }
                else if (tag is MelridexFeed)
                {
                    this.shareFeeds.Remove((MelridexFeed)this.lvShareItems.SelectedItems[0].Tag);
                }
                else if (tag is MelridexFeedItem)
                {
                    this.shareFeedItems.Remove((MelridexFeedItem)this.lvShareItems.SelectedItems[0].Tag);
                }
            }
            // The list view is rebuilt even when no row was selected.
            this.refreshSharedItemsField();
        }

        private void tsmiRemoveSharedItem_Click(object sender, EventArgs e)
        {
            this.removeSelectedSharedItem();
        }

        #region COMMON BUTTONS

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.execute();
        }
        #endregion
        #endregion

        #region PROPERTIES

        /// <summary>
        /// The getter returns the live list, so adding to it from outside does not refresh the
        /// chips. Only the setter and this form's own handlers call refreshRecipientsField.
        /// </summary>
        private List<Friend> recipients = new List<Friend>();
        public List<Friend> Recipients
        {
            get
            {
                return this.recipients;
            }
            set {
                this.recipients = value;
                this.refreshRecipientsField();
            }
        }

        /// <summary>
        /// Like the other share lists, assigning a new list rebuilds the item view, but changes
        /// made through the getter do not.
        /// </summary>
        private List<User> shareUsers = new List<User>();
        public List<User> ShareUsers
        {
            get { return this.shareUsers; }
            set
            {
                this.shareUsers = value;
                this.refreshSharedItemsField();
            }
        }

        private List<MelridexFeed> shareFeeds = new List<MelridexFeed>();
        public List<MelridexFeed> ShareFeeds
        {
            get { return this.shareFeeds; }
            set
            {
                this.shareFeeds = value;
                this.refreshSharedItemsField();
            }
        }

        private List<MelridexFeedItem> shareFeedItems = new List<MelridexFeedItem>();
        public List<MelridexFeedItem> ShareFeedItems
        {
            get { return this.shareFeedItems; }
            set
            {
                this.shareFeedItems = value;
                this.refreshSharedItemsField();
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Clears and recreates every recipient chip from the recipients list. OK is enabled only
        /// while at least one recipient is present, and the placeholder label shows only while the
        /// list is empty.
        /// </summary>
        private void refreshRecipientsField()
        {
            this.btnOK.Enabled = this.recipients.Count > 0;
            this.lblShareItemsDragRecipients.Visible = this.recipients.Count <= 0;
            this.flpRecipients.SuspendLayout();
            this.flpRecipients.Visible = this.recipients.Count > 0;
            this.flpRecipients.Controls.Clear();
            UIRecipient uiRecipient;
            foreach (Friend item in this.recipients)
            {
                uiRecipient = new UIRecipient(item);
                // Each new chip gets its own handler. The old chips are dropped by Controls.Clear,
                // so handlers do not pile up on controls that are still shown.
                uiRecipient.RecipientRemoved += new EventHandler(this.uiRecipient_RecipientRemoved);
                this.flpRecipients.Controls.Add(uiRecipient);
            }
            this.flpRecipients.ResumeLayout(true);
        }

        /// <summary>
        /// Rows appear in a fixed order: users first, then feeds, then stories. The first column
        /// holds the translated type and the second holds the display title.
        /// </summary>
        private void refreshSharedItemsField()
        {
            this.lblShareItemsDragItems.Visible = !this.isAnySharedItemExists();
            this.lvShareItems.Visible = this.isAnySharedItemExists();
            this.lvShareItems.Items.Clear();
            ListViewItem item;
            foreach (User user in this.shareUsers)
            {
                item = new ListViewItem(Client.Instance.Translate("USER", ResourceTextType.Other));
                item.Tag = user;
                item.SubItems.Add(user.NickName);
                this.lvShareItems.Items.Add(item);
            }

            foreach (MelridexFeed melridexFeed in this.shareFeeds)
            {
                item = new ListViewItem(Client.Instance.Translate("FEED", ResourceTextType.Other));
                item.Tag = melridexFeed;
                // For a UserFeed, a non-empty UserTitle takes the place of Title. For example, a
                // UserFeed with UserTitle "News" and Title "Feed A" is listed as "News".
                if (melridexFeed is UserFeed)
                {
                    UserFeed userFeed = (UserFeed)melridexFeed;
                    if (!string.IsNullOrEmpty(userFeed.UserTitle))
                    {
                        item.SubItems.Add(userFeed.UserTitle);
                    }
                    else
                    {
                        item.SubItems.Add(melridexFeed.Title);
                    }
                }
                else
                {
                    item.SubItems.Add(melridexFeed.Title);
                }

                this.lvShareItems.Items.Add(item);
            }

            foreach (MelridexFeedItem melridexFeedItem in this.shareFeedItems)
            {
                item = new ListViewItem(Client.Instance.Translate("STORY", ResourceTextType.Other));
                item.Tag = melridexFeedItem;
                item.SubItems.Add(melridexFeedItem.Title);
                this.lvShareItems.Items.Add(item);
            }
        }

        private bool isAnySharedItemExists()
        {
            if (this.shareUsers.Count > 0 || this.shareFeeds.Count > 0 || this.shareFeedItems.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the list in place from a copy, so the instance returned by Recipients stays the
        /// same. Every entry that compares unequal under != to the chip's Friend is kept.
        /// </summary>
        private void uiRecipient_RecipientRemoved(object sender, EventArgs e)
        {
            UIRecipient uiRecipient = (UIRecipient)sender;
            List<Friend> friends = new List<Friend>(this.recipients);
            this.recipients.Clear();
            foreach (Friend item in friends)
            {
                if (item != uiRecipient.Friend)
                {
                    this.recipients.Add(item);
                }
            }
            this.refreshRecipientsField();
        }

        /// <summary>
        /// Matches on ID rather than on the instance, so a different Friend object with the same ID
        /// counts as already present.
        /// </summary>
        private bool isRecipientExists(Friend friend)
        {
            foreach (Friend item in this.recipients)
            {
                if (friend.ID == item.ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Aligns a label in the center of its parent container.
        /// </summary>
        /// <param name="label">Label to align.</param>
        private void alignLabel(Label label)
        {
            // Integer division centres the label horizontally in its parent. For example, a parent
            // 593 wide and a label 168 wide give 296 - 84 = 212.
            label.Left = label.Parent.Width / 2 - label.Width / 2;
        }
        #endregion

        #region FIELDS

        /// <summary>
        /// Shared by every execute call on this form, and its requests finish in executeCompleted.
        /// </summary>
        private Melridex.ClientLib.Services.MainService mainService;

        /// <summary>
        /// Gets a static logger object instance.
        /// </summary>
        private static readonly log4net.ILog Log4 =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private void execute() {
            // Disabled so OK cannot start a second request. The error paths in both
            // executeCompleted overloads enable it again.
            btnOK.Enabled = false;
            ShareItemsForm model = new ShareItemsForm();
            foreach (Friend item in this.recipients)
            {
                model.Recipients.Add(item.ID);
            }
			
            foreach (User user in this.shareUsers)
	        {
                model.ShareUsers.Add(user.ID);
	        }

            foreach (MelridexFeed feed in this.shareFeeds)
	        {
                model.ShareFeeds.Add(feed.FeedID);
	        }

            foreach (MelridexFeedItem feedItem in this.shareFeedItems)
	        {
                // A story is sent as its parent feed's ID paired with its HashUri, so every shared
                // story needs a ParentMelridexFeed.
                model.ShareFeedItems.Add(new KeyValuePair<int, string>(feedItem.ParentMelridexFeed.FeedID, feedItem.HashUri));
	        }

			// AsyncCallback selects the IAsyncResult overload of executeCompleted. This call only
			// starts the request, and control returns before it finishes.
			this.mainService.Execute(MethodNames.FRIEND_ShareItems, model, new AsyncCallback(this.executeCompleted));
            // Notifications go out right after the request is started and do not wait for its
            // result.
            foreach (Friend recipient in recipients)
            {
                Melridex.ClientLib.Services.NotifyService.Instance.ShareItems(recipient.ID, model.ShareUsers, model.ShareFeeds, model.ShareFeedItems);
            }
        }
        #region ASYNC CALLBACKS

        /// <summary>
        /// Runs on the async callback thread and expects AsyncState to be the MainServiceClient.
        /// Failures are logged and reported to the user, and OK is enabled again.
        /// </summary>
        private void executeCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient client = (MainServiceClient)ar.AsyncState;
                // The channel state is checked before EndExecute, and a failure goes to the catch
                // block like any other exception.
                ErrorHandling.CheckServiceCommunicationState(client.State);
                Response resp = client.EndExecute(ar);

                // The delegate type selects the Response overload, and BeginInvoke runs it on the
                // UI thread.
                BeginInvoke(new ServiceExecutionCompletedDelegate(this.executeCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("Sharing Items failed.", ex);
                // BeginInvoke needs a live handle, and the form may have been closed while the
                // request was running.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = true;
                    }));
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread. With no errors the form closes; otherwise the errors are shown
        /// and OK is enabled so the user can try again.
        /// </summary>
        private void executeCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                this.Close();
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
                btnOK.Enabled = true;
            }
        }
    }
}
