/*
 * Collects comma-separated tags in one text box. Each text change recomputes Tags and enables OK
 * only when at least one tag is non-empty. btnOk carries DialogResult.OK from the designer, so a
 * click closes the dialog without any handler, and the caller then reads Tags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Asks for the tags to find hot feeds with, separated by commas. OK is enabled once there is
    /// at least one tag.
    /// </summary>
    public class FindHotFeedsWithTagsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblFindHotFeedsTitle;
        private System.Windows.Forms.Label lblFindHotFeedsText;
        private System.Windows.Forms.TextBox tbTags;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The entered tags, trimmed, without empty entries.
        /// </summary>
        public List<string> Tags
        {
            // Builds a new list on every read. Example: " news, ,tech ,," splits into " news", "
            // ", "tech ", "", ""; trimming drops the blank pieces and leaves "news" and "tech".
            // Duplicates are kept, so "a,a" yields two entries.
            get
            {
                List<string> tags = new List<string>();
                foreach (string tag in tbTags.Text.Split(','))
                {
                    if (tag.Trim().Length > 0)
                    {
                        tags.Add(tag.Trim());
                    }
                }
                return tags;
            }
        }

        public FindHotFeedsWithTagsForm()
        {
            InitializeComponent();
        }

        private void FindHotFeedsWithTagsForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            // Replaces the "-" placeholder that the designer puts in this label.
            lblFindHotFeedsText.Text = Client.Instance.Translate("FIND_HOT_FEEDS_TEXT", ResourceTextType.Common);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_FIND_HOT_FEEDS", ResourceTextType.UIFormTitle);
        }

        /// <summary>
        /// Input such as ", ," gives no tags and keeps OK disabled. A disabled AcceptButton also
        /// ignores Enter.
        /// </summary>
        private void tbTags_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = Tags.Count > 0;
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
            this.lblFindHotFeedsTitle = new System.Windows.Forms.Label();
            this.lblFindHotFeedsText = new System.Windows.Forms.Label();
            this.tbTags = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblFindHotFeedsTitle);
            this.gradientPanel1.Controls.Add(this.lblFindHotFeedsText);
            this.gradientPanel1.Controls.Add(this.tbTags);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblFindHotFeedsTitle
            // 
            this.lblFindHotFeedsTitle.AutoSize = true;
            this.lblFindHotFeedsTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblFindHotFeedsTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFindHotFeedsTitle.Location = new System.Drawing.Point(24, 20);
            this.lblFindHotFeedsTitle.Name = "lblFindHotFeedsTitle";
            this.lblFindHotFeedsTitle.Text = "Find hot feeds";
            // 
            // lblFindHotFeedsText
            // 
            this.lblFindHotFeedsText.BackColor = System.Drawing.Color.Transparent;
            this.lblFindHotFeedsText.Location = new System.Drawing.Point(27, 60);
            this.lblFindHotFeedsText.Name = "lblFindHotFeedsText";
            this.lblFindHotFeedsText.Size = new System.Drawing.Size(360, 60);
            this.lblFindHotFeedsText.Text = "-";
            // 
            // tbTags
            // 
            this.tbTags.Location = new System.Drawing.Point(27, 125);
            this.tbTags.MaxLength = 300;
            this.tbTags.Name = "tbTags";
            this.tbTags.Size = new System.Drawing.Size(360, 20);
            this.tbTags.TabIndex = 0;
            this.tbTags.TextChanged += new System.EventHandler(this.tbTags_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(231, 165);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(312, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FindHotFeedsWithTagsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 205);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindHotFeedsWithTagsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Find hot feeds";
            this.Load += new System.EventHandler(this.FindHotFeedsWithTagsForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
