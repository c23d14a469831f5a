#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.melridex.com/2007/11", ConfigurationName="IMainService")]
public interface IMainService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/IMainService/Execute", ReplyAction="http://www.melridex.com/2007/11/IMainService/ExecuteResponse")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerStringForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetUserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ObjectForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SimilarUsersForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerIntegerForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.InitForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UpdateUserFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkUserFeedItemForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.InitDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserSimilarityListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetPasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.VoteDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PeriodForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TopFeedsListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ChangeLogDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatisticsDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TagVotesPairDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatusDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedInfoDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PrivateProfileDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ClientVersionDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.TagsLanguagesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.RecommendedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ObjectDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedItemListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserFeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserFeedItemTagsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.LastVotedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ClientVersionForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.OpmlForm))]
    Melridex.Common.Response Execute(System.Guid sessionGuid, string methodName, Melridex.Common.BaseForm form);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.melridex.com/2007/11/IMainService/Execute", ReplyAction="http://www.melridex.com/2007/11/IMainService/ExecuteResponse")]
    System.IAsyncResult BeginExecute(System.Guid sessionGuid, string methodName, Melridex.Common.BaseForm form, System.AsyncCallback callback, object asyncState);
    
    Melridex.Common.Response EndExecute(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.melridex.com/2007/11", ConfigurationName="IMarkService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
public interface IMarkService {

    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/IMarkService/Execute", ReplyAction="http://www.melridex.com/2007/11/IMarkService/ExecuteResponse")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.OpmlForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatisticsDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PublisherUpdateDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CreateFeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.LightweightCategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ImportOpmlDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserSimilarityListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ChangeLogDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedInfoDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TagVotesPairDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.VoteDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PrivateProfileDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ClientVersionDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatusDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ObjectDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedItemListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserFeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.InitDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.LastVotedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetPasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SimilarUsersForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerIntegerForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SearchFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateCategoriesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkUserFeedItemForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ObjectForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UpdateUserFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ClientVersionForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetUserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.InitForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.RecommendedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PeriodForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerStringForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.TagsLanguagesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserFeedItemTagsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TopFeedsListDocument))]
    Melridex.Common.Response Execute(System.Guid sessionGuid, Melridex.Common.BaseForm form);

    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/IMarkService/MarkShareItemsAsReceived", ReplyAction="http://www.melridex.com/2007/11/IMarkService/MarkShareItemsAsReceivedRespons" +
        "e")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserFeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatisticsDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PublisherUpdateDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CreateFeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.LightweightCategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ImportOpmlDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserSimilarityListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ChangeLogDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedInfoDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TagVotesPairDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.VoteDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PrivateProfileDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ClientVersionDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatusDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ObjectDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedItemListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SharesReceivedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.LastVotedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetPasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SimilarUsersForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerIntegerForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.InitDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SearchFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateCategoriesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkUserFeedItemForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ObjectForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UpdateUserFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ClientVersionForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.OpmlForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetUserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.InitForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.RecommendedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PeriodForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerStringForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.TagsLanguagesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserFeedItemTagsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TopFeedsListDocument))]
    Melridex.Common.Response MarkShareItemsAsReceived(System.Guid sessionGuid, Melridex.Common.BaseForm form);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.melridex.com/2007/11", ConfigurationName="INotifyService", SessionMode=System.ServiceModel.SessionMode.Required, CallbackContract=typeof(INotifyServiceCallback))]
public interface INotifyService {

    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/Init")]
    void Init(System.Guid sessionGuid);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/Init")]
    System.IAsyncResult BeginInit(System.Guid sessionGuid, System.AsyncCallback callback, object asyncState);
    
    void EndInit(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/RequestAuthentication")]
    void RequestAuthentication(int userId, string personalMessage);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/RequestAuthentication")]
    System.IAsyncResult BeginRequestAuthentication(int userId, string personalMessage, System.AsyncCallback callback, object asyncState);
    
    void EndRequestAuthentication(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/GrantDenyAuthentication")]
    void GrantDenyAuthentication(int userId, bool grant);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/GrantDenyAuthentication")]
    System.IAsyncResult BeginGrantDenyAuthentication(int userId, bool grant, System.AsyncCallback callback, object asyncState);
    
    void EndGrantDenyAuthentication(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/ShareItems")]
    void ShareItems(int userId, System.Collections.Generic.List<int> shareUsers, System.Collections.Generic.List<int> shareFeeds, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> shareFeedItems);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/ShareItems")]
    System.IAsyncResult BeginShareItems(int userId, System.Collections.Generic.List<int> shareUsers, System.Collections.Generic.List<int> shareFeeds, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> shareFeedItems, System.AsyncCallback callback, object asyncState);
    
    void EndShareItems(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, Action="http://www.melridex.com/2007/11/INotifyService/Quit")]
    void Quit();
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/Quit")]
    System.IAsyncResult BeginQuit(System.AsyncCallback callback, object asyncState);
    
    void EndQuit(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface INotifyServiceCallback {
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutRequestingAuthentic" +
        "ation")]
    void NotifyAboutRequestingAuthentication(Melridex.Common.User.Friend friend, string personalMessage);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutRequestingAuthentic" +
        "ation")]
    System.IAsyncResult BeginNotifyAboutRequestingAuthentication(Melridex.Common.User.Friend friend, string personalMessage, System.AsyncCallback callback, object asyncState);
    
