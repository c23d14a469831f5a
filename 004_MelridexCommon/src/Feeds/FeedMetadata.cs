/*
 * Summarizes a feed for serialization: its id, its XML address as a string, its global rating and
 * its list of tag votes. An instance is built either empty, keeping the field defaults, or by
 * copying these values out of a MelridexFeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Melridex.Common.Feeds
{
    [DataContract]
    public sealed class FeedMetadata
    {
        /// <summary>
        /// Starts at -1 until an id is copied in or set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int feedId = -1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string xmlUri;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int globalRating;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<TagVote> feedTags = new List<TagVote>();

        [DataMember]
        public string XmlUri
        {
            get { return xmlUri; }
            set { xmlUri = value; }
        }
        [DataMember]
        public int FeedID
        {
            get { return feedId; }
            set { feedId = value; }
        }
        [DataMember]
        public int GlobalRating
        {
            get { return globalRating; }
            set { globalRating = value; }
        }
        [DataMember]
        public List<TagVote> FeedTags
        {
            get { return feedTags; }
            set { feedTags = value; }
        }
        /// <summary>
        /// Copies the id, the rating and the tag list reference from the feed. xmlUri is read from
        /// feed.XmlUri.Uri only when XmlUri is non-null, and otherwise stays null. The tag list is
        /// shared, not copied, so changes to either list show in both. The feed argument itself
        /// must be non-null, because its members are read without a check.
        /// </summary>
        public FeedMetadata(MelridexFeed feed)
        {
            if (feed.XmlUri != null)
            {
                this.xmlUri = feed.XmlUri.Uri;
            }
            this.feedId = feed.FeedID;
            this.globalRating = feed.GlobalRating;
            this.feedTags = feed.FeedTags;
        }
        public FeedMetadata()
        {
        }
    }
}
