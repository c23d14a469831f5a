/*
 * A form carrying a user's changes to one feed: category, privacy, rating, the user's own title,
 * description and comment, tags, and a ReadStoriesMode. Every member is a plain get and set data
 * member, and nothing is validated here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Helpers;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class UpdateUserFeedForm : BaseForm
    {
        // Fields
        private int feedId = -1;

        /// <summary>
        /// With the parameterless constructor, both ids and the rating start at -1 and the text
        /// fields start as empty strings.
        /// </summary>
        private int categoryId = -1;

        private bool keepPrivate = false;

        /// <summary>
        /// Rating is a decimal, so fractional values pass through unrounded.
        /// </summary>
        private decimal rating = -1;

        private string userTitle = string.Empty;

        private string userDescription = string.Empty;

        private string comment = string.Empty;

        /// <summary>
        /// Starts empty, but deserialization skips this initializer, so UserTags is null when the
        /// payload omits it.
        /// </summary>
        private List<string> userTags = new List<string>();

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until set.
        /// </summary>
        private ReadStoriesMode readStoriesMode;


        // Properties
        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }

        [DataMember]
        public int CategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
        }

        [DataMember]
        public bool KeepPrivate
        {
            get { return keepPrivate; }
            set { keepPrivate = value; }
        }

        [DataMember]
        public decimal Rating
        {
            get { return rating; }
            set { rating = value; }
        }

        [DataMember]
        public string UserTitle
        {
            get { return userTitle; }
            set { userTitle = value; }
        }

        [DataMember]
        public string UserDescription
        {
            get { return userDescription; }
            set { userDescription = value; }
        }

        [DataMember]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        [DataMember]
        public List<string> UserTags
        {
            get { return userTags; }
            set { userTags = value; }
        }

        [DataMember]
        public ReadStoriesMode ReadStoriesMode
        {
            get { return readStoriesMode; }
            set { readStoriesMode = value; }
        }


        // Constructors
        public UpdateUserFeedForm()
        {
        }


        /// <summary>
        /// Prints only the feed id, for example "UpdateUserFeedForm. feedId: 12".
        /// </summary>
        public override string ToString()
        {
            return "UpdateUserFeedForm. feedId: " + feedId;
        }
    }
}
