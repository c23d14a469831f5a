/*
 * Extends the FeedDotNet Feed with service-side data: a numeric id, a global rating, tag votes,
 * and a hash derived from the feed's XML address. All of these are exposed as data members so the
 * type can travel inside documents and forms. The constructors either start empty, copy a plain
 * Feed, copy a UserFeed together with its service fields, or set only the id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using FeedDotNet.Common;
using Melridex.Common.Helpers;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// Listing UserFeed lets a derived user feed travel where a MelridexFeed is declared.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UserFeed))]
    public class MelridexFeed : Feed, IFeed
    {
        public MelridexFeed()
        {
        }

        public MelridexFeed(Feed feed)
            : base(feed)
        {
        }

        /// <summary>
        /// Copies the base feed content through Feed's constructor, then the three MelridexFeed
        /// fields. The tag list is shared by reference with the source feed, not duplicated.
        /// </summary>
        public MelridexFeed(UserFeed userFeed)
            : base(userFeed)
        {
            feedId = userFeed.feedId;
            globalRating = userFeed.globalRating;
            feedTags = userFeed.feedTags;
        }

        /// <summary>
        /// Initializes a new instance of the MelridexFeed class based on the id.
        /// </summary>
        /// <param name="id">Feed id</param>
        public MelridexFeed(int id)
        {
            this.feedId = id;
        }

        /// <summary>
        /// -1 means no id has been assigned yet.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int feedId = -1;

        [DataMember]
        public int FeedID
        {
            get { return feedId; }
            set { feedId = value; }
        }

        [DataMember]
        public new string HashUri
        {
            // Computed on every read from XmlUri.Uri by Encryption.GetSHA1FromString, and null
            // when there is no XmlUri. The empty setter lets deserialization run without storing
            // an incoming value, so the hash reflects the current address.
            get { return base.XmlUri == null ? null : Encryption.GetSHA1FromString(base.XmlUri.Uri); }
            set { }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int globalRating = 0;

        [DataMember]
        public int GlobalRating
        {
            get { return globalRating; }
            set { globalRating = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TagVote> feedTags = new List<TagVote>();

        [DataMember]
        public List<TagVote> FeedTags
        {
            get { return feedTags; }
            set { feedTags = value; }
        }

        /// <summary>
        /// Returns the base Title, so the feed's text form is its title.
        /// </summary>
        public override string ToString()
        {
            return base.Title;
        }
    }
}
