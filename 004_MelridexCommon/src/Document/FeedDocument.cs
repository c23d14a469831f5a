/*
 * Wraps one MelridexFeed for serialization; the parameterless constructor leaves Feed null until
 * it is set.
 */
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class FeedDocument : BaseDocument
    {
        MelridexFeed feed;

        [DataMember]
        public MelridexFeed Feed
        {
            get { return feed; }
            set { feed = value; }
        }
        /// <summary>
        /// Stores the feed reference without copying it, so later changes to that feed show through
        /// the document.
        /// </summary>
        public FeedDocument(MelridexFeed feed)
        {
            this.feed = feed;
        }
        public FeedDocument()
        {
        }
    }
}
