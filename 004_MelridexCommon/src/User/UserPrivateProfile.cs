/*
 * Extends User with private account data: a private email, a security question number and answer,
 * a flag for keeping feeds private, a list of languages and a last installation location Guid.
 * Every member except that Guid is a DataMember, so the Guid does not travel with the serialized
 * profile.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Melridex.Common.User
{
    /// <summary>
    /// Contains sensitive user information
    /// </summary>
    [DataContract]
    public sealed class UserPrivateProfile : User
    {

        private string secureAnswer = string.Empty;

        private string emailPrivate = string.Empty;

        /// <summary>
        /// Has the same byte type as the SecurityQuestion keys, which run from 1 to 7. The default
        /// 0 is not one of them.
        /// </summary>
        private byte secureQuestion;

        private bool keepMyFeedsPrivate;

        /// <summary>
        /// Starts empty, so it is not null unless a caller sets it to null.
        /// </summary>
        private List<string> languages = new List<string>();

       private Guid lastInstallationLocation = Guid.Empty;

        [DataMember]
        public string EmailPrivate
        {
            get { return emailPrivate; }
            set { emailPrivate = value; }
        }
        [DataMember]
        public byte SecureQuestion
        {
            get { return secureQuestion; }
            set { secureQuestion = value; }
        }
        [DataMember]
        public string SecureAnswer
        {
            get { return secureAnswer; }
            set { secureAnswer = value; }
        }
        [DataMember]
        public bool KeepMyFeedsPrivate
        {
            get { return keepMyFeedsPrivate; }
            set { keepMyFeedsPrivate = value; }
        }

        [DataMember]
        public List<string> Languages
        {
            get { 
                return languages; }
            set { languages = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so data contract serialization skips it and a deserialized
        /// profile holds Guid.Empty here.
        /// </summary>
        public Guid LastInstallationLocation
        {
            get { return lastInstallationLocation; }
            set { lastInstallationLocation = value; }
        }

		public UserPrivateProfile()
        {

        }

        /// <summary>
        /// Passes id to the base constructor and then assigns ID again, so ID equals id once
        /// construction finishes.
        /// </summary>
        public UserPrivateProfile(int id) : base (id) 
        {
            this.ID = id;
        }
    }
}
