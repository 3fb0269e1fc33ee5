// A stand-in for the wallet server's InteractionService: user info, contacts, search and SMS.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using talnetra.Cynevik.Services.InteractionService;

namespace WalletStub
{
    [WebService(Namespace = "Wallet.Interaction.WebService")]
    public class InteractionService : WebService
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
        [SoapHeader("SecurityHeaderValue")]
        public UserInfo GetUserInfo(long UserId)
        {
            Auth();
            UserRecord user = Store.User(UserId);
            UserInfo ui = new UserInfo();
            ui.Title = user.Title;
            ui.FirstName = user.FirstName;
            ui.LastName = user.LastName;
            if (!string.IsNullOrEmpty(user.BirthDate))
                ui.BirthDate = DateTime.Parse(user.BirthDate);
            ui.Gender = user.Gender;
            ui.Telephone = user.Phone;
            ui.Email = user.Email;
            ui.Icq = user.Icq;
            ui.Url = user.Url;
            ui.Description = user.Description;
            return ui;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void SetUserInfo(string Title, string FirstName, string LastName, [XmlElement(IsNullable = true)] DateTime? BirthDate, UserGender Gender, string Telephone, string Email, string Icq, string Url, string Description)
        {
            UserRecord me = Auth();
            me.Title = Title;
            me.FirstName = FirstName;
            me.LastName = LastName;
            me.BirthDate = BirthDate.HasValue ? BirthDate.Value.ToString("yyyy-MM-dd") : null;
            me.Gender = Gender;
            me.Phone = Telephone;
            me.Email = Email;
            me.Icq = Icq;
            me.Url = Url;
            me.Description = Description;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public ContactGroup[] GetContactGroups()
        {
            List<ContactGroup> groups = new List<ContactGroup>();
            groups.Add(new ContactGroup { ContactGroupId = 0, Title = "Общие" });
            foreach (GroupRecord g in Auth().Groups)
                groups.Add(new ContactGroup { ContactGroupId = g.Id, Title = g.Title });
            return groups.ToArray();
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public int CreateContactGroup(string Title)
        {
            UserRecord me = Auth();
            GroupRecord group = new GroupRecord { Id = 1, Title = Title };
            foreach (GroupRecord g in me.Groups)
                group.Id = Math.Max(group.Id, g.Id + 1);
            me.Groups.Add(group);
            return group.Id;
        }

        private GroupRecord OwnGroup(UserRecord me, int ContactGroupId)
        {
            if (ContactGroupId == 0)
                throw Store.Fault("Группу по умолчанию нельзя изменить.");
            me.CheckGroup(ContactGroupId);
            return me.Groups.Find(g => g.Id == ContactGroupId);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void RenameContactGroup(int ContactGroupId, string Title)
        {
            UserRecord me = Auth();
            OwnGroup(me, ContactGroupId).Title = Title;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void DeleteContactGroup(int ContactGroupId)
        {
            UserRecord me = Auth();
            me.Groups.Remove(OwnGroup(me, ContactGroupId));
            foreach (ContactRecord c in me.Contacts)
                if (c.Group == ContactGroupId)
                    c.Group = 0;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public Contact[] GetContacts([XmlElement(IsNullable = true)] int? ContactGroupId)
        {
            List<Contact> contacts = new List<Contact>();
            foreach (ContactRecord c in Auth().Contacts)
                if (ContactGroupId == null || c.Group == ContactGroupId)
                    contacts.Add(new Contact { ContactId = c.Id, ContactGroupId = c.Group, UserId = c.User, Title = c.Title, IsOnline = Store.IsOnline(c.User) });
            return contacts.ToArray();
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public int CreateContact(long UserId, int ContactGroupId, string Title)
        {
            UserRecord me = Auth();
            UserRecord user = Store.User(UserId);
            if (user == me)
                throw Store.Fault("Нельзя добавить в контакты самого себя.");
            if (me.Contacts.Exists(c => c.User == UserId))
                throw Store.Fault("Пользователь " + UserId + " уже есть в контактах.");
            me.CheckGroup(ContactGroupId);
            ContactRecord contact = new ContactRecord { Id = 1, Group = ContactGroupId, User = UserId, Title = Title ?? user.Title };
            foreach (ContactRecord c in me.Contacts)
                contact.Id = Math.Max(contact.Id, c.Id + 1);
            me.Contacts.Add(contact);
            return contact.Id;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void RenameContact(int ContactId, string Title)
        {
            Auth().Contact(ContactId).Title = Title;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void DeleteContact(int ContactId)
        {
            UserRecord me = Auth();
            me.Contacts.Remove(me.Contact(ContactId));
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public void ChangeContactGroup(int ContactId, int ContactGroupId)
        {
            UserRecord me = Auth();
            ContactRecord contact = me.Contact(ContactId);
            me.CheckGroup(ContactGroupId);
            contact.Group = ContactGroupId;
        }

        /// <summary>
        /// Users other than the caller that match every criterion given: the id exactly, gender
        /// and birth date exactly, text as a case-insensitive substring.
        /// </summary>
        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public FindUserInfo[] FindUser(string UserId, string Title, string FirstName, string LastName, [XmlElement(IsNullable = true)] DateTime? BirthDate, [XmlElement(IsNullable = true)] UserGender? Gender, string Telephone, string Icq, string Email, string Url)
        {
            UserRecord me = Auth();
            List<FindUserInfo> found = new List<FindUserInfo>();
            foreach (UserRecord u in Store.Data.Users)
            {
                if (u == me || (!string.IsNullOrEmpty(UserId) && u.Id.ToString() != UserId)
                    || !Has(u.Title, Title) || !Has(u.FirstName, FirstName) || !Has(u.LastName, LastName)
                    || !Has(u.Phone, Telephone) || !Has(u.Icq, Icq) || !Has(u.Email, Email) || !Has(u.Url, Url)
                    || (Gender != null && u.Gender != Gender)
                    || (BirthDate != null && (string.IsNullOrEmpty(u.BirthDate) || DateTime.Parse(u.BirthDate) != BirthDate.Value.Date)))
                    continue;
                found.Add(new FindUserInfo { UserId = u.Id, Title = u.Title });
            }
            return found.ToArray();
        }

        private static bool Has(string value, string part)
        {
            return string.IsNullOrEmpty(part) || (value != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public int GetUserSmsCountLeft()
        {
            return Auth().SmsLeft;
        }

        [WebMethod]
        [SoapHeader("SecurityHeaderValue")]
        public int SendUserSms(string PhoneTo, string Text)
        {
            UserRecord me = Auth();
            if (me.SmsLeft <= 0)
                throw Store.Fault("Лимит SMS исчерпан.");
            me.SmsLeft--;
            Store.Send(PhoneTo, Text);
            return (int)Store.NextId();
        }
    }
}
