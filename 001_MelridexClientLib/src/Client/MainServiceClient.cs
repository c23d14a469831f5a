using System.ServiceModel;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class MainServiceClient : System.ServiceModel.ClientBase<IMainService>, IMainService {
    
    public MainServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public Melridex.Common.Response Execute(System.Guid sessionGuid, string methodName, Melridex.Common.BaseForm form) {
        return base.Channel.Execute(sessionGuid, methodName, form);
    }
    
    public System.IAsyncResult BeginExecute(System.Guid sessionGuid, string methodName, Melridex.Common.BaseForm form, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginExecute(sessionGuid, methodName, form, callback, asyncState);
    }
    
    public Melridex.Common.Response EndExecute(System.IAsyncResult result) {
        return base.Channel.EndExecute(result);
    }
}
