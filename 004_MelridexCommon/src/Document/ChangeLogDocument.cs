/*
 * Wraps a list of VersionInfo entries in a serializable BaseDocument, so a whole change log
 * travels as one document.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class ChangeLogDocument : BaseDocument
    {
        private List<VersionInfo> changeLog = new List<VersionInfo>();

        /// <summary>
        /// Keeps the caller's list reference rather than a copy. Passing null replaces the default
        /// empty list with null.
        /// </summary>
        public ChangeLogDocument(List<VersionInfo> changeLog)
        {
            this.changeLog = changeLog;
        }

        [DataMember]
        public List<VersionInfo> ChangeLog
        {
            get { return changeLog; }
            set { changeLog = value; }
        }

        public ChangeLogDocument()
        {

        }
    }
}
