/*
 * A Windows Forms window that shows one problem report loaded as XML from a database and lets the
 * user add fix entries to it. The constructor builds the controls and then calls init. init
 * creates the logger, the tools, the phrases and the presets, then opens the database and its
 * XMLDB wrapper. The Open PR menu shows a selection dialog and stores the chosen UID in m_loadUID;
 * loadPRloader then fetches that subtree and loadPR copies its attributes into the text boxes. The
 * Select Fixes button appends rows from another dialog to the fix list. Exceptions go to
 * handleExcp, and failed Rslt statuses go to handleErr.
 */
namespace QUARELOR.ProbTrk {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using QUARELOR.Basics;
	using RG.Basics;
	using RG.SQL;
	using RG.XMLDB;
	using System.Xml;

	public class frmProbRep : Form {
		/// <summary>
		/// Static, so every instance of the form shares this logger, and each init replaces it.
		/// </summary>
		private static SimpleLog 		m_Logger ;
		private							string				m_ApplPth ;
		/// <summary>
		/// UID picked in the selection dialog, handed by reference to getXMLsubTree.
		/// </summary>
		private							string				m_loadUID ;
		/// <summary>
		/// UID of the loaded ProbReport node; init and reset4Load set it to empty, and loadPR sets
		/// it from the node.
		/// </summary>
		private							string				m_uidPR ;
    /// <summary>
    /// Created once in init and passed to every frmPRSel, so the same instance is reused each time
    /// the dialog opens.
    /// </summary>
    private     QUARELOR.Basics.PRSelPresets    m_PRSelPresets ;
		private							QNpresets			m_Presets ;
		private							QNphrase			m_QNphrase ;
		private							QNTools				m_QNTools ;
		private							QNGUIservice		m_GUIservice ;
		/// <summary>
		/// Created in init and closed in Dispose.
		/// </summary>
		private							RGSQL2						m_DB ;
		/// <summary>
		/// Stays null when the presets or the database connection fail in init.
		/// </summary>
		private							XMLDB							m_xDB ;
		private System.Windows.Forms.Label lblProbTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtProbTitle;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.MenuItem menuOpenPR;
		private System.Windows.Forms.Button butFix;
		private System.Windows.Forms.TextBox txtFixLst;
		private System.Windows.Forms.Label lblFixLst;
		private System.Windows.Forms.Label lblAppl;
		private System.Windows.Forms.TextBox txtAppl;
		private System.Windows.Forms.Label lblAssgnd;
		private System.Windows.Forms.TextBox txtAssgnd;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Label lblFctn;
		private System.Windows.Forms.TextBox txtFctn;
		private System.Windows.Forms.Label lblProbCode;
		private System.Windows.Forms.TextBox txtProbCode;
		private System.Windows.Forms.Label lblProbStat;
		private System.Windows.Forms.TextBox txtProbStat;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.TextBox txtTime;
		private System.Windows.Forms.Label lblPVCSNum;
		private System.Windows.Forms.TextBox txtPVCSNum;
		private System.Windows.Forms.Label lblSoftRel;
		private System.Windows.Forms.TextBox txtSoftRel;
		private System.Windows.Forms.Label lblTC;
		private System.Windows.Forms.TextBox txtTC;
		private System.Windows.Forms.Label lblSysConfig;
		private System.Windows.Forms.TextBox txtSysConfig;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.GroupBox grpDesc;
		private System.Windows.Forms.GroupBox grpData;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.ComponentModel.IContainer components;
				
