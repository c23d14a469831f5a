/*
 * Declares a notifier contract that carries a title, text and named parameters plus a single
 * Action to run, tagged as concerning either a feed or a user.
 */
using System;
using System.Collections.Generic;

namespace Melridex.Main.Desktop.Notify {
    interface INotifierSingleAction {
        string Title { get; set; }
        string Text { get; set; }
        NotifyType NotifyType { get; }
        bool ShowNotifications { get; set; }
        /// <summary>
        /// Parameters has no setter; entries are added by name through AddParameters.
        /// </summary>
        Dictionary<string, object> Parameters { get; }

        void AddParameters(string name, object val);
        void Action();

    }
    enum NotifyType {
        Feed,
        User
    }

}
