/*
 * Serializable form that carries a hash URI string and a Period. Both start non-null: an empty
 * string and a new Period.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class RecommendedFeedItemsForm : BaseForm
    {
        private Period period = new Period();
        private string hashUri = string.Empty;

        [DataMember]
        public Period Period
        {
            get { return period; }
            set { period = value; }
        }
        [DataMember]
        public string HashUri
        {
            get { return hashUri; }
            set { hashUri = value; }
        }

        /// <summary>
        /// The period keeps its new Period() default.
        /// </summary>
        public RecommendedFeedItemsForm(string hashUri)
        {
            this.hashUri = hashUri;
        }

        public RecommendedFeedItemsForm(string hashUri, Period period)
        {
            this.hashUri = hashUri;
            this.period = period;
        }

        public RecommendedFeedItemsForm()
        {

        }

        /// <summary>
        /// The period is formatted through Period.ToString.
        /// </summary>
        public override string ToString()
        {
            return "period: " + period + ", hashUri: " + hashUri;
        }
    }
}
