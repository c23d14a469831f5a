/*
 * Carries the user feed items an exploring round reports; the list is stored as given, so handlers
 * get the same instance the explorer built.
 */
using System;
using System.Collections.Generic;
using Melridex.Common.Feeds;

namespace Melridex.ClientLib.Common
{
    public sealed class FeedExplorerEventArgs : EventArgs
    {
        private List<UserFeedItem> userFeedItems;

        public List<UserFeedItem> UserFeedItems
        {
            get { return userFeedItems; }
        }

        public FeedExplorerEventArgs(List<UserFeedItem> userFeedItems)
        {
            this.userFeedItems = userFeedItems;
        }
    }
}
