#pragma warning disable 1591

namespace Melridex.Main.Desktop.Forms {
    partial class RetrievePasswordForm {
        private System.ComponentModel.IContainer components = null;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblGetPswdTitle;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblGetPswdMessage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGetPassword;
        private System.Windows.Forms.TextBox txtEmailPrivate;
        private Melridex.Main.Desktop.Controls.SeparatorLabel separatorLabel1;
        private Melridex.Main.Desktop.Controls.SeparatorLabel separatorLabel3;
        private System.Windows.Forms.ComboBox cbSecureQuestion;
        private System.Windows.Forms.Label lblGetPaswdSecAnswer;
        private System.Windows.Forms.Label lblGetPaswdSecQuestion;
        private System.Windows.Forms.TextBox txtSecureAnswer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.RadioButton rbGetPaswdEmail;
        private System.Windows.Forms.RadioButton rbGetPaswdUserName;
        private System.Windows.Forms.ErrorProvider ep;

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetrievePasswordForm));
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            this.cbSecureQuestion = new System.Windows.Forms.ComboBox();
            this.txtSecureAnswer = new System.Windows.Forms.TextBox();
            this.txtEmailPrivate = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.btnGetPassword = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.rbGetPaswdEmail = new System.Windows.Forms.RadioButton();
            this.rbGetPaswdUserName = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblGetPaswdSecAnswer = new System.Windows.Forms.Label();
            this.lblGetPaswdSecQuestion = new System.Windows.Forms.Label();
            this.separatorLabel1 = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.separatorLabel3 = new Melridex.Main.Desktop.Controls.SeparatorLabel();
            this.lblGetPswdMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblGetPswdTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // cbSecureQuestion
            // 
            this.cbSecureQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecureQuestion.FormattingEnabled = true;
            this.cbSecureQuestion.Location = new System.Drawing.Point(261, 281);
            this.cbSecureQuestion.Name = "cbSecureQuestion";
            this.cbSecureQuestion.Size = new System.Drawing.Size(208, 21);
            this.cbSecureQuestion.TabIndex = 2;
            // 
            // txtSecureAnswer
            // 
            this.txtSecureAnswer.Location = new System.Drawing.Point(261, 308);
            this.txtSecureAnswer.MaxLength = 100;
            this.txtSecureAnswer.Name = "txtSecureAnswer";
            this.txtSecureAnswer.Size = new System.Drawing.Size(208, 20);
            this.txtSecureAnswer.TabIndex = 3;
            // 
            // txtEmailPrivate
            // 
            this.txtEmailPrivate.Enabled = false;
            this.txtEmailPrivate.Location = new System.Drawing.Point(261, 213);
            this.txtEmailPrivate.MaxLength = 150;
            this.txtEmailPrivate.Name = "txtEmailPrivate";
            this.txtEmailPrivate.Size = new System.Drawing.Size(208, 20);
            this.txtEmailPrivate.TabIndex = 1;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(261, 187);
            this.txtUsername.MaxLength = 50;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(208, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // btnGetPassword
            // 
            this.btnGetPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGetPassword.Location = new System.Drawing.Point(334, 359);
            this.btnGetPassword.Name = "btnGetPassword";
            this.btnGetPassword.Size = new System.Drawing.Size(113, 23);
            this.btnGetPassword.TabIndex = 4;
            this.btnGetPassword.Text = "Get Password";
            this.btnGetPassword.UseVisualStyleBackColor = true;
            this.btnGetPassword.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(453, 359);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.rbGetPaswdEmail);
            this.gradientPanel1.Controls.Add(this.rbGetPaswdUserName);
            this.gradientPanel1.Controls.Add(this.progressBar1);
            this.gradientPanel1.Controls.Add(this.cbSecureQuestion);
            this.gradientPanel1.Controls.Add(this.lblGetPaswdSecAnswer);
            this.gradientPanel1.Controls.Add(this.lblGetPaswdSecQuestion);
            this.gradientPanel1.Controls.Add(this.txtSecureAnswer);
            this.gradientPanel1.Controls.Add(this.separatorLabel1);
            this.gradientPanel1.Controls.Add(this.separatorLabel3);
            this.gradientPanel1.Controls.Add(this.txtEmailPrivate);
            this.gradientPanel1.Controls.Add(this.txtUsername);
            this.gradientPanel1.Controls.Add(this.lblGetPswdMessage);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.btnGetPassword);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblGetPswdTitle);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(557, 416);
            this.gradientPanel1.TabIndex = 3;
            this.gradientPanel1.Text = "gradientPanel1";
            // 
            // rbGetPaswdEmail
            // 
            this.rbGetPaswdEmail.AutoSize = true;
            this.rbGetPaswdEmail.BackColor = System.Drawing.Color.Transparent;
            this.rbGetPaswdEmail.Location = new System.Drawing.Point(121, 216);
            this.rbGetPaswdEmail.Name = "rbGetPaswdEmail";
            this.rbGetPaswdEmail.Size = new System.Drawing.Size(53, 17);
            this.rbGetPaswdEmail.TabIndex = 18;
            this.rbGetPaswdEmail.Text = "Email:";
            this.rbGetPaswdEmail.UseVisualStyleBackColor = false;
            this.rbGetPaswdEmail.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rbGetPaswdUserName
            // 
            this.rbGetPaswdUserName.AutoSize = true;
            this.rbGetPaswdUserName.BackColor = System.Drawing.Color.Transparent;
            this.rbGetPaswdUserName.Checked = true;
            this.rbGetPaswdUserName.Location = new System.Drawing.Point(121, 188);
            this.rbGetPaswdUserName.Name = "rbGetPaswdUserName";
            this.rbGetPaswdUserName.Size = new System.Drawing.Size(76, 17);
            this.rbGetPaswdUserName.TabIndex = 18;
            this.rbGetPaswdUserName.TabStop = true;
            this.rbGetPaswdUserName.Text = "Username:";
            this.rbGetPaswdUserName.UseVisualStyleBackColor = false;
            this.rbGetPaswdUserName.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(34, 359);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(119, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 17;
            this.progressBar1.Value = 20;
            this.progressBar1.Visible = false;
            // 
            // lblGetPaswdSecAnswer
            // 
            this.lblGetPaswdSecAnswer.AutoSize = true;
            this.lblGetPaswdSecAnswer.BackColor = System.Drawing.Color.Transparent;
            this.lblGetPaswdSecAnswer.Location = new System.Drawing.Point(118, 311);
            this.lblGetPaswdSecAnswer.Name = "lblGetPaswdSecAnswer";
            this.lblGetPaswdSecAnswer.Size = new System.Drawing.Size(79, 13);
            this.lblGetPaswdSecAnswer.TabIndex = 15;
            this.lblGetPaswdSecAnswer.Text = "Secure Answer";
            // 
            // lblGetPaswdSecQuestion
            // 
            this.lblGetPaswdSecQuestion.AutoSize = true;
            this.lblGetPaswdSecQuestion.BackColor = System.Drawing.Color.Transparent;
            this.lblGetPaswdSecQuestion.Location = new System.Drawing.Point(118, 284);
            this.lblGetPaswdSecQuestion.Name = "lblGetPaswdSecQuestion";
            this.lblGetPaswdSecQuestion.Size = new System.Drawing.Size(86, 13);
            this.lblGetPaswdSecQuestion.TabIndex = 16;
            this.lblGetPaswdSecQuestion.Text = "Secure Question";
            // 
            // separatorLabel1
            // 
            this.separatorLabel1.BackColor = System.Drawing.Color.Transparent;
            this.separatorLabel1.Location = new System.Drawing.Point(101, 247);
            this.separatorLabel1.Name = "separatorLabel1";
            this.separatorLabel1.Size = new System.Drawing.Size(427, 16);
            this.separatorLabel1.TabIndex = 12;
            this.separatorLabel1.Title = "2.";
            // 
            // separatorLabel3
            // 
            this.separatorLabel3.BackColor = System.Drawing.Color.Transparent;
            this.separatorLabel3.Location = new System.Drawing.Point(101, 155);
            this.separatorLabel3.Name = "separatorLabel3";
            this.separatorLabel3.Size = new System.Drawing.Size(427, 16);
            this.separatorLabel3.TabIndex = 11;
            this.separatorLabel3.Title = "1.";
            // 
            // lblGetPswdMessage
            // 
            this.lblGetPswdMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblGetPswdMessage.Location = new System.Drawing.Point(101, 105);
            this.lblGetPswdMessage.Name = "lblGetPswdMessage";
            this.lblGetPswdMessage.Size = new System.Drawing.Size(427, 34);
            this.lblGetPswdMessage.TabIndex = 7;
            this.lblGetPswdMessage.Text = "Type your Melridex username or email address and answer the security question. We will immidiately email you your password.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.logo_reflected_small;
            this.pictureBox1.Location = new System.Drawing.Point(30, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 117);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lblGetPswdTitle
            // 
            this.lblGetPswdTitle.AutoSize = true;
            this.lblGetPswdTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblGetPswdTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGetPswdTitle.ForeColor = System.Drawing.Color.Black;
            this.lblGetPswdTitle.Location = new System.Drawing.Point(96, 30);
            this.lblGetPswdTitle.Name = "lblGetPswdTitle";
            this.lblGetPswdTitle.Size = new System.Drawing.Size(165, 25);
            this.lblGetPswdTitle.TabIndex = 3;
            this.lblGetPswdTitle.Text = "Retrieve Password";
            // 
            // RetrievePasswordForm
            // 
            this.AcceptButton = this.btnGetPassword;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(557, 416);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetrievePasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retrieve Password";
            this.Load += new System.EventHandler(this.RetrievePasswordForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
#pragma warning restore 1591
