/*
 * Carries a list of ShareItem entries as a serializable response document. Each entry may be any
 * subtype that ShareItem declares as known.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Share;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class ShareHistoryDocument : BaseDocument
    {
        public ShareHistoryDocument(List<ShareItem> shareItems)
        {
            this.shareItems = shareItems;
        }

        /// <summary>
        /// Leaves ShareItems null, unlike the documents whose list fields start empty.
        /// </summary>
        public ShareHistoryDocument()
        {
        }

        private List<ShareItem> shareItems;

        [DataMember]
        public List<ShareItem> ShareItems
        {
            get { return shareItems; }
            set { shareItems = value; }
        }
    }
}
