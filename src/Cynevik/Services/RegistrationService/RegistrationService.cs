/*
 * A SOAP client for a registration web service, with two operations: Initialize, which takes no
 * arguments, and RegisterUser, which returns a long. Each operation can be called synchronously,
 * or as a Begin/End pair in which Begin starts the request and End, given the same IAsyncResult,
 * waits for completion and reads the result.
 */
namespace talnetra.Cynevik.Services.RegistrationService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The debugger skips stepping into these members, so breakpoints inside them are bypassed
    /// during step-through.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RegistrationServiceSoap", Namespace="Wallet.Registration.WebService")]
    public class RegistrationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public RegistrationService() {
            // This sets the default endpoint. Callers may assign Url before any call to target
            // another server.
            this.Url = "http://services.payments.example/10/RegistrationService.asmx";
        }
        
        /// <summary>
        /// The action string and namespaces must match the service's contract, or the server will
        /// not recognise the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Registration.WebService/Initialize", RequestNamespace="Wallet.Registration.WebService", ResponseNamespace="Wallet.Registration.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Initialize() {
            this.Invoke("Initialize", new object[0]);
        }
        
        public System.IAsyncResult BeginInitialize(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Initialize", new object[0], callback, asyncState);
        }
        
        public void EndInitialize(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Registration.WebService/RegisterUser", RequestNamespace="Wallet.Registration.WebService", ResponseNamespace="Wallet.Registration.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long RegisterUser(string RegistratorId, MessageDeliveryMethod MessageDeliveryMethod, string MessageTarget, long CaptchaId, string CaptchaCode) {
            // The array order must follow this method's parameter list, because Invoke maps the
            // values to the declared parameters by position.
            object[] results = this.Invoke("RegisterUser", new object[] {
                        RegistratorId,
                        MessageDeliveryMethod,
                        MessageTarget,
                        CaptchaId,
                        CaptchaCode});
            // Element 0 holds the operation's return value. Unboxing throws InvalidCastException
            // if it is not a long.
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterUser(string RegistratorId, MessageDeliveryMethod MessageDeliveryMethod, string MessageTarget, long CaptchaId, string CaptchaCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterUser", new object[] {
                        RegistratorId,
                        MessageDeliveryMethod,
                        MessageTarget,
                        CaptchaId,
                        CaptchaCode}, callback, asyncState);
        }
        
        public long EndRegisterUser(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request to finish and rethrows any failure from the call
            // here.
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
    }
    
    /// <summary>
    /// Values are serialized by member name, so renaming Email or Sms changes what is sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Registration.WebService")]
    public enum MessageDeliveryMethod {
        
        Email,
        
        Sms,
    }
}
