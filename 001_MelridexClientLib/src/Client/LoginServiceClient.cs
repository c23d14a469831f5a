using System.ServiceModel;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class LoginServiceClient : System.ServiceModel.ClientBase<ILoginService>, ILoginService, System.IDisposable {
    
    private readonly object padlock = new object();
    
    private int callsInFlight;
    
    private bool disposeRequested;
    
    public LoginServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public Melridex.Common.Response Login(string nickName, byte[] password, System.Guid installationGuid, byte clientType, string clientVersion) {
        return base.Channel.Login(nickName, password, installationGuid, clientType, clientVersion);
    }
    
    public System.IAsyncResult BeginLogin(string nickName, byte[] password, System.Guid installationGuid, byte clientType, string clientVersion, System.AsyncCallback callback, object asyncState) {
        System.AsyncCallback closingCallback = this.callStarted(callback);
        try {
            return base.Channel.BeginLogin(nickName, password, installationGuid, clientType, clientVersion, closingCallback, asyncState);
        }
        catch {
            this.callCompleted();
            throw;
        }
    }
    
    public Melridex.Common.Response EndLogin(System.IAsyncResult result) {
        return base.Channel.EndLogin(result);
    }
    
    public void Logout(System.Guid sessionGuid) {
        base.Channel.Logout(sessionGuid);
    }
    
    public System.IAsyncResult BeginLogout(System.Guid sessionGuid, System.AsyncCallback callback, object asyncState) {
        System.AsyncCallback closingCallback = this.callStarted(callback);
        try {
            return base.Channel.BeginLogout(sessionGuid, closingCallback, asyncState);
        }
        catch {
            this.callCompleted();
            throw;
        }
    }
    
    public void EndLogout(System.IAsyncResult result) {
        base.Channel.EndLogout(result);
    }
    
    public void Ping(System.Guid sessionGuid) {
        base.Channel.Ping(sessionGuid);
    }
    
    /// <summary>
    /// Closes the channel once no asynchronous call is in flight: a call begun before Dispose keeps
    /// the channel open until its callback has returned, so the callback can still read State and
    /// call EndLogin.
    /// </summary>
    public void Dispose() {
        bool close;
        lock (this.padlock) {
            this.disposeRequested = true;
            close = this.callsInFlight == 0;
        }
        if (close) {
            this.closeChannel();
        }
    }
    
    private System.AsyncCallback callStarted(System.AsyncCallback callback) {
        lock (this.padlock) {
            this.callsInFlight++;
        }
        return delegate(System.IAsyncResult result) {
            try {
                if (callback != null) {
                    callback(result);
                }
            }
            finally {
                this.callCompleted();
            }
        };
    }
    
    private void callCompleted() {
        bool close;
        lock (this.padlock) {
            this.callsInFlight--;
            close = this.disposeRequested && this.callsInFlight == 0;
        }
        if (close) {
            this.closeChannel();
        }
    }
    
    private void closeChannel() {
        try {
            base.Close();
        }
        catch (System.ServiceModel.CommunicationException) {
            base.Abort();
        }
        catch (System.TimeoutException) {
            base.Abort();
        }
    }
}
