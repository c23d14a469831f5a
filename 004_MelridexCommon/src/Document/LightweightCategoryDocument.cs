/*
 * Wraps a single LightweightCategory as a serializable response document. The wrapper only holds
 * the value and adds no behavior.
 */
using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class LightweightCategoryDocument : BaseDocument
    {
        public LightweightCategoryDocument(LightweightCategory lightweightCategory)
        {
            this.lightweightCategory = lightweightCategory;
        }

        /// <summary>
        /// Leaves LightweightCategory null until it is assigned or deserialized, so readers must
        /// allow for a missing value.
        /// </summary>
        public LightweightCategoryDocument()
        {
        }

        private LightweightCategory lightweightCategory;
    
        [DataMember]
        public LightweightCategory LightweightCategory
        {
            get { return lightweightCategory; }
            set { lightweightCategory = value; }
        }
    }
}