    void EndNotifyAboutRequestingAuthentication(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutGrantedDeniedAuthentication" +
        "")]
    void NotifyAboutGrantedDeniedAuthentication(int friendId, bool grant);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutGrantedDeniedAuthentication" +
        "")]
    System.IAsyncResult BeginNotifyAboutGrantedDeniedAuthentication(int friendId, bool grant, System.AsyncCallback callback, object asyncState);
    
    void EndNotifyAboutGrantedDeniedAuthentication(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutShareItems")]
    void NotifyAboutShareItems(System.Collections.Generic.List<Melridex.Common.Share.ShareItem> shareItems);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://www.melridex.com/2007/11/INotifyService/NotifyAboutShareItems")]
    System.IAsyncResult BeginNotifyAboutShareItems(System.Collections.Generic.List<Melridex.Common.Share.ShareItem> shareItems, System.AsyncCallback callback, object asyncState);
    
    void EndNotifyAboutShareItems(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.melridex.com/2007/11", ConfigurationName="IPublisher")]
public interface IPublisher {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/IPublisher/Execute", ReplyAction="http://www.melridex.com/2007/11/IPublisher/ExecuteResponse")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerStringForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UpdateUserFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.VoteDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TopFeedsListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ChangeLogDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatisticsDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.TagVotesPairDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.CategoryDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatusDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedInfoDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.PrivateProfileDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ClientVersionDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.InitDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserSimilarityListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.ObjectDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.FeedItemListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.UserFeedListDocument))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.RecommendedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkUserFeedItemForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.TagsLanguagesForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetPasswordForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.SimilarUsersForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.IntegerIntegerForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.GetUserForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ObjectForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.CreateFeedForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.PeriodForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.UserFeedItemTagsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.LastVotedFeedItemsForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.ClientVersionForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.OpmlForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.MarkForm))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Form.InitForm))]
    Melridex.Common.Response Execute(System.Guid sessionGuid, string methodName);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.melridex.com/2007/11/IPublisher/Execute", ReplyAction="http://www.melridex.com/2007/11/IPublisher/ExecuteResponse")]
    System.IAsyncResult BeginExecute(System.Guid sessionGuid, string methodName, System.AsyncCallback callback, object asyncState);
    
    Melridex.Common.Response EndExecute(System.IAsyncResult result);
}

namespace Melridex.ClientLib.Common {

    public delegate void NotifyDelegate(NotifyEventArgs notifyEventArgs);

    public delegate void BuzzDelegate(BuzzAvailableEventArgs buzzAvailableEventArgs);

    public delegate void UpdatesAvailableEventHandler(PublisherUpdatedEventArgs updatesAvailableEventArgs); 

    public delegate void UpdatesAvailableDelegate(FeedExplorerEventArgs feedExplorerEventArgs);

    public enum ResourceTextType {
        
        Common,
        
        Error,
        
        System,
        
        UI,
        
        UIFormTitle,
        
        Application = Common,
        
        COMMON_TEXT = Common,
        
        Content = Common,
        
        Information = Common,
        
        MSG_INF = Common,
        
        MessageOrNotification = Common,
        
        Name = Common,
        
        Other = Common,
        
        SingleLine = Common,
        
        Text = Common,
        
        Tooltip = Common,
        
        At_Message = Error,
        
        ErrorMessage = Error,
        
        Message = Error,
        
        At_Default = UI,
        
        BUTTON_TEXT = UI,
        
        Button = UI,
        
        Caption = UI,
        
        Client = UI,
        
        Control = UI,
        
        Controls = UI,
        
        Dialog = UI,
        
        Form = UI,
        
        GUI = UI,
        
        LABEL_TEXT = UI,
        
        Label = UI,
        
        Literal = UI,
        
        RTextOnly = UI,
        
        Static = UI,
        
        TEXT_WITH_PARAMS = UI,
        
        TabCaption = UI,
        
        TabPage = UI,
        
        Title = UI,
        
        At_Title = UIFormTitle,
        
        FORM_TITLE = UIFormTitle,
        
        WINDOW_TEXT = UIFormTitle,
        
        Window = UIFormTitle,
        
        WindowTitle = UIFormTitle,
    }

    public enum Status {
        
        Offline,
        
        Online,
        
        Busy,
        
        Occupied = Busy,
        
        StatusNotVisibleToOthers = Busy,
    }

    public enum GetUpdatesMode {
        
        VotesAndRatings,
        
        Tags,
        
        ShareItems,
        
        AuthRequests,
    }
}

#pragma warning restore 1591
