// A stand-in for the wallet server's RegistrationService: new users.
using System;
using System.Web.Services;
using talnetra.Cynevik.Services.RegistrationService;

namespace WalletStub
{
    [WebService(Namespace = "Wallet.Registration.WebService")]
    public class RegistrationService : WebService
    {
        [WebMethod]
        public void Initialize()
        {
        }

        [WebMethod]
        public long RegisterUser(string RegistratorId, MessageDeliveryMethod MessageDeliveryMethod, string MessageTarget, long CaptchaId, string CaptchaCode)
        {
            Store.TakeCaptcha(CaptchaId, CaptchaCode);
            if (string.IsNullOrEmpty(MessageTarget) || Store.Data.Users.Exists(u => Store.Same(u.Email, MessageTarget) || Store.Same(u.Phone, MessageTarget)))
                throw Store.Fault("Адрес " + MessageTarget + " пуст или уже занят.");
            UserRecord user = new UserRecord();
            foreach (UserRecord u in Store.Data.Users)
                user.Id = Math.Max(user.Id, u.Id + 1);
            user.Title = MessageTarget;
            if (MessageDeliveryMethod == MessageDeliveryMethod.Email)
                user.Email = MessageTarget;
            else
                user.Phone = MessageTarget;
            foreach (CurrencyRecord c in Store.Data.Currencies)
                user.AddBalance(c.Id, 0);
            string password = Store.NewPassword();
            user.SetPassword(password);
            Store.Data.Users.Add(user);
            Store.Send(MessageTarget, "Номер кошелька: " + user.Id + ", пароль: " + password);
            return user.Id;
        }
    }
}
