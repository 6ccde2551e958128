/*
 * Shows a resizable text window with an OK button and a Cancel button that is hidden by default.
 * The constructors run InitializeComponent first, then init, which measures how far the text box
 * and buttons sit from the form's bottom and right edges. The Resize handler reapplies those
 * distances, so the text box stretches and the buttons keep their place. In dialog mode Cancel is
 * shown and the text becomes editable, and clicking OK copies the text into m_Text. An optional
 * QNpresets supplies the colors, including the button hover color.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RG.Basics;


namespace QUARELOR.Basics
{
	/// <summary>
	/// Summary description for frmTxtWin.
	/// </summary>
	public class frmTxtWin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.TextBox txtText;
		private System.ComponentModel.Container components = null;

		public string m_Text;
		/// <summary>
		/// Offsets from the form's Height or Width, measured once in init. For example, if
		/// m_butOKDT is 70 and the form grows to a height of 600, butOK.Top becomes 530.
		/// </summary>
		private int m_txtTxtDH;
		private int m_txtTxtDW;
		private int m_butOKDT;
		private int m_butOKDL;
		private int m_butCnDT;
		private int m_butCnDL;

		// pushbutton values
		private Color m_ClrButBck;
		/// <summary>
		/// Without presets this stays equal to m_ClrButBck, so hovering over a button changes
		/// nothing visible.
		/// </summary>
		private Color m_ClrButHigh;


		public frmTxtWin(bool p_IsDialog)
		{
			InitializeComponent();
			init(p_IsDialog);
		}

		public frmTxtWin(bool p_IsDialog, ref QNpresets p_Presets)
		{
			InitializeComponent();
			init(p_IsDialog, ref p_Presets);
		}

		private void init(bool p_IsDialog)
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			// Must run after InitializeComponent, because the offsets are taken from the designer
			// layout.
			m_txtTxtDH = this.Height - this.txtText.Height;
			m_txtTxtDW = this.Width - this.txtText.Width;
			m_butOKDT = this.Height - this.butOK.Top;
			m_butOKDL = this.Width - this.butOK.Left;
			m_butCnDT = this.Height - this.butCancel.Top;
			m_butCnDL = this.Width - this.butCancel.Left;
			m_ClrButBck = SystemColors.Control;
			m_ClrButHigh = SystemColors.Control;
			if(p_IsDialog)
			{
				this.butCancel.Visible = true;
				this.txtText.ReadOnly = false;
			}
		}

		private void init(bool p_IsDialog, ref QNpresets p_Presets)
		{
			// Runs first so that setClrs overrides the default colors it sets.
			init(p_IsDialog);
			setClrs(ref p_Presets);
			if(p_IsDialog)
			{
				this.txtText.BackColor = p_Presets.m_ClrTxtBck;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTxtWin));
			this.txtText = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			this.txtText.AcceptsTab = true;
			this.txtText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtText.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtText.Location = new System.Drawing.Point(5, 5);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(803, 445);
			this.txtText.TabIndex = 0;
			this.txtText.TabStop = false;
			// 
			// butOK
			// 
			this.butOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butOK.Location = new System.Drawing.Point(693, 466);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(105, 28);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.MouseLeave += new System.EventHandler(this.butOK_MouseLeave);
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			this.butOK.MouseEnter += new System.EventHandler(this.butOK_MouseEnter);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel.Location = new System.Drawing.Point(577, 467);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(106, 28);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.Visible = false;
			this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
			this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
			// 
			// frmTxtWin
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(813, 510);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.txtText);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmTxtWin";
			this.Text = "frmTxtWin";
			this.TopMost = true;
			this.Resize += new System.EventHandler(this.frmTxtWin_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public void addLine(string p_Text)
		{
			// Adds a CR LF line break, while setText appends without one.
			this.txtText.Text += p_Text + "\r\n";
		}

		private void setClrs(ref QNpresets p_Presets)
		{
			this.BackColor = p_Presets.m_ClrPnlBck;
			this.ForeColor = p_Presets.m_ClrPnlFor;
			this.butCancel.BackColor = p_Presets.m_ClrButBck;
			this.butCancel.ForeColor = p_Presets.m_ClrPnlFor;
			this.butOK.BackColor = p_Presets.m_ClrButBck;
			this.butOK.ForeColor = p_Presets.m_ClrPnlFor;
			this.m_ClrButBck = p_Presets.m_ClrButBck;
			this.m_ClrButHigh = p_Presets.m_ClrButHigh;
		}
		
		public void setText(string p_Text)
		{
			this.txtText.Text += p_Text;
		}
	
		public void setTitle(string p_Text)
		{
			this.Text = p_Text;
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			// Within this form, only this handler fills m_Text, so Cancel leaves it unchanged.
			m_Text = this.txtText.Text ;
		}

		private void frmTxtWin_Resize(object sender, System.EventArgs e)
		{
			int tW; int tH;
			tH = this.Height;
			tW = this.Width;
			this.txtText.Height = tH - this.m_txtTxtDH;
			this.txtText.Width = tW - this.m_txtTxtDW;
			this.butOK.Top = tH - this.m_butOKDT;
			this.butOK.Left = tW - this.m_butOKDL;
			this.butCancel.Top = tH - this.m_butCnDT;
			this.butCancel.Left = tW - this.m_butCnDL; 
		}

		private void butOK_MouseEnter(object sender, System.EventArgs e)
		{
			this.butOK.BackColor = this.m_ClrButHigh;
		}

		private void butOK_MouseLeave(object sender, System.EventArgs e)
		{
			this.butOK.BackColor = this.m_ClrButBck;
		}

		private void butCancel_MouseEnter(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = this.m_ClrButHigh;
		}

		private void butCancel_MouseLeave(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = this.m_ClrButBck;
		}
	}
}
