/*
 * Serializable form that carries one feed URI string.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class GetFeedForm : BaseForm
    {
        private string feedUri;

        [DataMember]
        public string FeedUri
        {
            set { feedUri = value; }
            get { return feedUri; }
        }

        public GetFeedForm(string feedUri)
        {
            this.feedUri = feedUri;
        }

        public GetFeedForm()
        {
        }

    }
}
