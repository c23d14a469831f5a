/*
 * Wraps a list of MelridexFeedItem objects in a BaseDocument so the list can travel as one data
 * contract; the list is null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class FeedItemListDocument : BaseDocument
    {
        private List<Melridex.Common.Feeds.MelridexFeedItem> feedList = null;

        [DataMember]
        public List<Melridex.Common.Feeds.MelridexFeedItem> FeedList
        {
            get { return feedList; }
            set { feedList = value; }
        }


        /// <summary>
        /// Stores the caller's list reference as is, so later changes to that list show through
        /// FeedList.
        /// </summary>
        public FeedItemListDocument(List<Melridex.Common.Feeds.MelridexFeedItem> feedList)
        {
            this.feedList = feedList;
        }

        public FeedItemListDocument() { }
    }
}
