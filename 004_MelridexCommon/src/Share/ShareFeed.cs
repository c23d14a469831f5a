/*
 * A share item that wraps a feed and its metadata; cloning keeps the metadata but drops the feed
 * object.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Share
{
    [Serializable]
    [DataContract]
    public sealed class ShareFeed : ShareItem, ICloneable
    {
        private MelridexFeed melridexFeed = null;

        private FeedMetadata feedMetadata = null;


        [DataMember]
        public MelridexFeed MelridexFeed
        {
            get { return melridexFeed; }
            set { melridexFeed = value; }
        }

        [DataMember]
        public FeedMetadata FeedMetadata
        {
            get { return feedMetadata; }
            set { feedMetadata = value; }
        }

        public ShareFeed()
        {
        }

        /// <summary>
        /// The cast needs ShareItem.Clone to return this runtime type. The copy's feed is cleared,
        /// so only the base data and the metadata remain.
        /// </summary>
        public override object Clone()
        {
            ShareFeed tmp = (ShareFeed)base.Clone();
            tmp.melridexFeed = null;
            return tmp;
        }
    }
}
