namespace Melridex.Main.Desktop.Forms
{
    partial class FeedPropertiesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedPropertiesForm));
            this.ilTabs = new System.Windows.Forms.ImageList(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.gradientPanel1 = new global::Melridex.Controls.GradientPanel();
            this.pbShield = new System.Windows.Forms.PictureBox();
            this.pbRating = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpFeedInfoInfo = new System.Windows.Forms.TabPage();
            this.btnFeedInfoDetailed = new System.Windows.Forms.Button();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblFeedInfoProtocol = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.llAuthorEmail = new System.Windows.Forms.LinkLabel();
            this.llUrl = new System.Windows.Forms.LinkLabel();
            this.lblFeedInfoTitle = new System.Windows.Forms.Label();
            this.lblSuscribers = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.lblFeedInfoDescription = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblFeedInfoAuthor = new System.Windows.Forms.Label();
            this.lblFeedInfoAddress = new System.Windows.Forms.Label();
            this.lblFeedInfoSubscribers = new System.Windows.Forms.Label();
            this.lblFeedInfoLanguage = new System.Windows.Forms.Label();
            this.lblFeedInfoAuthorEmail = new System.Windows.Forms.Label();
            this.tpFeedInfoReviews = new System.Windows.Forms.TabPage();
            this.llFeedInfoWriteReview = new System.Windows.Forms.LinkLabel();
            this.lblFeedInfoOthersSay = new System.Windows.Forms.Label();
            this.pnlReviews = new System.Windows.Forms.Panel();
            this.tpFeedInfoTags = new System.Windows.Forms.TabPage();
            this.lblFeedInfoTagsDescription = new System.Windows.Forms.Label();
            this.lvGlobalTags = new System.Windows.Forms.ListView();
            this.chFeedInfoTag = new System.Windows.Forms.ColumnHeader();
            this.chFeedInfoOccurs = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblUserDescription = new System.Windows.Forms.Label();
            this.lblUserTitle = new System.Windows.Forms.Label();
            this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbShield)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRating)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpFeedInfoInfo.SuspendLayout();
            this.tpFeedInfoReviews.SuspendLayout();
            this.tpFeedInfoTags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ilTabs
            // 
            this.ilTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabs.ImageStream")));
            this.ilTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabs.Images.SetKeyName(0, "feed_info.png");
            this.ilTabs.Images.SetKeyName(1, "reviews16.png");
            this.ilTabs.Images.SetKeyName(2, "tags.png");
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(382, 530);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.pbShield);
            this.gradientPanel1.Controls.Add(this.pbRating);
            this.gradientPanel1.Controls.Add(this.tabControl1);
            this.gradientPanel1.Controls.Add(this.btnClose);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblUserDescription);
            this.gradientPanel1.Controls.Add(this.lblUserTitle);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(486, 578);
            this.gradientPanel1.TabIndex = 1;
            // 
            // pbShield
            // 
            this.pbShield.BackColor = System.Drawing.Color.Transparent;
            this.pbShield.Image = global::Melridex.Main.Desktop.Properties.Resources.shield;
            this.pbShield.Location = new System.Drawing.Point(30, 64);
            this.pbShield.Name = "pbShield";
            this.pbShield.Size = new System.Drawing.Size(28, 28);
            this.pbShield.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbShield.TabIndex = 10;
            this.pbShield.TabStop = false;
            this.ttToolTip.SetToolTip(this.pbShield, "Private");
            this.pbShield.Visible = false;
            // 
            // pbRating
            // 
            this.pbRating.BackColor = System.Drawing.Color.Transparent;
            this.pbRating.Image = global::Melridex.Main.Desktop.Properties.Resources.rating;
            this.pbRating.Location = new System.Drawing.Point(383, 26);
            this.pbRating.Name = "pbRating";
            this.pbRating.Size = new System.Drawing.Size(74, 29);
            this.pbRating.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbRating.TabIndex = 9;
            this.pbRating.TabStop = false;
            this.ttToolTip.SetToolTip(this.pbRating, "Global rating");
            this.pbRating.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpFeedInfoInfo);
            this.tabControl1.Controls.Add(this.tpFeedInfoReviews);
            this.tabControl1.Controls.Add(this.tpFeedInfoTags);
            this.tabControl1.ImageList = this.ilTabs;
            this.tabControl1.Location = new System.Drawing.Point(30, 101);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(427, 421);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tpFeedInfoInfo
            // 
            this.tpFeedInfoInfo.BackColor = System.Drawing.Color.White;
            this.tpFeedInfoInfo.Controls.Add(this.btnFeedInfoDetailed);
            this.tpFeedInfoInfo.Controls.Add(this.lblProtocol);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoProtocol);
            this.tpFeedInfoInfo.Controls.Add(this.label5);
            this.tpFeedInfoInfo.Controls.Add(this.llAuthorEmail);
            this.tpFeedInfoInfo.Controls.Add(this.llUrl);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoTitle);
            this.tpFeedInfoInfo.Controls.Add(this.lblSuscribers);
            this.tpFeedInfoInfo.Controls.Add(this.lblLanguage);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoDescription);
            this.tpFeedInfoInfo.Controls.Add(this.lblAuthor);
            this.tpFeedInfoInfo.Controls.Add(this.lblDescription);
            this.tpFeedInfoInfo.Controls.Add(this.lblTitle);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoAuthor);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoAddress);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoSubscribers);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoLanguage);
            this.tpFeedInfoInfo.Controls.Add(this.lblFeedInfoAuthorEmail);
            this.tpFeedInfoInfo.ImageKey = "feed_info.png";
            this.tpFeedInfoInfo.Location = new System.Drawing.Point(4, 23);
            this.tpFeedInfoInfo.Name = "tpFeedInfoInfo";
            this.tpFeedInfoInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpFeedInfoInfo.Size = new System.Drawing.Size(419, 394);
            this.tpFeedInfoInfo.TabIndex = 0;
            this.tpFeedInfoInfo.Text = "Feed Info";
            this.tpFeedInfoInfo.UseVisualStyleBackColor = true;
            // 
            // btnFeedInfoDetailed
            // 
            this.btnFeedInfoDetailed.Location = new System.Drawing.Point(23, 364);
            this.btnFeedInfoDetailed.Name = "btnFeedInfoDetailed";
            this.btnFeedInfoDetailed.Size = new System.Drawing.Size(75, 23);
            this.btnFeedInfoDetailed.TabIndex = 10;
            this.btnFeedInfoDetailed.Text = "Detailed...";
            this.btnFeedInfoDetailed.UseVisualStyleBackColor = true;
            this.btnFeedInfoDetailed.Click += new System.EventHandler(this.btnFeedInfoDetailed_Click);
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoEllipsis = true;
            this.lblProtocol.BackColor = System.Drawing.Color.Transparent;
            this.lblProtocol.Location = new System.Drawing.Point(130, 140);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(283, 13);
            this.lblProtocol.TabIndex = 9;
            this.lblProtocol.Text = "---";
            // 
            // lblFeedInfoProtocol
            // 
            this.lblFeedInfoProtocol.AutoSize = true;
            this.lblFeedInfoProtocol.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoProtocol.Location = new System.Drawing.Point(20, 140);
            this.lblFeedInfoProtocol.Name = "lblFeedInfoProtocol";
            this.lblFeedInfoProtocol.Size = new System.Drawing.Size(49, 13);
            this.lblFeedInfoProtocol.TabIndex = 9;
            this.lblFeedInfoProtocol.Text = "Protocol:";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(23, 203);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(390, 1);
            this.label5.TabIndex = 8;
            this.label5.Visible = false;
            // 
            // llAuthorEmail
            // 
            this.llAuthorEmail.AutoEllipsis = true;
            this.llAuthorEmail.BackColor = System.Drawing.Color.Transparent;
            this.llAuthorEmail.Location = new System.Drawing.Point(130, 80);
            this.llAuthorEmail.Name = "llAuthorEmail";
            this.llAuthorEmail.Size = new System.Drawing.Size(283, 13);
            this.llAuthorEmail.TabIndex = 7;
            this.llAuthorEmail.TabStop = true;
            this.llAuthorEmail.Text = "---";
            // 
            // llUrl
            // 
            this.llUrl.AutoEllipsis = true;
            this.llUrl.BackColor = System.Drawing.Color.Transparent;
            this.llUrl.Location = new System.Drawing.Point(130, 100);
            this.llUrl.Name = "llUrl";
            this.llUrl.Size = new System.Drawing.Size(283, 13);
            this.llUrl.TabIndex = 7;
            this.llUrl.TabStop = true;
            this.llUrl.Text = "---";
            // 
            // lblFeedInfoTitle
            // 
            this.lblFeedInfoTitle.AutoSize = true;
            this.lblFeedInfoTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoTitle.Location = new System.Drawing.Point(20, 20);
            this.lblFeedInfoTitle.Name = "lblFeedInfoTitle";
            this.lblFeedInfoTitle.Size = new System.Drawing.Size(30, 13);
            this.lblFeedInfoTitle.TabIndex = 2;
            this.lblFeedInfoTitle.Text = "Title:";
            // 
            // lblSuscribers
            // 
            this.lblSuscribers.AutoEllipsis = true;
            this.lblSuscribers.BackColor = System.Drawing.Color.Transparent;
            this.lblSuscribers.Location = new System.Drawing.Point(130, 220);
            this.lblSuscribers.Name = "lblSuscribers";
            this.lblSuscribers.Size = new System.Drawing.Size(283, 36);
            this.lblSuscribers.TabIndex = 6;
            this.lblSuscribers.Text = "---";
            this.lblSuscribers.Visible = false;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoEllipsis = true;
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Location = new System.Drawing.Point(130, 120);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(283, 13);
            this.lblLanguage.TabIndex = 6;
            this.lblLanguage.Text = "---";
            // 
            // lblFeedInfoDescription
            // 
            this.lblFeedInfoDescription.AutoSize = true;
            this.lblFeedInfoDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoDescription.Location = new System.Drawing.Point(20, 40);
            this.lblFeedInfoDescription.Name = "lblFeedInfoDescription";
            this.lblFeedInfoDescription.Size = new System.Drawing.Size(63, 13);
            this.lblFeedInfoDescription.TabIndex = 4;
            this.lblFeedInfoDescription.Text = "Description:";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoEllipsis = true;
            this.lblAuthor.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthor.Location = new System.Drawing.Point(130, 60);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(283, 13);
            this.lblAuthor.TabIndex = 6;
            this.lblAuthor.Text = "---";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Location = new System.Drawing.Point(130, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(283, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "---";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(130, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(283, 13);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "---";
            // 
            // lblFeedInfoAuthor
            // 
            this.lblFeedInfoAuthor.AutoSize = true;
            this.lblFeedInfoAuthor.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoAuthor.Location = new System.Drawing.Point(20, 60);
            this.lblFeedInfoAuthor.Name = "lblFeedInfoAuthor";
            this.lblFeedInfoAuthor.Size = new System.Drawing.Size(41, 13);
            this.lblFeedInfoAuthor.TabIndex = 4;
            this.lblFeedInfoAuthor.Text = "Author:";
            // 
            // lblFeedInfoAddress
            // 
            this.lblFeedInfoAddress.AutoSize = true;
            this.lblFeedInfoAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoAddress.Location = new System.Drawing.Point(20, 100);
            this.lblFeedInfoAddress.Name = "lblFeedInfoAddress";
            this.lblFeedInfoAddress.Size = new System.Drawing.Size(48, 13);
            this.lblFeedInfoAddress.TabIndex = 4;
            this.lblFeedInfoAddress.Text = "Address:";
            // 
            // lblFeedInfoSubscribers
            // 
            this.lblFeedInfoSubscribers.AutoSize = true;
            this.lblFeedInfoSubscribers.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoSubscribers.Location = new System.Drawing.Point(20, 220);
            this.lblFeedInfoSubscribers.Name = "lblFeedInfoSubscribers";
            this.lblFeedInfoSubscribers.Size = new System.Drawing.Size(65, 13);
            this.lblFeedInfoSubscribers.TabIndex = 4;
            this.lblFeedInfoSubscribers.Text = "Subscribers:";
            this.lblFeedInfoSubscribers.Visible = false;
            // 
            // lblFeedInfoLanguage
            // 
            this.lblFeedInfoLanguage.AutoSize = true;
            this.lblFeedInfoLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoLanguage.Location = new System.Drawing.Point(20, 120);
            this.lblFeedInfoLanguage.Name = "lblFeedInfoLanguage";
            this.lblFeedInfoLanguage.Size = new System.Drawing.Size(58, 13);
            this.lblFeedInfoLanguage.TabIndex = 4;
            this.lblFeedInfoLanguage.Text = "Language:";
            // 
            // lblFeedInfoAuthorEmail
            // 
            this.lblFeedInfoAuthorEmail.AutoSize = true;
            this.lblFeedInfoAuthorEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoAuthorEmail.Location = new System.Drawing.Point(20, 80);
            this.lblFeedInfoAuthorEmail.Name = "lblFeedInfoAuthorEmail";
            this.lblFeedInfoAuthorEmail.Size = new System.Drawing.Size(69, 13);
            this.lblFeedInfoAuthorEmail.TabIndex = 4;
            this.lblFeedInfoAuthorEmail.Text = "Author Email:";
            // 
            // tpFeedInfoReviews
            // 
            this.tpFeedInfoReviews.BackColor = System.Drawing.Color.White;
            this.tpFeedInfoReviews.Controls.Add(this.llFeedInfoWriteReview);
            this.tpFeedInfoReviews.Controls.Add(this.lblFeedInfoOthersSay);
            this.tpFeedInfoReviews.Controls.Add(this.pnlReviews);
            this.tpFeedInfoReviews.ImageKey = "reviews16.png";
            this.tpFeedInfoReviews.Location = new System.Drawing.Point(4, 23);
            this.tpFeedInfoReviews.Name = "tpFeedInfoReviews";
            this.tpFeedInfoReviews.Padding = new System.Windows.Forms.Padding(3);
            this.tpFeedInfoReviews.Size = new System.Drawing.Size(419, 394);
            this.tpFeedInfoReviews.TabIndex = 1;
            this.tpFeedInfoReviews.Text = "Reviews";
            this.tpFeedInfoReviews.UseVisualStyleBackColor = true;
            // 
            // llFeedInfoWriteReview
            // 
            this.llFeedInfoWriteReview.BackColor = System.Drawing.Color.Transparent;
            this.llFeedInfoWriteReview.Location = new System.Drawing.Point(20, 352);
            this.llFeedInfoWriteReview.Name = "llFeedInfoWriteReview";
            this.llFeedInfoWriteReview.Size = new System.Drawing.Size(379, 39);
            this.llFeedInfoWriteReview.TabIndex = 10;
            this.llFeedInfoWriteReview.TabStop = true;
            this.llFeedInfoWriteReview.Text = "Write a Review and share your Thoughts with other Users";
            this.llFeedInfoWriteReview.Visible = false;
            this.llFeedInfoWriteReview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWriteReview_LinkClicked);
            // 
            // lblFeedInfoOthersSay
            // 
            this.lblFeedInfoOthersSay.AutoSize = true;
            this.lblFeedInfoOthersSay.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoOthersSay.Location = new System.Drawing.Point(20, 20);
            this.lblFeedInfoOthersSay.Name = "lblFeedInfoOthersSay";
            this.lblFeedInfoOthersSay.Size = new System.Drawing.Size(220, 13);
            this.lblFeedInfoOthersSay.TabIndex = 4;
            this.lblFeedInfoOthersSay.Text = "What other Users are saying about this Feed:";
            // 
            // pnlReviews
            // 
            this.pnlReviews.AutoScroll = true;
            this.pnlReviews.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlReviews.Location = new System.Drawing.Point(23, 39);
            this.pnlReviews.Name = "pnlReviews";
            this.pnlReviews.Size = new System.Drawing.Size(376, 310);
            this.pnlReviews.TabIndex = 9;
            // 
            // tpFeedInfoTags
            // 
            this.tpFeedInfoTags.BackColor = System.Drawing.Color.White;
            this.tpFeedInfoTags.Controls.Add(this.lblFeedInfoTagsDescription);
            this.tpFeedInfoTags.Controls.Add(this.lvGlobalTags);
            this.tpFeedInfoTags.ImageKey = "tags.png";
            this.tpFeedInfoTags.Location = new System.Drawing.Point(4, 23);
            this.tpFeedInfoTags.Name = "tpFeedInfoTags";
            this.tpFeedInfoTags.Size = new System.Drawing.Size(419, 394);
            this.tpFeedInfoTags.TabIndex = 2;
            this.tpFeedInfoTags.Text = "Tags";
            this.tpFeedInfoTags.UseVisualStyleBackColor = true;
            // 
            // lblFeedInfoTagsDescription
            // 
            this.lblFeedInfoTagsDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedInfoTagsDescription.Location = new System.Drawing.Point(20, 20);
            this.lblFeedInfoTagsDescription.Name = "lblFeedInfoTagsDescription";
            this.lblFeedInfoTagsDescription.Size = new System.Drawing.Size(379, 36);
            this.lblFeedInfoTagsDescription.TabIndex = 1;
            this.lblFeedInfoTagsDescription.Text = "This list shows how often a particular tag is set by users.";
            // 
            // lvGlobalTags
            // 
            this.lvGlobalTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFeedInfoTag,
            this.chFeedInfoOccurs});
            this.lvGlobalTags.FullRowSelect = true;
            this.lvGlobalTags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvGlobalTags.Location = new System.Drawing.Point(23, 59);
            this.lvGlobalTags.Name = "lvGlobalTags";
            this.lvGlobalTags.ShowGroups = false;
            this.lvGlobalTags.Size = new System.Drawing.Size(376, 320);
            this.lvGlobalTags.TabIndex = 0;
            this.lvGlobalTags.UseCompatibleStateImageBehavior = false;
            this.lvGlobalTags.View = System.Windows.Forms.View.Details;
            // 
            // chFeedInfoTag
            // 
            this.chFeedInfoTag.Text = "Tag";
            this.chFeedInfoTag.Width = 232;
            // 
            // chFeedInfoOccurs
            // 
            this.chFeedInfoOccurs.Text = "Times Occurs";
            this.chFeedInfoOccurs.Width = 98;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.feedicon32;
            this.pictureBox1.Location = new System.Drawing.Point(30, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblUserDescription
            // 
            this.lblUserDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserDescription.AutoEllipsis = true;
            this.lblUserDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblUserDescription.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserDescription.ForeColor = System.Drawing.Color.Black;
            this.lblUserDescription.Location = new System.Drawing.Point(71, 58);
            this.lblUserDescription.Name = "lblUserDescription";
            this.lblUserDescription.Size = new System.Drawing.Size(382, 37);
            this.lblUserDescription.TabIndex = 0;
            this.lblUserDescription.Text = "[User Description]";
            // 
            // lblUserTitle
            // 
            this.lblUserTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserTitle.AutoEllipsis = true;
            this.lblUserTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblUserTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUserTitle.ForeColor = System.Drawing.Color.Black;
            this.lblUserTitle.Location = new System.Drawing.Point(67, 26);
            this.lblUserTitle.Name = "lblUserTitle";
            this.lblUserTitle.Size = new System.Drawing.Size(311, 25);
            this.lblUserTitle.TabIndex = 0;
            this.lblUserTitle.Text = "[User Title]";
            // 
            // FeedPropertiesForm
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(486, 578);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeedPropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feed Properties";
            this.Load += new System.EventHandler(this.FeedPropertiesForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbShield)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRating)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tpFeedInfoInfo.ResumeLayout(false);
            this.tpFeedInfoInfo.PerformLayout();
            this.tpFeedInfoReviews.ResumeLayout(false);
            this.tpFeedInfoReviews.PerformLayout();
            this.tpFeedInfoTags.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblUserDescription;
        private System.Windows.Forms.Label lblFeedInfoLanguage;
        private System.Windows.Forms.Label lblFeedInfoAddress;
        private System.Windows.Forms.Label lblFeedInfoAuthor;
        private System.Windows.Forms.Label lblFeedInfoDescription;
        private System.Windows.Forms.LinkLabel llAuthorEmail;
        private System.Windows.Forms.LinkLabel llUrl;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblFeedInfoAuthorEmail;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ListView lvGlobalTags;
        private System.Windows.Forms.ColumnHeader chFeedInfoTag;
        private System.Windows.Forms.ColumnHeader chFeedInfoOccurs;
        private System.Windows.Forms.Label lblUserTitle;
        private System.Windows.Forms.Label lblFeedInfoTagsDescription;
        private global::Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpFeedInfoInfo;
        private System.Windows.Forms.TabPage tpFeedInfoReviews;
        private System.Windows.Forms.TabPage tpFeedInfoTags;
        private System.Windows.Forms.ImageList ilTabs;
        private System.Windows.Forms.LinkLabel llFeedInfoWriteReview;
        private System.Windows.Forms.Panel pnlReviews;
        private System.Windows.Forms.Label lblFeedInfoOthersSay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSuscribers;
        private System.Windows.Forms.Label lblFeedInfoSubscribers;
        private System.Windows.Forms.Label lblFeedInfoTitle;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.Label lblFeedInfoProtocol;
        private System.Windows.Forms.PictureBox pbRating;
        private System.Windows.Forms.ToolTip ttToolTip;
        private System.Windows.Forms.Button btnFeedInfoDetailed;
        private System.Windows.Forms.PictureBox pbShield;
    }
}
