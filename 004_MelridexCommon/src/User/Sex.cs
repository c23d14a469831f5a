using System.Runtime.Serialization;
using Melridex.Common.Feeds;

namespace Melridex.Common.User
{
    /// <summary>
    /// Sex property values.
    /// </summary>
    [DataContract]
    public enum Sex
    {
        /// <summary>
        /// A user did not specify his/her sex explicitly.
        /// </summary>
        [EnumMember]
        Undefined,

        /// <summary>
        /// Male user.
        /// </summary>
        [EnumMember]
        Male,

        /// <summary>
        /// Female user.
        /// </summary>
        [EnumMember]
        Female,

        NotSpecified = Undefined
    }
}
