using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common.Document
{
    /// <summary>
    /// This document is a reply for a profile changing request. It consists user's
    /// private profile.
    /// </summary>
    [DataContract]
    public sealed class PrivateProfileDocument : BaseDocument
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public PrivateProfileDocument(UserPrivateProfile userPrivateProfile) : base()
        {
            // Stored by reference; a null profile is accepted and sent as null.
            this.userPrivateProfile = userPrivateProfile;
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public PrivateProfileDocument() : base()
        {
        }

        /// <summary>
        /// User's private profile.
        /// </summary>
        private UserPrivateProfile userPrivateProfile;

        /// <summary>
        /// User's private profile.
        /// </summary>
        [DataMember]
        public UserPrivateProfile UserPrivateProfile
        {
            // Null when the document was made with the parameterless constructor and never
            // assigned.
            get { return userPrivateProfile; }
            set { userPrivateProfile = value; }
        }
    }
}
