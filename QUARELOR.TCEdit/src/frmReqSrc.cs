/*
 * Shows a fixed-size form with two text boxes, for a title and a location, which callers read
 * through the public fields txtTitle and txtLoc. The constructor builds the controls first,
 * because setClrs and setLabels then style and caption them from the shared QNpresets and its
 * QNphrase. OK and Cancel carry DialogResult values, and each switches its back colour to a preset
 * highlight while the mouse is over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using QUARELOR.Basics;

namespace QUARELOR.TCEdit
{
	public class frmReqSrc : Form
	{
		private QNphrase m_QNphrase;
		private QNpresets m_Presets;
		
		private Label lblTitle;
		private Label lblLoc;
		public TextBox txtTitle;
		public TextBox txtLoc;
		private Button butOK;
		private Button butCancel;
		
		private System.ComponentModel.Container components = null;
		
		public frmReqSrc(ref QNpresets p_Presets)
		{
			InitializeComponent();
			
			m_Presets = p_Presets;
			// The phrase set is taken from the presets, not passed in separately.
			m_QNphrase = m_Presets.m_QNphrase;
			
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
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReqSrc));
			lblTitle = new Label();
			lblLoc = new Label();
			txtTitle = new TextBox();
			txtLoc = new TextBox();
			butOK = new Button();
			butCancel = new Button();
			SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblTitle.Location = new Point(10, 12);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(96, 23);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Title";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblLoc
			// 
			lblLoc.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblLoc.Location = new Point(10, 46);
			lblLoc.Name = "lblLoc";
			lblLoc.Size = new Size(96, 23);
			lblLoc.TabIndex = 1;
			lblLoc.Text = "Location";
			lblLoc.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtTitle
			// 
			txtTitle.Location = new Point(110, 12);
			txtTitle.Name = "txtTitle";
			txtTitle.Size = new Size(581, 22);
			txtTitle.TabIndex = 2;
			// 
			// txtLoc
			// 
			txtLoc.Location = new Point(110, 46);
			txtLoc.Name = "txtLoc";
			txtLoc.Size = new Size(581, 22);
			txtLoc.TabIndex = 3;
			// 
			// butOK
			// 
			butOK.DialogResult = DialogResult.OK;
			butOK.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butOK.Location = new Point(470, 78);
			butOK.Name = "butOK";
			butOK.Size = new Size(106, 28);
			butOK.TabIndex = 4;
			butOK.Text = "OK";
			butOK.MouseLeave += new EventHandler(butOK_MouseLeave);
			butOK.Click += new EventHandler(butOK_Click);
			butOK.MouseEnter += new EventHandler(butOK_MouseEnter);
			// 
			// butCancel
			// 
			butCancel.DialogResult = DialogResult.Cancel;
			butCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butCancel.Location = new Point(586, 78);
			butCancel.Name = "butCancel";
			butCancel.Size = new Size(105, 28);
			butCancel.TabIndex = 5;
			butCancel.Text = "Cancel";
			butCancel.MouseLeave += new EventHandler(butCancel_MouseLeave);
			butCancel.MouseEnter += new EventHandler(butCancel_MouseEnter);
			// 
			// frmReqSrc
			// 
			AcceptButton = butOK;
			AutoScaleBaseSize = new Size(6, 15);
			CancelButton = butCancel;
			ClientSize = new Size(712, 115);
			Controls.Add(butCancel);
			Controls.Add(butOK);
			Controls.Add(txtLoc);
			Controls.Add(txtTitle);
			Controls.Add(lblLoc);
			Controls.Add(lblTitle);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MaximumSize = new Size(720, 155);
			MinimizeBox = false;
			MinimumSize = new Size(720, 155);
			Name = "frmReqSrc";
			Text = "frmReqSrc";
			ResumeLayout(false);
			PerformLayout();
		}
		
		/// <summary>
		/// Labels get no colour of their own, so they show the form's ForeColor.
		/// </summary>
		private void setClrs()
		{
			BackColor = m_Presets.m_ClrPnlBck;
			ForeColor = m_Presets.m_ClrPnlFor;
			
			butCancel.BackColor = m_Presets.m_ClrButBck;
			butCancel.ForeColor = m_Presets.m_ClrPnlFor;
			
			butOK.BackColor = m_Presets.m_ClrButBck;
			butOK.ForeColor = m_Presets.m_ClrPnlFor;
			
			txtLoc.BackColor = m_Presets.m_ClrTxtBck;
			txtTitle.BackColor = m_Presets.m_ClrTxtBck;
		}
		
		/// <summary>
		/// Overwrites the placeholder captions set in InitializeComponent, including the window
		/// title.
		/// </summary>
		private void setLabels()
		{
			Text = m_QNphrase.lblReqSrcDial;
			
			butOK.Text = m_QNphrase.blblOK;
			butCancel.Text = m_QNphrase.blblCancel;
			
			lblLoc.Text = m_QNphrase.lblLoc;
			lblTitle.Text = m_QNphrase.lblTitle;
		}
		
		/// <summary>
		/// butOK already carries DialogResult.OK, so the form closes with that result.
		/// </summary>
		private void butOK_Click(object sender, EventArgs e)
		{
			Close();
		}
		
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
