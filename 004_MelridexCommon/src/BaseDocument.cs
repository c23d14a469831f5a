/*
 * Defines the abstract root for every response document the service returns. A member declared as
 * BaseDocument can then carry any listed subclass through data contract serialization.
 */
using System.Runtime.Serialization;
using Melridex.Common.Document;

namespace Melridex.Common
{
    /// <summary>
    /// DataContractSerializer accepts a derived type in place of BaseDocument only if that type
    /// appears in a KnownType attribute here. A document class left out of this list fails to
    /// serialize or deserialize when it is sent as its base.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CreateFeedDocument))]
    [KnownType(typeof(UserListDocument))]
    [KnownType(typeof(InitDocument))]
    [KnownType(typeof(CategoryDocument))]
    [KnownType(typeof(PublisherUpdateDocument))]
    [KnownType(typeof(LightweightCategoryDocument))]
    [KnownType(typeof(ImportOpmlDocument))]
    [KnownType(typeof(AddFriendDocument))]
    [KnownType(typeof(BetaInvitesInfoDocument))]
    [KnownType(typeof(ShareHistoryDocument))]
    [KnownType(typeof(ObjectDocument))]
    [KnownType(typeof(TopFeedsListDocument))]
    [KnownType(typeof(MarkStatusDocument))]
    [KnownType(typeof(FeedItemListDocument))]
    [KnownType(typeof(ClientVersionDocument))]
    [KnownType(typeof(StatisticsDocument))]
    [KnownType(typeof(UserDocument))]
    [KnownType(typeof(FeedDocument))]
    [KnownType(typeof(FeedListDocument))]
    [KnownType(typeof(StatusDocument))]
    [KnownType(typeof(ChangeLogDocument))]
    [KnownType(typeof(UserFeedListDocument))]
    [KnownType(typeof(FeedInfoDocument))]
    [KnownType(typeof(UserSimilarityListDocument))]
    [KnownType(typeof(TagVotesPairDocument))]
    [KnownType(typeof(VoteDocument))]
    [KnownType(typeof(PrivateProfileDocument))]
    public abstract class BaseDocument
    {
        /// <summary>
        /// Protected, so instances exist only as one of the concrete subclasses.
        /// </summary>
        protected BaseDocument()
        {
        }
    }
}
