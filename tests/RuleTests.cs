/*
 * xUnit tests that drive the wallet client's forms and User calls against a test server, covering
 * login checks, version gates, button and menu states, input validation, transfer and invoice
 * rules, settings loading, amount formatting, gender mapping and error texts. Each test sets up
 * server or settings state through Server, runs the action inside Dialogs.Run and compares what
 * Run returns with the exact message texts expected, an empty result meaning no message was
 * raised. Tests share global state such as Program.CurrentUser, Settings and the server versions,
 * so those that change it put it back in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using talnetra;
using talnetra.Cynevik.Services.ProcessingService;
using Xunit;

namespace talnetra.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Server.Start is called before each one.
        /// </summary>
        public RuleTests()
        {
            Server.Start();
        }

        [Fact]
        public void LoginFormStaysOnWrongPasswordOrNonNumericId()
        {
            // Settings are reset and the current user cleared first, so no auto-login left by
            // another test can log in on Show; the null check at the end then shows the failed
            // attempts set no user.
            Server.ResetSettings();
            Program.CurrentUser = null;
            using (LoginForm form = new LoginForm())
            {
                // Showing the form must raise no message, unlike the auto-login test, where Show
                // with stored credentials logs in.
                Assert.Empty(Dialogs.Run(form.Show));
                TextBox login = Dialogs.Get<TextBox>(form, "txtLogin");
                Dialogs.Get<TextBox>(form, "txtPassword").Text = "wrong";
                login.Text = "100001";
                // A numeric id with a wrong password reaches the credential check, while a
                // non-numeric id is refused with a different text; the form stays visible after
                // both.
                Assert.Equal(new[] { "Неверный номер кошелька или пароль." }, Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
                login.Text = "ivan";
                Assert.Equal(new[] { "Введите номер кошелька цифрами." }, Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
                Assert.True(form.Visible);
            }
            Assert.Null(Program.CurrentUser);
        }

        [Fact]
        public void LoginFormLogsInAtOnceWhenAutoLoginIsSet()
        {
            string password;
            // Register gives a fresh account; with auto-login and both remember flags on and its
            // id and password stored, showing the form is expected to log in without any click.
            long id = Server.Register(out password);
            Program.CurrentUser = null;
            Settings.IsAutoLogin = Settings.LoginRemember = Settings.PwdRemember = true;
            Settings.LastLogin = id.ToString();
            Settings.LastPwd = password;
            try
            {
                using (LoginForm form = new LoginForm())
                    Assert.Empty(Dialogs.Run(() => { form.Show(); Application.DoEvents(); }));
                Assert.Equal(id, Program.CurrentUser.UserId);
            }
            finally
            {
                // Reset in finally so the auto-login flags and stored password cannot reach other
                // tests.
                Server.ResetSettings();
            }
        }

        [Fact]
        public void UpdateIsRequiredOnlyAbovePossibleVersion()
        {
            try
            {
                User user = null;
                // With the first pair the login is refused with a required-update message and
                // stays unauthenticated; only the second value changes for the next case, so it
                // alone decides between refusal and a notice.
                Server.Host.SetVersions("1.0.6", "1.0.5");
                Assert.StartsWith("Требуется обновление программы.", Assert.Single(Dialogs.Run(() => user = new User(100002, "secret2"))));
                Assert.False(user.IsAuth);
                Server.Host.SetVersions("1.0.6", "1.0.4");
                Settings.IsCheckUpdate = true;
                // With IsCheckUpdate on and the second value lowered, only a new-version notice
                // appears and the user is authenticated.
                Assert.StartsWith("Доступна новая версия ПО.", Assert.Single(Dialogs.Run(() => user = new User(100002, "secret2"))));
                Assert.True(user.IsAuth);
            }
            finally
            {
                // Restored in finally so later logins see equal versions again.
                Server.Host.SetVersions("1.0.4", "1.0.4");
            }
        }

        [Fact]
        public void EmptyNamesKeepTheOkButtonsOff()
        {
            // A contact is added so the tree has a contact node to select for the rename check.
            Server.Fresh().AddContact(100002, 0);
            ContactsForm form = new ContactsForm();
            Assert.Empty(Dialogs.Run(form.Show));
            Dialogs.Click(form, "mnuAddGroup");
            Button add = Dialogs.Get<Button>(form, "button1");
            // The add button follows the name box: off when empty, on with one character, off
            // again once cleared.
            Assert.False(add.Enabled);
            Dialogs.Get<TextBox>(form, "txtGroupName").Text = "a";
            Assert.True(add.Enabled);
            Dialogs.Get<TextBox>(form, "txtGroupName").Text = "";
            Assert.False(add.Enabled);
            Dialogs.Get<Button>(form, "button2").PerformClick();
            Dialogs.Select(form, "Мария Сидорова");
            Dialogs.Click(form, "mnuContactEdit2");
            // Clearing the rename box must turn its confirm button off in the same way.
            Dialogs.Get<TextBox>(form, "txtChangeName").Text = "";
            Assert.False(Dialogs.Get<Button>(form, "btnChangeName").Enabled);
            form.Close();
        }

        [Fact]
        public void MenusOfferOnlyWhatTheChosenNodeAllows()
        {
            Server.Fresh().AddNewGroup("Друзья");
            // The test relies on Program.CurrentUser being the user that Fresh returned.
            Program.CurrentUser.AddContact(100002, 0);
            ContactsForm form = new ContactsForm();
            Assert.Empty(Dialogs.Run(form.Show));
            Menu main = Dialogs.Get<MenuItem>(form, "mnuMenu");
            Menu context = Dialogs.Get<ContextMenu>(form, "contextMenu1");
            Func<string, bool> on = name => Dialogs.Get<MenuItem>(form, name).Enabled;
            // Popup is raised after every selection and before the checks, so the Enabled values
            // read match the selected node.
            Dialogs.Select(form, "Общие");
            Dialogs.Popup(main);
            Dialogs.Popup(context);
            // The default group can be neither edited nor deleted, and with a group chosen the
            // contact edit item is off.
            Assert.False(on("mnuGroupEdit2") || on("mnuGroupDelete2") || on("mnuGroupEdit") || on("mnuGroupDelete") || on("mnuContactEdit2"));
            // A group the user made allows edit and delete but offers no contact info or
            // possibility items.
            Dialogs.Select(form, "Друзья");
            Dialogs.Popup(main);
            Dialogs.Popup(context);
            Assert.True(on("mnuGroupEdit2") && on("mnuGroupDelete2") && on("mnuGroupEdit") && on("mnuGroupDelete"));
            Assert.False(on("mnuContactInfo2") || on("mnuContactInfo") || on("mnuPossibility2"));
            // On a contact node, info, move and possibility are on, and the group edit and delete
            // items are off.
            Dialogs.Select(form, "Мария Сидорова");
            Dialogs.Popup(main);
            Assert.True(on("mnuContactInfo2") && on("mnuContactMove2") && on("mnuPossibility2"));
            Assert.False(on("mnuGroupEdit2") || on("mnuGroupDelete2"));
            form.Close();
        }

        [Fact]
        public void PaymentValueThatBreaksThePatternIsRefused()
        {
            User user = Server.Login(100002, "secret2");
            // Balance is read before and again after, to show the refused payment took nothing.
            float before = user.Balance;
            using (PaymentStepForm form = new PaymentStepForm("inet", "Домашний интернет"))
            {
                Assert.Empty(Dialogs.Run(form.Show));
                Panel panel = Dialogs.Get<Panel>(form, "GeneralStepPanel");
                // The step panel holds a single TextBox; a value with letters breaks the field's
                // pattern, and the message names the field by the label that is the panel's first
                // control.
                panel.Controls.OfType<TextBox>().Single().Text = "12ab56";
                Assert.Equal(new[] { "Поле «Лицевой счет» заполнено неверно." }, Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
                Assert.Equal("Лицевой счет", panel.Controls[0].Text);
            }
            user.UpdateBalance();
            Assert.Equal(before, user.Balance);
        }

        [Fact]
        public void AmountThatIsNotAPositiveNumberIsNotSent()
        {
            User user = Server.Fresh();
            user.AddContact(100002, 0);
            ContactsForm form = new ContactsForm();
            Assert.Empty(Dialogs.Run(form.Show));
            Dialogs.Select(form, "Мария Сидорова");
            // Both the invoice and the transfer dialog are tried; in each, a non-number and a
            // negative amount give the same message, hence two entries per dialog.
            foreach (string menu in new[] { "mnuCreateInvoice2", "mnuCreateTransfer2" })
                Assert.Equal(new[] { "Введите сумму больше нуля.", "Введите сумму больше нуля." }, Dialogs.Run(() => Dialogs.Click(form, menu), dlg =>
                {
                    Dialogs.Get<TextBox>(dlg, "txtAmount").Text = "abc";
                    Dialogs.Click(dlg, "menuItem2");
                    Dialogs.Get<TextBox>(dlg, "txtAmount").Text = "-5";
                    Dialogs.Click(dlg, "menuItem2");
                    // The dialog is closed by hand because neither attempt was accepted.
                    dlg.Close();
                }));
            form.Close();
            // No invoices and no transfers on the fresh user show that nothing was sent.
            Assert.Equal(0, user.GetInvoiceByPage(1).TotalCount);
            Assert.Equal(0, user.GetTransferByPage(1).TotalCount);
        }

        [Fact]
        public void SearchWithNoCriteriaAsksForOne()
        {
            User user = Server.Fresh();
            ContactsForm form = new ContactsForm();
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.Equal(new[] { "Заполните хотя бы одно поле." }, Dialogs.Run(() => Dialogs.Click(form, "mnuAddContact"), dlg =>
            {
                // Find with every field empty gives the one message and leaves the result list
                // empty; menuItem1 then leaves the dialog.
                Dialogs.Get<Button>(dlg, "btnFind").PerformClick();
                Assert.Empty(Dialogs.Get<ListBox>(dlg, "lstResult").Items);
                Dialogs.Click(dlg, "menuItem1");
            }));
            form.Close();
            // The user ends with no contacts, so the empty search added none.
            Assert.Empty(user.GetContacts(null));
        }

        [Fact]
        public void MoneyMovesOnlyWithTheRightCodeAndEnoughFunds()
        {
            User ivan = Server.Login(100001, "secret1");
            User maria = Server.Login(100002, "secret2");
            // A transfer of 5 in currency 643 with a protection code; accepting it with another
            // code fails and the state stays Protected.
            Assert.True(ivan.CreateTransfer(100002, 5, 643, null, null, null, "верный"));
            long transfer = ivan.GetTransferByPage(1).Items[0].TransferId;
            Assert.Equal(new[] { "Неверный код протекции." }, Dialogs.Run(() => maria.SetTransferState(transfer, TransferState.Accepted, "другой")));
            Assert.Equal(TransferState.Protected, maria.GetTransferInfo(transfer).TransferStateId);

            User poor = Server.Fresh();
            // sent starts true, so the false checked afterwards can only come from CreateTransfer.
            bool sent = true;
            Assert.Equal(new[] { "Недостаточно средств." }, Dialogs.Run(() => sent = poor.CreateTransfer(100002, 5, 643, null, null, null, null)));
            Assert.False(sent);
            // An invoice of 5 to the fresh user cannot be accepted for lack of funds and stays
            // New.
            Assert.True(ivan.CreateInvoice(poor.UserId, 5, 643, null, null, null));
            long invoice = poor.GetInvoiceByPage(1).Items[0].InvoiceId;
            Assert.Equal(new[] { "Недостаточно средств." }, Dialogs.Run(() => poor.SetInvoiceState(invoice, InvoiceState.Accepted)));
            Assert.Equal(InvoiceState.New, poor.GetInvoiceInfo(invoice).InvoiceStateId);
        }

        [Fact]
        public void SettingsPasswordAndBrokenFile()
        {
            string file = Path.Combine(Program.PathProgram, "settings.xml");
            // Every write starts from this saved text, so each edit changes only what its lambda
            // touches.
            string saved = File.ReadAllText(file);
            try
            {
                Action<Action<XmlElement>> write = edit =>
                {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(saved);
                    edit(xml.DocumentElement);
                    xml.Save(file);
                };
                // A pwd value that isn't valid Base64 loads without a message and is kept as it
                // stands.
                write(root => root["lastAuthData"]["pwd"].InnerText = "открытый");
                Assert.Empty(Dialogs.Run(Settings.LoadSettings));
                Assert.Equal("открытый", Settings.LastPwd);
                // A valid Base64 value also comes back as the same string, with no message.
                write(root => root["lastAuthData"]["pwd"].InnerText = Convert.ToBase64String(new byte[40]));
                Assert.Empty(Dialogs.Run(Settings.LoadSettings));
                Assert.Equal(Convert.ToBase64String(new byte[40]), Settings.LastPwd);

                // Values set in memory first show what a load does with each: usephone is taken
                // from the file, the missing autoupdate element gives exactly one message, and
                // IsAutoSendReport and IsShrink keep their in-memory values.
                Settings.IsAutoSendReport = false;
                Settings.IsShrink = true;
                write(root =>
                {
                    root["main"]["usephone"].InnerText = "True";
                    root["main"].RemoveChild(root["main"]["autoupdate"]);
                });
                Assert.Single(Dialogs.Run(Settings.LoadSettings));
                Assert.True(Settings.IsUsePhone);
                Assert.False(Settings.IsAutoSendReport);
                Assert.True(Settings.IsShrink);
            }
            finally
            {
                Server.ResetSettings();
            }
        }

        [Fact]
        public void AmountToStringByCurrency()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Invariant culture makes the decimal separator a dot; the old culture is restored in
            // finally.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // Always two decimals: 643 adds a trailing "руб.", 840 and 978 put a symbol and a
                // space in front, and 398 gets no symbol.
                Assert.Equal("12.50 руб.", User.AmountToString(12.5f, 643));
                Assert.Equal("$ 12.50", User.AmountToString(12.5f, 840));
                Assert.Equal("€ 12.50", User.AmountToString(12.5f, 978));
                Assert.Equal("12.50", User.AmountToString(12.5f, 398));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UserInfoGenderBothWays()
        {
            User.UserInfo info = new User.UserInfo(false);
            Assert.Equal("", info.Gender);
            // The setter takes English or Russian: Male becomes Мужской, Женский stays, Unknown
            // leaves Женский in place and Undefined clears it.
            info.Gender = "Male";
            Assert.Equal("Мужской", info.Gender);
            info.Gender = "Женский";
            Assert.Equal("Женский", info.Gender);
            info.Gender = "Unknown";
            Assert.Equal("Женский", info.Gender);
            info.Gender = "Undefined";
            Assert.Equal("", info.Gender);
        }

        [Fact]
        public void ErrorsGiveTheServersTextOrAConnectionFailure()
        {
            User user = Server.Fresh();
            Assert.Equal(new[] { "Нельзя добавить в контакты самого себя." }, Dialogs.Run(() => user.AddContact(user.UserId, 0)));
            // The server's own text is shown and also kept in CommonErrorManager.LastErrorString.
            Assert.Equal("Нельзя добавить в контакты самого себя.", CommonErrorManager.LastErrorString);
            string url = Settings.ServiceBaseUrl;
            // Nothing is expected to listen on port 1 of localhost, so login fails with the
            // connection message instead of a server text.
            Settings.ServiceBaseUrl = "http://localhost:1/";
            try
            {
                Assert.Equal(new[] { "Нет связи с сервером. Проверьте подключение к сети." }, Dialogs.Run(() => new User(100001, "secret1")));
            }
            finally
            {
                // The base URL is restored in finally so later tests reach the test server again.
                Settings.ServiceBaseUrl = url;
            }
        }
    }
}
