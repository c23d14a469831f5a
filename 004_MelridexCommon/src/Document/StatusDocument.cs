/*
 * Returns a single boolean outcome as a response document.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class StatusDocument : BaseDocument
    {
        public StatusDocument(bool status)
        {
            this.status = status;
        }

        /// <summary>
        /// Status defaults to false, so a document built this way reports false until set.
        /// </summary>
        public StatusDocument()
        {
        }

        private bool status;

        [DataMember]
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
