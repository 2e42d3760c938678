namespace Elsavel.Client.Agent.AgentWebService {
    
    
    /// <summary>
    /// The call-control operations whose completed events VCCAgentCompletedEvents declares: mute,
    /// end, pausing and continuing the call recording, and the transfer notes of a call.
    /// </summary>
    public partial class VCCAgent {
        
        /// <summary>
        /// mute true mutes the agent's side of the call, false unmutes it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/TogglePhoneCallMuteMode", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode TogglePhoneCallMuteMode(string sessionId, string callId, bool mute) {
            // Invoke finds this class's method by the name given, so the string must stay equal to
            // the C# method name. The array must list the arguments in parameter order. results[0]
            // holds the deserialized return value.
            object[] results = this.Invoke("TogglePhoneCallMuteMode", new object[] { sessionId, callId, mute });
            // XmlSerializer throws when a reply names an ErrorCode member this enum lacks, so the
            // enum must stay in step with the service.
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The SOAP action and both namespaces must match the service contract exactly. With
        /// Wrapped style, the request element takes the method name and each argument is sent under
        /// its parameter name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/EndActivePhoneCall", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode EndActivePhoneCall(string sessionId, string callId) {
            // This call blocks until the reply arrives. Transport and SOAP faults surface as
            // exceptions from Invoke, while a refusal by the service comes back as the ErrorCode.
            object[] results = this.Invoke("EndActivePhoneCall", new object[] { sessionId, callId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/PauseInboundCallRecording", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode PauseInboundCallRecording(string sessionId, string callId) {
            object[] results = this.Invoke("PauseInboundCallRecording", new object[] { sessionId, callId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ContinueInboundCallRecording", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ContinueInboundCallRecording(string sessionId, string callId) {
            object[] results = this.Invoke("ContinueInboundCallRecording", new object[] { sessionId, callId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/PauseOutboundCallRecording", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode PauseOutboundCallRecording(string sessionId, string dialoutId) {
            // Outbound recording is addressed by dialoutId, not callId. The wrapped request
            // carries that parameter name, so renaming the parameter changes the message.
            object[] results = this.Invoke("PauseOutboundCallRecording", new object[] { sessionId, dialoutId });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/ContinueOutboundCallRecording", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ContinueOutboundCallRecording(string sessionId, string dialoutId) {
            object[] results = this.Invoke("ContinueOutboundCallRecording", new object[] { sessionId, dialoutId });
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The notes the previous agent entered when transferring the call; null when there are none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/GetInboundCallTransferInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransferInformationData GetInboundCallTransferInformation(string sessionId, string callId) {
            // A null reply reaches the caller unchanged, so callers must check for it before
            // reading Fields.
            object[] results = this.Invoke("GetInboundCallTransferInformation", new object[] { sessionId, callId });
            return ((TransferInformationData)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetInboundCallTransferInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetInboundCallTransferInformation(string sessionId, string callId, TransferInformationData transferInfo) {
            object[] results = this.Invoke("SetInboundCallTransferInformation", new object[] { sessionId, callId, transferInfo });
            return ((ErrorCode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://elsavel.com/vccagent/SetOutboundCallTransferInformation", RequestNamespace="http://elsavel.com/vccagent/", ResponseNamespace="http://elsavel.com/vccagent/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetOutboundCallTransferInformation(string sessionId, string dialoutId, TransferInformationData transferInfo) {
            object[] results = this.Invoke("SetOutboundCallTransferInformation", new object[] { sessionId, dialoutId, transferInfo });
            return ((ErrorCode)(results[0]));
        }
    }
}
