namespace Melridex.ClientLib.Common {
    using System;

    using FeedDotNet.Common;
    using FeedDotNet.Common.Readers;

    /// <summary>
    /// Immutable after construction. All values are set once, by the constructor.
    /// </summary>
    public sealed class BuzzAvailableEventArgs : EventArgs {
        private int linkers;

        private FeedItem feedItem;

        private Feed feed;

        /// <summary>
        /// Count passed in by the event's raiser. This class does not validate or compute it.
        /// </summary>
        public int Linkers {
            get { return this.linkers; }
        }

        /// <summary>
        /// Gets feed item.
        /// </summary>
        public FeedItem FeedItem {
            get { return this.feedItem; }
        }

        public Feed Feed {
            get { return this.feed; }
        }

        /// <summary>
        /// Constructor for BuzzAvailableEventArgs.
        /// </summary>
        /// <param name="feed">Feed.</param>
        /// <param name="feedItem">Feed item.</param>
        /// <param name="linkers">Number of linkers of feed item.</param>
        public BuzzAvailableEventArgs(Feed feed, FeedItem feedItem, int linkers) {
            this.feed = feed;
            this.feedItem = feedItem;
            this.linkers = linkers;
        }
    }
}
