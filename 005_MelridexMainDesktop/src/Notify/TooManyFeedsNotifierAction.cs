/*
 * A feed notification action that, when run, shows the main form with the "tpInbox" tab selected.
 * The form reference arrives through AddParameters under the key "MainForm" and is cached in a
 * field. Action throws ArgumentException until that key has been added. Title, Text and
 * ShowNotifications are plain stored values, and NotifyType is always Feed.
 */
using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Notify;
using Melridex.Main.Desktop.Forms;
using Melridex.Common.User;
using Melridex.Common;

namespace Melridex.Main.Desktop.Notify
{
    class TooManyFeedsNotifierAction : INotifierSingleAction
    {
        string title;
        string text;
        bool showNotifications;        
        MainForm mainForm;
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        #region INotifierSingleAction Members        

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public bool ShowNotifications
        {
            get
            {
                return showNotifications;
            }
            set
            {
                showNotifications = value;
            }
        }

        public Dictionary<string, object> Parameters
        {
            get { return parameters; }
        }

        public NotifyType NotifyType
        {
            get
            {                
                return NotifyType.Feed;
            }
        }

        public void Action()
        {
            if (mainForm == null)
            {
                throw new ArgumentException("MainForm not set", "mainForm");
            }

            if (mainForm.InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until ShowFormAndSelectTab
                // has run on the form's thread.
                mainForm.Invoke(new MainForm.ShowFormDelegate(mainForm.ShowFormAndSelectTab), new object[] { "tpInbox" });
            }
        }

        public void AddParameters(string name, object val)
        {
            // Dictionary.Add throws ArgumentException on a repeated name, so each parameter name
            // can be added only once per action.
            parameters.Add(name, val);

            if (name == "MainForm")
            {
                // The cast throws InvalidCastException if the value under "MainForm" is not a
                // MainForm.
                mainForm = (MainForm)val;
            }
        }

        #endregion
    }
}
