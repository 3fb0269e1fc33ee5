// A stand-in for the wallet server's ProcessingService: currencies, balances, invoices and transfers.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using talnetra.Cynevik.Services.ProcessingService;

namespace WalletStub
{
    [WebService(Namespace = "Wallet.Processing.WebService")]
    public class ProcessingService : WebService
    {
        public SecurityHeader SecurityHeaderValue;

        private UserRecord Auth()
        {
            return Store.Auth(SecurityHeaderValue == null ? null : SecurityHeaderValue.SessionKey);
        }

        [WebMethod]
        public void Initialize()
        {
        }

        [WebMethod]
        public Currency[] GetCurrencyList()
        {
            return Store.Data.Currencies.ConvertAll(c => new Currency { CurrencyId = c.Id, Code = c.Code }).ToArray();
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public UserBalance[] GetUserBalance()
        {
            UserRecord me = Auth();
            return Store.Data.Currencies.ConvertAll(c => new UserBalance { CurrencyId = c.Id, Amount = me.GetBalance(c.Id) }).ToArray();
        }

        /// <summary>
        /// Checks a new invoice's or transfer's amount, currency and other party.
        /// </summary>
        private static UserRecord Counterpart(UserRecord me, long ToUserId, float Amount, int CurrencyId)
        {
            if (!(Amount > 0))
                throw Store.Fault("Сумма должна быть больше нуля.");
            Store.CheckCurrency(CurrencyId);
            UserRecord to = Store.User(ToUserId);
            if (to == me)
                throw Store.Fault("Получатель совпадает с отправителем.");
            return to;
        }

        #region Invoices

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public long CreateInvoice(long ToUserId, float Amount, int CurrencyId, [XmlElement(IsNullable = true)] long? OrderId, string Description, [XmlElement(IsNullable = true)] DateTime? ExpireDate)
        {
            UserRecord me = Auth();
            UserRecord to = Counterpart(me, ToUserId, Amount, CurrencyId);
            Invoice invoice = new Invoice
            {
                InvoiceId = Store.NextId(), FromUserId = me.Id, FromUserTitle = me.Title, FromUserType = me.Type,
                ToUserId = to.Id, ToUserTitle = to.Title, ToUserType = to.Type, Amount = Amount, CurrencyId = CurrencyId,
                OrderId = (int?)OrderId, Description = Description, CreateDate = DateTime.Now, UpdateDate = DateTime.Now,
                ExpireDate = ExpireDate, InvoiceStateId = InvoiceState.New
            };
            Store.Invoices.Add(invoice);
            return invoice.InvoiceId;
        }

        /// <summary>
        /// An invoice of one of the caller's; with a party given, the caller must be that party
        /// and the invoice still new.
        /// </summary>
        private Invoice FindInvoice(long InvoiceId, bool? ByPayer)
        {
            UserRecord me = Auth();
            Invoice invoice = Store.Invoices.Find(i => i.InvoiceId == InvoiceId && (i.FromUserId == me.Id || i.ToUserId == me.Id));
            if (invoice == null)
                throw Store.Fault("Счет " + InvoiceId + " не найден.");
            if (ByPayer != null && (ByPayer.Value ? invoice.ToUserId : invoice.FromUserId) != me.Id)
                throw Store.Fault("Это действие со счетом " + InvoiceId + " вам недоступно.");
            if (ByPayer != null && invoice.InvoiceStateId != InvoiceState.New)
                throw Store.Fault("Счет " + InvoiceId + " уже закрыт.");
            return invoice;
        }

        private static Invoice SetState(Invoice invoice, InvoiceState state)
        {
            invoice.InvoiceStateId = state;
            invoice.UpdateDate = DateTime.Now;
            return invoice;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Invoice AcceptInvoice(long InvoiceId)
        {
            Invoice invoice = FindInvoice(InvoiceId, true);
            Store.User(invoice.ToUserId).TakeBalance(invoice.CurrencyId, invoice.Amount);
            Store.User(invoice.FromUserId).AddBalance(invoice.CurrencyId, invoice.Amount);
            return SetState(invoice, InvoiceState.Accepted);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Invoice RejectInvoice(long InvoiceId)
        {
            return SetState(FindInvoice(InvoiceId, true), InvoiceState.Rejected);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Invoice CancelInvoice(long InvoiceId)
        {
            return SetState(FindInvoice(InvoiceId, false), InvoiceState.Canceled);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Invoice GetInvoice(long InvoiceId)
        {
            return FindInvoice(InvoiceId, null);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public InvoicePage GetInvoicesByPage(int PageNumber, [XmlElement(IsNullable = true)] int? ItemsPerPage, [XmlElement(IsNullable = true)] long? FromUserId, [XmlElement(IsNullable = true)] long? ToUserId, [XmlElement(IsNullable = true)] DateTime? FromCreateDate, [XmlElement(IsNullable = true)] DateTime? ToCreateDate, [XmlElement(IsNullable = true)] InvoiceStateFilter? StateFilter)
        {
            UserRecord me = Auth();
            List<Invoice> items = Store.Invoices.FindAll(i => (i.FromUserId == me.Id || i.ToUserId == me.Id)
                && Matches(i.FromUserId, i.ToUserId, i.CreateDate, i.InvoiceStateId == InvoiceState.New, FromUserId, ToUserId, FromCreateDate, ToCreateDate, StateFilter == null ? (bool?)null : StateFilter == InvoiceStateFilter.Open));
            InvoicePage page = new InvoicePage();
            page.TotalCount = items.Count;
            page.Items = Page(items, PageNumber, ItemsPerPage);
            return page;
        }

        #endregion
        #region Transfers

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public long CreateTransfer(long ToUserId, float Amount, int CurrencyId, [XmlElement(IsNullable = true)] long? OrderId, string Description, [XmlElement(IsNullable = true)] DateTime? ExpireDate, string UnlockCode)
        {
            UserRecord me = Auth();
            UserRecord to = Counterpart(me, ToUserId, Amount, CurrencyId);
            me.TakeBalance(CurrencyId, Amount);
            bool isProtected = !string.IsNullOrEmpty(UnlockCode);
            Transfer transfer = new Transfer
            {
                TransferId = Store.NextId(), FromUserId = me.Id, FromUserTitle = me.Title, FromUserType = me.Type,
                ToUserId = to.Id, ToUserTitle = to.Title, ToUserType = to.Type, Amount = Amount, CurrencyId = CurrencyId,
                OrderId = OrderId, Description = Description, CreateDate = DateTime.Now, UpdateDate = DateTime.Now,
                ExpireDate = ExpireDate, IsProtected = isProtected, TransferStateId = isProtected ? TransferState.Protected : TransferState.Accepted
            };
            if (isProtected)
                Store.UnlockCodes[transfer.TransferId] = UnlockCode;
            else
                to.AddBalance(CurrencyId, Amount);
            Store.Transfers.Add(transfer);
            return transfer.TransferId;
        }

        /// <summary>
        /// A transfer of one of the caller's; with a party given, the caller must be that party
        /// and the transfer still waiting for its code.
        /// </summary>
        private Transfer FindTransfer(long TransferId, bool? ByRecipient)
        {
            UserRecord me = Auth();
            Transfer transfer = Store.Transfers.Find(t => t.TransferId == TransferId && (t.FromUserId == me.Id || t.ToUserId == me.Id));
            if (transfer == null)
                throw Store.Fault("Перевод " + TransferId + " не найден.");
            if (ByRecipient != null && (ByRecipient.Value ? transfer.ToUserId : transfer.FromUserId) != me.Id)
                throw Store.Fault("Это действие с переводом " + TransferId + " вам недоступно.");
            if (ByRecipient != null && transfer.TransferStateId != TransferState.Protected)
                throw Store.Fault("Перевод " + TransferId + " уже закрыт.");
            return transfer;
        }

        /// <summary>
        /// Closes a waiting transfer: accepted credits the recipient, otherwise the sender gets
        /// the money back.
        /// </summary>
        private static Transfer Close(Transfer transfer, TransferState state)
        {
            Store.User(state == TransferState.Accepted ? transfer.ToUserId : transfer.FromUserId).AddBalance(transfer.CurrencyId, transfer.Amount);
            transfer.TransferStateId = state;
            transfer.UpdateDate = DateTime.Now;
            return transfer;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Transfer AcceptTransfer(long TransferId, string UnlockCode)
        {
            Transfer transfer = FindTransfer(TransferId, true);
            if (Store.UnlockCodes[TransferId] != UnlockCode)
                throw Store.Fault("Неверный код протекции.");
            return Close(transfer, TransferState.Accepted);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Transfer RejectTransfer(long TransferId)
        {
            return Close(FindTransfer(TransferId, true), TransferState.Rejected);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Transfer CancelTransfer(long TransferId)
        {
            return Close(FindTransfer(TransferId, false), TransferState.Canceled);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Transfer GetTransfer(long TransferId)
        {
            return FindTransfer(TransferId, null);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public TransferPage GetTransfersByPage(int PageNumber, [XmlElement(IsNullable = true)] int? ItemsPerPage, [XmlElement(IsNullable = true)] long? FromUserId, [XmlElement(IsNullable = true)] long? ToUserId, [XmlElement(IsNullable = true)] DateTime? FromCreateDate, [XmlElement(IsNullable = true)] DateTime? ToCreateDate, [XmlElement(IsNullable = true)] TransferStateFilter? StateFilter)
        {
            UserRecord me = Auth();
            List<Transfer> items = Store.Transfers.FindAll(t => (t.FromUserId == me.Id || t.ToUserId == me.Id)
                && Matches(t.FromUserId, t.ToUserId, t.CreateDate, t.TransferStateId == TransferState.Protected, FromUserId, ToUserId, FromCreateDate, ToCreateDate, StateFilter == null ? (bool?)null : StateFilter == TransferStateFilter.Open));
            TransferPage page = new TransferPage();
            page.TotalCount = items.Count;
            page.Items = Page(items, PageNumber, ItemsPerPage);
            return page;
        }

        #endregion

        private static bool Matches(long From, long To, DateTime Created, bool IsOpen, long? FromUserId, long? ToUserId, DateTime? FromCreateDate, DateTime? ToCreateDate, bool? Open)
        {
            return (FromUserId == null || From == FromUserId) && (ToUserId == null || To == ToUserId)
                && (FromCreateDate == null || Created >= FromCreateDate) && (ToCreateDate == null || Created <= ToCreateDate)
                && (Open == null || IsOpen == Open);
        }

        /// <summary>
        /// Page PageNumber (from 1) of the items, newest first.
        /// </summary>
        private static T[] Page<T>(List<T> items, int PageNumber, int? ItemsPerPage)
        {
            int perPage = ItemsPerPage ?? 20;
            List<T> newestFirst = new List<T>(items);
            newestFirst.Reverse();
            int start = Math.Max(PageNumber - 1, 0) * perPage;
            return newestFirst.GetRange(Math.Min(start, newestFirst.Count), Math.Max(0, Math.Min(perPage, newestFirst.Count - start))).ToArray();
        }
    }
}
