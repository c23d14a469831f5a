/*
 * Carries a client's version string, a byte client type, a flag asking for beta builds and a
 * language code that defaults to "en". ToString flattens all four into one comma-separated line.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class ClientVersionForm : BaseForm
    {
        String clientVersion = String.Empty;
        /// <summary>
        /// Stored as a raw byte, so any value from 0 to 255 is accepted.
        /// </summary>
        byte clientType;
        bool lookForBetas;
        String languageCode = "en";

        [DataMember]
        public String ClientVersion
        {
            get { return clientVersion; }
            set { clientVersion = value; }
        }
        [DataMember]
        public byte ClientType
        {
            get { return clientType; }
            set { clientType = value; }
        }
        [DataMember]
        public bool LookForBetas
        {
            get { return lookForBetas; }
            set { lookForBetas = value; }
        }
        [DataMember]
        public String LanguageCode
        {
            get { return languageCode; }
            set { languageCode = value; }
        }
        /// <summary>
        /// Stores the arguments as given, so a null languageCode replaces the "en" default with
        /// null.
        /// </summary>
        public ClientVersionForm(String clientVersion, byte clientType, bool lookForBetas, String languageCode)
        {
            this.clientVersion = clientVersion;
            this.clientType = clientType;
            this.lookForBetas = lookForBetas;
            this.languageCode = languageCode;
        }
        public ClientVersionForm()
        {
        }
        /// <summary>
        /// Example: version "1.2", type 3, no betas and "de" give "clientVersion: 1.2, clientType:
        /// 3, lookForBetas: False, languageCode: de". A null string prints as empty.
        /// </summary>
        public override string ToString()
        {
            return "clientVersion: " + clientVersion + ", clientType: " + clientType +
                ", lookForBetas: " + lookForBetas + ", languageCode: " + languageCode;
        }
    }
}
