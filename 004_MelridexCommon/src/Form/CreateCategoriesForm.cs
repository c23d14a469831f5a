/*
 * Carries one LightweightCategory held as the parent category, which stays null until it is set.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class CreateCategoriesForm : BaseForm
    {
        LightweightCategory parentLightweightCategory;

        [DataMember]
        public LightweightCategory ParentLightweightCategory
        {
            get { return parentLightweightCategory; }
            set { parentLightweightCategory = value; }
        }
    }
}
