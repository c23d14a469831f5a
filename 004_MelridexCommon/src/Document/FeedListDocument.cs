/*
 * Serializable document that carries a list of MelridexFeed objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class FeedListDocument : BaseDocument
    {
        /// <summary>
        /// Unlike some sibling documents, this list has no initializer, so it is null until it is
        /// set.
        /// </summary>
        private List<MelridexFeed> feedList;
        [DataMember]
        public List<MelridexFeed> FeedList
        {
            get { return feedList; }
            set { feedList = value; }
        }

        public FeedListDocument(List<MelridexFeed> feedList)
        {
            this.feedList = feedList;
        }

        public FeedListDocument()
        {

        }
    }
}
