/*
 * Shows a dialog that lists entries named by UIDs from an XMLDB, each with title, date and time,
 * and lets the user pick one, whose UID is appended to the public m_RsltLst for the caller to
 * read. The constructor stores the database, UID list and presets, then init sets colours, texts,
 * a result object and the size offsets that the Resize handler later uses to keep controls in
 * place. The list is filled on the first Activated event, not in the constructor. Select and
 * double-click both add the chosen UID and mark m_RsltLst OK, and the form also implements IRslt
 * by forwarding to its own m_Rslt.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using RG.Basics;
using RG.XMLDB;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Summary description for frmTCExSel.
	/// </summary>
	public class frmTCExSel : System.Windows.Forms.Form, IRslt
	{
		/// <summary>
		/// UIDs supplied by the caller; fillLst casts each element to string and uses it as the key
		/// for the database lookups.
		/// </summary>
		private System.Collections.ArrayList m_UIDLst;
		/// <summary>
		/// Set true in init and cleared on the first Activated event, so fillLst runs once per
		/// dialog.
		/// </summary>
		private bool m_DialIsNew;

		/// <summary>
		/// These hold the difference between the form size and a control's size or position, taken
		/// once in init; Resize subtracts them from the new form size to keep each gap fixed.
		/// </summary>
		private int m_lstvTCExDW;
		private int m_lstvTCExDH;
		private int m_colDW;
		private int m_butSelDT;
		private int m_butSelDL;
		private int m_butCnDT;
		private int m_butCnDL;

		private QNGUIservice m_GUIserv;
		private QNpresets m_Presets;

		private XMLDB m_xDB;
		/// <summary>
		/// Public so the caller can read the selected UIDs after the dialog closes; init creates it
		/// empty.
		/// </summary>
		public RsltLst m_RsltLst;
		
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.ListView lstvTCEx;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader colHeadTitle;
		private System.Windows.Forms.ColumnHeader colHeadDate;
		private System.Windows.Forms.ColumnHeader colHeadTime;
		private System.ComponentModel.Container components = null;

		protected RG.Basics.Rslt m_Rslt;

		#region IRslt_Members
		/// <summary>
		/// The IRslt members forward to m_Rslt, except emptyIsOK and isInStat, which add a check of
		/// their own.
		/// </summary>
		public void addRsltAddInfo(IRslt p_Res)
		{
			this.m_Rslt.addRsltAddInfo(p_Res);
		}

		public void addRsltAddInfo(string p_Info)
		{
			this.m_Rslt.addRsltAddInfo(p_Info);
		}

		public bool checkRslt(IRslt p_Res)
		{
			return this.m_Rslt.checkRslt (p_Res);
		}

		public bool emptyIsOK(IRslt p_Res)
		{
			// An empty result is treated as success; any other status is merged in through
			// checkRslt.
			if(p_Res.getRsltStatVal() != RsltStatVal.isEmpty) 
				this.checkRslt(p_Res);
			return (this.isOK());
		}

		public System.Collections.ArrayList getRsltAddInfo()
		{
			return this.m_Rslt.getRsltAddInfo();
		}

		public string getRsltLastMsg()
		{
			return this.m_Rslt.getRsltLastMsg();
		}

		public int getRsltStatVal()
		{
			return this.m_Rslt.getRsltStatVal();
		}

		public Rslt getRslt()
		{
			return this.m_Rslt.getRslt ();
		}

		/// <summary>
		/// True only when the current status equals p_Stat exactly; no other status counts as a
		/// match.
		/// </summary>
		public bool isInStat(int p_Stat)
		{
			bool r = false;
			int tStat = this.m_Rslt.getRsltStatVal();
			if(tStat == p_Stat)
			{
				r = true;
			}
			return r;
		}

		public bool isOK()
		{
			return this.m_Rslt.isOK ();
		}

		public bool notOK()
		{
			return this.m_Rslt.notOK ();
		}

		public void resetRslt()
		{
			this.m_Rslt.resetRslt ();
		}

		public void setInError(string p_ErrMsg)
		{
			this.m_Rslt.setInError (p_ErrMsg);
		}

		public void setOK()
		{
			this.m_Rslt.setOK ();
		}

		public void setRsltByExcp(Exception p_Excp)
		{
			this.m_Rslt.setRsltByExcp (p_Excp);
		}

		public void setRsltStat(IRslt p_aRes)
		{
			this.m_Rslt.setRsltStat (p_aRes);
		}

		public void setRsltStat(IRslt p_aRes, string p_Err)
		{
			this.m_Rslt.setRsltStat (p_aRes, p_Err);
		}
	
		public void setRsltStat(int p_aResStat)
		{
			this.m_Rslt.setRsltStat (p_aResStat);
		}
	
		public void setRsltStat(int p_aResStat, string p_LastMsg)
		{
			this.m_Rslt.setRsltStat (p_aResStat, p_LastMsg);
		}
		#endregion Rslt_Members


		/// <summary>
		/// InitializeComponent has to run before init, because init reads control sizes and sets
		/// their texts, and m_Presets has to be stored first because setClrs and the phrase lookups
		/// read it.
		/// </summary>
		public frmTCExSel(ref XMLDB p_xDB,ArrayList p_TCExUIDLst, ref QNpresets p_Presets)
		{
			InitializeComponent();
			this.m_Presets = p_Presets;
			this.m_xDB = p_xDB;
			this.m_UIDLst = p_TCExUIDLst;
			init();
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

		/// <summary>
		/// Exceptions from filling and selecting are shown through m_GUIserv instead of being
		/// thrown on, so the dialog stays usable.
		/// </summary>
		void handleExcp(Exception p_Excp)
		{
			m_GUIserv.dispExcp(p_Excp);
		}

		void handleErr(IRslt p_Res, string p_Msg)
		{
			p_Res.addRsltAddInfo(p_Msg);
			m_GUIserv.dispError(p_Res);
		}

		/// <summary>
		/// setClrs runs before m_GUIserv exists, so it must not report errors through handleExcp.
		/// </summary>
		private void init()
		{
			setClrs();
			this.m_GUIserv = new QNGUIservice(this.m_Presets.m_QNphrase);
			this.m_Rslt = new Rslt();
			this.m_DialIsNew = true;
			// Width and Height include the window frame, and Resize reads the same properties, so
			// the frame cancels out of each offset.
			int aW = this.Width;
			int aH = this.Height;
			this.m_lstvTCExDW = aW - this.lstvTCEx.Width;
			this.m_lstvTCExDH = aH - this.lstvTCEx.Height;
			// Only the title column (index 1) is stretched on resize; date and time keep their
			// widths.
			this.m_colDW = aW - this.lstvTCEx.Columns[1].Width;
			this.m_butSelDT = aH - this.butSelect.Top;
			this.m_butSelDL = aW - this.butSelect.Left;
			this.m_butCnDT = aH - this.butCancel.Top;
			this.m_butCnDL = aW - this.butCancel.Left;
			// Select stays off until exactly one item with a non-empty UID is selected.
			this.butSelect.Enabled = false;

			this.Text = this.m_Presets.m_QNphrase.lblSelTCEx;
			this.butCancel.Text = this.m_Presets.m_QNphrase.blblCancel;
			this.butSelect.Text = this.m_Presets.m_QNphrase.blblSelect;
			this.colHeadDate.Text = this.m_Presets.m_QNphrase.lblDate;
			this.colHeadTime.Text = this.m_Presets.m_QNphrase.lblTime;
			this.colHeadTitle.Text = this.m_Presets.m_QNphrase.lblTitle;
			m_RsltLst = new RsltLst();
			this.setOK();
		}

		private void fillLst()
		{
			try
			{
				int i; int max;
				// An empty UID list leaves the view empty; an exception inside the loop stops it,
				// and the rows already added stay visible.
				max = this.m_UIDLst.Count;
				for(i=0;i<max;++i)
				{
					// The first column has width zero, so the item's own text stays hidden and the
					// visible columns come from the sub-items.
					ListViewItem lstvi = new ListViewItem();
					string tUID = (string)m_UIDLst[i];
					string txt = (string)this.m_xDB.getAttrValFromHtml(tUID,"Title");
					lstvi.SubItems.Add(txt);
					string aDT = (string)this.m_xDB.getAttrVal(tUID,"DateTime");
					// The DateTime attribute is split into date and time text by BTools, filling
					// the two right-hand columns.
					txt = BTools.getDateFromISODateTime(aDT);
					lstvi.SubItems.Add(txt);
					txt = BTools.getTimeFromISODateTime(aDT);
					lstvi.SubItems.Add(txt);
					// The UID is kept in Tag, which the select handlers read back.
					lstvi.Tag = tUID;
					this.lstvTCEx.Items.Add(lstvi);
				}	
			}
			catch(Exception tExc)
			{
				handleExcp(tExc);
			}
		}

		/// <summary>
		/// m_ClrButBck set here is also the colour the MouseLeave handlers restore.
		/// </summary>
		private void setClrs()
		{
			this.BackColor = m_Presets.m_ClrPnlBck;
			this.ForeColor = m_Presets.m_ClrPnlFor;
			this.butCancel.BackColor = m_Presets.m_ClrButBck;
			this.butCancel.ForeColor = m_Presets.m_ClrPnlFor;
			this.butSelect.BackColor = m_Presets.m_ClrButBck;
			this.butSelect.ForeColor = m_Presets.m_ClrPnlFor;
			this.lstvTCEx.BackColor = m_Presets.m_ClrTxtBck;
			this.lstvTCEx.ForeColor = System.Drawing.SystemColors.ControlText;
		}
		#region Windowscode
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTCExSel));
			this.butCancel = new System.Windows.Forms.Button();
			this.butSelect = new System.Windows.Forms.Button();
			this.lstvTCEx = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.colHeadTitle = new System.Windows.Forms.ColumnHeader();
			this.colHeadDate = new System.Windows.Forms.ColumnHeader();
			this.colHeadTime = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel.Location = new System.Drawing.Point(446, 582);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(111, 27);
			this.butCancel.TabIndex = 28;
			this.butCancel.Text = "Cancel";
			this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
			this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
			// 
			// butSelect
			// 
			this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSelect.Enabled = false;
			this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butSelect.Location = new System.Drawing.Point(326, 582);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(111, 27);
			this.butSelect.TabIndex = 27;
			this.butSelect.Text = "Select";
			this.butSelect.MouseLeave += new System.EventHandler(this.butSelect_MouseLeave);
			this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
			this.butSelect.MouseEnter += new System.EventHandler(this.butSelect_MouseEnter);
			// 
			// lstvTCEx
			// 
			this.lstvTCEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.colHeadTitle,
																					   this.colHeadDate,
																					   this.colHeadTime});
			this.lstvTCEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstvTCEx.FullRowSelect = true;
			this.lstvTCEx.GridLines = true;
			this.lstvTCEx.Location = new System.Drawing.Point(5, 5);
			this.lstvTCEx.Name = "lstvTCEx";
			this.lstvTCEx.Size = new System.Drawing.Size(552, 567);
			this.lstvTCEx.TabIndex = 26;
			this.lstvTCEx.UseCompatibleStateImageBehavior = false;
			this.lstvTCEx.View = System.Windows.Forms.View.Details;
			this.lstvTCEx.SelectedIndexChanged += new System.EventHandler(this.lstvTCEx_SelectedIndexChanged);
			this.lstvTCEx.DoubleClick += new System.EventHandler(this.lstvTCEx_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 0;
			// 
			// colHeadTitle
			// 
			this.colHeadTitle.Text = "title";
			this.colHeadTitle.Width = 314;
			// 
			// colHeadDate
			// 
			this.colHeadDate.Text = "date";
			this.colHeadDate.Width = 82;
			// 
			// colHeadTime
			// 
			this.colHeadTime.Text = "time";
			// 
			// frmTCExSel
			// 
			this.AcceptButton = this.butSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(562, 614);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSelect);
			this.Controls.Add(this.lstvTCEx);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmTCExSel";
			this.Text = "tcex sel";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmTCExSel_Activated);
			this.Resize += new System.EventHandler(this.frmTCExSel_Resize);
			this.ResumeLayout(false);
		
		}
		#endregion Windowscode

		#region EventHandlers
		private void frmTCExSel_Activated(object sender, System.EventArgs e)
		{
			// Activated fires every time the form gains focus; the flag makes the list fill only
			// once.
			if(m_DialIsNew)
			{
				this.m_DialIsNew = false;
				// Filling runs once the dialog shows, on the UI thread, which alone may change the
				// controls.
				this.fillLst();
			}
		}

		private void butSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				int theSelectedCount =	this.lstvTCEx.SelectedIndices.Count;
				//First check the selected item
				if (theSelectedCount == 0)
				{
					MessageBox.Show(m_Presets.m_QNphrase.errNotSel, m_Presets.m_QNphrase.lblWarning, 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);			
				}
				else
				{
					// get the UID of the selected item
					string aUID = (string)this.lstvTCEx.SelectedItems[0].Tag;
					// Each confirmed selection appends to m_RsltLst, so it can hold more than one
					// UID if the dialog is reused.
					m_RsltLst.Add(aUID);
					m_RsltLst.setOK();
				}
			}
			catch (Exception exc)
			{
				handleExcp(exc);
			}
		}

		private void lstvTCEx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// More than one row can be selected, so a count of 2 or more disables Select just as 0
			// does.
			int tSelCnt = this.lstvTCEx.SelectedIndices.Count;
			// only a single selected entry enables the select button
			if(tSelCnt == 1)
			{
				string tUID = (string)this.lstvTCEx.SelectedItems[0].Tag;
				if(tUID!=null)
				{
					// An empty UID keeps the button as it was rather than disabling it.
					if(tUID.Length > 0)
					{
						this.butSelect.Enabled = true;
					}
				}
			}
			else
			{
				this.butSelect.Enabled = false;
			}
		}

		private void frmTCExSel_Resize(object sender, System.EventArgs e)
		{
			int tW; int tH;
			tH = this.Height;
			tW = this.Width;
			// Example: if the form is made 20 pixels wider and 10 taller than at init, the list
			// grows by 20 and 10, the title column widens by 20, and both buttons move 20 right
			// and 10 down.
			this.lstvTCEx.Height = tH - this.m_lstvTCExDH;
			this.lstvTCEx.Width = tW - this.m_lstvTCExDW;
			this.lstvTCEx.Columns[1].Width = tW - this.m_colDW;
			this.butSelect.Top = tH - this.m_butSelDT;
			this.butSelect.Left = tW - this.m_butSelDL;
			this.butCancel.Top = tH - this.m_butCnDT;
			this.butCancel.Left = tW - this.m_butCnDL; 
		}

		/// <summary>
		/// The hover colour is set only while Select is enabled, and MouseLeave checks the same
		/// flag before restoring it.
		/// </summary>
		private void butSelect_MouseEnter(object sender, System.EventArgs e)
		{
			// Highlighting is skipped while disabled so a disabled button does not appear active.
			if(this.butSelect.Enabled)
			{
				this.butSelect.BackColor = this.m_Presets.m_ClrButHigh;	
			}
		}

		private void butSelect_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.butSelect.Enabled)
			{
				this.butSelect.BackColor = this.m_Presets.m_ClrButBck;
			}
		}

		/// <summary>
		/// Cancel is never disabled, so its hover colour changes with no check.
		/// </summary>
		private void butCancel_MouseEnter(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = this.m_Presets.m_ClrButHigh;	
		}

		private void butCancel_MouseLeave(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = this.m_Presets.m_ClrButBck;
		}

		/// <summary>
		/// Double-click is a shortcut for Select: it adds the same UID and closes with OK.
		/// </summary>
		private void lstvTCEx_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Throws if nothing is selected; the catch then reports it and the dialog stays
				// open.
				string tUID = (string)this.lstvTCEx.SelectedItems[0].Tag;
				m_RsltLst.Add(tUID);
				m_RsltLst.setOK();
				// Setting DialogResult closes a modal dialog; Close also covers the modeless case.
				DialogResult = DialogResult.OK;
				Close ();
			}
			catch(Exception tExc)
			{
				handleExcp(tExc);
			}
		}
		#endregion eventhandlers

	}
}
