/*
 * Serializable request describing one feed to subscribe to. It holds a category id, a user-chosen
 * title and description, the feed's XML URI and a privacy flag. CreateFromFeed builds an instance
 * from a FeedDotNet feed.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Melridex.Common.Feeds
{
    [DataContract]
    public sealed class LightweightRequestFeed
    {

        /// <summary>
        /// A category id of 0 is what an instance carries if it is never set.
        /// </summary>
        private int categoryId;
        private string userTitle = string.Empty;
        private string userDescription = string.Empty;
        /// <summary>
        /// Unlike the title and description, the URI has no initializer and is null until it is
        /// set.
        /// </summary>
        private string xmlUri;
        private bool keepPrivate;

        [DataMember]
        public int CategoryId
        {
            get { return categoryId; }
            set { categoryId = value; }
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
        public string XmlUri
        {
            get { return xmlUri; }
            set { xmlUri = value; }
        }
        [DataMember]
        public bool KeepPrivate
        {
            get { return keepPrivate; }
            set { keepPrivate = value; }
        }

        /// <summary>
        /// Copies only the feed's XmlUri.Uri. The category stays 0, the title and description stay
        /// empty, and KeepPrivate stays false. A null feed throws NullReferenceException.
        /// </summary>
        public static LightweightRequestFeed CreateFromFeed(FeedDotNet.Common.Feed feed)
        {
            LightweightRequestFeed result = new LightweightRequestFeed();
            result.XmlUri = feed.XmlUri.Uri;
            return result;
        }
    }

   
}
