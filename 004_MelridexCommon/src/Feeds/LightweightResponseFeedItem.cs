using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Melridex.Common.Feeds
{
	/// <summary>
	/// For simple generating of responses for ActionServer.
	/// </summary>
	[DataContract]
	public sealed class LightweightResponseFeedItem : IFeedItem
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public LightweightResponseFeedItem(){}

		/// <summary>
		/// Starts as an empty string and an empty list, so a fresh item never returns null for
		/// these until a setter assigns null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string hashUri = string.Empty;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<TagVote> feedItemTags = new List<TagVote>();
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte vote;


		#region IFeedItem Members

		/// <summary>
		/// List of TagVout.
		/// </summary>
		[DataMember]
		public List<TagVote> FeedItemTags 
		{
			get { return feedItemTags; }
			set { feedItemTags = value; }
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

		#endregion

		/// <summary>
		/// Vote.
		/// </summary>
		[DataMember]
		public byte Vote
		{
			// Not part of IFeedItem, so code holding the interface cannot reach it.
			get { return vote; }
			set { vote = value; }
		}
	}
}
