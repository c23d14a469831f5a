namespace Melridex.Main.Desktop.Dialogs
{
    partial class ImportOpmlForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOpmlForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelFirstStep = new System.Windows.Forms.Panel();
            this.cbImportOPMLUseOwnFeedDescription = new System.Windows.Forms.CheckBox();
            this.categoryTree1 = new Melridex.Main.Desktop.Controls.CategoryTree();
            this.lblImportOPMLSelectCategory = new System.Windows.Forms.Label();
            this.lblImportOPMLSelectFile = new System.Windows.Forms.Label();
            this.btpOpenFile = new System.Windows.Forms.Button();
            this.txtOpmlPath = new System.Windows.Forms.TextBox();
            this.ofdOpml = new System.Windows.Forms.OpenFileDialog();
            this.panelSecondStep = new System.Windows.Forms.Panel();
            this.tvOpml = new System.Windows.Forms.TreeView();
            this.lblImportOPMLSelectFeeds = new System.Windows.Forms.Label();
            this.panelThirdStep = new System.Windows.Forms.Panel();
            this.lvResult = new System.Windows.Forms.ListView();
            this.chFeed = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblImportOPMLWait = new System.Windows.Forms.Label();
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.lblImportOPMLTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.panelFirstStep.SuspendLayout();
            this.panelSecondStep.SuspendLayout();
            this.panelThirdStep.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(209)))), ((int)(((byte)(222)))));
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 500);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 43);
            this.panel1.TabIndex = 3;
            // 
            // btnBack
            // 
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Location = new System.Drawing.Point(12, 10);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNext.Location = new System.Drawing.Point(383, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "&Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(464, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelFirstStep
            // 
            this.panelFirstStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFirstStep.BackColor = System.Drawing.Color.Transparent;
            this.panelFirstStep.Controls.Add(this.cbImportOPMLUseOwnFeedDescription);
            this.panelFirstStep.Controls.Add(this.categoryTree1);
            this.panelFirstStep.Controls.Add(this.lblImportOPMLSelectCategory);
            this.panelFirstStep.Controls.Add(this.lblImportOPMLSelectFile);
            this.panelFirstStep.Controls.Add(this.btpOpenFile);
            this.panelFirstStep.Controls.Add(this.txtOpmlPath);
            this.panelFirstStep.Location = new System.Drawing.Point(112, 93);
            this.panelFirstStep.Name = "panelFirstStep";
            this.panelFirstStep.Size = new System.Drawing.Size(399, 370);
            this.panelFirstStep.TabIndex = 7;
            // 
            // cbImportOPMLUseOwnFeedDescription
            // 
            this.cbImportOPMLUseOwnFeedDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbImportOPMLUseOwnFeedDescription.Location = new System.Drawing.Point(19, 42);
            this.cbImportOPMLUseOwnFeedDescription.Name = "cbImportOPMLUseOwnFeedDescription";
            this.cbImportOPMLUseOwnFeedDescription.Size = new System.Drawing.Size(370, 37);
            this.cbImportOPMLUseOwnFeedDescription.TabIndex = 2;
            this.cbImportOPMLUseOwnFeedDescription.Text = "Use feed description data from OPML file (don't read from original location)";
            this.cbImportOPMLUseOwnFeedDescription.UseVisualStyleBackColor = true;
            // 
            // categoryTree1
            // 
            this.categoryTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.categoryTree1.Location = new System.Drawing.Point(15, 103);
            this.categoryTree1.Name = "categoryTree1";
            this.categoryTree1.Size = new System.Drawing.Size(374, 256);
            this.categoryTree1.TabIndex = 3;
            // 
            // lblImportOPMLSelectCategory
            // 
            this.lblImportOPMLSelectCategory.AutoSize = true;
            this.lblImportOPMLSelectCategory.Location = new System.Drawing.Point(12, 87);
            this.lblImportOPMLSelectCategory.Name = "lblImportOPMLSelectCategory";
            this.lblImportOPMLSelectCategory.Size = new System.Drawing.Size(279, 13);
            this.lblImportOPMLSelectCategory.TabIndex = 10;
            this.lblImportOPMLSelectCategory.Text = "Select a category where your import should be appended:";
            // 
            // lblImportOPMLSelectFile
            // 
            this.lblImportOPMLSelectFile.AutoSize = true;
            this.lblImportOPMLSelectFile.Location = new System.Drawing.Point(12, 18);
            this.lblImportOPMLSelectFile.Name = "lblImportOPMLSelectFile";
            this.lblImportOPMLSelectFile.Size = new System.Drawing.Size(59, 13);
            this.lblImportOPMLSelectFile.TabIndex = 10;
            this.lblImportOPMLSelectFile.Text = "OPML File:";
            // 
            // btpOpenFile
            // 
            this.btpOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btpOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btpOpenFile.Location = new System.Drawing.Point(356, 13);
            this.btpOpenFile.Name = "btpOpenFile";
            this.btpOpenFile.Size = new System.Drawing.Size(33, 23);
            this.btpOpenFile.TabIndex = 1;
            this.btpOpenFile.Text = "...";
            this.btpOpenFile.UseVisualStyleBackColor = true;
            this.btpOpenFile.Click += new System.EventHandler(this.btpOpenFile_Click);
            // 
            // txtOpmlPath
            // 
            this.txtOpmlPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpmlPath.Location = new System.Drawing.Point(94, 15);
            this.txtOpmlPath.Name = "txtOpmlPath";
            this.txtOpmlPath.Size = new System.Drawing.Size(256, 20);
            this.txtOpmlPath.TabIndex = 0;
            // 
            // ofdOpml
            // 
            this.ofdOpml.DefaultExt = "opml";
            this.ofdOpml.Filter = "OPML Files (*.opml, *.xml)|*.opml;*.xml|All Files|*.*";
            this.ofdOpml.RestoreDirectory = true;
            this.ofdOpml.Title = "Select OPML File...";
            // 
            // panelSecondStep
            // 
            this.panelSecondStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSecondStep.BackColor = System.Drawing.Color.Transparent;
            this.panelSecondStep.Controls.Add(this.tvOpml);
            this.panelSecondStep.Controls.Add(this.lblImportOPMLSelectFeeds);
            this.panelSecondStep.Location = new System.Drawing.Point(112, 93);
            this.panelSecondStep.Name = "panelSecondStep";
            this.panelSecondStep.Size = new System.Drawing.Size(399, 370);
            this.panelSecondStep.TabIndex = 8;
            // 
            // tvOpml
            // 
            this.tvOpml.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvOpml.CheckBoxes = true;
            this.tvOpml.Location = new System.Drawing.Point(15, 41);
            this.tvOpml.Name = "tvOpml";
            this.tvOpml.ShowNodeToolTips = true;
            this.tvOpml.Size = new System.Drawing.Size(374, 321);
            this.tvOpml.TabIndex = 1;
            this.tvOpml.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvOpml_AfterCheck);
            this.tvOpml.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvOpml_BeforeCheck);
            // 
            // lblImportOPMLSelectFeeds
            // 
            this.lblImportOPMLSelectFeeds.AutoSize = true;
            this.lblImportOPMLSelectFeeds.Location = new System.Drawing.Point(12, 18);
            this.lblImportOPMLSelectFeeds.Name = "lblImportOPMLSelectFeeds";
            this.lblImportOPMLSelectFeeds.Size = new System.Drawing.Size(182, 13);
            this.lblImportOPMLSelectFeeds.TabIndex = 0;
            this.lblImportOPMLSelectFeeds.Text = "Select feeds that should be imported:";
            // 
            // panelThirdStep
            // 
            this.panelThirdStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelThirdStep.BackColor = System.Drawing.Color.Transparent;
            this.panelThirdStep.Controls.Add(this.lvResult);
            this.panelThirdStep.Controls.Add(this.progressBar1);
            this.panelThirdStep.Controls.Add(this.lblImportOPMLWait);
            this.panelThirdStep.Location = new System.Drawing.Point(112, 93);
            this.panelThirdStep.Name = "panelThirdStep";
            this.panelThirdStep.Size = new System.Drawing.Size(399, 370);
            this.panelThirdStep.TabIndex = 9;
            // 
            // lvResult
            // 
            this.lvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFeed,
            this.chStatus});
            this.lvResult.FullRowSelect = true;
            this.lvResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvResult.Location = new System.Drawing.Point(19, 69);
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.ShowGroups = false;
            this.lvResult.Size = new System.Drawing.Size(364, 261);
            this.lvResult.TabIndex = 3;
            this.lvResult.UseCompatibleStateImageBehavior = false;
            this.lvResult.View = System.Windows.Forms.View.Details;
            // 
            // chFeed
            // 
            this.chFeed.Text = "Feed";
            this.chFeed.Width = 231;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 98;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(19, 336);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(364, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 1;
            // 
            // lblImportOPMLWait
            // 
            this.lblImportOPMLWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImportOPMLWait.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportOPMLWait.Location = new System.Drawing.Point(12, 8);
            this.lblImportOPMLWait.Name = "lblImportOPMLWait";
            this.lblImportOPMLWait.Size = new System.Drawing.Size(377, 58);
            this.lblImportOPMLWait.TabIndex = 0;
            this.lblImportOPMLWait.Text = "Please wait while import is running. Depending of your connection speed it may take some time.";
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.panelFirstStep);
            this.gradientPanel1.Controls.Add(this.panelThirdStep);
            this.gradientPanel1.Controls.Add(this.panelSecondStep);
            this.gradientPanel1.Controls.Add(this.lblImportOPMLTitle);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(551, 500);
            this.gradientPanel1.TabIndex = 4;
            this.gradientPanel1.Text = "gradientPanel1";
            // 
            // lblImportOPMLTitle
            // 
            this.lblImportOPMLTitle.AutoSize = true;
            this.lblImportOPMLTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblImportOPMLTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportOPMLTitle.ForeColor = System.Drawing.Color.Black;
            this.lblImportOPMLTitle.Location = new System.Drawing.Point(106, 30);
            this.lblImportOPMLTitle.Name = "lblImportOPMLTitle";
            this.lblImportOPMLTitle.Size = new System.Drawing.Size(157, 32);
            this.lblImportOPMLTitle.TabIndex = 5;
            this.lblImportOPMLTitle.Text = "Import OPML";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.importOPML64;
            this.pictureBox1.Location = new System.Drawing.Point(34, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 58);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_DoWork);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            this.bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_ProgressChanged);
            // 
            // ImportOpmlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 543);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportOpmlForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Import OPML";
            this.Load += new System.EventHandler(this.ImportOpmlForm_Load);
            this.panel1.ResumeLayout(false);
            this.panelFirstStep.ResumeLayout(false);
            this.panelFirstStep.PerformLayout();
            this.panelSecondStep.ResumeLayout(false);
            this.panelSecondStep.PerformLayout();
            this.panelThirdStep.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblImportOPMLTitle;
        private System.Windows.Forms.Panel panelFirstStep;
        private System.Windows.Forms.Button btpOpenFile;
        private System.Windows.Forms.TextBox txtOpmlPath;
        private System.Windows.Forms.Label lblImportOPMLSelectFile;
        private Melridex.Main.Desktop.Controls.CategoryTree categoryTree1;
        private System.Windows.Forms.Label lblImportOPMLSelectCategory;
        private System.Windows.Forms.CheckBox cbImportOPMLUseOwnFeedDescription;
        private System.Windows.Forms.OpenFileDialog ofdOpml;
        private System.Windows.Forms.Panel panelSecondStep;
        private System.Windows.Forms.Label lblImportOPMLSelectFeeds;
        private System.Windows.Forms.TreeView tvOpml;
        private System.Windows.Forms.Panel panelThirdStep;
        private System.Windows.Forms.Label lblImportOPMLWait;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker bw;
        private System.Windows.Forms.ListView lvResult;
        private System.Windows.Forms.ColumnHeader chFeed;
        private System.Windows.Forms.ColumnHeader chStatus;
    }
}
