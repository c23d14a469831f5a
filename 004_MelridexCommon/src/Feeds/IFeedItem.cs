using System.Collections.Generic;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// Interface for Metadata and FeedItem implementations.
    /// </summary>
    public interface IFeedItem
    {
        /// <summary>
        /// HashUri for feed item.
        /// </summary>
        string HashUri { get; }

        /// <summary>
        /// List of TagVoutes for FeedItem.
        /// </summary>
        List<TagVote> FeedItemTags { get; set; }
    }
}
