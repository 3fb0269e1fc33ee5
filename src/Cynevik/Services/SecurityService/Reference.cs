/*
 * Client-side SOAP proxy for a security web service, plus the XML-serialized types its calls send
 * and return. Each public method packs its arguments into an object array and passes it to Invoke
 * under its own method name. Invoke then uses that method's SOAP attributes to build a wrapped,
 * literal request, post it to Url and deserialize the reply. GetSessionTicket returns a
 * SessionTicket carrying a SessionKey, and only SetUserPassword sends the SecurityHeaderValue
 * header, whose type also carries a SessionKey.
 */
namespace talnetra.Cynevik.Services.SecurityService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// Request building, HTTP transport and SOAP fault handling come from SoapHttpClientProtocol;
    /// the method attributes below repeat this binding's namespace for requests and responses.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SecurityServiceSoap", Namespace="Wallet.Security.WebService")]
    public class SecurityService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Backs SecurityHeaderValue; it stays null until a caller assigns it and keeps its value
        /// across calls on the same instance.
        /// </summary>
        private SecurityHeader securityHeaderValueField;
        
        /// <summary>
        /// Sets the endpoint that every call posts to; callers may assign Url again before calling.
        /// </summary>
        public SecurityService() {
            this.Url = "https://services.payments.example/10/SecurityService.asmx";
        }
        
        /// <summary>
        /// The SoapHeaderAttribute on SetUserPassword names this property, so it must keep its
        /// name, and it must be set before that call for the header to carry a session key.
        /// </summary>
        public SecurityHeader SecurityHeaderValue {
            get {
                return this.securityHeaderValueField;
            }
            set {
                this.securityHeaderValueField = value;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Security.WebService/GetSessionTicket", RequestNamespace="Wallet.Security.WebService", ResponseNamespace="Wallet.Security.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SessionTicket GetSessionTicket(string Login, LoginType LoginType, string PasswordHash, string ClientApplicationId) {
            // The array order must match the parameter order, because Invoke maps array slots to
            // request elements by position.
            object[] results = this.Invoke("GetSessionTicket", new object[] {
                        Login,
                        LoginType,
                        PasswordHash,
                        ClientApplicationId});
            // The reply's return value arrives in the first slot; a server fault is raised as a
            // SoapException from Invoke, so this line is not reached then.
            return ((SessionTicket)(results[0]));
        }
        
        /// <summary>
        /// Only this method sends SecurityHeaderValue; the other three calls go out without any
        /// header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Security.WebService/SetUserPassword", RequestNamespace="Wallet.Security.WebService", ResponseNamespace="Wallet.Security.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetUserPassword(string OldPasswordHash, string NewPasswordHash) {
            // The result array is ignored because the operation returns nothing; a failure
            // surfaces only as an exception from Invoke.
            this.Invoke("SetUserPassword", new object[] {
                        OldPasswordHash,
                        NewPasswordHash});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Security.WebService/GetCaptcha", RequestNamespace="Wallet.Security.WebService", ResponseNamespace="Wallet.Security.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Captcha GetCaptcha(int Width, int Height) {
            // Width and Height are passed as given, with no range check on this side.
            object[] results = this.Invoke("GetCaptcha", new object[] {
                        Width,
                        Height});
            return ((Captcha)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Security.WebService/RemindPassword", RequestNamespace="Wallet.Security.WebService", ResponseNamespace="Wallet.Security.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemindPassword(string Login, long CaptchaId, string CaptchaCode) {
            // CaptchaId is a long like Captcha.CaptchaId, and CaptchaCode is sent exactly as
            // typed.
            this.Invoke("RemindPassword", new object[] {
                        Login,
                        CaptchaId,
                        CaptchaCode});
        }
    }
    
    /// <summary>
    /// XmlSerializer writes enum values by member name, so renaming a member changes what goes over
    /// the wire.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Security.WebService")]
    public enum LoginType {
        
        /// <summary>
        /// This is the only defined member, so every GetSessionTicket request sends Auto.
        /// </summary>
        Auto,
    }
    
    /// <summary>
    /// Deserialized from the GetSessionTicket reply; each property maps to a child element of the
    /// same name, and an element missing from the reply leaves its property null or 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Security.WebService")]
    public class SessionTicket {
        
        private string sessionKeyField;
        
        private long sessionUserIdField;
        
        private ClientApplicationInfo clientApplicationInfoField;
        
        public string SessionKey {
            get {
                return this.sessionKeyField;
            }
            set {
                this.sessionKeyField = value;
            }
        }
        
        public long SessionUserId {
            get {
                return this.sessionUserIdField;
            }
            set {
                this.sessionUserIdField = value;
            }
        }
        
        public ClientApplicationInfo ClientApplicationInfo {
            get {
                return this.clientApplicationInfoField;
            }
            set {
                this.clientApplicationInfoField = value;
            }
        }
    }
    
    /// <summary>
    /// Nested in SessionTicket; the versions and update URL arrive as plain strings and are not
    /// parsed or compared here.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Security.WebService")]
    public class ClientApplicationInfo {
        
        private string currentVersionField;
        
        private string possibleVersionField;
        
        private string updateUrlField;
        
        public string CurrentVersion {
            get {
                return this.currentVersionField;
            }
            set {
                this.currentVersionField = value;
            }
        }
        
        public string PossibleVersion {
            get {
                return this.possibleVersionField;
            }
            set {
                this.possibleVersionField = value;
            }
        }
        
        public string UpdateUrl {
            get {
                return this.updateUrlField;
            }
            set {
                this.updateUrlField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Security.WebService")]
    public class Captcha {
        
        private long captchaIdField;
        
        private byte[] imageField;
        
        public long CaptchaId {
            get {
                return this.captchaIdField;
            }
            set {
                this.captchaIdField = value;
            }
        }
        
        /// <summary>
        /// The image travels as base64 text in the XML and is decoded to raw bytes here; an absent
        /// element leaves Image null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
    }
    
    /// <summary>
    /// Sent as a SOAP header element named SecurityHeader; because IsNullable is false, the
    /// serializer writes no nil marker for it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Security.WebService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="Wallet.Security.WebService", IsNullable=false)]
    public class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string sessionKeyField;
        
        public string SessionKey {
            get {
                return this.sessionKeyField;
            }
            set {
                this.sessionKeyField = value;
            }
        }
    }
}
