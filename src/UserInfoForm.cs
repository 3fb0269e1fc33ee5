/*
 * Shows one user's profile as a scrolling column of caption and text-box pairs, fetched from
 * Program.CurrentUser.GetUserInfo when the form loads. Each AddField call places its pair below
 * the previous one through the shared _LastPos offset, so the fields appear in the order they are
 * added, and a null result leaves the panel empty. The read-only flag passed to the constructor
 * applies to every text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace talnetra
{
	/// <summary>
	/// Shows a user's information.
	/// </summary>
	public class UserInfoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Panel GeneralPanel;
		private long _UserId;
		private bool _IsReadOnly;
		/// <summary>
		/// Bottom edge, in panel pixels, of the last control AddField placed; it starts at 0.
		/// </summary>
		private int _LastPos = 0;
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
			this.GeneralPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Закрыть";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// GeneralPanel
			// 
			this.GeneralPanel.AutoScroll = true;
			this.GeneralPanel.BackColor = System.Drawing.Color.White;
			this.GeneralPanel.Location = new System.Drawing.Point(0, 0);
			this.GeneralPanel.Name = "GeneralPanel";
			this.GeneralPanel.Size = new System.Drawing.Size(240, 268);
			// 
			// UserInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.GeneralPanel);
			this.Menu = this.mainMenu1;
			this.Name = "UserInfoForm";
			this.Text = "Информация";
			this.Load += new System.EventHandler(this.UserInfoForm_Load);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public UserInfoForm(long UserId, bool IsReadOnly)
		{
			InitializeComponent();
			_UserId = UserId;
			_IsReadOnly = IsReadOnly;
		}

		private void UserInfoForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			User.UserInfo ui = Program.CurrentUser.GetUserInfo(_UserId);
			if(ui != null)
			{
				AddField("Название:", ui.Title);
				AddField("Имя:", ui.FirstName);
				AddField("Фамилия:", ui.LastName);
				AddField("Пол:", ui.Gender);
				AddField("Дата рождения:", ui.BirthDay.HasValue ? ui.BirthDay.Value.ToShortDateString() : String.Empty);
				AddField("Телефон:", ui.Phone);
				AddField("E-mail:", ui.Email);
				AddField("ICQ:", ui.ICQ);
				AddField("Сайт:", ui.Url);
				AddField("Описание:", ui.Description);
			}
			Cursor.Current = Cursors.Default;
		}

		private void AddField(string Title, string Value)
		{
			Label lbl = new Label();
			lbl.ForeColor = Color.FromArgb(75,75,75);
			lbl.Text = Title;
			lbl.Left = 8;
			lbl.Top = _LastPos+4;
			lbl.Width = 200;
			lbl.Height = 16;
			// On the first call the label sits at Top 0+4=4 and ends at 20, so the text box goes
			// at 22 and its bottom becomes the next start.
			_LastPos = lbl.Top+lbl.Height;
			GeneralPanel.Controls.Add(lbl);
			TextBox txtValue = new TextBox();
			txtValue.Left = 8;
			txtValue.Top = _LastPos+2;
			txtValue.Width = 205;
			txtValue.Text = Value;
			txtValue.ReadOnly = _IsReadOnly;
			_LastPos = txtValue.Top+txtValue.Height;
			GeneralPanel.Controls.Add(txtValue);
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
