/*
 * Lets the user pick requirements from the definitions in QNReqDat.xml and edit a list of selected
 * ones supplied by the caller. The constructor sets up m_Rslt and the presets, then init sets
 * texts and colours, records layout measures, loads the available list in fillReqLst and shows the
 * existing selection in fillSelReqLst. A double-click or the Select menu item appends to both
 * lstSelReqs and m_SelReqsLst, and Remove deletes the same index from both, which keeps the two in
 * step. Resize uses the measures taken in init to share height between the two lists and keep the
 * save button at the bottom right.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RG.Basics;

namespace QUARELOR.Basics{
	/// <summary>
	/// Selection dialog for requirements.
	/// </summary>
	public class frmReqSel : System.Windows.Forms.Form, IRslt{                              
		/// <summary>
		/// Available requirements in the same order as lstReqs, so lstReqs.SelectedIndex indexes
		/// this list.
		/// </summary>
		private DataLst	m_ReqLst;
		private int m_frmDD;				//frm delta: height(frmCtn) - height(frm)
		/// <summary>
		/// The DT fields are vertical offsets taken in init: the label and the selected list from
		/// lstReqs.Bottom, the button from the form's bottom edge. The DW and DL fields are
		/// distances from the form's right edge.
		/// </summary>
		private int m_lblSelReqsDT;
		private int m_lstReqsDW;			//=frmlstDW
		private int m_lstSelReqsDT;
		private int m_lstSelReqsDW;
		private int m_butSaveDT;
		private int m_butSaveDL;
		/// <summary>
		/// Each list's share of the combined list height; at designer size, 324 and 84 px give
		/// about 0.794 and 0.206.
		/// </summary>
		private double m_lstReqsQH;
		private double m_lstSelReqsQH;
		private QNGUIservice m_GUIservice;
		private QNpresets m_Presets;
		/// <summary>
		/// The caller's list, edited in place; its order matches lstSelReqs item for item.
		/// </summary>
		public Ref2DocValLst m_SelReqsLst;

		private System.Windows.Forms.MenuItem ctxtRemove;
		private System.Windows.Forms.ListBox lstReqs;
		private System.Windows.Forms.Label lblSelReqs;
		private System.Windows.Forms.ContextMenu ctxtMenuSelLst;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.ContextMenu ctxtMenuReqs;
		private System.Windows.Forms.ListBox lstSelReqs;
		private System.Windows.Forms.Label lblReqs;
		private System.Windows.Forms.MenuItem ctxtReqsSel;

		#region coreLogic
		private System.ComponentModel.Container components = null;

		public frmReqSel(QNpresets p_Presets, Ref2DocValLst p_ReqsLst){
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// m_Rslt and m_Presets must exist before init, which reads the presets for texts,
			// colours and the file path and records load failures in m_Rslt.
			this.m_Rslt = new Rslt(true);
			this.m_Presets = p_Presets;
			this.m_SelReqsLst = p_ReqsLst;
			this.init();
		}//ctor

		protected override void Dispose( bool disposing ) {
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}//dispose

		#region Windows Form Designer generated code
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReqSel));
			this.ctxtMenuReqs = new System.Windows.Forms.ContextMenu();
			this.ctxtReqsSel = new System.Windows.Forms.MenuItem();
			this.butSave = new System.Windows.Forms.Button();
			this.lstSelReqs = new System.Windows.Forms.ListBox();
			this.ctxtMenuSelLst = new System.Windows.Forms.ContextMenu();
			this.ctxtRemove = new System.Windows.Forms.MenuItem();
			this.lstReqs = new System.Windows.Forms.ListBox();
			this.lblSelReqs = new System.Windows.Forms.Label();
			this.lblReqs = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//ctxtMenuReqs
			//
			this.ctxtMenuReqs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ctxtReqsSel});
			//
			//ctxtReqsSel
			//
			this.ctxtReqsSel.Index = 0;
			this.ctxtReqsSel.Text = "Select";
			this.ctxtReqsSel.Click += new System.EventHandler(this.menuSel_Click);
			//
			//butSave
			//
			this.butSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.butSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSave.Enabled = false;
			this.butSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butSave.Location = new System.Drawing.Point(408, 540);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(101, 32);
			this.butSave.TabIndex = 5;
			this.butSave.Text = "ok";
			//
			//lstSelReqs
			//
			this.lstSelReqs.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lstSelReqs.ContextMenu = this.ctxtMenuSelLst;
			this.lstSelReqs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lstSelReqs.HorizontalScrollbar = true;
			this.lstSelReqs.ItemHeight = 20;
			this.lstSelReqs.Location = new System.Drawing.Point(10, 429);
			this.lstSelReqs.Name = "lstSelReqs";
			this.lstSelReqs.Size = new System.Drawing.Size(499, 84);
			this.lstSelReqs.TabIndex = 2;
			//
			//ctxtMenuSelLst
			//
			this.ctxtMenuSelLst.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.ctxtRemove});
			this.ctxtMenuSelLst.Popup += new System.EventHandler(this.ctxtMenuSrcLst_Popup);
			//
			//ctxtRemove
			//
			this.ctxtRemove.Index = 0;
			this.ctxtRemove.Text = "Remove";
			this.ctxtRemove.Click += new System.EventHandler(this.ctxtRemove_Click);
			//
			//lstReqs
			//
			this.lstReqs.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lstReqs.ContextMenu = this.ctxtMenuReqs;
			this.lstReqs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lstReqs.HorizontalScrollbar = true;
			this.lstReqs.ItemHeight = 20;
			this.lstReqs.Location = new System.Drawing.Point(10, 46);
			this.lstReqs.Name = "lstReqs";
			this.lstReqs.Size = new System.Drawing.Size(499, 324);
			this.lstReqs.TabIndex = 1;
			this.lstReqs.DoubleClick += new System.EventHandler(this.lstReqs_DoubleClick);
			//
			//lblSelReqs
			//
			this.lblSelReqs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblSelReqs.Location = new System.Drawing.Point(10, 397);
			this.lblSelReqs.Name = "lblSelReqs";
			this.lblSelReqs.Size = new System.Drawing.Size(326, 23);
			this.lblSelReqs.TabIndex = 5;
			this.lblSelReqs.Text = "selReqs";
			//
			//lblReqs
			//
			this.lblReqs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lblReqs.Location = new System.Drawing.Point(10, 14);
			this.lblReqs.Name = "lblReqs";
			this.lblReqs.Size = new System.Drawing.Size(120, 23);
			this.lblReqs.TabIndex = 6;
			this.lblReqs.Text = "reqs";
			//
			//frmReqSel
			//
			this.AcceptButton = this.butSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(520, 577);
			this.Controls.Add(this.lblReqs);
			this.Controls.Add(this.lblSelReqs);
			this.Controls.Add(this.lstReqs);
			this.Controls.Add(this.lstSelReqs);
			this.Controls.Add(this.butSave);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(528, 614);
			this.Name = "frmReqSel";
			this.Text = "Req Sel";
			this.TopMost = true;
			this.Resize += new System.EventHandler(this.frmReqSel_Resize);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region logic
		/// <summary>
		/// Opens the path built from m_ApplPth plus the file name, so m_ApplPth must end with a
		/// path separator. A failed open or an empty Def list is recorded as added info and leaves
		/// lstReqs empty.
		/// </summary>
		private void fillReqLst(){
			DatLstEntry		DLEtry;
			int				cnt, i;
			string			sMsg;
 
			RsltXMLDoc xRes;
			string sFile = this.m_Presets.m_ApplPth + "QNReqDat.xml";
			xRes = new RsltXMLDoc(sFile);
			if(!this.checkRslt(xRes)){
				sMsg = String.Format(m_Presets.m_QNphrase.errLoadOfFailed, "QNReqDat.xml");
				this.addRsltAddInfo(sMsg);
			}else xRes.m_xDoc.Load(sFile);

			if(this.checkRslt(xRes)){
				//load list and configure
				string xPath = "/QNReqDat/Reqs/Def";
				m_ReqLst = this.m_Presets.m_QNTools.getXDefLst(ref xRes, xPath);
				if(!this.checkRslt(this.m_ReqLst)){
					sMsg = String.Format(m_Presets.m_QNphrase.errNoValsFoundAt, xPath);
					this.addRsltAddInfo(sMsg);
				}//if trouble -> can report only
				else{
					cnt = this.m_ReqLst.Count;
					for(i=0; i<cnt; i++){
						DLEtry = m_ReqLst[i];
						this.lstReqs.Items.Add(DLEtry.label);
					}//for i...
				}//trouble??
			}//load requirements list

			return;
		}//fillReqLst
		
		/// <summary>
		/// Shows the titles of the entries passed in, so a list handed back in restores its
		/// selection in the same order.
		/// </summary>
		private void fillSelReqLst(){
			Ref2DocVal sRef;
			int cnt, i;
			cnt = this.m_SelReqsLst.Count;
			for(i=0; i<cnt; i++){
				sRef = this.m_SelReqsLst[i];
				this.lstSelReqs.Items.Add(sRef.Title);
			}//for i...
		}//fillSelReqLst

		private void init(){
			//do it this way not to get 'thread bound to different object' errors.
			Control.CheckForIllegalCrossThreadCalls = false;
			this.m_GUIservice = new QNGUIservice(this.m_Presets.m_QNphrase);
			this.setLabels();
			this.setClrs();
			//setup gui sizes
			int frmHeight = this.Height;
			int frmWidth = this.Width;
			// Height not taken by the two lists; Resize subtracts it from the new form height to
			// get the space to split.
			this.m_frmDD = frmHeight - this.lstReqs.Height - this.lstSelReqs.Height;
			int lstH = this.lstReqs.Height + this.lstSelReqs.Height;
			this.m_lstReqsQH = Convert.ToDouble(lstReqs.Height);
			this.m_lstReqsQH /= lstH;
			this.m_lstReqsDW = frmWidth - this.lstReqs.Width;
			this.m_lstSelReqsDT = lstSelReqs.Top - lstReqs.Bottom;
			this.m_lstSelReqsQH = Convert.ToDouble(lstSelReqs.Height);
			this.m_lstSelReqsQH /= lstH;
			this.m_lstSelReqsDW = frmWidth - lstSelReqs.Width;
			this.m_lblSelReqsDT = lblSelReqs.Top - lstReqs.Bottom;
			this.m_butSaveDT = frmHeight - this.butSave.Top;
			this.m_butSaveDL = frmWidth - this.butSave.Left;
			//fill req sel
			this.fillReqLst();
			this.fillSelReqLst();
			// Save stays disabled when either load left the form's status not OK.
			if(this.notOK()){
				this.m_GUIservice.dispError(this.m_Rslt);
			}//trouble wiht loading lists->restrict function
			else{
				this.butSave.Enabled = true;
			}//no trouble with loading lists->can proceed
		}//init
		
		/// <summary>
		/// Appends the highlighted definition to both selected lists, with its label as title and
		/// its value as Val. Nothing checks for duplicates, so choosing the same item twice lists
		/// it twice. With nothing highlighted, SelectedIndex is -1 and nothing changes.
		/// </summary>
		private void reqSelected(){
			int index = this.lstReqs.SelectedIndex;
			if(index > -1){
				DatLstEntry DLEtry = m_ReqLst[index];
				Ref2DocVal sRef = new Ref2DocVal(DLEtry.label);
				sRef.Val = DLEtry.val;
				this.lstSelReqs.Items.Add(DLEtry.label);
				this.m_SelReqsLst.Add(sRef);
			}//if something selected...
		}//reqSelected

		private void setClrs(){
			this.BackColor = m_Presets.m_ClrPnlBck;
			this.ForeColor = m_Presets.m_ClrPnlFor;
			this.butSave.BackColor = m_Presets.m_ClrButBck;
			this.butSave.ForeColor = m_Presets.m_ClrPnlFor;
			this.lstReqs.BackColor = m_Presets.m_ClrTxtBck;
			this.lstReqs.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lstSelReqs.BackColor = m_Presets.m_ClrTxtBck;
			this.lstSelReqs.ForeColor = System.Drawing.SystemColors.ControlText;
		}//setClrs

		private void setLabels(){
			this.Text = m_Presets.m_QNphrase.lblReqSel;
			this.butSave.Text = m_Presets.m_QNphrase.blblSave;
			this.lblReqs.Text = m_Presets.m_QNphrase.lblReqs;
			this.lblSelReqs.Text = m_Presets.m_QNphrase.lblSeltdReqs;
			this.ctxtRemove.Text = m_Presets.m_QNphrase.mlblRemove;
			this.ctxtReqsSel.Text = m_Presets.m_QNphrase.mlblSel;
		}//setLabels

		#endregion

		#region event driven stuff
		/// <summary>
		/// Remove is offered only while an entry in lstSelReqs is selected.
		/// </summary>
		private void ctxtMenuSrcLst_Popup(object sender, System.EventArgs e){
			if(lstSelReqs.SelectedIndex > -1)this.ctxtRemove.Visible = true;
			else this.ctxtRemove.Visible = false;
		}//ctxtMenuSrcLst_Popup

		/// <summary>
		/// Removes the same index from the list box and from the caller's list so that they stay
		/// aligned.
		/// </summary>
		private void ctxtRemove_Click(object sender, System.EventArgs e) {
			int index = this.lstSelReqs.SelectedIndex;
			if(index > -1){
				this.lstSelReqs.Items.RemoveAt(index);
				this.m_SelReqsLst.RemoveAt(index);
			}//if stg selected
		}//ctxtRemove_Click

		private void menuSel_Click(object sender, System.EventArgs e){
			this.reqSelected();
		}//menuSel_Click

		private void lstReqs_DoubleClick(object sender, System.EventArgs e){
			this.reqSelected();
		}//lstReqs_DoubleClick

		/// <summary>
		/// Example: if the form grows 100 px taller, tmpH grows by 100, lstReqs gains about 79 px
		/// and lstSelReqs about 21. lblSelReqs and lstSelReqs then move down with lstReqs.Bottom.
		/// </summary>
		private void frmReqSel_Resize(object sender, System.EventArgs e){
			int tmpH, frmWidth;
			int frmHeight = this.Height;
			frmWidth = this.Width;
			tmpH = frmHeight - this.m_frmDD;
			this.lstReqs.Height = Convert.ToInt32(tmpH * m_lstReqsQH);
			this.lstReqs.Width = frmWidth - this.m_lstReqsDW;
			this.lstSelReqs.Top = this.lstReqs.Bottom + this.m_lstSelReqsDT;
			this.lstSelReqs.Height = Convert.ToInt32(tmpH * m_lstSelReqsQH);
			this.lstSelReqs.Width = frmWidth - this.m_lstSelReqsDW;
			this.lblSelReqs.Top = this.lstReqs.Bottom + this.m_lblSelReqsDT;
			this.butSave.Top = frmHeight - m_butSaveDT;
			this.butSave.Left = frmWidth - m_butSaveDL;
		}//frmReqSel_Resize

		//part of IRslt
		//begin----------------------------------------
		protected Rslt m_Rslt;
		public void addRsltAddInfo(IRslt p_Res){
			this.m_Rslt.addRsltAddInfo(p_Res);
		}

		public void addRsltAddInfo(string p_Info){
			this.m_Rslt.addRsltAddInfo(p_Info);
		}

		public bool checkRslt(IRslt p_Res){
			bool		bOK;
			bOK = this.m_Rslt.checkRslt(p_Res);
			return bOK;
		}

		/// <summary>
		/// A result whose status is isEmpty is not checked; the answer is always this form's own
		/// status.
		/// </summary>
		public bool emptyIsOK(IRslt p_Res){
			if(p_Res.getRsltStatVal() != RsltStatVal.isEmpty){
				this.checkRslt(p_Res);
			}
			return this.isOK();
		}
		
		public ArrayList getRsltAddInfo(){
			ArrayList al = this.m_Rslt.getRsltAddInfo(); 
			return al;
		}

		public string getRsltLastMsg(){
			return this.m_Rslt.getRsltLastMsg();
		}

		public int getRsltStatVal(){
			return this.m_Rslt.getRsltStatVal();
		}
		
		public Rslt getRslt(){
			return this.m_Rslt.getRslt();
		}
		
		/// <summary>
		/// True only when the stored status value equals p_Stat exactly.
		/// </summary>
		public bool isInStat(int p_Stat){
			bool returnBool = false;
			int iStat;
			iStat = this.m_Rslt.getRsltStatVal();
			if(iStat == p_Stat){
				returnBool = true;
			}
			return returnBool;
		}

		public bool isOK(){
			return this.m_Rslt.isOK();
		}

		public bool notOK(){
			return this.m_Rslt.notOK();
		}

		//-------------

		public void resetRslt(){
			this.m_Rslt.resetRslt();
		}

		public void setInError(string p_ErrMsg){
			this.m_Rslt.setInError(p_ErrMsg);
			return;
		}

		public void setOK(){
			this.m_Rslt.setOK();
		}

		public void setRsltByExcp(Exception p_Excp){
			this.m_Rslt.setRsltByExcp(p_Excp);
		}
		
		public void setRsltStat(IRslt p_aRes){
			this.m_Rslt.setRsltStat(p_aRes);
		}
		public void setRsltStat(IRslt p_aRes, string p_Err){
			this.m_Rslt.setRsltStat(p_aRes, p_Err);
		}
		
		public void setRsltStat(int p_aResStat){
			this.m_Rslt.setRsltStat(p_aResStat);
		}
		public void setRsltStat(int p_aResStat, string p_LastMsg){
			this.m_Rslt.setRsltStat(p_aResStat, p_LastMsg);
		}
		#endregion

	}//end: class frmReqSel
}//end: namespace QN.Basics
