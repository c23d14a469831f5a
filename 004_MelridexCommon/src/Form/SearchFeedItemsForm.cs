/*
 * Request form for a text search over feed items, limited to a Period and optionally including
 * items already read.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class SearchFeedItemsForm : BaseForm
    {
        /// <summary>
        /// Defaults to false, so callers must set it explicitly to ask for read items as well.
        /// </summary>
        private bool getReadItemsAsWell = false;

        [DataMember]
        public bool GetReadItemsAsWell
        {
            get { return getReadItemsAsWell; }
            set { getReadItemsAsWell = value; }
        }

        /// <summary>
        /// A fresh Period is created per form, so forms built in code never share or lack one.
        /// </summary>
        private Period period = new Period();

        /// <summary>
        /// Определя периода, в който ще бъдат актуални търсените новини
        /// </summary>
        [DataMember]
        public Period Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so a form sent without setting it still carries a string.
        /// </summary>
        private string searchText = string.Empty;

        [DataMember]
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }
    }
}
