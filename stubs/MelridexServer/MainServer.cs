// Stands in for the Melridex web service: the main contract, Execute(session, methodName, form), answered by name.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Melridex.Common;
using Melridex.Common.Errors;
using Melridex.Common.Form;

namespace MelridexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class MainServer : IMainService
    {
        private static readonly Store store = Store.Instance;

        private static readonly List<string> withoutSession = new List<string>
        {
            MethodNames.USER_NicknameExists, MethodNames.USER_RegisterNewUser, MethodNames.USER_RetriveUserData, MethodNames.SYSTEM_GetLastClientVersionInfo
        };

        private static readonly Dictionary<string, Func<Store.Account, BaseForm, BaseDocument>> methods = new Dictionary<string, Func<Store.Account, BaseForm, BaseDocument>>
        {
            { MethodNames.ACCOUNT_INIT, (me, f) => store.InitAccount(me, (InitForm)f) },
            { MethodNames.USER_NicknameExists, (me, f) => store.NicknameExists((ObjectForm)f) },
            { MethodNames.USER_RegisterNewUser, (me, f) => store.RegisterNewUser((UserForm)f) },
            { MethodNames.USER_RetriveUserData, (me, f) => store.RetriveUserData((GetPasswordForm)f) },
            { MethodNames.USER_GetOwnProfile, (me, f) => store.GetOwnProfile(me) },
            { MethodNames.USER_SaveOwnProfile, (me, f) => store.SaveOwnProfile(me, (UserForm)f) },
            { MethodNames.USER_ChangePassword, (me, f) => store.ChangePassword(me, (PasswordForm)f) },
            { MethodNames.USER_GetNumberOfUsersOnline, (me, f) => store.NumberOfUsersOnline() },
            { MethodNames.USER_SearchUsers, (me, f) => store.SearchUsers(me, (UserSearchForm)f) },
            { MethodNames.USER_GetSomebodiesFriends, (me, f) => store.SomebodiesFriends((ObjectForm)f) },
            { MethodNames.CATEGORY_AddCategory, (me, f) => store.AddCategory(me, (IntegerStringForm)f) },
            { MethodNames.CATEGORY_RenameCategory, (me, f) => store.RenameCategory(me, (IntegerStringForm)f) },
            { MethodNames.CATEGORY_DeleteCategory, (me, f) => store.DeleteCategory(me, (ObjectForm)f) },
            { MethodNames.FEED_GetFeedInfoFromUri, (me, f) => store.FeedInfo((ObjectForm)f) },
            { MethodNames.FEED_GetExtendedFeedInfo, (me, f) => store.FeedInfo((ObjectForm)f) },
            { MethodNames.FEED_CreateFeed, (me, f) => store.CreateFeed(me, (CreateFeedForm)f) },
            { MethodNames.FEED_RemoveUserFeed, (me, f) => store.RemoveUserFeed(me, (ObjectForm)f) },
            { MethodNames.FEED_UpdateUserFeed, (me, f) => store.UpdateUserFeed(me, (UpdateUserFeedForm)f) },
            { MethodNames.FEED_OPML_CreateCategories, (me, f) => store.CreateCategories(me, (CreateCategoriesForm)f) },
            { MethodNames.FEED_OPML_Import, (me, f) => store.ImportOpml(me, (OpmlForm)f) },
            { MethodNames.FEED_SearchFeedItems, (me, f) => store.SearchFeedItems(me, (SearchFeedItemsForm)f) },
            { MethodNames.FEED_GetUserHistory, (me, f) => store.UserHistory(me, (PeriodForm)f) },
            { MethodNames.FEED_GetUserSubscriptions, (me, f) => store.UserSubscriptions(me, (ObjectForm)f) },
            { MethodNames.FEED_GetUsersWhoReadThisFeed, (me, f) => store.UsersWhoReadThisFeed(me, (ObjectForm)f) },
            { MethodNames.FEED_GetUsersWithSimilarInterests, (me, f) => store.UsersWithSimilarInterests(me, (SimilarUsersForm)f) },
            { MethodNames.FEED_GetFeedsUserMayBeInterestedIn, (me, f) => store.FeedsUserMayBeInterestedIn(me, (PeriodForm)f) },
            { MethodNames.FEED_GetRecommendedFeedItems, (me, f) => store.RecommendedFeedItems(me, (RecommendedFeedItemsForm)f) },
            { MethodNames.FEED_GetFeedsFromHotFeedTags, (me, f) => store.FeedsFromHotFeedTags((TagsLanguagesForm)f) },
            { MethodNames.TAG_SaveUserFeedItemTags, (me, f) => store.SaveUserFeedItemTags(me, (UserFeedItemTagsForm)f) },
            { MethodNames.FRIEND_AddFriend, (me, f) => store.AddFriend(me, (AddFriendForm)f) },
            { MethodNames.FRIEND_AcceptUserAuthentication, (me, f) => store.AcceptUserAuthentication(me, (ObjectForm)f) },
            { MethodNames.FRIEND_DenyUserAuthentication, (me, f) => store.DenyUserAuthentication(me, (ObjectForm)f) },
            { MethodNames.FRIEND_RemoveFriend, (me, f) => store.RemoveFriend(me, (ObjectForm)f) },
            { MethodNames.FRIEND_ShareItems, (me, f) => store.ShareItems(me, (ShareItemsForm)f) },
            { MethodNames.FRIEND_GetSharingHistory, (me, f) => store.SharingHistory(me, (ObjectForm)f) },
            { MethodNames.SYSTEM_GetStatistics, (me, f) => store.Statistics(me) },
            { MethodNames.SYSTEM_GetLastClientVersionInfo, (me, f) => store.LastClientVersionInfo((ClientVersionForm)f) },
            { MethodNames.BETA_GET_USER_INVITES_INFO, (me, f) => store.UserInvitesInfo(me) },
            { MethodNames.BETA_CREATE_INVITE_CODE, (me, f) => store.CreateInviteCode(me) },
        };

        public Response Execute(Guid sessionGuid, string methodName, BaseForm form)
        {
            Func<Store.Account, BaseForm, BaseDocument> method;
            if (methodName == null || !methods.TryGetValue(methodName, out method))
                return store.Call("MainService." + methodName, sessionGuid, false, me => { throw new Store.Refusal(ErrorString.SYSTEM_METHOD_NOT_FOUND); });
            return store.Call("MainService." + methodName, sessionGuid, !withoutSession.Contains(methodName), me => method(me, form));
        }

        public IAsyncResult BeginExecute(Guid sessionGuid, string methodName, BaseForm form, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public Response EndExecute(IAsyncResult result) { throw new NotSupportedException(); }
    }
}
