/*
 * Serializable document that carries a network endpoint (an address string and a port) together
 * with a ClientProtocol and a protocol Version. The fields start with an empty address, port 80
 * and a new Version, so an instance keeps those values until they are set.
 */
using System;
using System.Runtime.Serialization;
using Melridex.Common.Errors;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class AddFriendDocument : BaseDocument
    {
        private string ip = string.Empty;
        private int port = 80;
        private ClientProtocol clientProtocol;
        /// <summary>
        /// new Version() is 0.0, so an unset protocol version reads as 0.0 rather than null.
        /// </summary>
        private Version protocolVersion = new Version();

        /// <summary>
        /// Sets only the address. Port stays 80 and the protocol version stays 0.0.
        /// </summary>
        public AddFriendDocument(string ip)
        {
            this.ip = ip;
        }

        [DataMember]
        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        [DataMember]
        public int Port
        {
            get { return port; }
            set { port = value;  }
        }

        [DataMember]
        public ClientProtocol ClientProtocol
        {
            get { return clientProtocol; }
            set { clientProtocol = value; }
        }

        [DataMember]
        public Version ProtocolVersion
        {
            get { return protocolVersion; }
            set { protocolVersion = value; }
        }

        public AddFriendDocument()
        {

        }
            

    }
}
