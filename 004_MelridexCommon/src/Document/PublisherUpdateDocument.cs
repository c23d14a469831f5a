/*
 * Wraps a PublisherUpdate as a serializable response document.
 */
using Melridex.Common.Feeds;
using System.Runtime.Serialization;


namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class PublisherUpdateDocument : BaseDocument
    {
        /// <summary>
        /// Starts as an empty PublisherUpdate, so a document built with the parameterless
        /// constructor holds a non-null value until something else is assigned.
        /// </summary>
        private PublisherUpdate publisherUpdate = new PublisherUpdate();

        [DataMember]
        public PublisherUpdate PublisherUpdate
        {
            get { return publisherUpdate; }
            set { publisherUpdate = value; }
        }

        public PublisherUpdateDocument()
        {
        }

        public PublisherUpdateDocument(PublisherUpdate votesAndRatings)
        {
            this.publisherUpdate = votesAndRatings;
        }
    }
}
