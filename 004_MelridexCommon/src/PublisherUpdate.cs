/*
 * Batches updates into five serialized lists: integer pairs in Ratings, string-to-integer pairs in
 * Votes, PublisherFeedTag records, AuthRequest entries and ShareItem entries. Each list starts
 * empty, so a new batch serializes empty collections rather than nulls unless a setter replaces
 * one with null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class PublisherUpdate
    {
        /// <summary>
        /// Both key and value are integers here; this class does not say what either one holds.
        /// </summary>
        List<KeyValuePair<int, int>> ratings = new List<KeyValuePair<int, int>>();
        /// <summary>
        /// Keys are strings here, unlike Ratings.
        /// </summary>
        List<KeyValuePair<string, int>> votes = new List<KeyValuePair<string, int>>();
        List<PublisherFeedTag> feedTags = new List<PublisherFeedTag>();
        List<AuthRequest> authRequests = new List<AuthRequest>();
        List<Melridex.Common.Share.ShareItem> shareItems = new List<Melridex.Common.Share.ShareItem>();

        [DataMember]
        public List<KeyValuePair<int, int>> Ratings
        {
            get { return ratings; }
            set { ratings = value; }
        }
        [DataMember]
        public List<KeyValuePair<string, int>> Votes
        {
            get { return votes; }
            set { votes = value; }
        }
        [DataMember]
        public List<PublisherFeedTag> FeedTags
        {
            get { return feedTags; }
            set { feedTags = value; }
        }
        [DataMember]
        public List<AuthRequest> AuthRequests
        {
            get { return authRequests; }
            set { authRequests = value; }
        }
        [DataMember]
        public List<Melridex.Common.Share.ShareItem> ShareItems
        {
            get { return shareItems; }
            set { shareItems = value; }
        }
    }
}
