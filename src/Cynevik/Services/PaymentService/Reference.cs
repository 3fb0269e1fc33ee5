/*
 * Client proxy and XML data types for a SOAP payment service built around providers and multi-step
 * payment forms. The group, provider, favourite and search calls return ProviderGroup and Provider
 * records. ProcessPayment takes a provider id, an optional payment id, a form id and an array of
 * Param answers, and returns a PaymentStep with a state, a payment id, step numbers and a Form.
 * Field and Param are abstract, and XmlInclude attributes let XmlSerializer pick the concrete
 * subclass through xsi:type. As in the interaction proxy, every call but Initialize carries
 * SecurityHeaderValue.
 */
namespace talnetra.Cynevik.Services.PaymentService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// The XmlInclude attributes register Field and Param with the proxy, so their derived types,
    /// declared on those base classes, are known when requests and responses are serialized.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PaymentServiceSoap", Namespace="Wallet.Payment.WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Field))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Param))]
    public class PaymentService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Holds this namespace's own SecurityHeader type, not the interaction service's, so the
        /// session key must be assigned on this proxy as well.
        /// </summary>
        private SecurityHeader securityHeaderValueField;
        
        public PaymentService() {
            this.Url = "https://services.payments.example/10/PaymentService.asmx";
        }
        
        /// <summary>
        /// Referred to by its string name from each SoapHeaderAttribute below, so renaming it
        /// breaks header binding at run time.
        /// </summary>
        public SecurityHeader SecurityHeaderValue {
            get {
                return this.securityHeaderValueField;
            }
            set {
                this.securityHeaderValueField = value;
            }
        }
        
        /// <summary>
        /// Has no header attribute, so this is the only call in this proxy sent without the session
        /// header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/Initialize", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Initialize() {
            this.Invoke("Initialize", new object[0]);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/GetProviderGroups", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProviderGroup[] GetProviderGroups(string ProviderGroupId) {
            object[] results = this.Invoke("GetProviderGroups", new object[] {
                        ProviderGroupId});
            return ((ProviderGroup[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/GetProviders", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Provider[] GetProviders(string ProviderGroupId) {
            object[] results = this.Invoke("GetProviders", new object[] {
                        ProviderGroupId});
            return ((Provider[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/GetFavouriteProviders", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Provider[] GetFavouriteProviders() {
            object[] results = this.Invoke("GetFavouriteProviders", new object[0]);
            return ((Provider[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/FindProvider", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Provider[] FindProvider(string SearchString) {
            // The search text goes out unchanged, and this proxy does no trimming or matching of
            // its own.
            object[] results = this.Invoke("FindProvider", new object[] {
                        SearchString});
            return ((Provider[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Payment.WebService/ProcessPayment", RequestNamespace="Wallet.Payment.WebService", ResponseNamespace="Wallet.Payment.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PaymentStep ProcessPayment(string ProviderId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> PaymentId, string FormId, Param[] Params) {
            object[] results = this.Invoke("ProcessPayment", new object[] {
                        ProviderId,
                        PaymentId,
                        FormId,
                        Params});
            return ((PaymentStep)(results[0]));
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ProviderGroup {
        
        private string providerGroupIdField;
        
        private string titleField;
        
        public string ProviderGroupId {
            get {
                return this.providerGroupIdField;
            }
            set {
                this.providerGroupIdField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class Provider {
        
        private string providerIdField;
        
        private string titleField;
        
        public string ProviderId {
            get {
                return this.providerIdField;
            }
            set {
                this.providerIdField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    
    /// <summary>
    /// One response of ProcessPayment. Step and StepCount are plain ints, for example Step 2 with
    /// StepCount 3. The proxy attaches no meaning to them and does no range check. Form is the form
    /// record of this namespace, not a Windows Forms form.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class PaymentStep {
        
        /// <summary>
        /// Keeps Created, the enum's zero member, if the response has no state element.
        /// </summary>
        private PaymentState stateField;
        
        private long paymentIdField;
        
        private int stepCountField;
        
        private int stepField;
        
        private Form formField;
        
        public PaymentState State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public long PaymentId {
            get {
                return this.paymentIdField;
            }
            set {
                this.paymentIdField = value;
            }
        }
        
        public int StepCount {
            get {
                return this.stepCountField;
            }
            set {
                this.stepCountField = value;
            }
        }
        
        public int Step {
            get {
                return this.stepField;
            }
            set {
                this.stepField = value;
            }
        }
        
        public Form Form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
    }
    
    /// <summary>
    /// Serialized by member name, so the names are part of the wire format. Created is the zero
    /// value and therefore the default.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public enum PaymentState {
        
        Created,
        
        Updated,
        
        Accepted,
    }
    
    /// <summary>
    /// Inside this namespace the name Form resolves to this class, so code here that means a
    /// Windows Forms form must qualify it. FormId has the same string type as the FormId argument
    /// of ProcessPayment.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class Form {
        
        private string formIdField;
        
        /// <summary>
        /// Declared as the abstract Field, so each element is deserialized as a ScalarField or a
        /// ListField according to its xsi:type.
        /// </summary>
        private Field[] fieldsField;
        
        public string FormId {
            get {
                return this.formIdField;
            }
            set {
                this.formIdField = value;
            }
        }
        
        public Field[] Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
    }
    
    /// <summary>
    /// Abstract base for form inputs, whose XmlInclude attributes name the two concrete subclasses
    /// the serializer may create. FieldId has the same name and type as Param.FieldId. TabOrder is
    /// an int that stays 0 when the element is absent.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScalarField))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListField))]
    public abstract class Field {
        
        private string fieldIdField;
        
        private string titleField;
        
        private int tabOrderField;
        
        public string FieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public int TabOrder {
            get {
                return this.tabOrderField;
            }
            set {
                this.tabOrderField = value;
            }
        }
    }
    
    /// <summary>
    /// Single-value input with a default value, a regular-expression string and a maximum length.
    /// RegEx is only carried as text, and nothing in this proxy compiles or applies it. MaxLength
    /// is 0 when the element is absent.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ScalarField : Field {
        
        private string defaultValueField;
        
        private string regExField;
        
        private int maxLengthField;
        
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        public string RegEx {
            get {
                return this.regExField;
            }
            set {
                this.regExField = value;
            }
        }
        
        public int MaxLength {
            get {
                return this.maxLengthField;
            }
            set {
                this.maxLengthField = value;
            }
        }
    }
    
    /// <summary>
    /// Choice input whose Items array pairs display titles with values. It is null if the response
    /// has no items element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ListField : Field {
        
        private ListItem[] itemsField;
        
        public ListItem[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    /// <summary>
    /// Pairs a display title with a separate value string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ListItem {
        
        private string titleField;
        
        private string valueField;
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <summary>
    /// Abstract base for the answers passed to ProcessPayment. XmlInclude lets the serializer write
    /// concrete ScalarParam or ListParam objects with an xsi:type tag.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ScalarParam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListParam))]
    public abstract class Param {
        
        private string fieldIdField;
        
        public string FieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Carries one string Value for its FieldId.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ScalarParam : Param {
        
        private string valueField;
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <summary>
    /// Carries several strings for one FieldId as a plain string array, not as ListItem objects.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    public class ListParam : Param {
        
        private string[] itemsField;
        
        public string[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    /// <summary>
    /// Same shape as the interaction service's header but a distinct type in this service
    /// namespace. XmlRoot gives it that namespace, and the SoapHeader base lets the framework place
    /// it in the SOAP header block.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Payment.WebService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="Wallet.Payment.WebService", IsNullable=false)]
    public class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// Session key string sent with each header-bearing payment call. This proxy never fills it
        /// itself.
        /// </summary>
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
