/*
 * Main window shown while a user is logged in. On load it reads the balance string and the
 * favourite providers from Program.CurrentUser. After the payment or contacts dialog closes, it
 * refetches the balance through UpdateBalance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talnetra.Cynevik.Services.PaymentService;
namespace talnetra
{
	/// <summary>
	/// Main window: the balance and the favourite providers.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuContacts;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblBalance;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstProviders;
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
			this.mnuContacts = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.lblBalance = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstProviders = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Оплатить";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.mnuContacts);
			this.menuItem2.MenuItems.Add(this.mnuSep1);
			this.menuItem2.MenuItems.Add(this.mnuExit);
			this.menuItem2.Text = "Меню";
			// 
			// mnuContacts
			// 
			this.mnuContacts.Text = "Контакты";
			this.mnuContacts.Click += new System.EventHandler(this.mnuContacts_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Text = "Выход";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label1.Location = new System.Drawing.Point(11, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(218, 20);
			this.label1.Text = "Баланс:";
			// 
			// lblBalance
			// 
			this.lblBalance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblBalance.ForeColor = System.Drawing.Color.Green;
			this.lblBalance.Location = new System.Drawing.Point(11, 24);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(218, 22);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label2.Location = new System.Drawing.Point(11, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(218, 20);
			this.label2.Text = "Избранные провайдеры:";
			// 
			// lstProviders
			// 
			this.lstProviders.Location = new System.Drawing.Point(11, 76);
			this.lstProviders.Name = "lstProviders";
			this.lstProviders.Size = new System.Drawing.Size(218, 186);
			this.lstProviders.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lstProviders);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "Кошелек";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public MainForm()
		{
			InitializeComponent();
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Program.CurrentUser must be set before this form loads; Program runs this form only
			// after a successful login.
			lblBalance.Text = Program.CurrentUser.BalanceString;
			Provider[] providers = Program.CurrentUser.GetProvidersFavorite();
			// A null provider array leaves the list empty rather than failing.
			if(providers != null)
			{
				lstProviders.DataSource = providers;
				// Title must name a public property of Provider, because the list shows that
				// property for each item.
				lstProviders.DisplayMember = "Title";
			}
			Cursor.Current = Cursors.Default;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// SelectedItem is null when nothing is selected, so the click is ignored.
			Provider provider = lstProviders.SelectedItem as Provider;
			if(provider == null)
				return;
			using(PaymentStepForm _form = new PaymentStepForm(provider.ProviderId, provider.Title))
			{
				_form.ShowDialog();
			}
			// The balance is refreshed after every dialog, whether or not a payment was made.
			UpdateBalance();
		}

		private void mnuContacts_Click(object sender, System.EventArgs e)
		{
			using(ContactsForm _form = new ContactsForm())
			{
				_form.ShowDialog();
			}
			UpdateBalance();
		}

		private void UpdateBalance()
		{
			Program.CurrentUser.UpdateBalance();
			lblBalance.Text = Program.CurrentUser.BalanceString;
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
