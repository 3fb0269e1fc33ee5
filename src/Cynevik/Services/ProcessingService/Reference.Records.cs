/*
 * Holds the data exchanged as XML with a web service whose types live in the
 * Wallet.Processing.WebService namespace. Each class keeps values in private fields behind public
 * read/write properties with no checks. XmlSerializer reads and writes each property as a child
 * element in declaration order, except TransferParam's FieldId, which becomes an XML attribute.
 * Every class except InvoicePage derives from DatabaseFieldProvider, and InvoicePage carries an
 * array of Invoice together with a count. Instances share no state and need no call order; the
 * DebuggerStepThrough attribute makes the debugger step over these accessors.
 */
namespace talnetra.Cynevik.Services.ProcessingService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class SelfInfo : DatabaseFieldProvider {
        
        /// <summary>
        /// XmlSerializer ignores private fields, so only the public UserId property reaches the
        /// XML, as a UserId element.
        /// </summary>
        private long userIdField;
        
        /// <summary>
        /// If the Balance element is absent during deserialization, this field keeps its default of
        /// 0.
        /// </summary>
        private float balanceField;
        
        private float overdraftField;
        
        /// <summary>
        /// String fields default to null, and XmlSerializer writes no element for a null string
        /// that has no IsNullable setting, so a null Title is simply left out.
        /// </summary>
        private string titleField;
        
        private int commissionIdField;

                /// <remarks/>
        public long UserId {
            get {
                return this.userIdField;
            }
            set {
                // Setters store the value without checks, so a zero or negative id is kept exactly
                // as given.
                this.userIdField = value;
            }
        }
        
        /// <remarks/>
        public float Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
        
