/*
 * Runs a five-step account sign-up wizard in one form. Each step is a panel, and all panels sit at
 * the same spot. A step is shown by bringing its panel to the front, and currentPanel records
 * which step is showing. btnNext_Click moves forward through the steps. Before it leaves the first
 * step it asks MainService, asynchronously, whether the nickname is taken. The final Next builds a
 * UserForm from every step and sends it to the registration service. Both service calls return on
 * a worker thread and are marshalled back to the UI thread through BeginInvoke overloads that take
 * a Response.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using Melridex.ClientLib.Services;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Form;
using Melridex.Common.Helpers;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Properties;
using Melridex.Main.Desktop.Utility;

using System.ServiceModel;
using System.Globalization;
using Melridex.Media;


#endregion

namespace Melridex.Main.Desktop.Forms
{
    /// <summary>
    /// Wizard order is pnl1 (identity and license), pnl2 (password and security question), pnl3
    /// (picture), pnl4 (languages), then pnlReady (confirmation); Back walks the same order in
    /// reverse.
    /// </summary>
    public class CreateAccountForm : System.Windows.Forms.Form
    {
        #region Private Member

        /// <summary>
        /// Languages the user picks; starts with the culture from Settings.Default.Language when it
        /// parses, is bound to lbLanguages by refreshLangList, and is sent as two-letter ISO codes
        /// on registration.
        /// </summary>
        private IList<MelridexCultureInfo> cultures = new List<MelridexCultureInfo>();
        /// <summary>
        /// Shared by the nickname check and the registration call; both pass their completion
        /// callback to its Execute.
        /// </summary>
        private MainService mainService = new MainService();
        /// <summary>
        /// Stays Guid.Empty unless the caller sets InstallationGuid before registration; sent as
        /// the form's InstallationLocation.
        /// </summary>
        private Guid installationGuid = Guid.Empty;
        /// <summary>
        /// Empty means no picture was chosen, so registration sends the default picture marker;
        /// otherwise the file is read again at submit time.
        /// </summary>
        private string userPicturePath = string.Empty;
        /// <summary>
        /// Not initialised, so it starts as Panel1, the first enum member, which matches pnl1 being
        /// brought to front in the constructor.
        /// </summary>
        private CurrentPanel currentPanel;

        private static readonly ILog Log4 = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Designer

        /// <summary>
        /// Container that owns components created with it, such as the ErrorProvider ep, so Dispose
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAccountTitle;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// s1 to s9 and ss are red "*" labels marking required fields; Load resets their text after
        /// translation.
        /// </summary>
        private System.Windows.Forms.Label s1;
        private System.Windows.Forms.TextBox tbNickname;
        private System.Windows.Forms.Label lblAccountUserName;
        private System.Windows.Forms.Label s5;
        private System.Windows.Forms.Label s4;
        private System.Windows.Forms.Label s2;
        private System.Windows.Forms.TextBox tbPassword2;
        private System.Windows.Forms.Label lblAccountPasswordRepeat;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblAccountPassword;
        private System.Windows.Forms.TextBox tbEmailPrivate;
        private System.Windows.Forms.Label lblAccountEmailPrivate;
        private System.Windows.Forms.TextBox tbLastName;
        private System.Windows.Forms.Label lblAccountLastname;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.Label lblAccountFirstname;
        private System.Windows.Forms.Label s6;
        private System.Windows.Forms.TextBox tbSecureAnswer;
        private System.Windows.Forms.Label lblAccountSecureAnswer;
        private System.Windows.Forms.Label lblAccountSecureQuestion;
        private System.Windows.Forms.Label lblAccountNote;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Despite the label prefix this is the license CheckBox; showPanel2 requires it to be
        /// checked.
        /// </summary>
        private System.Windows.Forms.CheckBox lblAccountFAcceptlicense;
        private System.Windows.Forms.Label s3;
        private System.Windows.Forms.Label ss;
        private System.Windows.Forms.ComboBox cbSecureQuestion;
        /// <summary>
        /// pnl1, pnl2, pnl3, pnl4 and pnlReady all share location (100,100) and size 460x285, so
        /// only the front-most one is visible.
        /// </summary>
        private System.Windows.Forms.Panel pnl2;
        private System.Windows.Forms.Panel pnl1;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel pnl4;
        private System.Windows.Forms.Button btnRemoveLanguage;
        private System.Windows.Forms.Button btnAddLanguage;
        private System.Windows.Forms.ListBox lbLanguages;
        private System.Windows.Forms.Label lblAccountLanguagesTitle;
        /// <summary>
        /// Shows validation messages next to controls; each showPanel method clears its own
        /// controls' errors before checking again.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ep;
        private System.Windows.Forms.Label s7;
        private System.Windows.Forms.Panel pnlReady;
        private System.Windows.Forms.Label lblAccountBetweenUsername;
        private System.Windows.Forms.Label lblAccountBetweenPasword;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.CheckBox cbKeepMyFeedsPrivate;
        private System.Windows.Forms.TextBox tbEmailPublic;
        private System.Windows.Forms.Label lblAccountEmailPublic;
        private System.Windows.Forms.Label lblEmailPrivateNote;
        private System.Windows.Forms.Label lblEmailPublicNote;
        private System.Windows.Forms.LinkLabel llAccountAcceptlicenseText;
        private System.Windows.Forms.Panel pnl3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblAccountCurrentPiture;
        private System.Windows.Forms.Button btnSelectPicture;
        private System.Windows.Forms.Label lblAccountPictureSizeOptimal;
        private System.Windows.Forms.OpenFileDialog ofdPicture;
        private System.Windows.Forms.LinkLabel llReset;
        private System.Windows.Forms.Label s8;
        private System.Windows.Forms.Label s9;
        private System.Windows.Forms.Label lblAccountReady1;
        private System.Windows.Forms.Label lblAccountReady2;

        /// <summary>
        /// Disposes the container-owned components before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: every step panel goes inside gradientPanel1, and the navigation
        /// buttons and the required-field note sit outside the panels, so they show on every step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateAccountForm));
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.pnl1 = new System.Windows.Forms.Panel();
            this.llAccountAcceptlicenseText = new System.Windows.Forms.LinkLabel();
            this.lblEmailPublicNote = new System.Windows.Forms.Label();
            this.lblEmailPrivateNote = new System.Windows.Forms.Label();
            this.tbEmailPublic = new System.Windows.Forms.TextBox();
            this.lblAccountBetweenUsername = new System.Windows.Forms.Label();
            this.tbNickname = new System.Windows.Forms.TextBox();
            this.lblAccountUserName = new System.Windows.Forms.Label();
            this.lblAccountFirstname = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblAccountLastname = new System.Windows.Forms.Label();
            this.lblAccountFAcceptlicense = new System.Windows.Forms.CheckBox();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.s3 = new System.Windows.Forms.Label();
            this.lblAccountEmailPublic = new System.Windows.Forms.Label();
            this.lblAccountEmailPrivate = new System.Windows.Forms.Label();
            this.tbEmailPrivate = new System.Windows.Forms.TextBox();
            this.s2 = new System.Windows.Forms.Label();
            this.s9 = new System.Windows.Forms.Label();
            this.s8 = new System.Windows.Forms.Label();
            this.s1 = new System.Windows.Forms.Label();
            this.pnl2 = new System.Windows.Forms.Panel();
            this.cbKeepMyFeedsPrivate = new System.Windows.Forms.CheckBox();
            this.lblAccountBetweenPasword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblAccountPassword = new System.Windows.Forms.Label();
            this.cbSecureQuestion = new System.Windows.Forms.ComboBox();
            this.lblAccountPasswordRepeat = new System.Windows.Forms.Label();
            this.tbPassword2 = new System.Windows.Forms.TextBox();
            this.lblAccountSecureQuestion = new System.Windows.Forms.Label();
            this.lblAccountSecureAnswer = new System.Windows.Forms.Label();
            this.tbSecureAnswer = new System.Windows.Forms.TextBox();
            this.s4 = new System.Windows.Forms.Label();
            this.s5 = new System.Windows.Forms.Label();
            this.s7 = new System.Windows.Forms.Label();
            this.s6 = new System.Windows.Forms.Label();
            this.pnl4 = new System.Windows.Forms.Panel();
            this.btnRemoveLanguage = new System.Windows.Forms.Button();
            this.btnAddLanguage = new System.Windows.Forms.Button();
            this.lbLanguages = new System.Windows.Forms.ListBox();
            this.lblAccountLanguagesTitle = new System.Windows.Forms.Label();
            this.pnl3 = new System.Windows.Forms.Panel();
            this.llReset = new System.Windows.Forms.LinkLabel();
            this.lblAccountPictureSizeOptimal = new System.Windows.Forms.Label();
            this.btnSelectPicture = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblAccountCurrentPiture = new System.Windows.Forms.Label();
            this.pnlReady = new System.Windows.Forms.Panel();
            this.lblAccountNote = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ss = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAccountTitle = new System.Windows.Forms.Label();
            this.ofdPicture = new System.Windows.Forms.OpenFileDialog();
            this.lblAccountReady1 = new System.Windows.Forms.Label();
            this.lblAccountReady2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.pnl1.SuspendLayout();
            this.pnl2.SuspendLayout();
            this.pnl4.SuspendLayout();
            this.pnl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlReady.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.pnlReady);
            this.gradientPanel1.Controls.Add(this.pnl4);
            this.gradientPanel1.Controls.Add(this.pnl3);
            this.gradientPanel1.Controls.Add(this.pnl1);
            this.gradientPanel1.Controls.Add(this.pnl2);
            this.gradientPanel1.Controls.Add(this.lblAccountNote);
            this.gradientPanel1.Controls.Add(this.label17);
            this.gradientPanel1.Controls.Add(this.ss);
            this.gradientPanel1.Controls.Add(this.btnBack);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.btnNext);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.lblAccountTitle);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(619, 470);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "gradientPanel1";
            // 
            // pnl1
            // 
            this.pnl1.BackColor = System.Drawing.Color.Transparent;
            this.pnl1.Controls.Add(this.llAccountAcceptlicenseText);
            this.pnl1.Controls.Add(this.lblEmailPublicNote);
            this.pnl1.Controls.Add(this.lblEmailPrivateNote);
            this.pnl1.Controls.Add(this.tbEmailPublic);
            this.pnl1.Controls.Add(this.lblAccountBetweenUsername);
            this.pnl1.Controls.Add(this.tbNickname);
            this.pnl1.Controls.Add(this.lblAccountUserName);
            this.pnl1.Controls.Add(this.lblAccountFirstname);
            this.pnl1.Controls.Add(this.tbFirstName);
            this.pnl1.Controls.Add(this.lblAccountLastname);
            this.pnl1.Controls.Add(this.lblAccountFAcceptlicense);
            this.pnl1.Controls.Add(this.tbLastName);
            this.pnl1.Controls.Add(this.s3);
            this.pnl1.Controls.Add(this.lblAccountEmailPublic);
            this.pnl1.Controls.Add(this.lblAccountEmailPrivate);
            this.pnl1.Controls.Add(this.tbEmailPrivate);
            this.pnl1.Controls.Add(this.s2);
            this.pnl1.Controls.Add(this.s9);
            this.pnl1.Controls.Add(this.s8);
            this.pnl1.Controls.Add(this.s1);
            this.pnl1.Location = new System.Drawing.Point(100, 100);
            this.pnl1.Name = "pnl1";
            this.pnl1.Size = new System.Drawing.Size(460, 285);
            this.pnl1.TabIndex = 0;
            this.pnl1.VisibleChanged += new System.EventHandler(this.pnl1_VisibleChanged);
            // 
            // llAccountAcceptlicenseText
            // 
            this.llAccountAcceptlicenseText.LinkArea = new System.Windows.Forms.LinkArea(28, 7);
            this.llAccountAcceptlicenseText.Location = new System.Drawing.Point(70, 225);
            this.llAccountAcceptlicenseText.Name = "llAccountAcceptlicenseText";
            this.llAccountAcceptlicenseText.Size = new System.Drawing.Size(371, 57);
            this.llAccountAcceptlicenseText.TabIndex = 7;
            this.llAccountAcceptlicenseText.TabStop = true;
            this.llAccountAcceptlicenseText.Text = "Yes, I have read and accept license";
            this.llAccountAcceptlicenseText.UseCompatibleTextRendering = true;
            this.llAccountAcceptlicenseText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAccountAcceptlicenseText_LinkClicked);
            // 
            // lblEmailPublicNote
            // 
            this.lblEmailPublicNote.AutoSize = true;
            this.lblEmailPublicNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmailPublicNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblEmailPublicNote.Location = new System.Drawing.Point(146, 204);
            this.lblEmailPublicNote.Name = "lblEmailPublicNote";
            this.lblEmailPublicNote.Size = new System.Drawing.Size(172, 12);
            this.lblEmailPublicNote.TabIndex = 12;
            this.lblEmailPublicNote.Text = "This address will be visible to other users";
            // 
            // lblEmailPrivateNote
            // 
            this.lblEmailPrivateNote.AutoSize = true;
            this.lblEmailPrivateNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmailPrivateNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblEmailPrivateNote.Location = new System.Drawing.Point(146, 160);
            this.lblEmailPrivateNote.Name = "lblEmailPrivateNote";
            this.lblEmailPrivateNote.Size = new System.Drawing.Size(164, 12);
            this.lblEmailPrivateNote.TabIndex = 11;
            this.lblEmailPrivateNote.Text = "This address is hidden from other users";
            // 
            // tbEmailPublic
            // 
            this.tbEmailPublic.Location = new System.Drawing.Point(148, 181);
            this.tbEmailPublic.MaxLength = 150;
            this.tbEmailPublic.Name = "tbEmailPublic";
            this.tbEmailPublic.Size = new System.Drawing.Size(293, 20);
            this.tbEmailPublic.TabIndex = 5;
            // 
            // lblAccountBetweenUsername
            // 
            this.lblAccountBetweenUsername.AutoSize = true;
            this.lblAccountBetweenUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountBetweenUsername.ForeColor = System.Drawing.Color.DimGray;
            this.lblAccountBetweenUsername.Location = new System.Drawing.Point(146, 43);
            this.lblAccountBetweenUsername.Name = "lblAccountBetweenUsername";
            this.lblAccountBetweenUsername.Size = new System.Drawing.Size(97, 12);
            this.lblAccountBetweenUsername.TabIndex = 8;
            this.lblAccountBetweenUsername.Text = "Minimum 5 characters";
            // 
            // tbNickname
            // 
            this.tbNickname.Location = new System.Drawing.Point(148, 22);
            this.tbNickname.MaxLength = 50;
            this.tbNickname.Name = "tbNickname";
            this.tbNickname.Size = new System.Drawing.Size(293, 20);
            this.tbNickname.TabIndex = 0;
            // 
            // lblAccountUserName
            // 
            this.lblAccountUserName.Location = new System.Drawing.Point(31, 21);
            this.lblAccountUserName.Name = "lblAccountUserName";
            this.lblAccountUserName.Size = new System.Drawing.Size(98, 29);
            this.lblAccountUserName.TabIndex = 1;
            this.lblAccountUserName.Text = "Melridex name";
            // 
            // lblAccountFirstname
            // 
            this.lblAccountFirstname.AutoSize = true;
            this.lblAccountFirstname.Location = new System.Drawing.Point(31, 66);
            this.lblAccountFirstname.Name = "lblAccountFirstname";
            this.lblAccountFirstname.Size = new System.Drawing.Size(55, 13);
            this.lblAccountFirstname.TabIndex = 3;
            this.lblAccountFirstname.Text = "First name";
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(148, 63);
            this.tbFirstName.MaxLength = 50;
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(293, 20);
            this.tbFirstName.TabIndex = 2;
            // 
            // lblAccountLastname
            // 
            this.lblAccountLastname.AutoSize = true;
            this.lblAccountLastname.Location = new System.Drawing.Point(31, 103);
            this.lblAccountLastname.Name = "lblAccountLastname";
            this.lblAccountLastname.Size = new System.Drawing.Size(56, 13);
            this.lblAccountLastname.TabIndex = 5;
            this.lblAccountLastname.Text = "Last name";
            // 
            // lblAccountFAcceptlicense
            // 
            this.lblAccountFAcceptlicense.Location = new System.Drawing.Point(34, 222);
            this.lblAccountFAcceptlicense.Name = "lblAccountFAcceptlicense";
            this.lblAccountFAcceptlicense.Size = new System.Drawing.Size(18, 22);
            this.lblAccountFAcceptlicense.TabIndex = 6;
            this.lblAccountFAcceptlicense.UseVisualStyleBackColor = true;
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(148, 100);
            this.tbLastName.MaxLength = 100;
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(293, 20);
            this.tbLastName.TabIndex = 3;
            // 
            // s3
            // 
            this.s3.AutoSize = true;
            this.s3.ForeColor = System.Drawing.Color.Red;
            this.s3.Location = new System.Drawing.Point(20, 227);
            this.s3.Name = "s3";
            this.s3.Size = new System.Drawing.Size(11, 13);
            this.s3.TabIndex = 5;
            this.s3.Text = "*";
            // 
            // lblAccountEmailPublic
            // 
            this.lblAccountEmailPublic.AutoSize = true;
            this.lblAccountEmailPublic.Location = new System.Drawing.Point(31, 183);
            this.lblAccountEmailPublic.Name = "lblAccountEmailPublic";
            this.lblAccountEmailPublic.Size = new System.Drawing.Size(64, 13);
            this.lblAccountEmailPublic.TabIndex = 7;
            this.lblAccountEmailPublic.Text = "Public Email";
            // 
            // lblAccountEmailPrivate
            // 
            this.lblAccountEmailPrivate.AutoSize = true;
            this.lblAccountEmailPrivate.Location = new System.Drawing.Point(31, 140);
            this.lblAccountEmailPrivate.Name = "lblAccountEmailPrivate";
            this.lblAccountEmailPrivate.Size = new System.Drawing.Size(68, 13);
            this.lblAccountEmailPrivate.TabIndex = 7;
            this.lblAccountEmailPrivate.Text = "Private Email";
            // 
            // tbEmailPrivate
            // 
            this.tbEmailPrivate.Location = new System.Drawing.Point(148, 137);
            this.tbEmailPrivate.MaxLength = 150;
            this.tbEmailPrivate.Name = "tbEmailPrivate";
            this.tbEmailPrivate.Size = new System.Drawing.Size(293, 20);
            this.tbEmailPrivate.TabIndex = 4;
            // 
            // s2
            // 
            this.s2.AutoSize = true;
            this.s2.ForeColor = System.Drawing.Color.Red;
            this.s2.Location = new System.Drawing.Point(20, 143);
            this.s2.Name = "s2";
            this.s2.Size = new System.Drawing.Size(11, 13);
            this.s2.TabIndex = 4;
            this.s2.Text = "*";
            // 
            // s9
            // 
            this.s9.AutoSize = true;
            this.s9.ForeColor = System.Drawing.Color.Red;
            this.s9.Location = new System.Drawing.Point(20, 107);
            this.s9.Name = "s9";
            this.s9.Size = new System.Drawing.Size(11, 13);
            this.s9.TabIndex = 4;
            this.s9.Text = "*";
            // 
            // s8
            // 
            this.s8.AutoSize = true;
            this.s8.ForeColor = System.Drawing.Color.Red;
            this.s8.Location = new System.Drawing.Point(20, 69);
            this.s8.Name = "s8";
            this.s8.Size = new System.Drawing.Size(11, 13);
            this.s8.TabIndex = 4;
            this.s8.Text = "*";
            // 
            // s1
            // 
            this.s1.AutoSize = true;
            this.s1.ForeColor = System.Drawing.Color.Red;
            this.s1.Location = new System.Drawing.Point(20, 25);
            this.s1.Name = "s1";
            this.s1.Size = new System.Drawing.Size(11, 13);
            this.s1.TabIndex = 4;
            this.s1.Text = "*";
            // 
            // pnl2
            // 
            this.pnl2.BackColor = System.Drawing.Color.Transparent;
            this.pnl2.Controls.Add(this.cbKeepMyFeedsPrivate);
            this.pnl2.Controls.Add(this.lblAccountBetweenPasword);
            this.pnl2.Controls.Add(this.tbPassword);
            this.pnl2.Controls.Add(this.lblAccountPassword);
            this.pnl2.Controls.Add(this.cbSecureQuestion);
            this.pnl2.Controls.Add(this.lblAccountPasswordRepeat);
            this.pnl2.Controls.Add(this.tbPassword2);
            this.pnl2.Controls.Add(this.lblAccountSecureQuestion);
            this.pnl2.Controls.Add(this.lblAccountSecureAnswer);
            this.pnl2.Controls.Add(this.tbSecureAnswer);
            this.pnl2.Controls.Add(this.s4);
            this.pnl2.Controls.Add(this.s5);
            this.pnl2.Controls.Add(this.s7);
            this.pnl2.Controls.Add(this.s6);
            this.pnl2.Location = new System.Drawing.Point(100, 100);
            this.pnl2.Name = "pnl2";
            this.pnl2.Size = new System.Drawing.Size(460, 285);
            this.pnl2.TabIndex = 1;
            // 
            // cbKeepMyFeedsPrivate
            // 
            this.cbKeepMyFeedsPrivate.Location = new System.Drawing.Point(22, 174);
            this.cbKeepMyFeedsPrivate.Name = "cbKeepMyFeedsPrivate";
            this.cbKeepMyFeedsPrivate.Size = new System.Drawing.Size(419, 48);
            this.cbKeepMyFeedsPrivate.TabIndex = 5;
            this.cbKeepMyFeedsPrivate.Text = "Keep my feeds private";
            this.cbKeepMyFeedsPrivate.UseVisualStyleBackColor = true;
            // 
            // lblAccountBetweenPasword
            // 
            this.lblAccountBetweenPasword.AutoSize = true;
            this.lblAccountBetweenPasword.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountBetweenPasword.ForeColor = System.Drawing.Color.DimGray;
            this.lblAccountBetweenPasword.Location = new System.Drawing.Point(148, 43);
            this.lblAccountBetweenPasword.Name = "lblAccountBetweenPasword";
            this.lblAccountBetweenPasword.Size = new System.Drawing.Size(97, 12);
            this.lblAccountBetweenPasword.TabIndex = 13;
            this.lblAccountBetweenPasword.Text = "Minimum 4 characters";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(150, 22);
            this.tbPassword.MaxLength = 50;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(291, 20);
            this.tbPassword.TabIndex = 0;
            // 
            // lblAccountPassword
            // 
            this.lblAccountPassword.AutoSize = true;
            this.lblAccountPassword.Location = new System.Drawing.Point(20, 25);
            this.lblAccountPassword.Name = "lblAccountPassword";
            this.lblAccountPassword.Size = new System.Drawing.Size(53, 13);
            this.lblAccountPassword.TabIndex = 9;
            this.lblAccountPassword.Text = "Password";
            // 
            // cbSecureQuestion
            // 
            this.cbSecureQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecureQuestion.FormattingEnabled = true;
            this.cbSecureQuestion.Location = new System.Drawing.Point(152, 100);
            this.cbSecureQuestion.Name = "cbSecureQuestion";
            this.cbSecureQuestion.Size = new System.Drawing.Size(289, 21);
            this.cbSecureQuestion.TabIndex = 2;
            // 
            // lblAccountPasswordRepeat
            // 
            this.lblAccountPasswordRepeat.AutoSize = true;
            this.lblAccountPasswordRepeat.Location = new System.Drawing.Point(20, 68);
            this.lblAccountPasswordRepeat.Name = "lblAccountPasswordRepeat";
            this.lblAccountPasswordRepeat.Size = new System.Drawing.Size(90, 13);
            this.lblAccountPasswordRepeat.TabIndex = 11;
            this.lblAccountPasswordRepeat.Text = "Repeat password";
            // 
            // tbPassword2
            // 
            this.tbPassword2.Location = new System.Drawing.Point(150, 62);
            this.tbPassword2.MaxLength = 50;
            this.tbPassword2.Name = "tbPassword2";
            this.tbPassword2.PasswordChar = '*';
            this.tbPassword2.Size = new System.Drawing.Size(291, 20);
            this.tbPassword2.TabIndex = 1;
            // 
            // lblAccountSecureQuestion
            // 
            this.lblAccountSecureQuestion.AutoSize = true;
            this.lblAccountSecureQuestion.Location = new System.Drawing.Point(20, 103);
            this.lblAccountSecureQuestion.Name = "lblAccountSecureQuestion";
            this.lblAccountSecureQuestion.Size = new System.Drawing.Size(88, 13);
            this.lblAccountSecureQuestion.TabIndex = 2;
            this.lblAccountSecureQuestion.Text = "Security question";
            // 
            // lblAccountSecureAnswer
            // 
            this.lblAccountSecureAnswer.AutoSize = true;
            this.lblAccountSecureAnswer.Location = new System.Drawing.Point(20, 142);
            this.lblAccountSecureAnswer.Name = "lblAccountSecureAnswer";
            this.lblAccountSecureAnswer.Size = new System.Drawing.Size(82, 13);
            this.lblAccountSecureAnswer.TabIndex = 2;
            this.lblAccountSecureAnswer.Text = "Security answer";
            // 
            // tbSecureAnswer
            // 
            this.tbSecureAnswer.Location = new System.Drawing.Point(152, 139);
            this.tbSecureAnswer.MaxLength = 100;
            this.tbSecureAnswer.Name = "tbSecureAnswer";
            this.tbSecureAnswer.Size = new System.Drawing.Size(289, 20);
            this.tbSecureAnswer.TabIndex = 3;
            // 
            // s4
            // 
            this.s4.AutoSize = true;
            this.s4.ForeColor = System.Drawing.Color.Red;
            this.s4.Location = new System.Drawing.Point(8, 26);
            this.s4.Name = "s4";
            this.s4.Size = new System.Drawing.Size(11, 13);
            this.s4.TabIndex = 4;
            this.s4.Text = "*";
            // 
            // s5
            // 
            this.s5.AutoSize = true;
            this.s5.ForeColor = System.Drawing.Color.Red;
            this.s5.Location = new System.Drawing.Point(8, 66);
            this.s5.Name = "s5";
            this.s5.Size = new System.Drawing.Size(11, 13);
            this.s5.TabIndex = 4;
            this.s5.Text = "*";
            // 
            // s7
            // 
            this.s7.AutoSize = true;
            this.s7.ForeColor = System.Drawing.Color.Red;
            this.s7.Location = new System.Drawing.Point(8, 143);
            this.s7.Name = "s7";
            this.s7.Size = new System.Drawing.Size(11, 13);
            this.s7.TabIndex = 4;
            this.s7.Text = "*";
            // 
            // s6
            // 
            this.s6.AutoSize = true;
            this.s6.ForeColor = System.Drawing.Color.Red;
            this.s6.Location = new System.Drawing.Point(8, 104);
            this.s6.Name = "s6";
            this.s6.Size = new System.Drawing.Size(11, 13);
            this.s6.TabIndex = 4;
            this.s6.Text = "*";
            // 
            // pnl4
            // 
            this.pnl4.BackColor = System.Drawing.Color.Transparent;
            this.pnl4.Controls.Add(this.btnRemoveLanguage);
            this.pnl4.Controls.Add(this.btnAddLanguage);
            this.pnl4.Controls.Add(this.lbLanguages);
            this.pnl4.Controls.Add(this.lblAccountLanguagesTitle);
            this.pnl4.Location = new System.Drawing.Point(100, 100);
            this.pnl4.Name = "pnl4";
            this.pnl4.Size = new System.Drawing.Size(460, 285);
            this.pnl4.TabIndex = 2;
            // 
            // btnRemoveLanguage
            // 
            this.btnRemoveLanguage.Enabled = false;
            this.btnRemoveLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveLanguage.Location = new System.Drawing.Point(373, 73);
            this.btnRemoveLanguage.Name = "btnRemoveLanguage";
            this.btnRemoveLanguage.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveLanguage.TabIndex = 2;
            this.btnRemoveLanguage.Text = "Remove";
            this.btnRemoveLanguage.UseVisualStyleBackColor = true;
            this.btnRemoveLanguage.Click += new System.EventHandler(this.btnRemoveLanguage_Click);
            // 
            // btnAddLanguage
            // 
            this.btnAddLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddLanguage.Location = new System.Drawing.Point(373, 44);
            this.btnAddLanguage.Name = "btnAddLanguage";
            this.btnAddLanguage.Size = new System.Drawing.Size(75, 23);
            this.btnAddLanguage.TabIndex = 1;
            this.btnAddLanguage.Text = "Add...";
            this.btnAddLanguage.UseVisualStyleBackColor = true;
            this.btnAddLanguage.Click += new System.EventHandler(this.btnAddLanguage_Click);
            // 
            // lbLanguages
            // 
            this.lbLanguages.FormattingEnabled = true;
            this.lbLanguages.Location = new System.Drawing.Point(22, 44);
            this.lbLanguages.Name = "lbLanguages";
            this.lbLanguages.Size = new System.Drawing.Size(345, 173);
            this.lbLanguages.TabIndex = 0;
            this.lbLanguages.SelectedIndexChanged += new System.EventHandler(this.lbLanguages_SelectedIndexChanged);
            this.lbLanguages.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbLanguages_KeyUp);
            // 
            // lblAccountLanguagesTitle
            // 
            this.lblAccountLanguagesTitle.AutoSize = true;
            this.lblAccountLanguagesTitle.Location = new System.Drawing.Point(20, 12);
            this.lblAccountLanguagesTitle.Name = "lblAccountLanguagesTitle";
            this.lblAccountLanguagesTitle.Size = new System.Drawing.Size(254, 13);
            this.lblAccountLanguagesTitle.TabIndex = 8;
            this.lblAccountLanguagesTitle.Text = "Add preffered languages you use to read your feeds:";
            // 
            // pnl3
            // 
            this.pnl3.BackColor = System.Drawing.Color.Transparent;
            this.pnl3.Controls.Add(this.llReset);
            this.pnl3.Controls.Add(this.lblAccountPictureSizeOptimal);
            this.pnl3.Controls.Add(this.btnSelectPicture);
            this.pnl3.Controls.Add(this.pictureBox3);
            this.pnl3.Controls.Add(this.lblAccountCurrentPiture);
            this.pnl3.Location = new System.Drawing.Point(100, 100);
            this.pnl3.Name = "pnl3";
            this.pnl3.Size = new System.Drawing.Size(460, 285);
            this.pnl3.TabIndex = 16;
            // 
            // llReset
            // 
            this.llReset.AutoSize = true;
            this.llReset.Enabled = false;
            this.llReset.Location = new System.Drawing.Point(22, 212);
            this.llReset.Name = "llReset";
            this.llReset.Size = new System.Drawing.Size(35, 13);
            this.llReset.TabIndex = 4;
            this.llReset.TabStop = true;
            this.llReset.Text = "Reset";
            this.llReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llReset_LinkClicked);
            // 
            // lblAccountPictureSizeOptimal
            // 
            this.lblAccountPictureSizeOptimal.AutoSize = true;
            this.lblAccountPictureSizeOptimal.ForeColor = System.Drawing.Color.DimGray;
            this.lblAccountPictureSizeOptimal.Location = new System.Drawing.Point(20, 256);
            this.lblAccountPictureSizeOptimal.Name = "lblAccountPictureSizeOptimal";
            this.lblAccountPictureSizeOptimal.Size = new System.Drawing.Size(168, 13);
            this.lblAccountPictureSizeOptimal.TabIndex = 3;
            this.lblAccountPictureSizeOptimal.Text = "Best picture size is 160 x 130 pixel";
            // 
            // btnSelectPicture
            // 
            this.btnSelectPicture.Location = new System.Drawing.Point(176, 48);
            this.btnSelectPicture.Name = "btnSelectPicture";
            this.btnSelectPicture.Size = new System.Drawing.Size(184, 23);
            this.btnSelectPicture.TabIndex = 2;
            this.btnSelectPicture.Text = "Select your picture...";
            this.btnSelectPicture.UseVisualStyleBackColor = true;
            this.btnSelectPicture.Click += new System.EventHandler(this.btnSelectPicture_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Image = Melridex.Main.Desktop.Properties.Resources.user_big;
            this.pictureBox3.Location = new System.Drawing.Point(23, 48);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(130, 160);
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // lblAccountCurrentPiture
            // 
            this.lblAccountCurrentPiture.AutoSize = true;
            this.lblAccountCurrentPiture.Location = new System.Drawing.Point(20, 25);
            this.lblAccountCurrentPiture.Name = "lblAccountCurrentPiture";
            this.lblAccountCurrentPiture.Size = new System.Drawing.Size(79, 13);
            this.lblAccountCurrentPiture.TabIndex = 0;
            this.lblAccountCurrentPiture.Text = "Current picture:";
            // 
            // pnlReady
            // 
            this.pnlReady.BackColor = System.Drawing.Color.Transparent;
            this.pnlReady.Controls.Add(this.lblAccountReady2);
            this.pnlReady.Controls.Add(this.lblAccountReady1);
            this.pnlReady.Location = new System.Drawing.Point(100, 100);
            this.pnlReady.Name = "pnlReady";
            this.pnlReady.Size = new System.Drawing.Size(460, 285);
            this.pnlReady.TabIndex = 15;
            // 
            // lblAccountNote
            // 
            this.lblAccountNote.AutoSize = true;
            this.lblAccountNote.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblAccountNote.Location = new System.Drawing.Point(132, 391);
            this.lblAccountNote.Name = "lblAccountNote";
            this.lblAccountNote.Size = new System.Drawing.Size(175, 12);
            this.lblAccountNote.TabIndex = 7;
            this.lblAccountNote.Text = "Fields marked with an asterix are required";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(122, 388);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(435, 1);
            this.label17.TabIndex = 6;
            // 
            // ss
            // 
            this.ss.AutoSize = true;
            this.ss.BackColor = System.Drawing.Color.Transparent;
            this.ss.ForeColor = System.Drawing.Color.Red;
            this.ss.Location = new System.Drawing.Point(122, 392);
            this.ss.Name = "ss";
            this.ss.Size = new System.Drawing.Size(11, 13);
            this.ss.TabIndex = 4;
            this.ss.Text = "*";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Location = new System.Drawing.Point(36, 417);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< Back";
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Melridex.Main.Desktop.Properties.Resources.new_ac64;
            this.pictureBox1.Location = new System.Drawing.Point(38, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(52, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(435, 417);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(516, 417);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAccountTitle
            // 
            this.lblAccountTitle.AutoSize = true;
            this.lblAccountTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountTitle.ForeColor = System.Drawing.Color.Black;
            this.lblAccountTitle.Location = new System.Drawing.Point(120, 30);
            this.lblAccountTitle.Name = "lblAccountTitle";
            this.lblAccountTitle.Size = new System.Drawing.Size(260, 24);
            this.lblAccountTitle.TabIndex = 0;
            this.lblAccountTitle.Text = "Create a new Melridex Account";
            // 
            // ofdPicture
            // 
            this.ofdPicture.DefaultExt = "jpg";
            this.ofdPicture.Filter = "JPG files|*.jpg;*.jpeg";
            this.ofdPicture.RestoreDirectory = true;
            this.ofdPicture.SupportMultiDottedExtensions = true;
            this.ofdPicture.Title = "Select your picture";
            // 
            // lblAccountReady1
            // 
            this.lblAccountReady1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountReady1.Location = new System.Drawing.Point(22, 25);
            this.lblAccountReady1.Name = "lblAccountReady1";
            this.lblAccountReady1.Size = new System.Drawing.Size(419, 69);
            this.lblAccountReady1.TabIndex = 0;
            this.lblAccountReady1.Text = "Thank you for signing up! We just sent you a confirmation email to {0}.";
            // 
            // lblAccountReady2
            // 
            this.lblAccountReady2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountReady2.Location = new System.Drawing.Point(22, 95);
            this.lblAccountReady2.Name = "lblAccountReady2";
            this.lblAccountReady2.Size = new System.Drawing.Size(419, 42);
            this.lblAccountReady2.TabIndex = 0;
            this.lblAccountReady2.Text = "Click on the confirmation link in the email to complete your sign up.";
            // 
            // CreateAccountForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 470);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateAccountForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Create Account";
            this.Load += new System.EventHandler(this.CreateAccountForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.pnl1.ResumeLayout(false);
            this.pnl1.PerformLayout();
            this.pnl2.ResumeLayout(false);
            this.pnl2.PerformLayout();
            this.pnl4.ResumeLayout(false);
            this.pnl4.PerformLayout();
            this.pnl3.ResumeLayout(false);
            this.pnl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlReady.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Reads the live text box, so the value reflects whatever is typed at the moment of the
        /// call.
        /// </summary>
        public string Nickname
        {
            get { return this.tbNickname.Text; }
        }

        /// <summary>
        /// Returns the unmasked password text as currently entered in the first password box.
        /// </summary>
        public string Password
        {
            get { return this.tbPassword.Text; }
        }

        /// <summary>
        /// Caller-supplied installation identifier; must be set before the final step to be
        /// included in registration.
        /// </summary>
        public Guid InstallationGuid
        {
            get { return this.installationGuid; }
            set { this.installationGuid = value; }
        }

        #endregion

        #region CurrentPanel

        /// <summary>
        /// Steps of the wizard in forward order; btnNext_Click and btnBack_Click switch on this to
        /// decide the next action.
        /// </summary>
        public enum CurrentPanel { Panel1, Panel2, Panel3, Panel4, PanelReady}
        #endregion

        #region Constructor

        /// <summary>
        /// Seeds the language list with the configured UI language. If the tag in settings is not a
        /// known IETF tag, the exception is swallowed and the list starts empty.
        /// </summary>
        public CreateAccountForm()
        {
            this.InitializeComponent();

            try
            {
                CultureInfo culture = CultureInfo.GetCultureInfoByIetfLanguageTag(Settings.Default.Language);
                cultures.Add(new MelridexCultureInfo(culture));
            }
            catch { }

            // Ensures the first step is on top regardless of the order the panels were added in
            // the designer.
            this.pnl1.BringToFront();
        }
        #endregion

        #region Panels
        /// <summary>
        /// Validates the first step and only then advances; it is reached only after the server
        /// reports the nickname as free.
        /// </summary>
        private void showPanel2()
        {
            bool isOk = true;

            // Clearing every error first means a field fixed since the last attempt loses its old
            // message.
            this.ep.SetError(this.tbNickname, string.Empty);
            this.ep.SetError(this.tbFirstName, string.Empty);
            this.ep.SetError(this.tbLastName, string.Empty);
            this.ep.SetError(this.tbEmailPrivate, string.Empty);
            this.ep.SetError(this.tbEmailPublic, string.Empty);
            this.ep.SetError(this.lblAccountFAcceptlicense, string.Empty);

            if (this.tbNickname.Text.Length < 5)
            {
                this.ep.SetError(this.tbNickname, string.Format(ClientLib.Client.Instance.Translate("ACCOUNT_USERNAME_TOO_SHORT", ClientLib.Common.ResourceTextType.Error), 5));
                isOk = false;
            }
            if (this.tbFirstName.Text.Length < 2)
            {
                this.ep.SetError(this.tbFirstName, string.Format(ClientLib.Client.Instance.Translate("ACCOUNT_FIRSTNAME_TOO_SHORT", ClientLib.Common.ResourceTextType.Error), 2));
                isOk = false;
            }
            if (this.tbLastName.Text.Length < 2)
            {
                this.ep.SetError(this.tbLastName, string.Format(ClientLib.Client.Instance.Translate("ACCOUNT_LASTNAME_TOO_SHORT", ClientLib.Common.ResourceTextType.Error), 2));
                isOk = false;
            }

            // This check runs after the length check and SetError replaces the message, so "a b"
            // shows only the whitespace error, not the too-short one.
            if (containsWhiteSpace(this.tbNickname.Text))
            {
                this.ep.SetError(this.tbNickname, ClientLib.Client.Instance.Translate("ACCOUNT_USERNAME_WITH_WHITESPACE", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }

            // The second argument differs for the two addresses; its meaning lives in
            // StringFunctions.IsEmailValid.
            if (!StringFunctions.IsEmailValid(this.tbEmailPrivate.Text, false))
            {
                this.ep.SetError(this.tbEmailPrivate, ClientLib.Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }
            
            if (!StringFunctions.IsEmailValid(this.tbEmailPublic.Text,true))
            {
                this.ep.SetError(this.tbEmailPublic, ClientLib.Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }

            if (!this.lblAccountFAcceptlicense.Checked)
            {
                this.ep.SetError(this.lblAccountFAcceptlicense, ClientLib.Client.Instance.Translate("ACCOUNT_LICENSE_NOT_ACCEPTED", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }
            
            // All checks run before this, so every failing field gets its own error marker in one
            // pass.
            if (isOk)
            {
                this.currentPanel = CurrentPanel.Panel2;
                this.pnl2.BringToFront();
                this.tbPassword.Focus();
                // Back becomes visible from the second step onward; hidePanel2 hides it again.
                this.btnBack.Visible = true;
            }
        }

        /// <summary>
        /// Validates the password step: minimum length 4, matching repeat, a real question chosen
        /// and an answer of at least 3 characters.
        /// </summary>
        private void showPanel3()
        {
            bool isOk = true;

            this.ep.SetError(this.tbPassword, string.Empty);
            this.ep.SetError(this.tbPassword2, string.Empty);
            this.ep.SetError(this.cbSecureQuestion, string.Empty);
            this.ep.SetError(this.tbSecureAnswer, string.Empty);

            if (this.tbPassword.Text.Length < 4)
            {
                this.ep.SetError(this.tbPassword, string.Format(ClientLib.Client.Instance.Translate("PASSWORD_TOO_SHORT", ClientLib.Common.ResourceTextType.Error), 4));
                isOk = false;
            }
            if (this.tbPassword.Text != this.tbPassword2.Text)
            {
                this.ep.SetError(this.tbPassword2, ClientLib.Client.Instance.Translate("PASSWORDS_NOT_EQUAL", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }
            // Index 0 is the "[please select]" placeholder added in Load and -1 means nothing is
            // selected, so any index below 1 is rejected.
            if (this.cbSecureQuestion.SelectedIndex < 1)
            {
                this.ep.SetError(this.cbSecureQuestion, ClientLib.Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_QUESTION", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }
            if (this.tbSecureAnswer.Text.Length < 3)
            {
                this.ep.SetError(this.tbSecureAnswer, ClientLib.Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_ANSWER", ClientLib.Common.ResourceTextType.Error));
                isOk = false;
            }

            // Only a fully valid step moves on to the picture panel.
            if (isOk)
            {
                this.currentPanel = CurrentPanel.Panel3;
                this.lbLanguages.Focus();
                this.pnl3.BringToFront();
            }
        }

        /// <summary>
        /// The picture step has no required input, so it advances without validation.
        /// </summary>
        private void showPanel4()
        {
            this.currentPanel = CurrentPanel.Panel4;
            this.pnl4.BringToFront();
        }

        /// <summary>
        /// Fills the confirmation text's {0} with the private email. It turns Next into Finish and
        /// hides the required-field note and separator, which do not apply on this step.
        /// </summary>
        private void showPanelReady()
        {
            this.lblAccountReady1.Text = string.Format(ClientLib.Client.Instance.Translate("lblAccountReady1", ClientLib.Common.ResourceTextType.Control),this.tbEmailPrivate.Text);
            this.currentPanel = CurrentPanel.PanelReady;
            this.btnNext.Text = ClientLib.Client.Instance.Translate("BTN_FINISH", ClientLib.Common.ResourceTextType.Button);
            this.label17.Visible = false;
            this.ss.Visible = false;
            this.lblAccountNote.Visible = false;
            this.pnlReady.BringToFront();
        }

        /// <summary>
        /// Returning to the first step hides Back, because there is no earlier step.
        /// </summary>
        private void hidePanel2()
        {
            this.currentPanel = CurrentPanel.Panel1;
            this.pnl1.BringToFront();
            this.btnBack.Visible = false;
        }

        private void hidePanel3()
        {
            this.currentPanel = CurrentPanel.Panel2;
            this.pnl2.BringToFront();
        }

        private void hidePanel4()
        {
            this.currentPanel = CurrentPanel.Panel3;
            this.pnl3.BringToFront();
        }

        /// <summary>
        /// Undoes everything showPanelReady changed: restores the note labels and the Next caption,
        /// then shows the languages panel.
        /// </summary>
        private void hidePanelReady()
        {
            this.label17.Visible = true;
            this.ss.Visible = true;
            this.lblAccountNote.Visible = true;
            this.currentPanel = CurrentPanel.Panel4;
            this.btnNext.Text = ClientLib.Client.Instance.Translate("BTN_NEXT", ClientLib.Common.ResourceTextType.Button);
            this.pnl4.BringToFront();
        }
        #endregion

        #region Events

        /// <summary>
        /// Fires when the panel's visibility changes; focusing the nickname box is attempted only
        /// when it becomes visible.
        /// </summary>
        private void pnl1_VisibleChanged(object sender, EventArgs e)
        {
            if (this.pnl1.Visible)
            {
                this.tbNickname.Focus();
            }
        }

        /// <summary>
        /// Only the first step goes through the server; Next is disabled until
        /// nicknameExistsCompleted re-enables it, so repeated clicks cannot start a second check.
        /// Example: on Panel4, a click calls showPanelReady, and the next click on the same button
        /// registers.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (this.currentPanel)
            {
                case CurrentPanel.Panel1:
                    this.btnNext.Enabled = false;
                    ObjectForm form = new ObjectForm(this.tbNickname.Text);
                    this.mainService.Execute(MethodNames.USER_NicknameExists, form, nicknameExistsCompleted);
                    break;
                case CurrentPanel.Panel2:
                    this.showPanel3();
                    break;
                case CurrentPanel.Panel3:
                    this.showPanel4();
                    break;
                case CurrentPanel.Panel4:
                    this.showPanelReady();
                    break;
                case CurrentPanel.PanelReady:
                    this.registerNewUser();
                    break;
            }
        }

        /// <summary>
        /// There is no Panel1 case, so Back does nothing on the first step, where it is hidden
        /// anyway.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (this.currentPanel)
            {
                case CreateAccountForm.CurrentPanel.Panel2:
                    this.hidePanel2();
                    break;
                case CreateAccountForm.CurrentPanel.Panel3:
                    this.hidePanel3();
                    break;
                case CreateAccountForm.CurrentPanel.Panel4:
                    this.hidePanel4();
                    break;
                case CreateAccountForm.CurrentPanel.PanelReady:
                    this.hidePanelReady();
                    break;
            }
        }

        private void btnRemoveLanguage_Click(object sender, EventArgs e)
        {
            this.deleteLanguage();
        }

        /// <summary>
        /// Languages already in the list are skipped by the Contains check, so picking the same
        /// language twice leaves one entry; the list is rebound only when the dialog returns OK.
        /// </summary>
        private void btnAddLanguage_Click(object sender, EventArgs e)
        {
            AddLanguagesForm form = new AddLanguagesForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (MelridexCultureInfo culture in form.Languages)
                {
                    if (!cultures.Contains(culture)) { cultures.Add(culture); }
                }
                this.refreshLangList();
            }
        }

        /// <summary>
        /// With no selection, SelectedItem is null and List.Remove(null) finds nothing, so the list
        /// is simply rebound unchanged.
        /// </summary>
        private void deleteLanguage()
        {
            this.cultures.Remove((MelridexCultureInfo)this.lbLanguages.SelectedItem);
            this.refreshLangList();
            this.lbLanguages.Focus();
        }

        /// <summary>
        /// Closes only after the user confirms with Yes; No leaves the wizard on its current step.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ClientLib.Client.Instance.Translate("ACCOUNT_REALLY_CANCEL", ClientLib.Common.ResourceTextType.Text), ClientLib.Client.Instance.Translate("FORM_CREATE_ACCOUNT", ClientLib.Common.ResourceTextType.Title), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Remove is enabled only while a list entry is selected; an index of -1, such as after the
        /// list empties, disables it.
        /// </summary>
        private void lbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lbLanguages.SelectedIndex >= 0)
            {
                this.btnRemoveLanguage.Enabled = true;
            }
            else
            {
                this.btnRemoveLanguage.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the window-on-top setting, then replaces designer texts with translated ones.
        /// Min-length hints get 5 for the nickname and 4 for the password, matching the checks in
        /// showPanel2 and showPanel3.
        /// </summary>
        private void CreateAccountForm_Load(object sender, EventArgs e)
        {
            if (Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            this.btnBack.Text = ClientLib.Client.Instance.Translate("BTN_BACK", ClientLib.Common.ResourceTextType.Button);
            this.btnNext.Text = ClientLib.Client.Instance.Translate("BTN_NEXT", ClientLib.Common.ResourceTextType.Button);
            this.btnCancel.Text = ClientLib.Client.Instance.Translate("BTN_CANCEL", ClientLib.Common.ResourceTextType.Button);
            this.lblAccountBetweenUsername.Text = string.Format(ClientLib.Client.Instance.Translate("ACCOUNT_MIN_LENGTH", ClientLib.Common.ResourceTextType.Text), 5);
            this.lblAccountBetweenPasword.Text = string.Format(ClientLib.Client.Instance.Translate("ACCOUNT_MIN_LENGTH", ClientLib.Common.ResourceTextType.Text), 4);
            this.ofdPicture.Title = ClientLib.Client.Instance.Translate("btnSelectPicture", ClientLib.Common.ResourceTextType.Control);
            this.Text = ClientLib.Client.Instance.Translate("FORM_CREATE_ACCOUNT", ClientLib.Common.ResourceTextType.Title);
            // Set after the translation pass, so the required markers read "*" whatever that pass
            // assigned them.
            this.ss.Text = "*";
            this.s1.Text = "*";
            this.s2.Text = "*";
            this.s3.Text = "*";
            this.s4.Text = "*";
            this.s5.Text = "*";
            this.s6.Text = "*";
            this.s7.Text = "*";
            this.s8.Text = "*";
            this.s9.Text = "*";

            string[] lnk = ClientLib.Client.Instance.Translate("llAccountAcceptlicenseText", ClientLib.Common.ResourceTextType.Control).Split(new char[] { ';' });
            this.llAccountAcceptlicenseText.Text = lnk[0];
            // A missing or non-numeric start or length throws, and the catch keeps the designer's
            // LinkArea.
            try
            {
                this.llAccountAcceptlicenseText.LinkArea = new LinkArea(int.Parse(lnk[1]), int.Parse(lnk[2]));
            }
            catch { }

            // The placeholder must be the first item, because showPanel3 treats index 0 as
            // "nothing chosen" and registerNewUser casts any later item to
            // TranslatedSecurityQuestion.
            this.cbSecureQuestion.Items.Add("[" + ClientLib.Client.Instance.Translate("COMBO_PLEASE_SELECT", ClientLib.Common.ResourceTextType.Text) + "]");
            foreach (KeyValuePair<byte,string> question in SecurityQuestion.GetSecurityQuestions())
            {
                this.cbSecureQuestion.Items.Add(new ClientLib.Common.TranslatedSecurityQuestion(question.Key, ClientLib.Client.Instance.Translate(question.Value, ClientLib.Common.ResourceTextType.Text)));
            }
            this.cbSecureQuestion.SelectedIndex = 0;

            refreshLangList();
            this.tbNickname.Focus();
        }

        /// <summary>
        /// Rebinds lbLanguages to the cultures list and shows each entry's Title. Clearing
        /// DataSource first forces the list box to re-read the list after it was changed in place.
        /// </summary>
        private void refreshLangList()
        {
            this.lbLanguages.DataSource = null;
            // A new BindingContext drops the list's old binding, whose position Mono keeps and
            // which points past the end once the last entry is removed.
            this.lbLanguages.BindingContext = new BindingContext();
            this.lbLanguages.DataSource = this.cultures;
            this.lbLanguages.DisplayMember = "Title";
        }

        /// <summary>
        /// Delete on the list does the same as the Remove button.
        /// </summary>
        private void lbLanguages_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.deleteLanguage();
            }
        }

        /// <summary>
        /// Opens the license text modally; the checkbox is not changed by viewing it.
        /// </summary>
        private void llAccountAcceptlicenseText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Melridex.Main.Desktop.Forms.EulaForm frm = new EulaForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// Stores the path and previews a 130x160 thumbnail; registration builds its own thumbnail
        /// from the same path later.
        /// </summary>
        private void btnSelectPicture_Click(object sender, EventArgs e)
        {
            if (this.ofdPicture.ShowDialog() == DialogResult.OK)
            {
                this.userPicturePath = this.ofdPicture.FileName;
                this.pictureBox3.Image = ImageFunctions.CreateThumbnail(this.ofdPicture.FileName, 130, 160);
                this.llReset.Enabled = true;
            }
        }

        /// <summary>
        /// Restores the default avatar image and clears the path, so registration falls back to the
        /// default picture marker.
        /// </summary>
        private void llReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.userPicturePath = string.Empty;
            this.pictureBox3.Image = Melridex.Main.Desktop.Properties.Resources.user_big;
            this.llReset.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Only a space character between other characters counts: "a b" returns true, while " ab "
        /// trims to "ab" and returns false.
        /// </summary>
        private static bool containsWhiteSpace(string nickName)
        {
            if (nickName.Trim().Contains(" ")) { return true; }

            return false;
        }

        #region Service Handling

        /// <summary>
        /// Runs on a worker thread. AsyncState carries the service client, so the result is read
        /// there and the Response overload is queued on the UI thread.
        /// </summary>
        private void nicknameExistsCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient service = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(service.State);

                Response resp = service.EndExecute(ar);
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(this.nicknameExistsCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("Nickname exists failed.", ex);
                // After the form's handle is destroyed, BeginInvoke would throw, so re-enabling
                // Next is skipped then; the failure is still logged.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { this.btnNext.Enabled = true; }));
                }
            }
        }

        /// <summary>
        /// UI-thread half of the nickname check. A true status means the name is taken, so the user
        /// stays on step one with the nickname selected. False runs the step-one validation via
        /// showPanel2.
        /// </summary>
        private void nicknameExistsCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                StatusDocument doc = (StatusDocument)resp.Document;
                if (doc.Status)
                {
                    if (MelridexMessageBox.ShowError("ACCOUNT_USER_EXISTS", this.tbNickname.Text) == DialogResult.OK)
                    {
                        this.tbNickname.Focus();
                        this.tbNickname.SelectAll();
                    }
                }
                else
                {
                    this.showPanel2();
                }
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
                this.tbNickname.Focus();
            }
            // Runs on every outcome, ending the disabled period started in btnNext_Click.
            this.btnNext.Enabled = true;
        }

        /// <summary>
        /// Collects every step's input into one UserForm and sends it. It relies on showPanel3
        /// having ensured that the selected question item is a TranslatedSecurityQuestion.
        /// </summary>
        private void registerNewUser()
        {
            UserForm form = new UserForm();
            form.EmailPublic = this.tbEmailPublic.Text;
            form.EmailPrivate = this.tbEmailPrivate.Text;
            form.FirstName = this.tbFirstName.Text;
            form.LastName = this.tbLastName.Text;
            form.NickName = this.tbNickname.Text;
            form.Password = this.tbPassword.Text;
            form.SecureQuestion = ((ClientLib.Common.TranslatedSecurityQuestion)this.cbSecureQuestion.SelectedItem).Id;
            form.SecureAnswer = this.tbSecureAnswer.Text;
            form.KeepMyFeedsPrivate = this.cbKeepMyFeedsPrivate.Checked;
            form.InstallationLocation = this.installationGuid;
            form.MyCategoriesTitle = ClientLib.Client.Instance.Translate("MY_CATEGORIES", ClientLib.Common.ResourceTextType.Text);

            form.LanguageCode = Settings.Default.Language;

            // A chosen picture is sent as JPEG bytes of a 130x160 thumbnail; with no picture the
            // DefaultPicture marker is sent instead of bytes.
            if (userPicturePath.Length > 0)
            {
                Bitmap pic = ImageFunctions.CreateThumbnail(userPicturePath, 130, 160);
                MemoryStream ms = new MemoryStream();
                pic.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                form.Picture = ms.ToArray();
                ms.Dispose();
            }
            else
            {
                form.DefaultPicture = "DEFAULT";
            }
            // Each selected culture is sent as its two-letter ISO code; an empty cultures list
            // sends no languages.
            foreach (MelridexCultureInfo culture in this.cultures)
            {
                form.Languages.Add(culture.TwoLetterISOLanguageName);
            }
            
            this.mainService.Execute(MethodNames.USER_RegisterNewUser, form, new AsyncCallback(this.registerNewUserCompleted));
        }

        /// <summary>
        /// Same worker-thread pattern as the nickname callback. On failure it shows the exception
        /// message on the UI thread and leaves the form open.
        /// </summary>
        private void registerNewUserCompleted(IAsyncResult ar)
        {
            try
            {
                MainServiceClient service = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(service.State);

                Response resp = service.EndExecute(ar);
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(this.registerNewUserCompleted), resp);
            }
            catch (Exception ex)
            {
                Log4.Error("Register New User failed.", ex);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }));
                }
            }
        }

        /// <summary>
        /// Closes the wizard on both outcomes; server errors are shown first in an error box.
        /// </summary>
        private void registerNewUserCompleted(Response resp)
        {
            if (!resp.ContainsError)
            {
                StatusDocument doc = (StatusDocument)resp.Document;
            }
            else
            {
                MelridexMessageBox.ShowErrors(resp.Errors);
            }

            this.Close();
        }
        
        #endregion

    }
}
