/*
 * Shows one UIUser control per friend or pending authorization request inside ContentPanel, and
 * passes each control's events on to the MainForm handler and, for accept and deny, to
 * NotifyService. The panel's child controls serve as the list of shown users. Lookups such as
 * UserExists, AuthRequestExists and GetFriendById, and updates such as GrantDenyAuthentication and
 * AddIncomingShareItems, scan ContentPanel.Controls and match on user ID. FillFriends replaces the
 * whole list, AddAuthRequests and AddAsNotconfirmed append single entries, and entries are taken
 * out through removeUIUser. Translate re-applies translated text to the tab and to every child
 * control.
 */
using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Forms;
using Melridex.ClientLib.Common;
using Melridex.ClientLib;
using Melridex.Common.User;
using User = Melridex.Common.User;
using System.Windows.Forms;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Share;

namespace Melridex.Main.Desktop.Controls.Tabs
{
    class MyFriendsTabPage: TabBase
    {
        /// <summary>
        /// Captions are set through setText so that Translate can refresh them later; the name
        /// "tpFriends" identifies the tab.
        /// </summary>
        public MyFriendsTabPage(MainForm handler) : base(handler)
        {
            setText();
            this.Name = "tpFriends";
            this.ImageIndex = 7;
            this.Mode = Common.TabPageMode.Static;

        }
        private void setText()
        {
            this.Text = Client.Instance.Translate("tpFriends", ResourceTextType.RTextOnly);
            this.ToolTipText = Client.Instance.Translate("tpFriendsTooltip", ResourceTextType.RTextOnly);
            this.Header = Client.Instance.Translate("pnlTopFriends", ResourceTextType.RTextOnly);
        }

        public override void Translate()
        {
            base.Translate();
            setText();
            // The loop casts every child to UIUser, so ContentPanel must hold only UIUser
            // controls; any other control type would throw InvalidCastException here and in every
            // other scan in this class.
            foreach (UIUser f in this.ContentPanel.Controls)
            {
                f.SetText();
            }
        }

        internal void FillFriends(List<Friend> friends)
        {
            // Layout is suspended so that adding many docked controls costs one layout pass at
            // ResumeLayout instead of one per control.
            ContentPanel.SuspendLayout();
            ContentPanel.Controls.Clear();
            // WinForms docks the last-added Top control uppermost, so walking backwards adds
            // friends[0] last and the panel shows the list in its original order.
            for (int i = friends.Count - 1; i >= 0; i--)
            {
                UIUser newFriend = new UIUser(friends[i]);
                // The same six event hookups are repeated in AddAuthRequests and
                // AddAsNotconfirmed, so a new UIUser event must be wired in all three places.
                newFriend.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
                newFriend.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);
                newFriend.DeleteFromContacts += new UIUser.UserEventHandler(uiUser_DeleteFromContacts);
                newFriend.AuthenticationRequestDenied += new UIUser.UserEventHandler(uiUser_AuthenticationRequestDenied);
                newFriend.AuthenticationRequestAccepted += new UIUser.UserEventHandler(uiUser_AuthenticationRequestAccepted);
                newFriend.ShowShareItems += new EventHandler(uiUser_ShowShareItems);
                newFriend.TabIndex = GetNextFreeTabIndex();
                newFriend.Dock = DockStyle.Top;
                ContentPanel.Controls.Add(newFriend);
            }

            ContentPanel.ResumeLayout(true);
        }

        /// <summary>
        /// Lets AddAuthRequests re-queue itself onto the thread that owns ContentPanel.
        /// </summary>
        private delegate void addAuthRequestsDelegate(AuthRequest authRequest);

