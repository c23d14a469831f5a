namespace Melridex.Main.Desktop.Forms
{
    partial class ShareItemForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareItemForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblShareItemsDialogTitle = new System.Windows.Forms.Label();
            this.lblShareItemsText = new System.Windows.Forms.Label();
            this.pnlItemsToShare = new System.Windows.Forms.Panel();
            this.lvShareItems = new System.Windows.Forms.ListView();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chTitle = new System.Windows.Forms.ColumnHeader();
            this.cmSharedItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRemoveSharedItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblShareItemsDragItems = new System.Windows.Forms.Label();
            this.pnlRecipients = new System.Windows.Forms.Panel();
            this.flpRecipients = new System.Windows.Forms.FlowLayoutPanel();
            this.lblShareItemsDragRecipients = new System.Windows.Forms.Label();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlItemsToShare.SuspendLayout();
            this.cmSharedItems.SuspendLayout();
            this.pnlRecipients.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(466, 444);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(547, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btnOK);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.lblShareItemsDialogTitle);
            this.gradientPanel1.Controls.Add(this.lblShareItemsText);
            this.gradientPanel1.Controls.Add(this.pnlItemsToShare);
            this.gradientPanel1.Controls.Add(this.pnlRecipients);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(646, 488);
            this.gradientPanel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Melridex.Main.Desktop.Properties.Resources.logo_reflected_small;
            this.pictureBox1.Location = new System.Drawing.Point(29, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 117);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // lblShareItemsDialogTitle
            // 
            this.lblShareItemsDialogTitle.AutoSize = true;
            this.lblShareItemsDialogTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblShareItemsDialogTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareItemsDialogTitle.ForeColor = System.Drawing.Color.Black;
            this.lblShareItemsDialogTitle.Location = new System.Drawing.Point(95, 29);
            this.lblShareItemsDialogTitle.Name = "lblShareItemsDialogTitle";
            this.lblShareItemsDialogTitle.Size = new System.Drawing.Size(140, 32);
            this.lblShareItemsDialogTitle.TabIndex = 9;
            this.lblShareItemsDialogTitle.Text = "Share Items";
            // 
            // lblShareItemsText
            // 
            this.lblShareItemsText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShareItemsText.BackColor = System.Drawing.Color.Transparent;
            this.lblShareItemsText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareItemsText.Location = new System.Drawing.Point(101, 87);
            this.lblShareItemsText.Name = "lblShareItemsText";
            this.lblShareItemsText.Size = new System.Drawing.Size(521, 59);
            this.lblShareItemsText.TabIndex = 8;
            this.lblShareItemsText.Text = "You can share miscellaneous items with your friends. Just drag and drop the recipients and the items you wish to share (feeds, stories, users etc.) to this form.";
            // 
            // pnlItemsToShare
            // 
            this.pnlItemsToShare.AllowDrop = true;
            this.pnlItemsToShare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlItemsToShare.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlItemsToShare.Controls.Add(this.lvShareItems);
            this.pnlItemsToShare.Controls.Add(this.lblShareItemsDragItems);
            this.pnlItemsToShare.Location = new System.Drawing.Point(29, 281);
            this.pnlItemsToShare.Name = "pnlItemsToShare";
            this.pnlItemsToShare.Size = new System.Drawing.Size(593, 154);
            this.pnlItemsToShare.TabIndex = 0;
            this.pnlItemsToShare.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlItemsToShare_DragOver);
            this.pnlItemsToShare.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlItemsToShare_DragDrop);
            // 
            // lvShareItems
            // 
            this.lvShareItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chType,
            this.chTitle});
            this.lvShareItems.ContextMenuStrip = this.cmSharedItems;
            this.lvShareItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvShareItems.FullRowSelect = true;
            this.lvShareItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvShareItems.HideSelection = false;
            this.lvShareItems.Location = new System.Drawing.Point(0, 0);
            this.lvShareItems.MultiSelect = false;
            this.lvShareItems.Name = "lvShareItems";
            this.lvShareItems.ShowGroups = false;
            this.lvShareItems.Size = new System.Drawing.Size(593, 154);
            this.lvShareItems.TabIndex = 0;
            this.lvShareItems.UseCompatibleStateImageBehavior = false;
            this.lvShareItems.View = System.Windows.Forms.View.Details;
            this.lvShareItems.Visible = false;
            this.lvShareItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvShareItems_KeyDown);
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 111;
            // 
            // chTitle
            // 
            this.chTitle.Text = "Item";
            this.chTitle.Width = 447;
            // 
            // cmSharedItems
            // 
            this.cmSharedItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRemoveSharedItem});
            this.cmSharedItems.Name = "cmSharedItems";
            this.cmSharedItems.Size = new System.Drawing.Size(126, 26);
            // 
            // tsmiRemoveSharedItem
            // 
            this.tsmiRemoveSharedItem.Image = global::Melridex.Main.Desktop.Properties.Resources.DeleteHS;
            this.tsmiRemoveSharedItem.Name = "tsmiRemoveSharedItem";
            this.tsmiRemoveSharedItem.Size = new System.Drawing.Size(125, 22);
            this.tsmiRemoveSharedItem.Text = "Remove";
            this.tsmiRemoveSharedItem.Click += new System.EventHandler(this.tsmiRemoveSharedItem_Click);
            // 
            // lblShareItemsDragItems
            // 
            this.lblShareItemsDragItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblShareItemsDragItems.AutoSize = true;
            this.lblShareItemsDragItems.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareItemsDragItems.ForeColor = System.Drawing.Color.Silver;
            this.lblShareItemsDragItems.Location = new System.Drawing.Point(166, 67);
            this.lblShareItemsDragItems.Name = "lblShareItemsDragItems";
            this.lblShareItemsDragItems.Size = new System.Drawing.Size(261, 20);
            this.lblShareItemsDragItems.TabIndex = 0;
            this.lblShareItemsDragItems.Text = "Drag the items you want to share here";
            // 
            // pnlRecipients
            // 
            this.pnlRecipients.AllowDrop = true;
            this.pnlRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRecipients.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlRecipients.Controls.Add(this.flpRecipients);
            this.pnlRecipients.Controls.Add(this.lblShareItemsDragRecipients);
            this.pnlRecipients.Location = new System.Drawing.Point(29, 152);
            this.pnlRecipients.Name = "pnlRecipients";
            this.pnlRecipients.Size = new System.Drawing.Size(593, 123);
            this.pnlRecipients.TabIndex = 0;
            this.pnlRecipients.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlRecipients_DragOver);
            this.pnlRecipients.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlRecipients_DragDrop);
            // 
            // flpRecipients
            // 
            this.flpRecipients.AutoScroll = true;
            this.flpRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRecipients.Location = new System.Drawing.Point(0, 0);
            this.flpRecipients.Name = "flpRecipients";
            this.flpRecipients.Size = new System.Drawing.Size(593, 123);
            this.flpRecipients.TabIndex = 1;
            this.flpRecipients.Visible = false;
            this.flpRecipients.WrapContents = false;
            // 
            // lblShareItemsDragRecipients
            // 
            this.lblShareItemsDragRecipients.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblShareItemsDragRecipients.AutoSize = true;
            this.lblShareItemsDragRecipients.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareItemsDragRecipients.ForeColor = System.Drawing.Color.Silver;
            this.lblShareItemsDragRecipients.Location = new System.Drawing.Point(212, 51);
            this.lblShareItemsDragRecipients.Name = "lblShareItemsDragRecipients";
            this.lblShareItemsDragRecipients.Size = new System.Drawing.Size(168, 20);
            this.lblShareItemsDragRecipients.TabIndex = 0;
            this.lblShareItemsDragRecipients.Text = "Drag the recipients here";
            // 
            // ShareItemForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(646, 488);
            this.Controls.Add(this.gradientPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ShareItemForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Share Items";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ShareItemForm_KeyDown);
            this.Load += new System.EventHandler(this.ShareItemForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlItemsToShare.ResumeLayout(false);
            this.pnlItemsToShare.PerformLayout();
            this.cmSharedItems.ResumeLayout(false);
            this.pnlRecipients.ResumeLayout(false);
            this.pnlRecipients.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlRecipients;
        private System.Windows.Forms.Label lblShareItemsDragRecipients;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblShareItemsDialogTitle;
        private System.Windows.Forms.Label lblShareItemsText;
        private System.Windows.Forms.Panel pnlItemsToShare;
        private System.Windows.Forms.Label lblShareItemsDragItems;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.FlowLayoutPanel flpRecipients;
        private System.Windows.Forms.ListView lvShareItems;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ColumnHeader chTitle;
        private System.Windows.Forms.ContextMenuStrip cmSharedItems;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveSharedItem;
    }
}
