/*
 * Shows the application's message boxes, all captioned "Melridex". Texts are looked up through the
 * client's translation service and can be filled with format arguments. Each method returns the
 * button the user pressed.
 */
using System.Windows.Forms;

using Melridex.ClientLib;
using Melridex.Common.Errors;
using System.Collections.Generic;

namespace Melridex.Main.Desktop.Dialogs
{
    static class MelridexMessageBox
    {
        public static DialogResult ShowInfo(string infoCode, params string[] args)
        {
            string text = Melridex.ClientLib.Client.Instance.Translate(infoCode, Melridex.ClientLib.Common.ResourceTextType.Information);
            // Formatting only when arguments are given means texts with literal braces are not
            // parsed as format strings.
            if (args != null && args.Length > 0)
            {
                text = string.Format(text, args);
            }
            return MessageBox.Show(text, "Melridex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult ShowQuestion(string code, params string[] args)
        {
            string text = Melridex.ClientLib.Client.Instance.Translate(code, Melridex.ClientLib.Common.ResourceTextType.Information);
            if (args != null && args.Length > 0)
            {
                text = string.Format(text, args);
            }
            // The caller gets back DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(text, "Melridex", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }



        public static DialogResult ShowErrors(List<Error> Errors)
        {
            string text = Client.Instance.Translate("APP_ERRORS_OCCURED", Melridex.ClientLib.Common.ResourceTextType.Information) + ": " + System.Environment.NewLine;
            
            // Must run before the loop, which reads each error's Text after translation. An empty
            // list shows only the heading line.
            Client.Instance.TranslateErrors(Errors);
            

            foreach (Error singleError in Errors)
            {
                text += " - " + singleError.Text + System.Environment.NewLine;
            }
            return MessageBox.Show(text, "Melridex", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        public static DialogResult ShowError(string errorCode, params string[] args)
        {
            // Uses the error-code lookup rather than Translate, then adds the same translated
            // heading that ShowErrors uses.
            string text = Melridex.ClientLib.Client.Instance.GetErrorTranslation(errorCode);
            if (args != null && args.Length > 0)
            {
                text = string.Format(text, args);
            }

            return MessageBox.Show(Client.Instance.Translate("APP_ERRORS_OCCURED", Melridex.ClientLib.Common.ResourceTextType.Information) 
                + ": " + System.Environment.NewLine + text, 
                "Melridex", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
