/*
 * Holds a serialized total invite count and a map from string keys to boolean flags. The map
 * starts empty, so a new document serializes an empty collection rather than null until a setter
 * replaces it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class BetaInvitesInfoDocument : BaseDocument
    {
        int totalUserInvites;
        Dictionary<string, bool> existingUserInvites = new Dictionary<string, bool>();

        [DataMember]
        public int TotalUserInvites
        {
            get { return totalUserInvites; }
            set { totalUserInvites = value; }
        }
        [DataMember]
        public Dictionary<string, bool> ExistingUserInvites
        {
            get { return existingUserInvites; }
            set { existingUserInvites = value; }
        }
    }
}
