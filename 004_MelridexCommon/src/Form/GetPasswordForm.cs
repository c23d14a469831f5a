/*
 * Serializable form with the details used to recover a password: private email, nickname, security
 * question number and answer.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class GetPasswordForm : BaseForm
    {
        private string emailPrivate;
        private string nickName;
        /// <summary>
        /// Has the same byte type as the keys in SecurityQuestion, which run from 1 to 7. The
        /// default 0 is not one of those keys.
        /// </summary>
        private byte secureQuestion;
        private string secureAnswer;

        [DataMember]
        public byte SecureQuestion
        {
            get { return secureQuestion; }
            set { secureQuestion = value; }
        }
        [DataMember]
        public string EmailPrivate
        {
            get { return emailPrivate; }
            set { emailPrivate = value; }
        }
        [DataMember]
        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }
        [DataMember]
        public string SecureAnswer
        {
            get { return secureAnswer; }
            set { secureAnswer = value; }
        }
    }
}
