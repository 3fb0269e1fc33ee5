/*
 * Client proxy and XML data types for a SOAP web service that handles a user profile, contact
 * groups, contacts, user search and SMS. Each proxy method passes its arguments, in signature
 * order, to the framework's Invoke. Invoke serializes them into a document/literal wrapped
 * request, sends it to Url and returns the deserialized response values, with the return value in
 * element 0. Every call except Initialize also sends the SecurityHeader object held in
 * SecurityHeaderValue, so a caller sets that header and its SessionKey before using the other
 * methods. The data classes are plain property bags that XmlSerializer fills and reads.
 */
namespace talnetra.Cynevik.Services.InteractionService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this proxy's code. The binding name and
    /// namespace, together with each method's action string, set the SOAP action and element
    /// namespaces on the wire, so they must match what the service expects.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="InteractionServiceSoap", Namespace="Wallet.Interaction.WebService")]
    public class InteractionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Backing field for the header. It is shared by every header-bearing call on this
        /// instance, so one assignment covers all of them.
        /// </summary>
        private SecurityHeader securityHeaderValueField;
        
        /// <summary>
        /// Only sets the endpoint. Callers can still change Url, and inherited settings such as
        /// timeouts keep their framework defaults.
        /// </summary>
        public InteractionService() {
            this.Url = "https://services.payments.example/10/InteractionService.asmx";
        }
        
        /// <summary>
        /// Named by the SoapHeaderAttribute on each method below. The attribute refers to this
        /// member by its string name, so renaming the property without changing those attributes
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
        /// Has no SoapHeaderAttribute, so this is the one call that goes out without the security
        /// header. It sends no arguments and ignores the empty result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/Initialize", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Initialize() {
            this.Invoke("Initialize", new object[0]);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/GetUserInfo", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserInfo GetUserInfo(long UserId) {
            // Invoke locates this method's description by the name given. Element 0 of the
            // returned array is the return value, cast here to UserInfo.
            object[] results = this.Invoke("GetUserInfo", new object[] {
                        UserId});
            return ((UserInfo)(results[0]));
        }
        
        /// <summary>
        /// Sends the whole profile in one call with every field as a separate argument. Gender is a
        /// non-nullable enum, so it always has a value, and Undefined is its zero value.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/SetUserInfo", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetUserInfo(string Title, string FirstName, string LastName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> BirthDate, UserGender Gender, string Telephone, string Email, string Icq, string Url, string Description) {
            // The array order must match this method's parameter order, because Invoke maps the
            // values to the wrapped request's elements by position. BirthDate is marked
            // IsNullable, so null is sent as an explicit nil element rather than left out.
            this.Invoke("SetUserInfo", new object[] {
                        Title,
                        FirstName,
                        LastName,
                        BirthDate,
                        Gender,
                        Telephone,
                        Email,
                        Icq,
                        Url,
                        Description});
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/GetContactGroups", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContactGroup[] GetContactGroups() {
            // The cast assumes element 0 holds a ContactGroup array, which XmlSerializer builds
            // from the wrapped response element.
            object[] results = this.Invoke("GetContactGroups", new object[0]);
            return ((ContactGroup[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/CreateContactGroup", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateContactGroup(string Title) {
            // Returns an int, the same type as the ContactGroupId taken by the rename, delete,
            // listing and contact-creation calls.
            object[] results = this.Invoke("CreateContactGroup", new object[] {
                        Title});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/RenameContactGroup", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameContactGroup(int ContactGroupId, string Title) {
            this.Invoke("RenameContactGroup", new object[] {
                        ContactGroupId,
                        Title});
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/DeleteContactGroup", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteContactGroup(int ContactGroupId) {
            this.Invoke("DeleteContactGroup", new object[] {
                        ContactGroupId});
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/GetContacts", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Contact[] GetContacts([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> ContactGroupId) {
            // ContactGroupId is nullable and marked IsNullable, so passing null sends a nil
            // element instead of a group id.
            object[] results = this.Invoke("GetContacts", new object[] {
                        ContactGroupId});
            return ((Contact[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/CreateContact", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateContact(long UserId, int ContactGroupId, string Title) {
            // UserId is a long, while ContactGroupId and the returned id are ints, matching
            // Contact.UserId, Contact.ContactGroupId and Contact.ContactId in the data class
            // below.
            object[] results = this.Invoke("CreateContact", new object[] {
                        UserId,
                        ContactGroupId,
                        Title});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/RenameContact", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameContact(int ContactId, string Title) {
            this.Invoke("RenameContact", new object[] {
                        ContactId,
                        Title});
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/DeleteContact", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteContact(int ContactId) {
            this.Invoke("DeleteContact", new object[] {
                        ContactId});
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/ChangeContactGroup", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeContactGroup(int ContactId, int ContactGroupId) {
            // Takes a contact id and a target group id, both ints, in that order. Swapping them
            // still compiles but sends the values into the wrong elements.
            this.Invoke("ChangeContactGroup", new object[] {
                        ContactId,
                        ContactGroupId});
        }
        
        /// <summary>
        /// Every criterion is a string or a nullable value, so a caller can leave any of them null.
        /// UserId is a string here, unlike the long used by the other calls. Gender is nullable
        /// here, unlike in SetUserInfo, so a search can send nil for it.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/FindUser", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FindUserInfo[] FindUser(string UserId, string Title, string FirstName, string LastName, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> BirthDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<UserGender> Gender, string Telephone, string Icq, string Email, string Url) {
            // The array follows this method's signature and lists Icq before Email. SetUserInfo
            // takes Email before Icq, so the two argument orders differ.
            object[] results = this.Invoke("FindUser", new object[] {
                        UserId,
                        Title,
                        FirstName,
                        LastName,
                        BirthDate,
                        Gender,
                        Telephone,
                        Icq,
                        Email,
                        Url});
            return ((FindUserInfo[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/GetUserSmsCountLeft", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserSmsCountLeft() {
            // Takes no arguments besides the header and returns the int found in element 0.
            object[] results = this.Invoke("GetUserSmsCountLeft", new object[0]);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Interaction.WebService/SendUserSms", RequestNamespace="Wallet.Interaction.WebService", ResponseNamespace="Wallet.Interaction.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SendUserSms(string PhoneTo, string Text) {
            // PhoneTo and Text are sent exactly as given, with no checks in this proxy, and the
            // int result is returned unchanged.
            object[] results = this.Invoke("SendUserSms", new object[] {
                        PhoneTo,
                        Text});
            return ((int)(results[0]));
        }
    }
    
    /// <summary>
    /// Profile record returned by GetUserInfo, with the same fields that SetUserInfo takes as
    /// separate arguments. XmlSerializer maps each public property to an element of the same name
    /// in the service namespace, so the property names are part of the wire format.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    public class UserInfo {
        
        private string titleField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        /// <summary>
        /// Nullable, so a missing birth date stays null instead of becoming DateTime.MinValue. The
        /// property's IsNullable setting lets it round-trip as a nil element.
        /// </summary>
        private System.Nullable<System.DateTime> birthDateField;
        
        /// <summary>
        /// If the response has no gender element, the field keeps its default, Undefined, the
        /// enum's zero member.
        /// </summary>
        private UserGender genderField;
        
        private string telephoneField;
        
        private string emailField;
        
        private string icqField;
        
        private string urlField;
        
        private string descriptionField;
        
        /// <summary>
        /// Display title. CreateInvoiceForm shows it before the user id in its recipient label.
        /// </summary>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> BirthDate {
            get {
                return this.birthDateField;
            }
            set {
                this.birthDateField = value;
            }
        }
        
        public UserGender Gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string Icq {
            get {
                return this.icqField;
            }
            set {
                this.icqField = value;
            }
        }
        
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <summary>
    /// XmlSerializer writes and reads these members by name, so renaming one changes the wire
    /// value. Reordering changes only the numeric values, and with them which member is the zero
    /// default.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    public enum UserGender {
        
        Undefined,
        
        Male,
        
        Female,
    }
    
    /// <summary>
    /// Group record from GetContactGroups. ContactGroupId is the int the group calls take, and
    /// Title holds the same kind of text that CreateContactGroup and RenameContactGroup send.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    public class ContactGroup {
        
        private int contactGroupIdField;
        
        private string titleField;
        
        public int ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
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
    /// Contact entry from GetContacts that links a contact id and its group id to a user's long id
    /// and a title. Missing elements leave the ints at 0 and IsOnline at false.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    public class Contact {
        
        private int contactIdField;
        
        private int contactGroupIdField;
        
        private long userIdField;
        
        private string titleField;
        
        private bool isOnlineField;
        
        public int ContactId {
            get {
                return this.contactIdField;
            }
            set {
                this.contactIdField = value;
            }
        }
        
        public int ContactGroupId {
            get {
                return this.contactGroupIdField;
            }
            set {
                this.contactGroupIdField = value;
            }
        }
        
        public long UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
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
        
        public bool IsOnline {
            get {
                return this.isOnlineField;
            }
            set {
                this.isOnlineField = value;
            }
        }
    }
    
    /// <summary>
    /// One FindUser match: the user's long id and a title. This differs from the string UserId that
    /// FindUser takes as a criterion.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    public class FindUserInfo {
        
        private long userIdField;
        
        private string titleField;
        
        public long UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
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
    /// Header object sent with every call that carries SoapHeaderAttribute. Deriving from
    /// SoapHeader lets the framework serialize it into the SOAP header block. XmlRoot places it in
    /// the service namespace, and IsNullable=false means no nil form is written for it. This type
    /// is separate from the one in the payment proxy, even though both carry only SessionKey, so
    /// each proxy needs its own header instance.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Interaction.WebService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="Wallet.Interaction.WebService", IsNullable=false)]
    public class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// Session key string carried in the header. Nothing in this proxy sets it, so the caller
        /// must fill it in.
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
