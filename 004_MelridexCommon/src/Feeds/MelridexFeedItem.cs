/*
 * Extends a FeedDotNet FeedItem with a feed id, a global rating, tag votes and a link to the
 * parent feed, and is marked both as a data contract and as Serializable. HashUri is computed from
 * the first web URI rather than stored, so items with the same first URI share one hash.
 * GetLeightweightVersion flattens an item into a LightweightRequestFeedItem by picking one date,
 * one URI, one enclosure and one description. TagExists looks up a tag by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics;
using FeedDotNet.Common;
using Melridex.Common.Helpers;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// KnownType lets a UserFeedItem be deserialized where a MelridexFeedItem is declared, for
    /// example inside a list of this type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(UserFeedItem))]
    [Serializable]
    public class MelridexFeedItem : FeedItem, IFeedItem
    {
        public const int MAX_ENCLOSURE_TITLE_LENGTH = 100;
        public const int MAX_DESCRIPTION_LENGTH = 500;

        // Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int feedId = -1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int globalRating = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TagVote> feedItemTags = new List<TagVote>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelridexFeed parentMelridexFeed = null;


        // Properties
        //----------------------------------------------------------------------
        [DataMember]
        public string HashUri
        {
            get 
            {
                // Returns the SHA-1 of the first URI's UTF-16 text as 40 uppercase hex digits, or
                // null when there are no web URIs. Anything a deserializer passes to the setter is
                // dropped, so the value always comes from WebUris.
                if (base.WebUris.Count > 0)
                {
                    return Encryption.GetSHA1FromString(base.WebUris[0].Uri);
                }

                return null; 
            }
            set { } //because we used this property only for output in JSON
        }

        [DataMember]
        public int FeedId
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
        public List<TagVote> FeedItemTags
        {
            get { return feedItemTags; }
            set { feedItemTags = value; }
        }

        [DataMember]
        public MelridexFeed ParentMelridexFeed
        {
            get { return parentMelridexFeed; }
            set { parentMelridexFeed = value; }
        }


        // Constructors
        //----------------------------------------------------------------------
        public MelridexFeedItem()
        {
        }

        public MelridexFeedItem(FeedItem feedItem)
            : base(feedItem)
        {
        }

        public MelridexFeedItem(UserFeedItem userFeedItem)
            : base(userFeedItem)
        {
            // Copies the fields this class adds on top of FeedItem. The tag list and the parent
            // feed are shared by reference with the source item, not duplicated.
            feedId = userFeedItem.feedId;
            globalRating = userFeedItem.globalRating;
            feedItemTags = userFeedItem.feedItemTags;
            parentMelridexFeed = userFeedItem.parentMelridexFeed;
        }


        // Methods
        //----------------------------------------------------------------------
        public LightweightRequestFeedItem GetLeightweightVersion()
        {
            LightweightRequestFeedItem requestItem = new LightweightRequestFeedItem();

            requestItem.FeedId = this.FeedId;
            requestItem.Guid = this.Guid;
            requestItem.Title = this.Title;

            // The date falls back from Updated to Published to the current UTC time, so the result
            // always has a value. For example, an item with only Published set gets that time.
            if (this.Updated != null)
            {
                requestItem.Updated = new Nullable<DateTime>(this.Updated.Value);
            }
            else if (this.Published != null)
            {
                requestItem.Updated = new Nullable<DateTime>(this.Published.Value);
            }
            else
            {
                requestItem.Updated = new Nullable<DateTime>(DateTime.UtcNow);
            }

            // Only the first web URI and the first enclosure are carried over; any further ones
            // are dropped.
            if (this.WebUris.Count > 0)
            {
                requestItem.WebUri = base.WebUris[0].Uri;
            }

            if (this.Enclosures.Count > 0)
            {
                requestItem.Enclosure = this.Enclosures[0];
            }

            // The net effect is Summary when it has any text, otherwise Content, even if Content
            // is empty. Both are read through Length, so neither may be null here.
            if (this.Summary.Length > 0 && this.Content.Length == 0)
            {
                requestItem.Description = this.Summary;
            }
            else
            {
                if (this.Summary.Length > 0)
                {
                    requestItem.Description = this.Summary;
                }
                else
                {
                    requestItem.Description = this.Content;
                }
            }

            return requestItem;
        }

        /// <summary>
        /// Compares each vote's Tag without regard to case, using the current culture. An empty
        /// list gives false, and a null FeedItemTags throws.
        /// </summary>
        public virtual bool TagExists(string tag)
        {
            for (int i = 0; i < this.FeedItemTags.Count; i++)
            {
                if (String.Compare(this.FeedItemTags[i].Tag, tag, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
