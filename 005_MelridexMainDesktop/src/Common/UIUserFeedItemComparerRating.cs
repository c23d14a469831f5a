/*
 * Orders feed items by global rating, highest first, and uses the date comparer to break ties.
 */
using System;
using System.Collections.Generic;

using Melridex.Main.Desktop.Controls;
using FeedDotNet;


namespace Melridex.Main.Desktop.Common
{
    class UIUserFeedItemComparerRating : IComparer<UIUserFeedItem>
    {
        public int Compare(UIUserFeedItem x, UIUserFeedItem y)
        {
            // Comparing y to x reverses the order, so ratings 4 and 2 put the 4 first.
            int ret = y.UserFeedItem.GlobalRating.CompareTo(x.UserFeedItem.GlobalRating);
            if (ret == 0)
            {
                return new UIUserFeedItemComparerDateTime().Compare(x, y);
            }
            else
            {
                return ret;
            }
        }
    }
}
