/*
 * Lists the friends of a chosen user in a tab. Execute shows the main form's progress indicator
 * and sends the user id to the main service asynchronously. The service-thread callback ends the
 * call and hands the response to the UI thread. There, the panel is rebuilt with one UIUser
 * control per friend, or the service errors are shown in a message box. Actions on each user
 * control are forwarded to the main form.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

using Melridex.Main.Desktop.Controls;
using Melridex.Common.Document;
using Melridex.Common.Form;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Utility;
using Melridex.Common;
using Melridex.Main.Desktop.Forms;
using Melridex.ClientLib;
using Melridex.Main.Desktop.Common;
using Melridex.ClientLib.Common;

namespace Melridex.Main.Desktop.Controls.Tabs
{
    class UserFriendsTabPage : TabBase
    {
        /// <summary>
        /// Name of the user whose friends are shown; it is formatted into the translated tooltip
        /// and header.
        /// </summary>
        private string friendlyName = string.Empty;

        public UserFriendsTabPage(MainForm handler, string friendlyName) : base(handler)
        {
            this.friendlyName = friendlyName;
            setText();
            this.Name = "tpUserFriendsTabPage";
            this.ImageIndex = 12;

        }

        private void setText()
        {
            this.Text = Melridex.ClientLib.Client.Instance.Translate("tpUserFriendsTabPage", Melridex.ClientLib.Common.ResourceTextType.Label);
            // Each translation is used as a format string, with friendlyName as its only argument.
            this.ToolTipText = string.Format(Melridex.ClientLib.Client.Instance.Translate("tpUserFriendsTabPageTooltip", Melridex.ClientLib.Common.ResourceTextType.Label), this.friendlyName);
            this.Header = string.Format(Melridex.ClientLib.Client.Instance.Translate("pnlTopUserFriends", Melridex.ClientLib.Common.ResourceTextType.Label), this.friendlyName);
        }

        public override void Translate()
        {
            base.Translate();
            setText();

            // Assumes the panel holds only UIUser controls, which executeCompleted(Response) is
            // the only code here to add.
            foreach (UIUser uiUser in ContentPanel.Controls)
            {
                uiUser.SetText();
            }
        }


        public void Execute(int userId)
        {
            this.Handler.tsProgress.Visible = true;
            ObjectForm form = new ObjectForm(userId);
            // The progress indicator stays visible until executeCompleted handles either the
            // response or a failure.
            this.MainService.Execute(MethodNames.USER_GetSomebodiesFriends, form, new AsyncCallback(executeCompleted));
        }

        /// <summary>
        /// Runs on a service callback thread. The response is marshalled to the UI thread with
        /// BeginInvoke before any control is touched. A failure is logged, and the progress
        /// indicator is hidden on the UI thread.
        /// </summary>
        private void executeCompleted(IAsyncResult ar)
        {
            try
            {
                // Expects the async state to be the service client that started the call, because
                // EndExecute must be called on that client.
                MainServiceClient menuServiceClient = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(menuServiceClient.State);

                Response resp = menuServiceClient.EndExecute(ar);

                // The delegate type selects the Response overload, so the UI-thread work runs in
                // executeCompleted(Response).
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(executeCompleted), new object[] { resp });
            }
            catch (Exception exc)
            {
                Log4.Error("Get User Friends failed.", exc);
                this.BeginInvoke(new MethodInvoker(() => Handler.tsProgress.Visible = false));
            }
        }

        private void executeCompleted(Response resp)
        {
            ContentPanel.SuspendLayout();
            // Clears the previous list first, so each request replaces the friends shown before,
            // and an error response leaves the panel empty.
            ContentPanel.Controls.Clear();

            if (!resp.ContainsError)
            {
                UserListDocument document = (UserListDocument)resp.Document;

                // Walks the list backwards. With Dock Top the last added control appears at the
                // top, so users show in the document's order.
                for (int i = document.UserList.Count - 1; i >= 0; i--)
                {
                    UIUser uiUser = new UIUser(document.UserList[i], null);

                    uiUser.AddToContacts += new EventHandler(uiUser_AddToContacts);
                    uiUser.RequestedUserSubscriptions += new EventHandler(uiUser_RequestedUserSubscriptions);
                    uiUser.RequestedUserFriends += new EventHandler(uiUser_RequestedUserFriends);

                    
                    uiUser.TabIndex = base.GetNextFreeTabIndex();

                    uiUser.Dock = DockStyle.Top;
                    ContentPanel.Controls.Add(uiUser);
                }
            } 
            else
            {
                Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
            }


            
            ContentPanel.ResumeLayout(true);
            
            // Hidden on both the success path and the error path.
            Handler.tsProgress.Visible = false;
        }

        private void uiUser_RequestedUserFriends(object sender, EventArgs e)
        {
            UIUser uiUser = (UIUser)sender;
            this.Handler.RequestUserFriends(uiUser.User);
        }

        private void uiUser_RequestedUserSubscriptions(object sender, EventArgs e)
        {
            UIUser uiUser = (UIUser)sender;
            this.Handler.RequestUserSubscriptions(uiUser.User);
        }

        private void uiUser_AddToContacts(object sender, EventArgs e)
        {
            UIUser uiUser = (UIUser)sender;
            this.Handler.AddToContacts(uiUser.User);
        }




    }
}
