/*
 * Serializable form that carries a list of LightweightRequestFeed entries, one per feed to be
 * requested. It starts with an empty list when built without arguments.
 */
using System.Collections.Generic;
using Melridex.Common.Feeds;
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class OpmlForm : BaseForm
    {
        private List<LightweightRequestFeed> lightweightRequestFeeds = new List<LightweightRequestFeed>();

        [DataMember]
        public List<LightweightRequestFeed> LightweightRequestFeeds
        {
            get { return lightweightRequestFeeds; }
            set { lightweightRequestFeeds = value; }
        }

        #region Constructor
        /// <summary>
        /// Stores the caller's list reference, so later changes to that list show in the form.
        /// </summary>
        public OpmlForm(List<LightweightRequestFeed> lightweightRequestFeeds)
        {
            this.lightweightRequestFeeds = lightweightRequestFeeds;
        }

        public OpmlForm()
        {

        }
        #endregion
    }
}
