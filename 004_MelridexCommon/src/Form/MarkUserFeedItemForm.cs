/*
 * A form that sets or clears the read flag of one user feed item, which is identified by its id.
 */
using System.Runtime.Serialization;
using Melridex.Common.Helpers;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class MarkUserFeedItemForm : BaseForm
    {
        // Fields
        private int userFeedItemId = -1;

        /// <summary>
        /// With the parameterless constructor the id stays at -1 and this flag stays false.
        /// </summary>
        private bool read = false;


        // Properties
        [DataMember]
        public int UserFeedItemId
        {
            get { return userFeedItemId; }
            set { userFeedItemId = value; }
        }

        [DataMember]
        public bool Read
        {
            get { return read; }
            set { read = value; }
        }


        // Constructors
        public MarkUserFeedItemForm(int userFeedItemId, bool read)
        {
            this.userFeedItemId = userFeedItemId;
            this.read = read;
        }

        public MarkUserFeedItemForm()
        {
        }


        /// <summary>
        /// Gives, for example, "userFeedItemId: 7, read:True", with no space after the second
        /// colon.
        /// </summary>
        public override string ToString()
        {
            return "userFeedItemId: " + userFeedItemId + ", read:" + read.ToString();
        }
    }
}
