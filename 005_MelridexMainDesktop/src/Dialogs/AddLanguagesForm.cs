/*
 * Lets the user pick several languages among the neutral cultures with a two-letter name, wrapped
 * as MelridexCultureInfo and sorted by title. The list is filled on Load with nothing selected,
 * and OK is enabled only while something is selected; it closes the dialog with DialogResult.OK.
 * The caller then reads Languages, which copies the list box's current selection into a new list
 * on each read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Dialogs
{
    /// <summary>
    /// Lists the languages with a two-letter code, sorted by title. OK returns the selected ones in
    /// Languages.
    /// </summary>
    public class AddLanguagesForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Melridex.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Label lblLanguagesTitle;
        private System.Windows.Forms.Label lblLanguagesDescription;
        private System.Windows.Forms.ListBox lbLanguages;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Built fresh on each read. It is empty when nothing is selected.
        /// </summary>
        public List<MelridexCultureInfo> Languages
        {
            get
            {
                List<MelridexCultureInfo> languages = new List<MelridexCultureInfo>();
                foreach (MelridexCultureInfo culture in lbLanguages.SelectedItems)
                {
                    languages.Add(culture);
                }
                return languages;
            }
        }

        public AddLanguagesForm()
        {
            InitializeComponent();
        }

        private void AddLanguagesForm_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KeepWindowOnTop)
            {
                this.TopMost = true;
            }

            Translator.TranslateCommonControls(this.Controls);
            btnOk.Text = Client.Instance.Translate("BTN_OK", ResourceTextType.Button);
            btnCancel.Text = Client.Instance.Translate("BTN_CANCEL", ResourceTextType.Button);
            this.Text = Client.Instance.Translate("FORM_ADDLANGUAGES", ResourceTextType.UIFormTitle);

            List<MelridexCultureInfo> cultures = new List<MelridexCultureInfo>();
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                // Names of any other length, such as three-letter codes, are left out.
                if (culture.Name.Length == 2)
                {
                    cultures.Add(new MelridexCultureInfo(culture.Name));
                }
            }
            // Compared in the current culture, so the order follows the user's locale.
            cultures.Sort(delegate(MelridexCultureInfo a, MelridexCultureInfo b) { return string.Compare(a.Title, b.Title, StringComparison.CurrentCulture); });

            // Set before DataSource, so the items show their Title as soon as they are bound.
            lbLanguages.DisplayMember = "Title";
            lbLanguages.DataSource = cultures;
            // Binding selects the first item, so clearing leaves the list empty to match OK
            // starting disabled.
            lbLanguages.ClearSelected();
        }

        private void lbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs for the clear on load, which keeps OK disabled while the selection is
            // empty.
            btnOk.Enabled = lbLanguages.SelectedItems.Count > 0;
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
            this.lblLanguagesTitle = new System.Windows.Forms.Label();
            this.lblLanguagesDescription = new System.Windows.Forms.Label();
            this.lbLanguages = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.lblLanguagesTitle);
            this.gradientPanel1.Controls.Add(this.lblLanguagesDescription);
            this.gradientPanel1.Controls.Add(this.lbLanguages);
            this.gradientPanel1.Controls.Add(this.btnOk);
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblLanguagesTitle
            // 
            this.lblLanguagesTitle.AutoSize = true;
            this.lblLanguagesTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguagesTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguagesTitle.Location = new System.Drawing.Point(24, 20);
            this.lblLanguagesTitle.Name = "lblLanguagesTitle";
            this.lblLanguagesTitle.Text = "Add languages";
            // 
            // lblLanguagesDescription
            // 
            this.lblLanguagesDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguagesDescription.Location = new System.Drawing.Point(27, 60);
            this.lblLanguagesDescription.Name = "lblLanguagesDescription";
            this.lblLanguagesDescription.Size = new System.Drawing.Size(330, 32);
            this.lblLanguagesDescription.Text = "Select the languages you read:";
            // 
            // lbLanguages
            // 
            this.lbLanguages.FormattingEnabled = true;
            this.lbLanguages.Location = new System.Drawing.Point(27, 96);
            this.lbLanguages.Name = "lbLanguages";
            this.lbLanguages.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbLanguages.Size = new System.Drawing.Size(330, 238);
            this.lbLanguages.TabIndex = 0;
            this.lbLanguages.SelectedIndexChanged += new System.EventHandler(this.lbLanguages_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(201, 350);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(282, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddLanguagesForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 390);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLanguagesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melridex - Add languages";
            this.Load += new System.EventHandler(this.AddLanguagesForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
