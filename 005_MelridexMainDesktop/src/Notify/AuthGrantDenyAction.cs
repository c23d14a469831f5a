using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Forms;

namespace Melridex.Main.Desktop.Notify {
	/// <summary>
	/// Notification action telling that a friend granted or denied our authorization request; it
	/// opens the main form on the contacts tab.
	/// </summary>
	internal class AuthGrantDenyAction : INotifierSingleAction {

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

		private Dictionary<string, object> parameters = new Dictionary<string, object>();
		public Dictionary<string, object> Parameters {
			get { return parameters; }
		}

		private MainForm mainForm;

		/// <summary>
		/// Throws when no "MainForm" parameter has been added.
		/// </summary>
		public void Action() {
			if (mainForm == null)
				throw new ArgumentException("MainForm not set", "mainForm");

			if (mainForm.InvokeRequired) {
				mainForm.Invoke(new MainForm.ShowFormDelegate(mainForm.ShowFormAndSelectTab), new object[] { "tpFriends" });
			}
		}

		/// <summary>
		/// Expects "MainForm", "User" (the friend) and "Granted" (bool).
		/// </summary>
		public void AddParameters(string name, object val) {
			parameters.Add(name, val);
			if (name == "MainForm")
				mainForm = (MainForm)val;
		}
	}
}