        /// <remarks/>
        public float Overdraft {
            get {
                return this.overdraftField;
            }
            set {
                this.overdraftField = value;
            }
        }
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public int CommissionId {
            get {
                return this.commissionIdField;
            }
            set {
                this.commissionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class TransferParam : DatabaseFieldProvider {
        
        private string titleField;
        
        /// <summary>
        /// FieldValue and ListItemTitle are plain strings, and nothing here relates them to each
        /// other or to FieldId.
        /// </summary>
        private string fieldValueField;
        
        private string listItemTitleField;
        
        /// <summary>
        /// Because its property carries XmlAttribute, the value is written on the element itself,
        /// for example TransferParam FieldId="7", rather than as a child element like the other
        /// three properties.
        /// </summary>
        private string fieldIdField;

                /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string FieldValue {
            get {
                return this.fieldValueField;
            }
            set {
                this.fieldValueField = value;
            }
        }
        
        /// <remarks/>
        public string ListItemTitle {
            get {
                return this.listItemTitleField;
            }
            set {
                this.listItemTitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class InvoiceCount : DatabaseFieldProvider {
        
        /// <summary>
        /// Total, New and Processing are independent ints, and nothing enforces Total &gt;= New +
        /// Processing, so a reply of Total 5, New 3 and Processing 4 is stored as is.
        /// </summary>
        private int totalField;
        
        private int newField;
        
        private int processingField;

                /// <remarks/>
        public int Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public int New {
            get {
                return this.newField;
            }
            set {
                this.newField = value;
            }
        }
        
        /// <remarks/>
        public int Processing {
            get {
                return this.processingField;
            }
            set {
                this.processingField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class TransferCount : DatabaseFieldProvider {
        
        /// <summary>
        /// This class has the same three counters as InvoiceCount but is a separate type, so
        /// XmlSerializer maps it to its own XML type, and the two cannot be assigned to each other
        /// in C#.
        /// </summary>
        private int totalField;
        
        private int newField;
        
        private int processingField;

                /// <remarks/>
        public int Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public int New {
            get {
                return this.newField;
            }
            set {
                this.newField = value;
            }
        }
        
        /// <remarks/>
        public int Processing {
            get {
                return this.processingField;
            }
            set {
                this.processingField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class Invoice : DatabaseFieldProvider {
        
        private long invoiceIdField;
        
        /// <summary>
        /// The sender and the receiver each have an id, a title and a type, and nothing checks that
        /// the two ids differ.
        /// </summary>
        private long fromUserIdField;
        
        private string fromUserTitleField;
        
        /// <summary>
        /// UserType is an enum, so XmlSerializer writes it as enum text rather than as a number,
        /// and text it cannot match fails deserialization.
        /// </summary>
        private UserType fromUserTypeField;
        
        private long toUserIdField;
        
        private string toUserTitleField;
        
        private UserType toUserTypeField;
        
        /// <summary>
        /// The amount is kept apart from CurrencyId, and nothing here converts between currencies
        /// or ties the two values together.
        /// </summary>
        private float amountField;
        
        private int currencyIdField;
        
        /// <summary>
        /// Because IsNullable is true, a null OrderId is written as an empty element marked
        /// xsi:nil="true" instead of being left out, and that marker reads back as null.
        /// </summary>
        private System.Nullable<int> orderIdField;
        
        private string descriptionField;
        
        /// <summary>
        /// CreateDate and UpdateDate are non-nullable and are written as xs:dateTime text, so a
        /// missing element leaves DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime createDateField;
        
        private System.DateTime updateDateField;
        
        /// <summary>
        /// ExpireDate follows the same nil handling as OrderId, so "no expiry" travels as an
        /// explicit nil element.
        /// </summary>
        private System.Nullable<System.DateTime> expireDateField;
        
        /// <summary>
        /// This field is typed as the InvoiceState enum, not as an int, so it is sent as enum text
        /// just like the UserType fields.
        /// </summary>
        private InvoiceState invoiceStateIdField;

                /// <remarks/>
        public long InvoiceId {
            // Getters return the stored field directly and compute nothing.
            get {
                return this.invoiceIdField;
            }
            set {
                this.invoiceIdField = value;
            }
        }
        
        /// <remarks/>
        public long FromUserId {
            get {
                return this.fromUserIdField;
            }
            set {
                this.fromUserIdField = value;
            }
        }
        
        /// <remarks/>
        public string FromUserTitle {
            get {
                return this.fromUserTitleField;
            }
            set {
                this.fromUserTitleField = value;
            }
        }
        
        /// <remarks/>
        public UserType FromUserType {
            get {
                return this.fromUserTypeField;
            }
            set {
                this.fromUserTypeField = value;
            }
        }
        
        /// <remarks/>
        public long ToUserId {
            get {
                return this.toUserIdField;
            }
            set {
                this.toUserIdField = value;
            }
        }
        
        /// <remarks/>
        public string ToUserTitle {
            get {
                return this.toUserTitleField;
            }
            set {
                this.toUserTitleField = value;
            }
        }
        
        /// <remarks/>
        public UserType ToUserType {
            get {
                return this.toUserTypeField;
            }
            set {
                this.toUserTypeField = value;
            }
        }
        
        /// <remarks/>
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public int CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime UpdateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ExpireDate {
            get {
                return this.expireDateField;
            }
            set {
                this.expireDateField = value;
            }
        }
        
        /// <remarks/>
        public InvoiceState InvoiceStateId {
            get {
                return this.invoiceStateIdField;
            }
            set {
                this.invoiceStateIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class InvoicePage {
        
        /// <summary>
        /// TotalCount is separate from Items.Length, and nothing ties the two together, so
        /// TotalCount 120 with 20 items is a valid state.
        /// </summary>
        private int totalCountField;
        
        /// <summary>
        /// XmlSerializer writes an Items wrapper element with one Invoice child per entry. A null
        /// array writes no element, and a missing Items element leaves this field null, while an
        /// empty Items element gives an empty array.
        /// </summary>
        private Invoice[] itemsField;

                /// <remarks/>
        public int TotalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        /// <remarks/>
        public Invoice[] Items {
            // The getter returns the array object itself, so changing its elements changes this
            // page's contents.
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
