using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using talnetra;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace talnetra.Tests
{
    /// <summary>
    /// The stand-in server of stubs/, started once in this process on a free loopback port from
    /// a copy of its seed, with the program pointed at it.
    /// </summary>
    public static class Server
    {
        public static readonly WalletStub.Host Host;
        public static readonly string Outbox;
        private static readonly string Root;
        private static readonly string Url;

        static Server()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "stubs", "data.xml")))
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            string site = Path.Combine(Root, "stubs");
            string temp = Path.Combine(Path.GetTempPath(), "talnetra-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            File.Copy(Path.Combine(site, "data.xml"), Path.Combine(temp, "data.xml"));
            Outbox = Path.Combine(temp, "outbox.txt");
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Host = WalletStub.Host.Start(site, port, Path.Combine(temp, "data.xml"));
            Url = "http://localhost:" + port + "/";
            ResetSettings();
        }

        /// <summary>
        /// Puts back the settings.xml that ships with the program, loads it and points the
        /// program at the server.
        /// </summary>
        public static void ResetSettings()
        {
            File.Copy(Path.Combine(Root, "src", "settings.xml"), Path.Combine(Program.PathProgram, "settings.xml"), true);
            Settings.LoadSettings();
            Settings.ServiceBaseUrl = Url;
        }

        /// <summary>
        /// Makes sure the server runs; the static constructor does the work.
        /// </summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Logs in as the program does: the session, then UserInit.
        /// </summary>
        public static User Login(long UserId, string Password)
        {
            User user = new User(UserId, Password);
            Assert.True(user.IsAuth);
            Assert.True(user.UserInit());
            Program.CurrentUser = user;
            return user;
        }

        /// <summary>
        /// Registers a new user through the public calls and returns its id and password.
        /// </summary>
        public static long Register(out string Password)
        {
            talnetra.Cynevik.Services.SecurityService.Captcha captcha = User.GetCurrentCaptcha();
            long id = User.RegisterUser(Guid.NewGuid().ToString("N") + "@mail.example", captcha.CaptchaId, Host.CaptchaCode(captcha.CaptchaId));
            Password = LastPassword(id);
            return id;
        }

        /// <summary>
        /// A new user, logged in.
        /// </summary>
        public static User Fresh()
        {
            string password;
            long id = Register(out password);
            return Login(id, password);
        }

        /// <summary>
        /// The password in the last message of the outbox that names the user.
        /// </summary>
        public static string LastPassword(long UserId)
        {
            string line = File.ReadAllLines(Outbox).Last(l => l.Contains(UserId.ToString()));
            return Regex.Match(line, @"пароль[^:]*: *(\d+)").Groups[1].Value;
        }
    }

    /// <summary>
    /// Answers the dialogs that open while an action runs: a message box is answered Yes (or OK)
    /// and its text kept; any other form goes to the given handler, run from the form's own
    /// message loop so that the dialogs it opens are answered too.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (seen.Contains(form) || !form.Visible)
                            continue;
                        seen.Add(form);
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            texts.Add((string)text.GetValue(form));
                            form.DialogResult = DialogResult.Yes;
                        }
                        else
                            form.BeginInvoke(new Action(delegate
                            {
                                try { answer(form); }
                                catch (Exception ex) { texts.Add(ex.ToString()); form.Close(); }
                            }));
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static T Get<T>(object form, string name)
        {
            Type type = form.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(object form, string name)
        {
            Get<MenuItem>(form, name).PerformClick();
        }

        /// <summary>
        /// Chooses the tree node with the text, as a tap on it does.
        /// </summary>
        public static TreeNode Select(ContactsForm form, string text)
        {
            TreeView tree = Get<TreeView>(form, "treeView1");
            TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(g => new[] { g }.Concat(g.Nodes.Cast<TreeNode>())).First(n => n.Text == text);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// The tree as "group: contact, contact" lines.
        /// </summary>
        public static string[] Tree(ContactsForm form)
        {
            return Get<TreeView>(form, "treeView1").Nodes.Cast<TreeNode>().Select(g => g.Text + ":" + string.Concat(g.Nodes.Cast<TreeNode>().Select(c => " " + c.Text))).ToArray();
        }

        /// <summary>
        /// Opens a menu as the user does, so that its Popup handler sets the items.
        /// </summary>
        public static void Popup(Menu menu)
        {
            menu.GetType().GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
        }
    }
}
