/*
 * Wraps one signed-in account's session with a set of SOAP web-service proxies and exposes their
 * calls to the Windows Forms UI: security (login, password, captcha), interaction (profile,
 * contacts, groups, SMS), payment (providers, payment steps) and processing (invoices, transfers,
 * currencies, balances). The constructor must run first and obtain a session key, then UserInit
 * creates the other proxies, stamps each with that key and loads the profile, currency list and
 * balance that later members read from. Nearly every call catches its own exception, passes it to
 * CommonErrorManager.ParseException and returns null, 0 or false. DestroyUser releases the proxies
 * so UserInit can rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
namespace talnetra
{
    public class User
    {
        /// <summary>
        /// Starts as the id passed to the constructor and is replaced by the id the session ticket
        /// returns once login succeeds.
        /// </summary>
        private long _UserId;
        public string Title { get { return _Title; } }
        public long UserId { get { return _UserId; } }
        public Guid SessionKey { get { return _SessionKey; } }
        public UserInfo Ui { get { return _ui; } }
        /// <summary>
        /// Set only when UserInit has finished with profile, currencies and balance all loaded;
        /// DestroyUser resets it.
        /// </summary>
        private bool _UserIsInit = false;
        string _Title = string.Empty;
        private Guid _SessionKey = Guid.Empty;
        private UserInfo _ui = null;
        /// <summary>
        /// Kept for the life of the object and disposed in DestroyUser; the other members that use
        /// the security service each create and dispose a proxy of their own.
        /// </summary>
        private Cynevik.Services.SecurityService.SecurityService _SecurityService = null;
        private Cynevik.Services.InteractionService.InteractionService _InteractionService = null;
        private Cynevik.Services.PaymentService.PaymentService _PaymentService = null;
        private Cynevik.Services.ProcessingService.ProcessingService _ProcessingService = null;
        /// <summary>
        /// Currencies keyed by CurrencyId, filled by InitCurrencyList; null until loaded or after a
        /// failed load.
        /// </summary>
        private Dictionary<int, Cynevik.Services.ProcessingService.Currency> _CurrencyList = null;
        /// <summary>
        /// Balances keyed by CurrencyId, filled by UpdateBalance; Balance and BalanceString index
        /// it with _CurrentCurrency.
        /// </summary>
        private Dictionary<int, Cynevik.Services.ProcessingService.UserBalance> _Balance = null;
        /// <summary>
        /// Default selected currency id; 643 is the id AmountToString formats with the ruble
        /// suffix.
        /// </summary>
        private int _CurrentCurrency = 643;
        #region Security

        /// <summary>
        /// Logs in by sending the user id and the Base64 SHA-1 password hash. On success it stores
        /// the session key and the server's user id. Any failure, including the forced-update
        /// exception thrown inside the try, goes to ParseException; if that returns, _SessionKey is
        /// still Guid.Empty and IsAuth reports false.
        /// </summary>
        public User(long UserId, string Password)
        {
            _UserId = UserId;
            _SecurityService = new talnetra.Cynevik.Services.SecurityService.SecurityService();
            _SecurityService.Url = Settings.ServiceBaseUrl+"SecurityService.asmx";
            try
            {
                talnetra.Cynevik.Services.SecurityService.SessionTicket st = _SecurityService.GetSessionTicket(UserId.ToString(), talnetra.Cynevik.Services.SecurityService.LoginType.Auto, GetHashPassword(Password), "YOUR_CLIENT_APP_ID");
                // The exception thrown here is caught by the catch just below, so the update
                // message and URL reach the user through the common error handler.
                if (UpdateRequire(st))
                {
                    throw new Exception("Требуется обновление программы. \n\n" + st.ClientApplicationInfo.UpdateUrl);
                }
                // st.SessionKey is parsed as a Guid, so a malformed key throws and also ends up in
                // the catch.
                _SessionKey = new Guid(st.SessionKey);
                _UserId = st.SessionUserId;

            }
            catch (Exception ex)
            {
                CommonErrorManager.ParseException(ex, true);

            }
            
            

        }

        /// <summary>
        /// Returns true only when the server's current version differs from the hard-coded "1.0.4"
        /// and its PossibleVersion is newer. Example: current "1.0.5", possible "1.0.5" gives 1.0.5
        /// &gt; 1.0.4, so true and login is aborted. With current "1.0.5" and possible "1.0.4" it
        /// returns false and, if Settings.IsCheckUpdate is set, only shows the download notice. A
        /// PossibleVersion that Version cannot parse throws to the constructor's catch.
        /// </summary>
        private bool UpdateRequire(talnetra.Cynevik.Services.SecurityService.SessionTicket st)
        {

            if (st.ClientApplicationInfo.CurrentVersion != "1.0.4")
            {
                Version v = new Version(st.ClientApplicationInfo.PossibleVersion);
                if (v > new Version("1.0.4"))
                    return true;
                else 
                    if(Settings.IsCheckUpdate) MessageBox.Show("Доступна новая версия ПО. Скачать можно по адресу: \n\n" + st.ClientApplicationInfo.UpdateUrl);
            }
            return false;
        }

        /// <summary>
        /// Disposes the proxies that UserInit may have created and clears the session key and init
        /// flag, so IsAuth becomes false and a later UserInit call builds fresh proxies. The
        /// profile, currency and balance data stay in memory.
        /// </summary>
        public void DestroyUser()
        {
            if (_InteractionService != null) _InteractionService.Dispose();
            if (_PaymentService != null) _PaymentService.Dispose();
            if (_ProcessingService != null) _ProcessingService.Dispose();
            _SecurityService.Dispose();
            _InteractionService = null;
            _PaymentService = null;
            _ProcessingService = null;
            _SessionKey = Guid.Empty;
            _UserIsInit = false;
        }


        #endregion
        #region User

        /// <summary>
        /// Runs once per session and returns the cached true on later calls. The three proxies are
        /// created and initialized in order, and the first failure returns false. Only after all
        /// three exist does it attach a SecurityHeader carrying the session key to each. It then
        /// loads the profile, currencies and balance. It reports success only if none of those
        /// three is null, otherwise the flag stays false and the next call repeats every step with
        /// new proxies.
        /// </summary>
        public bool UserInit()
        {
            if (!_UserIsInit)
            {
                #region InteractionService
                _InteractionService = new talnetra.Cynevik.Services.InteractionService.InteractionService();
                _InteractionService.Url = Settings.ServiceBaseUrl + "InteractionService.asmx";
                try
                {
                    _InteractionService.Initialize();
                }
                catch (Exception ex)
                {
                    CommonErrorManager.ParseException(ex);
                    return _UserIsInit;
                }
                #endregion
                #region PaymentService

                _PaymentService = new talnetra.Cynevik.Services.PaymentService.PaymentService();
                _PaymentService.Url = Settings.ServiceBaseUrl + "PaymentService.asmx";
                try
                {
                    _PaymentService.Initialize();
                }
                catch (Exception ex)
                {
                    CommonErrorManager.ParseException(ex);
                    return _UserIsInit;
                }
                #endregion
                #region  ProcessingService

                _ProcessingService = new talnetra.Cynevik.Services.ProcessingService.ProcessingService();
                _ProcessingService.Url = Settings.ServiceBaseUrl + "ProcessingService.asmx";
                try
                {
                    _ProcessingService.Initialize();
                }
                catch (Exception ex)
                {
                    CommonErrorManager.ParseException(ex);
                    return _UserIsInit;
                }
                #endregion
                #region Init Session


                // The header has to be set before any call that needs the session, including the
                // GetUserInfo call a few lines below.
                _InteractionService.SecurityHeaderValue = new talnetra.Cynevik.Services.InteractionService.SecurityHeader();
                _InteractionService.SecurityHeaderValue.SessionKey = _SessionKey.ToString();

                _PaymentService.SecurityHeaderValue = new talnetra.Cynevik.Services.PaymentService.SecurityHeader();
                _PaymentService.SecurityHeaderValue.SessionKey = _SessionKey.ToString();

                _ProcessingService.SecurityHeaderValue = new talnetra.Cynevik.Services.ProcessingService.SecurityHeader();
                _ProcessingService.SecurityHeaderValue.SessionKey = _SessionKey.ToString();
                // GetUserInfo catches its own errors; when it fails, _ui keeps its previous value,
                // which on a first run is null and makes the check below fail.
                GetUserInfo();
                try
                {
                    InitCurrencyList();
                    // The balance is loaded after the currency list because, if InitCurrencyList
                    // throws, the currency list stays null and the success check below fails
                    // anyway.
                    UpdateBalance();
                }
                catch (Exception ex)
                {
                    CommonErrorManager.ParseException(ex, true);
                }
                #endregion

                if (_ui == null || _CurrencyList == null || _Balance == null)
                    return _UserIsInit;
                _UserIsInit = true;
            }
            return _UserIsInit;
        }

        /// <summary>
        /// Fetches the signed-in user's profile and copies it field by field into a new self-marked
        /// UserInfo. Gender goes through the enum's ToString, for example "Male", which the
        /// UserInfo setter recognizes.
        /// </summary>
        private void GetUserInfo()
        {
            try
            {
                talnetra.Cynevik.Services.InteractionService.UserInfo ui = _InteractionService.GetUserInfo(_UserId);
                _ui = new UserInfo(true);
                _ui.Description = ui.Description;
                _ui.Email = ui.Email;
                _ui.FirstName = ui.FirstName;
                _ui.Gender = ui.Gender.ToString();
                _ui.ICQ = ui.Icq;
                _ui.LastName = ui.LastName;
                _ui.Phone = ui.Telephone;
                _ui.Title = ui.Title;
                _ui.Url = ui.Url;
                _ui.BirthDay = ui.BirthDate;
            }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
        }


        private void UpdateSession()
        {
        }

        /// <summary>
        /// True only while a session key is held: it is set by a successful constructor and cleared
        /// by DestroyUser.
        /// </summary>
        public bool IsAuth
        {
            get { return _SessionKey != Guid.Empty; }
        }


        /// <summary>
        /// Static and sessionless: uses a short-lived registration proxy with email delivery and
        /// returns the service's result, or 0 after a reported failure.
        /// </summary>
        public static long RegisterUser(string MessageTarget, long Id, string Text)
        {
            try
            {
                using (talnetra.Cynevik.Services.RegistrationService.RegistrationService rs = new talnetra.Cynevik.Services.RegistrationService.RegistrationService())
                {
                    rs.Url = Settings.ServiceBaseUrl + "RegistrationService.asmx";
                    return rs.RegisterUser("YOUR_PARTNER_ID", talnetra.Cynevik.Services.RegistrationService.MessageDeliveryMethod.Email, MessageTarget, Id, Text);
                }
            }
            catch (Exception e)
            { CommonErrorManager.ParseException(e, true); }
            return 0;
        }

        /// <summary>
        /// Static and sessionless; the captcha id and code would come from an earlier
        /// GetCurrentCaptcha call.
        /// </summary>
        public static void RemindPassword(string Login, long CaptchaId, string CaptchaCode)
        {
            try
            {
                using (talnetra.Cynevik.Services.SecurityService.SecurityService ss = new talnetra.Cynevik.Services.SecurityService.SecurityService())
                {
                    ss.Url = Settings.ServiceBaseUrl + "SecurityService.asmx";
                    ss.RemindPassword(Login, CaptchaId, CaptchaCode);
                }
            }
            catch (Exception e)
            { CommonErrorManager.ParseException(e, true); }
        }

        /// <summary>
        /// Encodes the password with code page 1251, hashes it with SHA-1 and Base64-encodes the
        /// 20-byte digest, which always gives 28 characters. The constructor and ChangePassword
        /// both use it for the server's password comparison.
        /// </summary>
        private string GetHashPassword(string Password)
        {
            System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            return Convert.ToBase64String(sha1.ComputeHash(Encoding.GetEncoding(1251).GetBytes(Password)));
        }


        /// <summary>
        /// Decodes the 20 raw SHA-1 bytes as code-page 1251 text, one character per byte, so the
        /// result is a 20-character string rather than hex or Base64.
        /// </summary>
        private string GetSHA1String(string str)
        {
            System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hash = sha1.ComputeHash(Encoding.GetEncoding(1251).GetBytes(str));
            return Encoding.GetEncoding(1251).GetString(hash, 0, hash.Length);
        }

        #endregion
        #region Processing
        /// <summary>
        /// Requests one page of invoices with the fixed argument 11 and all five filter arguments
        /// null; returns null after a reported failure.
        /// </summary>
        public Cynevik.Services.ProcessingService.InvoicePage GetInvoiceByPage(int PageNumber)
        {
            try
            {
                return _ProcessingService.GetInvoicesByPage(PageNumber, 11, null, null, null, null, null);

            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
                return null;
            }
        }

        /// <summary>
        /// Same paging call as GetInvoiceByPage, but for transfers.
        /// </summary>
        public Cynevik.Services.ProcessingService.TransferPage GetTransferByPage(int PageNumber)
        {
            try
            {
                return _ProcessingService.GetTransfersByPage(PageNumber, 11, null, null, null, null, null);

            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
                return null;
            }

        }

        /// <summary>
        /// Requires a loaded _Balance that holds an entry for _CurrentCurrency; otherwise the
        /// dictionary lookup throws.
        /// </summary>
        public float Balance
        {
            get { return this._Balance[_CurrentCurrency].Amount; }
        }

        public string BalanceString
        {
            // Example: an amount of 150 and a currency whose Code is "RUB" give "150 RUB". This
            // needs _CurrentCurrency to be a key in both dictionaries.
            get { return this._Balance[_CurrentCurrency].Amount.ToString() + " " + _CurrencyList[_CurrentCurrency].Code; }

        }

        /// <summary>
        /// The setter accepts any id without checking it; Balance and BalanceString throw if the id
        /// is not a key in the loaded dictionaries.
        /// </summary>
        public int CurrentCurrency
        {
            get { return _CurrentCurrency; }
            set{_CurrentCurrency=value;}
        }

        /// <summary>
        /// Builds the id-to-currency map. A duplicate CurrencyId makes Add throw, and the catch
        /// then sets the list to null, which UserInit treats as failure.
        /// </summary>
        private void InitCurrencyList()
        {
            try
            {
                Cynevik.Services.ProcessingService.Currency[] curList = _ProcessingService.GetCurrencyList();
                _CurrencyList = new Dictionary<int, Cynevik.Services.ProcessingService.Currency>(curList.Length);
                for (int i = 0; i < curList.Length; i++)
                {
                    _CurrencyList.Add(curList[i].CurrencyId, curList[i]);
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
                _CurrencyList = null;
            }
        }
        /// <summary>
        /// Public so callers can refresh after a payment. The new dictionary is assigned before it
        /// is filled, so a duplicate CurrencyId leaves a partly filled map. A failed service call
        /// keeps the previous map.
        /// </summary>
        public void UpdateBalance()
        {
            try
            {
                Cynevik.Services.ProcessingService.UserBalance[] userbal = _ProcessingService.GetUserBalance();
                _Balance = new Dictionary<int, Cynevik.Services.ProcessingService.UserBalance>(userbal.Length);
                for (int i = 0; i < userbal.Length; i++)
                {
                    _Balance.Add(userbal[i].CurrencyId, userbal[i]);
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }

        /// <summary>
        /// Copies the currency values into an array in the dictionary's enumeration order; needs
        /// InitCurrencyList to have succeeded.
        /// </summary>
        public System.Array GetCurrency()
        {
            Cynevik.Services.ProcessingService.Currency[] cur = new talnetra.Cynevik.Services.ProcessingService.Currency[_CurrencyList.Values.Count];
            _CurrencyList.Values.CopyTo(cur, 0);
            return cur;
        }

        /// <summary>
        /// Maps the requested state to the matching service call; any other InvoiceState value does
        /// nothing.
        /// </summary>
        public void SetInvoiceState(long InvoiceId, talnetra.Cynevik.Services.ProcessingService.InvoiceState StateId)
        {
            try
            {
                switch (StateId)
                {
                    case talnetra.Cynevik.Services.ProcessingService.InvoiceState.Accepted:
                        _ProcessingService.AcceptInvoice(InvoiceId);
                        break;
                    case talnetra.Cynevik.Services.ProcessingService.InvoiceState.Canceled:
                        _ProcessingService.CancelInvoice(InvoiceId);
                        break;

                    case talnetra.Cynevik.Services.ProcessingService.InvoiceState.Rejected:
                        _ProcessingService.RejectInvoice(InvoiceId);
                        break;
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }


        /// <summary>
        /// Like SetInvoiceState, but only the Accepted case passes UnlockCode to the service; other
        /// TransferState values do nothing.
        /// </summary>
        public void SetTransferState(long TransferId, talnetra.Cynevik.Services.ProcessingService.TransferState StateId, string UnlockCode)
        {
            try
            {
                switch (StateId)
                {
                    case talnetra.Cynevik.Services.ProcessingService.TransferState.Accepted:
                        _ProcessingService.AcceptTransfer(TransferId, UnlockCode);
                        break;
                    case talnetra.Cynevik.Services.ProcessingService.TransferState.Canceled:
                        _ProcessingService.CancelTransfer(TransferId);
                        break;

                    case talnetra.Cynevik.Services.ProcessingService.TransferState.Rejected:
                        _ProcessingService.RejectTransfer(TransferId);
                        break;
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }

        #endregion
        #region Payment

        public talnetra.Cynevik.Services.PaymentService.ProviderGroup[] GetProviderGroups(string ProviderGroupId)
        {
            try { return _PaymentService.GetProviderGroups(ProviderGroupId); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }


        public talnetra.Cynevik.Services.PaymentService.Provider[] GetProviders(string ProviderGroupId)
        {
            try { return _PaymentService.GetProviders(ProviderGroupId); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }


        /// <summary>
        /// Passes the provider, optional payment id, form id and parameters to ProcessPayment and
        /// returns the next PaymentStep, or null after a reported failure.
        /// </summary>
        public talnetra.Cynevik.Services.PaymentService.PaymentStep GetStep(string ProviderId, long? PaymentId, string FormId, talnetra.Cynevik.Services.PaymentService.Param[] Params)
        {
            try { return _PaymentService.ProcessPayment(ProviderId, PaymentId, FormId, Params); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }

        #endregion
        #region Interaction

        public talnetra.Cynevik.Services.InteractionService.ContactGroup[] GetGroups()
        {
            try
            {
                return _InteractionService.GetContactGroups();
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
            return null;
        }

        /// <summary>
        /// A null GroupId is passed straight to the service.
        /// </summary>
        public talnetra.Cynevik.Services.InteractionService.Contact[] GetContacts(int? GroupId)
        {
            try
            {
              return   _InteractionService.GetContacts(GroupId);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
            return null;
        }

        /// <summary>
        /// Shows the wait cursor while saving, then reloads the profile so _ui holds what the
        /// server now has. Both inner calls catch their own service errors.
        /// </summary>
        public void SaveSelfInfo()
        {
            Cursor.Current = Cursors.WaitCursor;
            _ui.SaveSelfInfo(_InteractionService);
            GetUserInfo();
            Cursor.Current = Cursors.Default;
        }

       

        public void AddNewGroup(string GroupName)
        {
            try
            {
                _InteractionService.CreateContactGroup(GroupName);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }


        public void RenameGroup(int ID, string NewTitle)
        {
            try
            {
                _InteractionService.RenameContactGroup(ID, NewTitle);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }

        public void DeleteGroup(int ID)
        {
            try
            {
                _InteractionService.DeleteContactGroup(ID);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }

        public void ChangeGroup(int ContactId, int GroupId)
        {
            try
            {
                _InteractionService.ChangeContactGroup(ContactId, GroupId);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }

        }

        public void AddContact(long UserId, int GroupId)
        {
            try
            {
                _InteractionService.CreateContact(UserId, GroupId, null);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }

        public void EditContact(int ContactId,string Title)
        {
            try
            {
                _InteractionService.RenameContact(ContactId, Title);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }
        

        /// <summary>
        /// Builds a UserInfo from any user's profile with the same field mapping as the private
        /// GetUserInfo, but returns it instead of storing it in _ui.
        /// </summary>
        public UserInfo GetUserInfo(long UserId)
        {
            try
            {
                talnetra.Cynevik.Services.InteractionService.UserInfo ui = _InteractionService.GetUserInfo(UserId);
                UserInfo uin = new UserInfo(true);
                uin.Description = ui.Description;
                uin.Email = ui.Email;
                uin.FirstName = ui.FirstName;
                uin.Gender = ui.Gender.ToString();
                uin.ICQ = ui.Icq;
                uin.LastName = ui.LastName;
                uin.Phone = ui.Telephone;
                uin.Title = ui.Title;
                uin.Url = ui.Url;
                uin.BirthDay = ui.BirthDate;
                return uin;


            }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }


        /// <summary>
        /// Only the id, title, phone and email criteria are sent; every other search argument is
        /// null.
        /// </summary>
        public talnetra.Cynevik.Services.InteractionService.FindUserInfo[] FindUser(string UserId, string Title, string Phone, string Email)
        {
            try
            {
                return _InteractionService.FindUser(UserId, Title, null, null, null, null, Phone, null, Email, null);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
            return null;
        }

        public void DeleteContact(int ID)
        {
            try
            {
                _InteractionService.DeleteContact(ID);
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }
        




        #endregion
        #region UserInfo
        /// <summary>
        /// Profile data for display and editing. Gender is stored as the service enum but exposed
        /// as text. Only instances built with IsSelf true send anything in SaveSelfInfo, and every
        /// instance created in this class passes true.
        /// </summary>
        public class UserInfo
        {
            #region Properties
            private String _Description = string.Empty;
            public string Description
            {
                get { return _Description; }
                set { _Description = value; }
            }
            private string _FirstName = string.Empty;
            public string FirstName
            {
                get { return _FirstName; }
                set { _FirstName = value; }
            }
            private string _LastName = string.Empty;
            public string LastName
            {
                get { return _LastName; }
                set { _LastName = value; }
            }
            private talnetra.Cynevik.Services.InteractionService.UserGender _Gender = talnetra.Cynevik.Services.InteractionService.UserGender.Undefined;
            /// <summary>
            /// The getter returns Russian labels, and the setter accepts those labels or the
            /// English enum names. Example: "Male" from the service sets Male, the getter then
            /// shows "Мужской", and writing that label back keeps Male. Unrecognized text leaves
            /// the current value unchanged.
            /// </summary>
            public string Gender
            {
                get
                {
                    switch (_Gender)
                    {
                        case talnetra.Cynevik.Services.InteractionService.UserGender.Undefined: return "";
                        case talnetra.Cynevik.Services.InteractionService.UserGender.Male: return "Мужской";
                        case talnetra.Cynevik.Services.InteractionService.UserGender.Female: return "Женский";
                        default: return "";
                    }
                }
                set
                {
                    switch (value)
                    {
                        case "Undefined":
                        case "": _Gender = talnetra.Cynevik.Services.InteractionService.UserGender.Undefined; break;
                        case "Male":
                        case "Мужской": _Gender = talnetra.Cynevik.Services.InteractionService.UserGender.Male; break;
                        case "Female":
                        case "Женский": _Gender = talnetra.Cynevik.Services.InteractionService.UserGender.Female; break;
                        default: break;
                    }
                }
            }
            private string _Title = string.Empty;
            public string Title
            {
                get { return _Title; }
                set { _Title = value; }
            }
            private string _Phone = string.Empty;
            public string Phone
            {
                get { return _Phone; }
                set { _Phone = value; }
            }
            private string _Email = string.Empty;
            public string Email
            {
                get { return _Email; }
                set { _Email = value; }
            }
            private string _ICQ = string.Empty;
            public string ICQ
            {
                get { return _ICQ; }
                set { _ICQ = value; }
            }
            private string _Url = string.Empty;
            public string Url
            {
                get { return _Url; }
                set { _Url = value; }
            }
            private bool _IsSelf = false;
            private DateTime? _BirthDay;
            public DateTime? BirthDay
            {
                get { return _BirthDay; }
                set { _BirthDay = value; }
            }
            #endregion
            public UserInfo(bool IsSelf)
            {
                _IsSelf = IsSelf;
            }

            /// <summary>
            /// Sends every field, with gender as the enum, to SetUserInfo on the given proxy. That
            /// proxy must already carry the session header, as the one UserInit sets up does.
            /// </summary>
            public void SaveSelfInfo(Cynevik.Services.InteractionService.InteractionService InteractionService)
            {
                if (_IsSelf)
                {
                    try
                    {
                        InteractionService.SetUserInfo(_Title, _FirstName, _LastName, _BirthDay, _Gender, _Phone, _Email, 
                            _ICQ, _Url,_Description);
                    }
                    catch (Exception e)
                    {
                        CommonErrorManager.ParseException(e,true);
                    }
                }
            }
        }
        #endregion
        #region NewInvoice


        /// <summary>
        /// Reports success when the service returns a value greater than zero; a failure or a
        /// non-positive result gives false.
        /// </summary>
        public bool CreateInvoice(long ToUserId, float Amount, int CurrencyId, long? OrderId, string Description, DateTime? ExpireDate)
        {
            try
            {
                return _ProcessingService.CreateInvoice(ToUserId, Amount, CurrencyId, OrderId, Description, ExpireDate) > 0;
            }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return false;
        }

        /// <summary>
        /// Same success rule as CreateInvoice, with UnlockCode passed along to the service.
        /// </summary>
        public bool CreateTransfer(long ToUserId, float Amount, int CurrencyId, long? OrderId, string Description, DateTime? ExpireDate, string UnlockCode)
        {
            try
            {
                return _ProcessingService.CreateTransfer(ToUserId, Amount, CurrencyId, OrderId, Description, ExpireDate, UnlockCode) > 0;
            }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return false;
        }


        public talnetra.Cynevik.Services.ProcessingService.Invoice GetInvoiceInfo(long InvoiceId)
        {
            try { return _ProcessingService.GetInvoice(InvoiceId); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }

        public talnetra.Cynevik.Services.ProcessingService.Transfer GetTransferInfo(long TransferId)
        {
            try { return _ProcessingService.GetTransfer(TransferId); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }
        #endregion
        #region Settings
        /// <summary>
        /// Uses its own security proxy, stamped with the current session key. The old password is
        /// hashed the same way as at login. The new one is first turned into a 20-character SHA-1
        /// string, prefixed with the decimal user id and hashed again. For example, user 12345
        /// hashes "12345" followed by those 20 characters. The success box appears only if
        /// SetUserPassword returns without throwing.
        /// </summary>
        public void ChangePassword(string Old, string New)
        {
            try
            {
                using (talnetra.Cynevik.Services.SecurityService.SecurityService ss = new talnetra.Cynevik.Services.SecurityService.SecurityService())
                {
                    ss.Url = Settings.ServiceBaseUrl + "SecurityService.asmx";
                    ss.SecurityHeaderValue = new talnetra.Cynevik.Services.SecurityService.SecurityHeader();
                    ss.SecurityHeaderValue.SessionKey = _SessionKey.ToString();
                    ss.SetUserPassword(GetHashPassword(Old), GetHashPassword(_UserId + GetSHA1String(New)));
                    MessageBox.Show("Пароль успешно изменен", "Смена пароля", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
        }
        #endregion


        /// <summary>
        /// Static and sessionless; fetches a captcha with the fixed arguments 90 and 40, for use in
        /// RemindPassword.
        /// </summary>
        public static talnetra.Cynevik.Services.SecurityService.Captcha GetCurrentCaptcha()
        {
            try
            {
                using (talnetra.Cynevik.Services.SecurityService.SecurityService ss = new talnetra.Cynevik.Services.SecurityService.SecurityService())
                {
                    ss.Url = Settings.ServiceBaseUrl + "SecurityService.asmx";
                    return ss.GetCaptcha(90, 40);
                }
            }
            catch (Exception e)
            {
                CommonErrorManager.ParseException(e, true);
            }
            return null;
        }




        /// <summary>
        /// Formats with "F", which follows the current culture's decimal digits. Example: 1234.5
        /// with id 643 gives "1234.50 руб." in a culture that uses a point, 840 puts "$ " in front,
        /// 978 puts "€ " in front, and any other id returns the bare number.
        /// </summary>
        public static string AmountToString(float Amount, int CurrencyId)
        {
            switch (CurrencyId)
            {
                case 643: return Amount.ToString("F") + " руб.";
                case 840: return "$ " + Amount.ToString("F");
                case 978: return "€ " + Amount.ToString("F");

            }
            return Amount.ToString("F");
        }


        public talnetra.Cynevik.Services.PaymentService.Provider[] GetProvidersFavorite()
        {
            try { return _PaymentService.GetFavouriteProviders(); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }

        public talnetra.Cynevik.Services.PaymentService.Provider[] FindProviders(string SearchString)
        {
            try { return _PaymentService.FindProvider(SearchString); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return null;
        }

        /// <summary>
        /// Returns 0 after a reported failure as well, so callers cannot tell a failure from having
        /// no SMS left.
        /// </summary>
        public int GetUserSmsCountLeft()
        {
            try { return _InteractionService.GetUserSmsCountLeft(); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return 0;
        }

        /// <summary>
        /// Returns the service's result, or 0 after a reported failure.
        /// </summary>
        public int SendSMS(string PhoneTo, string Text)
        {
            try { return _InteractionService.SendUserSms(PhoneTo, Text); }
            catch (Exception e) { CommonErrorManager.ParseException(e, true); }
            return 0;
        }
    }
}
