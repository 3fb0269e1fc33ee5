/*
 * Startup sequence: load settings, then show the login dialog. The main window runs only if that
 * dialog left a user in CurrentUser, and DestroyUser is called once the main window closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace talnetra
{
    public static class Program
    {
        private static User _CurrentUser = null;
        public static User CurrentUser
        {
            get { return _CurrentUser; }
            set { _CurrentUser = value; }
        }

        public static string PathProgram
        {
            get { return Path.GetDirectoryName(typeof(Program).Assembly.Location); }
        }

        [STAThread]
        static void Main()
        {
            Settings.LoadSettings();
            using (LoginForm login = new LoginForm())
            {
                login.ShowDialog();
            }
            // Closing the login dialog without a successful login leaves _CurrentUser null, so the
            // program exits here.
            if (_CurrentUser == null)
                return;
            Application.Run(new MainForm());
            _CurrentUser.DestroyUser();
        }
    }
}
