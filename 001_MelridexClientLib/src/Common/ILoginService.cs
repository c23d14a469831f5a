#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.melridex.com/2007/11", ConfigurationName="ILoginService")]
public interface ILoginService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/ILoginService/Login", ReplyAction="http://www.melridex.com/2007/11/ILoginService/LoginResponse")]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melridex.Common.Document.StatusDocument))]
    Melridex.Common.Response Login(string nickName, byte[] password, System.Guid installationGuid, byte clientType, string clientVersion);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.melridex.com/2007/11/ILoginService/Login", ReplyAction="http://www.melridex.com/2007/11/ILoginService/LoginResponse")]
    System.IAsyncResult BeginLogin(string nickName, byte[] password, System.Guid installationGuid, byte clientType, string clientVersion, System.AsyncCallback callback, object asyncState);
    
    Melridex.Common.Response EndLogin(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/ILoginService/Logout", ReplyAction="http://www.melridex.com/2007/11/ILoginService/LogoutResponse")]
    void Logout(System.Guid sessionGuid);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.melridex.com/2007/11/ILoginService/Logout", ReplyAction="http://www.melridex.com/2007/11/ILoginService/LogoutResponse")]
    System.IAsyncResult BeginLogout(System.Guid sessionGuid, System.AsyncCallback callback, object asyncState);
    
    void EndLogout(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.melridex.com/2007/11/ILoginService/Ping", ReplyAction="http://www.melridex.com/2007/11/ILoginService/PingResponse")]
    void Ping(System.Guid sessionGuid);
}

#pragma warning restore 1591
