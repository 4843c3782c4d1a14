namespace DalvoZo.ReportHandWS {
    using System.Runtime.Serialization;
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Opertaors", Namespace="http://tempuri.org/")]
    public enum Opertaors {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Equal,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEqual,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterThan,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessThan,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterThanOrEqual,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessThanOrEqual,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Like,
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValueTypes", Namespace="http://tempuri.org/")]
    public enum ValueTypes {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportHandWS.ReportHandServiceSoap")]
    public interface ReportHandServiceSoap {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReportHand", ReplyAction="*")]
        DalvoZo.ReportHandWS.ReportHandResponse ReportHand(DalvoZo.ReportHandWS.ReportHandRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllHandEntries", ReplyAction="*")]
        DalvoZo.ReportHandWS.GetAllHandEntriesResponse GetAllHandEntries(DalvoZo.ReportHandWS.GetAllHandEntriesRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHands", ReplyAction="*")]
        DalvoZo.ReportHandWS.GetHandsResponse GetHands(DalvoZo.ReportHandWS.GetHandsRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateHand", ReplyAction="*")]
        DalvoZo.ReportHandWS.UpdateHandResponse UpdateHand(DalvoZo.ReportHandWS.UpdateHandRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteHand", ReplyAction="*")]
        DalvoZo.ReportHandWS.DeleteHandResponse DeleteHand(DalvoZo.ReportHandWS.DeleteHandRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveDeveloperCommentForHand", ReplyAction="*")]
        DalvoZo.ReportHandWS.SaveDeveloperCommentForHandResponse SaveDeveloperCommentForHand(DalvoZo.ReportHandWS.SaveDeveloperCommentForHandRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Login", ReplyAction="*")]
        DalvoZo.ReportHandWS.LoginResponse Login(DalvoZo.ReportHandWS.LoginRequest request);
    }
}