        internal void AddAuthRequests(AuthRequest authRequest)
        {
            // Off the UI thread the call is posted with BeginInvoke, which returns at once; the
            // control appears later, so a check such as AuthRequestExists made right after this
            // call may still return false.
            if (!this.ContentPanel.InvokeRequired)
            {
                ContentPanel.SuspendLayout();


                UIUser newFriend = new UIUser(authRequest.Friend);
                // The request's personal message travels with the control so the request can be
                // shown alongside the user.
                newFriend.PersonalAuthMessage = authRequest.PersonalMessage;
                newFriend.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
                newFriend.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);
                newFriend.DeleteFromContacts += new UIUser.UserEventHandler(uiUser_DeleteFromContacts);
                newFriend.AuthenticationRequestDenied += new UIUser.UserEventHandler(uiUser_AuthenticationRequestDenied);
                newFriend.AuthenticationRequestAccepted += new UIUser.UserEventHandler(uiUser_AuthenticationRequestAccepted);
                newFriend.ShowShareItems += new EventHandler(uiUser_ShowShareItems);
                newFriend.TabIndex = GetNextFreeTabIndex();
                newFriend.Dock = DockStyle.Top;
                ContentPanel.Controls.Add(newFriend);
                ContentPanel.ResumeLayout(true);
            }
            else
            {
                ContentPanel.BeginInvoke(new addAuthRequestsDelegate(AddAuthRequests), new object[] { authRequest });
            }
        }
        /// <summary>
        /// The match is by ID alone, so this returns true for any listed user with that ID, whether
        /// a confirmed friend or a pending request.
        /// </summary>
        public bool AuthRequestExists(AuthRequest ar)
        {
            foreach (UIUser c in this.ContentPanel.Controls)
            {
                if (ar.Friend.ID == c.User.ID)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike a denial, acceptance keeps the control in the panel; the handler is told first,
        /// then the service with grant set to true.
        /// </summary>
        private void uiUser_AuthenticationRequestAccepted(User.User user)
        {
            this.Handler.AcceptUserAuthentication(user);
            NotifyService.Instance.GrantDenyAuthentication(user.ID, true);
        }

        private void uiUser_AuthenticationRequestDenied(User.User user)
        {
            // The control is removed before the handler and the service hear of the denial.
            removeUIUser(user);
            this.Handler.DenyUserAuthentication(user);
            NotifyService.Instance.GrantDenyAuthentication(user.ID, false);
        }

        /// <summary>
        /// No duplicate check is made here, so calling this twice for one user lists that user
        /// twice; UserExists can be checked first.
        /// </summary>
        internal void AddAsNotconfirmed(User.User user)
        {
            ContentPanel.SuspendLayout();

            UIUser uiUser = new UIUser(user);
            uiUser.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
            uiUser.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);
            uiUser.DeleteFromContacts += new UIUser.UserEventHandler(uiUser_DeleteFromContacts);
            uiUser.AuthenticationRequestDenied += new UIUser.UserEventHandler(uiUser_AuthenticationRequestDenied);
            uiUser.AuthenticationRequestAccepted += new UIUser.UserEventHandler(uiUser_AuthenticationRequestAccepted);
            uiUser.ShowShareItems += new EventHandler(uiUser_ShowShareItems);

            uiUser.TabIndex = GetNextFreeTabIndex();
            uiUser.Dock = DockStyle.Top;
            ContentPanel.Controls.Add(uiUser);
            ContentPanel.ResumeLayout(true);
        }

        /// <summary>
        /// Acts only on the first control whose ID matches and whose Friend is not yet
        /// ApprovedByFriend: a grant sets the flag and redraws, a denial removes the control.
        /// </summary>
        internal void GrantDenyAuthentication(int friendId, bool grant)
        {
            foreach (UIUser ui in this.ContentPanel.Controls)
            {
                // The && short-circuits, so the cast to Friend runs only on an ID match and throws
                // there if that user is not a Friend.
                if (ui.User.ID == friendId && ((Friend)ui.User).ApprovedByFriend == false)
                {
                    if (grant)
                    {
                        ((Friend)ui.User).ApprovedByFriend = true;
                        ui.UpdateUI();
                        break;
                    }
                    else
                    {
                        // The break right after the removal stops the scan, so at most one entry
                        // changes and iteration does not go on over a collection just altered.
                        removeUIUser(ui.User);
                        break;
                    }
                }
            }
        }

        internal bool UserExists(User.User user)
        {
            foreach (UIUser ui in this.ContentPanel.Controls)
            {
                if (ui.User.ID == user.ID)
                {
                    return true;
                }
            }
            return false;
        }


        private void uiUser_RequestedUserSubscriptions(object sender, EventArgs e)
        {
            // The sender is cast to UIUser, so only the controls added by this page should raise
            // these events.
            UIUser newUser = (UIUser)sender;
            this.Handler.RequestUserSubscriptions(newUser.User);
        }
        private void uiUser_RequestedUserFriends(object sender, EventArgs e)
        {
            UIUser newUser = (UIUser)sender;
            this.Handler.RequestUserFriends(newUser.User);
        }

        private void uiUser_DeleteFromContacts(User.User user)
        {
            removeUIUser(user);
            this.Handler.RemoveUserFromContacts(user);
        }

        private void uiUser_ShowShareItems(object sender, EventArgs e)
        {
            UIUser user = (UIUser)sender;
            this.Handler.ShowShareItems(user.User, user.ShareItems);
            // Clearing after the handler call keeps the same items from being passed again on the
            // next request; UpdateUI then redraws the control.
            user.ShareItems.Clear();
            user.UpdateUI();
        }

        /// <summary>
        /// The match is found first and removed after the loop, so the collection is not changed
        /// while it is being enumerated; no match means nothing is removed.
        /// </summary>
        private void removeUIUser(User.User user)
        {
            UIUser userToDelete = null;
            foreach (UIUser ui in this.ContentPanel.Controls)
            {
                if (ui.User.ID == user.ID)
                {
                    userToDelete = ui;
                    break;
                }
            }

            if (userToDelete != null)
            {
                ContentPanel.SuspendLayout();
                ContentPanel.Controls.Remove(userToDelete);
                ContentPanel.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Items whose sender is not listed are dropped. For example, two items from user 5 and one
        /// from user 9 with only user 5 listed: user 5's control gets both items, with UpdateUI
        /// called twice, and the item from user 9 is ignored.
        /// </summary>
        internal void AddIncomingShareItems(List<ShareItem> shareItems)
        {
            foreach (ShareItem si in shareItems)
            {
                foreach (UIUser ui in this.ContentPanel.Controls)
                {
                    if (ui.User.ID == si.SenderUserId)
                    {
                        ui.ShareItems.Add(si);
                        ui.UpdateUI();
                    }
                }
            }
        }

        internal User.User GetFriendById(int userId)
        {
            foreach (UIUser ui in this.ContentPanel.Controls)
            {
                if (ui.User.ID == userId)
                {
                    return ui.User;
                }
            }
            // Null means no listed control has that ID.
            return null;
        }
    }
}
