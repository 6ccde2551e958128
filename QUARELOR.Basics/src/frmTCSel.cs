/*
 * Shows a dialog that lists test cases or test sets from an XMLDB store and lets the user pick one
 * or more of them. The constructor decides the mode. A non-empty UID turns on "next" mode, which
 * queries TestCase nodes carrying a RefUID pair for that UID. Otherwise a filter group is shown,
 * and each non-empty combo choice becomes an attribute/value pair for the query. The required
 * order is prep, InitializeComponent, init, then fillSel, because init reads the built controls
 * and the presets and creates the lists that fillSel fills. Picked entries are appended to
 * m_RsltLst, and Refresh writes the combo indices back into m_SelPresets for the caller to reuse.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using RG.Basics;
using RG.XMLDB;


namespace QUARELOR.Basics {
	/// <summary>
	/// Implements IRslt by passing each call on to m_Rslt, which init creates.
	/// </summary>
	public class frmTCSel : System.Windows.Forms.Form, IRslt {

		/// <summary>
		/// Set by prep when a non-empty UID is given; fillSel uses it to choose fillSel4Next over
		/// fillSel4All.
		/// </summary>
		private bool m_DialIsNext;
		/// <summary>
		/// True for test cases and false when the list type is "tcs". It selects the queried node
		/// type and whether the priority filter is used.
		/// </summary>
		private bool m_isNotTCSet;
		/// <summary>
		/// When true, init switches lstSel from the designer's MultiSimple mode to single
		/// selection.
		/// </summary>
		private bool m_SingleSel;

		/// <summary>
		/// Holds the loaded entries in the same order as lstSel.Items, so a list box index also
		/// indexes this list.
		/// </summary>
		private DataLst	m_Lst;

		/// <summary>
		/// Distances from the form's height or width to each control's size or position, taken in
		/// init so that frmTCSel_Resize keeps these margins.
		/// </summary>
		private int m_lstSelDH;
		private int m_lstSelDW;
		private int m_butCancelDT;
		private int m_butCancelDL;
		private int m_butSelectDT;
		private int m_butSelectDL;
		private int m_grpFilterDT;

		/// <summary>
		/// Value sent as RefUID in fillSel4Next; it stays unset in filter mode.
		/// </summary>
		private string m_UID4next;

		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ListBox lstSel;
		private System.Windows.Forms.ComboBox comboTCType;
		private System.Windows.Forms.Label lblTCType;
		private System.Windows.Forms.Label lblPrio;
		private System.Windows.Forms.ComboBox comboTCPriority;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.Button butRefresh;
		private System.Windows.Forms.Label lblAppl;
		private System.Windows.Forms.GroupBox grpFilter;
		private System.Windows.Forms.ComboBox comboAppl;
		private System.Windows.Forms.Label lblSection;
		private System.Windows.Forms.ComboBox comboSection;
		private System.Windows.Forms.Label lblSoftRel;
		private System.Windows.Forms.ComboBox comboRel;

		private QNGUIservice	m_GUIserv;

		private QNpresets		m_Presets;
		private RG.XMLDB.XMLDB	m_xDB;

		/// <summary>
		/// Each Select or double-click appends the chosen entries from m_Lst; the caller reads them
		/// after the dialog closes.
		/// </summary>
		public	DataLst			m_RsltLst;
		/// <summary>
		/// Combo indices shared with the caller: init4Filter preselects from them and
		/// butRefresh_Click stores the current choices back. The first constructor does not set
		/// them.
		/// </summary>
		public	TCSelPresets	m_SelPresets;

		// Members from IRslt
		protected Rslt	m_Rslt;

		// ********** Methods from IRslt ***************
		public void	addRsltAddInfo(IRslt p_Res) {
			this.m_Rslt.addRsltAddInfo(p_Res);
		}

		public void	addRsltAddInfo(string p_Info) {
			this.m_Rslt.addRsltAddInfo(p_Info);
		}

		public bool	checkRslt(IRslt p_Res) {
			return this.m_Rslt.checkRslt(p_Res);
		}

	// Member-Methods
		public bool	emptyIsOK(IRslt p_Res) {
			// An empty result leaves this form's status alone; any other result is handed to
			// checkRslt. The return value is this form's own isOK.
			if ((p_Res.getRsltStatVal() != RsltStatVal.isEmpty)) {
				this.checkRslt(p_Res);
			}
			return this.isOK();
		} // End emptyIsOK

		public ArrayList	getRsltAddInfo() {
			return this.m_Rslt.getRsltAddInfo();
		}

		public string	getRsltLastMsg() {
			return this.m_Rslt.getRsltLastMsg();
		}

		public int	getRsltStatVal() {
			return this.m_Rslt.getRsltStatVal();
		}

		public Rslt	getRslt() {
			return this.m_Rslt.getRslt();
		}

		public bool	isInStat(int p_Stat) {
			bool erg = false;
			// True only on an exact match between the current status value and p_Stat.
			int aResStat = this.m_Rslt.getRsltStatVal();
			if (aResStat == p_Stat) {
				erg = true;
			}
			return erg;
		} // End isInStat

		public bool	isOK() {
			return this.m_Rslt.isOK();
		}

		public bool	notOK() {
			return this.m_Rslt.notOK();
		}

		public void	resetRslt() {
			this.m_Rslt.resetRslt();
		}

		public void	setInError(string p_ErrMsg) {
			this.m_Rslt.setInError(p_ErrMsg);
		}

		public void	setOK() {
			this.m_Rslt.setOK();
		}

		public void	setRsltByExcp(Exception p_Excp) {
			this.m_Rslt.setRsltByExcp(p_Excp);
		}

		public void	setRsltStat(IRslt p_aRes) {
			this.m_Rslt.setRsltStat(p_aRes);
		}

		public void	setRsltStat(IRslt p_aRes, string p_Err) {
			this.m_Rslt.setRsltStat(p_aRes, p_Err);
		}

		public void	setRsltStat(int p_aResStat) {
			this.m_Rslt.setRsltStat(p_aResStat);
		}

		public void	setRsltStat(int p_aResStat, string p_LastMsg) {
			this.m_Rslt.setRsltStat(p_aResStat, p_LastMsg);
		}
		// ***** END Methods from IRslt **************

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// "Next" mode: prep can run before InitializeComponent because it only sets fields.
		/// m_Presets must be assigned before init4Next, since init reads its phrases and colours.
		/// </summary>
		public frmTCSel(RG.XMLDB.XMLDB p_xDB, string p_pUID,
			QNpresets p_Presets) {
			this.prep(p_pUID);
			InitializeComponent();
			this.m_xDB = p_xDB;
			this.m_Presets = p_Presets;
			this.m_SingleSel = true;
			this.init4Next();
			this.fillSel();
		} //End of Constructor

		/// <summary>
		/// Filter mode: prep("") clears m_DialIsNext. p_LstType "tcs" lists TCSet nodes, and any
		/// other value lists TestCase nodes.
		/// </summary>
		public frmTCSel(RG.XMLDB.XMLDB p_xDB, bool p_SingleSel, QNpresets p_Presets,
			TCSelPresets p_SelPresets, string p_LstType) {
			prep("");
			InitializeComponent();
			this.m_xDB = p_xDB;
			this.m_Presets = p_Presets;
			this.m_SelPresets = p_SelPresets;
			this.m_SingleSel = p_SingleSel;
			this.init4Filter(ref p_LstType);
			this.fillSel();
		} //End of Constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTCSel));
            this.lstSel = new System.Windows.Forms.ListBox();
            this.butSelect = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.comboTCType = new System.Windows.Forms.ComboBox();
            this.lblTCType = new System.Windows.Forms.Label();
            this.lblPrio = new System.Windows.Forms.Label();
            this.comboTCPriority = new System.Windows.Forms.ComboBox();
            this.butRefresh = new System.Windows.Forms.Button();
            this.lblAppl = new System.Windows.Forms.Label();
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.comboRel = new System.Windows.Forms.ComboBox();
            this.lblSoftRel = new System.Windows.Forms.Label();
            this.comboSection = new System.Windows.Forms.ComboBox();
            this.lblSection = new System.Windows.Forms.Label();
            this.comboAppl = new System.Windows.Forms.ComboBox();
            this.grpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstSel
            // 
            this.lstSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstSel.ItemHeight = 18;
            this.lstSel.Location = new System.Drawing.Point(5, 9);
            this.lstSel.Name = "lstSel";
            this.lstSel.ScrollAlwaysVisible = true;
            this.lstSel.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSel.Size = new System.Drawing.Size(557, 472);
            this.lstSel.TabIndex = 0;
            this.lstSel.SelectedIndexChanged += new System.EventHandler(this.lstSel_SelectedIndexChanged);
            this.lstSel.DoubleClick += new System.EventHandler(this.lstSel_DoubleClick);
            // 
            // butSelect
            // 
            this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSelect.Enabled = false;
            this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butSelect.Location = new System.Drawing.Point(331, 512);
            this.butSelect.Name = "butSelect";
            this.butSelect.Size = new System.Drawing.Size(106, 28);
            this.butSelect.TabIndex = 1;
            this.butSelect.Text = "Select";
            this.butSelect.MouseLeave += new System.EventHandler(this.butSelect_MouseLeave);
            this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
            this.butSelect.MouseEnter += new System.EventHandler(this.butSelect_MouseEnter);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butCancel.Location = new System.Drawing.Point(451, 512);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(106, 28);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
            // 
            // comboTCType
            // 
            this.comboTCType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTCType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboTCType.ItemHeight = 18;
            this.comboTCType.Location = new System.Drawing.Point(110, 91);
            this.comboTCType.Name = "comboTCType";
            this.comboTCType.Size = new System.Drawing.Size(159, 26);
            this.comboTCType.TabIndex = 5;
            // 
            // lblTCType
            // 
            this.lblTCType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTCType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTCType.Location = new System.Drawing.Point(10, 93);
            this.lblTCType.Name = "lblTCType";
            this.lblTCType.Size = new System.Drawing.Size(100, 24);
            this.lblTCType.TabIndex = 15;
            this.lblTCType.Text = "TC Type";
            // 
            // lblPrio
            // 
            this.lblPrio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrio.Location = new System.Drawing.Point(10, 129);
            this.lblPrio.Name = "lblPrio";
            this.lblPrio.Size = new System.Drawing.Size(100, 23);
            this.lblPrio.TabIndex = 18;
            this.lblPrio.Text = "Priority";
            // 
            // comboTCPriority
            // 
            this.comboTCPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTCPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboTCPriority.ItemHeight = 18;
            this.comboTCPriority.Location = new System.Drawing.Point(110, 127);
            this.comboTCPriority.Name = "comboTCPriority";
            this.comboTCPriority.Size = new System.Drawing.Size(96, 26);
            this.comboTCPriority.TabIndex = 6;
            // 
            // butRefresh
            // 
            this.butRefresh.Enabled = false;
            this.butRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butRefresh.Location = new System.Drawing.Point(413, 125);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Size = new System.Drawing.Size(105, 27);
            this.butRefresh.TabIndex = 7;
            this.butRefresh.Text = "Refresh";
            this.butRefresh.MouseLeave += new System.EventHandler(this.butRefresh_MouseLeave);
            this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
            this.butRefresh.MouseEnter += new System.EventHandler(this.butRefresh_MouseEnter);
            // 
            // lblAppl
            // 
            this.lblAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAppl.Location = new System.Drawing.Point(10, 28);
            this.lblAppl.Name = "lblAppl";
            this.lblAppl.Size = new System.Drawing.Size(100, 23);
            this.lblAppl.TabIndex = 20;
            this.lblAppl.Text = "Application";
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.comboRel);
            this.grpFilter.Controls.Add(this.lblSoftRel);
            this.grpFilter.Controls.Add(this.comboSection);
            this.grpFilter.Controls.Add(this.lblSection);
            this.grpFilter.Controls.Add(this.comboAppl);
            this.grpFilter.Controls.Add(this.lblAppl);
            this.grpFilter.Controls.Add(this.comboTCPriority);
            this.grpFilter.Controls.Add(this.lblPrio);
            this.grpFilter.Controls.Add(this.lblTCType);
            this.grpFilter.Controls.Add(this.comboTCType);
            this.grpFilter.Controls.Add(this.butRefresh);
            this.grpFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilter.Location = new System.Drawing.Point(14, 543);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(533, 162);
            this.grpFilter.TabIndex = 21;
            this.grpFilter.TabStop = false;
            this.grpFilter.Text = "Selection Filter";
            this.grpFilter.Visible = false;
            // 
            // comboRel
            // 
            this.comboRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboRel.ItemHeight = 18;
            this.comboRel.Location = new System.Drawing.Point(365, 91);
            this.comboRel.Name = "comboRel";
            this.comboRel.Size = new System.Drawing.Size(153, 26);
            this.comboRel.TabIndex = 25;
            // 
            // lblSoftRel
            // 
            this.lblSoftRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftRel.Location = new System.Drawing.Point(278, 93);
            this.lblSoftRel.Name = "lblSoftRel";
            this.lblSoftRel.Size = new System.Drawing.Size(87, 24);
            this.lblSoftRel.TabIndex = 24;
            this.lblSoftRel.Text = "Release";
            // 
            // comboSection
            // 
            this.comboSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSection.ItemHeight = 18;
            this.comboSection.Location = new System.Drawing.Point(110, 58);
            this.comboSection.Name = "comboSection";
            this.comboSection.Size = new System.Drawing.Size(408, 26);
            this.comboSection.TabIndex = 4;
            // 
            // lblSection
            // 
            this.lblSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSection.Location = new System.Drawing.Point(10, 60);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(100, 23);
            this.lblSection.TabIndex = 22;
            this.lblSection.Text = "Section";
            // 
            // comboAppl
            // 
            this.comboAppl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboAppl.ItemHeight = 18;
            this.comboAppl.Location = new System.Drawing.Point(110, 25);
            this.comboAppl.Name = "comboAppl";
            this.comboAppl.Size = new System.Drawing.Size(408, 26);
            this.comboAppl.TabIndex = 3;
            // 
            // frmTCSel
            // 
            this.AcceptButton = this.butSelect;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(568, 725);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSelect);
            this.Controls.Add(this.lstSel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(576, 564);
            this.Name = "frmTCSel";
            this.Text = "frmTCSel";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmTCSel_Load);
            this.Activated += new System.EventHandler(this.frmTCSel_Activated);
            this.Resize += new System.EventHandler(this.frmTCSel_Resize);
            this.grpFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	#endregion


		/// <summary>
		/// If the query result is not OK, its status is copied and an error is shown. Otherwise
		/// each HTML string is paired with its Title attribute, the pairs are sorted, and each
		/// entry is appended to m_Lst with its label added to lstSel. Nothing is cleared here, so
		/// callers clear both lists first.
		/// </summary>
		private void fillLst(ref RG.Basics.SetList p_TCLst) {
			DatLstEntry		aEntry;
			DataLst			aDatLst;
			int				anInd;
			int				aSetCnt;

			this.setOK();
			// Count is read before the status check; it is used only on the success path to size
			// the pair array.
			aSetCnt = p_TCLst.Count;
			if (p_TCLst.notOK()) {
				setRsltStat(p_TCLst);
				this.m_GUIserv.dispError(p_TCLst);
			} else {
				RG.Basics.RsltString	aTitleRsltS;
				
				string aHtmlSTr;
				string[,]		aLocLst = new string[aSetCnt, 2];

				for(anInd=0; anInd < aSetCnt; anInd++) {
					aHtmlSTr = p_TCLst[anInd];
					// An entry with no readable Title still appears, labelled "<no title>", with
					// its HTML kept as data.
					aTitleRsltS = this.m_xDB.getAttrValFromHtml(aHtmlSTr, "Title");
					if (aTitleRsltS.notOK()) {
						aLocLst[anInd, 0] = "<no title>";
						aLocLst[anInd, 1] = aHtmlSTr;
					} else {
						aLocLst[anInd, 0] = (string)aTitleRsltS;
						aLocLst[anInd, 1] = aHtmlSTr;
					} // End if-else
				} // End for
				// Sorting happens on the pair array before anything is added, so m_Lst and lstSel
				// receive the same order and stay aligned.
				DataLst.simplSort(ref aLocLst);
				aDatLst = new DataLst(aLocLst);
				for(anInd=0; anInd < aSetCnt; anInd++) {
					aEntry = aDatLst[anInd];
					this.m_Lst.Add(aEntry); 
					this.lstSel.Items.Add(aEntry.label);
				} // End for
			} // End if-else
		} // End fillLst

		private void fillSel() {
			// Dispatches on the mode set by prep; butRefresh_Click also comes through here.
			if (this.m_DialIsNext) {
				this.fillSel4Next();
			} else {
				this.fillSel4All();
			} // End if-else
		} // End fillSel

		/// <summary>
		/// Reloads both lists with the TestCase nodes returned for RefTC and a single RefUID pair
		/// holding m_UID4next.
		/// </summary>
		private void fillSel4Next() {
			Rslt2DArray		aRefUIDNameTupArr;
			SetList			aTstSetLst;

			this.m_Lst.Clear();
			lstSel.Items.Clear();

			aRefUIDNameTupArr = new Rslt2DArray(1);
			string[] att = new string[2];
			att[0] = "RefUID";
			att[1] = this.m_UID4next;
			aRefUIDNameTupArr.Add(att);

			aTstSetLst = this.m_xDB.getTopNodesByAttr("TestCase", "RefTC", 
				aRefUIDNameTupArr);

			this.fillLst(ref aTstSetLst);
			return;

		} // End fillSel4Next

		/// <summary>
		/// Reloads both lists from the filter combos. An empty combo value adds no condition, so
		/// unset filters do not narrow the query.
		/// </summary>
		private void fillSel4All() {
			this.m_Lst.Clear();
			lstSel.Items.Clear();

			SetList			aTstSetLst;
			string			aNodeTypStr;
			string			anAppl;
			string			aPrio;
			string			aRel;
			string			aSection;
			string			aTCType;
			Rslt2DArray		aSelInfo;

			// m_isNotTCSet true gives "TestCase", false gives "TCSet".
			if (this.m_isNotTCSet) {
				aNodeTypStr = "TestCase";
			}
			else {
				aNodeTypStr = "TCSet";
			} // End if-else

			// Each combo value is HTML-encoded before it is used as an attribute value in the
			// query.
			anAppl = this.m_Presets.m_QNTools.getComboSelVal( ref this.comboAppl);
			anAppl = SFormatter.encodeHTML(anAppl);

			aRel = this.m_Presets.m_QNTools.getComboSelVal( ref this.comboRel);
			aRel = SFormatter.encodeHTML(aRel);

			aTCType = this.m_Presets.m_QNTools.getComboSelVal( ref this.comboTCType);
			aTCType = SFormatter.encodeHTML(aTCType);

			aSection = this.m_Presets.m_QNTools.getComboSelVal( ref this.comboSection);
			aSection = SFormatter.encodeHTML(aSection);
			
			// Sets have no priority, so aPrio stays empty and no Prio pair is added.
			if (this.m_isNotTCSet) {
				aPrio = this.m_Presets.m_QNTools.getComboSelVal( ref this.comboTCPriority);
				aPrio = SFormatter.encodeHTML(aPrio);
			} else {
				aPrio = "";
			} // End if-else

			// Each non-empty value adds one [name, value] pair. For example, Appl "X" with every
			// other combo empty yields one pair, Appl=X.
			aSelInfo = new Rslt2DArray(2);
			if (anAppl.Length > 0) {
				string[] att = new string[2];
				att[0] = "Appl";
				att[1] = anAppl;
				aSelInfo.Add(att);
			} // End if anAppl

			if (aSection.Length > 0) {
				string[] att = new string[2];
				att[0] = "Section";
				att[1] = aSection;
				aSelInfo.Add(att);
			} // End if aSection

			if (aPrio.Length > 0) {
				string[] att = new string[2];
				att[0] = "Prio";
				att[1] = aPrio;
				aSelInfo.Add(att);
			} // End if aPrio

			if (aRel.Length > 0) {
				string[] att = new string[2];
				att[0] = "SoftRel";
				att[1] = aRel;
				aSelInfo.Add(att);
			} // End if aRel

			if (aTCType.Length > 0) {
				string[] att = new string[2];
				att[0] = "TCType";
				att[1] = aTCType;
				aSelInfo.Add(att);
			} // End if aTCType

			// With no pairs the whole node type is listed through getNodes; otherwise
			// getNodesByAttr receives the pairs.
			if (aSelInfo.Count < 1) {
				aTstSetLst = this.m_xDB.getNodes(aNodeTypStr);
			} else {
				aTstSetLst = this.m_xDB.getNodesByAttr(
					aNodeTypStr, aSelInfo);
			} // End if-else aSelInfo size

			this.fillLst(ref aTstSetLst);
			// Refresh is re-enabled here after butRefresh_Click disabled it for the reload.
			this.butRefresh.Enabled = true;
		} // End fillSel4All

		/// <summary>
		/// Copies the m_Lst entries at the selected list indices into m_RsltLst. With nothing
		/// selected it shows a warning and adds nothing. The returned status is changed only when
		/// an exception is caught, and that exception is displayed rather than rethrown.
		/// </summary>
		private Rslt	fillSelctLst() {
			int				anInd;
			Rslt			aResult;
			int				aSelCount;

			aResult = new Rslt(true);
			try {
				aSelCount=lstSel.SelectedIndices.Count;
				if (aSelCount==0) {
					MessageBox.Show(this.m_Presets.m_QNphrase.errNotSel,
						this.m_Presets.m_QNphrase.lblWarning,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
				for(anInd=0; anInd<aSelCount; anInd++){
					// Relies on the m_Lst and lstSel alignment: for example, selected rows 0 and 3
					// add m_Lst[0] and m_Lst[3].
					int aSelIdx = lstSel.SelectedIndices[anInd];
					this.m_RsltLst.Add(this.m_Lst[aSelIdx]);
				} // End for
				this.m_RsltLst.setOK();
			} catch(Exception e) {
				this.handleExcp(e);
				aResult.setRsltStat(RsltStatVal.inError);
			}
			return aResult;
		} // End fillSelctLst

		private void handleExcp(Exception p_Excp) {
			this.m_GUIserv.dispExcp(p_Excp);
		} // End handleExcp

		/// <summary>
		/// Common setup for both modes. It must run after InitializeComponent, because it reads
		/// control sizes, and after m_Presets is set.
		/// </summary>
		private void init(string p_TCType) {

			Control.CheckForIllegalCrossThreadCalls = false;

			this.setClrs();

			// Offsets come from the designer layout, before init4Next resizes the form. For
			// example, a form 760 high with a 472-high list gives DH 288, so a form stretched to
			// 860 gets a 572-high list.
			this.m_lstSelDH = this.Height - this.lstSel.Height;
			this.m_lstSelDW = this.Width - this.lstSel.Width;
			this.m_butCancelDT = this.Height - this.butCancel.Top;
			this.m_butCancelDL = this.Width - this.butCancel.Left;
			this.m_butSelectDT = this.Height - this.butSelect.Top;
			this.m_butSelectDL = this.Width - this.butSelect.Left;
			this.m_grpFilterDT = this.Height - this.grpFilter.Top;

			// Only the exact string "tcs" selects sets; "tc" or any other value means test cases.
			if (p_TCType.CompareTo("tcs") == 0) {
				this.m_isNotTCSet = false;
				this.Text = this.m_Presets.m_QNphrase.lblSelTSz;
			} else {
				this.m_isNotTCSet = true;
				this.Text = this.m_Presets.m_QNphrase.lblSelTC;
			} // End if-else
			this.m_GUIserv = new QNGUIservice(this.m_Presets.m_QNphrase);
			this.m_Rslt = new RG.Basics.Rslt();
			this.butRefresh.Enabled = false;
			this.butSelect.Enabled = false;
			this.butCancel.Text = this.m_Presets.m_QNphrase.blblCancel;
			this.butSelect.Text = this.m_Presets.m_QNphrase.blblSelect;
			this.m_RsltLst = new DataLst();
			this.m_Lst = new DataLst();
			// Overrides the designer's MultiSimple mode; in multi mode the designer setting stays.
			if (this.m_SingleSel) {
				this.lstSel.SelectionMode = SelectionMode.One;
			} // End if

		} // End init

		/// <summary>
		/// Fixes the form at 480x548 by setting Size, MinimumSize and MaximumSize to the same
		/// value. Setting Size fires frmTCSel_Resize, which moves the controls using the offsets
		/// init just took. Exceptions are displayed, not thrown.
		/// </summary>
		private void init4Next() {
			try {

				this.init("tc");
				System.Drawing.Size aSize = new System.Drawing.Size(480, 548);
				this.Size = aSize;
				this.MaximumSize = aSize;
				this.MinimumSize = aSize;

				this.setOK();
			} catch(Exception e) {
				this.handleExcp(e);
			}
		} // End init4Next

		/// <summary>
		/// Shows the filter group, applies the phrase texts and fills each combo from its preset
		/// list, preselecting the index stored in m_SelPresets. m_SelPresets must be non-null here.
		/// </summary>
		private void init4Filter(ref string p_TCType) {
			try {

				this.init(p_TCType);
				// Sets have no priority, so that filter is hidden, and butRefresh_Click keeps the
				// stored priority.
				if (!m_isNotTCSet) {
					this.lblPrio.Visible = false;
					this.comboTCPriority.Visible = false;
				} // End if
				this.grpFilter.Visible = true;

				this.butRefresh.Text = this.m_Presets.m_QNphrase.blblRefresh;
				this.lblAppl.Text = this.m_Presets.m_QNphrase.lblAppl;
				this.lblPrio.Text = this.m_Presets.m_QNphrase.lblPrio;
				this.lblSection.Text = this.m_Presets.m_QNphrase.lblSection;
				this.lblSoftRel.Text = this.m_Presets.m_QNphrase.lblRelease;
				this.lblTCType.Text = this.m_Presets.m_QNphrase.lblTCType;
				this.grpFilter.Text = this.m_Presets.m_QNphrase.lblSelFilt;

				this.m_Presets.m_QNTools.fillUpComboForSel(ref this.comboAppl, 
					ref this.m_Presets.m_ApplLst, this.m_SelPresets.m_ApplIdx);
				// The priority combo is filled only for test cases, matching the hidden controls
				// for sets.
				if (this.m_isNotTCSet) {
					this.m_Presets.m_QNTools.fillUpComboForSel(ref this.comboTCPriority,
						ref this.m_Presets.m_TstPrioLst, this.m_SelPresets.m_PrioIdx);
				}
				this.m_Presets.m_QNTools.fillUpComboForSel(ref this.comboSection,
					ref this.m_Presets.m_SectionLst, this.m_SelPresets.m_SectIdx);
				this.m_Presets.m_QNTools.fillUpComboForSel(ref this.comboRel,
					ref this.m_Presets.m_ApplSoftRelLst, this.m_SelPresets.m_RelIdx);
				this.m_Presets.m_QNTools.fillUpComboForSel(ref this.comboTCType,
					ref this.m_Presets.m_TstTypeLst, this.m_SelPresets.m_TCTypeIdx);

				this.setOK();
			} catch(Exception e) {
				this.handleExcp(e);
			}
		} // End Init2

		/// <summary>
		/// An empty UID selects filter mode and leaves m_UID4next unset.
		/// </summary>
		private void prep(string p_pUID) {
			if (p_pUID.Length > 0) {
				this.m_UID4next = p_pUID;
				this.m_DialIsNext = true;
			} else {
				this.m_DialIsNext = false;
			}
		}

		/// <summary>
		/// Applies the preset colours to the form, buttons, combos and list; the list text uses the
		/// system control text colour.
		/// </summary>
		private void setClrs() {
			this.BackColor = this.m_Presets.m_ClrPnlBck;
			this.ForeColor = this.m_Presets.m_ClrPnlFor;
			this.butCancel.BackColor = this.m_Presets.m_ClrButBck;
			this.butCancel.ForeColor = this.m_Presets.m_ClrPnlFor;
			this.butRefresh.BackColor = this.m_Presets.m_ClrButBck;
			this.butRefresh.ForeColor = this.m_Presets.m_ClrPnlFor;
			this.butSelect.BackColor = this.m_Presets.m_ClrButBck;
			this.butSelect.ForeColor = this.m_Presets.m_ClrPnlFor;
			this.comboAppl.BackColor = this.m_Presets.m_ClrTxtBck;
			this.comboRel.BackColor = this.m_Presets.m_ClrTxtBck;
			this.comboSection.BackColor = this.m_Presets.m_ClrTxtBck;
			this.comboTCPriority.BackColor = this.m_Presets.m_ClrTxtBck;
			this.comboTCType.BackColor = this.m_Presets.m_ClrTxtBck;
			this.lstSel.BackColor = this.m_Presets.m_ClrTxtBck;
			this.lstSel.ForeColor = System.Drawing.SystemColors.ControlText;
		} // End setClrs

		private void frmTCSel_Activated(object sender, System.EventArgs e) {
		} // End frmTCSel_Activated

		/// <summary>
		/// butSelect has DialogResult OK, so on a modal dialog the form closes after this handler
		/// has filled m_RsltLst.
		/// </summary>
		private void butSelect_Click(object sender, System.EventArgs e)	{

			this.fillSelctLst();

		} // End butSelect_Click

		/// <summary>
		/// Disables both buttons during the reload. It saves the current combo indices so the
		/// caller can reopen the dialog with the same filter, then refills. fillSel4All re-enables
		/// Refresh, and Select waits for a new selection.
		/// </summary>
		private void butRefresh_Click(object sender, System.EventArgs e) {
			this.butRefresh.Enabled = false;
			this.butSelect.Enabled = false;

			this.m_SelPresets.m_ApplIdx = this.comboAppl.SelectedIndex;
			if (this.m_isNotTCSet) {
				this.m_SelPresets.m_PrioIdx = this.comboTCPriority.SelectedIndex;
			}
			this.m_SelPresets.m_SectIdx = this.comboSection.SelectedIndex; 
			this.m_SelPresets.m_RelIdx = this.comboRel.SelectedIndex;
			this.m_SelPresets.m_TCTypeIdx = this.comboTCType.SelectedIndex;

			this.fillSel();
		} // End butRefresh_Click

		/// <summary>
		/// Select is enabled only while at least one row is selected.
		/// </summary>
		private void lstSel_SelectedIndexChanged(object sender, System.EventArgs e)	{
			int aSelCnt;

			aSelCnt = this.lstSel.SelectedIndices.Count;
			if (aSelCnt > 0) {
				this.butSelect.Enabled = true;
			} else {
				this.butSelect.Enabled = false;
			}
			
		} // End lstSel_SelectedIndexChanged

		private void butSelect_MouseEnter(object sender, System.EventArgs e) {
			// The highlight applies only while the button is enabled, so a disabled Select keeps
			// its normal colour.
			if (this.butSelect.Enabled) {
				this.butSelect.BackColor = this.m_Presets.m_ClrButHigh;
			}
		} // End butSelect_MouseEnter

		private void butSelect_MouseLeave(object sender, System.EventArgs e) {
			if (this.butSelect.Enabled) {
				this.butSelect.BackColor = this.m_Presets.m_ClrButBck;
			}
		} // End butSelect_MouseLeave

		private void butCancel_MouseEnter(object sender, System.EventArgs e) {
			this.butCancel.BackColor = this.m_Presets.m_ClrButHigh;
		} // End butCancel_MouseEnter

		private void butCancel_MouseLeave(object sender, System.EventArgs e) {
			this.butCancel.BackColor = this.m_Presets.m_ClrButBck;
		} // End butCancel_MouseLeave

		private void butRefresh_MouseEnter(object sender, System.EventArgs e) {
			this.butRefresh.BackColor = this.m_Presets.m_ClrButHigh;
		} // End butRefresh_MouseEnter

		private void butRefresh_MouseLeave(object sender, System.EventArgs e) {
			this.butRefresh.BackColor = this.m_Presets.m_ClrButBck;
		} // End butRefresh_MouseLeave

		/// <summary>
		/// Double-clicking collects the selection and closes with OK if fillSelctLst reports an OK
		/// status; after a caught exception the dialog stays open.
		/// </summary>
		private void lstSel_DoubleClick(object sender, System.EventArgs e)	{
			Rslt		aRslt;
			
			aRslt = this.fillSelctLst();
			if (aRslt.isOK()) {
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		} // End lstSel_DoubleClick

		/// <summary>
		/// Empty handler; butCancel's DialogResult Cancel closes the dialog without touching
		/// m_RsltLst.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e) {
		} // End butCancel_Click

		/// <summary>
		/// The list grows with the form, while the buttons and filter group keep their distance
		/// from the bottom and right edges, using the offsets from init.
		/// </summary>
		private void frmTCSel_Resize(object sender, System.EventArgs e) {
			int aNewH;
			int aNewW;
			
			aNewH = this.Height;
			aNewW = this.Width;
			this.lstSel.Height = aNewH - this.m_lstSelDH;
			this.lstSel.Width = aNewW - this.m_lstSelDW;
			this.grpFilter.Top = aNewH - this.m_grpFilterDT;
			this.butCancel.Top = aNewH - this.m_butCancelDT;
			this.butCancel.Left = aNewW - this.m_butCancelDL;
			this.butSelect.Top = aNewH - this.m_butSelectDT;
			this.butSelect.Left = aNewW - this.m_butSelectDL;
		} // End frmTCSel_Resize

		private void frmTCSel_Load(object sender, System.EventArgs e) {

		} // End frmTCSel_Load



	} // End of Class frmTCSel

	/// <summary>
	/// Combo indices kept by the caller between dialog openings. All start at 0 and are passed to
	/// fillUpComboForSel as the index to preselect.
	/// </summary>
	public class TCSelPresets {
		public	int		m_ApplIdx;
		public	int		m_RelIdx;
		public	int		m_SectIdx;
		public	int		m_TCTypeIdx;
		public	int		m_PrioIdx;

		public TCSelPresets() {
			this.m_ApplIdx = 0;
			this.m_RelIdx = 0;
			this.m_SectIdx = 0;
			this.m_TCTypeIdx = 0;
			this.m_PrioIdx = 0;
		} // End Constructor

	} // End Class TCSelPresets


} // End of Namespace
