// A stand-in for the wallet server's PaymentService: providers and step-by-step payments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using talnetra.Cynevik.Services.PaymentService;

namespace WalletStub
{
    [WebService(Namespace = "Wallet.Payment.WebService")]
    public class PaymentService : WebService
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

        /// <summary>
        /// The groups under the given one; null or empty gives the top ones.
        /// </summary>
        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public ProviderGroup[] GetProviderGroups(string ProviderGroupId)
        {
            Auth();
            List<ProviderGroup> groups = new List<ProviderGroup>();
            foreach (ProviderGroupRecord g in Store.Data.ProviderGroups)
                if ((g.Parent ?? string.Empty) == (ProviderGroupId ?? string.Empty))
                    groups.Add(new ProviderGroup { ProviderGroupId = g.Id, Title = g.Title });
            return groups.ToArray();
        }

        private Provider[] Providers(Predicate<ProviderRecord> match)
        {
            Auth();
            List<Provider> providers = new List<Provider>();
            foreach (ProviderRecord p in Store.Data.Providers)
                if (match(p))
                    providers.Add(new Provider { ProviderId = p.Id, Title = p.Title });
            return providers.ToArray();
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Provider[] GetProviders(string ProviderGroupId)
        {
            return Providers(p => p.Group == ProviderGroupId);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Provider[] GetFavouriteProviders()
        {
            List<string> favourites = new List<string>(Auth().Favourites.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            return Providers(p => favourites.Contains(p.Id));
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Provider[] FindProvider(string SearchString)
        {
            return Providers(p => p.Title.IndexOf(SearchString ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Without a payment id a payment starts at step 1; otherwise the values of the current
        /// step's form are checked and kept, and the next step comes back. After the last step
        /// the amount is taken from the payer's roubles.
        /// </summary>
        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public PaymentStep ProcessPayment(string ProviderId, [XmlElement(IsNullable = true)] long? PaymentId, string FormId, Param[] Params)
        {
            UserRecord me = Auth();
            ProviderRecord provider = Store.Data.Providers.Find(p => p.Id == ProviderId);
            if (provider == null)
                throw Store.Fault("Провайдер " + ProviderId + " не найден.");
            PaymentStep step = new PaymentStep();
            PaymentRecord payment;
            if (PaymentId == null)
            {
                payment = new PaymentRecord { UserId = me.Id, ProviderId = ProviderId, Step = 1 };
                step.PaymentId = Store.NextId();
                Store.Payments[step.PaymentId] = payment;
                step.State = PaymentState.Created;
            }
            else
            {
                if (!Store.Payments.TryGetValue(PaymentId.Value, out payment) || payment.UserId != me.Id || payment.ProviderId != ProviderId || payment.Step > provider.Steps.Count)
                    throw Store.Fault("Платеж " + PaymentId + " не найден.");
                if (FormId != FormIdOf(payment))
                    throw Store.Fault("Форма " + FormId + " не относится к текущему шагу платежа.");
                foreach (FieldRecord field in provider.Steps[payment.Step - 1].Fields)
                    payment.Values[field.Id] = Check(field, Params);
                step.PaymentId = PaymentId.Value;
                step.State = payment.Step == provider.Steps.Count ? PaymentState.Accepted : PaymentState.Updated;
                if (step.State == PaymentState.Accepted)
                    Pay(me, provider, payment);
                payment.Step++;
            }
            step.StepCount = provider.Steps.Count;
            step.Step = Math.Min(payment.Step, provider.Steps.Count);
            if (step.State != PaymentState.Accepted)
                step.Form = BuildForm(provider.Steps[payment.Step - 1], FormIdOf(payment));
            return step;
        }

        private static string FormIdOf(PaymentRecord payment)
        {
            return payment.ProviderId + "-" + payment.Step;
        }

        private static Form BuildForm(StepRecord stepRecord, string FormId)
        {
            Form form = new Form();
            form.FormId = FormId;
            form.Fields = new Field[stepRecord.Fields.Count];
            for (int i = 0; i < form.Fields.Length; i++)
            {
                FieldRecord record = stepRecord.Fields[i];
                TextFieldRecord text = record as TextFieldRecord;
                if (text != null)
                    form.Fields[i] = new ScalarField { DefaultValue = text.Default, RegEx = text.RegEx, MaxLength = text.MaxLength };
                else
                {
                    List<ListItem> items = new List<ListItem>();
                    foreach (ListItemRecord item in ((ListFieldRecord)record).Items)
                        items.Add(new ListItem { Title = item.Title, Value = item.Value });
                    form.Fields[i] = new ListField { Items = items.ToArray() };
                }
                form.Fields[i].FieldId = record.Id;
                form.Fields[i].Title = record.Title;
                form.Fields[i].TabOrder = i;
            }
            return form;
        }

        /// <summary>
        /// The value sent for a field, checked against it: required, the pattern as a whole
        /// match, the maximum length, or one of the list's values.
        /// </summary>
        private static string Check(FieldRecord field, Param[] Params)
        {
            Param param = Array.Find(Params ?? new Param[0], p => p != null && p.FieldId == field.Id);
            string value = null;
            if (param is ScalarParam)
                value = ((ScalarParam)param).Value;
            else if (param is ListParam && ((ListParam)param).Items != null && ((ListParam)param).Items.Length > 0)
                value = ((ListParam)param).Items[0];
            if (string.IsNullOrEmpty(value))
            {
                if (field.Required)
                    throw Store.Fault("Поле «" + field.Title + "» не заполнено.");
                return value;
            }
            TextFieldRecord text = field as TextFieldRecord;
            ListFieldRecord list = field as ListFieldRecord;
            if (text != null && ((text.MaxLength > 0 && value.Length > text.MaxLength) || (!string.IsNullOrEmpty(text.RegEx) && !Regex.IsMatch(value, "^(?:" + text.RegEx + ")$"))))
                throw Store.Fault("Поле «" + field.Title + "» заполнено неверно.");
            if (list != null && !list.Items.Exists(i => i.Value == value))
                throw Store.Fault("В поле «" + field.Title + "» нет значения " + value + ".");
            return value;
        }

        private static void Pay(UserRecord me, ProviderRecord provider, PaymentRecord payment)
        {
            foreach (StepRecord s in provider.Steps)
                foreach (FieldRecord field in s.Fields)
                    if (field is TextFieldRecord && ((TextFieldRecord)field).IsAmount)
                        me.TakeBalance(643, float.Parse(payment.Values[field.Id].Replace(',', '.'), CultureInfo.InvariantCulture));
        }
    }
}
