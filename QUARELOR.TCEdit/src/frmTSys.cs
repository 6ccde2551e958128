/*
 * Shows a fixed-size form with one text box for a system entry, which callers read through the
 * public field txtSys. InitializeComponent must run before setClrs and setLabels, which colour the
 * controls from QNpresets and caption them from its QNphrase. OK and Cancel close the form with
 * their DialogResult values and show a preset highlight colour while hovered.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using QUARELOR.Basics;

namespace QUARELOR.TCEdit
{
	public class frmTSys : Form
	{
		private QNphrase m_QNphrase;
		private QNpresets m_Presets;
		
		private Button butOK;
		private Label lblSys;
		public TextBox txtSys;
		private Button butCancel;
		
		private System.ComponentModel.Container components = null;
		
		public frmTSys(ref QNpresets p_Presets)
		{
			InitializeComponent();
			
			m_Presets = p_Presets;
			m_QNphrase = m_Presets.m_QNphrase;
			
			// CheckForIllegalCrossThreadCalls is a static Control property, so this turns the
			// check off for every control, not only this form.
			CheckForIllegalCrossThreadCalls = false;
			
			setClrs();
			setLabels();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void setClrs()
		{
			BackColor = m_Presets.m_ClrPnlBck;
			ForeColor = m_Presets.m_ClrPnlFor;
			
			butCancel.BackColor = m_Presets.m_ClrButBck;
			butCancel.ForeColor = m_Presets.m_ClrPnlFor;
			
			butOK.BackColor = m_Presets.m_ClrButBck;
			butOK.ForeColor = m_Presets.m_ClrPnlFor;
			
			txtSys.BackColor = m_Presets.m_ClrTxtBck;
		}
		
		/// <summary>
		/// Replaces the designer's placeholder captions, window title included.
		/// </summary>
		private void setLabels()
		{
			Text = m_QNphrase.lblTSysConfig;
			
			butOK.Text = m_QNphrase.blblOK;
			butCancel.Text = m_QNphrase.blblCancel;
			
			lblSys.Text = m_QNphrase.lblSys;
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTSys));
			butOK = new Button();
			lblSys = new Label();
			txtSys = new TextBox();
			butCancel = new Button();
			SuspendLayout();
			// 
			// butOK
			// 
			butOK.DialogResult = DialogResult.OK;
			butOK.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butOK.Location = new Point(461, 42);
			butOK.Name = "butOK";
			butOK.Size = new Size(105, 27);
			butOK.TabIndex = 1;
			butOK.Text = "OK";
			butOK.MouseLeave += new EventHandler(butOK_MouseLeave);
			butOK.Click += new EventHandler(butOK_Click);
			butOK.MouseEnter += new EventHandler(butOK_MouseEnter);
			// 
			// lblSys
			// 
			lblSys.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblSys.Location = new Point(10, 9);
			lblSys.Name = "lblSys";
			lblSys.Size = new Size(86, 23);
			lblSys.TabIndex = 1;
			lblSys.Text = "System";
			// 
			// txtSys
			// 
			txtSys.Location = new Point(101, 9);
			txtSys.Name = "txtSys";
			txtSys.Size = new Size(581, 22);
			txtSys.TabIndex = 0;
			// 
			// butCancel
			// 
			butCancel.DialogResult = DialogResult.Cancel;
			butCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butCancel.Location = new Point(576, 42);
			butCancel.Name = "butCancel";
			butCancel.Size = new Size(106, 27);
			butCancel.TabIndex = 2;
			butCancel.Text = "Cancel";
			butCancel.MouseLeave += new EventHandler(butCancel_MouseLeave);
			butCancel.MouseEnter += new EventHandler(butCancel_MouseEnter);
			// 
			// frmTSys
			// 
			AcceptButton = butOK;
			AutoScaleBaseSize = new Size(6, 15);
			CancelButton = butCancel;
			ClientSize = new Size(712, 75);
			Controls.Add(butCancel);
			Controls.Add(txtSys);
			Controls.Add(lblSys);
			Controls.Add(butOK);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MaximumSize = new Size(720, 115);
			MinimizeBox = false;
			MinimumSize = new Size(720, 115);
			Name = "frmTSys";
			Text = "frmTSys";
			ResumeLayout(false);
			PerformLayout();
		}
		
		private void butOK_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// The matching MouseLeave handler restores the normal button colour.
		/// </summary>
		private void butOK_MouseEnter(object sender, EventArgs e)
		{
			butOK.BackColor = m_Presets.m_ClrButHigh;
		}
		
		private void butOK_MouseLeave(object sender, EventArgs e)
		{
			butOK.BackColor = m_Presets.m_ClrButBck;
		}
		
		private void butCancel_MouseEnter(object sender, EventArgs e)
		{
			butCancel.BackColor = m_Presets.m_ClrButHigh;
		}
		
		private void butCancel_MouseLeave(object sender, EventArgs e)
		{
			butCancel.BackColor = m_Presets.m_ClrButBck;
		}
	}
}
