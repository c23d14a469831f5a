/*
 * Request form carrying the current password as a byte array and the replacement as a string, for
 * a password change.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class PasswordForm : BaseForm
    {
        public PasswordForm()
        {
        }

        public PasswordForm(byte[] oldPassword, string newPassword)
        {
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
        }

        /// <summary>
        /// The form stores both values exactly as given and applies no encoding, comparison or
        /// validation of its own. Either value may be null after the parameterless constructor.
        /// </summary>
        private byte[] oldPassword;

        [DataMember]
        public byte[] OldPassword
        {
            get { return oldPassword; }
            set { oldPassword = value; }
        }

        private string newPassword;

        [DataMember]
        public string NewPassword
        {
            get { return newPassword; }
            set { newPassword = value; }
        }
    }
}
