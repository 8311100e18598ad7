namespace Symevik.WebSite
{
	using System.ServiceModel;
	using System.Runtime.Serialization;

	namespace VerifyService
	{
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[DataContract(Namespace = "http://tempuri.org/")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public class CheckVerifyRequestBody
		{
			[DataMember(EmitDefaultValue = false, Order = 0)]
			public string domain;

			[DataMember(EmitDefaultValue = false, Order = 1)]
			public string salt;

			public CheckVerifyRequestBody()
			{
			}

			public CheckVerifyRequestBody(string domain, string salt)
			{
				this.domain = domain;
				this.salt = salt;
			}
		}

		[System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
		public class CheckVerifyRequest
		{
			[System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Name = "CheckVerify", Order = 0)]
			public VerifyService.CheckVerifyRequestBody Body;

			public CheckVerifyRequest()
			{
			}

			public CheckVerifyRequest(VerifyService.CheckVerifyRequestBody Body)
			{
				this.Body = Body;
			}
		}

		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[DataContract(Namespace = "http://tempuri.org/")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public class CheckVerifyResponseBody
		{
			[DataMember(EmitDefaultValue = false, Order = 0)]
			public string CheckVerifyResult;

			public CheckVerifyResponseBody()
			{
			}

			public CheckVerifyResponseBody(string CheckVerifyResult)
			{
				this.CheckVerifyResult = CheckVerifyResult;
			}
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public class CheckVerifyResponse
		{
			[System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Name = "CheckVerifyResponse", Order = 0)]
			public VerifyService.CheckVerifyResponseBody Body;

			public CheckVerifyResponse()
			{
			}

			public CheckVerifyResponse(VerifyService.CheckVerifyResponseBody Body)
			{
				this.Body = Body;
			}
		}

		[System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		public class CheckSNRequest
		{
			[System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Name = "CheckSN", Order = 0)]
			public VerifyService.CheckSNRequestBody Body;

			public CheckSNRequest()
			{
			}

			public CheckSNRequest(VerifyService.CheckSNRequestBody Body)
			{
				this.Body = Body;
			}
		}
	}
}
