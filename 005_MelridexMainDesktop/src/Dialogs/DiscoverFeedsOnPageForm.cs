/*
 * Fills a list view from the links assigned to ExternalFeedLinks, with one row per link holding
 * the link in its Tag. Selecting the first row enables OK through the selection handler. Both the
 * OK click and a double-click go through btnOk_Click, which copies the selected link's Uri into
 * FeedUri before closing. Assign ExternalFeedLinks after construction, since the setter writes to
 * the list view that InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FeedDotNet.Common;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Lists the feeds found on a web page. OK or a double-click returns OK with the chosen
    /// link's address in FeedUri.
    /// </summary>
    public class DiscoverFeedsOnPageForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblDiscoverFeedsTitle;
        private System.Windows.Forms.Label lblDiscoverFeedsDescription;
        private System.Windows.Forms.ListView lvFeeds;
        private System.Windows.Forms.ColumnHeader chDiscoverFeedTitle;
        private System.Windows.Forms.ColumnHeader chDiscoverFeedType;
        private System.Windows.Forms.ColumnHeader chDiscoverFeedUri;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The last list handed to the setter, returned unchanged by the getter.
        /// </summary>
        private List<ExternalFeedLink> externalFeedLinks;
        public List<ExternalFeedLink> ExternalFeedLinks
        {
            get { return externalFeedLinks; }
            // The value must not be null, because the foreach below dereferences it.
            set
            {
                externalFeedLinks = value;
                // Clearing first makes a second assignment replace the rows instead of appending
                // to them.
                lvFeeds.Items.Clear();
                foreach (ExternalFeedLink link in externalFeedLinks)
                {
                    ListViewItem lvi = new ListViewItem(link.Title);
                    lvi.SubItems.Add(link.Type);
                    lvi.SubItems.Add(link.Uri);
                    // The Tag keeps the whole link, so the OK handler reads Uri from the object
                    // and not from the displayed subitem text.
                    lvi.Tag = link;
                    lvFeeds.Items.Add(lvi);
                }
                // Selecting row 0 fires SelectedIndexChanged, which enables OK. With an empty
                // list, OK stays disabled as set in the designer.
                if (lvFeeds.Items.Count > 0)
                {
                    lvFeeds.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Stays empty unless OK succeeds with a row selected.
        /// </summary>
        private string feedUri = string.Empty;
        public string FeedUri
        {
            get { return feedUri; }
        }

        public DiscoverFeedsOnPageForm()
        {
            InitializeComponent();
        }

        private void DiscoverFeedsOnPageForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            chDiscoverFeedTitle.Text = Client.Instance.Translate("chDiscoverFeedTitle", ResourceTextType.UI);
            chDiscoverFeedType.Text = Client.Instance.Translate("chDiscoverFeedType", ResourceTextType.UI);
            chDiscoverFeedUri.Text = Client.Instance.Translate("chDiscoverFeedUri", ResourceTextType.UI);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_DISCOVER_FEEDS_ON_PAGE", ResourceTextType.UIFormTitle);
        }

        /// <summary>
        /// MultiSelect is off, so the count is 0 or 1.
        /// </summary>
        private void lvFeeds_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = lvFeeds.SelectedItems.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The guard stops a double-click on an empty area, with nothing selected, from closing
            // the dialog with an empty FeedUri.
            if (lvFeeds.SelectedItems.Count > 0)
            {
                feedUri = ((ExternalFeedLink)lvFeeds.SelectedItems[0].Tag).Uri;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void lvFeeds_DoubleClick(object sender, EventArgs e)
        {
            btnOk_Click(sender, e);
        }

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
            this.gradientPanel1 = new Melridex.Controls.GradientPanel();
            this.lblDiscoverFeedsTitle = new System.Windows.Forms.Label();
            this.lblDiscoverFeedsDescription = new System.Windows.Forms.Label();
            this.lvFeeds = new System.Windows.Forms.ListView();
            this.chDiscoverFeedTitle = new System.Windows.Forms.ColumnHeader();
            this.chDiscoverFeedType = new System.Windows.Forms.ColumnHeader();
            this.chDiscoverFeedUri = new System.Windows.Forms.ColumnHeader();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblDiscoverFeedsTitle);
            this.gradientPanel1.Controls.Add(this.lblDiscoverFeedsDescription);
            this.gradientPanel1.Controls.Add(this.lvFeeds);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblDiscoverFeedsTitle
            // 
            this.lblDiscoverFeedsTitle.AutoSize = true;
            this.lblDiscoverFeedsTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscoverFeedsTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscoverFeedsTitle.Location = new System.Drawing.Point(24, 20);
            this.lblDiscoverFeedsTitle.Name = "lblDiscoverFeedsTitle";
            this.lblDiscoverFeedsTitle.Text = "Feeds found on this page";
            // 
            // lblDiscoverFeedsDescription
            // 
            this.lblDiscoverFeedsDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscoverFeedsDescription.Location = new System.Drawing.Point(27, 60);
            this.lblDiscoverFeedsDescription.Name = "lblDiscoverFeedsDescription";
            this.lblDiscoverFeedsDescription.Size = new System.Drawing.Size(480, 32);
            this.lblDiscoverFeedsDescription.Text = "The address is a web page that links to these feeds. Choose the feed to add:";
            // 
            // lvFeeds
            // 
            this.lvFeeds.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDiscoverFeedTitle,
            this.chDiscoverFeedType,
            this.chDiscoverFeedUri});
            this.lvFeeds.FullRowSelect = true;
            this.lvFeeds.HideSelection = false;
            this.lvFeeds.Location = new System.Drawing.Point(27, 96);
            this.lvFeeds.MultiSelect = false;
            this.lvFeeds.Name = "lvFeeds";
            this.lvFeeds.Size = new System.Drawing.Size(480, 180);
            this.lvFeeds.TabIndex = 0;
            this.lvFeeds.UseCompatibleStateImageBehavior = false;
            this.lvFeeds.View = System.Windows.Forms.View.Details;
            this.lvFeeds.SelectedIndexChanged += new System.EventHandler(this.lvFeeds_SelectedIndexChanged);
            this.lvFeeds.DoubleClick += new System.EventHandler(this.lvFeeds_DoubleClick);
            // 
            // chDiscoverFeedTitle
            // 
            this.chDiscoverFeedTitle.Text = "Title";
            this.chDiscoverFeedTitle.Width = 180;
            // 
            // chDiscoverFeedType
            // 
            this.chDiscoverFeedType.Text = "Type";
            this.chDiscoverFeedType.Width = 110;
            // 
            // chDiscoverFeedUri
            // 
            this.chDiscoverFeedUri.Text = "Address";
            this.chDiscoverFeedUri.Width = 180;
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(351, 292);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(432, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DiscoverFeedsOnPageForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 335);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscoverFeedsOnPageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Discover feeds";
            this.Load += new System.EventHandler(this.DiscoverFeedsOnPageForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
