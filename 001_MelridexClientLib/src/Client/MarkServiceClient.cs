using System.ServiceModel;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class MarkServiceClient : System.ServiceModel.ClientBase<IMarkService>, IMarkService {
    
    public MarkServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public Melridex.Common.Response Execute(System.Guid sessionGuid, Melridex.Common.BaseForm form) {
        return base.Channel.Execute(sessionGuid, form);
    }
    
    public Melridex.Common.Response MarkShareItemsAsReceived(System.Guid sessionGuid, Melridex.Common.BaseForm form) {
        return base.Channel.MarkShareItemsAsReceived(sessionGuid, form);
    }
}
