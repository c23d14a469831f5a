using System.Collections.Generic;

namespace Melridex.Common.Feeds
{
    /// <summary>
    /// Interface for Metadata and Feed implementations.
    /// </summary>
    public interface IFeed
    {
        /// <summary>
        /// List of TagVoutes for the feed.
        /// </summary>
        List<TagVote> FeedTags { get; set; }

        /// <summary>
        /// FeedId.
        /// </summary>
        int FeedID { get; set; }
    }
}
