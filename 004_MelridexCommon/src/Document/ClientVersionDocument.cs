/*
 * Reports whether a client update is available, together with version info. Which constructor is
 * used decides the flag: passing a VersionInfo marks an update available, while the parameterless
 * form does not.
 */
using System.Runtime.Serialization;

namespace Melridex.Common.Document
{
    [DataContract]
    public sealed class ClientVersionDocument : BaseDocument
    {
        VersionInfo versionInfo = new VersionInfo();
        bool updateAvailable;

        [DataMember]
        public bool UpdateAvailable
        {
            get { return updateAvailable; }
            set { updateAvailable = value; }
        }
        [DataMember]
        public VersionInfo VersionInfo
        {
            get { return versionInfo; }
            set { versionInfo = value; }
        }

        /// <summary>
        /// Stores the given VersionInfo as passed, with no null check, and sets the update flag to
        /// true.
        /// </summary>
        public ClientVersionDocument(VersionInfo versionInfo)
        {
            this.versionInfo = versionInfo;
            this.updateAvailable = true;
        }
        /// <summary>
        /// Keeps the VersionInfo created by the field initializer and marks no update available.
        /// </summary>
        public ClientVersionDocument()
        {
            this.updateAvailable = false;
        }
    }
}
