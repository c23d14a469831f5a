/*
 * A data contract form with no members of its own beyond BaseForm.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class GetUserForm : BaseForm
    {
    }
}
