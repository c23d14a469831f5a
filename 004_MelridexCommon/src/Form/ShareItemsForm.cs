/*
 * A form that lists whom to share with and what to share: recipient ids, user ids, feed ids, and
 * feed item entries, where each entry in ShareFeedItems pairs an int with a string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melridex.Common.Helpers;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class ShareItemsForm : BaseForm
    {
        // Fields
        private List<int> recipients = new List<int>();

        /// <summary>
        /// All four lists start empty so callers can Add directly. A DataContractSerializer does
        /// not run these initializers, so a list left out of the payload arrives as null.
        /// </summary>
        private List<int> shareUsers = new List<int>();

        private List<int> shareFeeds = new List<int>();

        private List<KeyValuePair<int, string>> shareFeedItems = new List<KeyValuePair<int, string>>();


        // Properties
        //----------------------------------------------------------------------
        [DataMember]
        public List<int> Recipients
        {
            get { return recipients; }
            set { recipients = value; }
        }

        [DataMember]
        public List<int> ShareUsers
        {
            get { return shareUsers; }
            set { shareUsers = value; }
        }

        [DataMember]
        public List<int> ShareFeeds
        {
            get { return shareFeeds; }
            set { shareFeeds = value; }
        }

        [DataMember]
        public List<KeyValuePair<int, string>> ShareFeedItems
        {
            get { return shareFeedItems; }
            set { shareFeedItems = value; }
        }


        public ShareItemsForm()
        {
        }
    }
}
