// Stand-in for the FeedDotNet RSS/Atom library (not served by NuGet): one item (RSS) or entry (Atom) of a feed.
// [Serializable] so that DataContract types deriving from it (MelridexFeedItem, UserFeedItem) travel over WCF.
using System;
using System.Collections.Generic;

namespace FeedDotNet.Common
{
    [Serializable]
    public class FeedItem
    {
        public FeedGuid Guid { get; set; }
        public string Title { get; set; } = "";
        public string Summary { get; set; } = "";
        public string Content { get; set; } = "";
        public DateTime? Published { get; set; }
        public DateTime? Updated { get; set; }
        public List<FeedUri> WebUris { get; set; } = new List<FeedUri>();
        public List<Enclosure> Enclosures { get; set; } = new List<Enclosure>();

        public FeedItem()
        {
        }

        public FeedItem(FeedItem feedItem)
        {
            Guid = feedItem.Guid;
            Title = feedItem.Title;
            Summary = feedItem.Summary;
            Content = feedItem.Content;
            Published = feedItem.Published;
            Updated = feedItem.Updated;
            WebUris = new List<FeedUri>(feedItem.WebUris);
            Enclosures = new List<Enclosure>(feedItem.Enclosures);
        }
    }
}
