#pragma warning disable 1591

namespace DalvoZo.ReportHandWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteHandRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.HandEntry hand;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public DalvoZo.ReportHandWS.Credentials creds;
        
        public DeleteHandRequestBody() {
        }
        
        public DeleteHandRequestBody(DalvoZo.ReportHandWS.HandEntry hand, DalvoZo.ReportHandWS.Credentials creds) {
            this.hand = hand;
            this.creds = creds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteHandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteHandResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.DeleteHandResponseBody Body;
        
        public DeleteHandResponse() {
        }
        
        public DeleteHandResponse(DalvoZo.ReportHandWS.DeleteHandResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteHandResponseBody {
        
        public DeleteHandResponseBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SaveDeveloperCommentForHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveDeveloperCommentForHand", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequestBody Body;
        
        public SaveDeveloperCommentForHandRequest() {
        }
        
        public SaveDeveloperCommentForHandRequest(DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SaveDeveloperCommentForHandRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.DeveloperComments devComment;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public DalvoZo.ReportHandWS.Credentials creds;
        
        public SaveDeveloperCommentForHandRequestBody() {
        }
        
        public SaveDeveloperCommentForHandRequestBody(DalvoZo.ReportHandWS.DeveloperComments devComment, DalvoZo.ReportHandWS.Credentials creds) {
            this.devComment = devComment;
            this.creds = creds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SaveDeveloperCommentForHandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveDeveloperCommentForHandResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.SaveDeveloperCommentForHandResponseBody Body;
        
        public SaveDeveloperCommentForHandResponse() {
        }
        
        public SaveDeveloperCommentForHandResponse(DalvoZo.ReportHandWS.SaveDeveloperCommentForHandResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SaveDeveloperCommentForHandResponseBody {
        
        public SaveDeveloperCommentForHandResponseBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Login", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.LoginRequestBody Body;
        
        public LoginRequest() {
        }
        
        public LoginRequest(DalvoZo.ReportHandWS.LoginRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LoginRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        public LoginRequestBody() {
        }
        
        public LoginRequestBody(string username, string password) {
            this.username = username;
            this.password = password;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LoginResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.LoginResponseBody Body;
        
        public LoginResponse() {
        }
        
        public LoginResponse(DalvoZo.ReportHandWS.LoginResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LoginResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.Developer LoginResult;
        
        public LoginResponseBody() {
        }
        
        public LoginResponseBody(DalvoZo.ReportHandWS.Developer LoginResult) {
            this.LoginResult = LoginResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportHandServiceSoapClient : System.ServiceModel.ClientBase<DalvoZo.ReportHandWS.ReportHandServiceSoap>, DalvoZo.ReportHandWS.ReportHandServiceSoap {
        
        public ReportHandServiceSoapClient() {
        }
        
        public ReportHandServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportHandServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportHandServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportHandServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.ReportHandResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.ReportHand(DalvoZo.ReportHandWS.ReportHandRequest request) {
            return base.Channel.ReportHand(request);
        }
        
        public bool ReportHand(DalvoZo.ReportHandWS.HandEntry handEntry) {
            DalvoZo.ReportHandWS.ReportHandRequest inValue = new DalvoZo.ReportHandWS.ReportHandRequest();
            inValue.Body = new DalvoZo.ReportHandWS.ReportHandRequestBody();
            inValue.Body.handEntry = handEntry;
            DalvoZo.ReportHandWS.ReportHandResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).ReportHand(inValue);
            return retVal.Body.ReportHandResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.GetAllHandEntriesResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.GetAllHandEntries(DalvoZo.ReportHandWS.GetAllHandEntriesRequest request) {
            return base.Channel.GetAllHandEntries(request);
        }
        
        public DalvoZo.ReportHandWS.HandEntry[] GetAllHandEntries(DalvoZo.ReportHandWS.Credentials creds) {
            DalvoZo.ReportHandWS.GetAllHandEntriesRequest inValue = new DalvoZo.ReportHandWS.GetAllHandEntriesRequest();
            inValue.Body = new DalvoZo.ReportHandWS.GetAllHandEntriesRequestBody();
            inValue.Body.creds = creds;
            DalvoZo.ReportHandWS.GetAllHandEntriesResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).GetAllHandEntries(inValue);
            return retVal.Body.GetAllHandEntriesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.GetHandsResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.GetHands(DalvoZo.ReportHandWS.GetHandsRequest request) {
            return base.Channel.GetHands(request);
        }
        
        public DalvoZo.ReportHandWS.HandEntry[] GetHands(DalvoZo.ReportHandWS.QryParameter[] queryParams, DalvoZo.ReportHandWS.Credentials creds) {
            DalvoZo.ReportHandWS.GetHandsRequest inValue = new DalvoZo.ReportHandWS.GetHandsRequest();
            inValue.Body = new DalvoZo.ReportHandWS.GetHandsRequestBody();
            inValue.Body.queryParams = queryParams;
            inValue.Body.creds = creds;
            DalvoZo.ReportHandWS.GetHandsResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).GetHands(inValue);
            return retVal.Body.GetHandsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.UpdateHandResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.UpdateHand(DalvoZo.ReportHandWS.UpdateHandRequest request) {
            return base.Channel.UpdateHand(request);
        }
        
        public void UpdateHand(DalvoZo.ReportHandWS.HandEntry hand, DalvoZo.ReportHandWS.Credentials creds) {
            DalvoZo.ReportHandWS.UpdateHandRequest inValue = new DalvoZo.ReportHandWS.UpdateHandRequest();
            inValue.Body = new DalvoZo.ReportHandWS.UpdateHandRequestBody();
            inValue.Body.hand = hand;
            inValue.Body.creds = creds;
            DalvoZo.ReportHandWS.UpdateHandResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).UpdateHand(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.DeleteHandResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.DeleteHand(DalvoZo.ReportHandWS.DeleteHandRequest request) {
            return base.Channel.DeleteHand(request);
        }
        
        public void DeleteHand(DalvoZo.ReportHandWS.HandEntry hand, DalvoZo.ReportHandWS.Credentials creds) {
            DalvoZo.ReportHandWS.DeleteHandRequest inValue = new DalvoZo.ReportHandWS.DeleteHandRequest();
            inValue.Body = new DalvoZo.ReportHandWS.DeleteHandRequestBody();
            inValue.Body.hand = hand;
            inValue.Body.creds = creds;
            DalvoZo.ReportHandWS.DeleteHandResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).DeleteHand(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.SaveDeveloperCommentForHandResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.SaveDeveloperCommentForHand(DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequest request) {
            return base.Channel.SaveDeveloperCommentForHand(request);
        }
        
        public void SaveDeveloperCommentForHand(DalvoZo.ReportHandWS.DeveloperComments devComment, DalvoZo.ReportHandWS.Credentials creds) {
            DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequest inValue = new DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequest();
            inValue.Body = new DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequestBody();
            inValue.Body.devComment = devComment;
            inValue.Body.creds = creds;
            DalvoZo.ReportHandWS.SaveDeveloperCommentForHandResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).SaveDeveloperCommentForHand(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DalvoZo.ReportHandWS.LoginResponse DalvoZo.ReportHandWS.ReportHandServiceSoap.Login(DalvoZo.ReportHandWS.LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public DalvoZo.ReportHandWS.Developer Login(string username, string password) {
            DalvoZo.ReportHandWS.LoginRequest inValue = new DalvoZo.ReportHandWS.LoginRequest();
            inValue.Body = new DalvoZo.ReportHandWS.LoginRequestBody();
            inValue.Body.username = username;
            inValue.Body.password = password;
            DalvoZo.ReportHandWS.LoginResponse retVal = ((DalvoZo.ReportHandWS.ReportHandServiceSoap)(this)).Login(inValue);
            return retVal.Body.LoginResult;
        }
    }
}
#pragma warning restore 1591
