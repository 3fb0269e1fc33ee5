// A stand-in for the wallet server's SecurityService: session tickets, passwords and captchas.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;
using talnetra.Cynevik.Services.SecurityService;

namespace WalletStub
{
    [WebService(Namespace = "Wallet.Security.WebService")]
    public class SecurityService : WebService
    {
        public SecurityHeader SecurityHeaderValue;

        [WebMethod]
        public SessionTicket GetSessionTicket(string Login, LoginType LoginType, string PasswordHash, string ClientApplicationId)
        {
            AppRecord app = Store.Data.Applications.Find(a => a.Id == ClientApplicationId);
            if (app == null)
                throw Store.Fault("Неизвестное клиентское приложение.");
            UserRecord user = Store.FindLogin(Login);
            if (user == null || !user.CheckPassword(PasswordHash))
                throw Store.Fault("Неверный номер кошелька или пароль.");
            Guid key = Guid.NewGuid();
            Store.Sessions[key] = new SessionRecord { UserId = user.Id };
            SessionTicket st = new SessionTicket();
            st.SessionKey = key.ToString();
            st.SessionUserId = user.Id;
            st.ClientApplicationInfo = new ClientApplicationInfo();
            st.ClientApplicationInfo.CurrentVersion = app.CurrentVersion;
            st.ClientApplicationInfo.PossibleVersion = app.PossibleVersion;
            st.ClientApplicationInfo.UpdateUrl = app.UpdateUrl;
            return st;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void SetUserPassword(string OldPasswordHash, string NewPasswordHash)
        {
            UserRecord me = Store.Auth(SecurityHeaderValue == null ? null : SecurityHeaderValue.SessionKey);
            if (!me.CheckPassword(OldPasswordHash))
                throw Store.Fault("Неверный старый пароль.");
            me.PasswordHash = NewPasswordHash;
        }

        [WebMethod]
        public Captcha GetCaptcha(int Width, int Height)
        {
            Captcha captcha = new Captcha();
            captcha.CaptchaId = Store.NextId();
            string code = Store.Random.Next(1000, 9999).ToString();
            Store.Captchas[captcha.CaptchaId] = code;
            using (Bitmap bmp = new Bitmap(Width, Height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, Height / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream png = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.Black, 4, Height / 4f);
                bmp.Save(png, ImageFormat.Png);
                captcha.Image = png.ToArray();
            }
            return captcha;
        }

        [WebMethod]
        public void RemindPassword(string Login, long CaptchaId, string CaptchaCode)
        {
            Store.TakeCaptcha(CaptchaId, CaptchaCode);
            UserRecord user = Store.FindLogin(Login);
            if (user == null)
                throw Store.Fault("Пользователь " + Login + " не найден.");
            string password = Store.NewPassword();
            user.SetPassword(password);
            Store.Send(user.Email, "Новый пароль к кошельку " + user.Id + ": " + password);
        }
    }
}
