/*
 * A session record that ties a private user profile to a client type, with a session GUID and a
 * last-updated time. Code outside the class can only create sessions through Create, which calls
 * the private constructor to draw a fresh GUID and stamp the time.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common.User;

namespace Melridex.Common
{
    [DataContract]
    public sealed class UserSession
    {
        private System.Guid sessionGuid = new Guid();

        private User.UserPrivateProfile userPrivateProfile = null;

        private DateTime updated = DateTime.MinValue;

        private ClientType clientType;

        [DataMember]
        public Guid SessionGuid
        {
            get { return sessionGuid; }
            set { sessionGuid = value; }
        }

        [DataMember]
        public UserPrivateProfile UserPrivateProfile
        {
            get { return userPrivateProfile; }
            set { userPrivateProfile = value; }
        }

        [DataMember]
        public DateTime Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        [DataMember]
        public ClientType ClientType
        {
            get { return clientType; }
            set { clientType = value; }
        }


        /// <summary>
        /// Private, so code outside the class must use Create; the DataContractSerializer builds
        /// instances without running any constructor.
        /// </summary>
        private UserSession(User.UserPrivateProfile userPrivateProfile, ClientType clientType)
        {
            this.userPrivateProfile = userPrivateProfile;

            this.sessionGuid = Guid.NewGuid();

            this.clientType = clientType;

            // Uses local time from DateTime.Now, not UTC, so anything comparing a time with
            // Updated must use the same clock.
            this.updated = DateTime.Now;
        }

        public static UserSession Create(User.UserPrivateProfile userPrivateProfile, ClientType clientType)
        {
            return new UserSession(userPrivateProfile, clientType);
        }

        public override string ToString()
        {
            // When the profile is null, the text ends at "userPrivateProfile: "; otherwise a space
            // and the profile's own text follow.
            string str = "SessionGuid: " + sessionGuid + ", clientType: " + clientType.ToString() + ", updated: " + updated.ToString() + ", userPrivateProfile: ";

            if (userPrivateProfile != null)
            {
                str += " " + userPrivateProfile.ToString();
            }

            return str;
        }
    }
}
