using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    /// <summary>
    /// This message is a reply for Sequential Reading request.
    /// Contains the list of UserFeedItem that can be delivered to user.
    /// </summary>
    [DataContract]
    public sealed class UserFeedListDocument : BaseDocument
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public UserFeedListDocument(List<UserFeedItem> userFeedList)
            : base()
        {
            // The list is stored by reference, not copied, so later changes by the caller show up
            // in this document; null is accepted and serialized as null.
            this.userFeedList = userFeedList;
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public UserFeedListDocument()
            : base()
        {
        }

        /// <summary>
        /// Contains list of UserFeedItem.
        /// </summary>
        private List<UserFeedItem> userFeedList;
        /// <summary>
        /// Contains list of UserFeedItem.
        /// </summary>
        [DataMember]
        public List<UserFeedItem> UserFeedList
        {
            // Returns null when built with the parameterless constructor and never assigned, so
            // readers should check before iterating.
            get { return userFeedList; }
            set { userFeedList = value; }
        }
    }
}
