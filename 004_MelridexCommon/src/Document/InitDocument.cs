/*
 * Combines several collections into one serializable document: categories, user feeds, read and
 * voted feed item keys, friends, and a base path for user pictures. Every list starts empty, so
 * readers see an empty list rather than null unless a setter or the constructor stores null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;
using Melridex.Common.User;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class InitDocument : BaseDocument
	{
        private string baseUserPicturePath = string.Empty;
        private List<MelridexCategory> categories = new List<MelridexCategory>();
        private List<UserFeed> userFeeds = new List<UserFeed>();
        /// <summary>
        /// Read and voted items are held as strings, not as feed item objects.
        /// </summary>
        private List<string> readUserFeedItems = new List<string>();
        private List<string> votedUserFeedItems = new List<string>();
        private List<Friend> friends = new List<Friend>();

        [DataMember]
        public string BaseUserPicturePath
        {
            set { baseUserPicturePath = value; }
            get { return baseUserPicturePath; }
        }
        [DataMember]
        public List<MelridexCategory> Categories
        {
            set
            {
                categories = value;
            }
            get 
            {
                return categories;
            }
        }
        [DataMember]
        public List<UserFeed> UserFeeds
        {
            set { userFeeds = value; }
            get { return userFeeds; }
        }
        [DataMember]
        public List<string> ReadUserFeedItems
        {
            set { readUserFeedItems = value; }
            get { return readUserFeedItems; }
        }
        [DataMember]
        public List<string> VotedUserFeedItems
        {
            set { votedUserFeedItems = value; }
            get { return votedUserFeedItems; }
        }

        [DataMember]
        public List<Friend> Friends
        {
            get { return friends; }
            set { friends = value; }
        }

        /// <summary>
        /// Sets only the categories; the other lists keep their empty defaults. The caller's list
        /// is stored by reference.
        /// </summary>
        public InitDocument(List<MelridexCategory> categories)
        {
            this.categories = categories;
        }

        public InitDocument()
        {

        }
	}
}
