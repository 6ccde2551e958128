/*
 * Shows a dialog listing the users that the database service returns for the given roles and
 * licence count, and keeps the chosen name in m_User for the caller to read after the dialog
 * closes. The constructor builds the controls, and then init colours them from the presets, stores
 * the resize offsets and fills the list. The Resize handler reuses those offsets. Select stays
 * disabled until an item is selected, and both Select and a double-click copy that item into
 * m_User.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RG.SQL;
using RG.Basics;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Dialog for selecting a user.
	/// </summary>
	public class frmUserSel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.ListBox lstSel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Offsets from the form's height and width to the list size and to each button's top and
		/// left edge. init takes them once from the designer layout so that Resize can keep these
		/// distances fixed.
		/// </summary>
		private int m_lstSelDH;
		private int m_lstSelDW;
		private int m_butSelDT;
		private int m_butSelDL;
		private int m_butCnDT;
		private int m_butCnDL;
		private QNpresets m_Presets;
		private QNDBSrvc m_DBSrvc;
		/// <summary>
		/// Stays empty until Select or a double-click takes an item, so a cancelled dialog leaves
		/// it empty.
		/// </summary>
		public string m_User;

		public frmUserSel(RGSQL2 p_DB, QNpresets p_Presets,string[] p_Roles)
		{
			InitializeComponent();
			m_DBSrvc=new QNDBSrvc(p_DB);
			m_Presets=p_Presets;
			init(p_Roles);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserSel));
            this.butCancel = new System.Windows.Forms.Button();
            this.butSelect = new System.Windows.Forms.Button();
            this.lstSel = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCancel.Location = new System.Drawing.Point(163, 443);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(87, 28);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
            this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
            // 
            // butSelect
            // 
            this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSelect.Enabled = false;
            this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSelect.Location = new System.Drawing.Point(67, 443);
            this.butSelect.Name = "butSelect";
            this.butSelect.Size = new System.Drawing.Size(87, 28);
            this.butSelect.TabIndex = 3;
            this.butSelect.Text = "Select";
            this.butSelect.MouseLeave += new System.EventHandler(this.butSelect_MouseLeave);
            this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
            this.butSelect.MouseEnter += new System.EventHandler(this.butSelect_MouseEnter);
            // 
            // lstSel
            // 
            this.lstSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstSel.ItemHeight = 20;
            this.lstSel.Location = new System.Drawing.Point(5, 5);
            this.lstSel.Name = "lstSel";
            this.lstSel.ScrollAlwaysVisible = true;
            this.lstSel.Size = new System.Drawing.Size(245, 424);
            this.lstSel.TabIndex = 5;
            this.lstSel.SelectedIndexChanged += new System.EventHandler(this.lstSel_SelectedIndexChanged);
            this.lstSel.DoubleClick += new System.EventHandler(this.lstSel_DoubleClick);
            // 
            // frmUserSel
            // 
            this.AcceptButton = this.butSelect;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(255, 477);
            this.Controls.Add(this.lstSel);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmUserSel";
            this.Text = "frmUserSel";
            this.TopMost = true;
            this.Resize += new System.EventHandler(this.frmUserSel_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		private void init(string[] p_Roles)
		{
			int x,lCnt;
			RsltTable wRslt;

			CheckForIllegalCrossThreadCalls=false;
			setClrs();
			// This has to run after InitializeComponent so that the designer sizes are in place.
			// For example, if Height is 510 and the list is 424 high, m_lstSelDH is 86; stretching
			// the form to 560 makes Resize set the list to 474 and move the buttons down by the
			// same 50.
			m_lstSelDH=Height-lstSel.Height;
			m_lstSelDW=Width-lstSel.Width;
			m_butSelDT=Height-butSelect.Top;
			m_butSelDL=Width-butSelect.Left;
			m_butCnDT=Height-butCancel.Top;
			m_butCnDL=Width-butCancel.Left;
			m_User="";

			// The first column of each returned row is taken as the user name shown in the list.
			wRslt=m_DBSrvc.getUserLst(p_Roles,m_Presets.m_LicCount);
			lCnt=wRslt.Count;
			for(x=0;x<lCnt;x++)
			{
				lstSel.Items.Add(wRslt[x][0]);
			} // end for int x
		
		} // end init

		private void setClrs()
		{
			BackColor=m_Presets.m_ClrPnlBck;
			ForeColor=m_Presets.m_ClrPnlFor;
			butCancel.BackColor=m_Presets.m_ClrButBck;
			butCancel.ForeColor=m_Presets.m_ClrPnlFor;
			butSelect.BackColor=m_Presets.m_ClrButBck;
			butSelect.ForeColor=m_Presets.m_ClrPnlFor;
			lstSel.BackColor=m_Presets.m_ClrTxtBck;
			lstSel.ForeColor=System.Drawing.SystemColors.ControlText;
	
		} // end setClrs

	

		private void butSelect_Click(object sender, System.EventArgs e)
		{
			if(lstSel.SelectedIndex>-1)
			{
				m_User=(string)lstSel.SelectedItem;
			} // end if length
		
		} // end butSelect_Click

		private void frmUserSel_Resize(object sender, System.EventArgs e)
		{
			int wHeight,wWidth;

			wHeight=Height;
			wWidth=Width;
			lstSel.Height=wHeight-m_lstSelDH;
			lstSel.Width=wWidth-m_lstSelDW;
			butSelect.Top=wHeight-m_butSelDT;
			butSelect.Left=wWidth-m_butSelDL;
			butCancel.Top=wHeight-m_butCnDT;
			butCancel.Left=wWidth-m_butCnDL;
		} // end frmUserSel_Resize

		private void lstSel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int wSelCnt;

			wSelCnt=lstSel.SelectedIndices.Count;
			if(wSelCnt>0)
			{
				butSelect.Enabled=true;
			}
			else
			{
				butSelect.Enabled=false;
			} // end if wSelCnt
		
		} // end lstSel_SelectedIndexChanged

		/// <summary>
		/// Highlighting is skipped while Select is disabled, so a disabled button keeps its normal
		/// colour.
		/// </summary>
		private void butSelect_MouseEnter(object sender, System.EventArgs e)
		{
			if(butSelect.Enabled)
			{
				butSelect.BackColor=m_Presets.m_ClrButHigh;
			} // end if..
		
		} // end butSelect_MouseEnter

		private void butSelect_MouseLeave(object sender, System.EventArgs e)
		{
			if(butSelect.Enabled)
			{
				butSelect.BackColor=m_Presets.m_ClrButBck;
			} // end if..
		
		} // end butSelect_MouseLeave

		private void butCancel_MouseEnter(object sender, System.EventArgs e)
		{
			butCancel.BackColor=m_Presets.m_ClrButHigh;
		} // end butCancel_MouseEnter

		private void butCancel_MouseLeave(object sender, System.EventArgs e)
		{
			butCancel.BackColor=m_Presets.m_ClrButBck;
		} // end butCancel_MouseLeave

		/// <summary>
		/// Closes with OK even when nothing is selected, and in that case m_User stays empty.
		/// </summary>
		private void lstSel_DoubleClick(object sender, System.EventArgs e)
		{
			if(lstSel.SelectedIndex>-1)
			{
				m_User=(string)lstSel.SelectedItem;
			} // end if length
			DialogResult=DialogResult.OK;
			Close();
		} // end lstSel_DoubleClick
	
	} // end class frmUserSel

} // end namespace QN.Basics
