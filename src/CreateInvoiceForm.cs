/*
 * Collects an amount, a currency and a description for one recipient and passes them to
 * Program.CurrentUser through the virtual Send. The constructor stores the recipient id. Load
 * fills the recipient label and the currency list. The second menu item checks the amount, calls
 * Send and closes the form only when Send returns true.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
namespace talnetra
{
	/// <summary>
	/// Issues an invoice to a user: amount, currency and description.
	/// </summary>
	public class CreateInvoiceForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		protected System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblToUser;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.ComboBox cmbCurrency;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDescription;
		/// <summary>
		/// Recipient id, set once in the constructor and read by Load and by Send. It is protected
		/// so the CreateTransferForm override can read it too.
		/// </summary>
		protected long _ToUserId;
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
			this.lblToUser = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.cmbCurrency = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Отмена";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Выписать";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label1.Location = new System.Drawing.Point(11, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(218, 18);
			this.label1.Text = "Получатель:";
			// 
			// lblToUser
			// 
			this.lblToUser.ForeColor = System.Drawing.Color.Green;
			this.lblToUser.Location = new System.Drawing.Point(11, 22);
			this.lblToUser.Name = "lblToUser";
			this.lblToUser.Size = new System.Drawing.Size(218, 20);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label2.Location = new System.Drawing.Point(11, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(218, 18);
			this.label2.Text = "Сумма:";
			// 
			// txtAmount
			// 
			this.txtAmount.Location = new System.Drawing.Point(11, 66);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(130, 21);
			this.txtAmount.TabIndex = 0;
			// 
			// cmbCurrency
			// 
			this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCurrency.Location = new System.Drawing.Point(149, 66);
			this.cmbCurrency.Name = "cmbCurrency";
			this.cmbCurrency.Size = new System.Drawing.Size(80, 22);
			this.cmbCurrency.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label3.Location = new System.Drawing.Point(11, 94);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(218, 18);
			this.label3.Text = "Описание:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(11, 114);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(218, 60);
			this.txtDescription.TabIndex = 2;
			// 
			// CreateInvoiceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbCurrency);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblToUser);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "CreateInvoiceForm";
			this.Text = "Выписать счет";
			this.Load += new System.EventHandler(this.CreateInvoiceForm_Load);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public CreateInvoiceForm(long ToUserId)
		{
			InitializeComponent();
			_ToUserId = ToUserId;
		}

		private void CreateInvoiceForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			User.UserInfo ui = Program.CurrentUser.GetUserInfo(_ToUserId);
			// When no user info comes back the label still shows the id: an empty title and id 42
			// give " (42)".
			lblToUser.Text = (ui != null ? ui.Title : String.Empty) + " (" + _ToUserId.ToString() + ")";
			cmbCurrency.DataSource = Program.CurrentUser.GetCurrency();
			cmbCurrency.DisplayMember = "Code";
			cmbCurrency.ValueMember = "CurrencyId";
			// Preselects the current currency. The list shows each item's Code, and SelectedValue
			// carries its CurrencyId, which is the value Send receives.
			cmbCurrency.SelectedValue = Program.CurrentUser.CurrentCurrency;
			Cursor.Current = Cursors.Default;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			float Amount;
			// Both the comma and the point are taken as the decimal separator.
			if(!float.TryParse(txtAmount.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Amount) || Amount <= 0)
			{
				MessageBox.Show("Введите сумму больше нуля.", this.Text);
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			bool IsSent = Send(Amount, (int)cmbCurrency.SelectedValue, txtDescription.Text);
			Cursor.Current = Cursors.Default;
			// A failed Send leaves the form open with the entered values so the user can try
			// again.
			if(IsSent)
				this.Close();
		}

		protected virtual bool Send(float Amount, int CurrencyId, string Description)
		{
			if(!Program.CurrentUser.CreateInvoice(_ToUserId, Amount, CurrencyId, null, Description, null))
				return false;
			MessageBox.Show("Счет выписан.", this.Text);
			return true;
		}
	}
}
