/*
 * Serializable form that carries a list of ShareItem objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Share;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class SharesReceivedForm : BaseForm
    {
        private List<ShareItem> shareItems = new List<ShareItem>();

        public SharesReceivedForm()
        {
        }

        /// <summary>
        /// Stores a Clone of each item rather than the caller's objects. The ShareItems setter, by
        /// contrast, stores whatever list it is given as is. A null argument throws when the loop
        /// starts.
        /// </summary>
        public SharesReceivedForm(List<ShareItem> shareItems)
        {
            foreach (ShareItem item in shareItems)
            {
                this.shareItems.Add((ShareItem) item.Clone());
            }
        }

        [DataMember]
        public List<ShareItem> ShareItems
        {
            get { return shareItems; }
            set { shareItems = value; }
        }
    }
}
