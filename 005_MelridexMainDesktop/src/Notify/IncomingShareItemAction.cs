/*
 * A user-type notification action for incoming shared items. Run, it shows the main form with the
 * friends tab selected. The form reference must first be passed to AddParameters under the key
 * "MainForm". Without it, Action throws ArgumentException; with it, Action marshals
 * ShowFormAndSelectTab("tpFriends") through Invoke.
 */
using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Forms;

namespace Melridex.Main.Desktop.Notify {
	class IncomingShareItemAction : INotifierSingleAction {

		private string title;
		private string text;
		private bool showNotifications;

		public string Title {
			get { return title; }
			set { title = value; }
		}

		public string Text {
			get { return text; }
			set { text = value; }
		}

		public bool ShowNotifications {
			get { return showNotifications; }
			set { showNotifications = value; }
		}

		public NotifyType NotifyType {
			get { return NotifyType.User; }
		}

		/// <summary>
		/// Duplicate names make Dictionary.Add throw.
		/// </summary>
		private Dictionary<string, object> parameters = new Dictionary<string, object>();
		public Dictionary<string, object> Parameters {
			get { return parameters; }
		}

		private MainForm mainForm;

		public void Action() {
			if (mainForm == null)
				throw new ArgumentException("MainForm not set", "mainForm");

			// The form call is made only when the caller is on another thread.
			if (mainForm.InvokeRequired) {
				mainForm.Invoke(new MainForm.ShowFormDelegate(mainForm.ShowFormAndSelectTab), new object[] { "tpFriends" });
			}
		}

		public void AddParameters(string name, object val) {
			parameters.Add(name, val);
			// Only the exact key "MainForm" sets the form, and its value must be castable to
			// MainForm.
			if (name == "MainForm")
				mainForm = (MainForm)val;
		}
	}
}
