namespace Symevik.WebSite.VerifyService {
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VerifyService.verifySoap")]
    public interface verifySoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckVerify", ReplyAction="*")]
        CheckVerifyResponse CheckVerify(CheckVerifyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSN", ReplyAction="*")]
        CheckSNResponse CheckSN(CheckSNRequest request);
    }
}
