/*
 * Adds per-user state to a MelridexFeedItem: a read flag, a byte vote and the user's own tags.
 * TagExists searches the base tags and then these user tags. CompareTo orders items by date,
 * newest first, so a sorted list puts the latest items at the front.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// contains tags, votes, read property
    /// </summary>
    [Serializable()]
    [DataContract]
    public sealed class UserFeedItem : MelridexFeedItem, IComparable<UserFeedItem>
	{
        private bool read;
        private byte vote;
        /// <summary>
        /// Starts empty, so TagExists can loop over it without a null check unless a caller sets
        /// null.
        /// </summary>
        private List<string> userTags = new List<string>();

        public UserFeedItem()
        {

        }

        public UserFeedItem(FeedDotNet.Common.FeedItem feedItem) : base(feedItem)
        {

        }

        [DataMember]
        public bool Read
        {
            get { return read; }
            set { read = value; }
        }
        [DataMember]
        public byte Vote
        {
            get { return vote; }
            set { vote = value; }
        }
        [DataMember]
        public List<string> UserTags
        {
            set { userTags = value; }
            get { return userTags; }
        }

        /// <summary>
        /// Returns true as soon as the base class finds the tag. Otherwise it scans the user tags
        /// with a case-insensitive compare, so "News" matches a stored "news".
        /// </summary>
        public override bool TagExists(string tag)
        {
            if (base.TagExists(tag))
            {
                return true;
            }
            for (int i = 0; i < this.UserTags.Count; i++)
            {
                if (string.Compare(UserTags[i], tag, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each side takes its date from Updated, then Published, then DateTime.UtcNow if neither
        /// is set. An item with no dates therefore counts as "now" and sorts among the newest.
        /// </summary>
        public int CompareTo(UserFeedItem other)
        {
            DateTime thisDateTime = DateTime.UtcNow;
            if (Updated != null)
            {
                thisDateTime = (DateTime) Updated;
            } else if (Published != null)
            {
                thisDateTime = (DateTime) Published;
            }
            DateTime thatDateTime = DateTime.UtcNow;

            if (other.Updated != null)
            {
                thatDateTime = (DateTime)other.Updated;
            } else if (other.Published != null)
            {
                thatDateTime = (DateTime)other.Published;
            }

            // The comparison runs other-to-this, which reverses the natural order. An item updated
            // later gets a negative result and sorts before an earlier one.
            return thatDateTime.CompareTo(thisDateTime);
        }
    }
}
