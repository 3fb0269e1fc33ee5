/*
 * Login dialog that prefills the wallet number and password from Settings and can log in at once
 * when shown. On success it authenticates and initializes a User, publishes it as
 * Program.CurrentUser, saves the remembered values and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace talnetra
{
	/// <summary>
	/// Login by wallet number and password; sets Program.CurrentUser.
	/// </summary>
	public class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtPassword;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Выход";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Вход";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label1.Location = new System.Drawing.Point(11, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(218, 20);
			this.label1.Text = "Номер кошелька:";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(11, 62);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(218, 21);
			this.txtLogin.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label2.Location = new System.Drawing.Point(11, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(218, 20);
			this.label2.Text = "Пароль:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(11, 118);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(218, 21);
			this.txtPassword.TabIndex = 1;
			// 
			// LoginForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtLogin);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "LoginForm";
			this.Text = "Вход";
			this.Shown += new System.EventHandler(this.LoginForm_Shown);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public LoginForm()
		{
			InitializeComponent();
			if(Settings.LoginRemember)
				txtLogin.Text = Settings.LastLogin;
			if(Settings.PwdRemember)
				txtPassword.Text = Settings.LastPwd;
		}

		private void LoginForm_Shown(object sender, System.EventArgs e)
		{
			// Shown fires after the form is on screen, so the automatic click runs the same login
			// path as the menu; if either box is empty, nothing happens.
			if(Settings.IsAutoLogin && txtLogin.Text.Length > 0 && txtPassword.Text.Length > 0)
				menuItem2.PerformClick();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			long UserId;
			// Empty or non-numeric text such as 12a is rejected before any network work.
			if(!long.TryParse(txtLogin.Text, out UserId))
			{
				MessageBox.Show("Введите номер кошелька цифрами.", "Вход");
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			User user = new User(UserId, txtPassword.Text);
			// The && skips UserInit when authentication failed, so IsInit is false in that case
			// too.
			bool IsInit = user.IsAuth && user.UserInit();
			Cursor.Current = Cursors.Default;
			// A failed login has already shown the server's error in the User constructor.
			if(!user.IsAuth)
				return;
			if(!IsInit)
			{
				MessageBox.Show(CommonErrorManager.LastErrorString, "Вход");
				return;
			}
			Program.CurrentUser = user;
			// When remembering is off, the stored value is cleared instead of being kept.
			Settings.LastLogin = Settings.LoginRemember ? txtLogin.Text : String.Empty;
			Settings.LastPwd = Settings.PwdRemember ? txtPassword.Text : String.Empty;
			Settings.SaveSettings();
			this.Close();
		}
	}
}
