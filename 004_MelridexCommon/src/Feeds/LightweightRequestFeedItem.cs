/*
 * Describes one feed item for serialization: feed id, title, description, web address, a
 * FeedDotNet guid, an optional update time and an enclosure. The backing fields are hidden from
 * debugger windows, so their values show only through the properties.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Melridex.Common.Feeds
{
    [DataContract]
    public sealed class LightweightRequestFeedItem
    {
        /// <summary>
        /// Starts at -1 rather than 0 until a feed id is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int feedId = -1;
        /// <summary>
        /// The text fields start as empty strings, so an item that was never filled in serializes
        /// no nulls for them unless a caller assigns null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string title = String.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string description = String.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string webUri = String.Empty;
        /// <summary>
        /// guid and enclosure have no initializer and start null, so code reading Guid or Enclosure
        /// must allow for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        FeedDotNet.Common.FeedGuid guid;
        /// <summary>
        /// Nullable, so a missing update time stays null instead of turning into DateTime.MinValue.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DateTime? updated;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        FeedDotNet.Common.Enclosure enclosure;

        [DataMember]
        public int FeedId
        {
            get { return feedId; }
            set { feedId = value; }
        }
        [DataMember]
        public String Title
        {
            get { return title; }
            set { title = value; }
        }
        [DataMember]
        public String Description
        {
            get { return description; }
            set { description = value; }
        }
        [DataMember]
        public String WebUri
        {
            get { return webUri; }
            set { webUri = value; }
        }
        [DataMember]
        public FeedDotNet.Common.FeedGuid Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        [DataMember]
        public DateTime? Updated
        {
            get { return updated; }
            set { updated = value; }
        }
        [DataMember]
        public FeedDotNet.Common.Enclosure Enclosure
        {
            get { return enclosure; }
            set { enclosure = value; }
        }
    }
}
