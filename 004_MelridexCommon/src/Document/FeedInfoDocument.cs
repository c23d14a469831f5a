/*
 * Serializable document that carries a single ExtendedFeedInfo.
 */
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class FeedInfoDocument : BaseDocument
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private ExtendedFeedInfo feedInfo;
        [DataMember]
        public ExtendedFeedInfo FeedInfo
        {
            get { return feedInfo; }
            set { feedInfo = value; }
        }

        public FeedInfoDocument(ExtendedFeedInfo feedInfo)
        {
            this.feedInfo = feedInfo;
        }

        public FeedInfoDocument()
        {

        }
    }
}
