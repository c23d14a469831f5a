using System.Runtime.Serialization;

namespace Melridex.Common.Errors
{
    /// <summary>
    /// These enumirations are used for errors representation.
    /// Every error can belongs to one of these levels.
    /// </summary>
    [DataContract]
    public enum ErrorLevel
    {
        /// <summary>
        /// Errors that caused by the server system. These error cannot be corrected by user.
        /// Better - call the support team at least second time after the first time failure.
        /// </summary>
        [EnumMember]
        System,

        /// <summary>
        /// Errors that were caused by user.
        /// </summary>
        [EnumMember]
        User,

        /// <summary>
        /// Errors that were caused by using operations along wrong workflow scenario.
        /// </summary>
        [EnumMember]
        Workflow,

        /// <summary>
        /// Just something happens.
        /// </summary>
        [EnumMember]
        Unknown,

        Fatal = System,

        Critical = System,

        Error = System,

        ERROR = System,

        EXCEPTION = System
    }
}
