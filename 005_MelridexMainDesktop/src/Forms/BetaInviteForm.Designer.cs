namespace Melridex.Main.Desktop.Forms
{
    partial class BetaInviteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetaInviteForm));
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbMyInvites = new System.Windows.Forms.GroupBox();
            this.lvInvites = new System.Windows.Forms.ListView();
            this.chInviteCode = new System.Windows.Forms.ColumnHeader();
            this.chInviteState = new System.Windows.Forms.ColumnHeader();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnCreateInvite = new System.Windows.Forms.Button();
            this.lblBetaInvitesInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblBetaInvitesDialogTitle = new System.Windows.Forms.Label();
            this.lblBetaInvitesText = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            this.gbMyInvites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Controls.Add(this.gbMyInvites);
            this.gradientPanel1.Controls.Add(this.lblBetaInvitesInfo);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblBetaInvitesDialogTitle);
            this.gradientPanel1.Controls.Add(this.lblBetaInvitesText);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(587, 436);
            this.gradientPanel1.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(485, 385);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbMyInvites
            // 
            this.gbMyInvites.BackColor = System.Drawing.Color.Transparent;
            this.gbMyInvites.Controls.Add(this.lvInvites);
            this.gbMyInvites.Controls.Add(this.btnCopy);
            this.gbMyInvites.Controls.Add(this.btnCreateInvite);
            this.gbMyInvites.Location = new System.Drawing.Point(30, 199);
            this.gbMyInvites.Name = "gbMyInvites";
            this.gbMyInvites.Size = new System.Drawing.Size(530, 165);
            this.gbMyInvites.TabIndex = 10;
            this.gbMyInvites.TabStop = false;
            this.gbMyInvites.Text = "My Invites";
            // 
            // lvInvites
            // 
            this.lvInvites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInviteCode,
            this.chInviteState});
            this.lvInvites.FullRowSelect = true;
            this.lvInvites.GridLines = true;
            this.lvInvites.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvInvites.Location = new System.Drawing.Point(10, 19);
            this.lvInvites.Name = "lvInvites";
            this.lvInvites.Size = new System.Drawing.Size(406, 140);
            this.lvInvites.TabIndex = 9;
            this.lvInvites.UseCompatibleStateImageBehavior = false;
            this.lvInvites.View = System.Windows.Forms.View.Details;
            this.lvInvites.SelectedIndexChanged += new System.EventHandler(this.lvInvites_SelectedIndexChanged);
            // 
            // chInviteCode
            // 
            this.chInviteCode.Text = "Code";
            this.chInviteCode.Width = 291;
            // 
            // chInviteState
            // 
            this.chInviteState.Text = "State";
            this.chInviteState.Width = 85;
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Location = new System.Drawing.Point(422, 48);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(102, 23);
            this.btnCopy.TabIndex = 11;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCreateInvite
            // 
            this.btnCreateInvite.Location = new System.Drawing.Point(422, 19);
            this.btnCreateInvite.Name = "btnCreateInvite";
            this.btnCreateInvite.Size = new System.Drawing.Size(102, 23);
            this.btnCreateInvite.TabIndex = 12;
            this.btnCreateInvite.Text = "Create new";
            this.btnCreateInvite.UseVisualStyleBackColor = true;
            this.btnCreateInvite.Click += new System.EventHandler(this.btnCreateInvite_Click);
            // 
            // lblBetaInvitesInfo
            // 
            this.lblBetaInvitesInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBetaInvitesInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblBetaInvitesInfo.Location = new System.Drawing.Point(102, 147);
            this.lblBetaInvitesInfo.Name = "lblBetaInvitesInfo";
            this.lblBetaInvitesInfo.Size = new System.Drawing.Size(458, 35);
            this.lblBetaInvitesInfo.TabIndex = 8;
            this.lblBetaInvitesInfo.Text = "Your account has a total of {0} invites to give-away. You already created {1} inv" +
    "ites and you may create {2} more.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.logo_reflected_small;
            this.pictureBox1.Location = new System.Drawing.Point(30, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 117);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblBetaInvitesDialogTitle
            // 
            this.lblBetaInvitesDialogTitle.AutoSize = true;
            this.lblBetaInvitesDialogTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblBetaInvitesDialogTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBetaInvitesDialogTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBetaInvitesDialogTitle.Location = new System.Drawing.Point(96, 30);
            this.lblBetaInvitesDialogTitle.Name = "lblBetaInvitesDialogTitle";
            this.lblBetaInvitesDialogTitle.Size = new System.Drawing.Size(232, 32);
            this.lblBetaInvitesDialogTitle.TabIndex = 6;
            this.lblBetaInvitesDialogTitle.Text = "Manage Beta Invites";
            // 
            // lblBetaInvitesText
            // 
            this.lblBetaInvitesText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBetaInvitesText.BackColor = System.Drawing.Color.Transparent;
            this.lblBetaInvitesText.Location = new System.Drawing.Point(102, 88);
            this.lblBetaInvitesText.Name = "lblBetaInvitesText";
            this.lblBetaInvitesText.Size = new System.Drawing.Size(458, 59);
            this.lblBetaInvitesText.TabIndex = 5;
            this.lblBetaInvitesText.Text = resources.GetString("lblBetaInvitesText.Text");
            // 
            // BetaInviteForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(587, 436);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BetaInviteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Beta Invites";
            this.Load += new System.EventHandler(this.BetaInviteForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.gbMyInvites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblBetaInvitesDialogTitle;
        private System.Windows.Forms.Label lblBetaInvitesText;
        private System.Windows.Forms.Label lblBetaInvitesInfo;
        private System.Windows.Forms.ListView lvInvites;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCreateInvite;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.GroupBox gbMyInvites;
        private System.Windows.Forms.ColumnHeader chInviteCode;
        private System.Windows.Forms.ColumnHeader chInviteState;
    }
}
