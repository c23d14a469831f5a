/*
 * Extends MelridexFeed with one user's settings for that feed: owner and category ids, privacy
 * flag, rating, custom title and description, comment, comment time, tags and read mode. The
 * setters for CategoryId, UserRating, UserTitle, UserDescription, Comment and UserTags raise
 * UserFeedChanged after storing the value. UserId, KeepPrivate, CommentTaken and ReadStoriesMode
 * change without raising it. Two FeedItemExists overloads scan the inherited Items for a match,
 * either by guid id or by first web address.
 */
using System;
using System.Collections.Generic;
using FeedDotNet.Common;
using System.Runtime.Serialization;
using System.Diagnostics;
using Melridex.Common;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// KnownType registers UserFeedItem, so the data-contract serializer accepts UserFeedItem
    /// instances inside this feed.
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(UserFeedItem))]
    public sealed class UserFeed : MelridexFeed
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int userId = -1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int categoryId = -1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool keepPrivate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int userRating;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string userTitle = String.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string userDescription = String.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string comment = String.Empty;
        /// <summary>
        /// Defaults to local time at construction, unlike RatingCommentUser, which defaults to UTC.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DateTime commentTaken = System.DateTime.Now;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<string> userTags = new List<string>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ReadStoriesMode readStoriesMode;

        /// <summary>
        /// Handlers receive the changed feed only; nothing says which property changed.
        /// </summary>
        public delegate void UserFeedEventHandler(UserFeed userFeed);
        public event UserFeedEventHandler UserFeedChanged;
        [DataMember]
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        [DataMember]
        public int CategoryId
        {
            get { return categoryId; }
            set
            {
                // Raises UserFeedChanged even when the new value equals the old one, since there
                // is no comparison first.
                categoryId = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public bool KeepPrivate
        {
            get { return keepPrivate; }
            set { keepPrivate = value; }
        }
        [DataMember]
        public int UserRating
        {
            get { return userRating; }
            set
            {
                userRating = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public String UserTitle
        {
            get { return userTitle; }
            set
            {
                userTitle = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public String UserDescription
        {
            get { return userDescription; }
            set
            {
                userDescription = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public String Comment
        {
            get { return comment; }
            set
            {
                comment = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public DateTime CommentTaken
        {
            get { return commentTaken; }
            set { commentTaken = value; }
        }
        [DataMember]
        public List<string> UserTags
        {
            get { return userTags; }
            set
            {
                // Only replacing the whole list raises the event; adding to or removing from the
                // list returned by the getter changes tags silently.
                userTags = value;
                onUserFeedEventChanged();
            }
        }
        [DataMember]
        public ReadStoriesMode ReadStoriesMode
        {
            get { return readStoriesMode; }
            set { readStoriesMode = value; }
        }
        public UserFeed()
        {
        }
        /// <summary>
        /// Passes the id to the base constructor; the user fields keep their initial values of -1
        /// ids, empty strings and an empty tag list.
        /// </summary>
        public UserFeed(int id)
            : base(id)
        {
        }
        public UserFeed(Feed feed)
            : base(feed)
        {
        }
        /// <summary>
        /// Scans Items linearly, returns true at the first item whose Guid.Id equals feedGuid.Id,
        /// and returns false when nothing matches or Items is empty. Every item must have a
        /// non-null Guid, because item.Guid.Id is read without a check.
        /// </summary>
        public bool FeedItemExists(FeedGuid feedGuid)
        {
            foreach (FeedItem item in this.Items)
            {
                if (item.Guid.Id == feedGuid.Id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Compares only the first entry of each item's WebUris with feedUri.Uri, and the Count
        /// check skips items that have no addresses before indexing. Example: an item whose WebUris
        /// are [a, b] matches a but not b.
        /// </summary>
        public bool FeedItemExists(FeedUri feedUri)
        {
            foreach (FeedItem item in this.Items)
            {
                if (item.WebUris.Count > 0 && item.WebUris[0].Uri == feedUri.Uri)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The null check is needed because invoking an event with no subscribers throws a
        /// NullReferenceException.
        /// </summary>
        void onUserFeedEventChanged()
        {
            if (UserFeedChanged != null)
            {
                UserFeedChanged(this);
            }
        }
    }
}
