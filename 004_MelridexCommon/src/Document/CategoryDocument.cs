/*
 * Wraps one MelridexCategory, with its nested categories and user feeds, as a serializable
 * response document.
 */
using System.Runtime.Serialization;
using Melridex.Common.Share;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class CategoryDocument : BaseDocument
    {
        public CategoryDocument(MelridexCategory category)
        {
            this.category = category;
        }

        /// <summary>
        /// Leaves Category null until it is assigned or filled in by deserialization.
        /// </summary>
        public CategoryDocument()
        {
        }

        private MelridexCategory category;

        [DataMember]
        public MelridexCategory Category
        {
            get { return category; }
            set { category = value; }
        }
    }
}
