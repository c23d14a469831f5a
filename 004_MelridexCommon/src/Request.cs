using System.Runtime.Serialization;

namespace Melridex.Common
{
	/// <summary>
	/// Transports the recieved data, that was sent from somebody by clicking
	/// a melridex URL.
	/// </summary>
    [DataContract]
    public sealed class Request
    {
        /// <summary>
        /// Null is allowed; ToString leaves the form out in that case.
        /// </summary>
        private BaseForm form;
        /// <summary>
        /// Each Request must be related to an user.
        /// </summary>
        private UserSession userSession;

        [DataMember]
        public BaseForm Form
        {
            get
            {
                return form;
            }
            set
            {
                form = value;
            }
        }

        [DataMember]
        public UserSession UserSession
        {
            get { return userSession; }
            set { userSession = value; }
        }

        /// <summary>
        /// The user session is always printed, and prints empty when it is null.
        /// </summary>
        public override string ToString()
        {
            string result = "UserSession: " + userSession;
            if (form != null)
            {
                result += ", form: " + form;
            }
            return result;
        }
    }
}
