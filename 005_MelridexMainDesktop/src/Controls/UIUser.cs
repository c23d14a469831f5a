/*
 * An owner-drawn Windows Forms row for one user in a list. It shows a 36-pixel header with picture
 * and name, and expands to 86 pixels with public email, similarity and the user's authorization
 * message when it gains focus or its header is clicked. Painting, mouse hit testing and the
 * context menu share state: isOpen, the background brushes, and the rectangles set by setSizes and
 * drawPicture. The context menu is rebuilt on every opening from the user's Friend approval flags.
 * Menu picks and clicks either open profile or share forms directly or are passed to the host
 * through the public events. The constructor needs its order: InitializeComponent, then the user,
 * then SetText before setToolTips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Common.User;
using System.Drawing;
using Melridex.Controls.Utility;
using System.Drawing.Drawing2D;

namespace Melridex.Main.Desktop.Controls
{
    /// <summary>
    /// Open and Close are the only places that change isOpen. Apart from the constructor, they are
    /// also the only places that change Height, switching between 86 and 36 pixels.
    /// </summary>
    public class UIUser : Control
    {
        /// <summary>
        /// Owns cmUser. It is only created by InitializeComponent, so a non-null value also tells
        /// Dispose that the settings handler was attached.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmUser;

        /// <summary>
        /// The settings handler is removed here because Properties.Settings.Default is a static
        /// instance. Without this, it would keep a reference to a disposed control and keep calling
        /// setToolTips on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Properties.Settings.Default.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Default_PropertyChanged);
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// The menu is created empty here. Its items are built afresh in cmUser_Opening each time
        /// it opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // cmFeedItem
            // 
            this.cmUser.Name = "cmFeedItem";
            this.cmUser.Size = new System.Drawing.Size(197, 54);
            this.cmUser.Opening += new System.ComponentModel.CancelEventHandler(this.cmUser_Opening);
            // 
            // UIUser
            // 
            this.ResumeLayout(false);

        }

        #region Members
        /// <summary>
        /// Events typed EventHandler pass this control as sender, so handlers read User from it.
        /// Events typed UserEventHandler pass the User directly.
        /// </summary>
        public event EventHandler AddToContacts;
        public event UserEventHandler DeleteFromContacts;
        public event EventHandler RequestedUserSubscriptions;
        public event EventHandler RequestedUserFriends;
        public event EventHandler OpenCloseChanged;
        public event UserEventHandler AuthenticationRequestAccepted;
        public event UserEventHandler AuthenticationRequestDenied;
        public event EventHandler ShowShareItems;
        
        /// <summary>
        /// Shows the name, public email and similarity over the whole control while the
        /// ShowToolTips setting is on.
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Shows the share-button hint. Its text is set or cleared on every mouse move according to
        /// the pointer position.
        /// </summary>
        private ToolTip uiToolTip = new ToolTip();

        /// <summary>
        /// Similarity percentage. When null, the open view leaves out the similarity line.
        /// </summary>
        private decimal? similarity = null;
        /// <summary>
        /// Holds the background that was in use before the hover colour replaced it, so
        /// OnMouseLeave can put it back.
        /// </summary>
        private Brush previousBrush;
        /// <summary>
        /// Current fill: a gradient when closed, white when open, light blue while hovered, and
        /// GhostWhite when a Friend has not approved this user.
        /// </summary>
        private Brush bgBrush;
        private Font fontSmall = new Font("Segoe UI", 8.25f);
        private Point shareBtnLoc = new Point();

        private bool isOpen;
        private bool isMouseOver;
        
        /// <summary>
        /// X position where text starts: 33 when closed and 67 when open, to clear the larger
        /// picture. OnPaint sets it before any text is drawn.
        /// </summary>
        private int offsetLeft = 33;
        private string textSimilarity = string.Empty;
        private string textAuthorizationPending = string.Empty;
        private string textUserAwaitsAuthorization = string.Empty;
        private string textShowShareItems = string.Empty;

        /// <summary>
        /// Drawn in the open view only when the user is a Friend not yet approved by this side.
        /// </summary>
        private string personalAuthMessage = string.Empty;
        /// <summary>
        /// A non-zero Count enables the share-button drawing, the share-button click, and the bold
        /// history menu item.
        /// </summary>
        private System.Collections.Generic.List<Melridex.Common.Share.ShareItem> shareItems = new System.Collections.Generic.List<Melridex.Common.Share.ShareItem>();

        /// <summary>
        /// Shows the name in bold. Open clears it.
        /// </summary>
        private bool unread;
        /// <summary>
        /// Bounds used for the background gradient and the rounded outline. OnPaint refreshes its
        /// width and height on every paint.
        /// </summary>
        private Rectangle controlRectangle;
        /// <summary>
        /// 24 by 24 hit area of the share button in the top right corner, recomputed by setSizes.
        /// </summary>
        private Rectangle shareBtnRec;
        private User user;

        /// <summary>
        /// Child picture box for a user's stored picture. It starts at 0 by 0 so it stays invisible
        /// until drawPicture gives it a size. Its clicks never reach OnMouseDown, which is why it
        /// has its own Click handler.
        /// </summary>
        private PictureBox pb;

        /// <summary>
        /// The setter only swaps the list and does not repaint; UpdateUI can be called afterwards.
        /// </summary>
        public List<Melridex.Common.Share.ShareItem> ShareItems
        {
            get
            { return shareItems; }
            set
            { shareItems = value; }
        }

        public string PersonalAuthMessage
        {
            get
            { return personalAuthMessage; }
            set
            { personalAuthMessage = value; }
        }

        public bool Unread
        {
            get
            { return unread; }
            set
            { unread = value; }
        }

        /// <summary>
        /// Read-only; it changes only through Open and Close.
        /// </summary>
        public bool IsOpen
        {
            get
            { return isOpen; }
        }

        public User User
        {
            get
            { return user; }
            set
            { user = value; }
        }

        /// <summary>
        /// Set only when drawPicture draws a built-in placeholder image. OnMouseDown and
        /// OnMouseMove use it for hit testing.
        /// </summary>
        private Rectangle imageRec;
        #endregion

        public UIUser()
        {
        }

        /// <summary>
        /// Builds the row without a similarity value, so the open view shows no similarity line.
        /// </summary>
        public UIUser(User user)
            : this(user, null)
        {
        }

        public UIUser(User user, decimal? similarity)
        {
            // Must run first: cmUser is assigned to ContextMenuStrip below, and SetText translates
            // its items.
            this.InitializeComponent();
            this.pb = new PictureBox();
            this.pb.BorderStyle = BorderStyle.None;
            this.pb.InitialImage = Properties.Resources.ajax_loader;
            this.pb.Size = new Size(0, 0);
            this.pb.Location = new Point(5, 4);
            this.pb.Cursor = Cursors.Hand;
            this.pb.Click += new EventHandler(pb_Click);
            this.Controls.Add(this.pb);

            // The user must be set before setToolTips, which reads FriendlyName and EmailPublic.
            this.user = user;
            this.similarity = similarity;
            
            // Double buffering keeps the full owner-drawn repaint from flickering. ResizeRedraw
            // repaints when Open or Close changes the height.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            this.ContextMenuStrip = cmUser;

            this.Height = 36;
            this.Width = 280;

            // With the size above this is 280 by 36, so the gradient spans exactly the collapsed
            // row.
            this.controlRectangle = new Rectangle(0, 0, this.Width, this.Height);
            // Two separate but identical gradients. SetSigmaBellShape(0.14, 0.4) makes the blend
            // peak at about 14% of the height (about 5 pixels of 36) at 40% of the second colour.
            previousBrush = new LinearGradientBrush(controlRectangle, Color.FromArgb(247, 245, 241), Color.FromArgb(196, 196, 173), LinearGradientMode.Vertical);
            this.bgBrush = new LinearGradientBrush(controlRectangle, Color.FromArgb(247, 245, 241), Color.FromArgb(196, 196, 173), LinearGradientMode.Vertical);
            ((LinearGradientBrush)this.bgBrush).SetSigmaBellShape(0.14f, 0.4f);
            ((LinearGradientBrush)previousBrush).SetSigmaBellShape(0.14f, 0.4f);

            // SetText must come before setToolTips, because the tooltip text includes the
            // translated similarity label.
            SetText();
            setToolTips();
            setSizes();
            // Makes tooltips follow later changes to the ShowToolTips setting; Dispose removes
            // this handler.
            Properties.Settings.Default.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Default_PropertyChanged);
        }

        /// <summary>
        /// Public so the host can run it again after a language change. It refreshes the menu text
        /// and the cached labels used by painting and tooltips, then repaints.
        /// </summary>
        public void SetText()
        {
            Utility.Translator.TranslateMenu(this.cmUser.Items);
            textSimilarity = Client.Instance.Translate("USER_SIMILARITY", ResourceTextType.Name);
            textAuthorizationPending = Client.Instance.Translate("AUTHORIZATION_PENDING", ResourceTextType.Name);
            textUserAwaitsAuthorization = Client.Instance.Translate("USER_AWAITS_AUTHORIZATION", ResourceTextType.Name);
            textShowShareItems = Client.Instance.Translate("SHOW_SHARE_ITEMS", ResourceTextType.Name);
            Invalidate();
        }

        private Rectangle headerRec;

        /// <summary>
        /// headerRec stays 36 pixels high even when open, so clicks on the detail area below do not
        /// toggle the row. The share button sits 27 pixels from the right edge (24 wide plus a
        /// 3-pixel margin), so at width 280 it starts at x 253.
        /// </summary>
        private void setSizes()
        {
            headerRec = new Rectangle(0, 0, this.Width, 36);
            this.shareBtnLoc = new Point(this.Width - 27, 3);
            this.shareBtnRec = new Rectangle(shareBtnLoc, new Size(24, 24));
        }

        /// <summary>
        /// Each menu and picture click handler below forwards to an on* raiser or to
        /// showUserProfile.
        /// </summary>
        private void miAddToContacts_Click(object sender, EventArgs e)
        {
            onAddToContacts();
        }

        private void miShowUserSubscribtions_Click(object sender, EventArgs e)
        {
            onShowUserSubscribtions();
        }

        private void miShowUserProfile_Click(object sender, EventArgs e)
        {
            showUserProfile();
        }

        private void pb_Click(object sender, EventArgs e)
        {
            showUserProfile();
        }

        /// <summary>
        /// Opens a new, non-modal profile window on every call.
        /// </summary>
        private void showUserProfile()
        {
            PublicUserProfileForm ppr = new PublicUserProfileForm(this.user);
            ppr.Show();
        }

        private void miShowUserFriends_Click(object sender, EventArgs e)
        {
            onShowUserFriends();
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            onDelete();
        }

        /// <summary>
        /// Only raises the event; the Friend's flags stay unchanged, so the host decides the
        /// outcome.
        /// </summary>
        private void miDenyRequest_Click(object sender, EventArgs e)
        {
            if (AuthenticationRequestDenied != null)
            { AuthenticationRequestDenied.Invoke(user); }
        }

        /// <summary>
        /// ApprovedByMe is set before the event and Invalidate is called, so the repaint drops the
        /// grey text and the awaiting-authorization suffix. Subscribers are then notified for any
        /// user, Friend or not.
        /// </summary>
        private void miAllowRequest_Click(object sender, EventArgs e)
        {
            Friend f = this.user as Friend;
            if (f != null)
            {
                f.ApprovedByMe = true;
                Invalidate();
            }
            if (AuthenticationRequestAccepted != null)
            { AuthenticationRequestAccepted.Invoke(user); }
        }

        /// <summary>
        /// Only a Friend can be a share recipient. Recipients is assigned right after the form is
        /// shown.
        /// </summary>
        private void miShare_Click(object sender, EventArgs e)
        {
            Friend f = this.user as Friend;
            if (f != null)
            {
                List<Friend> fs = new List<Friend>();
                fs.Add(f);
                ShareItemForm sif = new ShareItemForm();
                sif.Show();
                sif.Recipients = fs;
            }
        }

        private void miUserShareHistory_Click(object sender, EventArgs e)
        {
            onShowIncomingShareItems();
        }

        /// <summary>
        /// The two tooltips follow two separate settings. Default_PropertyChanged calls this method
        /// again only when ShowToolTips changes.
        /// </summary>
        private void setToolTips()
        {
            if (Properties.Settings.Default.ShowToolTips)
            {
                string tts = string.Empty;

                tts = user.FriendlyName;

                if (user.EmailPublic.Length > 0)
                {
                    tts = tts + " [" + user.EmailPublic + "]";
                }

                // Example: a user with a public email gets two lines, "Name [mail]" and then
                // "<label>: 85%".
                tts = tts + Environment.NewLine + textSimilarity + ": " + similarity.ToString() + "%";
                toolTip.Active = true;
                toolTip.InitialDelay = 750;
                toolTip.ReshowDelay = 500;
                toolTip.AutoPopDelay = 10000;
                toolTip.StripAmpersands = true;
                toolTip.UseAnimation = true;
                toolTip.UseFading = true;
                toolTip.ShowAlways = true;

                toolTip.SetToolTip(this, tts);
            }
            else
            {
                // RemoveAll drops the text as well, so turning the setting back on rebuilds it
                // from the fields.
                toolTip.Active = false;
                toolTip.RemoveAll();
            }

            if (Properties.Settings.Default.ShowSystemTooltips)
            {
                // Only configures the tooltip's timing; OnMouseMove supplies its text.
                uiToolTip.Active = true;
                uiToolTip.AutomaticDelay = 500;
                uiToolTip.InitialDelay = 750;
                uiToolTip.ReshowDelay = 500;
                uiToolTip.AutoPopDelay = 1000;
                uiToolTip.StripAmpersands = true;
                uiToolTip.UseAnimation = true;
                uiToolTip.UseFading = true;
                uiToolTip.ShowAlways = true;
            }
            else
            { this.uiToolTip.RemoveAll(); }
        }

        /// <summary>
        /// Setting Height fires OnResize (which calls setSizes) and a redraw. OpenCloseChanged runs
        /// before unread is cleared, so its handlers still see the old Unread value. Focus makes a
        /// later loss of focus reach OnLeave, which collapses the row.
        /// </summary>
        public void Open()
        {
            this.Height = 86;
            this.isOpen = true;
            this.bgBrush = new SolidBrush(Color.White);
            onOpenCloseChangedChanged();
            this.unread = false;
            this.Focus();
            this.Invalidate();
        }

        /// <summary>
        /// controlRectangle.Height is reset to 36 before the gradient is rebuilt, so the gradient
        /// spans the collapsed row rather than the 86-pixel open one.
        /// </summary>
        public void Close()
        {
            this.Height = 36;
            this.isOpen = false;
            this.controlRectangle.Height = this.Height;
            this.bgBrush = new LinearGradientBrush(controlRectangle, Color.FromArgb(247, 245, 241), Color.FromArgb(196, 196, 173), LinearGradientMode.Vertical);
            ((LinearGradientBrush)this.bgBrush).SetSigmaBellShape(0.14f, 0.4f);
            onOpenCloseChangedChanged();
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            setSizes();
        }

        /// <summary>
        /// Taking focus by keyboard or mouse expands the row, and losing it collapses the row
        /// again.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Open();

        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Close();
        }

        /// <summary>
        /// A row that becomes visible always starts collapsed, which also raises OpenCloseChanged.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                Close();
            }
        }

        /// <summary>
        /// Hover colouring applies only while closed. Update paints at once instead of waiting for
        /// the next paint cycle.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.isMouseOver = true;
            base.OnMouseEnter(e);
            if (!isOpen)
            {
                this.previousBrush = this.bgBrush;
                bgBrush = new SolidBrush(Color.FromArgb(193, 210, 236));
                Invalidate();
                Update(); 
            }
        }

        /// <summary>
        /// Puts back the brush saved in OnMouseEnter, but only while closed, matching the condition
        /// there.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseOver = false;
            base.OnMouseLeave(e);
            if (!isOpen)
            {
                bgBrush = previousBrush;
                Invalidate();
                Update(); 
            }
        }

        /// <summary>
        /// The share button, the image and the header are tested against a 1-by-1 rectangle at the
        /// pointer. Any mouse button opens a closed row, so a right-click both opens it and shows
        /// the menu. Only a left click closes an open row.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Rectangle mouseRec = new Rectangle(e.Location, new Size(1, 1));

            if (shareItems.Count > 0 )
            {

                // A left click here raises ShowShareItems only when items exist. Whatever the
                // count, the header test below skips this area, so clicks on the button never
                // toggle the row.
                if (this.shareBtnRec.IntersectsWith(mouseRec))
                {
                    if (e.Button == MouseButtons.Left)
                    { onShowIncomingShareItems(); }
                }
            }

            // imageRec lies inside the header, so it is tested first. A click on the placeholder
            // opens the profile and does not toggle the row.
            if (imageRec.IntersectsWith(mouseRec) && e.Button == MouseButtons.Left)
            {
                showUserProfile();
            }
            else if (headerRec.IntersectsWith(mouseRec) && !shareBtnRec.IntersectsWith(mouseRec))
            {
                if (isOpen)
                {
                    if (e.Button == MouseButtons.Left)
                    { Close(); }
                }
                else
                {
                    Open();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Rectangle rec = new Rectangle(e.Location, new Size(1, 1));

            // Shows a hand wherever a click does something: on the header, the share button or the
            // placeholder image.
            if (headerRec.IntersectsWith(rec) || shareBtnRec.IntersectsWith(rec) || imageRec.IntersectsWith(rec))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            // Any move with the left button held starts a drag. DoDragDrop blocks until the drop
            // finishes.
            if (e.Button == MouseButtons.Left)
            {
                Common.DragObject dro = new Common.DragObject();
                dro.Sender = this;
                Friend f = this.user as Friend;
                // A Friend is dragged as a share Recipient, and any other user as a plain User, so
                // drop targets can tell them apart.
                if (f != null)
                {
                    dro.DragType = Common.DragType.Recipient;
                    dro.Recipient = f;
                }
                else
                {
                    dro.DragType = Common.DragType.User;
                    dro.User = user;
                }
                DoDragDrop(dro, DragDropEffects.Copy);
            }

            // Rechecks the setting on each move, so changes to ShowSystemTooltips take effect here
            // without a handler.
            if ( Melridex.Main.Desktop.Properties.Settings.Default.ShowSystemTooltips && shareBtnRec.IntersectsWith(rec))
            {
                this.uiToolTip.SetToolTip(this, this.textShowShareItems);
            }
            else
            { this.uiToolTip.SetToolTip(this, string.Empty); }

            base.OnMouseMove(e);
        }

        private void Default_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only ShowToolTips leads to a rebuild; other setting changes are ignored here.
            if (e.PropertyName == "ShowToolTips")
            { setToolTips(); }
        }

        /// <summary>
        /// Cancel is forced to false because Windows Forms cancels the opening of a context menu
        /// that has no items, and cmUser is empty until this handler fills it. The menu is rebuilt
        /// each time so it matches the current approval flags.
        /// </summary>
        private void cmUser_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;

            this.cmUser.Items.Clear();

            Friend f = this.user as Friend;

            ToolStripMenuItem miShowUserProfile = new ToolStripMenuItem();
            miShowUserProfile.Image = Properties.Resources.EditCodeHS;
            miShowUserProfile.ImageScaling = ToolStripItemImageScaling.None;
            miShowUserProfile.Name = "miShowUserProfile";
            miShowUserProfile.Click += new EventHandler(miShowUserProfile_Click);
            this.cmUser.Items.Add(miShowUserProfile);

            ToolStripMenuItem miShowUserSubscribtions = new ToolStripMenuItem();
            miShowUserSubscribtions.Image = Properties.Resources.EditInformationHS;
            miShowUserSubscribtions.ImageScaling = ToolStripItemImageScaling.None;
            miShowUserSubscribtions.Name = "miShowUserSubscribtions";
            miShowUserSubscribtions.Click += new EventHandler(miShowUserSubscribtions_Click);
            this.cmUser.Items.Add(miShowUserSubscribtions);

            ToolStripMenuItem miShowUserFriends = new ToolStripMenuItem();
            miShowUserFriends.Image = Properties.Resources.foundUsers;
            miShowUserFriends.ImageScaling = ToolStripItemImageScaling.None;
            miShowUserFriends.Name = "miShowUserFriends";
            miShowUserFriends.Click += new EventHandler(miShowUserFriends_Click);
            // The friends list is enabled for AllUsers visibility, or for FriendsOnly when this
            // user is a Friend who approved us. In every other case it stays in the menu but
            // disabled.
            if (  user.FriendListVisibility == Melridex.Common.PrivacyVisibility.AllUsers
                || (user.FriendListVisibility == Melridex.Common.PrivacyVisibility.FriendsOnly && f != null && f.ApprovedByFriend) )
            {
                miShowUserFriends.Enabled = true;
            }
            else { miShowUserFriends.Enabled = false; }
            this.cmUser.Items.Add(miShowUserFriends);

            // Both approved: share history, share and delete. Only the friend approved: allow and
            // deny. Only this side approved: delete. Neither approved: no extra items. Non-Friend
            // users get add-to-contacts instead.
            if (f != null)
            {
                if (f.ApprovedByMe && f.ApprovedByFriend)
                {
                    ToolStripMenuItem miUserShareHistory = new ToolStripMenuItem();
                    if (shareItems.Count > 0)
                    {
                        miUserShareHistory.Font = new Font(miUserShareHistory.Font, FontStyle.Bold);
                    }
                    miUserShareHistory.Name = "miUserShareHistory";
                    miUserShareHistory.Click += new EventHandler(miUserShareHistory_Click);
                    this.cmUser.Items.Add(miUserShareHistory);

                    ToolStripMenuItem miShare = new ToolStripMenuItem();
                    miShare.Name = "miShare";
                    miShare.Click += new EventHandler(miShare_Click);
                    this.cmUser.Items.Add(miShare);

                    ToolStripMenuItem miDelete = new ToolStripMenuItem();
                    miDelete.Name = "miDelete";
                    miDelete.Click += new EventHandler(miDelete_Click);
                    this.cmUser.Items.Add(miDelete);
                }
                else if (!f.ApprovedByMe && f.ApprovedByFriend)
                {
                    ToolStripMenuItem miAllowRequest = new ToolStripMenuItem();
                    miAllowRequest.Name = "miAllowRequest";
                    miAllowRequest.Click += new EventHandler(miAllowRequest_Click);
                    this.cmUser.Items.Add(miAllowRequest);

                    ToolStripMenuItem miDenyRequest = new ToolStripMenuItem();
                    miDenyRequest.Name = "miDenyRequest";
                    miDenyRequest.Click += new EventHandler(miDenyRequest_Click);
                    this.cmUser.Items.Add(miDenyRequest);
                }
                else if (f.ApprovedByMe && !f.ApprovedByFriend)
                {
                    ToolStripMenuItem miDelete = new ToolStripMenuItem();
                    miDelete.Name = "miDelete";
                    miDelete.Click += new EventHandler(miDelete_Click);
                    this.cmUser.Items.Add(miDelete);
                }
            }
            else
            {
                ToolStripMenuItem miAddToContacts = new ToolStripMenuItem();
                miAddToContacts.Image = Properties.Resources.new_ac16;
                miAddToContacts.ImageScaling = ToolStripItemImageScaling.None;
                miAddToContacts.Name = "miAddToContacts";
                miAddToContacts.Click += new EventHandler(miAddToContacts_Click);
                this.cmUser.Items.Add(miAddToContacts);
            }

            // The new items have no Text of their own; this call after all Adds is the only step
            // here that gives them text.
            Utility.Translator.TranslateMenu(this.cmUser.Items);
        }

        /// <summary>
        /// Drawing order: clear, fill the rounded background, draw the state border, header text,
        /// open-view details, then picture and share button last so they sit on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            g.Clear(Color.White);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            this.controlRectangle.Width = this.Width;
            this.controlRectangle.Height = this.Height;
            GraphicsPath path = Drawings.GetRoundedRectPath(this.controlRectangle, 3, 0);

            // Replaces the stored background with GhostWhite for a Friend who has not approved
            // this user, whatever the open or hover state.
            if (user is Friend && !((Friend)user).ApprovedByFriend)
            {
                bgBrush = Brushes.GhostWhite;
            }

            g.FillPath(bgBrush, path);

            // Must be set before drawHeader and the detail methods, which all position text from
            // offsetLeft.
            if (IsOpen)
            { this.offsetLeft = 67; }
            else
            { this.offsetLeft = 33; }

            if (isOpen)
            {
                // At height 86 the shadow covers y 81 to 86. The border below stops at y 81, so
                // the shadow lies under it rather than inside it.
                Rectangle shadowRec = new Rectangle(3, this.Height - 5, this.Width - 3, 5);
                using (LinearGradientBrush innerHeaderBrush = new LinearGradientBrush(shadowRec, Color.Gray, Color.White, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(innerHeaderBrush, shadowRec);
                }

                g.DrawRectangle(new Pen(Color.FromArgb(49, 106, 197), 0.001f), 0, 0, Width - 1, Height - 5);
                // Separator under the 36-pixel header, starting just right of where the open-view
                // text begins.
                g.DrawLine( new Pen(Color.Silver, 0.001f), this.offsetLeft+3, 36, this.Width - 6, 36);
            }
            else if (isMouseOver)
            {
                g.DrawRectangle(new Pen(Color.FromArgb(49, 106, 197), 0.001f), 0, 0, Width - 1, Height - 1);
            }
            else if( !isMouseOver )
            {
                // Closed and not hovered: left, bottom and right edges only. 35 is the last pixel
                // row of the 36-pixel row.
                using (Pen border = new Pen( ColorTranslator.FromHtml( "#A6A69D" ), 0.001f) )
                {
                    g.DrawLine(border, 0, 0, 0, 35 );
                    g.DrawLine(border, 0, 35, this.Width-1, 35);
                    g.DrawLine(border, Width - 1, 0, this.Width - 1, 35);
                }
            }

            this.drawHeader(g);

            if (this.isOpen)
            {
                this.drawEmailPublic(g);
                this.drawSimilarity(g);

                // The request message is shown only when it is non-empty and this side has not yet
                // approved the Friend.
                if (!string.IsNullOrEmpty(this.personalAuthMessage))
                {
                    if (this.user is Friend && !(this.user as Friend).ApprovedByMe)
                    {
                        this.drawUserRequest(g);
                    }
                }
            }

            drawPicture(g);
            drawIncomingShareBtn(g);
        }

        private void drawHeader(Graphics g)
        {
            // The name is cut short with an ellipsis rather than wrapped.
            TextFormatFlags tff = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis | TextFormatFlags.NoPrefix;
            Font f = null;
            
            if (this.unread) { f = new Font("Segoe UI", 9.0f, FontStyle.Bold); }
            else { f = new Font("Segoe UI", 9.0f); }
            
            string strStatus = string.Empty;

            string strName = user.FriendlyName;

            // Both suffixes can apply at once, for example "Name (pending) (awaits)" when neither
            // side has approved.
            if (user is Friend && !(user as Friend).ApprovedByFriend)
            {
                strName += " (" + this.textAuthorizationPending + ")";
            }
            if (user is Friend && !(user as Friend).ApprovedByMe)
            {
                strName += " (" + this.textUserAwaitsAuthorization + ")";
            }

            Size textSize = TextRenderer.MeasureText(strName, f);
            // The width leaves 48 pixels at the right free for the share button; at width 280 the
            // text box is 232 pixels wide.
            Rectangle textRec = new Rectangle(this.offsetLeft, 3, this.Width - 45 - 3, textSize.Height);

            Color textColor = Color.Black;
            if (user is Friend && !(user as Friend).ApprovedByMe)
            {
                textColor = Color.Gray;
            }

            TextRenderer.DrawText(g, strName, f,
                                textRec, textColor, tff);
            f.Dispose();

            Font small = new Font("Segoe UI", 8.25f);
            Size statusSize = TextRenderer.MeasureText(strStatus, small);
            Rectangle statusRec = new Rectangle(this.offsetLeft, 19, this.Width - 45 - 3, statusSize.Height);
            TextRenderer.DrawText(g, strStatus, small,
                                statusRec, Color.DimGray, tff);
            small.Dispose();
        }

        /// <summary>
        /// Drawn only for mutually approved Friends with share items, the same rule that adds the
        /// history menu item.
        /// </summary>
        private void drawIncomingShareBtn(Graphics g)
        {
            if (this.shareItems.Count > 0)
            {
                Friend f = this.user as Friend;
                if (f != null)
                {
                    if (f.ApprovedByMe && f.ApprovedByFriend)
                    {
                        g.DrawImage(Melridex.Main.Desktop.Properties.Resources.shareItem_3, shareBtnLoc.X, shareBtnLoc.Y, 24, 24);
                    }
                }
            }
        }

        private void drawPicture(Graphics g)
        {
            
            // With a stored picture, the path is base path + picture name + "_m" or "_s" +
            // extension. The PictureBox loads it in the background, showing InitialImage
            // meanwhile. Open uses 60 by 74 to fit the 86-pixel row; closed uses 23 by 28 to fit
            // 36.
            if (!string.IsNullOrEmpty( this.user.PicturePath ) )
            {
                string fullPath;
                if (IsOpen)
                {
                    fullPath = Client.Instance.BaseUserPicturePath + this.user.PicturePath + "_m" + this.user.PictureExtension;
                    pb.ImageLocation = fullPath;
                    pb.Size = new Size(60, 74);
                }
                else
                {
                    fullPath = Client.Instance.BaseUserPicturePath + this.user.PicturePath + "_s" + this.user.PictureExtension;
                    pb.ImageLocation = fullPath;
                    pb.Size = new Size(23, 28);
                }               
            }
            else
            {
                // Without a stored picture, a built-in image is drawn and imageRec records its
                // bounds so clicks on it open the profile.
                if (IsOpen)
                {
                    g.DrawImage(Properties.Resources.user_middle, 4, 3, Properties.Resources.user_middle.Width, Properties.Resources.user_middle.Height);
                    this.imageRec = new Rectangle(4, 3, Properties.Resources.user_middle.Width, Properties.Resources.user_middle.Height);
                }
                else
                {
                    g.DrawImage(Properties.Resources.user_small, 4, 3, Properties.Resources.user_small.Width, Properties.Resources.user_small.Height);
                    this.imageRec = new Rectangle(4, 3, Properties.Resources.user_small.Width, Properties.Resources.user_small.Height); }
            }
        }

        private void drawEmailPublic(Graphics g)
        {
            // Drawn on the line just below the separator at y 36.
            if (user.EmailPublic.Length > 0)
            {
                TextRenderer.DrawText(g, Client.Instance.Translate("EMAIL_PUBLIC", ResourceTextType.Name) + ": " + user.EmailPublic, fontSmall, new Point(offsetLeft, 40), Color.Black);
            }
        }

        private void drawSimilarity(Graphics g)
        {
            if (similarity.HasValue)
            {
                TextRenderer.DrawText(g, textSimilarity + ": " + similarity.Value.ToString() + "%", fontSmall, new Point(this.offsetLeft, 54), Color.Black);
            }
        }

        private void drawUserRequest(Graphics g)
        {
            Friend fr = this.user as Friend;
            if (fr != null)
            {
                // Unlike the header, this text wraps across lines and gets an ellipsis at the end
                // when it runs out of space.
                TextFormatFlags tff = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
                Size textSize = TextRenderer.MeasureText(this.personalAuthMessage, fontSmall);
                Rectangle textRec = new Rectangle(this.offsetLeft, 54, this.Width - 45 - 3, 100);

                TextRenderer.DrawText(g, personalAuthMessage, fontSmall,
                                    textRec, Color.Black, tff);
            }
        }

        /// <summary>
        /// Repaints after changes made through setters that do not invalidate, such as Unread,
        /// ShareItems and PersonalAuthMessage.
        /// </summary>
        public void UpdateUI()
        {
            this.Invalidate();
        }

        #region onEvents
        private void onAddToContacts()
        {
            if (AddToContacts != null)
            { AddToContacts(this, new EventArgs()); }
        }

        private void onDelete()
        {
            // With ShowConfirmations on, DeleteFromContacts is raised only after a Yes answer.
            // Without subscribers nothing happens, though the question is still asked.
            if (Properties.Settings.Default.ShowConfirmations)
            {
                if (MelridexMessageBox.ShowQuestion("FRIEND_REALLY_DELETE", user.FriendlyName) == DialogResult.Yes
                    && DeleteFromContacts != null)
                {
                    DeleteFromContacts(user);
                }
            }
            else
            {
                if (DeleteFromContacts != null)
                { DeleteFromContacts(user); }
            }
        }

        /// <summary>
        /// Each raiser checks for subscribers first, so raising an event with no handlers does
        /// nothing.
        /// </summary>
        private void onOpenCloseChangedChanged()
        {
            if (OpenCloseChanged != null)
            { OpenCloseChanged(this, new EventArgs()); }
        }

        private void onShowUserSubscribtions()
        {
            if (RequestedUserSubscriptions != null)
            {
                RequestedUserSubscriptions(this, new EventArgs());
            }
        }

        private void onShowUserFriends()
        {
            if (RequestedUserFriends != null)
            {
                RequestedUserFriends(this, new EventArgs());
            }
        }

        private void onShowIncomingShareItems()
        {
            if (ShowShareItems != null)
            { ShowShareItems(this, new EventArgs()); }
        }
        #endregion

        /// <summary>
        /// Handlers receive the row's User directly instead of a sender and EventArgs.
        /// </summary>
        public delegate void UserEventHandler(User user);
    }
}
