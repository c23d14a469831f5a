namespace Melridex.Main.Desktop.Dialogs
{
	partial class AddFeedForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ep = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.gradientPanel1 = new Melridex.Controls.GradientPanel();
			this.pbShield = new System.Windows.Forms.PictureBox();
			this.panelFirstStep = new System.Windows.Forms.Panel();
			this.lblKeepUserFeedPrivate = new System.Windows.Forms.Label();
			this.cbKeepUserFeedPrivate = new System.Windows.Forms.CheckBox();
			this.pnlOwnData = new System.Windows.Forms.Panel();
			this.lblAddFeedUserTitle = new System.Windows.Forms.Label();
			this.txtUserDescription = new System.Windows.Forms.TextBox();
			this.txtUserTitle = new System.Windows.Forms.TextBox();
			this.lblAddFeedUserDescription = new System.Windows.Forms.Label();
			this.cbUseOwnData = new System.Windows.Forms.CheckBox();
			this.btnShowFeedInfo = new System.Windows.Forms.Button();
			this.lblAddFeedWarning = new System.Windows.Forms.Label();
			this.lblAddFeedLocation = new System.Windows.Forms.Label();
			this.txtUri = new System.Windows.Forms.TextBox();
			this.panelSecondStep = new System.Windows.Forms.Panel();
			this.categoryTree = new Melridex.Main.Desktop.Controls.CategoryTree();
			this.lblAddFeedSaveIn = new System.Windows.Forms.Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnNext = new System.Windows.Forms.Button();
			this.lblAddFeedTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbShield)).BeginInit();
			this.panelFirstStep.SuspendLayout();
			this.pnlOwnData.SuspendLayout();
			this.panelSecondStep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// ep
			// 
			this.ep.ContainerControl = this;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCancel.Location = new System.Drawing.Point(479, 418);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.panelFirstStep);
			this.gradientPanel1.Controls.Add(this.panelSecondStep);
			this.gradientPanel1.Controls.Add(this.pbShield);
			this.gradientPanel1.Controls.Add(this.btnBack);
			this.gradientPanel1.Controls.Add(this.pictureBox1);
			this.gradientPanel1.Controls.Add(this.btnNext);
			this.gradientPanel1.Controls.Add(this.lblAddFeedTitle);
			this.gradientPanel1.Controls.Add(this.btnCancel);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Size = new System.Drawing.Size(599, 468);
			this.gradientPanel1.TabIndex = 1;
			// 
			// pbShield
			// 
			this.pbShield.BackColor = System.Drawing.Color.Transparent;
			this.pbShield.Image = global::Melridex.Main.Desktop.Properties.Resources.shield;
			this.pbShield.InitialImage = null;
			this.pbShield.Location = new System.Drawing.Point(64, 323);
			this.pbShield.Name = "pbShield";
			this.pbShield.Size = new System.Drawing.Size(28, 28);
			this.pbShield.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbShield.TabIndex = 5;
			this.pbShield.TabStop = false;
			// 
			// panelFirstStep
			// 
			this.panelFirstStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelFirstStep.BackColor = System.Drawing.Color.Transparent;
			this.panelFirstStep.Controls.Add(this.lblKeepUserFeedPrivate);
			this.panelFirstStep.Controls.Add(this.cbKeepUserFeedPrivate);
			this.panelFirstStep.Controls.Add(this.pnlOwnData);
			this.panelFirstStep.Controls.Add(this.cbUseOwnData);
			this.panelFirstStep.Controls.Add(this.btnShowFeedInfo);
			this.panelFirstStep.Controls.Add(this.lblAddFeedWarning);
			this.panelFirstStep.Controls.Add(this.lblAddFeedLocation);
			this.panelFirstStep.Controls.Add(this.txtUri);
			this.panelFirstStep.Location = new System.Drawing.Point(98, 89);
			this.panelFirstStep.Name = "panelFirstStep";
			this.panelFirstStep.Size = new System.Drawing.Size(456, 314);
			this.panelFirstStep.TabIndex = 3;
			// 
			// lblKeepUserFeedPrivate
			// 
			this.lblKeepUserFeedPrivate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.lblKeepUserFeedPrivate.Location = new System.Drawing.Point(34, 254);
			this.lblKeepUserFeedPrivate.Name = "lblKeepUserFeedPrivate";
			this.lblKeepUserFeedPrivate.Size = new System.Drawing.Size(352, 26);
			this.lblKeepUserFeedPrivate.TabIndex = 10;
			this.lblKeepUserFeedPrivate.Text = "Other users will not know, that you are subscribed to this feed.";
			// 
			// cbKeepUserFeedPrivate
			// 
			this.cbKeepUserFeedPrivate.AutoSize = true;
			this.cbKeepUserFeedPrivate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.cbKeepUserFeedPrivate.Location = new System.Drawing.Point(18, 234);
			this.cbKeepUserFeedPrivate.Name = "cbKeepUserFeedPrivate";
			this.cbKeepUserFeedPrivate.Size = new System.Drawing.Size(137, 17);
			this.cbKeepUserFeedPrivate.TabIndex = 9;
			this.cbKeepUserFeedPrivate.Text = "Keep this feed private";
			this.cbKeepUserFeedPrivate.UseVisualStyleBackColor = true;
			// 
			// pnlOwnData
			// 
			this.pnlOwnData.Controls.Add(this.lblAddFeedUserTitle);
			this.pnlOwnData.Controls.Add(this.txtUserDescription);
			this.pnlOwnData.Controls.Add(this.txtUserTitle);
			this.pnlOwnData.Controls.Add(this.lblAddFeedUserDescription);
			this.pnlOwnData.Enabled = false;
			this.pnlOwnData.Location = new System.Drawing.Point(34, 155);
			this.pnlOwnData.Name = "pnlOwnData";
			this.pnlOwnData.Size = new System.Drawing.Size(374, 60);
			this.pnlOwnData.TabIndex = 8;
			// 
			// lblAddFeedUserTitle
			// 
			this.lblAddFeedUserTitle.AutoSize = true;
			this.lblAddFeedUserTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddFeedUserTitle.Location = new System.Drawing.Point(4, 6);
			this.lblAddFeedUserTitle.Name = "lblAddFeedUserTitle";
			this.lblAddFeedUserTitle.Size = new System.Drawing.Size(31, 13);
			this.lblAddFeedUserTitle.TabIndex = 6;
			this.lblAddFeedUserTitle.Text = "Title:";
			// 
			// txtUserDescription
			// 
			this.txtUserDescription.Location = new System.Drawing.Point(92, 29);
			this.txtUserDescription.Name = "txtUserDescription";
			this.txtUserDescription.Size = new System.Drawing.Size(260, 20);
			this.txtUserDescription.TabIndex = 7;
			this.txtUserDescription.Validating += new System.ComponentModel.CancelEventHandler(this.txtUserDescription_Validating);
			// 
			// txtUserTitle
			// 
			this.txtUserTitle.Location = new System.Drawing.Point(92, 3);
			this.txtUserTitle.Name = "txtUserTitle";
			this.txtUserTitle.Size = new System.Drawing.Size(260, 20);
			this.txtUserTitle.TabIndex = 7;
			this.txtUserTitle.Validating += new System.ComponentModel.CancelEventHandler(this.txtUserTitle_Validating);
			// 
			// lblAddFeedUserDescription
			// 
			this.lblAddFeedUserDescription.AutoSize = true;
			this.lblAddFeedUserDescription.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddFeedUserDescription.Location = new System.Drawing.Point(4, 32);
			this.lblAddFeedUserDescription.Name = "lblAddFeedUserDescription";
			this.lblAddFeedUserDescription.Size = new System.Drawing.Size(69, 13);
			this.lblAddFeedUserDescription.TabIndex = 6;
			this.lblAddFeedUserDescription.Text = "Description:";
			// 
			// cbUseOwnData
			// 
			this.cbUseOwnData.AutoSize = true;
			this.cbUseOwnData.Enabled = false;
			this.cbUseOwnData.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbUseOwnData.Location = new System.Drawing.Point(18, 132);
			this.cbUseOwnData.Name = "cbUseOwnData";
			this.cbUseOwnData.Size = new System.Drawing.Size(188, 17);
			this.cbUseOwnData.TabIndex = 5;
			this.cbUseOwnData.Text = "Use own Feed Description Data";
			this.cbUseOwnData.UseVisualStyleBackColor = true;
			this.cbUseOwnData.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// btnShowFeedInfo
			// 
			this.btnShowFeedInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowFeedInfo.Enabled = false;
			this.btnShowFeedInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnShowFeedInfo.Location = new System.Drawing.Point(294, 97);
			this.btnShowFeedInfo.Name = "btnShowFeedInfo";
			this.btnShowFeedInfo.Size = new System.Drawing.Size(140, 23);
			this.btnShowFeedInfo.TabIndex = 4;
			this.btnShowFeedInfo.Text = "&Show Feed Info..";
			this.btnShowFeedInfo.UseVisualStyleBackColor = true;
			this.btnShowFeedInfo.Click += new System.EventHandler(this.btnFeedInfo_Click);
			// 
			// lblAddFeedWarning
			// 
			this.lblAddFeedWarning.BackColor = System.Drawing.Color.Transparent;
			this.lblAddFeedWarning.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAddFeedWarning.Location = new System.Drawing.Point(15, 17);
			this.lblAddFeedWarning.Name = "lblAddFeedWarning";
			this.lblAddFeedWarning.Size = new System.Drawing.Size(377, 30);
			this.lblAddFeedWarning.TabIndex = 3;
			this.lblAddFeedWarning.Text = "You should only add subscriptions from sources you know and trust.";
			// 
			// lblAddFeedLocation
			// 
			this.lblAddFeedLocation.AutoSize = true;
			this.lblAddFeedLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblAddFeedLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAddFeedLocation.Location = new System.Drawing.Point(15, 55);
			this.lblAddFeedLocation.Name = "lblAddFeedLocation";
			this.lblAddFeedLocation.Size = new System.Drawing.Size(272, 13);
			this.lblAddFeedLocation.TabIndex = 3;
			this.lblAddFeedLocation.Text = "Enter the location of the RSS feed you want to add:";
			// 
			// txtUri
			// 
			this.txtUri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtUri.Location = new System.Drawing.Point(18, 71);
			this.txtUri.Name = "txtUri";
			this.txtUri.Size = new System.Drawing.Size(416, 20);
			this.txtUri.TabIndex = 0;
			this.txtUri.Validating += new System.ComponentModel.CancelEventHandler(this.txtUri_Validating);
			this.txtUri.TextChanged += new System.EventHandler(this.txtUri_TextChanged);
			// 
			// panelSecondStep
			// 
			this.panelSecondStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSecondStep.BackColor = System.Drawing.Color.Transparent;
			this.panelSecondStep.Controls.Add(this.categoryTree);
			this.panelSecondStep.Controls.Add(this.lblAddFeedSaveIn);
			this.panelSecondStep.Location = new System.Drawing.Point(98, 89);
			this.panelSecondStep.Name = "panelSecondStep";
			this.panelSecondStep.Size = new System.Drawing.Size(456, 314);
			this.panelSecondStep.TabIndex = 4;
			// 
			// categoryTree
			// 
			this.categoryTree.Location = new System.Drawing.Point(18, 33);
			this.categoryTree.Name = "categoryTree";
			this.categoryTree.Size = new System.Drawing.Size(416, 268);
			this.categoryTree.TabIndex = 4;
			this.categoryTree.CategoryRemoved += new Melridex.Main.Desktop.Controls.CategoryTree.CategoryEventHandler(this.categoryTree_CategoryRemoved);
			// 
			// lblAddFeedSaveIn
			// 
			this.lblAddFeedSaveIn.AutoSize = true;
			this.lblAddFeedSaveIn.BackColor = System.Drawing.Color.Transparent;
			this.lblAddFeedSaveIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAddFeedSaveIn.Location = new System.Drawing.Point(15, 14);
			this.lblAddFeedSaveIn.Name = "lblAddFeedSaveIn";
			this.lblAddFeedSaveIn.Size = new System.Drawing.Size(95, 13);
			this.lblAddFeedSaveIn.TabIndex = 5;
			this.lblAddFeedSaveIn.Text = "Save in Category:";
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBack.Location = new System.Drawing.Point(34, 418);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 4;
			this.btnBack.Text = "< &Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Visible = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.sub64;
			this.pictureBox1.Location = new System.Drawing.Point(34, 30);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(52, 64);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Enabled = false;
			this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNext.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnNext.Location = new System.Drawing.Point(398, 418);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "&Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblAddFeedTitle
			// 
			this.lblAddFeedTitle.AutoSize = true;
			this.lblAddFeedTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblAddFeedTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddFeedTitle.ForeColor = System.Drawing.Color.Black;
			this.lblAddFeedTitle.Location = new System.Drawing.Point(92, 30);
			this.lblAddFeedTitle.Name = "lblAddFeedTitle";
			this.lblAddFeedTitle.Size = new System.Drawing.Size(276, 32);
			this.lblAddFeedTitle.TabIndex = 0;
			this.lblAddFeedTitle.Text = "Subscribe to a new Feed";
			// 
			// AddFeedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(599, 468);
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddFeedForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Melridex - Add Feed";
			this.Shown += new System.EventHandler(this.AddFeedForm_Shown);
			this.Activated += new System.EventHandler(this.AddFeedForm_Activated);
			this.Load += new System.EventHandler(this.AddFeedForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbShield)).EndInit();
			this.panelFirstStep.ResumeLayout(false);
			this.panelFirstStep.PerformLayout();
			this.pnlOwnData.ResumeLayout(false);
			this.pnlOwnData.PerformLayout();
			this.panelSecondStep.ResumeLayout(false);
			this.panelSecondStep.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lblAddFeedTitle;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblAddFeedLocation;
		private System.Windows.Forms.TextBox txtUri;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
		private Melridex.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Panel panelFirstStep;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Panel panelSecondStep;
		private System.Windows.Forms.TextBox txtUserDescription;
		private System.Windows.Forms.Label lblAddFeedUserDescription;
		private System.Windows.Forms.TextBox txtUserTitle;
		private System.Windows.Forms.Label lblAddFeedUserTitle;
		private System.Windows.Forms.CheckBox cbUseOwnData;
		private System.Windows.Forms.Button btnShowFeedInfo;
		private Melridex.Main.Desktop.Controls.CategoryTree categoryTree;
		private System.Windows.Forms.Label lblAddFeedSaveIn;
		private System.Windows.Forms.Panel pnlOwnData;
		private System.Windows.Forms.Label lblAddFeedWarning;
		private System.Windows.Forms.ErrorProvider ep;
		private System.Windows.Forms.Label lblKeepUserFeedPrivate;
		private System.Windows.Forms.CheckBox cbKeepUserFeedPrivate;
		private System.Windows.Forms.PictureBox pbShield;
	}
}
