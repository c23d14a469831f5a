/*
 * Shows the signed-in user's own profile in a four-tab dialog and gathers the edits into a
 * UserForm, which the caller reads through the UserForm property once DialogResult is OK. On Load
 * the form translates its captions and fills the fixed combo boxes and the country list. It then
 * fetches the profile through MainService and copies each value into its control. Combo indices
 * map to enum values in matching switches in Load and btnOK_Click, so item order matters. Picture
 * choices only record state, and the JPEG bytes are built on save. Validating handlers flag bad
 * fields as focus leaves, and btnOK_Click repeats the name, email and answer checks before setting
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Common;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.User;
using Melridex.Common.Helpers;
using Melridex.Common.Form;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.ClientLib.Services;

namespace Melridex.Main.Desktop.Forms
{
	public class UserProfileForm : Form
	{
		/// <summary>
		/// Logger named after this class; used only when fetching the profile throws.
		/// </summary>
		private static readonly log4net.ILog Log4 = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Owns the ErrorProvider created in InitializeComponent, so Dispose releases it with the
		/// form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Melridex.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Label lblProfileFirstname;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblProfileLastname;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.PictureBox pbUserPicture;
		private System.Windows.Forms.Label lblProfileTitle;
		private System.Windows.Forms.Label lblProfileEmailPublic;
		private System.Windows.Forms.TextBox txtEmailPublic;
		private System.Windows.Forms.ComboBox cbSecureQuestion;
		private System.Windows.Forms.Label lblProfileSecAnswer;
		private System.Windows.Forms.Label lblProfileSecQuestion;
		private System.Windows.Forms.TextBox txtSecureAnswer;
		private System.Windows.Forms.Label lblNickName;
		private System.Windows.Forms.Label lblProfileUsername;
		private System.Windows.Forms.Label lblProfileLanguages;
		private System.Windows.Forms.ListBox lbLanguages;
		private System.Windows.Forms.Button btnAddLang;
		private System.Windows.Forms.Button btnRemoveLang;
		private System.Windows.Forms.CheckBox cbKeepMyFeedsPrivate;
		private System.Windows.Forms.Label lblEmailPublicNote;
		private System.Windows.Forms.Label lblEmailPrivateNote;
		private System.Windows.Forms.Label lblProfileEmailPrivate;
		private System.Windows.Forms.TextBox txtEmailPrivate;
		private System.Windows.Forms.ErrorProvider ep;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpProfilePublic;
		private System.Windows.Forms.TabPage tpProfilePrivate;
		private System.Windows.Forms.TabPage tpProfilePicture;
		private System.Windows.Forms.Label lblAccountPictureSizeOptimal;
		private System.Windows.Forms.Button btnSelectPicture;
		private System.Windows.Forms.PictureBox pbBigUserPicture;
		private System.Windows.Forms.Label lblAccountCurrentPiture;
		private System.Windows.Forms.OpenFileDialog ofdPicture;
		private System.Windows.Forms.LinkLabel llDontUseOwnPicture;
		private System.Windows.Forms.ComboBox cbProfileFriendsVisibility;
		private System.Windows.Forms.Label lblProfileContactsVisibility;
		private System.Windows.Forms.ComboBox cbProfileSex;
		private System.Windows.Forms.Label lblProfileSex;
		private System.Windows.Forms.DateTimePicker dtpProfileBirthday;
		private System.Windows.Forms.Label lblProfileBirthday;
		private System.Windows.Forms.ComboBox cbProfileBirthdayVisibility;
		private System.Windows.Forms.TabPage tpProfilePersonal;
		private System.Windows.Forms.TextBox tbProfileAboutme;
		private System.Windows.Forms.Label lblProfileAboutme;
		private System.Windows.Forms.TextBox tbProfileWebsite;
		private System.Windows.Forms.Label lblProfileWebsite;
		private System.Windows.Forms.ComboBox cbProfileCountry;
		private System.Windows.Forms.Label lblProfileCountry;
		private System.Windows.Forms.Label lblProfileCity;
		private System.Windows.Forms.TextBox tbProfileCity;

		/// <summary>
		/// Receives the edited values in btnOK_Click; the form creates it once and never replaces
		/// it, so the UserForm property returns the same instance before and after saving.
		/// </summary>
		private UserForm addUserForm = new UserForm();
		/// <summary>
		/// Set by selecting a picture or by "don't use own picture"; tells btnOK_Click to send
		/// UpdatePicture even when there are no bytes to upload.
		/// </summary>
		private bool pictureUpdated;
		/// <summary>
		/// Working language list: filled from the profile, changed by add/remove, bound to
		/// lbLanguages, and copied into addUserForm.Languages on save.
		/// </summary>
		IList<MelridexCultureInfo> cultures = new List<MelridexCultureInfo>();
		/// <summary>
		/// Local file chosen for the picture; empty after "don't use own picture", which means the
		/// picture is removed rather than replaced.
		/// </summary>
		string userPicturePathToUpload = string.Empty;
		/// <summary>
		/// Created in Load and used there for the single profile request.
		/// </summary>
		MainService mainService;

		/// <summary>
		/// Country combo item: ToString returns Name, so the list shows names while Code is what
		/// gets saved and matched against profile.Country.
		/// </summary>
		private class country
		{
			public string Code = string.Empty;
			public string Name = string.Empty;

			public override string ToString()
			{
				return Name;
			}
		}
		
		/// <summary>
		/// Read by the caller after the dialog returns OK; before that its fields hold whatever the
		/// UserForm constructor set.
		/// </summary>
		public UserForm UserForm 
		{
			get { return addUserForm; }
		}

		public UserProfileForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Standard designer disposal; components is null only if InitializeComponent never ran.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout; besides positions it wires the Validating, TextChanged, Click, KeyUp,
		/// Load and FormClosing handlers below and sets Cancel to skip validation, so Cancel can
		/// close the form while a field is invalid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfileForm));
			this.ep = new System.Windows.Forms.ErrorProvider(this.components);
			this.ofdPicture = new System.Windows.Forms.OpenFileDialog();
			this.gradientPanel1 = new Melridex.Controls.GradientPanel();
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpProfilePublic = new System.Windows.Forms.TabPage();
			this.dtpProfileBirthday = new System.Windows.Forms.DateTimePicker();
			this.cbProfileBirthdayVisibility = new System.Windows.Forms.ComboBox();
			this.cbProfileSex = new System.Windows.Forms.ComboBox();
			this.lblProfileBirthday = new System.Windows.Forms.Label();
			this.lblProfileSex = new System.Windows.Forms.Label();
			this.lblEmailPublicNote = new System.Windows.Forms.Label();
			this.btnRemoveLang = new System.Windows.Forms.Button();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.btnAddLang = new System.Windows.Forms.Button();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lbLanguages = new System.Windows.Forms.ListBox();
			this.txtEmailPublic = new System.Windows.Forms.TextBox();
			this.lblProfileLanguages = new System.Windows.Forms.Label();
			this.lblProfileFirstname = new System.Windows.Forms.Label();
			this.lblProfileUsername = new System.Windows.Forms.Label();
			this.lblProfileEmailPublic = new System.Windows.Forms.Label();
			this.lblNickName = new System.Windows.Forms.Label();
			this.lblProfileLastname = new System.Windows.Forms.Label();
			this.tpProfilePersonal = new System.Windows.Forms.TabPage();
			this.lblProfileCity = new System.Windows.Forms.Label();
			this.tbProfileCity = new System.Windows.Forms.TextBox();
			this.cbProfileCountry = new System.Windows.Forms.ComboBox();
			this.lblProfileCountry = new System.Windows.Forms.Label();
			this.tbProfileAboutme = new System.Windows.Forms.TextBox();
			this.lblProfileAboutme = new System.Windows.Forms.Label();
			this.tbProfileWebsite = new System.Windows.Forms.TextBox();
			this.lblProfileWebsite = new System.Windows.Forms.Label();
			this.tpProfilePrivate = new System.Windows.Forms.TabPage();
			this.cbProfileFriendsVisibility = new System.Windows.Forms.ComboBox();
			this.lblProfileContactsVisibility = new System.Windows.Forms.Label();
			this.lblEmailPrivateNote = new System.Windows.Forms.Label();
			this.cbKeepMyFeedsPrivate = new System.Windows.Forms.CheckBox();
			this.txtEmailPrivate = new System.Windows.Forms.TextBox();
			this.txtSecureAnswer = new System.Windows.Forms.TextBox();
			this.cbSecureQuestion = new System.Windows.Forms.ComboBox();
			this.lblProfileEmailPrivate = new System.Windows.Forms.Label();
			this.lblProfileSecQuestion = new System.Windows.Forms.Label();
			this.lblProfileSecAnswer = new System.Windows.Forms.Label();
			this.tpProfilePicture = new System.Windows.Forms.TabPage();
			this.llDontUseOwnPicture = new System.Windows.Forms.LinkLabel();
			this.lblAccountPictureSizeOptimal = new System.Windows.Forms.Label();
			this.btnSelectPicture = new System.Windows.Forms.Button();
			this.pbBigUserPicture = new System.Windows.Forms.PictureBox();
			this.lblAccountCurrentPiture = new System.Windows.Forms.Label();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblProfileTitle = new System.Windows.Forms.Label();
			this.pbUserPicture = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			this.tcMain.SuspendLayout();
			this.tpProfilePublic.SuspendLayout();
			this.tpProfilePersonal.SuspendLayout();
			this.tpProfilePrivate.SuspendLayout();
			this.tpProfilePicture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBigUserPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbUserPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// ep
			// 
			this.ep.ContainerControl = this;
			// 
			// ofdPicture
			// 
			this.ofdPicture.DefaultExt = "jpg";
			this.ofdPicture.Filter = "JPG files|*.jpg;*.jpeg";
			this.ofdPicture.RestoreDirectory = true;
			this.ofdPicture.SupportMultiDottedExtensions = true;
			this.ofdPicture.Title = "Select your picture";
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.tcMain);
			this.gradientPanel1.Controls.Add(this.btnUpdate);
			this.gradientPanel1.Controls.Add(this.btnCancel);
			this.gradientPanel1.Controls.Add(this.lblProfileTitle);
			this.gradientPanel1.Controls.Add(this.pbUserPicture);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Size = new System.Drawing.Size(486, 578);
			this.gradientPanel1.TabIndex = 0;
			this.gradientPanel1.Text = "gradientPanel1";
			// 
			// tcMain
			// 
			this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tcMain.Controls.Add(this.tpProfilePublic);
			this.tcMain.Controls.Add(this.tpProfilePersonal);
			this.tcMain.Controls.Add(this.tpProfilePrivate);
			this.tcMain.Controls.Add(this.tpProfilePicture);
			this.tcMain.Location = new System.Drawing.Point(30, 110);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(429, 414);
			this.tcMain.TabIndex = 9;
			// 
			// tpProfilePublic
			// 
			this.tpProfilePublic.Controls.Add(this.dtpProfileBirthday);
			this.tpProfilePublic.Controls.Add(this.cbProfileBirthdayVisibility);
			this.tpProfilePublic.Controls.Add(this.cbProfileSex);
			this.tpProfilePublic.Controls.Add(this.lblProfileBirthday);
			this.tpProfilePublic.Controls.Add(this.lblProfileSex);
			this.tpProfilePublic.Controls.Add(this.lblEmailPublicNote);
			this.tpProfilePublic.Controls.Add(this.btnRemoveLang);
			this.tpProfilePublic.Controls.Add(this.txtFirstName);
			this.tpProfilePublic.Controls.Add(this.btnAddLang);
			this.tpProfilePublic.Controls.Add(this.txtLastName);
			this.tpProfilePublic.Controls.Add(this.lbLanguages);
			this.tpProfilePublic.Controls.Add(this.txtEmailPublic);
			this.tpProfilePublic.Controls.Add(this.lblProfileLanguages);
			this.tpProfilePublic.Controls.Add(this.lblProfileFirstname);
			this.tpProfilePublic.Controls.Add(this.lblProfileUsername);
			this.tpProfilePublic.Controls.Add(this.lblProfileEmailPublic);
			this.tpProfilePublic.Controls.Add(this.lblNickName);
			this.tpProfilePublic.Controls.Add(this.lblProfileLastname);
			this.tpProfilePublic.Location = new System.Drawing.Point(4, 22);
			this.tpProfilePublic.Name = "tpProfilePublic";
			this.tpProfilePublic.Padding = new System.Windows.Forms.Padding(3);
			this.tpProfilePublic.Size = new System.Drawing.Size(421, 388);
			this.tpProfilePublic.TabIndex = 0;
			this.tpProfilePublic.Text = "Public";
			this.tpProfilePublic.UseVisualStyleBackColor = true;
			// 
			// dtpProfileBirthday
			// 
			this.dtpProfileBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpProfileBirthday.Location = new System.Drawing.Point(123, 167);
			this.dtpProfileBirthday.MaxDate = new System.DateTime(2015, 12, 31, 0, 0, 0, 0);
			this.dtpProfileBirthday.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtpProfileBirthday.Name = "dtpProfileBirthday";
			this.dtpProfileBirthday.Size = new System.Drawing.Size(128, 20);
			this.dtpProfileBirthday.TabIndex = 4;
			// 
			// cbProfileBirthdayVisibility
			// 
			this.cbProfileBirthdayVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfileBirthdayVisibility.FormattingEnabled = true;
			this.cbProfileBirthdayVisibility.Location = new System.Drawing.Point(123, 193);
			this.cbProfileBirthdayVisibility.Name = "cbProfileBirthdayVisibility";
			this.cbProfileBirthdayVisibility.Size = new System.Drawing.Size(269, 21);
			this.cbProfileBirthdayVisibility.TabIndex = 5;
			// 
			// cbProfileSex
			// 
			this.cbProfileSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfileSex.FormattingEnabled = true;
			this.cbProfileSex.Location = new System.Drawing.Point(123, 140);
			this.cbProfileSex.Name = "cbProfileSex";
			this.cbProfileSex.Size = new System.Drawing.Size(128, 21);
			this.cbProfileSex.TabIndex = 3;
			// 
			// lblProfileBirthday
			// 
			this.lblProfileBirthday.AutoSize = true;
			this.lblProfileBirthday.Location = new System.Drawing.Point(22, 171);
			this.lblProfileBirthday.Name = "lblProfileBirthday";
			this.lblProfileBirthday.Size = new System.Drawing.Size(45, 13);
			this.lblProfileBirthday.TabIndex = 10;
			this.lblProfileBirthday.Text = "Birthday";
			// 
			// lblProfileSex
			// 
			this.lblProfileSex.AutoSize = true;
			this.lblProfileSex.Location = new System.Drawing.Point(22, 143);
			this.lblProfileSex.Name = "lblProfileSex";
			this.lblProfileSex.Size = new System.Drawing.Size(25, 13);
			this.lblProfileSex.TabIndex = 10;
			this.lblProfileSex.Text = "Sex";
			// 
			// lblEmailPublicNote
			// 
			this.lblEmailPublicNote.AutoSize = true;
			this.lblEmailPublicNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblEmailPublicNote.ForeColor = System.Drawing.Color.DimGray;
			this.lblEmailPublicNote.Location = new System.Drawing.Point(121, 117);
			this.lblEmailPublicNote.Name = "lblEmailPublicNote";
			this.lblEmailPublicNote.Size = new System.Drawing.Size(172, 12);
			this.lblEmailPublicNote.TabIndex = 9;
			this.lblEmailPublicNote.Text = "This address will be visible to other users";
			// 
			// btnRemoveLang
			// 
			this.btnRemoveLang.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemoveLang.Location = new System.Drawing.Point(317, 359);
			this.btnRemoveLang.Name = "btnRemoveLang";
			this.btnRemoveLang.Size = new System.Drawing.Size(75, 23);
			this.btnRemoveLang.TabIndex = 8;
			this.btnRemoveLang.Text = "Remove";
			this.btnRemoveLang.UseVisualStyleBackColor = true;
			this.btnRemoveLang.Click += new System.EventHandler(this.btnRemoveLang_Click);
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(123, 42);
			this.txtFirstName.MaxLength = 50;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(269, 20);
			this.txtFirstName.TabIndex = 0;
			this.txtFirstName.Validating += new System.ComponentModel.CancelEventHandler(this.txtFirstName_Validating);
			this.txtFirstName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// btnAddLang
			// 
			this.btnAddLang.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddLang.Location = new System.Drawing.Point(236, 359);
			this.btnAddLang.Name = "btnAddLang";
			this.btnAddLang.Size = new System.Drawing.Size(75, 23);
			this.btnAddLang.TabIndex = 7;
			this.btnAddLang.Text = "Add...";
			this.btnAddLang.UseVisualStyleBackColor = true;
			this.btnAddLang.Click += new System.EventHandler(this.btnAddLang_Click);
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(123, 68);
			this.txtLastName.MaxLength = 100;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(269, 20);
			this.txtLastName.TabIndex = 1;
			this.txtLastName.Validating += new System.ComponentModel.CancelEventHandler(this.txtLastName_Validating);
			this.txtLastName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// lbLanguages
			// 
			this.lbLanguages.FormattingEnabled = true;
			this.lbLanguages.Location = new System.Drawing.Point(25, 258);
			this.lbLanguages.Name = "lbLanguages";
			this.lbLanguages.Size = new System.Drawing.Size(367, 95);
			this.lbLanguages.TabIndex = 6;
			this.lbLanguages.SelectedIndexChanged += new System.EventHandler(this.lbLanguages_SelectedIndexChanged);
			this.lbLanguages.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbLanguages_KeyUp);
			// 
			// txtEmailPublic
			// 
			this.txtEmailPublic.Location = new System.Drawing.Point(123, 94);
			this.txtEmailPublic.MaxLength = 150;
			this.txtEmailPublic.Name = "txtEmailPublic";
			this.txtEmailPublic.Size = new System.Drawing.Size(269, 20);
			this.txtEmailPublic.TabIndex = 2;
			this.txtEmailPublic.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmailPublic_Validating);
			// 
			// lblProfileLanguages
			// 
			this.lblProfileLanguages.AutoSize = true;
			this.lblProfileLanguages.Location = new System.Drawing.Point(22, 239);
			this.lblProfileLanguages.Name = "lblProfileLanguages";
			this.lblProfileLanguages.Size = new System.Drawing.Size(170, 13);
			this.lblProfileLanguages.TabIndex = 9;
			this.lblProfileLanguages.Text = "Preffered languages to read feeds:";
			// 
			// lblProfileFirstname
			// 
			this.lblProfileFirstname.AutoSize = true;
			this.lblProfileFirstname.Location = new System.Drawing.Point(20, 45);
			this.lblProfileFirstname.Name = "lblProfileFirstname";
			this.lblProfileFirstname.Size = new System.Drawing.Size(57, 13);
			this.lblProfileFirstname.TabIndex = 3;
			this.lblProfileFirstname.Text = "First Name";
			// 
			// lblProfileUsername
			// 
			this.lblProfileUsername.AutoSize = true;
			this.lblProfileUsername.Location = new System.Drawing.Point(20, 20);
			this.lblProfileUsername.Name = "lblProfileUsername";
			this.lblProfileUsername.Size = new System.Drawing.Size(60, 13);
			this.lblProfileUsername.TabIndex = 3;
			this.lblProfileUsername.Text = "Nick Name";
			// 
			// lblProfileEmailPublic
			// 
			this.lblProfileEmailPublic.AutoSize = true;
			this.lblProfileEmailPublic.Location = new System.Drawing.Point(22, 97);
			this.lblProfileEmailPublic.Name = "lblProfileEmailPublic";
			this.lblProfileEmailPublic.Size = new System.Drawing.Size(33, 13);
			this.lblProfileEmailPublic.TabIndex = 3;
			this.lblProfileEmailPublic.Text = "EMail";
			// 
			// lblNickName
			// 
			this.lblNickName.AutoSize = true;
			this.lblNickName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNickName.Location = new System.Drawing.Point(126, 19);
			this.lblNickName.Name = "lblNickName";
			this.lblNickName.Size = new System.Drawing.Size(11, 13);
			this.lblNickName.TabIndex = 3;
			this.lblNickName.Text = "-";
			// 
			// lblProfileLastname
			// 
			this.lblProfileLastname.AutoSize = true;
			this.lblProfileLastname.Location = new System.Drawing.Point(20, 71);
			this.lblProfileLastname.Name = "lblProfileLastname";
			this.lblProfileLastname.Size = new System.Drawing.Size(58, 13);
			this.lblProfileLastname.TabIndex = 3;
			this.lblProfileLastname.Text = "Last Name";
			// 
			// tpProfilePersonal
			// 
			this.tpProfilePersonal.Controls.Add(this.lblProfileCity);
			this.tpProfilePersonal.Controls.Add(this.tbProfileCity);
			this.tpProfilePersonal.Controls.Add(this.cbProfileCountry);
			this.tpProfilePersonal.Controls.Add(this.lblProfileCountry);
			this.tpProfilePersonal.Controls.Add(this.tbProfileAboutme);
			this.tpProfilePersonal.Controls.Add(this.lblProfileAboutme);
			this.tpProfilePersonal.Controls.Add(this.tbProfileWebsite);
			this.tpProfilePersonal.Controls.Add(this.lblProfileWebsite);
			this.tpProfilePersonal.Location = new System.Drawing.Point(4, 22);
			this.tpProfilePersonal.Name = "tpProfilePersonal";
			this.tpProfilePersonal.Padding = new System.Windows.Forms.Padding(3);
			this.tpProfilePersonal.Size = new System.Drawing.Size(421, 388);
			this.tpProfilePersonal.TabIndex = 3;
			this.tpProfilePersonal.Text = "Personal";
			this.tpProfilePersonal.UseVisualStyleBackColor = true;
			// 
			// lblProfileCity
			// 
			this.lblProfileCity.AutoSize = true;
			this.lblProfileCity.Location = new System.Drawing.Point(20, 47);
			this.lblProfileCity.Name = "lblProfileCity";
			this.lblProfileCity.Size = new System.Drawing.Size(24, 13);
			this.lblProfileCity.TabIndex = 9;
			this.lblProfileCity.Text = "City";
			// 
			// tbProfileCity
			// 
			this.tbProfileCity.Location = new System.Drawing.Point(123, 44);
			this.tbProfileCity.Name = "tbProfileCity";
			this.tbProfileCity.Size = new System.Drawing.Size(269, 20);
			this.tbProfileCity.TabIndex = 1;
			// 
			// cbProfileCountry
			// 
			this.cbProfileCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfileCountry.FormattingEnabled = true;
			this.cbProfileCountry.Location = new System.Drawing.Point(123, 17);
			this.cbProfileCountry.MaxDropDownItems = 25;
			this.cbProfileCountry.Name = "cbProfileCountry";
			this.cbProfileCountry.Size = new System.Drawing.Size(269, 21);
			this.cbProfileCountry.TabIndex = 0;
			// 
			// lblProfileCountry
			// 
			this.lblProfileCountry.AutoSize = true;
			this.lblProfileCountry.Location = new System.Drawing.Point(20, 20);
			this.lblProfileCountry.Name = "lblProfileCountry";
			this.lblProfileCountry.Size = new System.Drawing.Size(43, 13);
			this.lblProfileCountry.TabIndex = 6;
			this.lblProfileCountry.Text = "Country";
			// 
			// tbProfileAboutme
			// 
			this.tbProfileAboutme.AcceptsReturn = true;
			this.tbProfileAboutme.Location = new System.Drawing.Point(123, 96);
			this.tbProfileAboutme.MaxLength = 300;
			this.tbProfileAboutme.Multiline = true;
			this.tbProfileAboutme.Name = "tbProfileAboutme";
			this.tbProfileAboutme.Size = new System.Drawing.Size(269, 67);
			this.tbProfileAboutme.TabIndex = 3;
			// 
			// lblProfileAboutme
			// 
			this.lblProfileAboutme.AutoSize = true;
			this.lblProfileAboutme.Location = new System.Drawing.Point(20, 99);
			this.lblProfileAboutme.Name = "lblProfileAboutme";
			this.lblProfileAboutme.Size = new System.Drawing.Size(53, 13);
			this.lblProfileAboutme.TabIndex = 5;
			this.lblProfileAboutme.Text = "About Me";
			// 
			// tbProfileWebsite
			// 
			this.tbProfileWebsite.Location = new System.Drawing.Point(123, 70);
			this.tbProfileWebsite.MaxLength = 130;
			this.tbProfileWebsite.Name = "tbProfileWebsite";
			this.tbProfileWebsite.Size = new System.Drawing.Size(269, 20);
			this.tbProfileWebsite.TabIndex = 2;
			this.tbProfileWebsite.Validating += new System.ComponentModel.CancelEventHandler(this.tbProfileWebsite_Validating);
			// 
			// lblProfileWebsite
			// 
			this.lblProfileWebsite.AutoSize = true;
			this.lblProfileWebsite.Location = new System.Drawing.Point(20, 73);
			this.lblProfileWebsite.Name = "lblProfileWebsite";
			this.lblProfileWebsite.Size = new System.Drawing.Size(46, 13);
			this.lblProfileWebsite.TabIndex = 5;
			this.lblProfileWebsite.Text = "Website";
			// 
			// tpProfilePrivate
			// 
			this.tpProfilePrivate.Controls.Add(this.cbProfileFriendsVisibility);
			this.tpProfilePrivate.Controls.Add(this.lblProfileContactsVisibility);
			this.tpProfilePrivate.Controls.Add(this.lblEmailPrivateNote);
			this.tpProfilePrivate.Controls.Add(this.cbKeepMyFeedsPrivate);
			this.tpProfilePrivate.Controls.Add(this.txtEmailPrivate);
			this.tpProfilePrivate.Controls.Add(this.txtSecureAnswer);
			this.tpProfilePrivate.Controls.Add(this.cbSecureQuestion);
			this.tpProfilePrivate.Controls.Add(this.lblProfileEmailPrivate);
			this.tpProfilePrivate.Controls.Add(this.lblProfileSecQuestion);
			this.tpProfilePrivate.Controls.Add(this.lblProfileSecAnswer);
			this.tpProfilePrivate.Location = new System.Drawing.Point(4, 22);
			this.tpProfilePrivate.Name = "tpProfilePrivate";
			this.tpProfilePrivate.Padding = new System.Windows.Forms.Padding(3);
			this.tpProfilePrivate.Size = new System.Drawing.Size(421, 388);
			this.tpProfilePrivate.TabIndex = 1;
			this.tpProfilePrivate.Text = "Private";
			this.tpProfilePrivate.UseVisualStyleBackColor = true;
			// 
			// cbProfileFriendsVisibility
			// 
			this.cbProfileFriendsVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfileFriendsVisibility.FormattingEnabled = true;
			this.cbProfileFriendsVisibility.Location = new System.Drawing.Point(123, 219);
			this.cbProfileFriendsVisibility.Name = "cbProfileFriendsVisibility";
			this.cbProfileFriendsVisibility.Size = new System.Drawing.Size(267, 21);
			this.cbProfileFriendsVisibility.TabIndex = 4;
			// 
			// lblProfileContactsVisibility
			// 
			this.lblProfileContactsVisibility.AutoSize = true;
			this.lblProfileContactsVisibility.Location = new System.Drawing.Point(20, 202);
			this.lblProfileContactsVisibility.Name = "lblProfileContactsVisibility";
			this.lblProfileContactsVisibility.Size = new System.Drawing.Size(172, 13);
			this.lblProfileContactsVisibility.TabIndex = 0;
			this.lblProfileContactsVisibility.Text = "Who can see the list of my friends?";
			// 
			// lblEmailPrivateNote
			// 
			this.lblEmailPrivateNote.AutoSize = true;
			this.lblEmailPrivateNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblEmailPrivateNote.ForeColor = System.Drawing.Color.DimGray;
			this.lblEmailPrivateNote.Location = new System.Drawing.Point(121, 40);
			this.lblEmailPrivateNote.Name = "lblEmailPrivateNote";
			this.lblEmailPrivateNote.Size = new System.Drawing.Size(164, 12);
			this.lblEmailPrivateNote.TabIndex = 10;
			this.lblEmailPrivateNote.Text = "This address is hidden from other users";
			// 
			// cbKeepMyFeedsPrivate
			// 
			this.cbKeepMyFeedsPrivate.Location = new System.Drawing.Point(23, 138);
			this.cbKeepMyFeedsPrivate.Name = "cbKeepMyFeedsPrivate";
			this.cbKeepMyFeedsPrivate.Size = new System.Drawing.Size(367, 61);
			this.cbKeepMyFeedsPrivate.TabIndex = 3;
			this.cbKeepMyFeedsPrivate.Text = "Keep my feeds private";
			this.cbKeepMyFeedsPrivate.UseVisualStyleBackColor = true;
			// 
			// txtEmailPrivate
			// 
			this.txtEmailPrivate.Location = new System.Drawing.Point(123, 17);
			this.txtEmailPrivate.MaxLength = 150;
			this.txtEmailPrivate.Name = "txtEmailPrivate";
			this.txtEmailPrivate.Size = new System.Drawing.Size(269, 20);
			this.txtEmailPrivate.TabIndex = 0;
			this.txtEmailPrivate.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmailPrivate_Validating);
			// 
			// txtSecureAnswer
			// 
			this.txtSecureAnswer.Location = new System.Drawing.Point(123, 94);
			this.txtSecureAnswer.MaxLength = 100;
			this.txtSecureAnswer.Name = "txtSecureAnswer";
			this.txtSecureAnswer.Size = new System.Drawing.Size(267, 20);
			this.txtSecureAnswer.TabIndex = 2;
			this.txtSecureAnswer.Validating += new System.ComponentModel.CancelEventHandler(this.txtSecureAnswer_Validating);
			// 
			// cbSecureQuestion
			// 
			this.cbSecureQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSecureQuestion.FormattingEnabled = true;
			this.cbSecureQuestion.Location = new System.Drawing.Point(123, 68);
			this.cbSecureQuestion.Name = "cbSecureQuestion";
			this.cbSecureQuestion.Size = new System.Drawing.Size(267, 21);
			this.cbSecureQuestion.TabIndex = 1;
			// 
			// lblProfileEmailPrivate
			// 
			this.lblProfileEmailPrivate.AutoSize = true;
			this.lblProfileEmailPrivate.Location = new System.Drawing.Point(20, 20);
			this.lblProfileEmailPrivate.Name = "lblProfileEmailPrivate";
			this.lblProfileEmailPrivate.Size = new System.Drawing.Size(33, 13);
			this.lblProfileEmailPrivate.TabIndex = 3;
			this.lblProfileEmailPrivate.Text = "EMail";
			// 
			// lblProfileSecQuestion
			// 
			this.lblProfileSecQuestion.AutoSize = true;
			this.lblProfileSecQuestion.Location = new System.Drawing.Point(20, 71);
			this.lblProfileSecQuestion.Name = "lblProfileSecQuestion";
			this.lblProfileSecQuestion.Size = new System.Drawing.Size(86, 13);
			this.lblProfileSecQuestion.TabIndex = 3;
			this.lblProfileSecQuestion.Text = "Secure Question";
			// 
			// lblProfileSecAnswer
			// 
			this.lblProfileSecAnswer.AutoSize = true;
			this.lblProfileSecAnswer.Location = new System.Drawing.Point(20, 97);
			this.lblProfileSecAnswer.Name = "lblProfileSecAnswer";
			this.lblProfileSecAnswer.Size = new System.Drawing.Size(79, 13);
			this.lblProfileSecAnswer.TabIndex = 3;
			this.lblProfileSecAnswer.Text = "Secure Answer";
			// 
			// tpProfilePicture
			// 
			this.tpProfilePicture.Controls.Add(this.llDontUseOwnPicture);
			this.tpProfilePicture.Controls.Add(this.lblAccountPictureSizeOptimal);
			this.tpProfilePicture.Controls.Add(this.btnSelectPicture);
			this.tpProfilePicture.Controls.Add(this.pbBigUserPicture);
			this.tpProfilePicture.Controls.Add(this.lblAccountCurrentPiture);
			this.tpProfilePicture.Location = new System.Drawing.Point(4, 22);
			this.tpProfilePicture.Name = "tpProfilePicture";
			this.tpProfilePicture.Size = new System.Drawing.Size(421, 388);
			this.tpProfilePicture.TabIndex = 2;
			this.tpProfilePicture.Text = "Picture";
			this.tpProfilePicture.UseVisualStyleBackColor = true;
			// 
			// llDontUseOwnPicture
			// 
			this.llDontUseOwnPicture.AutoSize = true;
			this.llDontUseOwnPicture.Location = new System.Drawing.Point(20, 206);
			this.llDontUseOwnPicture.Name = "llDontUseOwnPicture";
			this.llDontUseOwnPicture.Size = new System.Drawing.Size(110, 13);
			this.llDontUseOwnPicture.TabIndex = 1;
			this.llDontUseOwnPicture.TabStop = true;
			this.llDontUseOwnPicture.Text = "Don't use own picture";
			this.llDontUseOwnPicture.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDontUseOwnPicture_LinkClicked);
			// 
			// lblAccountPictureSizeOptimal
			// 
			this.lblAccountPictureSizeOptimal.AutoSize = true;
			this.lblAccountPictureSizeOptimal.ForeColor = System.Drawing.Color.DimGray;
			this.lblAccountPictureSizeOptimal.Location = new System.Drawing.Point(18, 362);
			this.lblAccountPictureSizeOptimal.Name = "lblAccountPictureSizeOptimal";
			this.lblAccountPictureSizeOptimal.Size = new System.Drawing.Size(168, 13);
			this.lblAccountPictureSizeOptimal.TabIndex = 8;
			this.lblAccountPictureSizeOptimal.Text = "Best picture size is 160 x 130 pixel";
			// 
			// btnSelectPicture
			// 
			this.btnSelectPicture.Location = new System.Drawing.Point(176, 43);
			this.btnSelectPicture.Name = "btnSelectPicture";
			this.btnSelectPicture.Size = new System.Drawing.Size(184, 23);
			this.btnSelectPicture.TabIndex = 0;
			this.btnSelectPicture.Text = "Select your picture...";
			this.btnSelectPicture.UseVisualStyleBackColor = true;
			this.btnSelectPicture.Click += new System.EventHandler(this.btnSelectPicture_Click);
			// 
			// pbBigUserPicture
			// 
			this.pbBigUserPicture.BackColor = System.Drawing.Color.Transparent;
			this.pbBigUserPicture.InitialImage = global::Melridex.Main.Desktop.Properties.Resources.ajax_loader;
			this.pbBigUserPicture.Location = new System.Drawing.Point(23, 43);
			this.pbBigUserPicture.Name = "pbBigUserPicture";
			this.pbBigUserPicture.Size = new System.Drawing.Size(130, 160);
			this.pbBigUserPicture.TabIndex = 6;
			this.pbBigUserPicture.TabStop = false;
			// 
			// lblAccountCurrentPiture
			// 
			this.lblAccountCurrentPiture.AutoSize = true;
			this.lblAccountCurrentPiture.Location = new System.Drawing.Point(20, 20);
			this.lblAccountCurrentPiture.Name = "lblAccountCurrentPiture";
			this.lblAccountCurrentPiture.Size = new System.Drawing.Size(79, 13);
			this.lblAccountCurrentPiture.TabIndex = 5;
			this.lblAccountCurrentPiture.Text = "Current picture:";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpdate.Location = new System.Drawing.Point(286, 530);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(92, 23);
			this.btnUpdate.TabIndex = 0;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(384, 530);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblProfileTitle
			// 
			this.lblProfileTitle.AutoSize = true;
			this.lblProfileTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblProfileTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProfileTitle.Location = new System.Drawing.Point(93, 30);
			this.lblProfileTitle.Name = "lblProfileTitle";
			this.lblProfileTitle.Size = new System.Drawing.Size(92, 24);
			this.lblProfileTitle.TabIndex = 7;
			this.lblProfileTitle.Text = "My Profile";
			// 
			// pbUserPicture
			// 
			this.pbUserPicture.BackColor = System.Drawing.Color.Transparent;
			this.pbUserPicture.InitialImage = global::Melridex.Main.Desktop.Properties.Resources.ajax_loader;
			this.pbUserPicture.Location = new System.Drawing.Point(30, 30);
			this.pbUserPicture.Name = "pbUserPicture";
			this.pbUserPicture.Size = new System.Drawing.Size(60, 74);
			this.pbUserPicture.TabIndex = 6;
			this.pbUserPicture.TabStop = false;
			// 
			// UserProfileForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(486, 578);
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserProfileForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Melridex - My Profile";
			this.Load += new System.EventHandler(this.UserProfileForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserProfileForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.tcMain.ResumeLayout(false);
			this.tpProfilePublic.ResumeLayout(false);
			this.tpProfilePublic.PerformLayout();
			this.tpProfilePersonal.ResumeLayout(false);
			this.tpProfilePersonal.PerformLayout();
			this.tpProfilePrivate.ResumeLayout(false);
			this.tpProfilePrivate.PerformLayout();
			this.tpProfilePicture.ResumeLayout(false);
			this.tpProfilePicture.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBigUserPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbUserPicture)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Runs once when the form loads: captions, fixed lists and countries first, then the
		/// profile request, whose values are mapped onto the combo indices filled here.
		/// </summary>
		private void UserProfileForm_Load(object sender, EventArgs e)
		{
			// Applies the app-wide keep-on-top setting to this dialog as well.
			if (Properties.Settings.Default.KeepWindowOnTop)
			{
				TopMost = true;
			}
			mainService = new MainService();
			Translator.TranslateCommonControls(Controls);
			// Set after TranslateCommonControls so these specific keys override whatever the
			// generic pass wrote.
			btnUpdate.Text = Client.Instance.Translate("BTN_SAVE", ResourceTextType.Caption);
			btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Caption);
			btnAddLang.Text = Client.Instance.Translate("BTN_ADD", ResourceTextType.Caption) + "..";
			btnRemoveLang.Text = Client.Instance.Translate("BTN_REMOVE", ResourceTextType.Caption);
			Text = Client.Instance.Translate("FORM_USER_PROFILE", ResourceTextType.Title);
			
			// Index 0 is all and index 1 is friends; the switches below and in btnOK_Click rely on
			// this order.
			cbProfileFriendsVisibility.Items.Add(Client.Instance.Translate("PRIVACY_VISIBLE_ALL", ResourceTextType.Content));
			cbProfileFriendsVisibility.Items.Add(Client.Instance.Translate("PRIVACY_VISIBLE_FRIENDS", ResourceTextType.Content));

			// Index 0 is the "not specified" placeholder, then male and female, matching both Sex
			// switches.
			cbProfileSex.Items.Add(Client.Instance.Translate("ACCOUNT_SELECT_SEX", ResourceTextType.Content));
			cbProfileSex.Items.Add(Client.Instance.Translate("MALE", ResourceTextType.Content));
			cbProfileSex.Items.Add(Client.Instance.Translate("FEMALE", ResourceTextType.Content));

			// The picker's check box stands for "birthday given"; unchecked saves a null birthday.
			dtpProfileBirthday.ShowCheckBox = true;

			// The order full, day-month, hidden must match both BirthdayVisibility switches.
			cbProfileBirthdayVisibility.Items.Add(Client.Instance.Translate("ACCOUNT_FULL_BIRTHDAY", ResourceTextType.Content));
			cbProfileBirthdayVisibility.Items.Add(Client.Instance.Translate("ACCOUNT_DAY_MONTH_BIRTHDAY", ResourceTextType.Content));
			cbProfileBirthdayVisibility.Items.Add(Client.Instance.Translate("ACCOUNT_HIDE_BIRTHDAY", ResourceTextType.Content));

			// flood country combo box
			SortedDictionary<string, string> countries = Client.Instance.GetCountries();
			cbProfileCountry.Items.Add(Client.Instance.Translate("ACCOUNT_SELECT_COUNTRY", ResourceTextType.Content));
			// GetCountries maps name to code, so items arrive sorted by name, after the "select
			// country" placeholder at index 0.
			foreach (var item in countries)
			{
				country o = new country();
				o.Code = item.Value;
				o.Name = item.Key;
				cbProfileCountry.Items.Add(o);
			}
			// Starts on the placeholder; it stays selected if the profile's country code matches
			// no item.
			cbProfileCountry.SelectedIndex = 0;

			try
			{
				Cursor = Cursors.WaitCursor;

				// Synchronous call on the UI thread; the wait cursor is the only feedback while it
				// runs.
				Response response = mainService.Execute(MethodNames.USER_GetOwnProfile);

				// Reset before any error dialog appears; finally resets it again when the call
				// throws.
				Cursor = Cursors.Default;
				
				// error case
				if (response.ContainsError)
				{
					// show error dialog
					if (MelridexMessageBox.ShowErrors(response.Errors) == DialogResult.OK)
						Close();
				}
				else
				{
					string pictureLink;
					string picture_m_Link;

					// The document is cast without a type check, so a response of another document
					// type throws and ends in the catch, which closes the form.
					UserPrivateProfile profile = ((PrivateProfileDocument)response.Document).UserPrivateProfile;

					setTitle(profile.NickName, profile.FirstName, profile.LastName);
					
					// With base "B/", path "p1" and extension ".jpg", the large box loads
					// "B/p1.jpg" and the small one "B/p1_m.jpg". An empty path means no own
					// picture, so built-in images are shown and the remove link is disabled.
					if(profile.PicturePath.Length > 0)
					{
						pictureLink = Client.Instance.BaseUserPicturePath + profile.PicturePath + profile.PictureExtension;
						picture_m_Link = Client.Instance.BaseUserPicturePath + profile.PicturePath + "_m" + profile.PictureExtension;
						pbUserPicture.ImageLocation = picture_m_Link;
						pbBigUserPicture.ImageLocation = pictureLink;
					}
					else
					{
						llDontUseOwnPicture.Enabled = false;
						pbUserPicture.Image = Properties.Resources.user_middle;
						pbBigUserPicture.Image = Properties.Resources.user_big;
					}
					
					lblNickName.Text = profile.NickName;
					txtFirstName.Text = profile.FirstName;
					txtLastName.Text = profile.LastName;
					txtEmailPublic.Text = profile.EmailPublic;
					txtEmailPrivate.Text = profile.EmailPrivate;
					txtSecureAnswer.Text = profile.SecureAnswer;
					cbKeepMyFeedsPrivate.Checked = profile.KeepMyFeedsPrivate;

					// Adds every security question and preselects the profile's one.
					fillSecureQuestionCb(profile.SecureQuestion);

					foreach (string lang in profile.Languages)
					{
						// Only two-letter tags are kept: "de" becomes a culture entry, while
						// "de-AT" is skipped and is therefore dropped from the list when the form
						// saves.
						if (lang.Length == 2)
						{
							cultures.Add(new MelridexCultureInfo(System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(lang)));
						}
					}

					// A value other than these two leaves the combo at -1, and btnOK_Click then
					// leaves FriendListVisibility as UserForm had it.
					switch (profile.FriendListVisibility)
					{
						case PrivacyVisibility.VisibleToAll: cbProfileFriendsVisibility.SelectedIndex = 0; break;
						case PrivacyVisibility.VisibleToFriends: cbProfileFriendsVisibility.SelectedIndex = 1; break;
					}

					switch (profile.Sex)
					{
						case Melridex.Common.User.Sex.NotSpecified: cbProfileSex.SelectedIndex = 0; break;
						case Melridex.Common.User.Sex.Male: cbProfileSex.SelectedIndex = 1; break;
						case Melridex.Common.User.Sex.Female: cbProfileSex.SelectedIndex = 2; break;
						default: cbProfileSex.SelectedIndex = 0; break;
					}

					if (profile.Birthday.HasValue)
					{
						// A birthday at or before the cutoff counts as unset, which also keeps
						// Value from going below the picker's MinDate, which the designer sets to
						// the same cutoff.
						if (profile.Birthday.Value > new DateTime(1900, 01, 01))
						{
							dtpProfileBirthday.Checked = true;
							dtpProfileBirthday.Value = profile.Birthday.Value;
						}
						else { dtpProfileBirthday.Checked = false; }
					}
					else { dtpProfileBirthday.Checked = false; }

					switch (profile.BirthdayVisibility)
					{
						case BirthdayVisibility.VisibleFull: cbProfileBirthdayVisibility.SelectedIndex = 0; break;
						case BirthdayVisibility.VisibleDayMonth: cbProfileBirthdayVisibility.SelectedIndex = 1; break;
						case BirthdayVisibility.VisibleNever: cbProfileBirthdayVisibility.SelectedIndex = 2; break;
						default: cbProfileBirthdayVisibility.SelectedIndex = 0; break;
					}

					tbProfileWebsite.Text = profile.Website;
					tbProfileAboutme.Text = profile.AboutMe;
					// There is no break, so the last matching code wins; without a match the
					// placeholder stays selected and an empty country is saved.
					for (int i = 0; i < cbProfileCountry.Items.Count; i++)
					{
						country c = cbProfileCountry.Items[i] as country;
						if (c != null && c.Code == profile.Country)
							cbProfileCountry.SelectedIndex = i;
					}
					tbProfileCity.Text = profile.City;

					// Binds the languages gathered above; it must run after cultures is filled.
					refreshLangList();
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading or mapping the profile closes the dialog without a
				// message.
				Log4.Error("Get own user profile failed.", ex);
				Close();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			txtFirstName.Focus();
		}

		/// <summary>
		/// Runs on every close, including Cancel and closing after OK.
		/// </summary>
		private void UserProfileForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is allowed even when a field fails validation; Update checks all fields
			// itself before setting DialogResult.
			e.Cancel = false;
		}

		/// <summary>
		/// Builds the header text. ("n", "Ann", "Lee") gives "Ann Lee", ("n", "Ann", "") gives "Ann
		/// " with a trailing space, and ("n", "", "") falls back to "n".
		/// </summary>
		private void setTitle(string nickName, string firstName, string lastName)
		{
			string showName = string.Empty;

			if (firstName.Length > 0 || lastName.Length > 0)
			{
				if (firstName.Length > 0)
					showName = firstName + " ";

				if (lastName.Length > 0)
					showName += lastName;

			}
			else
				showName = nickName;

			lblProfileTitle.Text = showName;
		}

		/// <summary>
		/// Adds every known question with its translated text; if no key equals selectedId, nothing
		/// is selected.
		/// </summary>
		private void fillSecureQuestionCb(byte selectedId)
		{
			foreach (var bytestring in Melridex.Common.SecurityQuestion.GetSecurityQuestions())
			{
				TranslatedSecurityQuestion question =
					new TranslatedSecurityQuestion(bytestring.Key, Client.Instance.Translate(bytestring.Value, ResourceTextType.Content));
				
				cbSecureQuestion.Items.Add(question);
				
				if (selectedId == bytestring.Key)
					cbSecureQuestion.SelectedItem = question;
			}
		}
		
		// save all new values in add user form and close this form
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Each field is checked even after a failure, so all errors show at once; the checks
			// repeat the Validating handlers because a field the user never focused was never
			// validated.
			bool checkOk = true;
			
			// clear error
			ep.SetError(txtEmailPrivate, string.Empty);
			ep.SetError(txtEmailPublic, string.Empty);
			ep.SetError(txtSecureAnswer, string.Empty);
			ep.SetError(txtFirstName, string.Empty);
			ep.SetError(txtLastName, string.Empty);

			
			// The private address is checked with false and the public one with true.
			if (!StringFunctions.IsEmailValid(txtEmailPrivate.Text, false))
			{
				ep.SetError(txtEmailPrivate, Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ResourceTextType.ErrorMessage));
				checkOk = false;
			}

			if (!StringFunctions.IsEmailValid(txtEmailPublic.Text, true))
			{
				ep.SetError(txtEmailPublic, Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ResourceTextType.ErrorMessage));
				checkOk = false;
			}

			if (txtSecureAnswer.Text.Length == 0)
			{
				ep.SetError(txtSecureAnswer, Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_ANSWER", ResourceTextType.ErrorMessage));
				checkOk = false;
			}

			if (txtFirstName.Text.Length < 2)
			{
				ep.SetError(txtFirstName, string.Format(Client.Instance.Translate("ACCOUNT_FIRSTNAME_TOO_SHORT", ResourceTextType.ErrorMessage), 2));
				checkOk = false;
			}

			if (txtLastName.Text.Length < 2)
			{
				ep.SetError(txtLastName, string.Format(Client.Instance.Translate("ACCOUNT_LASTNAME_TOO_SHORT", ResourceTextType.ErrorMessage), 2));
				checkOk = false;
			}

			if (checkOk)
			{
				// fill form with new information
				addUserForm.FirstName = txtFirstName.Text;
				addUserForm.LastName = txtLastName.Text;
				addUserForm.EmailPublic = txtEmailPublic.Text;
				addUserForm.EmailPrivate = txtEmailPrivate.Text;
				// Assumes a question is selected, which fillSecureQuestionCb only ensures when the
				// profile's id matched a question.
				addUserForm.SecureQuestion = ((TranslatedSecurityQuestion)cbSecureQuestion.SelectedItem).Id;
				addUserForm.SecureAnswer = txtSecureAnswer.Text;
				addUserForm.KeepMyFeedsPrivate = cbKeepMyFeedsPrivate.Checked;
		
				switch (cbProfileFriendsVisibility.SelectedIndex)
				{
					case 0: addUserForm.FriendListVisibility = PrivacyVisibility.VisibleToAll; break;
					case 1: addUserForm.FriendListVisibility = PrivacyVisibility.VisibleToFriends; break;
				}

				if (pictureUpdated)
				{
					addUserForm.UpdatePicture = true;
					// An empty path here means the own picture was dropped: UpdatePicture is set
					// but Picture is left as it was.
					if (userPicturePathToUpload.Length > 0)
					{
						// resize the picture and save it as jpeg
						System.Drawing.Bitmap thumbnail = ImageFunctions.CreateThumbnail(userPicturePathToUpload, 130, 160);
						// The chosen file is scaled to a 130 by 160 thumbnail and re-encoded as
						// JPEG, so only these bytes are sent, never the original file.
						System.IO.MemoryStream ms = new System.IO.MemoryStream();
						thumbnail.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

						// save the image as byte array
						addUserForm.Picture = ms.ToArray();
						ms.Dispose();
					}
				}

				// Cleared first so that languages removed in the list are also removed from the
				// form.
				addUserForm.Languages.Clear();
				foreach (MelridexCultureInfo lang in cultures)
				{
					addUserForm.Languages.Add(lang.TwoLetterISOLanguageName);
				}

				switch (cbProfileSex.SelectedIndex)
				{
					// An index of -1 matches no case and leaves Sex unchanged.
					case 0: addUserForm.Sex = Sex.NotSpecified; break;
					case 1: addUserForm.Sex = Sex.Male; break;
					case 2: addUserForm.Sex = Sex.Female; break;
				}

				if (dtpProfileBirthday.Checked)
				{
					addUserForm.Birthday = dtpProfileBirthday.Value;
				}
				else
				{
					addUserForm.Birthday = null;
				}

				switch (cbProfileBirthdayVisibility.SelectedIndex)
				{
					case 0: addUserForm.BirthdayVisibility = BirthdayVisibility.VisibleFull; break;
					case 1: addUserForm.BirthdayVisibility = BirthdayVisibility.VisibleDayMonth; break;
					case 2: addUserForm.BirthdayVisibility = BirthdayVisibility.VisibleNever; break;
				}

				addUserForm.Website = tbProfileWebsite.Text;
				addUserForm.AboutMe = tbProfileAboutme.Text;

				// The "select country" placeholder is a string, not a country, so it yields an
				// empty code.
				country c = cbProfileCountry.SelectedItem as country;
				if (c != null)
				{
					addUserForm.Country = c.Code;
				}
				else
				{
					addUserForm.Country = string.Empty;
				}

				addUserForm.City = tbProfileCity.Text;

				// Setting DialogResult closes the modal dialog with OK; when a check fails the
				// form stays open with error icons.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// The remove button is enabled only while a language is selected.
		/// </summary>
		private void lbLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lbLanguages.SelectedIndex >= 0)
			{
				btnRemoveLang.Enabled = true;
			}
			else
			{
				btnRemoveLang.Enabled = false;
			}
		}

		private void btnAddLang_Click(object sender, EventArgs e)
		{
			AddLanguagesForm addLanguagesForm = new AddLanguagesForm();

			if (addLanguagesForm.ShowDialog() == DialogResult.OK)
			{
				foreach (MelridexCultureInfo lang in addLanguagesForm.Languages)
				{
					// Contains uses the culture type's equality, so a language already in the list
					// is not added twice.
					if (!cultures.Contains(lang))
						cultures.Add(lang);
				}
				refreshLangList();
			}
		}

		private void refreshLangList()
		{
			// Clearing DataSource first makes reassigning the same list instance a real change, so
			// the list box re-reads it.
			lbLanguages.DataSource = null;
			// A new BindingContext drops the list's old binding, whose position Mono keeps and
			// which points past the end once the last entry is removed.
			lbLanguages.BindingContext = new BindingContext();
			lbLanguages.DataSource = cultures;
			// "Title" must name a property of MelridexCultureInfo. If that property is renamed,
			// the list falls back to showing ToString() without any error.
			lbLanguages.DisplayMember = "Title";
		}

		private void btnRemoveLang_Click(object sender, EventArgs e)
		{
			deleteLanguage();
		}

		/// <summary>
		/// With no selection, SelectedItem is null and Remove returns false, so nothing changes;
		/// the Delete key reaches this path even while the remove button is disabled.
		/// </summary>
		private void deleteLanguage()
		{
			cultures.Remove((MelridexCultureInfo)lbLanguages.SelectedItem);
			refreshLangList();
			// Focus returns to the list so Delete can be pressed again.
			lbLanguages.Focus();
		}

		private void lbLanguages_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				deleteLanguage();
			}
		}

		/// <summary>
		/// Cancelling keeps focus in the box until the address passes; a valid value clears any
		/// earlier error icon.
		/// </summary>
		private void txtEmailPublic_Validating(object sender, CancelEventArgs e)
		{
			if (!StringFunctions.IsEmailValid(txtEmailPublic.Text, true))
			{
				ep.SetError(txtEmailPublic, Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ResourceTextType.ErrorMessage));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(txtEmailPublic, string.Empty);
			}
		}

		private void txtEmailPrivate_Validating(object sender, CancelEventArgs e)
		{
			if (!StringFunctions.IsEmailValid(txtEmailPrivate.Text, false))
			{
				ep.SetError(txtEmailPrivate, Client.Instance.Translate("ACCOUNT_EMAIL_NOT_VALID", ResourceTextType.ErrorMessage));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(txtEmailPrivate, string.Empty);
			}
		}

		private void txtSecureAnswer_Validating(object sender, CancelEventArgs e)
		{
			if (txtSecureAnswer.Text.Length == 0)
			{
				ep.SetError(txtSecureAnswer, Client.Instance.Translate("ACCOUNT_CHOOSE_SEC_ANSWER", ResourceTextType.ErrorMessage));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(txtSecureAnswer, string.Empty);
			}
		}

		/// <summary>
		/// The preview is made from the file now; btnOK_Click reads the file again from
		/// userPicturePathToUpload when saving.
		/// </summary>
		private void btnSelectPicture_Click(object sender, EventArgs e)
		{
			if (ofdPicture.ShowDialog() == DialogResult.OK)
			{
				pictureUpdated = true;
				userPicturePathToUpload = ofdPicture.FileName;
				pbBigUserPicture.Image = ImageFunctions.CreateThumbnail(ofdPicture.FileName, 130, 160);
				llDontUseOwnPicture.Enabled = true;
			}
		}

		/// <summary>
		/// Shared by both name boxes so the header follows typing; txtFirstName and txtLastName
		/// must be assigned before the first TextChanged fires.
		/// </summary>
		private void txtName_TextChanged(object sender, EventArgs e)
		{
			setTitle(lblNickName.Text, txtFirstName.Text, txtLastName.Text);
		}

		private void llDontUseOwnPicture_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// empty picture path but picture updated -> the own picture is no longer used
			pictureUpdated = true;
			// btnOK_Click sends UpdatePicture without bytes, and the server-side meaning of that
			// is not defined here.
			userPicturePathToUpload = string.Empty;
			pbBigUserPicture.Image = Melridex.Main.Desktop.Properties.Resources.user_big;
			llDontUseOwnPicture.Enabled = false;
		}

		/// <summary>
		/// An empty website is allowed; otherwise the text must be an absolute URI, so a bare host
		/// name without a scheme fails.
		/// </summary>
		private void tbProfileWebsite_Validating(object sender, CancelEventArgs e)
		{
			if (!string.IsNullOrEmpty(tbProfileWebsite.Text) && !Uri.IsWellFormedUriString(tbProfileWebsite.Text, UriKind.Absolute))
			{
				ep.SetError(tbProfileWebsite, Client.Instance.Translate("URI_NOT_VALID", ResourceTextType.ErrorMessage));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(tbProfileWebsite, string.Empty);
			}

		}

		/// <summary>
		/// At least two characters; the same 2 is passed into the message format so the text names
		/// the limit.
		/// </summary>
		private void txtFirstName_Validating(object sender, CancelEventArgs e)
		{
			if (txtFirstName.Text.Length < 2)
			{
				ep.SetError(txtFirstName, string.Format(Client.Instance.Translate("ACCOUNT_FIRSTNAME_TOO_SHORT", ResourceTextType.ErrorMessage), 2));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(txtFirstName, string.Empty);
			}
		}

		/// <summary>
		/// Same two-character minimum as the first name, with its own message key.
		/// </summary>
		private void txtLastName_Validating(object sender, CancelEventArgs e)
		{
			if (txtLastName.Text.Length < 2)
			{
				ep.SetError(txtLastName, string.Format(Client.Instance.Translate("ACCOUNT_LASTNAME_TOO_SHORT", ResourceTextType.ErrorMessage), 2));
				e.Cancel = true;
			}
			else
			{
				ep.SetError(txtLastName, string.Empty);
			}
		}
	}
}
