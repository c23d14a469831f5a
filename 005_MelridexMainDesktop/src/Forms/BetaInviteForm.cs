/*
 * Shows the user's beta invite codes and their state, lets the user copy the selected codes, and
 * requests new codes up to a limit. On load the form fetches the limit and the existing codes in a
 * blocking call, then translates its captions and fills the list. Creating a code runs
 * asynchronously: the service callback moves the response onto the UI thread, where the new code
 * is appended and the counts and the create button are refreshed. totalUserInvites is set once on
 * load and is the limit that both paths check against.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Forms
{
    public partial class BetaInviteForm : Form
    {
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared by the load call and by every create request.
        /// </summary>
        MainService mainService;
        /// <summary>
        /// Read on load; stays 0 if fetching the invite info fails.
        /// </summary>
        private int totalUserInvites;

        public BetaInviteForm()
        {
            InitializeComponent();
            mainService = new MainService();
        }

        private void BetaInviteForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }
            
            // Starts empty so that a failed fetch still leaves a dictionary to count and to
            // iterate.
            Dictionary<string, bool> existingUserInvites = new Dictionary<string, bool>();
            
            try
            {
                Response response = mainService.Execute(MethodNames.BETA_GET_USER_INVITES_INFO);

                if (!response.ContainsError)
                {
                    BetaInvitesInfoDocument betaInvitesInfoDoc = (BetaInvitesInfoDocument) response.Document;
                    totalUserInvites = betaInvitesInfoDoc.TotalUserInvites;
                    existingUserInvites = betaInvitesInfoDoc.ExistingUserInvites;
                }
                else
                {
                    Log4.Error("Getting beta invites info failed.");
                }
            }
            catch (Exception ex)
            {
                Log4.Error("Getting beta invites info failed.", ex);
            }

            // After a failed fetch both values are 0, so 0 >= 0 disables creation.
            if (existingUserInvites.Count >= totalUserInvites)
            {
                btnCreateInvite.Enabled = false;
            }

            Translator.TranslateCommonControls(this.Controls);
            
            btnClose.Text = Client.Instance.Translate("BTN_CLOSE", ResourceTextType.BUTTON_TEXT);
            btnCopy.Text = Client.Instance.Translate("BTN_COPY", ResourceTextType.BUTTON_TEXT);
            btnCreateInvite.Text = Client.Instance.Translate("BTN_CREATE_NEW", ResourceTextType.BUTTON_TEXT);

            // Fills the three placeholders as total, created and remaining; for example, 5 total
            // and 2 existing give 5, 2, 3.
            lblBetaInvitesInfo.Text = String.Format(Client.Instance.Translate("lblBetaInvitesInfo", ResourceTextType.TEXT_WITH_PARAMS), totalUserInvites.ToString(), existingUserInvites.Count.ToString(), (totalUserInvites - existingUserInvites.Count).ToString());
            chInviteCode.Text = Client.Instance.Translate("chInviteCode", ResourceTextType.TEXT_WITH_PARAMS);
            chInviteState.Text = Client.Instance.Translate("chInviteState", ResourceTextType.TEXT_WITH_PARAMS);

            this.Text = Client.Instance.Translate("FORM_MANAGE_BETA_INVITES", ResourceTextType.FORM_TITLE);

            foreach (KeyValuePair<string, bool> inviteInfo in existingUserInvites)
            {
                ListViewItem lvi = new ListViewItem(inviteInfo.Key);

                string state = string.Empty;
                // A true value marks the code as taken and false as free.
                if (inviteInfo.Value)
                {
                    state = Client.Instance.Translate("STATE_TAKEN", ResourceTextType.LABEL_TEXT);
                }
                else
                {
                    state = Client.Instance.Translate("STATE_FREE", ResourceTextType.LABEL_TEXT);
                }

                lvi.SubItems.Add(state);
                lvInvites.Items.Add(lvi);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvInvites_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvInvites.SelectedItems.Count > 0)
            {
                btnCopy.Enabled = true;
            }
            else
            {
                btnCopy.Enabled = false;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Each selected code goes on its own line, so copying several rows gives one code per
            // line.
            foreach (ListViewItem item in lvInvites.SelectedItems)
            {
                sb.AppendLine(item.Text);
            }

            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(sb.ToString(), true);
        }

        private void btnCreateInvite_Click(object sender, EventArgs e)
        {
            // Returns at once; the result arrives in the IAsyncResult overload of
            // createInviteCodeCompleted.
            mainService.Execute(MethodNames.BETA_CREATE_INVITE_CODE, new AsyncCallback(createInviteCodeCompleted));
        }

        private void createInviteCodeCompleted(IAsyncResult ar)
        {
            try
            {
                // Expects AsyncState to be the client that started the call, since EndExecute is
                // called on that client.
                MainServiceClient client = (MainServiceClient)ar.AsyncState;

                ErrorHandling.CheckServiceCommunicationState(client.State);

                Response response = client.EndExecute(ar);

                // The callback can run off the UI thread, so the response is passed to the form's
                // thread before any control is touched; the delegate type selects the Response
                // overload.
                this.BeginInvoke(new Common.ServiceExecutionCompletedDelegate(createInviteCodeCompleted), new object[] { response });
            }
            catch (Exception ex)
            {
                // Failures here are only logged; the user sees no message and the list stays
                // unchanged.
                Log4.Error("create InviteCode failed.", ex);
            }
        }

        private void createInviteCodeCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                // The new code is the document's O value and is shown as free.
                ObjectDocument objDoc = (ObjectDocument)resp.Document;
                ListViewItem lvi = new ListViewItem(objDoc.O.ToString());
                string state = Client.Instance.Translate("STATE_FREE", ResourceTextType.LABEL_TEXT);
                lvi.SubItems.Add(state);
                lvInvites.Items.Add(lvi);
                // The counts come from the list itself, which now includes the new code: with 5
                // total and 4 listed before, the label reads 5, 5, 0.
                lblBetaInvitesInfo.Text = String.Format(Client.Instance.Translate("lblBetaInvitesInfo", ResourceTextType.TEXT_WITH_PARAMS), totalUserInvites.ToString(), lvInvites.Items.Count.ToString(), (totalUserInvites - lvInvites.Items.Count).ToString());

                // The same limit check as on load, so creating the last allowed invite disables
                // the button.
                if (lvInvites.Items.Count >= totalUserInvites)
                {
                    btnCreateInvite.Enabled = false;
                }
            }
            else
            {
                // Errors returned by the service are shown to the user rather than logged.
                MelridexMessageBox.ShowErrors(resp.Errors);
            }
        }
    }
}
