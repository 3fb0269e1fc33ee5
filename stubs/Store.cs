// A stand-in for the wallet server: its in-memory store, seeded from data.xml, and the rules
// that several services share (sessions, captchas, balances, the outbox).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using talnetra.Cynevik.Services.InteractionService;
using talnetra.Cynevik.Services.ProcessingService;

namespace WalletStub
{
    [XmlRoot("Store")]
    public class Store
    {
        [XmlElement("Application")] public List<AppRecord> Applications = new List<AppRecord>();
        [XmlElement("Currency")] public List<CurrencyRecord> Currencies = new List<CurrencyRecord>();
        [XmlElement("User")] public List<UserRecord> Users = new List<UserRecord>();
        [XmlElement("ProviderGroup")] public List<ProviderGroupRecord> ProviderGroups = new List<ProviderGroupRecord>();
        [XmlElement("Provider")] public List<ProviderRecord> Providers = new List<ProviderRecord>();

        public static Store Data;
        public static string Outbox;
        public static Dictionary<Guid, SessionRecord> Sessions = new Dictionary<Guid, SessionRecord>();
        public static Dictionary<long, string> Captchas = new Dictionary<long, string>();
        public static Dictionary<long, PaymentRecord> Payments = new Dictionary<long, PaymentRecord>();
        public static List<Invoice> Invoices = new List<Invoice>();
        public static List<Transfer> Transfers = new List<Transfer>();
        public static Dictionary<long, string> UnlockCodes = new Dictionary<long, string>();
        public static Random Random = new Random();
        private static long _Counter = 0;

        public static void Load(string dataFile)
        {
            using (FileStream fs = File.OpenRead(dataFile))
                Data = (Store)new XmlSerializer(typeof(Store)).Deserialize(fs);
            Outbox = Path.Combine(Path.GetDirectoryName(dataFile), "outbox.txt");
            foreach (UserRecord user in Data.Users)
                user.SetPassword(user.Password);
        }

        public static long NextId()
        {
            return ++_Counter;
        }

        public static SoapException Fault(string message)
        {
            return new SoapException(message, SoapException.ClientFaultCode);
        }

        /// <summary>
        /// The user of a live session; a session lives 20 minutes from its last call.
        /// </summary>
        public static UserRecord Auth(string SessionKey)
        {
            Guid key;
            SessionRecord session;
            if (SessionKey == null || !Guid.TryParse(SessionKey, out key) || !Sessions.TryGetValue(key, out session) || !session.IsLive)
                throw Fault("Сессия не найдена или истекла. Войдите снова.");
            session.LastUsed = DateTime.Now;
            return User(session.UserId);
        }

        public static bool IsOnline(long UserId)
        {
            foreach (SessionRecord session in Sessions.Values)
                if (session.UserId == UserId && session.IsLive)
                    return true;
            return false;
        }

        public static UserRecord User(long UserId)
        {
            UserRecord user = Data.Users.Find(u => u.Id == UserId);
            if (user == null)
                throw Fault("Пользователь " + UserId + " не найден.");
            return user;
        }

        /// <summary>
        /// A login is the wallet number, the e-mail or the phone.
        /// </summary>
        public static UserRecord FindLogin(string Login)
        {
            return Data.Users.Find(u => u.Id.ToString() == Login || Same(u.Email, Login) || Same(u.Phone, Login));
        }

        public static bool Same(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A captcha's code is good for one try.
        /// </summary>
        public static void TakeCaptcha(long CaptchaId, string CaptchaCode)
        {
            string code;
            bool known = Captchas.TryGetValue(CaptchaId, out code);
            Captchas.Remove(CaptchaId);
            if (!known || code != CaptchaCode)
                throw Fault("Неверный код с картинки.");
        }

        public static string NewPassword()
        {
            return Random.Next(10000000, 99999999).ToString();
        }

        public static void Send(string To, string Text)
        {
            File.AppendAllText(Outbox, DateTime.Now.ToString("s") + "\t" + To + "\t" + Text + Environment.NewLine, Encoding.UTF8);
        }

        public static void CheckCurrency(int CurrencyId)
        {
            if (!Data.Currencies.Exists(c => c.Id == CurrencyId))
                throw Fault("Неизвестная валюта " + CurrencyId + ".");
        }
    }

    public class SessionRecord
    {
        public long UserId;
        public DateTime LastUsed = DateTime.Now;
        public bool IsLive { get { return DateTime.Now - LastUsed < TimeSpan.FromMinutes(20); } }
    }

    public class AppRecord
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string CurrentVersion;
        [XmlAttribute] public string PossibleVersion;
        [XmlAttribute] public string UpdateUrl;
    }

