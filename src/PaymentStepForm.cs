/*
 * Runs a multi-step payment for one provider through Program.CurrentUser.GetStep, rebuilding the
 * form's inputs for each step the service returns. On load it requests the first step with no
 * payment, form or parameters. If that step is Created, it keeps the payment id, step count, step
 * number, form id and field count in fields. Each menuItem2 click reads the inputs back in panel
 * order, sends them with the stored ids, and then either builds the next step or shows an
 * acceptance or error message. The caption painted on panel2 reads the shared _CurrentStep and
 * _StepCount.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using talnetra.Cynevik.Services.PaymentService;
namespace talnetra
{
	/// <summary>
	/// Step-by-step payment form for a provider.
	/// </summary>
	public class PaymentStepForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel GeneralStepPanel;
		private System.Windows.Forms.MenuItem menuItem1;
		private string _ProviderId;
		/// <summary>
		/// _PaymentId and _FormId go back to the service on every send, and _FieldCount sets the
		/// size of the next parameter array.
		/// </summary>
		private long _PaymentId;
		/// <summary>
		/// _StepCount is set only on load; later steps update _CurrentStep but never the total.
		/// </summary>
		private int _StepCount;
		private int _CurrentStep;
		private string _FormId;
		private int _FieldCount;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Panel panel2;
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
			this.GeneralStepPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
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
			this.menuItem2.Text = "Далее";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(75)), ((System.Byte)(75)));
			this.label1.Location = new System.Drawing.Point(11, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(218, 21);
			this.label1.Text = "Производится оплата услуг провайдера:";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Green;
			this.label2.Location = new System.Drawing.Point(8, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(225, 20);
			this.label2.Text = "label2";
			// 
			// GeneralStepPanel
			// 
			this.GeneralStepPanel.AutoScroll = true;
			this.GeneralStepPanel.BackColor = System.Drawing.Color.White;
			this.GeneralStepPanel.Location = new System.Drawing.Point(11, 83);
			this.GeneralStepPanel.Name = "GeneralStepPanel";
			this.GeneralStepPanel.Size = new System.Drawing.Size(218, 182);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(11, 53);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(218, 24);
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// PaymentStepForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.GeneralStepPanel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "PaymentStepForm";
			this.Text = "Оплата";
			this.Load += new System.EventHandler(this.PaymentStepForm_Load);
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components = null;

		public PaymentStepForm(string ProviderId, string Title)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			label2.Text = Title;
			_ProviderId = ProviderId;
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Tiles the background over the clip rectangle only, then centres the caption in the
			// 24-pixel panel height; a 16-pixel-high caption is drawn at top 4.
			Brush bg_caption = new TextureBrush(talnetra.Properties.Resources.bg_caption);
			e.Graphics.FillRectangle(bg_caption,e.ClipRectangle);
			bg_caption.Dispose();
			string Caption = "Шаг " + _CurrentStep.ToString() + " из " + _StepCount.ToString();
			Font font_caption = new Font("Tahoma",10,FontStyle.Bold);
			SizeF size_caption = e.Graphics.MeasureString(Caption,font_caption);
			e.Graphics.DrawString(Caption,font_caption,Brushes.White,8,(24-size_caption.Height)/2);
			font_caption.Dispose();

		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void PaymentStepForm_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The nulls start a new payment; any state other than Created leaves the panel empty
			// and the step fields at zero or null.
			PaymentStep step = Program.CurrentUser.GetStep(_ProviderId,null,null,null);
			if(step != null)
			{
				if(step.State == PaymentState.Created)
				{
					_PaymentId = step.PaymentId;
					_StepCount = step.StepCount;
					_CurrentStep = step.Step;
					_FormId = step.Form.FormId;
					_FieldCount = step.Form.Fields.Length;
					InitStep(_CurrentStep,step.Form);
				}
			}
			Cursor.Current = Cursors.Default;
		}
		private void InitStep(int StepNumber,talnetra.Cynevik.Services.PaymentService.Form frm)
		{
			int LastPos = 0;
			panel2.Invalidate();
			// Children are disposed from the end, because disposing a control removes it from its
			// parent and shifts later indices; Clear alone would not dispose them.
			for(int i = GeneralStepPanel.Controls.Count-1;i >= 0;i--) GeneralStepPanel.Controls[i].Dispose();
			GeneralStepPanel.Controls.Clear();
			for(int i = 0;i < frm.Fields.Length;i++)
			{
				// Every supported field adds a label and then its input; SendData depends on that
				// order to pair each input with the field id in the preceding label's Tag.
				if(frm.Fields[i] is talnetra.Cynevik.Services.PaymentService.ScalarField)
				{
					talnetra.Cynevik.Services.PaymentService.ScalarField field = (talnetra.Cynevik.Services.PaymentService.ScalarField)frm.Fields[i];
					Label lbl = new Label();
					lbl.Font = new Font("Tahoma",8,FontStyle.Regular);
					lbl.Tag = field.FieldId;
					lbl.Text = field.Title;
					Graphics g = this.CreateGraphics();
					SizeF size = g.MeasureString(field.Title,lbl.Font);
					g.Dispose();
					// Pads the measured width by 16 pixels. Past the client width minus 24 (194 on
					// the designed 218-pixel panel), the width is clamped and the height doubled
					// to allow two lines: a 230-pixel title gives 246, which becomes 194.
					lbl.Width = size.ToSize().Width+16;
					lbl.Height = size.ToSize().Height;
					if(lbl.Width > GeneralStepPanel.ClientSize.Width-24)
					{
						lbl.Width = GeneralStepPanel.ClientSize.Width-24;
						lbl.Height = lbl.Height*2;
					}
					lbl.ForeColor = Color.FromArgb(75,75,75);
					lbl.Left = 8;
					lbl.Top = LastPos+4;
					LastPos = lbl.Top+lbl.Height;
					GeneralStepPanel.Controls.Add(lbl);
					TextBox txtValue = new TextBox();
					txtValue.Left = 8;
					txtValue.Height = 22;
					txtValue.Width = 150;
					txtValue.Top = LastPos+4;
					LastPos = txtValue.Top+txtValue.Height;
					txtValue.MaxLength = field.MaxLength;
					txtValue.Text = field.DefaultValue;
					txtValue.Tag = field.RegEx;
					// Tab order comes from the service's TabOrder value.
					txtValue.TabIndex = field.TabOrder;
					GeneralStepPanel.Controls.Add(txtValue);
				}
				else if(frm.Fields[i] is talnetra.Cynevik.Services.PaymentService.ListField)
				{
					talnetra.Cynevik.Services.PaymentService.ListField field = (talnetra.Cynevik.Services.PaymentService.ListField)frm.Fields[i];
					Label lbl = new Label();
					lbl.Font = new Font("Tahoma",8,FontStyle.Regular);
					lbl.ForeColor = Color.FromArgb(75,75,75);
					Graphics g = this.CreateGraphics();
					SizeF size = g.MeasureString(field.Title,lbl.Font);
					g.Dispose();
					lbl.Width = size.ToSize().Width+16;
					lbl.Height = size.ToSize().Height;
					if(lbl.Width > GeneralStepPanel.ClientSize.Width-24)
					{
						lbl.Width = GeneralStepPanel.ClientSize.Width-24;
						lbl.Height = lbl.Height*2;
					}
					lbl.Text = field.Title;
					lbl.Tag = field.FieldId;
					lbl.Left = 8;
					lbl.Top = LastPos+4;
					LastPos = lbl.Top+lbl.Height;
					GeneralStepPanel.Controls.Add(lbl);

					ComboBox cbValue = new ComboBox();
					cbValue.DropDownStyle = ComboBoxStyle.DropDownList;
					cbValue.Left = 8;
					cbValue.Width = 150;
					cbValue.Top = LastPos+4;
					// The combo's height has not been set here, so its default height advances
					// LastPos.
					LastPos = cbValue.Top+cbValue.Height;
					cbValue.TabIndex = field.TabOrder;
					GeneralStepPanel.Controls.Add(cbValue);
					cbValue.DataSource = field.Items;
					cbValue.DisplayMember = "Title";
					cbValue.ValueMember = "Value";
					// Items must hold at least one entry, because the first one is selected
					// outright.
					cbValue.SelectedIndex = 0;
				}
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Blocks repeat sends while the request runs; it is re-enabled only when another step
			// arrives.
			menuItem2.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			SendData();
			Cursor.Current = Cursors.Default;
		}
		private void SendData()
		{
			string FieldName = String.Empty;
			// One slot per field of the current form; a field that is neither scalar nor list adds
			// no control, so its slot stays null.
			talnetra.Cynevik.Services.PaymentService.Param[] Params = new talnetra.Cynevik.Services.PaymentService.Param[_FieldCount];
			int ParamIndex = 0;
			foreach(System.Windows.Forms.Control gCtrl in GeneralStepPanel.Controls)
			{
				if(gCtrl is Label)
				{
					// The field id is held until the next input consumes it and resets it.
					FieldName = ((Label)gCtrl).Tag.ToString();
				}
				else if(gCtrl is TextBox)
				{
					ScalarParam param = new ScalarParam();
					param.FieldId = FieldName;
					param.Value = ((TextBox)gCtrl).Text;
					Params[ParamIndex] = param;
					FieldName = String.Empty;
					ParamIndex++;
				}
				else if(gCtrl is ComboBox)
				{
					ListParam param = new ListParam();
					param.FieldId = FieldName;
					param.Items = new string[1];
					// A list answer is sent as a one-element array holding the selected item's
					// Value as a string.
					param.Items[0] = ((ComboBox)gCtrl).SelectedValue.ToString();
					Params[ParamIndex] = param;
					FieldName = String.Empty;
					ParamIndex++;
				}
			}
			// A form with no fields sends nothing, and menuItem2 stays disabled.
			if(Params.Length > 0)
			{
				try
				{
					talnetra.Cynevik.Services.PaymentService.PaymentStep step =Program.CurrentUser.GetStep(_ProviderId,_PaymentId,_FormId,Params);
					if(step != null)
					{
						// Created or Updated means another step follows; any other state is taken
						// as the payment being accepted.
						if(step.State == PaymentState.Created || step.State == PaymentState.Updated)
						{
							_PaymentId = step.PaymentId;
							_CurrentStep = step.Step;
							_FormId = step.Form.FormId;
							_FieldCount = step.Form.Fields.Length;
							menuItem2.Enabled = true;
							InitStep(_CurrentStep,step.Form);
						}
						else
						{
							// Sets the step to the total so the repainted caption shows the last
							// step of the count.
							_CurrentStep = _StepCount;
							panel2.Invalidate();
							Label lbl = new Label();
							for(int i = GeneralStepPanel.Controls.Count-1;i >= 0;i--) GeneralStepPanel.Controls[i].Dispose();
							GeneralStepPanel.Controls.Clear();
							lbl.Text = "Платеж принят.";
							// Centred using the label's default size, since its size is never set.
							lbl.Left = GeneralStepPanel.ClientSize.Width / 2 - lbl.Width/2;
							lbl.Top = GeneralStepPanel.ClientSize.Height / 2 - lbl.Height/2;
							this.GeneralStepPanel.Controls.Add(lbl);					
							// Only the caption changes; the item still just closes the form.
							menuItem1.Text = "Закрыть";
						}
					}
				}
				catch(Exception ex)
				{
					// CommonErrorManager parses the exception, and its LastErrorString replaces
					// the inputs; menuItem2 stays disabled, so the user can only close the form.
					CommonErrorManager.ParseException(ex);
					Label lbl = new Label();
					for(int i = GeneralStepPanel.Controls.Count-1;i >= 0;i--) GeneralStepPanel.Controls[i].Dispose();
					this.GeneralStepPanel.Controls.Clear();
					lbl.Text = CommonErrorManager.LastErrorString;
					lbl.Left = GeneralStepPanel.ClientSize.Width / 2 - lbl.Width/2;
					lbl.Top = GeneralStepPanel.ClientSize.Height / 2 - lbl.Height/2;
					this.GeneralStepPanel.Controls.Add(lbl);					
				}
			}
		}
	}
}
