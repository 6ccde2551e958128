/*
 * Dialog that lists fix documents, the "Fix" nodes of an XML database, filtered by application,
 * fix state and assignee; the user picks one or more, and the picks end up in m_RsltLst. The
 * constructor runs init(ref), which calls init() for helpers, texts and colors, fills the three
 * filter combos, and loads the list through fillSel. fillSel runs one getSelLst query per fix
 * state, merges the results and passes them to fillLst, which sorts them and keeps m_Lst and the
 * list box in the same order. The IRslt members pass through to m_Rslt, and FXSelPresets carries
 * filter choices from one opening to the next.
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
	public class frmFXSel : System.Windows.Forms.Form, IRslt
	{
		
		#region IRslt Members
		public void addRsltAddInfo(IRslt p_Res)
		{
			m_Rslt.addRsltAddInfo(p_Res);
		} 

		public void addRsltAddInfo(string p_Info)
		{
			m_Rslt.addRsltAddInfo(p_Info);
		} 

		public bool checkRslt(IRslt p_Res)
		{
			bool vRslt;
			vRslt=m_Rslt.checkRslt(p_Res);
			return vRslt;
		} 

		/// <summary>
		/// A result whose status is empty is not merged. The return value is always this form's own
		/// status.
		/// </summary>
		public bool emptyIsOK(IRslt p_Res)
		{
			bool vRslt;
			if(RsltStatVal.isEmpty
				!=p_Res.getRsltStatVal()) 
			{
				checkRslt(p_Res);
			}
			vRslt=isOK();
			return vRslt;
		} 

		public System.Collections.ArrayList getRsltAddInfo()
		{
			return m_Rslt.getRsltAddInfo();
		} 

		public string getRsltLastMsg()
		{
			return m_Rslt.getRsltLastMsg();
		} 

		public int getRsltStatVal()
		{
			return m_Rslt.getRsltStatVal();
		} 

		public Rslt getRslt()
		{
			return m_Rslt.getRslt();
		} 

		public bool isInStat(int p_Stat)
		{
			bool vRslt=false;
			int vIsStat=m_Rslt.getRsltStatVal();
			if(vIsStat==p_Stat) 
			{
				vRslt=true;
			}
			return vRslt;
		} 

		public bool isOK()
		{
			bool vRslt;
			vRslt=m_Rslt.isOK();
			return vRslt;
		} 

		public bool notOK()
		{
			bool vRslt;
			vRslt=m_Rslt.notOK();
			return vRslt;
		} 

		public void resetRslt()
		{
			m_Rslt.resetRslt();
		} 

		public void setInError(string p_ErrMsg)
		{
			m_Rslt.setInError(p_ErrMsg);
		} 

		public void setOK()
		{
			m_Rslt.setOK();
		} 

		public void setRsltByExcp(Exception p_Excp)
		{
			m_Rslt.setRsltByExcp(p_Excp);
		} 

		public void setRsltStat(IRslt p_aRes)
		{
			m_Rslt.setRsltStat(p_aRes);
		} 

		public void setRsltStat(IRslt p_aRes,string p_Err)
		{
			m_Rslt.setRsltStat(p_aRes,p_Err);
		} 

		public void setRsltStat(int p_aResStat)
		{
			m_Rslt.setRsltStat(p_aResStat);
		} 

		public void setRsltStat(int p_aResStat,string p_LastMsg)
		{
			m_Rslt.setRsltStat(p_aResStat,p_LastMsg);
		}
		#endregion

		/// <summary>
		/// Backs every IRslt member. It is created in init(), which the constructor runs.
		/// </summary>
		protected RG.Basics.Rslt m_Rslt;

		private bool m_SingleSel;
		/// <summary>
		/// Entries in the same order as lstSel's lines, so a list-box index also indexes this list.
		/// </summary>
		private DataLst m_Lst;
		private	QNGUIservice m_GUIserv;
		private QNphrase m_QNphrase;
		private QNTools m_QNTools;
		private XMLDB m_xDB;
		private QNpresets m_Presets;
		/// <summary>
		/// The entries the user chose, filled by butSelect_Click for the caller to read.
		/// </summary>
		public DataLst m_RsltLst;
		/// <summary>
		/// Shared with the caller. Refresh writes the chosen application and fix-state indexes back
		/// into it.
		/// </summary>
		public FXSelPresets m_SelPresets;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ListBox lstSel;
		private System.Windows.Forms.Label lblPrio;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.Button butRefresh;
		private System.Windows.Forms.Label lblAppl;
		private System.Windows.Forms.GroupBox grpFilter;
		private System.Windows.Forms.ComboBox comboAppl;
		private System.Windows.Forms.Label lblFixStat;
		private System.Windows.Forms.ComboBox comboFixStat;
		private System.Windows.Forms.ComboBox comboAssign;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFXSel(RG.XMLDB.XMLDB p_xDB,bool p_SingleSel,QNpresets p_Presets,string p_AssgnName,FXSelPresets p_SelPresets)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_xDB=p_xDB;
			m_SingleSel=p_SingleSel;
			m_Presets=p_Presets;
			m_SelPresets=p_SelPresets;
			init(ref p_AssgnName);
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
		/// A list that came back in error is copied into this form's status and displayed.
		/// Otherwise each row is paired with its Title attribute, the pairs are ordered by
		/// DataLst.simplSort, and each pair becomes both an m_Lst entry and an lstSel line at the
		/// same index.
		/// </summary>
		private void fillLst(ref SetList p_FXLst) 
		{
			setOK();
			DatLstEntry vDLE;
			string[,] vList;
			int vIx;
			int vCnt=p_FXLst.Count;
			if(p_FXLst.notOK())
			{
				setRsltStat(p_FXLst);
				m_GUIserv.dispError(p_FXLst);
			}
			else
			{
				vList=new string[vCnt,2];
				vIx=0;
				while(vIx<vCnt)
				{
					string vRow = p_FXLst[vIx];
					RsltString vTit=m_xDB.getAttrValFromHtml(vRow,"Title");
					vList[vIx,0]=(string)vTit;
					vList[vIx,1]=vRow;
					vIx++;
				}
				DataLst.simplSort(ref vList);
				for(vIx=0;vIx<vCnt;vIx++)
				{
					vDLE=new DatLstEntry(vList[vIx,0],vList[vIx,1]);
					m_Lst.Add(vDLE);
					lstSel.Items.Add(vDLE.label);
					// Only the first 40 additions force an immediate repaint.
					if(vIx<40)
						lstSel.Update();
				}
			}
		} // fillLst
	
		/// <summary>
		/// Runs from butRefresh_Click and from init, on the UI thread. It re-enables Refresh when
		/// done.
		/// </summary>
		private void fillSel()
		{
			// vCnt stays 0 when a fix state is chosen, so the merge loop below runs only when none
			// is chosen.
			int vCnt=0;
			int vIx;
			m_Lst.Clear();
			lstSel.Items.Clear();
			string vAppl=m_QNTools.getComboSelVal(ref comboAppl);
			vAppl=RG.Basics.SFormatter.encodeHTML(vAppl);
			string vFix=m_QNTools.getComboSelVal(ref comboFixStat);
			vFix=RG.Basics.SFormatter.encodeHTML(vFix);
			string vAss=m_QNTools.getComboSelVal(ref comboAssign);
			vAss=RG.Basics.SFormatter.encodeHTML(vAss);
			// With no fix state chosen, every preset state is queried and merged. For states a, b
			// and c, the first query uses a and the loop adds b and c.
			if(vFix.Length<1) 
			{
				vCnt=m_Presets.m_FixStatLst.Count;
				DatLstEntry vDLE=m_Presets.m_FixStatLst[0];
				vFix=vDLE.val;
			}
			SetList vLst=getSelLst(ref vAppl,ref vFix,ref vAss);
			for(vIx=1;vIx<vCnt;vIx++)
			{
				DatLstEntry vDLE=m_Presets.m_FixStatLst[vIx];
				vFix=vDLE.val;
				SetList vSrc=getSelLst(ref vAppl,ref vFix,ref vAss);
                
				vLst.merge(vSrc);
			}
			fillLst(ref vLst);
			butRefresh.Enabled=true;
		} // fillSel

		private SetList getSelLst(ref string p_Appl,ref string p_FixStat ,ref string p_Assign)
		{
			int vIx;
			string vFktPt = "Fix";
			// vIx counts attribute pairs: one for the fix state, plus one each for a non-empty
			// application and assignee. An application with no assignee gives 2.
			vIx = 1;
			if(p_Appl.Length > 0)
				vIx++;
			if(p_Assign.Length > 0)
				vIx++;
			Rslt2DArray vAttrib;
			SetList vListe;
			if(vIx < 1)
			{
				vListe = m_xDB.getNodes(vFktPt);
			}
			else
			{
				vAttrib = new Rslt2DArray(vIx);
				string[] vPair;
				if(p_Appl.Length > 0)
				{
					vPair = new string[2];
					vPair[0] = "Appl";
					vPair[1] = p_Appl;
					vAttrib.Add(vPair);
				}
				if(p_FixStat.Length > 0)
				{
					vPair = new string[2];
					vPair[0] = "FixStat";
					vPair[1] = p_FixStat;
					vAttrib.Add(vPair);
				}
				if(p_Assign.Length > 0)
				{
					vPair = new string[2];
					vPair[0] = "Assignd";
					vPair[1] = p_Assign;
					vAttrib.Add(vPair);
				}
				vListe = m_xDB.getNodesByAttr(vFktPt, vAttrib);
			}
			return vListe;
		} // getSelLst

		private void handleExcp(Exception p_Excp)
		{
			m_GUIserv.dispExcp(p_Excp);
		} // handleExcp

		/// <summary>
		/// Creates the phrases, helpers, an empty status and both data lists, then sets texts and
		/// preset colors. Refresh and Select start disabled, and single-selection mode replaces the
		/// designer's multi-select.
		/// </summary>
		private void init()
		{
			m_QNphrase = QNphrase.getLocalPhrases();
			m_GUIserv=new QNGUIservice(m_QNphrase);
			m_QNTools=new QNTools();
			m_Rslt=new Rslt();
			butRefresh.Enabled=false;
			butSelect.Enabled=false;
			this.Text=m_QNphrase.lblSelFixDoc;
			butCancel.Text=m_QNphrase.blblCancel;
			butSelect.Text=m_QNphrase.blblSelect;

			this.BackColor=m_Presets.m_ClrPnlBck;
			this.ForeColor=m_Presets.m_ClrPnlFor;
			butCancel.BackColor=m_Presets.m_ClrButBck;
			butCancel.ForeColor=m_Presets.m_ClrPnlFor;
			butSelect.BackColor=m_Presets.m_ClrButBck;
			butSelect.ForeColor=m_Presets.m_ClrPnlFor;
			butRefresh.BackColor=m_Presets.m_ClrButBck;
			butRefresh.ForeColor=m_Presets.m_ClrPnlFor;
			lstSel.BackColor=m_Presets.m_ClrTxtBck;
			lstSel.ForeColor=System.Drawing.SystemColors.ControlText;

			comboAppl.BackColor=m_Presets.m_ClrTxtBck;
			comboAssign.BackColor=m_Presets.m_ClrTxtBck;
			comboFixStat.BackColor=m_Presets.m_ClrTxtBck;

			m_RsltLst=new DataLst();
			m_Lst=new DataLst();
			if(m_SingleSel) 
			{
				lstSel.SelectionMode= SelectionMode.One;
			}
		} 

		/// <summary>
		/// Runs init() first, because the combos and fillSel need what it creates. The application
		/// and fix-state combos start at the indexes saved in m_SelPresets. The assignee combo
		/// lists users of levels dev and lvl3 and selects p_AssgnName. Any exception is displayed
		/// rather than thrown.
		/// </summary>
		private void init(ref string p_AssgnName) 
		{
			DataLst vAssgnLst;
			RsltTable vUsrLst;
			QNDBSrvc vDBSrvc=new QNDBSrvc(m_xDB.m_DB);

			try
			{	
				init();
				grpFilter.Visible=true;
				butRefresh.Text = m_QNphrase.blblRefresh;
				lblAppl.Text = m_QNphrase.lblAppl;
				grpFilter.Text=m_QNphrase.lblSelFilt;

				m_SelPresets.m_QNTools.fillUpComboForSel(ref comboAppl,ref m_Presets.m_ApplLst,m_SelPresets.m_ApplIdx);
				m_SelPresets.m_QNTools.fillUpComboForSel(ref comboFixStat,ref m_Presets.m_FixStatLst,m_SelPresets.m_FixStatIdx);
				string[] vLvls=new string[2];
				vLvls[0]="dev";
				vLvls[1]="lvl3";
				vUsrLst=vDBSrvc.getUserLst(vLvls,m_Presets.m_LicCount);
				vAssgnLst=new DataLst(ref vUsrLst);
				m_SelPresets.m_QNTools.fillUpComboForSel(ref comboAssign,ref vAssgnLst,p_AssgnName);
				fillSel();
				setOK();
			}
			catch (Exception excp)
			{
				handleExcp(excp);
			}
		} // init

		/// <summary>
		/// Designer layout: the list allows multi-selection, Select and Cancel end the dialog with
		/// OK and Cancel, and the filter group stays hidden until init shows it.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFXSel));
			lstSel = new System.Windows.Forms.ListBox();
			butSelect = new System.Windows.Forms.Button();
			butCancel = new System.Windows.Forms.Button();
			lblPrio = new System.Windows.Forms.Label();
			butRefresh = new System.Windows.Forms.Button();
			lblAppl = new System.Windows.Forms.Label();
			grpFilter = new System.Windows.Forms.GroupBox();
			comboAssign = new System.Windows.Forms.ComboBox();
			comboFixStat = new System.Windows.Forms.ComboBox();
			lblFixStat = new System.Windows.Forms.Label();
			comboAppl = new System.Windows.Forms.ComboBox();
			grpFilter.SuspendLayout();
			SuspendLayout();
			// 
			// lstSel
			// 
			lstSel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			lstSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lstSel.ItemHeight = 20;
			lstSel.Location = new System.Drawing.Point(5, 9);
			lstSel.Name = "lstSel";
			lstSel.ScrollAlwaysVisible = true;
			lstSel.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			lstSel.Size = new System.Drawing.Size(557, 524);
			lstSel.TabIndex = 0;
			lstSel.SelectedIndexChanged += new System.EventHandler(lstSel_SelectedIndexChanged);
			// 
			// butSelect
			// 
			butSelect.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			butSelect.Enabled = false;
			butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butSelect.Location = new System.Drawing.Point(331, 558);
			butSelect.Name = "butSelect";
			butSelect.Size = new System.Drawing.Size(111, 28);
			butSelect.TabIndex = 1;
			butSelect.Text = "Select";
			butSelect.Click += new System.EventHandler(butSelect_Click);
			// 
			// butCancel
			// 
			butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butCancel.Location = new System.Drawing.Point(451, 558);
			butCancel.Name = "butCancel";
			butCancel.Size = new System.Drawing.Size(111, 28);
			butCancel.TabIndex = 2;
			butCancel.Text = "Cancel";
			// 
			// lblPrio
			// 
			lblPrio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblPrio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblPrio.Location = new System.Drawing.Point(14, 89);
			lblPrio.Name = "lblPrio";
			lblPrio.Size = new System.Drawing.Size(99, 25);
			lblPrio.TabIndex = 18;
			lblPrio.Text = "Assignee";
			lblPrio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butRefresh
			// 
			butRefresh.Enabled = false;
			butRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			butRefresh.Location = new System.Drawing.Point(437, 88);
			butRefresh.Name = "butRefresh";
			butRefresh.Size = new System.Drawing.Size(110, 27);
			butRefresh.TabIndex = 7;
			butRefresh.Text = "Refresh";
			butRefresh.Click += new System.EventHandler(butRefresh_Click);
			// 
			// lblAppl
			// 
			lblAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblAppl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblAppl.Location = new System.Drawing.Point(14, 22);
			lblAppl.Name = "lblAppl";
			lblAppl.Size = new System.Drawing.Size(99, 25);
			lblAppl.TabIndex = 20;
			lblAppl.Text = "Application";
			lblAppl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpFilter
			// 
			grpFilter.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			grpFilter.Controls.Add(comboAssign);
			grpFilter.Controls.Add(comboFixStat);
			grpFilter.Controls.Add(lblFixStat);
			grpFilter.Controls.Add(comboAppl);
			grpFilter.Controls.Add(lblAppl);
			grpFilter.Controls.Add(lblPrio);
			grpFilter.Controls.Add(butRefresh);
			grpFilter.Location = new System.Drawing.Point(5, 600);
			grpFilter.Name = "grpFilter";
			grpFilter.Size = new System.Drawing.Size(557, 125);
			grpFilter.TabIndex = 21;
			grpFilter.TabStop = false;
			grpFilter.Text = "Selection Filter";
			grpFilter.Visible = false;
			// 
			// comboAssign
			// 
			comboAssign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			comboAssign.ItemHeight = 20;
			comboAssign.Location = new System.Drawing.Point(115, 88);
			comboAssign.Name = "comboAssign";
			comboAssign.Size = new System.Drawing.Size(202, 28);
			comboAssign.TabIndex = 23;
			// 
			// comboFixStat
			// 
			comboFixStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboFixStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			comboFixStat.ItemHeight = 20;
			comboFixStat.Location = new System.Drawing.Point(115, 55);
			comboFixStat.Name = "comboFixStat";
			comboFixStat.Size = new System.Drawing.Size(202, 28);
			comboFixStat.TabIndex = 22;
			// 
			// lblFixStat
			// 
			lblFixStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblFixStat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblFixStat.Location = new System.Drawing.Point(14, 54);
			lblFixStat.Name = "lblFixStat";
			lblFixStat.Size = new System.Drawing.Size(99, 26);
			lblFixStat.TabIndex = 21;
			lblFixStat.Text = "Fix State";
			lblFixStat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboAppl
			// 
			comboAppl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			comboAppl.ItemHeight = 20;
			comboAppl.Location = new System.Drawing.Point(115, 23);
			comboAppl.Name = "comboAppl";
			comboAppl.Size = new System.Drawing.Size(432, 28);
			comboAppl.TabIndex = 3;
			// 
			// frmFXSel
			// 
			AcceptButton = butSelect;
			AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			CancelButton = butCancel;
			ClientSize = new System.Drawing.Size(566, 727);
			Controls.Add(grpFilter);
			Controls.Add(butCancel);
			Controls.Add(butSelect);
			Controls.Add(lstSel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			Name = "frmFXSel";
			Text = "Select Fix Document";
			TopMost = true;
			Activated += new System.EventHandler(frmFXSel_Activated);
			grpFilter.ResumeLayout(false);
			ResumeLayout(false);
		}
	
		private void frmFXSel_Activated(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Copies the m_Lst entry behind each selected line into m_RsltLst and marks that list OK.
		/// The button's DialogResult closes the dialog after the handler returns. With nothing
		/// selected, a warning is shown and nothing is added.
		/// </summary>
		private void butSelect_Click(object sender, System.EventArgs e)
		{
			try
			{	
				int vSelCnt=lstSel.SelectedIndices.Count;
				if(0==vSelCnt) 
				{
					MessageBox.Show(m_QNphrase.errNotSel,m_QNphrase.lblWarning,
						MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				for(int vIx=0;vIx<vSelCnt;vIx++) 
				{
					int vStrix=lstSel.SelectedIndices[vIx];
					m_RsltLst.Add(m_Lst[vStrix]);
				}
				m_RsltLst.setOK();
			} // end try
			catch (Exception excp)
			{
				handleExcp(excp);
			} // end catch
		} // butSelect_Click

		/// <summary>
		/// Saving the indexes makes the next dialog opened with the same presets start with these
		/// filters; the assignee choice is not saved.
		/// </summary>
		private void butRefresh_Click(object sender, System.EventArgs e)
		{
			butRefresh.Enabled=false;
			butSelect.Enabled=false;
			m_SelPresets.m_ApplIdx=comboAppl.SelectedIndex;
			m_SelPresets.m_FixStatIdx=comboFixStat.SelectedIndex;
			// The list is loaded on the UI thread, which alone may change the controls. Both buttons
			// stay disabled until fillSel or a new selection enables them again; a failed load is
			// shown and Refresh enabled again.
			try
			{
				fillSel();
			}
			catch (Exception excp)
			{
				handleExcp(excp);
				butRefresh.Enabled=true;
			}
		} // butRefresh_Click

		/// <summary>
		/// Select is enabled only while at least one line is selected.
		/// </summary>
		private void lstSel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int vSelCnt=lstSel.SelectedIndices.Count;
			if(vSelCnt>0) 
			{
				butSelect.Enabled=true;
			}
			else
			{
				butSelect.Enabled=false;
			}
		} // lstSel_SelectedIndexChanged
	} // frmFXSel

	/// <summary>
	/// Holds the filter choices between openings. Both indexes start at 0, the first combo row,
	/// which is the blank row when fillUpComboForSel inserted one.
	/// </summary>
	public class FXSelPresets 
	{
		public int m_ApplIdx;
		public int m_FixStatIdx;
		public string m_Assgn;
		public QNTools m_QNTools;


		public FXSelPresets(QNTools p_QNTools) 
		{
			m_ApplIdx=0;
			m_FixStatIdx=0;
			m_Assgn="";
			m_QNTools=p_QNTools;
		} // Ctor
	} // FXSelPresets
} // QUARELOR.Basics