		/// <summary>
		/// InitializeComponent must come first, because init writes to txtUser and txtProbTitle
		/// through setUpAppl and reset.
		/// </summary>
		public frmProbRep(){
			try {
				InitializeComponent();
				this.init();
			}
			catch (Exception excp){
				handleExcp(excp);
			}
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
				// The database connection is owned by the form and is closed together with its
				// components.
				if (m_DB != null){
					m_DB.close();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places both group boxes and the fix list inside panel1; the user box, its label and the
		/// Select Fixes button sit on the form below the panel, and the menu holds only the Open PR
		/// item.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProbRep));
			this.lblProbTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grpData = new System.Windows.Forms.GroupBox();
			this.lblSoftRel = new System.Windows.Forms.Label();
			this.txtSoftRel = new System.Windows.Forms.TextBox();
			this.lblTC = new System.Windows.Forms.Label();
			this.txtTC = new System.Windows.Forms.TextBox();
			this.lblProbCode = new System.Windows.Forms.Label();
			this.txtProbCode = new System.Windows.Forms.TextBox();
			this.lblProbStat = new System.Windows.Forms.Label();
			this.txtProbStat = new System.Windows.Forms.TextBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.txtTime = new System.Windows.Forms.TextBox();
			this.lblPVCSNum = new System.Windows.Forms.Label();
			this.lblAssgnd = new System.Windows.Forms.Label();
			this.txtAssgnd = new System.Windows.Forms.TextBox();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtDate = new System.Windows.Forms.TextBox();
			this.txtPVCSNum = new System.Windows.Forms.TextBox();
			this.txtSysConfig = new System.Windows.Forms.TextBox();
			this.lblSysConfig = new System.Windows.Forms.Label();
			this.grpDesc = new System.Windows.Forms.GroupBox();
			this.lblAppl = new System.Windows.Forms.Label();
			this.lblFctn = new System.Windows.Forms.Label();
			this.txtAppl = new System.Windows.Forms.TextBox();
			this.txtFctn = new System.Windows.Forms.TextBox();
			this.txtProbTitle = new System.Windows.Forms.TextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.lblFixLst = new System.Windows.Forms.Label();
			this.txtFixLst = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuOpenPR = new System.Windows.Forms.MenuItem();
			this.butFix = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.grpData.SuspendLayout();
			this.grpDesc.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblProbTitle
			// 
			this.lblProbTitle.Location = new System.Drawing.Point(24, 37);
			this.lblProbTitle.Name = "lblProbTitle";
			this.lblProbTitle.Size = new System.Drawing.Size(101, 18);
			this.lblProbTitle.TabIndex = 0;
			this.lblProbTitle.Text = "Problem Title";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.grpData);
			this.panel1.Controls.Add(this.grpDesc);
			this.panel1.Controls.Add(this.lblFixLst);
			this.panel1.Controls.Add(this.txtFixLst);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(845, 558);
			this.panel1.TabIndex = 1;
			// 
			// grpData
			// 
			this.grpData.Controls.Add(this.lblSoftRel);
			this.grpData.Controls.Add(this.txtSoftRel);
			this.grpData.Controls.Add(this.lblTC);
			this.grpData.Controls.Add(this.txtTC);
			this.grpData.Controls.Add(this.lblProbCode);
			this.grpData.Controls.Add(this.txtProbCode);
			this.grpData.Controls.Add(this.lblProbStat);
			this.grpData.Controls.Add(this.txtProbStat);
			this.grpData.Controls.Add(this.lblTime);
			this.grpData.Controls.Add(this.txtTime);
			this.grpData.Controls.Add(this.lblPVCSNum);
			this.grpData.Controls.Add(this.lblAssgnd);
			this.grpData.Controls.Add(this.txtAssgnd);
			this.grpData.Controls.Add(this.lblAuthor);
			this.grpData.Controls.Add(this.txtAuthor);
			this.grpData.Controls.Add(this.lblDate);
			this.grpData.Controls.Add(this.txtDate);
			this.grpData.Controls.Add(this.txtPVCSNum);
			this.grpData.Controls.Add(this.txtSysConfig);
			this.grpData.Controls.Add(this.lblSysConfig);
			this.grpData.Location = new System.Drawing.Point(10, 240);
			this.grpData.Name = "grpData";
			this.grpData.Size = new System.Drawing.Size(825, 198);
			this.grpData.TabIndex = 31;
			this.grpData.TabStop = false;
			this.grpData.Text = "Data";
			// 
			// lblSoftRel
			// 
			this.lblSoftRel.Location = new System.Drawing.Point(19, 60);
			this.lblSoftRel.Name = "lblSoftRel";
			this.lblSoftRel.Size = new System.Drawing.Size(115, 18);
			this.lblSoftRel.TabIndex = 22;
			this.lblSoftRel.Text = "Software Release";
			// 
			// txtSoftRel
			// 
			this.txtSoftRel.Location = new System.Drawing.Point(134, 55);
			this.txtSoftRel.Name = "txtSoftRel";
			this.txtSoftRel.Size = new System.Drawing.Size(120, 22);
			this.txtSoftRel.TabIndex = 23;
			this.txtSoftRel.Text = "";
			// 
			// lblTC
			// 
			this.lblTC.Location = new System.Drawing.Point(19, 97);
			this.lblTC.Name = "lblTC";
			this.lblTC.Size = new System.Drawing.Size(115, 18);
			this.lblTC.TabIndex = 24;
			this.lblTC.Text = "Test Case";
			// 
			// txtTC
			// 
			this.txtTC.Location = new System.Drawing.Point(134, 92);
			this.txtTC.Name = "txtTC";
			this.txtTC.Size = new System.Drawing.Size(456, 22);
			this.txtTC.TabIndex = 25;
			this.txtTC.Text = "";
			// 
			// lblProbCode
			// 
			this.lblProbCode.Location = new System.Drawing.Point(19, 23);
			this.lblProbCode.Name = "lblProbCode";
			this.lblProbCode.Size = new System.Drawing.Size(115, 19);
			this.lblProbCode.TabIndex = 14;
			this.lblProbCode.Text = "Problem Code";
			// 
			// txtProbCode
			// 
			this.txtProbCode.Location = new System.Drawing.Point(134, 18);
			this.txtProbCode.Name = "txtProbCode";
			this.txtProbCode.Size = new System.Drawing.Size(120, 22);
			this.txtProbCode.TabIndex = 15;
			this.txtProbCode.Text = "";
			// 
			// lblProbStat
			// 
			this.lblProbStat.Location = new System.Drawing.Point(288, 23);
			this.lblProbStat.Name = "lblProbStat";
			this.lblProbStat.Size = new System.Drawing.Size(106, 19);
			this.lblProbStat.TabIndex = 16;
			this.lblProbStat.Text = "Problem Status";
			// 
			// txtProbStat
			// 
			this.txtProbStat.Location = new System.Drawing.Point(394, 18);
			this.txtProbStat.Name = "txtProbStat";
			this.txtProbStat.Size = new System.Drawing.Size(120, 22);
			this.txtProbStat.TabIndex = 17;
			this.txtProbStat.Text = "";
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(600, 97);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(101, 18);
			this.lblTime.TabIndex = 18;
			this.lblTime.Text = "Time";
			// 
			// txtTime
			// 
			this.txtTime.Location = new System.Drawing.Point(701, 92);
			this.txtTime.Name = "txtTime";
			this.txtTime.Size = new System.Drawing.Size(115, 22);
			this.txtTime.TabIndex = 19;
			this.txtTime.Text = "";
			// 
			// lblPVCSNum
			// 
			this.lblPVCSNum.Location = new System.Drawing.Point(600, 171);
			this.lblPVCSNum.Name = "lblPVCSNum";
			this.lblPVCSNum.Size = new System.Drawing.Size(101, 18);
			this.lblPVCSNum.TabIndex = 20;
			this.lblPVCSNum.Text = "PVCS Number";
			// 
			// lblAssgnd
			// 
			this.lblAssgnd.Location = new System.Drawing.Point(600, 134);
			this.lblAssgnd.Name = "lblAssgnd";
			this.lblAssgnd.Size = new System.Drawing.Size(101, 18);
			this.lblAssgnd.TabIndex = 6;
			this.lblAssgnd.Text = "Assigned";
			// 
			// txtAssgnd
			// 
			this.txtAssgnd.Location = new System.Drawing.Point(701, 129);
			this.txtAssgnd.Name = "txtAssgnd";
			this.txtAssgnd.Size = new System.Drawing.Size(115, 22);
			this.txtAssgnd.TabIndex = 7;
			this.txtAssgnd.Text = "";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(600, 23);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(101, 19);
			this.lblAuthor.TabIndex = 8;
			this.lblAuthor.Text = "Author";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(701, 23);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(115, 22);
			this.txtAuthor.TabIndex = 9;
			this.txtAuthor.Text = "";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(600, 60);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(101, 18);
			this.lblDate.TabIndex = 10;
			this.lblDate.Text = "Date";
			// 
			// txtDate
			// 
			this.txtDate.Location = new System.Drawing.Point(701, 60);
			this.txtDate.Name = "txtDate";
			this.txtDate.Size = new System.Drawing.Size(115, 22);
			this.txtDate.TabIndex = 11;
			this.txtDate.Text = "";
			// 
			// txtPVCSNum
			// 
			this.txtPVCSNum.Location = new System.Drawing.Point(701, 166);
			this.txtPVCSNum.Name = "txtPVCSNum";
			this.txtPVCSNum.Size = new System.Drawing.Size(115, 22);
			this.txtPVCSNum.TabIndex = 21;
			this.txtPVCSNum.Text = "";
			// 
			// txtSysConfig
			// 
			this.txtSysConfig.Location = new System.Drawing.Point(134, 129);
			this.txtSysConfig.Name = "txtSysConfig";
			this.txtSysConfig.Size = new System.Drawing.Size(456, 22);
			this.txtSysConfig.TabIndex = 27;
			this.txtSysConfig.Text = "";
			// 
			// lblSysConfig
			// 
			this.lblSysConfig.Location = new System.Drawing.Point(19, 134);
			this.lblSysConfig.Name = "lblSysConfig";
			this.lblSysConfig.Size = new System.Drawing.Size(115, 18);
			this.lblSysConfig.TabIndex = 26;
			this.lblSysConfig.Text = "System Config";
			// 
			// grpDesc
			// 
			this.grpDesc.Controls.Add(this.lblAppl);
			this.grpDesc.Controls.Add(this.lblFctn);
			this.grpDesc.Controls.Add(this.txtAppl);
			this.grpDesc.Controls.Add(this.txtFctn);
			this.grpDesc.Controls.Add(this.txtProbTitle);
			this.grpDesc.Controls.Add(this.lblProbTitle);
			this.grpDesc.Controls.Add(this.lblDesc);
			this.grpDesc.Controls.Add(this.txtDesc);
			this.grpDesc.Location = new System.Drawing.Point(10, 5);
			this.grpDesc.Name = "grpDesc";
			this.grpDesc.Size = new System.Drawing.Size(825, 226);
			this.grpDesc.TabIndex = 30;
			this.grpDesc.TabStop = false;
			this.grpDesc.Text = "Description";
			// 
			// lblAppl
			// 
			this.lblAppl.Location = new System.Drawing.Point(24, 70);
			this.lblAppl.Name = "lblAppl";
			this.lblAppl.Size = new System.Drawing.Size(101, 19);
			this.lblAppl.TabIndex = 4;
			this.lblAppl.Text = "Application";
			// 
			// lblFctn
			// 
			this.lblFctn.Location = new System.Drawing.Point(24, 104);
			this.lblFctn.Name = "lblFctn";
			this.lblFctn.Size = new System.Drawing.Size(101, 18);
			this.lblFctn.TabIndex = 12;
			this.lblFctn.Text = "Function";
			// 
			// txtAppl
			// 
			this.txtAppl.Location = new System.Drawing.Point(125, 65);
			this.txtAppl.Name = "txtAppl";
			this.txtAppl.Size = new System.Drawing.Size(537, 22);
			this.txtAppl.TabIndex = 5;
			this.txtAppl.Text = "";
			// 
			// txtFctn
			// 
			this.txtFctn.Location = new System.Drawing.Point(125, 102);
			this.txtFctn.Name = "txtFctn";
			this.txtFctn.Size = new System.Drawing.Size(408, 22);
			this.txtFctn.TabIndex = 13;
			this.txtFctn.Text = "";
			// 
			// txtProbTitle
			// 
			this.txtProbTitle.Location = new System.Drawing.Point(125, 32);
			this.txtProbTitle.Name = "txtProbTitle";
			this.txtProbTitle.Size = new System.Drawing.Size(537, 22);
			this.txtProbTitle.TabIndex = 1;
			this.txtProbTitle.Text = "";
			// 
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(24, 137);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(101, 19);
			this.lblDesc.TabIndex = 28;
			this.lblDesc.Text = "Description";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(24, 157);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDesc.Size = new System.Drawing.Size(792, 65);
			this.txtDesc.TabIndex = 29;
			this.txtDesc.Text = "";
			// 
			// lblFixLst
			// 
			this.lblFixLst.Location = new System.Drawing.Point(19, 452);
			this.lblFixLst.Name = "lblFixLst";
			this.lblFixLst.Size = new System.Drawing.Size(53, 19);
			this.lblFixLst.TabIndex = 3;
			this.lblFixLst.Text = "Fix List";
			// 
			// txtFixLst
			// 
			this.txtFixLst.Location = new System.Drawing.Point(19, 471);
			this.txtFixLst.Multiline = true;
			this.txtFixLst.Name = "txtFixLst";
			this.txtFixLst.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtFixLst.Size = new System.Drawing.Size(811, 78);
			this.txtFixLst.TabIndex = 2;
			this.txtFixLst.Text = "";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(106, 572);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(153, 22);
			this.txtUser.TabIndex = 2;
			this.txtUser.Text = "";
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(19, 577);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(77, 18);
			this.lblUser.TabIndex = 3;
			this.lblUser.Text = "User";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuOpenPR});
			// 
			// menuOpenPR
			// 
			this.menuOpenPR.Index = 0;
			this.menuOpenPR.Text = "Open PR...";
			this.menuOpenPR.Click += new System.EventHandler(this.menuOpenPR_Click);
			// 
			// butFix
			// 
			this.butFix.Location = new System.Drawing.Point(427, 572);
			this.butFix.Name = "butFix";
			this.butFix.Size = new System.Drawing.Size(106, 28);
			this.butFix.TabIndex = 4;
			this.butFix.Text = "Select Fixes";
			this.butFix.Click += new System.EventHandler(this.butFix_Click);
			// 
			// frmProbRep
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(850, 605);
			this.Controls.Add(this.butFix);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "frmProbRep";
			this.Text = "piQa Problem Report";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.grpData.ResumeLayout(false);
			this.grpData.PerformLayout();
			this.grpDesc.ResumeLayout(false);
			this.grpDesc.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// Windows Forms and the common dialogs need a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main() {
			// Runs the message loop until this form closes.
			Application.Run(new frmProbRep());
		}

		/// <summary>
		/// Hands the result object to the logger by reference, without the timestamp the string
		/// overload adds.
		/// </summary>
		private void addLog(IRslt p_Res){
			m_Logger.write2Log(ref p_Res);
		}

		private void addLog(string p_Msg){
			string theMsg = BTools.getNowISOTime() + " " + p_Msg ;
			m_Logger.write2Log(theMsg);
		}

		/// <summary>
		/// The catch covers exceptions thrown before m_Logger or m_GUIservice exist, as when
		/// InitializeComponent or init fails in the constructor; then only a plain message box is
		/// shown.
		/// </summary>
		private void handleExcp(Exception p_Excp) {
			try {
				addLog("Exception '" + p_Excp.Message + "'");
				m_Logger.write2Log(ref p_Excp);
				// If m_Logger or m_GUIservice is still null, one of these calls throws and the
				// catch below runs instead.
				m_GUIservice.dispExcp(p_Excp);
			}
			catch {
				string theMsg="An exception has occured at a very early stage of the initialization"
					+ " of the program. So early that the program is not able to provide you any aid."
					+ " Errors at this stage are mostly due to bad configuration."
					+ " If the configuration has been changed recently, switch back to the former version, if you can."
					+ " In other cases please refer to the list of known problems in your documentation.";
				MessageBox.Show(
					theMsg,
					"Early Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// The result is logged before the message so the log keeps the detailed status ahead of
		/// the user-facing text.
		/// </summary>
		private void handleErr(IRslt p_Res, string p_Msg){
			m_Logger.write2Log(ref p_Res);
			// issueErr also logs p_Msg, so the message appears twice in the log.
			addLog(p_Msg);
			issueErr(p_Msg);
		}
		
    private void handlePRSelDial(ref QUARELOR.Basics.frmPRSel p_dialPRSel) {
      // Only Cancel ends the dialog early; every other result reads the result list.
      DialogResult    theRslt = p_dialPRSel.ShowDialog();
      if (DialogResult.Cancel == theRslt) {
        p_dialPRSel.Dispose();
        return;
      }

      DataLst         theValLst = p_dialPRSel.m_RsltLst;
      int             theCount = theValLst.Count ;

      // Only the first entry of the result list is loaded; an empty list loads nothing and still
      // disposes the dialog.
      if (0 < theCount) {
        DatLstEntry		  theValEntry = theValLst[0];
        // The entry's val is taken as the UID of the report to load.
        this.m_loadUID = theValEntry.val ;
        // The report is read on the UI thread, which alone may change the controls; the chosen
        // UID is passed through m_loadUID, and the load ends before another report can be picked.
        loadPRloader();
      }

			p_dialPRSel.Dispose();
		}

		/// <summary>
		/// Each selected row is expected to be a string array of at least four fields, joined with
		/// " - " and appended as one line to the fix list; existing lines are kept.
		/// </summary>
		private void handleVSSSelDial(ref frmVSSSel p_diaVSSSel) {
			DialogResult    theRslt = p_diaVSSSel.ShowDialog();
			if (DialogResult.Cancel == theRslt) {
				p_diaVSSSel.Dispose();
				return;
			}
      
      // Only Cancel is treated as abort here as well.
      ArrayList       theArray = p_diaVSSSel.m_RsltLst;
      string[]        theFields ;
      string          theString ;
      int             i, theCount = theArray.Count;

      for (i=0;i<theCount;i++) {
        // A row with fewer than four fields throws IndexOutOfRangeException, which butFix_Click
        // catches; for {"a","b","c","d","e"} the line is "a - b - c - d" and the fifth field is
        // ignored.
        theFields = (string[]) theArray[i];
        theString = theFields[0] + " - " + theFields[1] + " - "
          + theFields[2] + " - " + theFields[3];
        // "\r\n" puts each entry on its own line in the multiline box.
        this.txtFixLst.Text += theString + "\r\n" ;
      }

			p_diaVSSSel.Dispose();
		}
		
		private void init(){
      Rslt theRslt = new Rslt(RsltStatVal.isOK);
			// The logger comes first, so later steps can log; the phrases come from m_QNTools and
			// are needed by the GUI service and the presets.
			m_Logger		= new SimpleLog("ProbRep") ;
			m_QNTools		= new QNTools();
			m_QNphrase		= m_QNTools.m_QNphrase ;
			m_GUIservice	= new QNGUIservice(m_QNphrase);
			m_ApplPth		= m_QNTools.getApplPth();
			m_Presets		= new QNpresets(m_QNTools);
			m_Logger.write2Log(m_QNTools.getApplInfo());
      this.m_PRSelPresets = new PRSelPresets();
      this.m_uidPR = "";

			// Each step runs only while theRslt is OK, so a bad preset skips the database
			// connection and ends in the single init-failed error below.
			if (m_Presets.notOK()) {
				theRslt.setRsltStat(m_Presets, m_QNphrase.errPresetFrm);
			}
			
			if (theRslt.isOK()) {
				// Runs only after the presets check, because it reads m_Presets.m_Author.
				setUpAppl();
				// Location, database name, user and password all come from the presets.
				m_DB = new RGSQL2(m_Presets.m_DBloc, m_Presets.m_DBname, 
						m_Presets.m_DBuser, m_Presets.m_DBpw);
				// The XMLDB wrapper is only built on a working connection; its own status then
				// decides the outcome.
				if (theRslt.checkRslt(m_DB)) {
					m_xDB = new XMLDB(m_DB,m_Presets.m_UIDsrvLoc);
					theRslt.setRsltStat(m_xDB, m_QNphrase.errDBconn);
				}
			}

			// On failure reset is skipped and no session start is logged, but the form is still
			// shown.
			if (theRslt.notOK()) {
				handleErr(theRslt, m_QNphrase.errInitFailed);
			} else {
				this.reset();
				addLog(BTools.getNowISODate() + " " + m_QNphrase.msgSesStart);
			}
		}
		
		private void issueErr(string msg){
			addLog(msg);
			// The box is modal, and its caption is the phrased error label.
			MessageBox.Show(msg,m_QNphrase.lblErr,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void reset(){
			// Only the title is cleared; the other fields keep their values until loadPR
			// overwrites them.
			this.txtProbTitle.Text = "" ;
		}

    /// <summary>
    /// Clears the UID of the loaded report so a failed load leaves no UID from the previous report.
    /// </summary>
    private Rslt reset4Load(){
      Rslt theRslt = new Rslt();
      theRslt.setOK();
      this.m_uidPR = "";
      if (theRslt.notOK()) {
        theRslt.addRsltAddInfo("'reset4Load()' failed.");
      }
      return theRslt;
		}

		/// <summary>
		/// Fills the form from a document whose root must be exactly one ProbReport element; any
		/// other count marks the result as invalid XML and no field is changed.
		/// </summary>
		private Rslt loadPR(XmlDocument p_XDoc) {
      Rslt            theRslt = this.reset4Load();
      RsltString      theRsltString ;
      RsltXMLNode     theXNode, theChildNode ;
			string					theString ;
			XmlNodeList     theNodeLst ;

			if (theRslt.isOK()) {
        // The result from reset4Load is replaced by a fresh OK result.
        theRslt = new Rslt(RsltStatVal.isOK);
        // An XML document has exactly one root element, so the count here is 0 or 1; the error
        // branch means the root has another name.
        theNodeLst = p_XDoc.SelectNodes("/ProbReport");
        if (1 != theNodeLst.Count) {
          m_Logger.write2Log("Top node 'ProbReport' not found.");
          theRslt.setInError(m_QNphrase.errInvXML);
        } else {
          // The cast throws unless the node is an RsltXMLNode; loadPRloader's catch then reports
          // it.
          theXNode = (RsltXMLNode) theNodeLst.Item(0);
          m_uidPR = theXNode.UID;
          // These attribute reads are not checked; their strings go straight into the boxes.
          theRsltString = theXNode.getAttrValFromHtml("Appl");
          txtAppl.Text = theRsltString.theString ;
          theRsltString = theXNode.getAttrValFromHtml("Assignd");
          txtAssgnd.Text = theRsltString.theString ;
          theRsltString = theXNode.getAttrValFromHtml("Author");
          txtAuthor.Text = theRsltString.theString ;
          // DateTime is read raw, not via the HTML variant, because it is split into date and time
          // parts; a failed read stops the remaining fields from loading.
          theRsltString = theXNode.getAttrVal("DateTime");
          if (theRslt.checkRslt(theRsltString)) {
            theString = BTools.getDateFromISODateTime(theRsltString.theString);
            txtDate.Text = theString ;
            theString = BTools.getTimeFromISODateTime(theRsltString.theString);
            txtTime.Text = theString ;
          }
          if (theRslt.isOK()) {
            theRsltString = theXNode.getAttrValFromHtml("Fctn");
            txtFctn.Text = theRsltString.theString ;
            theRsltString = theXNode.getAttrValFromHtml("ProbCode");
            txtProbCode.Text = theRsltString.theString ;
            theRsltString = theXNode.getAttrValFromHtml("ProbStat");
            txtProbStat.Text = theRsltString.theString ;
            theRsltString = theXNode.getAttrValFromHtml("PVCSNum");
            txtPVCSNum.Text = theRsltString.theString ;
            theRsltString = theXNode.getAttrValFromHtml("SoftRel");
            txtSoftRel.Text = theRsltString.theString ;
            // Title is fetched inside the OK branch but checked after it, so when the date read
            // failed, theRsltString still holds the failed DateTime result and the title block is
            // skipped.
            theRsltString = theXNode.getAttrValFromHtml("Title");
          }
          if (theRslt.checkRslt(theRsltString)) {
            txtProbTitle.Text = theRsltString.theString ;
            // Desc is read from a child node's value, not from an attribute.
            theRsltString = theXNode.getSubNodeVal("Desc");
            txtDesc.Text = theRsltString.theString ;
            theNodeLst = theXNode.m_xNode.SelectNodes("./RefTCEx");
            // Only the first RefTCEx and SysConfigRef children are shown; when none exist the
            // previous text stays in the box.
            if (0 < theNodeLst.Count) {
              theChildNode = (RsltXMLNode) theNodeLst.Item(0);
              txtTC.Text = (string) theChildNode.getAttrValFromHtml("Title");
            }
            theNodeLst = theXNode.m_xNode.SelectNodes("./SysConfigRef");
            if (0 < theNodeLst.Count) {
              theChildNode = (RsltXMLNode) theNodeLst.Item(0);
              // The system config is shown as the child node's text, not as an attribute.
              txtSysConfig.Text = theChildNode.textFromHtml ;
            }
          }
        }
			}
			if (theRslt.notOK()) {
				// The whole document is attached to a failed result so the log shows the data that
				// could not be loaded.
				theRslt.addRsltAddInfo(p_XDoc.OuterXml);
				// Added after the XML, so the log entry ends with this summary line.
				theRslt.addRsltAddInfo("Failed to load PR.");
			}
			return theRslt;
		}

		/// <summary>
		/// Runs on the UI thread; exceptions are caught and shown here.
		/// </summary>
		private void loadPRloader() {
      Rslt theRslt = new Rslt();
			try {
				// The title is cleared first, so a failed load leaves the title box empty.
				reset();
				// The UID is passed by reference, so getXMLsubTree may change m_loadUID.
				XMLDBNode theSubNode = m_xDB.getXMLsubTree(ref this.m_loadUID);
				// Takes over the status of the fetched subtree, so a failed lookup skips loadPR.
				theRslt.setRsltStat(theSubNode);
				if (theRslt.isOK()) {
					theRslt	= loadPR(theSubNode.m_xDoc);
				}
				if (theRslt.notOK()) {
					string theMsg = m_QNphrase.errLoadFailed ;
					handleErr(theRslt, theMsg);
				} else {
					// msgLoaded is a format string, and the loaded title fills its {0} slot.
					addLog(String.Format(m_QNphrase.msgLoaded,this.txtProbTitle.Text));
				}
			} catch (Exception excp) {
				handleExcp(excp);
			}
		}

		private void setUpAppl(){
			// This user name is passed to both selection dialogs; the user may edit it first.
			this.txtUser.Text = this.m_Presets.m_Author ;
		}
		
		private void butFix_Click(object sender, System.EventArgs e) {
			try {
				// A new dialog is built on each click, from the ini path in the presets and the
				// current user text.
				frmVSSSel     dialVSSSel = new frmVSSSel(this.m_Presets.m_VSSDBIniPath
                  ,this.txtUser.Text);
				handleVSSSelDial(ref dialVSSSel) ;
			} catch (Exception excp) {
				handleExcp(excp);
			}
		}

		private void menuOpenPR_Click(object sender, System.EventArgs e) {
			try {
        // A new dialog is built on each opening, from the XMLDB wrapper, the application and
        // status lists in the presets, the current user and the shared m_PRSelPresets.
        frmPRSel     dialPRSel = new frmPRSel(this.m_xDB
          ,true
          ,this.m_Presets.m_ApplLst
          ,this.m_Presets.m_PropStatLst
          ,this.txtUser.Text
          ,this.m_PRSelPresets);
				handlePRSelDial(ref dialPRSel) ;
			} catch (Exception excp) {
				handleExcp(excp);
			}
		}
	}
}
