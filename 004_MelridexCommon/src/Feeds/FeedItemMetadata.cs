/*
 * Carries a serializable snapshot of one feed item's link, feed id, hash, global rating and tag
 * votes, either copied from a MelridexFeedItem or filled through its properties. It implements
 * IFeedItem so it can be passed wherever a feed item's hash and tags are needed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using Melridex.Common.Document;

namespace Melridex.Common.Feeds
{
	[DataContract]
	public sealed class FeedItemMetadata : IFeedItem
	{
		public FeedItemMetadata() { }

		public FeedItemMetadata(MelridexFeedItem feedItem)
		{
			// A null or empty WebUris list leaves feedUri null; otherwise only the first entry's
			// Uri is kept.
			if(feedItem.WebUris != null && feedItem.WebUris.Count > 0)
			{
				this.feedUri = feedItem.WebUris[0].Uri;
			}
			hashUri = feedItem.HashUri;
			feedId = feedItem.FeedId;
			globalRating = feedItem.GlobalRating;
			// The list reference is assigned, not copied, so both objects share the same list
			// instance.
			this.feedItemTags = feedItem.FeedItemTags;
		}

		// Эти атрибуты специально помечены как неотладочные!
		// Метаданные нельзя использовать для отладки.
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string feedUri;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int feedId = -1;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string hashUri = string.Empty;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int globalRating;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<TagVote> feedItemTags = new List<TagVote>();

		/// <summary>
		/// WebUri.
		/// </summary>
		[DataMember]
		public string FeedUri
		{
			get { return feedUri; }
			set { feedUri = value; }
		}

		/// <summary>
		/// FeedID.
		/// </summary>
		[DataMember]
		public int FeedID
		{
			get { return feedId; }
			set { feedId = value; }
		}

		/// <summary>
		/// HashUri.
		/// </summary>
		[DataMember]
		public string HashUri
		{
			get { return hashUri; }
			set { hashUri = value; }
		}

		/// <summary>
		/// GlobalRating.
		/// </summary>
		[DataMember]
		public int GlobalRating
		{
			get { return globalRating; }
			set { globalRating = value; }
		}

		/// <summary>
		/// List of TagVoutes.
		/// </summary>
		[DataMember]
		public List<TagVote> FeedItemTags
		{
			get { return feedItemTags; }
			set { feedItemTags = value; }
		}

		public override string ToString()
		{
			// The tag list is left out, and a null feedUri or hashUri prints as empty text, since
			// string.Concat treats null as empty.
			return string.Concat("feedUri: ", feedUri, ", feedId: ", feedId, ", hashUri:", hashUri, ", globalRating:", globalRating);
		}
	}
}
