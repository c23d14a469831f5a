/*
 * Records one rating with its comment, publication time and user as public serialized fields. On
 * construction, published defaults to the current UTC time and user to a new User.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common.Feeds
{
    [DataContract]
    public sealed class RatingCommentUser
    {
        /// <summary>
        /// Starts at -1 when built with the parameterless constructor.
        /// </summary>
        [DataMember]
        public int rating = -1;
        [DataMember]
        public String comment = String.Empty;
        [DataMember]
        public DateTime published = DateTime.UtcNow;
        [DataMember]
        public User.User user = new User.User();
        public RatingCommentUser(int rating, String comment)
        {
            this.rating = rating;
            this.comment = comment;
        }
        /// <summary>
        /// Use this overload to keep an existing publication time instead of the construction time.
        /// </summary>
        public RatingCommentUser(int rating, String comment, DateTime published)
        {
            this.rating = rating;
            this.comment = comment;
            this.published = published;
        }
        public RatingCommentUser()
        {
        }
    }
}