    public class CurrencyRecord
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public string Code;
    }

    public class UserRecord
    {
        [XmlAttribute] public long Id;
        [XmlAttribute] public UserType Type;
        /// <summary>The seed's plain password; the store keeps only PasswordHash.</summary>
        [XmlAttribute] public string Password;
        [XmlAttribute] public string Title;
        [XmlAttribute] public string FirstName;
        [XmlAttribute] public string LastName;
        [XmlAttribute] public string BirthDate;
        [XmlAttribute] public UserGender Gender;
        [XmlAttribute] public string Phone;
        [XmlAttribute] public string Email;
        [XmlAttribute] public string Icq;
        [XmlAttribute] public string Url;
        [XmlAttribute] public string Description;
        [XmlAttribute] public int SmsLeft;
        [XmlAttribute] public string Favourites = string.Empty;
        [XmlElement("Balance")] public List<BalanceRecord> Balances = new List<BalanceRecord>();
        [XmlElement("Group")] public List<GroupRecord> Groups = new List<GroupRecord>();
        [XmlElement("Contact")] public List<ContactRecord> Contacts = new List<ContactRecord>();
        [XmlIgnore] public string PasswordHash;

        private static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

        /// <summary>
        /// The hash is b64(sha1(cp1251(Id + S))), S being the SHA1 of the password as cp1251
        /// text: the form in which the client sends a new password.
        /// </summary>
        private string Hash(byte[] PasswordSha1)
        {
            using (SHA1 sha1 = SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(Cp1251.GetBytes(Id + Cp1251.GetString(PasswordSha1))));
        }

        public void SetPassword(string Password)
        {
            using (SHA1 sha1 = SHA1.Create())
                PasswordHash = Hash(sha1.ComputeHash(Cp1251.GetBytes(Password)));
            this.Password = null;
        }

        /// <summary>
        /// Checks a login hash, b64(sha1(cp1251(password))).
        /// </summary>
        public bool CheckPassword(string LoginHash)
        {
            try { return Hash(Convert.FromBase64String(LoginHash)) == PasswordHash; }
            catch (FormatException) { return false; }
        }

        public float GetBalance(int CurrencyId)
        {
            BalanceRecord b = Balances.Find(x => x.Currency == CurrencyId);
            return b == null ? 0 : b.Amount;
        }

        public void AddBalance(int CurrencyId, float Amount)
        {
            BalanceRecord b = Balances.Find(x => x.Currency == CurrencyId);
            if (b == null)
                Balances.Add(b = new BalanceRecord { Currency = CurrencyId });
            b.Amount += Amount;
        }

        public void TakeBalance(int CurrencyId, float Amount)
        {
            if (GetBalance(CurrencyId) < Amount)
                throw Store.Fault("Недостаточно средств.");
            AddBalance(CurrencyId, -Amount);
        }

        public ContactRecord Contact(int ContactId)
        {
            ContactRecord c = Contacts.Find(x => x.Id == ContactId);
            if (c == null)
                throw Store.Fault("Контакт не найден.");
            return c;
        }

        /// <summary>
        /// Group 0 always exists and is not stored.
        /// </summary>
        public void CheckGroup(int GroupId)
        {
            if (GroupId != 0 && !Groups.Exists(g => g.Id == GroupId))
                throw Store.Fault("Группа не найдена.");
        }
    }

    public class BalanceRecord
    {
        [XmlAttribute] public int Currency;
        [XmlAttribute] public float Amount;
    }

    public class GroupRecord
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public string Title;
    }

    public class ContactRecord
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public int Group;
        [XmlAttribute] public long User;
        [XmlAttribute] public string Title;
    }

    public class ProviderGroupRecord
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string Parent;
        [XmlAttribute] public string Title;
    }

    public class ProviderRecord
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string Group;
        [XmlAttribute] public string Title;
        [XmlElement("Step")] public List<StepRecord> Steps = new List<StepRecord>();
    }

    public class StepRecord
    {
        [XmlElement("Text", typeof(TextFieldRecord))]
        [XmlElement("List", typeof(ListFieldRecord))]
        public List<FieldRecord> Fields = new List<FieldRecord>();
    }

    public abstract class FieldRecord
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string Title;
        [XmlAttribute] public bool Required;
    }

    public class TextFieldRecord : FieldRecord
    {
        [XmlAttribute] public string RegEx;
        [XmlAttribute] public int MaxLength;
        [XmlAttribute] public string Default;
        /// <summary>The field whose value is taken from the payer's balance in roubles.</summary>
        [XmlAttribute] public bool IsAmount;
    }

    public class ListFieldRecord : FieldRecord
    {
        [XmlElement("Item")] public List<ListItemRecord> Items = new List<ListItemRecord>();
    }

    public class ListItemRecord
    {
        [XmlAttribute] public string Value;
        [XmlAttribute] public string Title;
    }

    public class PaymentRecord
    {
        public long UserId;
        public string ProviderId;
        public int Step;
        public Dictionary<string, string> Values = new Dictionary<string, string>();
    }
}
