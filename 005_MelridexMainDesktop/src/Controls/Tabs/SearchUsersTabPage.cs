/*
 * Shows user search results as a tab of UIUser rows and forwards each row's actions to the main
 * form. FillFoundUsers replaces the content panel's controls with one top-docked row per user. It
 * subscribes each row's add-to-contacts, subscriptions and friends events to handlers that pass
 * the row's User to the matching MainForm method. Translate refreshes the tab captions and every
 * row's text after a language change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Common.User;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;

namespace Melridex.Main.Desktop.Controls.Tabs
{
    internal class SearchUsersTabPage : TabBase, IDisposable
    {
        #region Ctor

        public SearchUsersTabPage(Forms.MainForm handler)
            : base(handler)
        {
            // Captions come from Client.Instance translations. Translate calls this same method
            // again later.
            setText();

            this.Name = "tpSearchUsers";

            ImageIndex = 12;

            Mode = TabPageMode.Dynamic;
        }

        #endregion

        #region Helper methods

        private void setText()
        {
            Text = Client.Instance.Translate("tpSearchUsers"
               , ResourceTextType.TabCaption);

            ToolTipText = Client.Instance.Translate("tpSearchUsersTooltip"
                , ResourceTextType.TabCaption);

            Header = Client.Instance.Translate("pnlTopSearchUsers"
               , ResourceTextType.TabCaption);
        }

        #endregion

        #region Base members

        public override void Translate()
        {
            base.Translate();

            setText();

            // Casts every control in ContentPanel to UIUser, so the panel must hold only rows
            // added by FillFoundUsers.
            foreach (UIUser item in ContentPanel.Controls)
            {
                item.SetText();
            }
        }

        #endregion

        #region Internal methods

        internal void FillFoundUsers(List<User> users)
        {
            // Layout is suspended so the whole list is laid out once at ResumeLayout(true) rather
            // than after each Add. An empty list leaves the panel empty.
            ContentPanel.SuspendLayout();

            ContentPanel.Controls.Clear();

            UIUser uiUser;

            foreach (User item in users)
            {
                uiUser = new UIUser(item, null);
                // Each row takes the next value from GetNextFreeTabIndex, in the order of the
                // users list.
                uiUser.TabIndex = GetNextFreeTabIndex();

                uiUser.AddToContacts += new EventHandler(uiUser_AddToContacts);
                uiUser.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
                uiUser.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);
                uiUser.Dock = DockStyle.Top;

                ContentPanel.Controls.Add(uiUser);
            }

            ContentPanel.ResumeLayout(true);            
        }

        void uiUser_RequestedUserFriends(object sender, EventArgs e)
        {
            // The sender is the row that raised the event, so each of these three handlers acts on
            // that row's User.
            UIUser uiUser = (UIUser)sender;
            Handler.RequestUserFriends(uiUser.User);
        }

        void uiUser_RequestedUserSubscriptions(object sender, EventArgs e)
        {
            UIUser uiUser = (UIUser)sender;
            Handler.RequestUserSubscriptions(uiUser.User);
        }

        void uiUser_AddToContacts(object sender, EventArgs e)
        {
            UIUser uiUser = (UIUser)sender;
            Handler.AddToContacts(uiUser.User);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Explicit IDisposable member that routes to the Dispose(bool) overload with disposing set
        /// to true.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
