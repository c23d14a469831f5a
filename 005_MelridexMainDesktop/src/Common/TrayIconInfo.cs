/*
 * Tracks two counts, unread feed items and incoming share items, plus a list of their notice types
 * in arrival order. Each count's setter keeps the list in step: a positive count adds its type at
 * the end if missing, and zero or less removes it. GetNextTrayInfo reads the head of the list, and
 * MarkTrayInfoAsOpened zeroes a count through its property. Counts must be set through the
 * properties, or the list falls out of step.
 */
using System.Collections.Generic;

namespace Melridex.Main.Desktop.Common
{
    /// <summary>
    /// Pending tray notices, kept in the tray icon's Tag. Notices are handed out in the order
    /// they first arrived; opening one clears its count.
    /// </summary>
    class TrayIconInfo
    {
        private int unreadFeedItems;
        private int incomingShareItems;
        /// <summary>
        /// Holds a type exactly while its count is positive, each type at most once, so it has at
        /// most two entries.
        /// </summary>
        private List<TrayNotificationType> pending = new List<TrayNotificationType>();

        public int UnreadFeedItems
        {
            get { return unreadFeedItems; }
            set
            {
                unreadFeedItems = value;
                updatePending(TrayNotificationType.UnreadFeedItems, value);
            }
        }

        public int IncomingShareItems
        {
            get { return incomingShareItems; }
            set
            {
                incomingShareItems = value;
                updatePending(TrayNotificationType.IncomingsFromFriends, value);
            }
        }

        /// <summary>
        /// The oldest notice not yet opened, or Empty with 0 when there is none.
        /// </summary>
        public KeyValuePair<TrayNotificationType, int> GetNextTrayInfo()
        {
            if (pending.Count == 0)
            {
                return new KeyValuePair<TrayNotificationType, int>(TrayNotificationType.Empty, 0);
            }

            TrayNotificationType next = pending[0];
            // Example: feeds are set to 3, then shares to 2, then feeds to 5. The list is
            // [UnreadFeedItems, IncomingsFromFriends], so this returns UnreadFeedItems with 5.
            // After that notice is opened, it returns IncomingsFromFriends with 2.
            int items = (next == TrayNotificationType.UnreadFeedItems) ? unreadFeedItems : incomingShareItems;
            return new KeyValuePair<TrayNotificationType, int>(next, items);
        }

        public void MarkTrayInfoAsOpened(TrayNotificationType trayNotificationType)
        {
            switch (trayNotificationType)
            {
                case TrayNotificationType.UnreadFeedItems:
                    UnreadFeedItems = 0;
                    break;
                case TrayNotificationType.IncomingsFromFriends:
                    IncomingShareItems = 0;
                    break;
            }
        }

        private void updatePending(TrayNotificationType trayNotificationType, int items)
        {
            if (items > 0)
            {
                // A type already listed keeps its place when its count changes, which preserves
                // first-arrival order.
                if (!pending.Contains(trayNotificationType))
                {
                    pending.Add(trayNotificationType);
                }
            }
            else
            {
                // Negative counts also remove the type, and removing a type that is not listed
                // does nothing.
                pending.Remove(trayNotificationType);
            }
        }
    }
}
