/*
 * Defines the abstract root for request forms that clients send to the service, matching
 * BaseDocument on the request side. One declared parameter type can then carry any listed form.
 */
using System.Runtime.Serialization;
using Melridex.Common.Form;

namespace Melridex.Common
{
    /// <summary>
    /// Each form subclass must be named in a KnownType attribute here. Otherwise
    /// DataContractSerializer rejects it when it arrives where a BaseForm is expected.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ShareItemsForm))]
    [KnownType(typeof(LastVotedFeedItemsForm))]
    [KnownType(typeof(GetPasswordForm))]
    [KnownType(typeof(MarkUserFeedItemForm))]
    [KnownType(typeof(IntegerIntegerForm))]
    [KnownType(typeof(SearchFeedItemsForm))]
    [KnownType(typeof(CreateCategoriesForm))]
    [KnownType(typeof(AddFriendForm))]
    [KnownType(typeof(GetFeedForm))]
    [KnownType(typeof(SharesReceivedForm))]
    [KnownType(typeof(UserSearchForm))]
    [KnownType(typeof(ClientVersionForm))]
    [KnownType(typeof(ObjectForm))]
    [KnownType(typeof(InitForm))]
    [KnownType(typeof(UserFeedItemTagsForm))]
    [KnownType(typeof(SimilarUsersForm))]
    [KnownType(typeof(OpmlForm))]
    [KnownType(typeof(CreateFeedForm))]
    [KnownType(typeof(GetUserForm))]
    [KnownType(typeof(MarkForm))]
    [KnownType(typeof(UserForm))]
    [KnownType(typeof(UpdateUserFeedForm))]
    [KnownType(typeof(RecommendedFeedItemsForm))]
    [KnownType(typeof(PeriodForm))]
    [KnownType(typeof(IntegerStringForm))]
    [KnownType(typeof(TagsLanguagesForm))]
    [KnownType(typeof(PasswordForm))]
    public abstract class BaseForm
    {
        /// <summary>
        /// Protected, so only concrete form subclasses can be created.
        /// </summary>
        protected BaseForm()
        {
        }
    }
}
