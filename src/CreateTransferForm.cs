/*
 * Reuses the invoice form for a transfer. The base constructor builds the shared controls first,
 * then this class's own InitializeComponent relabels the protected send item and adds an optional
 * code box. The Send override passes that code on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace talnetra
{
	/// <summary>
	/// Transfers money to a user; the invoice form plus an optional protection code.
	/// </summary>
	public class CreateTransferForm : CreateInvoiceForm
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUnlockCode;
		private void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.txtUnlockCode = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Перевести";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label4.Location = new System.Drawing.Point(11, 180);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(218, 18);
			this.label4.Text = "Код протекции (необязательно):";
			// 
			// txtUnlockCode
			// 
			this.txtUnlockCode.Location = new System.Drawing.Point(11, 200);
			this.txtUnlockCode.Name = "txtUnlockCode";
			this.txtUnlockCode.Size = new System.Drawing.Size(130, 21);
			this.txtUnlockCode.TabIndex = 3;
			// 
			// CreateTransferForm
			// 
			this.Controls.Add(this.txtUnlockCode);
			this.Controls.Add(this.label4);
			this.Name = "CreateTransferForm";
			this.Text = "Сделать перевод";
			this.ResumeLayout(false);
		}

		public CreateTransferForm(long ToUserId) : base(ToUserId)
		{
			InitializeComponent();
		}

		protected override bool Send(float Amount, int CurrencyId, string Description)
		{
			// An empty box is sent as null rather than as an empty string.
			string UnlockCode = txtUnlockCode.Text.Length == 0 ? null : txtUnlockCode.Text;
			if(!Program.CurrentUser.CreateTransfer(_ToUserId, Amount, CurrencyId, null, Description, null, UnlockCode))
				return false;
			MessageBox.Show("Перевод отправлен.", this.Text);
			return true;
		}
	}
}
