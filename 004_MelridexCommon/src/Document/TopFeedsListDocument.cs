/*
 * Carries an ordered list of feeds, each paired with an integer key, as a serializable response
 * document.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class TopFeedsListDocument : BaseDocument
    {
        public TopFeedsListDocument(List<KeyValuePair<int, MelridexFeed>> feedList)
        {
            this.feedList = feedList;
        }

        public TopFeedsListDocument()
        {
        }

        /// <summary>
        /// A list of pairs, unlike a dictionary, keeps the order in which the caller built it and
        /// allows repeated keys.
        /// </summary>
        private List<KeyValuePair<int, MelridexFeed>> feedList;

        [DataMember]
        public List<KeyValuePair<int, MelridexFeed>> FeedList
        {
            get { return feedList; }
            set { feedList = value; }
        }
    }
}
