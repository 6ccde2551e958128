/*
 * Edits one source entry in a fixed-size dialog of five labelled text boxes: file, path, release,
 * date and source server. The constructor builds the controls, then colours them and sets their
 * captions from the presets and phrases passed in. OK, or Enter through AcceptButton, runs
 * butOK_Click, which copies the boxes into a new m_FixInf. Cancel, or Escape, closes without
 * touching m_FixInf, so it stays null on a new dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using QUARELOR.Basics;
using RG.Basics;

namespace QUARELOR.Fixer
{
	/// <summary>
	/// Dialog for one source entry of a fix; the caller reads m_FixInf once it closes with OK.
	/// </summary>
	public class frmFixDesc : Form
	{
		private QNphrase m_QNphrase;
		private QNpresets m_Presets;

		/// <summary>The entry entered, set when the user confirms.</summary>
		public FixSrcInfo m_FixInf;

		private Label lblFile;
		private Label lblPath;
		private Label lblRel;
		private Label lblDate;
		private Label lblSrv;
		public TextBox txtFile;
		public TextBox txtPath;
		public TextBox txtRel;
		public TextBox txtDate;
		public TextBox txtSrv;
		private Button butOK;
		private Button butCancel;

		private System.ComponentModel.Container components = null;

		public frmFixDesc(ref QNpresets p_Presets)
		{
			InitializeComponent();

			m_Presets = p_Presets;
			m_QNphrase = m_Presets.m_QNphrase;

			CheckForIllegalCrossThreadCalls = false;

			// Both steps read m_Presets and write to the controls, so they must follow
			// InitializeComponent and the assignment of m_Presets.
			setClrs();
			setLabels();
			// The user may overwrite this starting value; butOK_Click takes over whatever text the
			// box holds.
			txtDate.Text = BTools.getNowISODateTime();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixDesc));
			lblFile = new Label();
			lblPath = new Label();
			lblRel = new Label();
			lblDate = new Label();
			lblSrv = new Label();
			txtFile = new TextBox();
			txtPath = new TextBox();
			txtRel = new TextBox();
			txtDate = new TextBox();
			txtSrv = new TextBox();
			butOK = new Button();
			butCancel = new Button();
			SuspendLayout();
			Label[] lbls = { lblFile, lblPath, lblRel, lblDate, lblSrv };
			TextBox[] txts = { txtFile, txtPath, txtRel, txtDate, txtSrv };
			string[] names = { "File", "Path", "Release", "Date", "Source Server" };
			for (int i = 0; i < lbls.Length; i++)
			{
				lbls[i].Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				lbls[i].Location = new Point(10, 12 + 34 * i);
				lbls[i].Name = "lbl" + i;
				lbls[i].Size = new Size(106, 23);
				lbls[i].TabIndex = i;
				lbls[i].Text = names[i];
				lbls[i].TextAlign = ContentAlignment.MiddleLeft;
				txts[i].Location = new Point(120, 12 + 34 * i);
				txts[i].Name = "txt" + i;
				txts[i].Size = new Size(571, 22);
				txts[i].TabIndex = 5 + i;
			}
			// 
			// butOK
			// 
			butOK.DialogResult = DialogResult.OK;
			butOK.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butOK.Location = new Point(470, 182);
			butOK.Name = "butOK";
			butOK.Size = new Size(106, 28);
			butOK.TabIndex = 10;
			butOK.Text = "OK";
			butOK.MouseLeave += new EventHandler(butOK_MouseLeave);
			butOK.Click += new EventHandler(butOK_Click);
			butOK.MouseEnter += new EventHandler(butOK_MouseEnter);
			// 
			// butCancel
			// 
			butCancel.DialogResult = DialogResult.Cancel;
			butCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			butCancel.Location = new Point(586, 182);
			butCancel.Name = "butCancel";
			butCancel.Size = new Size(105, 28);
			butCancel.TabIndex = 11;
			butCancel.Text = "Cancel";
			butCancel.MouseLeave += new EventHandler(butCancel_MouseLeave);
			butCancel.MouseEnter += new EventHandler(butCancel_MouseEnter);
			// 
			// frmFixDesc
			// 
			AcceptButton = butOK;
			AutoScaleBaseSize = new Size(6, 15);
			CancelButton = butCancel;
			ClientSize = new Size(712, 220);
			Controls.Add(butCancel);
			Controls.Add(butOK);
			Controls.AddRange(txts);
			Controls.AddRange(lbls);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmFixDesc";
			Text = "frmFixDesc";
			ResumeLayout(false);
			PerformLayout();
		}

		private void setClrs()
		{
			BackColor = m_Presets.m_ClrPnlBck;
			ForeColor = m_Presets.m_ClrPnlFor;

			butCancel.BackColor = m_Presets.m_ClrButBck;
			butCancel.ForeColor = m_Presets.m_ClrPnlFor;

			butOK.BackColor = m_Presets.m_ClrButBck;
			butOK.ForeColor = m_Presets.m_ClrPnlFor;

			txtFile.BackColor = m_Presets.m_ClrTxtBck;
			txtPath.BackColor = m_Presets.m_ClrTxtBck;
			txtRel.BackColor = m_Presets.m_ClrTxtBck;
			txtDate.BackColor = m_Presets.m_ClrTxtBck;
			txtSrv.BackColor = m_Presets.m_ClrTxtBck;
		}

		/// <summary>
		/// lblSrv is not set here, so it keeps the caption "Source Server" from
		/// InitializeComponent.
		/// </summary>
		private void setLabels()
		{
			// A form caption shows & characters as they are rather than as mnemonic markers, so
			// they are removed.
			Text = m_QNphrase.mlblAddSrc.Replace("&", "");

			butOK.Text = m_QNphrase.blblOK;
			butCancel.Text = m_QNphrase.blblCancel;

			lblFile.Text = m_QNphrase.lblFile;
			lblPath.Text = m_QNphrase.lblPath;
			lblRel.Text = m_QNphrase.lblRelease;
			lblDate.Text = m_QNphrase.lblDate;
		}

		/// <summary>
		/// Takes the entered values over into m_FixInf and closes.
		/// </summary>
		private void butOK_Click(object sender, EventArgs e)
		{
			// Each OK creates a new FixSrcInfo with the file box as its title; empty boxes give
			// empty strings.
			m_FixInf = new FixSrcInfo(txtFile.Text);
			m_FixInf.m_Path = txtPath.Text;
			m_FixInf.m_Rel = txtRel.Text;
			m_FixInf.m_DateTime = txtDate.Text;
			m_FixInf.m_Server = txtSrv.Text;
			Close();
		}

		/// <summary>
		/// The enter and leave handlers swap a button between m_ClrButHigh and m_ClrButBck as a
		/// hover highlight.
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
