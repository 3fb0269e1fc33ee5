/*
 * Drives the wallet client end to end against the stub server, with one xUnit fact per feature,
 * either through its WinForms screens or through the public calls of User. Each fact logs in the
 * seeded users 100001 and 100002 with their seed passwords, or registers or creates users of its
 * own. Screen facts show a form, fill controls found by name through Dialogs, and click menu items
 * or buttons inside Dialogs.Run. They compare what Run returns with the messages they expect, so
 * an empty result means the action reported nothing. Money and state are then re-read from the
 * server, often through a second logged-in User.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using talnetra;
using talnetra.Cynevik.Services.ProcessingService;
using Xunit;

namespace talnetra.Tests
{
    /// <summary>
    /// One test for each thing the program does, through the screens or the public calls of User.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so Server.Start runs before each one.
        /// </summary>
        public JobTests()
        {
            Server.Start();
        }

        /// <summary>
        /// Shows the contacts screen for the current user, and fails the fact if showing it reports
        /// anything.
        /// </summary>
        private static ContactsForm ShowContacts()
        {
            ContactsForm form = new ContactsForm();
            Assert.Empty(Dialogs.Run(form.Show));
            return form;
        }

        [Fact]
        public void LoginFormLogsIn()
        {
            string password;
            long id = Server.Register(out password);
            // Clearing the current user first makes the later check prove that the login form
            // itself set it.
            Program.CurrentUser = null;
            // With remembering on, a successful login must store the wallet number as
            // Settings.LastLogin, which is checked at the end.
            Settings.LoginRemember = true;
            using (LoginForm form = new LoginForm())
            {
                form.Show();
                Dialogs.Get<TextBox>(form, "txtLogin").Text = id.ToString();
                Dialogs.Get<TextBox>(form, "txtPassword").Text = password;
                Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
            }
            Assert.Equal(id, Program.CurrentUser.UserId);
            // The stub's RegisterUser copies the delivery target into Title, so this suffix shows
            // that the wallet was registered by e-mail.
            Assert.EndsWith("@mail.example", Program.CurrentUser.Ui.Title);
            // The stub's RegisterUser gives a new wallet a zero balance in every currency, so the
            // balance string starts with 0.
            Assert.Equal("0 RUB", Program.CurrentUser.BalanceString);
            Assert.Equal(id.ToString(), Settings.LastLogin);
        }

        [Fact]
        public void MainWindowShowsBalanceAndFavouritesAndOpensScreens()
        {
            User user = Server.Login(100001, "secret1");
            MainForm form = new MainForm();
            Assert.Empty(Dialogs.Run(form.Show));
            Assert.Equal(user.BalanceString, Dialogs.Get<Label>(form, "lblBalance").Text);
            ListBox providers = Dialogs.Get<ListBox>(form, "lstProviders");
            // The list holds Provider objects, and only their titles are compared, in order.
            Assert.Equal(new[] { "Мобильный оператор", "Домашний интернет" }, providers.Items.Cast<talnetra.Cynevik.Services.PaymentService.Provider>().Select(p => p.Title));
            string opened = null;
            // The second callback handles the window that the click opens: it records the caption
            // and closes the window through its own menu, so Run can return.
            Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "mnuContacts"), dlg => { opened = dlg.Text; Dialogs.Click(dlg, "mnuClose"); }));
            Assert.Equal("Мои контакты", opened);
            // Index 1 picks the second provider, whose title the opened payment screen must show
            // in label2.
            providers.SelectedIndex = 1;
            Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "menuItem1"), dlg => { opened = Dialogs.Get<Label>(dlg, "label2").Text; dlg.Close(); }));
            Assert.Equal("Домашний интернет", opened);
            Dialogs.Click(form, "mnuExit");
            // Exit only hides the main window; the session is ended separately by DestroyUser,
            // after which IsAuth must be false.
            Assert.False(form.Visible);
            user.DestroyUser();
            Assert.False(user.IsAuth);
        }

        [Fact]
        public void ContactsTreeShowsGroupsContactsAndOnlineState()
        {
            // 100002 logs in first so that it has a live session, which Store.IsOnline counts when
            // the contact's state is shown.
            Server.Login(100002, "secret2");
            Server.Login(100001, "secret1");
            using (ContactsForm form = ShowContacts())
            {
                // Each tree line reads as a group name, a colon and the contact titles, and the
                // general group Общие comes first even when it is empty.
                Assert.Equal(new[] { "Общие:", "Друзья: Мария", "Работа: Магазин" }, Dialogs.Tree(form));
                TreeNode maria = Dialogs.Select(form, "Мария");
                // A contact node's tag joins two numbers with a semicolon and ends with the user
                // id, here 100002.
                Assert.Equal("1;100002", maria.Tag);
                // Image 0 marks a contact whose user has a live session, 1 marks one without
                // (Магазин's user never logs in here), and 2 marks a group node.
                Assert.Equal(0, maria.ImageIndex);
                Assert.Equal(1, Dialogs.Select(form, "Магазин").ImageIndex);
                Assert.Equal(2, Dialogs.Select(form, "Работа").ImageIndex);
            }
        }

        [Fact]
        public void GroupsAreAddedRenamedAndDeleted()
        {
            // Fresh gives a user whose tree starts with the general group alone, which
            // Store.CheckGroup treats as group 0, a group that always exists and is not stored.
            Server.Fresh();
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Click(form, "mnuAddGroup");
                Dialogs.Get<TextBox>(form, "txtGroupName").Text = "Семья";
                Assert.Empty(Dialogs.Run(Dialogs.Get<Button>(form, "button1").PerformClick));
                Assert.Equal(new[] { "Общие:", "Семья:" }, Dialogs.Tree(form));
                Dialogs.Select(form, "Семья");
                // Renaming reuses the same name box and button1 that adding used, after the group
                // node has been selected.
                Dialogs.Click(form, "mnuGroupEdit2");
                Dialogs.Get<TextBox>(form, "txtGroupName").Text = "Родные";
                Assert.Empty(Dialogs.Run(Dialogs.Get<Button>(form, "button1").PerformClick));
                Assert.Equal(new[] { "Общие:", "Родные:" }, Dialogs.Tree(form));
                Dialogs.Select(form, "Родные");
                // Deleting reports exactly one message, and that message names the group.
                Assert.Contains("Родные", Assert.Single(Dialogs.Run(() => Dialogs.Click(form, "mnuGroupDelete2"))));
                Assert.Equal(new[] { "Общие:" }, Dialogs.Tree(form));
            }
        }

        [Fact]
        public void ContactIsFoundAndAdded()
        {
            string password;
            long found = Server.Register(out password);
            Server.Fresh().AddNewGroup("Друзья");
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Select(form, "Друзья");
                // In the search dialog the wallet number is typed, searched, the first hit
                // selected and added to the selected group.
                Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "mnuAddContact"), dlg =>
                {
                    Dialogs.Get<TextBox>(dlg, "txtUserId").Text = found.ToString();
                    Dialogs.Get<Button>(dlg, "btnFind").PerformClick();
                    Dialogs.Get<ListBox>(dlg, "lstResult").SelectedIndex = 0;
                    Dialogs.Click(dlg, "menuItem2");
                }));
                // Nodes[1] is Друзья, which follows the general group at index 0; it must hold
                // exactly the new contact, whose tag ends with the found user id.
                TreeNode contact = Assert.Single(Dialogs.Get<TreeView>(form, "treeView1").Nodes[1].Nodes.Cast<TreeNode>());
                Assert.EndsWith(";" + found, (string)contact.Tag);
            }
        }

        [Fact]
        public void ContactIsRenamedMovedAndDeleted()
        {
            User user = Server.Fresh();
            user.AddNewGroup("Друзья");
            // Group 0 is the general group, so the contact first appears under Общие with the
            // user's full title as its name.
            user.AddContact(100002, 0);
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Select(form, "Мария Сидорова");
                Dialogs.Click(form, "mnuContactEdit2");
                Dialogs.Get<TextBox>(form, "txtChangeName").Text = "Маша";
                Assert.Empty(Dialogs.Run(Dialogs.Get<Button>(form, "btnChangeName").PerformClick));
                Assert.Equal(new[] { "Общие: Маша", "Друзья:" }, Dialogs.Tree(form));
                Dialogs.Select(form, "Маша");
                Dialogs.Click(form, "mnuContactMove2");
                // Index 1 in the group box must be Друзья, the group that follows the general one.
                Dialogs.Get<ComboBox>(form, "cmbxGroups").SelectedIndex = 1;
                Assert.Empty(Dialogs.Run(Dialogs.Get<Button>(form, "ChangeGroupButton").PerformClick));
                Assert.Equal(new[] { "Общие:", "Друзья: Маша" }, Dialogs.Tree(form));
                Dialogs.Select(form, "Маша");
                // Deleting reports a single message; the check after the form closes asks the
                // server, not the tree, whether any contacts remain.
                Assert.Single(Dialogs.Run(() => Dialogs.Click(form, "mnuContactDelete2")));
                Assert.Equal(new[] { "Общие:", "Друзья:" }, Dialogs.Tree(form));
            }
            Assert.Empty(user.GetContacts(null));
        }

        [Fact]
        public void ContactInfoShowsTheUserReadOnly()
        {
            Server.Login(100001, "secret1");
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Select(form, "Мария");
                TextBox[] fields = null;
                Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "mnuContactInfo2"), dlg =>
                {
                    // The text boxes keep panel order: title, first name, last name and gender
                    // come first, and e-mail is at index 6; every one must be read-only.
                    fields = Dialogs.Get<Panel>(dlg, "GeneralPanel").Controls.OfType<TextBox>().ToArray();
                    dlg.Close();
                }));
                Assert.Equal(new[] { "Мария Сидорова", "Мария", "Сидорова", "Женский" }, fields.Take(4).Select(t => t.Text));
                Assert.Equal("maria@mail.example", fields[6].Text);
                Assert.All(fields, t => Assert.True(t.ReadOnly));
            }
        }

        [Fact]
        public void InvoiceDialogIssuesAnInvoice()
        {
            User user = Server.Fresh();
            user.AddContact(100002, 0);
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Select(form, "Мария Сидорова");
                Assert.Equal(new[] { "Счет выписан." }, Dialogs.Run(() => Dialogs.Click(form, "mnuCreateInvoice2"), dlg =>
                {
                    // The amount is typed with a decimal comma and must arrive as 25.5, so the
                    // dialog must read the comma as the decimal separator.
                    Dialogs.Get<TextBox>(dlg, "txtAmount").Text = "25,5";
                    Dialogs.Get<TextBox>(dlg, "txtDescription").Text = "за обед";
                    Dialogs.Click(dlg, "menuItem2");
                }));
            }
            // The invoice is read back as its receiver; Items[0] on page 1 is taken as the one
            // just issued.
            Invoice invoice = Server.Login(100002, "secret2").GetInvoiceByPage(1).Items[0];
            Assert.Equal(user.UserId, invoice.FromUserId);
            Assert.Equal(25.5f, invoice.Amount);
            Assert.Equal(643, invoice.CurrencyId);
            Assert.Equal("за обед", invoice.Description);
            // A new invoice stays in state New until the payer or the issuer acts on it.
            Assert.Equal(InvoiceState.New, invoice.InvoiceStateId);
        }

        [Fact]
        public void TransferDialogSendsAProtectedTransfer()
        {
            User user = Server.Login(100001, "secret1");
            float before = user.Balance;
            using (ContactsForm form = ShowContacts())
            {
                Dialogs.Select(form, "Мария");
                Assert.Equal(new[] { "Перевод отправлен." }, Dialogs.Run(() => Dialogs.Click(form, "mnuCreateTransfer2"), dlg =>
                {
                    Dialogs.Get<TextBox>(dlg, "txtAmount").Text = "10";
                    // With an unlock code the transfer waits as Protected, yet the sender's
                    // balance must already be 10 lower right after sending.
                    Dialogs.Get<TextBox>(dlg, "txtUnlockCode").Text = "777";
                    Dialogs.Click(dlg, "menuItem2");
                }));
            }
            user.UpdateBalance();
            Assert.Equal(before - 10, user.Balance);
            Transfer transfer = Server.Login(100002, "secret2").GetTransferByPage(1).Items[0];
            Assert.Equal(100001, transfer.FromUserId);
            Assert.Equal(10f, transfer.Amount);
            Assert.Equal(TransferState.Protected, transfer.TransferStateId);
        }

        [Fact]
        public void PaymentGoesThroughItsStepsAndTakesTheAmount()
        {
            User user = Server.Login(100001, "secret1");
            float before = user.Balance;
            using (PaymentStepForm form = new PaymentStepForm("mobile", "Мобильный оператор"))
            {
                Assert.Empty(Dialogs.Run(form.Show));
                Panel panel = Dialogs.Get<Panel>(form, "GeneralStepPanel");
                // The first step shows a list at panel position 3 whose value defaults to 77, and
                // a single text box that takes the number.
                Assert.Equal("77", ((ComboBox)panel.Controls[3]).SelectedValue);
                panel.Controls.OfType<TextBox>().Single().Text = "9161234567";
                Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
                // The second step holds only the amount field; the stub marks this kind of field
                // IsAmount, taken from the payer's balance, so 100 here leaves the balance 100
                // lower.
                Assert.Equal("Сумма, руб.", panel.Controls[0].Text);
                panel.Controls.OfType<TextBox>().Single().Text = "100";
                Assert.Empty(Dialogs.Run(() => Dialogs.Click(form, "menuItem2")));
                // After the last step the panel holds a single control with the acceptance text.
                Assert.Equal("Платеж принят.", panel.Controls.Cast<Control>().Single().Text);
            }
            user.UpdateBalance();
            Assert.Equal(before - 100, user.Balance);
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            string file = Path.Combine(Program.PathProgram, "settings.xml");
            try
            {
                Settings.IsShrink = true;
                Settings.LastLogin = "100001";
                Settings.LastPwd = "пароль";
                Assert.Empty(Dialogs.Run(Settings.SaveSettings));
                // The saved file must not contain the password as typed, yet loading must bring it
                // back unchanged.
                Assert.DoesNotContain("пароль", File.ReadAllText(file));
                Settings.IsShrink = false;
                Settings.LastLogin = Settings.LastPwd = string.Empty;
                Assert.Empty(Dialogs.Run(Settings.LoadSettings));
                Assert.True(Settings.IsShrink);
                Assert.Equal("100001", Settings.LastLogin);
                Assert.Equal("пароль", Settings.LastPwd);
            }
            finally
            {
                // Settings are reset even when an assertion fails, so these values stay out of the
                // other facts.
                Server.ResetSettings();
            }
        }

        [Fact]
        public void InvoicesAreAcceptedRejectedAndCanceled()
        {
            User ivan = Server.Login(100001, "secret1");
            User maria = Server.Login(100002, "secret2");
            float ivanBefore = ivan.Balance, mariaBefore = maria.Balance;
            long[] ids = new long[3];
            for (int i = 0; i < 3; i++)
            {
                // Each of the three invoices asks 100002 for 40.
                Assert.True(ivan.CreateInvoice(100002, 40, 643, null, "счет " + i, null));
                // Page 1 lists the newest first, so Items[0] is the invoice just made.
                ids[i] = ivan.GetInvoiceByPage(1).Items[0].InvoiceId;
            }
            Assert.Equal(InvoiceState.New, maria.GetInvoiceInfo(ids[0]).InvoiceStateId);
            maria.SetInvoiceState(ids[0], InvoiceState.Accepted);
            maria.SetInvoiceState(ids[1], InvoiceState.Rejected);
            ivan.SetInvoiceState(ids[2], InvoiceState.Canceled);
            // Each invoice is moved to a different final state, and the enum names are joined in
            // id order.
            Assert.Equal("Accepted Rejected Canceled", string.Join(" ", ids.Select(id => maria.GetInvoiceInfo(id).InvoiceStateId)));
            InvoicePage page = maria.GetInvoiceByPage(1);
            // The payer's page lists the same three invoices, newest first, so their ids come in
            // reverse order of creation.
            Assert.Equal(ids.Reverse(), page.Items.Take(3).Select(i => i.InvoiceId));
            Assert.Equal("Иван Петров", page.Items[0].FromUserTitle);
            ivan.UpdateBalance();
            maria.UpdateBalance();
            // Only the accepted invoice moves money: three invoices of 40 with one accepted leave
            // ivan 40 up and maria 40 down.
            Assert.Equal(ivanBefore + 40, ivan.Balance);
            Assert.Equal(mariaBefore - 40, maria.Balance);
        }

        [Fact]
        public void TransfersWaitForTheirCodeOrGoBack()
        {
            User ivan = Server.Login(100001, "secret1");
            User maria = Server.Login(100002, "secret2");
            float ivanBefore = ivan.Balance, mariaBefore = maria.Balance;
            long[] ids = new long[3];
            for (int i = 0; i < 3; i++)
            {
                // Each transfer of 15 carries its own unlock code, "код" followed by its index,
                // and the code for ids[0] is given when it is accepted.
                Assert.True(ivan.CreateTransfer(100002, 15, 643, null, "перевод " + i, null, "код" + i));
                ids[i] = ivan.GetTransferByPage(1).Items[0].TransferId;
            }
            Assert.Equal(TransferState.Protected, maria.GetTransferInfo(ids[0]).TransferStateId);
            maria.SetTransferState(ids[0], TransferState.Accepted, "код0");
            maria.SetTransferState(ids[1], TransferState.Rejected, null);
            ivan.SetTransferState(ids[2], TransferState.Canceled, null);
            Assert.Equal("Accepted Rejected Canceled", string.Join(" ", ids.Select(id => ivan.GetTransferInfo(id).TransferStateId)));
            Assert.Equal(ids.Reverse(), maria.GetTransferByPage(1).Items.Take(3).Select(t => t.TransferId));
            ivan.UpdateBalance();
            maria.UpdateBalance();
            // Of three transfers of 15, the rejected and the canceled one go back to ivan, so only
            // the accepted one counts: ivan ends 15 down and maria 15 up.
            Assert.Equal(ivanBefore - 15, ivan.Balance);
            Assert.Equal(mariaBefore + 15, maria.Balance);
        }

        [Fact]
        public void BalanceAndCurrencies()
        {
            User user = Server.Login(100001, "secret1");
            user.UpdateBalance();
            Assert.Equal(643, user.CurrentCurrency);
            // Balance and BalanceString follow CurrentCurrency, so switching to 840 shows this
            // user's seeded 20 in that currency.
            user.CurrentCurrency = 840;
            Assert.Equal(20f, user.Balance);
            Assert.Equal("20 USD", user.BalanceString);
            Assert.Equal(new[] { "RUB", "USD", "EUR" }, user.GetCurrency().Cast<Currency>().Select(c => c.Code));
        }

        [Fact]
        public void ProvidersByGroupSearchAndFavourites()
        {
            User user = Server.Login(100002, "secret2");
            // A null parent asks for the top level, which holds one group, phone; its children are
            // the two groups below.
            Assert.Equal("phone", Assert.Single(user.GetProviderGroups(null)).ProviderGroupId);
            Assert.Equal(new[] { "Мобильная связь", "Интернет" }, user.GetProviderGroups("phone").Select(g => g.Title));
            Assert.Equal("mobile", Assert.Single(user.GetProviders("mobile")).ProviderId);
            // The search ignores case, so the upper-case ИНТЕР finds inet.
            Assert.Equal("inet", Assert.Single(user.FindProviders("ИНТЕР")).ProviderId);
            // User 100002's favourites hold inet alone.
            Assert.Equal("inet", Assert.Single(user.GetProvidersFavorite()).ProviderId);
        }

        [Fact]
        public void OwnProfileIsSaved()
        {
            User user = Server.Fresh();
            user.Ui.FirstName = "Анна";
            user.Ui.Gender = "Женский";
            user.Ui.BirthDay = new DateTime(1990, 1, 2);
            Assert.Empty(Dialogs.Run(user.SaveSelfInfo));
            // The profile is read back as another user, so the check shows the server stored it,
            // not just the local Ui copy.
            User.UserInfo info = Server.Login(100001, "secret1").GetUserInfo(user.UserId);
            Assert.Equal("Анна", info.FirstName);
            Assert.Equal("Женский", info.Gender);
            Assert.Equal(new DateTime(1990, 1, 2), info.BirthDay);
        }

        [Fact]
        public void ChangedPasswordLogsInAndTheOldOneDoesNot()
        {
            string password;
            long id = Server.Register(out password);
            User user = Server.Login(id, password);
            // Changing the password reports one success message; the new password must then log
            // in.
            Assert.Equal(new[] { "Пароль успешно изменен" }, Dialogs.Run(() => user.ChangePassword(password, "новый пароль")));
            Server.Login(id, "новый пароль");
            User old = null;
            // Logging in with the old password must not throw: it reports one message and leaves
            // the User unauthenticated.
            Assert.Single(Dialogs.Run(() => old = new User(id, password)));
            Assert.False(old.IsAuth);
        }

        [Fact]
        public void RegisteredUserLogsInWithTheSentPassword()
        {
            string password;
            long id = Server.Register(out password);
            User user = Server.Login(id, password);
            Assert.Equal(id, user.UserId);
            // The stub's RegisterUser seeds a zero balance for every currency, so the new wallet
            // starts at 0.
            Assert.Equal(0f, user.Balance);
        }

        [Fact]
        public void RemindedPasswordLogsIn()
        {
            string password;
            long id = Server.Register(out password);
            talnetra.Cynevik.Services.SecurityService.Captcha captcha = User.GetCurrentCaptcha();
            // Server.Host.CaptchaCode supplies the code the stub stored for this captcha;
            // Store.TakeCaptcha drops a captcha after one try, so it is used once here.
            Assert.Empty(Dialogs.Run(() => User.RemindPassword(id.ToString(), captcha.CaptchaId, Server.Host.CaptchaCode(captcha.CaptchaId))));
            // Reminding sets a new random password, which must differ from the registration one
            // and must log in.
            Assert.NotEqual(password, Server.LastPassword(id));
            Server.Login(id, Server.LastPassword(id));
        }

        [Fact]
        public void SmsIsSentWhileTheQuotaLasts()
        {
            User user = Server.Login(100001, "secret1");
            int left = user.GetUserSmsCountLeft();
            // A positive result counts as sent, and the quota must drop by exactly one.
            Assert.True(user.SendSMS("+79990001122", "Привет") > 0);
            Assert.Equal(left - 1, user.GetUserSmsCountLeft());
            // Store.Send writes each line as the time, the target and the text, separated by tabs,
            // so the newest outbox line must end with this target and text.
            Assert.EndsWith("\t+79990001122\tПривет", File.ReadAllLines(Server.Outbox).Last());
        }

        [Fact]
        public void UsersAreFoundAndRead()
        {
            User user = Server.Login(100001, "secret1");
            // A lower-case part of the surname finds Сидорова, so the name search ignores case and
            // matches a part of the name.
            Assert.Equal(100002, Assert.Single(user.FindUser(null, "сидоров", null, null)).UserId);
            Assert.Equal(100003, Assert.Single(user.FindUser("100003", null, "+7495", null)).UserId);
            // A partial e-mail must find no one.
            Assert.Empty(user.FindUser(null, null, null, "ivan@"));
            Assert.Equal("Сидорова", user.GetUserInfo(100002).LastName);
        }
    }
}
