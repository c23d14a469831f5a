/*
 * A share item that wraps one feed item and its metadata, with a readable ToString and a Clone
 * that drops the item.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Share
{
    [DataContract]
    public sealed class ShareFeedItem : ShareItem, ICloneable
    {
        // Fields
        private MelridexFeedItem melridexFeedItem = null;

        private FeedItemMetadata feedItemMetadata = null;


        // Properties
        //----------------------------------------------------------------------
        [DataMember]
        public MelridexFeedItem MelridexFeedItem
        {
            get { return melridexFeedItem; }
            set { melridexFeedItem = value; }
        }

        [DataMember]
        public FeedItemMetadata FeedItemMetadata
        {
            get { return feedItemMetadata; }
            set { feedItemMetadata = value; }
        }


        public ShareFeedItem()
        {
        }

        /// <summary>
        /// The output is the base text, then the item, then the metadata, each separated by "; "
        /// and ending in "; ". A missing part prints as "melridexFeedItem is null" or
        /// "feedItemMetadata is null".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (melridexFeedItem != null)
            {
                sb.Append(melridexFeedItem.ToString());
            }
            else
            {
                sb.Append("melridexFeedItem is null");
            }

            sb.Append("; ");

            if (feedItemMetadata != null)
            {
                sb.Append(feedItemMetadata.ToString());
            }
            else
            {
                sb.Append("feedItemMetadata is null");
            }

            sb.Append("; ");

            return base.ToString() + "; " + sb.ToString();
        }

        /// <summary>
        /// As in ShareFeed.Clone, the cast relies on ShareItem.Clone returning a ShareFeedItem. The
        /// copy keeps the metadata reference but not the feed item.
        /// </summary>
        public override object Clone()
        {
            ShareFeedItem tmp = (ShareFeedItem)base.Clone();
            tmp.melridexFeedItem = null;
            return tmp;
        }
    }
}
