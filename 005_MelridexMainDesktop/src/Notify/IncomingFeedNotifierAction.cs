using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Utility;

namespace Melridex.Main.Desktop.Notify {
	/// <summary>
	/// Notification action for a single new story; it opens the story's address in the browser.
	/// </summary>
	internal class IncomingFeedNotifierAction : INotifierSingleAction {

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
			get { return NotifyType.Feed; }
		}

		private Dictionary<string, object> parameters = new Dictionary<string, object>();
		public Dictionary<string, object> Parameters {
			get { return parameters; }
		}

		/// <summary>
		/// Opens the "FeedItemUri" parameter; an empty address is reported by Starter.
		/// </summary>
		public void Action() {
			Starter.OpenUriInBrowser((string)parameters["FeedItemUri"]);
		}

		public void AddParameters(string name, object val) {
			parameters.Add(name, val);
		}
	}
}
