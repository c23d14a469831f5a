using System.Windows.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;

namespace Melridex.Main.Desktop.Utility
{
    /// <summary>
    /// Sets the texts of controls and menu items from UIText, by their Name, where a key exists.
    /// </summary>
    public static class Translator
    {
        public static void TranslateCommonControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                string text = translate(control.Name);
                if (text != null)
                {
                    control.Text = text;
                }

                ToolStrip toolStrip = control as ToolStrip;
                if (toolStrip != null)
                {
                    toolStrip.Items.TranslateMenu();
                }

                TranslateCommonControls(control.Controls);
            }
        }

        public static void TranslateMenu(this ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = translate(item.Name);
                if (text != null)
                {
                    item.Text = text;
                }

                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null)
                {
                    dropDownItem.DropDownItems.TranslateMenu();
                }
            }
        }

        private static string translate(string name)
        {
            return string.IsNullOrEmpty(name) ? null : Client.Instance.Translate(name, ResourceTextType.UI);
        }
    }
}
