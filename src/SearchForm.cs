/*
 * Modal user search. FindUser opens the form, btnFind_Click sends the four fields to
 * Program.CurrentUser.FindUser and lists the matches. The select menu copies the chosen match's
 * UserId into _UserId before closing, and FindUser then returns that value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talnetra.Cynevik.Services.InteractionService;
namespace talnetra
{
	/// <summary>
	/// Finds a user by id, name, phone or e-mail and returns the chosen user's id.
	/// </summary>
	public class SearchForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtUserId;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.ListBox lstResult;
		/// <summary>
		/// Kept in the same order as the lstResult items, so a list index picks the matching entry;
		/// it starts empty and is never set to null.
		/// </summary>
		private FindUserInfo[] _Found = new FindUserInfo[0];
		/// <summary>
		/// 0 means nothing was chosen, which is what FindUser returns after a cancel.
		/// </summary>
		private long _UserId = 0;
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtUserId = new System.Windows.Forms.TextBox();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.lstResult = new System.Windows.Forms.ListBox();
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
			this.menuItem2.Text = "Выбрать";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 20);
			this.label1.Text = "Номер:";
			// 
			// txtUserId
			// 
			this.txtUserId.Location = new System.Drawing.Point(90, 4);
			this.txtUserId.Name = "txtUserId";
			this.txtUserId.Size = new System.Drawing.Size(146, 21);
			this.txtUserId.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 20);
			this.label2.Text = "Имя:";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(90, 29);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(146, 21);
			this.txtTitle.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 20);
			this.label3.Text = "Телефон:";
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(90, 54);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(146, 21);
			this.txtPhone.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 20);
			this.label4.Text = "E-mail:";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(90, 79);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(146, 21);
			this.txtEmail.TabIndex = 3;
			// 
			// btnFind
			// 
			this.btnFind.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnFind.Location = new System.Drawing.Point(164, 105);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(72, 20);
			this.btnFind.TabIndex = 4;
			this.btnFind.Text = "Найти";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(4, 131);
			this.lstResult.Name = "lstResult";
			this.lstResult.Size = new System.Drawing.Size(232, 134);
			this.lstResult.TabIndex = 5;
			// 
			// SearchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lstResult);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtUserId);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "SearchForm";
			this.Text = "Поиск";
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public SearchForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the search dialog; returns the chosen user's id, or 0 when nothing was chosen.
		/// </summary>
		public static long FindUser()
		{
			using(SearchForm _form = new SearchForm())
			{
				_form.ShowDialog();
				// This is read after ShowDialog returns but before the using block disposes the
				// form.
				return _form._UserId;
			}
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			// At least one field must be filled; if all four are empty, a message is shown and no
			// search runs.
			if(txtUserId.Text.Length == 0 && txtTitle.Text.Length == 0 && txtPhone.Text.Length == 0 && txtEmail.Text.Length == 0)
			{
				MessageBox.Show("Заполните хотя бы одно поле.", "Поиск");
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			FindUserInfo[] found = Program.CurrentUser.FindUser(txtUserId.Text, txtTitle.Text, txtPhone.Text, txtEmail.Text);
			_Found = found == null ? new FindUserInfo[0] : found;
			lstResult.Items.Clear();
			for(int i = 0;i < _Found.Length;i++)
				lstResult.Items.Add(_Found[i].Title + " (" + _Found[i].UserId.ToString() + ")");
			Cursor.Current = Cursors.Default;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// With no row selected, the form stays open.
			if(lstResult.SelectedIndex < 0)
				return;
			_UserId = _Found[lstResult.SelectedIndex].UserId;
			this.Close();
		}
	}
}
