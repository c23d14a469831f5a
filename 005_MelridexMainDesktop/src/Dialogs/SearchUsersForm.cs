/*
 * Collects one search string for finding users. OK starts disabled, and TextChanged enables it
 * only while the trimmed text is non-empty. OK and Cancel close the form through their
 * DialogResult values. The caller reads BasicSearchString afterwards.
 */
using System;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Asks for the text to search users by. OK is enabled once some text is entered.
    /// </summary>
    public class SearchUsersForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblSearchUsersTitle;
        private System.Windows.Forms.Label lblSearchUsersText;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Trimmed on every read, so "  ann " yields "ann".
        /// </summary>
        public string BasicSearchString
        {
            get { return tbSearch.Text.Trim(); }
        }

        public SearchUsersForm()
        {
            InitializeComponent();
        }

        private void SearchUsersForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_SEARCH_USERS", ResourceTextType.UIFormTitle);
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input such as "   " trims to length 0 and keeps OK disabled.
            btnOk.Enabled = tbSearch.Text.Trim().Length > 0;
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
            this.lblSearchUsersTitle = new System.Windows.Forms.Label();
            this.lblSearchUsersText = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblSearchUsersTitle);
            this.gradientPanel1.Controls.Add(this.lblSearchUsersText);
            this.gradientPanel1.Controls.Add(this.tbSearch);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblSearchUsersTitle
            // 
            this.lblSearchUsersTitle.AutoSize = true;
            this.lblSearchUsersTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchUsersTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchUsersTitle.Location = new System.Drawing.Point(24, 20);
            this.lblSearchUsersTitle.Name = "lblSearchUsersTitle";
            this.lblSearchUsersTitle.Text = "Search users";
            // 
            // lblSearchUsersText
            // 
            this.lblSearchUsersText.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchUsersText.Location = new System.Drawing.Point(27, 60);
            this.lblSearchUsersText.Name = "lblSearchUsersText";
            this.lblSearchUsersText.Size = new System.Drawing.Size(330, 32);
            this.lblSearchUsersText.Text = "Enter a nickname, a name or an e-mail address:";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(27, 96);
            this.tbSearch.MaxLength = 100;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(330, 20);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(201, 135);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(282, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SearchUsersForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 175);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchUsersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Search users";
            this.Load += new System.EventHandler(this.SearchUsersForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
