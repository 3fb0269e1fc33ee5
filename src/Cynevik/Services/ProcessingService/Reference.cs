/*
 * Exposes a remote SOAP service for invoices, transfers, currencies and balances as a typed
 * client. Each remote operation appears three times: as a blocking method, and as a Begin/End pair
 * for asynchronous use. All three forms pack their arguments into an object array, which the base
 * protocol class serializes into a document-literal request; the typed result is then cast from
 * results[0]. SecurityHeaderValue holds state that is shared across calls: every method marked
 * with the header attribute reads it when the request is sent, so it must be assigned before those
 * calls. The classes and enums after the client define the XML shape of the results, and
 * DatabaseFieldProvider ties the result types into one serializer hierarchy.
 */
namespace talnetra.Cynevik.Services.ProcessingService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml;
    

    /// <summary>
    /// Client proxy whose calls all go through Invoke, BeginInvoke and EndInvoke on
    /// SoapHttpClientProtocol. Each operation name string must match a method on this class that
    /// carries the SoapDocumentMethod attribute. That method's attributes then set the action,
    /// namespaces and parameter encoding for the sync call and for its Begin variant alike.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProcessingServiceSoap", Namespace="Wallet.Processing.WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatabaseFieldProvider))]
    public class ProcessingService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Backing store for the outgoing SOAP header. It stays null until a caller assigns it, and
        /// one instance is shared by every call made through this client object, including
        /// asynchronous calls that are still running.
        /// </summary>
        private SecurityHeader securityHeaderValueField;
        
        /// <summary>
        /// Only sets the endpoint. Url can be reassigned later, and each request uses whatever
        /// value Url holds when it is sent.
        /// </summary>
        public ProcessingService() {
            this.Url = "https://services.payments.example/10/ProcessingService.asmx";
        }

        /// <summary>
        /// The SoapHeader attributes below name this property, so the protocol reads it by
        /// reflection on each marked call. Replacing the object or changing its SessionKey
        /// therefore affects every later request from this instance.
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
        /// One of the two operations with no SoapHeader attribute, so SecurityHeaderValue is not
        /// attached to its request. It sends an empty wrapper element and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/Initialize", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Initialize() {
            // Invoke blocks until the response arrives. With no return value to cast, results is
            // ignored, but a SOAP fault or transport error still surfaces here as an exception.
            this.Invoke("Initialize", new object[0]);
        }

        /// <summary>
        /// Starts the same request without blocking. The callback runs when the response arrives,
        /// and asyncState is passed through to the IAsyncResult unchanged.
        /// </summary>
        public System.IAsyncResult BeginInitialize(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Initialize", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from BeginInitialize. It waits if the call has not
        /// finished and rethrows any fault the call produced.
        /// </summary>
        public void EndInitialize(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// With the wrapped style, each parameter becomes a child element named exactly like the
        /// parameter, so renaming a parameter changes the XML sent to the service. OrderId and
        /// ExpireDate are marked nillable, so a null is written as an element with xsi:nil="true"
        /// rather than being left out.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/CreateInvoice", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long CreateInvoice(long ToUserId, float Amount, int CurrencyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> OrderId, string Description, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> ExpireDate) {
            // Array order must follow the parameter order of this method's signature, because the
            // protocol pairs values with parameters by position. Swapping two entries of the same
            // type, such as ToUserId and OrderId values, would serialize without error and send
            // wrong data.
            object[] results = this.Invoke("CreateInvoice", new object[] {
                        ToUserId,
                        Amount,
                        CurrencyId,
                        OrderId,
                        Description,
                        ExpireDate});
            // The long sits boxed in results[0] and is unboxed here. Amount travels as a
            // single-precision float: for example, 123456.78f is stored as 123456.78125 because
            // float spacing at that size is 0.0078125.
            return ((long)(results[0]));
        }

        /// <summary>
        /// Carries no XmlElement attributes on its parameters because serialization is driven by
        /// the metadata of CreateInvoice, which is found by the operation name string. Nulls are
        /// therefore still sent as nil here.
        /// </summary>
        public System.IAsyncResult BeginCreateInvoice(long ToUserId, float Amount, int CurrencyId, System.Nullable<long> OrderId, string Description, System.Nullable<System.DateTime> ExpireDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateInvoice", new object[] {
                        ToUserId,
                        Amount,
                        CurrencyId,
                        OrderId,
                        Description,
                        ExpireDate}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the same way as CreateInvoice once EndInvoke has the response array. It should
        /// be called exactly once per BeginCreateInvoice result.
        /// </summary>
        public long EndCreateInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }

        /// <summary>
        /// Sends one id and deserializes the response element into an Invoice. The SecurityHeader
        /// is attached because of the SoapHeader attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/AcceptInvoice", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Invoice AcceptInvoice(long InvoiceId) {
            // A single-element array, since the signature has one parameter.
            object[] results = this.Invoke("AcceptInvoice", new object[] {
                        InvoiceId});
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Async counterpart of AcceptInvoice; the request body is built the same way.
        /// </summary>
        public System.IAsyncResult BeginAcceptInvoice(long InvoiceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcceptInvoice", new object[] {
                        InvoiceId}, callback, asyncState);
        }

        /// <summary>
        /// Casts results[0] to Invoice. An absent or nil result element yields null rather than
        /// throwing here.
        /// </summary>
        public Invoice EndAcceptInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Same request and response shape as AcceptInvoice. Only the operation name and SOAP
        /// action differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/CancelInvoice", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Invoice CancelInvoice(long InvoiceId) {
            object[] results = this.Invoke("CancelInvoice", new object[] {
                        InvoiceId});
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Async counterpart of CancelInvoice.
        /// </summary>
        public System.IAsyncResult BeginCancelInvoice(long InvoiceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelInvoice", new object[] {
                        InvoiceId}, callback, asyncState);
        }

        /// <summary>
        /// Returns the deserialized Invoice from the finished asynchronous call.
        /// </summary>
        public Invoice EndCancelInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Same shape as CancelInvoice. The order of the two attributes does not affect the
        /// request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/RejectInvoice", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public Invoice RejectInvoice(long InvoiceId) {
            object[] results = this.Invoke("RejectInvoice", new object[] {
                        InvoiceId});
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Async counterpart of RejectInvoice.
        /// </summary>
        public System.IAsyncResult BeginRejectInvoice(long InvoiceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RejectInvoice", new object[] {
                        InvoiceId}, callback, asyncState);
        }

        /// <summary>
        /// Waits for and unpacks the RejectInvoice response.
        /// </summary>
        public Invoice EndRejectInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Reads one invoice by id with the header attached. The result is cast the same way as the
        /// state-changing invoice calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetInvoice", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public Invoice GetInvoice(long InvoiceId) {
            object[] results = this.Invoke("GetInvoice", new object[] {
                        InvoiceId});
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetInvoice.
        /// </summary>
        public System.IAsyncResult BeginGetInvoice(long InvoiceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInvoice", new object[] {
                        InvoiceId}, callback, asyncState);
        }

        /// <summary>
        /// Returns the Invoice from the completed GetInvoice request.
        /// </summary>
        public Invoice EndGetInvoice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Invoice)(results[0]));
        }

        /// <summary>
        /// Only PageNumber is required. Each nullable filter left null is still written, as a nil
        /// element, so the service sees every argument. StateFilter is sent by enum member name,
        /// Open or Closed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetInvoicesByPage", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InvoicePage GetInvoicesByPage(int PageNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> ItemsPerPage, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> FromUserId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> ToUserId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> FromCreateDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> ToCreateDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<InvoiceStateFilter> StateFilter) {
            // Seven entries, matching the seven parameters in order. Both date bounds and both
            // user ids go in the positions that follow their own names.
            object[] results = this.Invoke("GetInvoicesByPage", new object[] {
                        PageNumber,
                        ItemsPerPage,
                        FromUserId,
                        ToUserId,
                        FromCreateDate,
                        ToCreateDate,
                        StateFilter});
            return ((InvoicePage)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetInvoicesByPage. Nil handling comes from the sync method's
        /// attributes, matched by the operation name.
        /// </summary>
        public System.IAsyncResult BeginGetInvoicesByPage(int PageNumber, System.Nullable<int> ItemsPerPage, System.Nullable<long> FromUserId, System.Nullable<long> ToUserId, System.Nullable<System.DateTime> FromCreateDate, System.Nullable<System.DateTime> ToCreateDate, System.Nullable<InvoiceStateFilter> StateFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInvoicesByPage", new object[] {
                        PageNumber,
                        ItemsPerPage,
                        FromUserId,
                        ToUserId,
                        FromCreateDate,
                        ToCreateDate,
                        StateFilter}, callback, asyncState);
        }

        /// <summary>
        /// Casts the response to InvoicePage after EndInvoke completes.
        /// </summary>
        public InvoicePage EndGetInvoicesByPage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InvoicePage)(results[0]));
        }

        /// <summary>
        /// Same argument layout as GetInvoicesByPage, but it filters with TransferStateFilter and
        /// returns a TransferPage whose Items are Transfer objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetTransfersByPage", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public TransferPage GetTransfersByPage(int PageNumber, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> ItemsPerPage, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> FromUserId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> ToUserId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> FromCreateDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> ToCreateDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<TransferStateFilter> StateFilter) {
            // Order must match the signature, just as in GetInvoicesByPage.
            object[] results = this.Invoke("GetTransfersByPage", new object[] {
                        PageNumber,
                        ItemsPerPage,
                        FromUserId,
                        ToUserId,
                        FromCreateDate,
                        ToCreateDate,
                        StateFilter});
            return ((TransferPage)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetTransfersByPage.
        /// </summary>
        public System.IAsyncResult BeginGetTransfersByPage(int PageNumber, System.Nullable<int> ItemsPerPage, System.Nullable<long> FromUserId, System.Nullable<long> ToUserId, System.Nullable<System.DateTime> FromCreateDate, System.Nullable<System.DateTime> ToCreateDate, System.Nullable<TransferStateFilter> StateFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransfersByPage", new object[] {
                        PageNumber,
                        ItemsPerPage,
                        FromUserId,
                        ToUserId,
                        FromCreateDate,
                        ToCreateDate,
                        StateFilter}, callback, asyncState);
        }

        /// <summary>
        /// Returns the deserialized TransferPage. Its Items may be null when the response carries
        /// no item elements.
        /// </summary>
        public TransferPage EndGetTransfersByPage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransferPage)(results[0]));
        }

        /// <summary>
        /// Takes the same inputs as CreateInvoice plus UnlockCode, which goes last. A null
        /// UnlockCode string is omitted from the request, because only the two Nullable parameters
        /// are marked nillable.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/CreateTransfer", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long CreateTransfer(long ToUserId, float Amount, int CurrencyId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<long> OrderId, string Description, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> ExpireDate, string UnlockCode) {
            // UnlockCode must stay last to line up with the signature.
            object[] results = this.Invoke("CreateTransfer", new object[] {
                        ToUserId,
                        Amount,
                        CurrencyId,
                        OrderId,
                        Description,
                        ExpireDate,
                        UnlockCode});
            // Unboxes the long returned by the service.
            return ((long)(results[0]));
        }

        /// <summary>
        /// Async counterpart of CreateTransfer, with UnlockCode placed before the callback
        /// arguments.
        /// </summary>
        public System.IAsyncResult BeginCreateTransfer(long ToUserId, float Amount, int CurrencyId, System.Nullable<long> OrderId, string Description, System.Nullable<System.DateTime> ExpireDate, string UnlockCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateTransfer", new object[] {
                        ToUserId,
                        Amount,
                        CurrencyId,
                        OrderId,
                        Description,
                        ExpireDate,
                        UnlockCode}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the long from the completed CreateTransfer call.
        /// </summary>
        public long EndCreateTransfer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }

        /// <summary>
        /// Sends the transfer id together with an UnlockCode string and returns the resulting
        /// Transfer. Both values are passed through exactly as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/AcceptTransfer", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public Transfer AcceptTransfer(long TransferId, string UnlockCode) {
            // Two entries, in signature order: id first, then code.
            object[] results = this.Invoke("AcceptTransfer", new object[] {
                        TransferId,
                        UnlockCode});
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Async counterpart of AcceptTransfer.
        /// </summary>
        public System.IAsyncResult BeginAcceptTransfer(long TransferId, string UnlockCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcceptTransfer", new object[] {
                        TransferId,
                        UnlockCode}, callback, asyncState);
        }

        /// <summary>
        /// Returns the Transfer from the completed AcceptTransfer request.
        /// </summary>
        public Transfer EndAcceptTransfer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Unlike AcceptTransfer it takes only the id; no UnlockCode is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/CancelTransfer", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Transfer CancelTransfer(long TransferId) {
            object[] results = this.Invoke("CancelTransfer", new object[] {
                        TransferId});
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Async counterpart of CancelTransfer.
        /// </summary>
        public System.IAsyncResult BeginCancelTransfer(long TransferId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelTransfer", new object[] {
                        TransferId}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the Transfer once the CancelTransfer call finishes.
        /// </summary>
        public Transfer EndCancelTransfer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Same shape as CancelTransfer under a different operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/RejectTransfer", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Transfer RejectTransfer(long TransferId) {
            object[] results = this.Invoke("RejectTransfer", new object[] {
                        TransferId});
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Async counterpart of RejectTransfer.
        /// </summary>
        public System.IAsyncResult BeginRejectTransfer(long TransferId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RejectTransfer", new object[] {
                        TransferId}, callback, asyncState);
        }

        /// <summary>
        /// Returns the Transfer from the completed RejectTransfer call.
        /// </summary>
        public Transfer EndRejectTransfer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// No arguments. The header supplies the only caller-specific input, so the result depends
        /// on which SessionKey is set.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetTransferCount", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public TransferCount GetTransferCount() {
            object[] results = this.Invoke("GetTransferCount", new object[0]);
            return ((TransferCount)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetTransferCount.
        /// </summary>
        public System.IAsyncResult BeginGetTransferCount(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransferCount", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Casts the response to TransferCount.
        /// </summary>
        public TransferCount EndGetTransferCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransferCount)(results[0]));
        }

        /// <summary>
        /// Mirrors GetTransferCount for invoices: it sends no arguments and relies only on the
        /// header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetInvoiceCount", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public InvoiceCount GetInvoiceCount() {
            object[] results = this.Invoke("GetInvoiceCount", new object[0]);
            return ((InvoiceCount)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetInvoiceCount.
        /// </summary>
        public System.IAsyncResult BeginGetInvoiceCount(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInvoiceCount", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Casts the response to InvoiceCount.
        /// </summary>
        public InvoiceCount EndGetInvoiceCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InvoiceCount)(results[0]));
        }

        /// <summary>
        /// Reads a single transfer by id, with the header attached.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetTransfer", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Transfer GetTransfer(long TransferId) {
            object[] results = this.Invoke("GetTransfer", new object[] {
                        TransferId});
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetTransfer.
        /// </summary>
        public System.IAsyncResult BeginGetTransfer(long TransferId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransfer", new object[] {
                        TransferId}, callback, asyncState);
        }

        /// <summary>
        /// Returns the Transfer from the completed GetTransfer request.
        /// </summary>
        public Transfer EndGetTransfer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Transfer)(results[0]));
        }

        /// <summary>
        /// Returns an array deserialized from repeated elements. The cast yields null when the
        /// service returns no array element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetTransferPaymentParams", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public TransferParam[] GetTransferPaymentParams(long TransferId) {
            object[] results = this.Invoke("GetTransferPaymentParams", new object[] {
                        TransferId});
            return ((TransferParam[])(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetTransferPaymentParams.
        /// </summary>
        public System.IAsyncResult BeginGetTransferPaymentParams(long TransferId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTransferPaymentParams", new object[] {
                        TransferId}, callback, asyncState);
        }

        /// <summary>
        /// Casts results[0] to the TransferParam array.
        /// </summary>
        public TransferParam[] EndGetTransferPaymentParams(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TransferParam[])(results[0]));
        }

        /// <summary>
        /// Takes no arguments, so the returned SelfInfo is determined entirely by the header sent
        /// with the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetSelfInfo", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SelfInfo GetSelfInfo() {
            object[] results = this.Invoke("GetSelfInfo", new object[0]);
            return ((SelfInfo)(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetSelfInfo.
        /// </summary>
        public System.IAsyncResult BeginGetSelfInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSelfInfo", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Returns the SelfInfo from the completed call.
        /// </summary>
        public SelfInfo EndGetSelfInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SelfInfo)(results[0]));
        }

        /// <summary>
        /// The second operation without a SoapHeader attribute, so it can be called before
        /// SecurityHeaderValue is set. The returned CurrencyId values are the ones the create
        /// methods expect as CurrencyId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetCurrencyList", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Currency[] GetCurrencyList() {
            object[] results = this.Invoke("GetCurrencyList", new object[0]);
            return ((Currency[])(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetCurrencyList.
        /// </summary>
        public System.IAsyncResult BeginGetCurrencyList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCurrencyList", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Casts the response to the Currency array.
        /// </summary>
        public Currency[] EndGetCurrencyList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Currency[])(results[0]));
        }

        /// <summary>
        /// Header-bearing and argument-free. It returns one UserBalance per currency entry the
        /// service sends, each pairing a CurrencyId with an Amount.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wallet.Processing.WebService/GetUserBalance", RequestNamespace="Wallet.Processing.WebService", ResponseNamespace="Wallet.Processing.WebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("SecurityHeaderValue")]
        public UserBalance[] GetUserBalance() {
            object[] results = this.Invoke("GetUserBalance", new object[0]);
            return ((UserBalance[])(results[0]));
        }

        /// <summary>
        /// Async counterpart of GetUserBalance.
        /// </summary>
        public System.IAsyncResult BeginGetUserBalance(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserBalance", new object[0], callback, asyncState);
        }

        /// <summary>
        /// Casts the response to the UserBalance array.
        /// </summary>
        public UserBalance[] EndGetUserBalance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserBalance[])(results[0]));
        }
    }

    /// <summary>
    /// Serialized as a SOAP header element in the service namespace. Because IsNullable is false,
    /// no xsi:nil form of the root element is written. With the SoapHeader attribute's default
    /// direction, it travels only with requests, and the client does not read it back from
    /// responses.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="Wallet.Processing.WebService", IsNullable=false)]
    public class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// Plain string copied into the header. Nothing here checks whether it is present or well
        /// formed.
        /// </summary>
        private string sessionKeyField;
        
        /// <summary>
        /// Holds attributes that XmlSerializer finds on the header element but that map to no
        /// declared member. Keeping them lets those attributes be written back out instead of being
        /// lost.
        /// </summary>
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string SessionKey {
            get {
                return this.sessionKeyField;
            }
            set {
                this.sessionKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    /// <summary>
    /// Page result for GetTransfersByPage. TotalCount and Items are read as separate elements, so
    /// Items.Length is not tied to TotalCount by this code.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class TransferPage {
        
        /// <summary>
        /// Stays 0 if the response omits the element, because int defaults to zero.
        /// </summary>
        private int totalCountField;
        
        /// <summary>
        /// Each entry is deserialized as a Transfer. Stays null when the response contains no Items
        /// element.
        /// </summary>
        private Transfer[] itemsField;
        
        public int TotalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        public Transfer[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    /// <summary>
    /// Has no members of its own. The XmlInclude list tells XmlSerializer which derived types may
    /// appear, so an element typed as this base with an xsi:type naming one of them can be read. A
    /// new subclass must be added to this list before it can be serialized through the base type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Currency))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SelfInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransferParam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserBalance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InvoiceCount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransferCount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Transfer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Invoice))]
    public abstract class DatabaseFieldProvider {
    }

    /// <summary>
    /// Data carrier filled by XmlSerializer from AcceptTransfer, CancelTransfer, RejectTransfer,
    /// GetTransfer and TransferPage.Items. Property names become element names, so renaming a
    /// property breaks the mapping to the service XML.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class Transfer : DatabaseFieldProvider {
        
        /// <summary>
        /// Value-typed ids default to 0 when their element is absent from the response.
        /// </summary>
        private long transferIdField;
        
        private long fromUserIdField;
        
        private string fromUserTitleField;
        
        /// <summary>
        /// Serialized by member name. A name in the response that is not User or Merchant makes
        /// deserialization throw; when the element is missing, the value stays at the first member,
        /// User.
        /// </summary>
        private UserType fromUserTypeField;
        
        private long toUserIdField;
        
        private string toUserTitleField;
        
        private UserType toUserTypeField;
        
        /// <summary>
        /// Single precision, the same type as the Amount parameter of CreateTransfer, so both carry
        /// the same rounding.
        /// </summary>
        private float amountField;
        
        private int currencyIdField;
        
        /// <summary>
        /// Nillable like the OrderId parameter. A nil element reads back as null, while a missing
        /// element also leaves it null.
        /// </summary>
        private System.Nullable<long> orderIdField;
        
        private string descriptionField;
        
        /// <summary>
        /// Non-nullable, so a missing element leaves DateTime.MinValue rather than null. Only
        /// ExpireDate can express absence.
        /// </summary>
        private System.DateTime createDateField;
        
        private System.DateTime updateDateField;
        
        /// <summary>
        /// Marked nillable, so a null is written as xsi:nil and an xsi:nil element reads back as
        /// null.
        /// </summary>
        private System.Nullable<System.DateTime> expireDateField;
        
        /// <summary>
        /// Typed as TransferState despite the Id suffix, so it is read and written as a member
        /// name, not a number. With no element present it defaults to Protected, the zero member.
        /// </summary>
        private TransferState transferStateIdField;
        
        /// <summary>
        /// A bool defaults to false when absent.
        /// </summary>
        private bool isProtectedField;
        
        /// <summary>
        /// String copy of the code as received. A missing element leaves it null.
        /// </summary>
        private string unlockCodeField;
        
        public long TransferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
        
        public long FromUserId {
            get {
                return this.fromUserIdField;
            }
            set {
                this.fromUserIdField = value;
            }
        }
        
        public string FromUserTitle {
            get {
                return this.fromUserTitleField;
            }
            set {
                this.fromUserTitleField = value;
            }
        }
        
        public UserType FromUserType {
            get {
                return this.fromUserTypeField;
            }
            set {
                this.fromUserTypeField = value;
            }
        }
        
        public long ToUserId {
            get {
                return this.toUserIdField;
            }
            set {
                this.toUserIdField = value;
            }
        }
        
        public string ToUserTitle {
            get {
                return this.toUserTitleField;
            }
            set {
                this.toUserTitleField = value;
            }
        }
        
        public UserType ToUserType {
            get {
                return this.toUserTypeField;
            }
            set {
                this.toUserTypeField = value;
            }
        }
        
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public int CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> OrderId {
            get {
                return this.orderIdField;
            }
            set {
                this.orderIdField = value;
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
        
        public System.DateTime CreateDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }
        
        public System.DateTime UpdateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ExpireDate {
            get {
                return this.expireDateField;
            }
            set {
                this.expireDateField = value;
            }
        }
        
        public TransferState TransferStateId {
            get {
                return this.transferStateIdField;
            }
            set {
                this.transferStateIdField = value;
            }
        }
        
        public bool IsProtected {
            get {
                return this.isProtectedField;
            }
            set {
                this.isProtectedField = value;
            }
        }
        
        public string UnlockCode {
            get {
                return this.unlockCodeField;
            }
            set {
                this.unlockCodeField = value;
            }
        }
    }

    /// <summary>
    /// Entry of GetCurrencyList. Its CurrencyId links UserBalance.CurrencyId and
    /// Transfer.CurrencyId to a Code string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class Currency : DatabaseFieldProvider {
        
        private int currencyIdField;
        
        private string codeField;
        
        public int CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
    }

    /// <summary>
    /// One currency's amount as returned by GetUserBalance. It uses the same float precision as
    /// Transfer.Amount.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public class UserBalance : DatabaseFieldProvider {
        
        private int currencyIdField;
        
        private float amountField;
        
        public int CurrencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }

    /// <summary>
    /// Serialized by member name. Reordering members changes their numeric values but not their XML
    /// form.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public enum UserType {
        
        User,
        
        Merchant,
    }

    /// <summary>
    /// Declaration order gives New the value 0, so an unset field of this type reads as New.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public enum InvoiceState {
        
        New,
        
        Accepted,
        
        Rejected,
        
        Canceled,
    }

    /// <summary>
    /// Declaration order makes Protected the default value 0. It shares its last three names with
    /// InvoiceState but is a separate type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public enum TransferState {
        
        Protected,
        
        Accepted,
        
        Rejected,
        
        Canceled,
    }

    /// <summary>
    /// Passed as a nullable filter to GetInvoicesByPage. Null sends nil, while Open or Closed sends
    /// that member name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public enum InvoiceStateFilter {
        
        Open,
        
        Closed,
    }

    /// <summary>
    /// Same two names as InvoiceStateFilter, but a separate type, used only by GetTransfersByPage.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="Wallet.Processing.WebService")]
    public enum TransferStateFilter {
        
        Open,
        
        Closed,
    }
}
