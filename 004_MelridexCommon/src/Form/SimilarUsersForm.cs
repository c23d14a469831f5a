/*
 * Carries one SimilarUsersViewMode value. The parameterless constructor leaves it at its type's
 * default, and the other takes it from the caller.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class SimilarUsersForm : BaseForm
    {
        SimilarUsersViewMode mode;

        [DataMember]
        public SimilarUsersViewMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public SimilarUsersForm()
        {
        }
        public SimilarUsersForm(SimilarUsersViewMode mode)
        {
            this.mode = mode;
        }
    }
}
