/*
 * Carries the list of lightweight feeds produced by an OPML import back to the caller as a
 * response document.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class ImportOpmlDocument : BaseDocument
    {
        /// <summary>
        /// Stores the caller's list by reference, so later changes to that list show through the
        /// document. A null argument replaces the empty default with null.
        /// </summary>
        public ImportOpmlDocument(List<LightweightResponseFeed> lightweightResponseFeeds)
        {
            this.lightweightResponseFeeds = lightweightResponseFeeds;
        }

        public ImportOpmlDocument()
        {
        }

        private List<LightweightResponseFeed> lightweightResponseFeeds = new List<LightweightResponseFeed>();

        [DataMember]
        public List<LightweightResponseFeed> LightweightResponseFeeds
        {
            get { return lightweightResponseFeeds; }
            set { lightweightResponseFeeds = value; }
        }
    }    
}
