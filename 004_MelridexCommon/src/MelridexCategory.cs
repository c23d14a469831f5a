/*
 * Models a category tree in which each node holds child categories and the user feeds filed under
 * it. Its lookups walk the tree recursively to test for a feed address or to collect every feed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;
using System.Xml.Serialization;

namespace Melridex.Common
{
    /// <summary>
    /// Represents an option in clients that users can choose
    /// in order to make their feed items priority higher
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class MelridexCategory
    {
        public MelridexCategory()
        {
        }

        public MelridexCategory(string title)
        {
            this.title = title;
        }

        /// <summary>
        /// ID and ParentID default to 0. The class does not check that ParentID matches the
        /// category that actually contains this node.
        /// </summary>
        private int id;
        private int parentId;

        [DataMember]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public int ParentID
        {
            get { return parentId; }
            set { parentId = value; }
        }

        private string title = string.Empty;

        [DataMember]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private List<MelridexCategory> categories = new List<MelridexCategory>();

        [DataMember]
        public List<MelridexCategory> Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        private List<UserFeed> userFeeds = new List<UserFeed>();

        [DataMember]
        public List<UserFeed> UserFeeds
        {
            get { return userFeeds; }
            set { userFeeds = value; }
        }

        /// <summary>
        /// Compares feed addresses with ordinal, case-sensitive string equality and checks this
        /// category's own feeds first. Only when reverse is true does the search descend into the
        /// subcategories, passing true so the whole subtree is searched. With reverse false, feeds
        /// in child categories are ignored.
        /// </summary>
        public bool UserFeedExists(string feedUri, bool reverse)
        {
            foreach (UserFeed feed in userFeeds)
            {
                if (feed.XmlUri.Uri == feedUri)
                {
                    return true;
                }
            }

            if (reverse)
            {
                foreach (MelridexCategory category in categories)
                {
                    bool exists = category.UserFeedExists(feedUri, true);
                    if (exists)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects feeds depth first, adding each category's children before its own feeds. For a
        /// root holding feed A and a child holding feed B, the result is B, A. Duplicates are kept.
        /// </summary>
        public List<UserFeed> GetAllUserFeeds()
        {
            List<UserFeed> allFeeds = new List<UserFeed>();
            getAllUserFeeds(this, allFeeds);
            return allFeeds;
        }

        /// <summary>
        /// Works on the parentCategory argument, not on this instance, and appends into the one
        /// list passed down. The categories must form a tree, since a category reachable from
        /// itself would recurse without end.
        /// </summary>
        private void getAllUserFeeds(MelridexCategory parentCategory, List<UserFeed> allFeeds)
        {
            foreach (MelridexCategory category in parentCategory.Categories)
            {
                getAllUserFeeds(category, allFeeds);
            }

            allFeeds.AddRange(parentCategory.UserFeeds);
        }

        /// <summary>
        /// Uses the title as the text form, so an empty title gives an empty string.
        /// </summary>
        public override string ToString()
        {
            return this.title;
        }
    }
}
