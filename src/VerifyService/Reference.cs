namespace Symevik.WebSite.VerifyService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckSNRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=false)]
        public string sn;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public string domain;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public string salt;
        
        public CheckSNRequestBody() {
        }
        
        public CheckSNRequestBody(string sn, string domain, string salt) {
            this.sn = sn;
            this.domain = domain;
            this.salt = salt;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CheckSNResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckSNResponse", Namespace="http://tempuri.org/", Order=0)]
        public Symevik.WebSite.VerifyService.CheckSNResponseBody Body;
        
        public CheckSNResponse() {
        }
        
        public CheckSNResponse(Symevik.WebSite.VerifyService.CheckSNResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckSNResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=false)]
        public string CheckSNResult;
        
        public CheckSNResponseBody() {
        }
        
        public CheckSNResponseBody(string CheckSNResult) {
            this.CheckSNResult = CheckSNResult;
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class verifySoapClient : System.ServiceModel.ClientBase<verifySoap>, verifySoap {
        
        public verifySoapClient() {
        }
        
        public verifySoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public verifySoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public verifySoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public verifySoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Symevik.WebSite.VerifyService.CheckVerifyResponse Symevik.WebSite.VerifyService.verifySoap.CheckVerify(Symevik.WebSite.VerifyService.CheckVerifyRequest request) {
            return base.Channel.CheckVerify(request);
        }
        
        public string CheckVerify(string domain, string salt) {
            Symevik.WebSite.VerifyService.CheckVerifyRequest inValue = new Symevik.WebSite.VerifyService.CheckVerifyRequest();
            inValue.Body = new Symevik.WebSite.VerifyService.CheckVerifyRequestBody();
            inValue.Body.domain = domain;
            inValue.Body.salt = salt;
            Symevik.WebSite.VerifyService.CheckVerifyResponse retVal = ((Symevik.WebSite.VerifyService.verifySoap)(this)).CheckVerify(inValue);
            return retVal.Body.CheckVerifyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Symevik.WebSite.VerifyService.CheckSNResponse Symevik.WebSite.VerifyService.verifySoap.CheckSN(Symevik.WebSite.VerifyService.CheckSNRequest request) {
            return base.Channel.CheckSN(request);
        }
        
        public string CheckSN(string sn, string domain, string salt) {
            Symevik.WebSite.VerifyService.CheckSNRequest inValue = new Symevik.WebSite.VerifyService.CheckSNRequest();
            inValue.Body = new Symevik.WebSite.VerifyService.CheckSNRequestBody();
            inValue.Body.sn = sn;
            inValue.Body.domain = domain;
            inValue.Body.salt = salt;
            Symevik.WebSite.VerifyService.CheckSNResponse retVal = ((Symevik.WebSite.VerifyService.verifySoap)(this)).CheckSN(inValue);
            return retVal.Body.CheckSNResult;
        }
    }
}
