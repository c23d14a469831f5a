/*
 * Carries a list of tag strings, which starts empty. The other constructor stores the caller's
 * list reference as given, so it may be null or shared with the caller.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class TagsLanguagesForm : BaseForm
    {
        List<string> tags = new List<string>();
        [DataMember]
        public List<string> Tags
        {
            get { return tags; }
            set { tags = value; }
        }
        public TagsLanguagesForm(List<string> tags)
        {
            this.tags = tags;
        }
        public TagsLanguagesForm()
        {
        }
    }
}
