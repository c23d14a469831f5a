using System;
using System.Collections.Generic;
using Melridex.Main.Desktop.Controls;
using Melridex.ClientLib;

namespace Melridex.Main.Desktop.Common
{
    /// <summary>
    /// Sorts feed items newest first, keyed on Updated, then Published.
    /// </summary>
    internal class UIUserFeedItemComparerDateTime : IComparer<UIUserFeedItem>
    {
        /// <summary>
        /// Сравнение по дате
        /// </summary>
        public int Compare(UIUserFeedItem x, UIUserFeedItem y)
        {
            // Items with no date fall back to the latest possible time, so they sort at the top
            // and compare as equal among themselves.
            DateTime def = DateTime.MaxValue;

            if (x.UserFeedItem.Updated.HasValue)
            {
                def = x.UserFeedItem.Updated.Value;
            }
            else if (x.UserFeedItem.Published.HasValue)
            {
                def = x.UserFeedItem.Published.Value;
            }

            DateTime second = DateTime.MaxValue;

            if (y.UserFeedItem.Updated.HasValue)
            {
                second = y.UserFeedItem.Updated.Value;
            }
            else if (y.UserFeedItem.Published.HasValue)
            {
                second = y.UserFeedItem.Published.Value;
            }

            // The arguments are reversed to give descending order.
            return second.CompareTo(def);
        }
    }
}
