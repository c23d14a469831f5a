/*
 * Serializable description of a client release, with a list of ChangeItem entries under it. Both
 * classes only hold values. VersionInfo's fields start at a sentinel id or at empty, false or
 * current-date defaults, so an instance that was never filled in can still be read without null
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class VersionInfo
    {
        /// <summary>
        /// -1 means no description id has been assigned.
        /// </summary>
        private int versionDescriptionId = -1;

        [DataMember]
        public int VersionDescriptionId
        {
            get { return versionDescriptionId; }
            set { versionDescriptionId = value; }
        }

        /// <summary>
        /// The class does not enforce the format described on Version, so any string is accepted,
        /// including an empty one.
        /// </summary>
        private string version = string.Empty;

        /// <summary>
        /// Version of the app. Should be formatted X.Y
        /// </summary>
        [DataMember]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private bool requiredUpdate = false;

        [DataMember]
        public bool RequiredUpdate
        {
            get { return requiredUpdate; }
            set { requiredUpdate = value; }
        }

        private string shortDescription = string.Empty;

        [DataMember]
        public string ShortDescription
        {
            get { return shortDescription; }
            set { shortDescription = value; }
        }

        /// <summary>
        /// DateTime.Today gives today's local date at midnight with Kind Local. This differs from
        /// the UTC stamp that ShareItem uses.
        /// </summary>
        private DateTime publishedDate = DateTime.Today;

        [DataMember]
        public DateTime PublishedDate
        {
            get { return publishedDate; }
            set { publishedDate = value; }
        }

        private bool isBeta = false;

        [DataMember]
        public bool IsBeta
        {
            get { return isBeta; }
            set { isBeta = value; }
        }

        /// <summary>
        /// Starts as an empty list so change items can be added right after construction.
        /// </summary>
        private List<ChangeItem> listOfChanges = new List<ChangeItem>();

        [DataMember]
        public List<ChangeItem> ListOfChanges
        {
            get { return listOfChanges; }
            set { listOfChanges = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so readers get a string even when no location was set.
        /// </summary>
        private string fileLocation = string.Empty;

        [DataMember]
        public string FileLocation
        {
            get { return fileLocation; }
            set { fileLocation = value; }
        }
    }

    /// <summary>
    /// One entry in a release's change list, pairing a ChangeType with a text description.
    /// </summary>
    [DataContract]
    public class ChangeItem
    {
        public ChangeItem()
        {
        }

        public ChangeItem(ChangeType changeType, string description)
        {
            this.changeType = changeType;
            this.description = description;
        }

        /// <summary>
        /// An item built with the parameterless constructor counts as ChangeType.BugFix until
        /// changed, and its description starts empty.
        /// </summary>
        private ChangeType changeType = ChangeType.BugFix;

        [DataMember]
        public ChangeType ChangeType
        {
            get { return changeType; }
            set { changeType = value; }
        }

        private string description = string.Empty;

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
