/*
 * Lets a user ask for their password by entering either a username or an email address, plus a
 * security question and its answer. On load the form translates its texts and fills the question
 * list. The Get Password button validates the inputs, shows a marquee progress bar and sends a
 * GetPasswordForm through MainService without waiting. The callback ends the call and uses
 * BeginInvoke to hand the Response to an overload on the form's thread, which shows the outcome.
 * The two radio buttons switch which of the two text boxes is enabled.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceModel;

using log4net;

using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;

using Melridex.Common;

using Melridex.Common.Document;
using Melridex.Common.Errors;
using Melridex.Common.Form;
using Melridex.Common.Helpers;

using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;

#pragma warning disable 1591

namespace Melridex.Main.Desktop.Forms {
    public partial class RetrievePasswordForm : Form {
        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created once in the constructor and used for every request this form sends.
        /// </summary>
        private MainService mainService;

        public RetrievePasswordForm() {
            InitializeComponent();

            this.mainService = new MainService();
        }

        private void RetrievePasswordForm_Load(object sender, EventArgs e) {
            // Set once the form is scaled: set in InitializeComponent, Mono moved the error icons a second time.
            this.ep.SetIconPadding(this.cbSecureQuestion, 3);
            this.ep.SetIconPadding(this.txtSecureAnswer, 3);
            this.ep.SetIconPadding(this.txtEmailPrivate, 3);
            this.ep.SetIconPadding(this.txtUsername, 3);

            // The user setting keeps this dialog above other windows.
            if (Settings.Default.KeepWindowOnTop) {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnGetPassword.Text = Client.Instance.Translate("BTN_GET_PASSWORD", ResourceTextType.Label);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Label);
            this.Text = Client.Instance.Translate("FORM_RETRIEVE_PASSWORD", ResourceTextType.Title);
            // These run after TranslateCommonControls, so the step numbers end as "1." and "2."
            // whatever the translation did to these controls.
            separatorLabel3.Title = "1.";
            separatorLabel1.Title = "2.";
            fillSecureQuestionCb();
        }

        private void fillSecureQuestionCb() {
            // Index 0 is a plain string placeholder, not a TranslatedSecurityQuestion.
            // validateFields rejects index 0, and that is what keeps the cast in btnOK_Click from
            // failing.
            this.cbSecureQuestion.Items.Add("[" + Client.Instance.Translate("COMBO_PLEASE_SELECT", ResourceTextType.Text) + "]");
            TranslatedSecurityQuestion tsq;

            foreach (var item in SecurityQuestion.GetSecurityQuestions()) {
                // Each question's Key becomes the Id sent to the server, and only the display text
                // is translated.
                tsq = new TranslatedSecurityQuestion(item.Key, Client.Instance.Translate(item.Value, ResourceTextType.Text));
                this.cbSecureQuestion.Items.Add(tsq);
            }

            this.cbSecureQuestion.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            if (this.validateFields()) {
                this.progressBar1.Visible = true;
                GetPasswordForm gpf = new GetPasswordForm();
                // Both text boxes are copied whichever radio button is checked, including the
                // disabled one.
                gpf.NickName = this.txtUsername.Text;
                gpf.EmailPrivate = this.txtEmailPrivate.Text;
                gpf.SecureQuestion = ((TranslatedSecurityQuestion)this.cbSecureQuestion.SelectedItem).Id;
                gpf.SecureAnswer = this.txtSecureAnswer.Text;
                // Returns at once. The progress bar stays visible until getPasswordCompleted hides
                // it on success or failure.
                this.mainService.Execute(MethodNames.USER_RetriveUserData, gpf, new AsyncCallback(this.getPasswordCompleted));
            }
        }
        private void getPasswordCompleted(IAsyncResult ar) {
            try {
                // The cast expects the async state to be the MainServiceClient that started the
                // call.
                MainServiceClient client = (MainServiceClient)ar.AsyncState;
                // The channel state is checked before EndExecute, so a faulted channel goes
                // straight to the catch block.
                ErrorHandling.CheckServiceCommunicationState(client.State);
                var resp = client.EndExecute(ar);
                // The Response is passed to the overload through BeginInvoke because controls may
                // only be touched on the form's thread.
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(getPasswordCompleted), new object[] { resp });
            } catch (Exception ex) {
                Log4.Error("Retriving UserData failed.", ex);
                // If the form's handle no longer exists, BeginInvoke cannot be used, and the
                // failure is only logged.
                if (this.IsHandleCreated) {
                    this.BeginInvoke((MethodInvoker)delegate {
                        this.progressBar1.Visible = false;
                        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }
            }
        }
        /// <summary>
        /// Status true means the server accepted the data. The form closes only when the info box
        /// returns OK. Status false means the user data did not match.
        /// </summary>
        private void getPasswordCompleted(Response resp) {
            this.progressBar1.Visible = false;
            if (!resp.ContainsError) {
                StatusDocument sd = (StatusDocument)resp.Document;
                if (sd.Status) {
                    if (MelridexMessageBox.ShowInfo("GET_PASSWORD_SENT") == DialogResult.OK) {
                        this.Close();
                    }
                } else {
                    MelridexMessageBox.ShowError(ErrorString.GET_PASSWORD_NOT_VALID_USER_DATA);
                }
            } else {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }
        }
        /// <summary>
        /// Every check runs, so all problems are marked at once. Each check also clears its error
        /// when it passes, which removes stale icons from an earlier attempt. For example, the
        /// username "abc" has length 3, which is below 5, so the message is formatted with 5.
        /// </summary>
        private bool validateFields() {
            bool valid = true;
            if (this.rbGetPaswdEmail.Checked && !StringFunctions.IsEmailValid(this.txtEmailPrivate.Text, false)) {
                this.ep.SetError(this.txtEmailPrivate, Client.Instance.Translate(ErrorString.ACCOUNT_EMAIL_NOT_VALID, ResourceTextType.Message));
                valid = false;
            } else {
                this.ep.SetError(this.txtEmailPrivate, string.Empty);
            }
            if (this.rbGetPaswdUserName.Checked && this.txtUsername.Text.Length < 5) {
                this.ep.SetError(this.txtUsername, string.Format(Client.Instance.Translate("ACCOUNT_USERNAME_TOO_SHORT", ResourceTextType.Message), 5));
                valid = false;
            } else {
                this.ep.SetError(this.txtUsername, string.Empty);
            }
            // Only an empty answer is rejected, so whitespace passes.
            if (this.txtSecureAnswer.Text.Length == 0) {
                this.ep.SetError(this.txtSecureAnswer, Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_ANSWER", ResourceTextType.Message));
                valid = false;
            } else {
                this.ep.SetError(this.txtSecureAnswer, string.Empty);
            }
            if (this.cbSecureQuestion.SelectedIndex == 0) {
                this.ep.SetError(this.cbSecureQuestion, Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_QUESTION", ResourceTextType.Message));
                valid = false;
            } else {
                this.ep.SetError(this.cbSecureQuestion, string.Empty);
            }
            return valid;
        }
        /// <summary>
        /// Both radio buttons share this handler, and it runs for the one being unchecked as well.
        /// It reads the current Checked state instead of using sender.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e) {
            if (this.rbGetPaswdEmail.Checked) {
                this.txtEmailPrivate.Enabled = true;
                this.txtEmailPrivate.Focus();
                this.txtUsername.Enabled = false;
            } else if (this.rbGetPaswdUserName.Checked) {
                this.txtEmailPrivate.Enabled = false;
                this.txtUsername.Enabled = true;
                this.txtUsername.Focus();
            }
        }

        #region Dispose
        /// <summary>
        /// btnCancel also has DialogResult Cancel and is the form's CancelButton, so Escape ends
        /// the dialog as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        protected override void Dispose(bool disposing) {
            // components holds the ErrorProvider, so disposing it also disposes ep.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
#pragma warning restore 1591
