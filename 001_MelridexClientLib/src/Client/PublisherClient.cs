using System.ServiceModel;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class PublisherClient : System.ServiceModel.ClientBase<IPublisher>, IPublisher {
    
    public PublisherClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public Melridex.Common.Response Execute(System.Guid sessionGuid, string methodName) {
        return base.Channel.Execute(sessionGuid, methodName);
    }
    
    public System.IAsyncResult BeginExecute(System.Guid sessionGuid, string methodName, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginExecute(sessionGuid, methodName, callback, asyncState);
    }
    
    public Melridex.Common.Response EndExecute(System.IAsyncResult result) {
        return base.Channel.EndExecute(result);
    }
}
