/*
 * Holds the categories, user feeds, read item keys and user feed items as a data contract. Only
 * the DataMember properties are serialized. The lists start empty for a new instance, but
 * DataContractSerializer skips constructors and field initializers, so a member missing from the
 * data stays null after deserializing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common;
using Melridex.Common.Feeds;

namespace Melridex.ClientLib.Common
{
    /// <summary>
    /// KnownType lets UserFeedItem objects serialize wherever a member is declared with one of its
    /// base types.
    /// </summary>
    [DataContract]
    [KnownType(typeof(UserFeedItem))]
    public sealed class PersistState
    {
        private List<MelridexCategory> categories = new List<MelridexCategory>();
        private List<UserFeed> userFeeds = new List<UserFeed>();
        private List<string> readUserFeedItems = new List<string>();
        private List<UserFeedItem> userFeedItems = new List<UserFeedItem>();

        [DataMember]
        public List<MelridexCategory> Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        [DataMember]
        public List<UserFeed> UserFeeds
        {
            get { return userFeeds; }
            set { userFeeds = value; }
        }

        [DataMember]
        public List<string> ReadUserFeedItems
        {
            get { return readUserFeedItems; }
            set { readUserFeedItems = value; }
        }

        [DataMember]
        public List<UserFeedItem> UserFeedItems
        {
            get { return userFeedItems; }
            set { userFeedItems = value; }
        }
    }
}
