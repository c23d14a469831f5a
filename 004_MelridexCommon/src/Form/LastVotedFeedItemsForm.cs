/*
 * Request form that names a user by nickname and gives a maximum count for a last-voted feed items
 * query.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class LastVotedFeedItemsForm : BaseForm
    {
        private string nickName = string.Empty;

        [DataMember]
        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        private int max;

        [DataMember]
        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        /// <summary>
        /// Formats both fields on one line. A null NickName appears as an empty string, because
        /// string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return "NickName: " + nickName + ", Max: " + max;
        }
    }
}
