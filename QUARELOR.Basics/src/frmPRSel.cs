/*
 * Shows problem reports from the XML database in a list, optionally filtered by application,
 * problem state and assignee, and hands back the ones the user picks. The constructor stores the
 * database and selection mode, then init fills the filter combos from the caller's lists and
 * presets. The first Activated event loads the list through fillSel, which builds the query, and
 * fillLst, which reads titles, sorts and lists the hits. m_Lst and the list box are filled
 * together, so a list box index picks the matching entry in m_Lst, and butSelect_Click copies the
 * chosen entries into m_RsltLst. Status is kept in m_Rslt, and the IRslt members forward to it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RG.Basics;
using RG.XMLDB;

namespace QUARELOR.Basics {
	/// <summary>
	/// Selection dialog for problem reports.
	/// </summary>
	public class frmPRSel : System.Windows.Forms.Form, IRslt{

		#region ctor
		public frmPRSel(XMLDB p_xDB, bool p_SingleSel, DataLst p_TstApplLst, DataLst p_PropStatLst, string p_UserName, PRSelPresets p_SelPresets){
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.m_xDB = p_xDB;
			this.m_SingleSel = p_SingleSel;
			// init must follow the two assignments above: it reads m_SingleSel to switch the list
			// box to single selection, and the later load queries m_xDB.
			this.init(p_TstApplLst, p_PropStatLst, ref p_UserName, p_SelPresets);
		}//ctor
		#endregion

		#region fields

		private System.ComponentModel.Container components = null;
		#endregion

		#region properties
		private bool m_DialIsNew;
		private bool m_SingleSel;
		/// <summary>
		/// Entries behind the list box in the same order, so a list box index is also an index
		/// here.
		/// </summary>
		private DataLst m_Lst;
		private QNGUIservice m_GUIserv;
		private QNphrase m_QNphrase;
		private QNTools m_QNTools;
		private XMLDB m_xDB;

		/// <summary>
		/// Receives the chosen entries in butSelect_Click.
		/// </summary>
		public DataLst m_RsltLst;
		/// <summary>
		/// The caller's presets object; butRefresh_Click writes the current combo indices back into
		/// it, so the caller sees them on the same object.
		/// </summary>
		public PRSelPresets m_SelPresets;

		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ListBox lstSel;
		private System.Windows.Forms.Label lblPrio;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.Button butRefresh;
		private System.Windows.Forms.Label lblAppl;
		private System.Windows.Forms.GroupBox grpFilter;
		private System.Windows.Forms.ComboBox comboAppl;
		private System.Windows.Forms.Label lblProbStat;
		private System.Windows.Forms.ComboBox comboProbStat;
		private System.Windows.Forms.TextBox txtUser;
		#endregion

		#region methods
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Reads each report's Title attribute, sorts the title/URI pairs with DataLst.simplSort
		/// and appends them in that order to both m_Lst and the list box. If the query failed, its
		/// status is copied into this form, the error is shown and nothing is listed.
		/// </summary>
		private void fillLst(ref SetList p_TCLst){
			this.setOK();
			DatLstEntry DLEtry;
			string[,] lst;
			RsltString xRes;
			int i;
			int lCnt = p_TCLst.Count;

			if(p_TCLst.notOK()){
				this.setRsltStat(p_TCLst);
				this.m_GUIserv.dispError(p_TCLst);
				return;
			}//BIS
			//now sort 
			//need string array for this
			lst = new string[lCnt, 2];
			// Each row keeps a title in column 0 and its report URI in column 1, so the pair stays
			// together through the sort.
			for(i=0; i<lCnt; i++){
				string xURI = p_TCLst[i];
				xRes = this.m_xDB.getAttrValFromHtml(xURI, "Title");
				lst[i, 0] = (string)xRes;
				lst[i, 1] = xURI;
			}//for i...
			DataLst.simplSort(ref lst);
			//now its sorted
			for(i = 0; i<lCnt; i++){
				DLEtry = new DatLstEntry(lst[i,0], lst[i,1]);
				this.m_Lst.Add(DLEtry);
				this.lstSel.Items.Add(DLEtry.label);
				// Only the first 40 additions force a repaint; with 100 hits Update runs 40 times
				// and the rest appear at the next normal paint.
				if(i < 40)this.lstSel.Update();
			}//for i = 0...
		}//fillLst

		/// <summary>
		/// Clears both lists, then fetches either every ProbReport node or only those matching the
		/// active filters, and passes the hits to fillLst. For example, if only a state is chosen,
		/// iFlt is 1 and qVals holds the single row [ProbStat, state].
		/// </summary>
		private void fillSel(){
			this.m_Lst.Clear();
			this.lstSel.Items.Clear();
			int iFlt;
			string xNode = "ProbReport";
			SetList xRes;
			Rslt2DArray qVals;
			iFlt = 0;
			// Filter values are HTML-encoded as the attribute text is stored.
			string sAppl = SFormatter.encodeHTML(m_QNTools.getComboSelVal(ref this.comboAppl));
			string sStat = SFormatter.encodeHTML(m_QNTools.getComboSelVal(ref this.comboProbStat));
			string sUser = SFormatter.encodeHTML(this.txtUser.Text);
			// An empty combo value or user means no filter on that attribute; with none set, every
			// problem report is fetched.
			if(sAppl.Length > 0)iFlt++;
			if(sStat.Length > 0)iFlt++;
			if(sUser.Length > 0)iFlt++;
			if(iFlt < 1){
				xRes = this.m_xDB.getNodes(xNode);
			}//if not filter -> get all problem reports
			else{
				//get filtered problem reports
				qVals = new Rslt2DArray(2);
				string[] qVal;
				//first: add all selectors.
				if(sAppl.Length > 0){
					qVal = new string[2];
					qVal[0] = "Appl";
					qVal[1] = sAppl;
					qVals.Add(qVal);
				}//if filter appl
				if(sStat.Length > 0){
					qVal = new string[2];
					qVal[0] = "ProbStat";
					qVal[1] = sStat;
					qVals.Add(qVal);
				}//if filter ProbStat
				if(sUser.Length > 0){
					qVal = new string[2];
					qVal[0] = "Assignd";
					qVal[1] = sUser;
					qVals.Add(qVal);
				}//if filter assignee
				//second: retrieve docs.
				xRes = this.m_xDB.getNodesByAttr(xNode, qVals);
			}//else if filtering
			//listbox ready, fill in next step
			fillLst(ref xRes);
			// Refresh is re-enabled after every load, including one that ended in an error, so the
			// user can try again.
			this.butRefresh.Enabled = true;
		}//fillSel

		private void handleExcp(Exception Excp){
			this.m_GUIserv.dispExcp(Excp);
			return;
		}//HandleExcp

		/// <summary>
		/// Creates the helper objects and m_Rslt, sets the localized texts and creates empty result
		/// lists; every later IRslt call depends on the m_Rslt created here.
		/// </summary>
		private void init(){
			this.m_QNTools		= new QNTools();
			this.m_QNphrase		= m_QNTools.m_QNphrase;
			this.m_GUIserv		= new QNGUIservice(m_QNphrase);

			this.m_Rslt			= new Rslt();
			this.m_DialIsNew	= true;
			this.butRefresh.Enabled	= false;
			this.butSelect.Enabled	= false;
			//texts
			this.Text				= m_QNphrase.lblSelPR;
			this.butCancel.Text		= m_QNphrase.blblCancel;
			this.butRefresh.Text	= m_QNphrase.blblRefresh;
			this.butSelect.Text		= m_QNphrase.blblSelect;
			//non-visibles
			this.m_RsltLst	= new DataLst();
			this.m_Lst		= new DataLst();
			// The designer default is MultiSimple; only single-selection callers get One.
			if(this.m_SingleSel)this.lstSel.SelectionMode = SelectionMode.One;
		}//init

		/// <summary>
		/// The combos show each entry's label and use its val as the value. The preset indices must
		/// lie within each list, otherwise the assignment throws and handleExcp shows the
		/// exception.
		/// </summary>
		private void init(DataLst p_TstApplLst, DataLst p_PropStatLst, ref string p_UserName, PRSelPresets p_SelPresets){
			try{
				this.init();
				this.grpFilter.Visible = true;
				this.m_SelPresets		= p_SelPresets;
				this.butRefresh.Text	= this.m_QNphrase.blblRefresh;
				this.lblAppl.Text		= this.m_QNphrase.lblAppl;
				this.grpFilter.Text		= this.m_QNphrase.lblSelFilt;
				//-ls
				this.comboAppl.DataSource = p_TstApplLst;
				this.comboAppl.DisplayMember = "label";
				this.comboAppl.ValueMember = "val";
				this.comboAppl.SelectedIndex = this.m_SelPresets.m_ApplIdx;
				this.comboProbStat.DataSource = p_PropStatLst;
				this.comboProbStat.DisplayMember = "label";
				this.comboProbStat.ValueMember = "val";
				this.comboProbStat.SelectedIndex = this.m_SelPresets.m_ProbStatIdx;
				this.txtUser.Text = p_UserName;
				this.setOK();
			}//try
			catch(Exception xc){this.handleExcp(xc);}//catch
		}//init


		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPRSel));
			this.lstSel = new System.Windows.Forms.ListBox();
			this.butSelect = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.lblPrio = new System.Windows.Forms.Label();
			this.butRefresh = new System.Windows.Forms.Button();
			this.lblAppl = new System.Windows.Forms.Label();
			this.grpFilter = new System.Windows.Forms.GroupBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.comboProbStat = new System.Windows.Forms.ComboBox();
			this.lblProbStat = new System.Windows.Forms.Label();
			this.comboAppl = new System.Windows.Forms.ComboBox();
			this.grpFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstSel
			// 
			this.lstSel.ItemHeight = 16;
			this.lstSel.Location = new System.Drawing.Point(5, 9);
			this.lstSel.Name = "lstSel";
			this.lstSel.ScrollAlwaysVisible = true;
			this.lstSel.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lstSel.Size = new System.Drawing.Size(557, 532);
			this.lstSel.TabIndex = 0;
			this.lstSel.SelectedIndexChanged += new System.EventHandler(this.lstSel_SelectedIndexChanged);
			// 
			// butSelect
			// 
			this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSelect.Enabled = false;
			this.butSelect.Location = new System.Drawing.Point(365, 558);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(86, 28);
			this.butSelect.TabIndex = 1;
			this.butSelect.Text = "Select";
			this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(466, 558);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(86, 28);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// lblPrio
			// 
			this.lblPrio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPrio.Location = new System.Drawing.Point(19, 129);
			this.lblPrio.Name = "lblPrio";
			this.lblPrio.Size = new System.Drawing.Size(82, 19);
			this.lblPrio.TabIndex = 18;
			this.lblPrio.Text = "Assignee";
			// 
			// butRefresh
			// 
			this.butRefresh.Enabled = false;
			this.butRefresh.Location = new System.Drawing.Point(446, 125);
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new System.Drawing.Size(87, 27);
			this.butRefresh.TabIndex = 7;
			this.butRefresh.Text = "Refresh";
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			// 
			// lblAppl
			// 
			this.lblAppl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAppl.Location = new System.Drawing.Point(19, 25);
			this.lblAppl.Name = "lblAppl";
			this.lblAppl.Size = new System.Drawing.Size(87, 19);
			this.lblAppl.TabIndex = 20;
			this.lblAppl.Text = "Application";
			// 
			// grpFilter
			// 
			this.grpFilter.Controls.Add(this.txtUser);
			this.grpFilter.Controls.Add(this.comboProbStat);
			this.grpFilter.Controls.Add(this.lblProbStat);
			this.grpFilter.Controls.Add(this.comboAppl);
			this.grpFilter.Controls.Add(this.lblAppl);
			this.grpFilter.Controls.Add(this.lblPrio);
			this.grpFilter.Controls.Add(this.butRefresh);
			this.grpFilter.Location = new System.Drawing.Point(5, 600);
			this.grpFilter.Name = "grpFilter";
			this.grpFilter.Size = new System.Drawing.Size(557, 162);
			this.grpFilter.TabIndex = 21;
			this.grpFilter.TabStop = false;
			this.grpFilter.Text = "Selection Filter";
			this.grpFilter.Visible = false;
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(115, 125);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(120, 22);
			this.txtUser.TabIndex = 23;
			// 
			// comboProbStat
			// 
			this.comboProbStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboProbStat.ItemHeight = 16;
			this.comboProbStat.Location = new System.Drawing.Point(115, 69);
			this.comboProbStat.Name = "comboProbStat";
			this.comboProbStat.Size = new System.Drawing.Size(96, 24);
			this.comboProbStat.TabIndex = 22;
			// 
			// lblProbStat
			// 
			this.lblProbStat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblProbStat.Location = new System.Drawing.Point(19, 74);
			this.lblProbStat.Name = "lblProbStat";
			this.lblProbStat.Size = new System.Drawing.Size(82, 32);
			this.lblProbStat.TabIndex = 21;
			this.lblProbStat.Text = "Problem State";
			// 
			// comboAppl
			// 
			this.comboAppl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAppl.ItemHeight = 16;
			this.comboAppl.Location = new System.Drawing.Point(110, 23);
			this.comboAppl.Name = "comboAppl";
			this.comboAppl.Size = new System.Drawing.Size(408, 24);
			this.comboAppl.TabIndex = 3;
			// 
			// frmPRSel
			// 
			this.AcceptButton = this.butSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(578, 765);
			this.Controls.Add(this.grpFilter);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSelect);
			this.Controls.Add(this.lstSel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(586, 805);
			this.MinimumSize = new System.Drawing.Size(586, 805);
			this.Name = "frmPRSel";
			this.Text = "Select Problem Report";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmPRSel_Activated);
			this.grpFilter.ResumeLayout(false);
			this.grpFilter.PerformLayout();
			this.ResumeLayout(false);
		}//InitializeComponent

		/// <summary>
		/// Activated fires whenever the form regains focus; m_DialIsNew limits the automatic load
		/// to the first activation.
		/// </summary>
		private void frmPRSel_Activated(object sender, System.EventArgs e) {
			if(this.m_DialIsNew){
				this.m_DialIsNew = false;
				// Loading runs on the UI thread, which alone may change the controls.
				this.fillSel();
			}//refresh
		}//frmPRSel_Activated

		/// <summary>
		/// Copies each selected m_Lst entry, found by its list box index, into m_RsltLst. With
		/// nothing selected, only the warning is shown and the result list gets no entries.
		/// </summary>
		private void butSelect_Click(object sender, System.EventArgs e){
			try{
				int i;
				int aCnt = this.lstSel.SelectedIndices.Count;
				if(0 == aCnt) MessageBox.Show(this.m_QNphrase.errNotSel, this.m_QNphrase.lblWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				for(i=0; i<aCnt; i++){
					int n = lstSel.SelectedIndices[i];
					this.m_RsltLst.Add(m_Lst[n]);
				}//for i..
				this.m_RsltLst.setOK();
			}//try
			catch(Exception xc){this.handleExcp(xc);}//catch
		}//butSelect_Click

		/// <summary>
		/// Disables both buttons while reloading and stores the combo indices in the presets; the
		/// assignee text is not stored there.
		/// </summary>
		private void butRefresh_Click(object sender, System.EventArgs e) {
			this.butRefresh.Enabled = false;
			this.butSelect.Enabled	= false;
			this.m_SelPresets.m_ApplIdx = this.comboAppl.SelectedIndex;
			this.m_SelPresets.m_ProbStatIdx = this.comboProbStat.SelectedIndex;
			this.fillSel();
		}//butRefresh_Click

		/// <summary>
		/// Select is enabled exactly when at least one item is selected.
		/// </summary>
		private void lstSel_SelectedIndexChanged(object sender, System.EventArgs e) {
			int aCnt = lstSel.SelectedIndices.Count;
			if(aCnt > 0){
				this.butSelect.Enabled	= true;
			}//if has selection->update view
			else{
				this.butSelect.Enabled	= false;
			}//else no selection->kill view
		}//lstSel_SelectedIndexChanged
		#endregion

		#region IRslt
		/// <summary>
		/// Status holder behind every IRslt member below; it is created in init().
		/// </summary>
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
		/// A result whose status is isEmpty is skipped, which leaves this form's status unchanged;
		/// any other result is checked. The return value is this form's own status.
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
	}//cls frmPRSel

	/// <summary>
	/// Combo indices kept between openings of the dialog; both start at 0, the first entry of each
	/// list.
	/// </summary>
	public class PRSelPresets{
		#region ctor
		public PRSelPresets(){
			this.m_ApplIdx		= 0;
			this.m_ProbStatIdx	= 0;
		}//ctor
		#endregion

		#region properties
		public int m_ApplIdx;
		public int m_ProbStatIdx;
		#endregion
	}//cls PRSelPresets
}//nms QN.Basics
