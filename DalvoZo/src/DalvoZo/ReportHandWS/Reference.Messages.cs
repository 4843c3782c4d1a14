#pragma warning disable 1591

namespace DalvoZo.ReportHandWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReportHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReportHand", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.ReportHandRequestBody Body;
        
        public ReportHandRequest() {
        }
        
        public ReportHandRequest(DalvoZo.ReportHandWS.ReportHandRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReportHandRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.HandEntry handEntry;
        
        public ReportHandRequestBody() {
        }
        
        public ReportHandRequestBody(DalvoZo.ReportHandWS.HandEntry handEntry) {
            this.handEntry = handEntry;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReportHandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReportHandResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.ReportHandResponseBody Body;
        
        public ReportHandResponse() {
        }
        
        public ReportHandResponse(DalvoZo.ReportHandWS.ReportHandResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReportHandResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ReportHandResult;
        
        public ReportHandResponseBody() {
        }
        
        public ReportHandResponseBody(bool ReportHandResult) {
            this.ReportHandResult = ReportHandResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllHandEntriesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllHandEntries", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.GetAllHandEntriesRequestBody Body;
        
        public GetAllHandEntriesRequest() {
        }
        
        public GetAllHandEntriesRequest(DalvoZo.ReportHandWS.GetAllHandEntriesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllHandEntriesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.Credentials creds;
        
        public GetAllHandEntriesRequestBody() {
        }
        
        public GetAllHandEntriesRequestBody(DalvoZo.ReportHandWS.Credentials creds) {
            this.creds = creds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllHandEntriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAllHandEntriesResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.GetAllHandEntriesResponseBody Body;
        
        public GetAllHandEntriesResponse() {
        }
        
        public GetAllHandEntriesResponse(DalvoZo.ReportHandWS.GetAllHandEntriesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAllHandEntriesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.HandEntry[] GetAllHandEntriesResult;
        
        public GetAllHandEntriesResponseBody() {
        }
        
        public GetAllHandEntriesResponseBody(DalvoZo.ReportHandWS.HandEntry[] GetAllHandEntriesResult) {
            this.GetAllHandEntriesResult = GetAllHandEntriesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetHandsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetHands", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.GetHandsRequestBody Body;
        
        public GetHandsRequest() {
        }
        
        public GetHandsRequest(DalvoZo.ReportHandWS.GetHandsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetHandsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.QryParameter[] queryParams;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public DalvoZo.ReportHandWS.Credentials creds;
        
        public GetHandsRequestBody() {
        }
        
        public GetHandsRequestBody(DalvoZo.ReportHandWS.QryParameter[] queryParams, DalvoZo.ReportHandWS.Credentials creds) {
            this.queryParams = queryParams;
            this.creds = creds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetHandsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetHandsResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.GetHandsResponseBody Body;
        
        public GetHandsResponse() {
        }
        
        public GetHandsResponse(DalvoZo.ReportHandWS.GetHandsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetHandsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.HandEntry[] GetHandsResult;
        
        public GetHandsResponseBody() {
        }
        
        public GetHandsResponseBody(DalvoZo.ReportHandWS.HandEntry[] GetHandsResult) {
            this.GetHandsResult = GetHandsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateHand", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.UpdateHandRequestBody Body;
        
        public UpdateHandRequest() {
        }
        
        public UpdateHandRequest(DalvoZo.ReportHandWS.UpdateHandRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateHandRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DalvoZo.ReportHandWS.HandEntry hand;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public DalvoZo.ReportHandWS.Credentials creds;
        
        public UpdateHandRequestBody() {
        }
        
        public UpdateHandRequestBody(DalvoZo.ReportHandWS.HandEntry hand, DalvoZo.ReportHandWS.Credentials creds) {
            this.hand = hand;
            this.creds = creds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateHandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateHandResponse", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.UpdateHandResponseBody Body;
        
        public UpdateHandResponse() {
        }
        
        public UpdateHandResponse(DalvoZo.ReportHandWS.UpdateHandResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateHandResponseBody {
        
        public UpdateHandResponseBody() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteHand", Namespace="http://tempuri.org/", Order=0)]
        public DalvoZo.ReportHandWS.DeleteHandRequestBody Body;
        
        public DeleteHandRequest() {
        }
        
        public DeleteHandRequest(DalvoZo.ReportHandWS.DeleteHandRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HandEntry", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class HandEntry : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Credentials", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class Credentials : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Developer", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class Developer : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeveloperComments", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class DeveloperComments : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QryParameter", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class QryParameter : object {
    }
}
#pragma warning restore 1591
