/*
 * Holds the application's settings in static fields with built-in defaults, and moves them to and
 * from settings.xml in the program folder. LoadSettings reads each element or attribute into its
 * field. SaveSettings writes the fields into the same existing nodes, saves the file, and then
 * calls LoadSettings so the fields match what was written. The stored password goes through
 * ProtectPwd on save and UnprotectPwd on load, using Windows DPAPI tied to the current user. Both
 * methods expect the file and every node they touch to exist already.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace talnetra
{
    public static class Settings
    {

        /// <summary>
        /// Every field is static and shared by the whole process, and its initial value stands
        /// until LoadSettings reads that field successfully.
        /// </summary>
        private static bool _IsUsePhone = false;
        public static bool IsUsePhone
        {
            get { return _IsUsePhone; }
            set { _IsUsePhone = value; }
        }

        private static bool _IsCheckUpdate = true;
        public static bool IsCheckUpdate
        {
            get { return _IsCheckUpdate; }
            set { _IsCheckUpdate = value; }
        }

        private static bool _IsAutoSendReport = true;
        public static bool IsAutoSendReport
        {
            get { return _IsAutoSendReport; }
            set { _IsAutoSendReport = value; }
        }

        private static bool _RememberMe = false;
        public static bool RememberMe
        {
            get { return _RememberMe; }
            set { _RememberMe = value; }
        }

        private static bool _IsUseCache = false;
        public static bool IsUseCache
        {
            get { return _IsUseCache; }
            set { _IsUseCache = value; }
        }

        private static bool _IsAutoUpdateCache = false;
        public static bool IsAutoUpdateCache
        {
            get { return _IsAutoUpdateCache; }
            set { _IsAutoUpdateCache = value; }
        }

        private static bool _IsShrink = false;
        public static bool IsShrink
        {
            get { return _IsShrink; }
            set { _IsShrink = value; }
        }

        /// <summary>
        /// The default comes from the project resources and is replaced by the
        /// connection/baseurlgate element on load.
        /// </summary>
        private static string _ServiceBaseUrl = talnetra.Properties.Resources.ServicesURL;
        public static string ServiceBaseUrl
        {
            get { return _ServiceBaseUrl; }
            set { _ServiceBaseUrl = value; }
        }

        private static bool _IsIgnoreCert = false;
        public static bool IsIgnoreCert
        {
            get { return _IsIgnoreCert; }
            set { _IsIgnoreCert = value; }
        }

        private static bool _IsAutoLogin = false;
        public static bool IsAutoLogin
        {
            get { return _IsAutoLogin; }
            set { _IsAutoLogin = value; }
        }

        private static string _LastLogin = string.Empty;
        public static string LastLogin
        {
            get { return _LastLogin; }
            set { _LastLogin = value; }
        }

        /// <summary>
        /// Held as plain text in memory; only the copy written to the file is encrypted.
        /// </summary>
        private static string _LastPwd = string.Empty;
        public static string LastPwd
        {
            get { return _LastPwd; }
            set { _LastPwd = value; }
        }

        private static bool _LoginRemember = false;
        public static bool LoginRemember
        {
            get { return _LoginRemember; }
            set { _LoginRemember = value; }
        }

        private static bool _PwdRemember = false;
        public static bool PwdRemember
        {
            get { return _PwdRemember; }
            set { _PwdRemember = value; }
        }

        /// <summary>
        /// Assigns fields in the order listed. A missing node (the indexer returns null) or a
        /// non-boolean value throws and stops the sequence, so fields read earlier keep the file's
        /// values and later ones keep their previous values before the message box is shown. Load
        /// is outside the try, so a missing or malformed file throws to the caller.
        /// </summary>
        public static void LoadSettings()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Program.PathProgram + "\\settings.xml");
            try
            {
                _RememberMe = bool.Parse(xml.DocumentElement["main"]["remember"].InnerText);
                _IsUsePhone = bool.Parse(xml.DocumentElement["main"]["usephone"].InnerText);
                _IsCheckUpdate = bool.Parse(xml.DocumentElement["main"]["autoupdate"].InnerText);
                _IsAutoSendReport = bool.Parse(xml.DocumentElement["main"]["autosendreport"].InnerText);
                _ServiceBaseUrl = xml.DocumentElement["connection"]["baseurlgate"].InnerText;
                _IsIgnoreCert = bool.Parse(xml.DocumentElement["connection"]["certignore"].InnerText);
                // The cache flags are attributes of the cache element, not child elements like the
                // other settings.
                _IsUseCache = bool.Parse(xml.DocumentElement["cache"].Attributes["isuse"].InnerText);
                _IsAutoUpdateCache = bool.Parse(xml.DocumentElement["cache"].Attributes["autoupdate"].InnerText);
                _IsShrink = bool.Parse(xml.DocumentElement["cache"].Attributes["shrink"].InnerText);
                _IsAutoLogin = bool.Parse(xml.DocumentElement["lastAuthData"]["isAutoLogin"].InnerText);
                _LastLogin = xml.DocumentElement["lastAuthData"]["login"].InnerText;
                // Decrypts the stored value, or keeps it as is if it is not a protected Base64
                // string.
                _LastPwd = UnprotectPwd(xml.DocumentElement["lastAuthData"]["pwd"].InnerText);
                // The remember flags are attributes on the login and pwd elements themselves.
                _LoginRemember = bool.Parse(xml.DocumentElement["lastAuthData"]["login"].Attributes["remember"].InnerText);
                _PwdRemember = bool.Parse(xml.DocumentElement["lastAuthData"]["pwd"].Attributes["remember"].InnerText);
            }
            catch
            {
                MessageBox.Show("При считывании настроек произошла ошибка. Будут загружены настройки по умалчанию.");
            }

        }

        private static void CreateSetupFile()
        {
 
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes with DPAPI in CurrentUser scope with no extra entropy and
        /// returns Base64, so only the same Windows user can read it back. Null or empty is
        /// returned unchanged, so an unset password stays empty in the file.
        /// </summary>
        private static string ProtectPwd(string pwd)
        {
            if (string.IsNullOrEmpty(pwd))
                return pwd;
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(pwd), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Reverses ProtectPwd. Text that is not valid Base64 or fails to decrypt is returned
        /// unchanged, so a plain password in the file still loads. For example, "secret" is six
        /// characters, not a multiple of four, so FromBase64String throws FormatException and
        /// "secret" comes back as is. Null or empty is also returned unchanged.
        /// </summary>
        private static string UnprotectPwd(string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return stored;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

        public static void SaveSettings()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Program.PathProgram + "\\settings.xml");
            try
            {
                // bool.ToString writes "True" or "False", which bool.Parse in LoadSettings reads
                // back without regard to case.
                xml.DocumentElement["main"]["remember"].InnerText = _RememberMe.ToString();
                xml.DocumentElement["main"]["usephone"].InnerText = _IsUsePhone.ToString();
                xml.DocumentElement["main"]["autoupdate"].InnerText = _IsCheckUpdate.ToString();
                xml.DocumentElement["main"]["autosendreport"].InnerText =  _IsAutoSendReport.ToString();
                xml.DocumentElement["connection"]["baseurlgate"].InnerText = _ServiceBaseUrl;
                xml.DocumentElement["connection"]["certignore"].InnerText = _IsIgnoreCert.ToString();
                xml.DocumentElement["cache"].Attributes["isuse"].InnerText = _IsUseCache.ToString();
                xml.DocumentElement["cache"].Attributes["autoupdate"].InnerText = _IsAutoUpdateCache.ToString();
                xml.DocumentElement["cache"].Attributes["shrink"].InnerText = _IsShrink.ToString();
                xml.DocumentElement["lastAuthData"]["isAutoLogin"].InnerText = _IsAutoLogin.ToString();
                xml.DocumentElement["lastAuthData"]["login"].InnerText = _LastLogin;
                // Only the encrypted form is written; _LastPwd itself stays plain.
                xml.DocumentElement["lastAuthData"]["pwd"].InnerText = ProtectPwd(_LastPwd);
                xml.DocumentElement["lastAuthData"]["login"].Attributes["remember"].InnerText = _LoginRemember.ToString();
                xml.DocumentElement["lastAuthData"]["pwd"].Attributes["remember"].InnerText = _PwdRemember.ToString();

                // Runs only after every node assignment succeeds, so a missing node leaves the
                // file on disk unchanged.
                xml.Save(Program.PathProgram + "\\settings.xml");

                // Reloading runs the saved password back through UnprotectPwd and refreshes every
                // field from the file just written.
                LoadSettings();
            }
            catch
            {
                // Exceptions from the assignments, the save or the reload end here as a message,
                // so the caller never sees them.
                MessageBox.Show("При сохранении настроек произошла ошибка.");
            }
        }
    }
}
