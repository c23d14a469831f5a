    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class NotifyServiceClient : System.ServiceModel.DuplexClientBase<INotifyService>, INotifyService {
        
        public NotifyServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public NotifyServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public NotifyServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public NotifyServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public NotifyServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public void Init(System.Guid sessionGuid) {
            base.Channel.Init(sessionGuid);
        }
        
        public System.IAsyncResult BeginInit(System.Guid sessionGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInit(sessionGuid, callback, asyncState);
        }
        
        public void EndInit(System.IAsyncResult result) {
            base.Channel.EndInit(result);
        }
        
        public void RequestAuthentication(int userId, string personalMessage) {
            base.Channel.RequestAuthentication(userId, personalMessage);
        }
        
        public System.IAsyncResult BeginRequestAuthentication(int userId, string personalMessage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestAuthentication(userId, personalMessage, callback, asyncState);
        }
        
        public void EndRequestAuthentication(System.IAsyncResult result) {
            base.Channel.EndRequestAuthentication(result);
        }
        
        public void GrantDenyAuthentication(int userId, bool grant) {
            base.Channel.GrantDenyAuthentication(userId, grant);
        }
        
        public System.IAsyncResult BeginGrantDenyAuthentication(int userId, bool grant, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGrantDenyAuthentication(userId, grant, callback, asyncState);
        }
        
        public void EndGrantDenyAuthentication(System.IAsyncResult result) {
            base.Channel.EndGrantDenyAuthentication(result);
        }
        
        public void ShareItems(int userId, System.Collections.Generic.List<int> shareUsers, System.Collections.Generic.List<int> shareFeeds, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> shareFeedItems) {
            base.Channel.ShareItems(userId, shareUsers, shareFeeds, shareFeedItems);
        }
        
        public System.IAsyncResult BeginShareItems(int userId, System.Collections.Generic.List<int> shareUsers, System.Collections.Generic.List<int> shareFeeds, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> shareFeedItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginShareItems(userId, shareUsers, shareFeeds, shareFeedItems, callback, asyncState);
        }
        
        public void EndShareItems(System.IAsyncResult result) {
            base.Channel.EndShareItems(result);
        }
        
        public void Quit() {
            base.Channel.Quit();
        }
        
        public System.IAsyncResult BeginQuit(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQuit(callback, asyncState);
        }
        
        public void EndQuit(System.IAsyncResult result) {
            base.Channel.EndQuit(result);
        }
    }
