/*
 * Shows one fix record from an XML database in a Windows Forms window, lets the user edit it, and
 * saves it back as a "Fix" XML document. The constructor calls init, which creates tools, presets,
 * phrases and the database layers, then clears the form. File > Open runs a selection dialog that
 * sets m_loadUID. loadFXloader then clears the form and calls loadFX, which fills the controls,
 * the UID fields and the two index-matched list pairs. Save and the action button rebuild the
 * document with bldFXdoc, reusing those UIDs so the import updates the stored nodes; m_FxStat
 * decides what the action button does. Errors and exceptions go through handleErr and handleExcp,
 * which set the status box, write the log and show a message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using RG.Basics;
using RG.SQL;
using RG.XMLDB;
using QUARELOR.Basics;
using QUARELOR.DataMiner;

namespace  QUARELOR.Fixer

{
	/// <summary>
	/// Form for processing a fix.
	/// </summary>
	public class frmFixer : System.Windows.Forms.Form
	{
		/// <summary>
		/// True only after a successful load. It enables Add Source in the source list's context
		/// menu, and reset() clears it.
		/// </summary>
		private bool              m_FXLoaded;
		/// <summary>
		/// Data behind lstFixSrc, kept in the same order, so a list box index selects the matching
		/// entry here.
		/// </summary>
		private FixSrcInfoLst     m_FixSrcLst;
		/// <summary>
		/// Problem report references shown in lstTR; ctxtViewPR_Click reads them by the list box
		/// index.
		/// </summary>
		private Ref2DocLst        m_TRLst;
		/// <summary>
		/// Filter presets handed to the selection dialog; reset() sets their assignee back to the
		/// author.
		/// </summary>
		private FXSelPresets      m_FXSelPresets;
		/// <summary>
		/// Created in init only when the database connects; used for the report lookup,
		/// assignFixBack and the process log.
		/// </summary>
		private QNDataMiner       m_QNDM; 
		private QNGUIservice      m_GUIservice;
		private QNphrase          m_QNphrase;
		private QNpresets         m_Presets;
		private QNTools           m_QNTools;
		/// <summary>
		/// Static, but the constructor assigns it, so each new form replaces the shared logger.
		/// </summary>
		static private SimpleLog  m_Logger;
		/// <summary>
		/// UIDs of the stored Desc, TestReq, InterRel, FixLst and root nodes, read by loadFX and
		/// written back by bldFXdoc.
		/// </summary>
		private string            m_DescUid;
		/// <summary>
		/// Status code of the loaded record: "as", "fx" or "rt" drive setButStat and nextFixStat.
		/// </summary>
		private string            m_FxStat;
		private string            m_FxLstUid;
		private string            m_FxUid;
		private string            m_IRUid;
		private string            m_ReqUid;
		/// <summary>
		/// UID picked in the selection dialog; loadFXloader passes it by reference to
		/// getXMLsubTree.
		/// </summary>
		private string            m_loadUID;
		private RGSQL2            m_DB;
		private XMLDB             m_xDB;
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.Label lblAssgnd;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.TextBox txtFctn;
		private System.Windows.Forms.Label lblFctn;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblAppl;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TextBox txtOpenTime;
		private System.Windows.Forms.TextBox txtOpenDate;
		private System.Windows.Forms.Label lblOpened;
		private System.Windows.Forms.TextBox txtFixDate;
		private System.Windows.Forms.Label lblFixed;
		private System.Windows.Forms.TextBox txtAppl;
		private System.Windows.Forms.Label lblRelease;
		private System.Windows.Forms.TextBox txtRelease;
		private System.Windows.Forms.GroupBox grpProbDesc;
		private System.Windows.Forms.ListBox lstTR;
		private System.Windows.Forms.Label lblFixLst;
		private System.Windows.Forms.TextBox txtAssgn;
		private System.Windows.Forms.ListBox lstFixSrc;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ContextMenu ctxtMenuPR;
		private System.Windows.Forms.MenuItem ctxtViewPR;
		private System.Windows.Forms.ContextMenu ctxtMenuSrcLst;
		private System.Windows.Forms.MenuItem ctxtShowVSS;
		private System.Windows.Forms.ComboBox comboLog;
		private System.Windows.Forms.ContextMenu ctxtMenuLog;
		private System.Windows.Forms.MenuItem ctxtLogEntry;
		private System.Windows.Forms.Label lblFixDesc;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.Label lblTR;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.TextBox txtStatus;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtMyStat;
		private System.Windows.Forms.MenuItem ctxtRemove;
		private System.Windows.Forms.MenuItem ctxtAddSrc;
		private System.Windows.Forms.Button butAction;
		private System.Windows.Forms.MenuItem menuDocu;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuPrint;
		private System.Windows.Forms.Label lblTestReq;
		private System.Windows.Forms.TextBox txtTestReqs;
		private System.Windows.Forms.Label lblInterRel;
		private System.Windows.Forms.TextBox txtInter;
		private System.Windows.Forms.TextBox txtFixTime;

		public frmFixer()
		{
			// The logger is created first because init and the exception path both write to it.
			try
				{
				// init logger
				//------------
				m_Logger = new SimpleLog("Fixer");

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
				// init must follow InitializeComponent, because it sets colors, labels and texts
				// on the controls created there.
				init();
				}
			catch(Exception e)
				{
				// Errors during start-up are logged and shown, and the form still opens.
				handleExcp(e);
				}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}

				// The database connection is closed only during explicit disposal and only if init
				// created it.
				if(m_DB != null)
				{
					m_DB.close();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixer));
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.txtFixTime = new System.Windows.Forms.TextBox();
			this.txtFixDate = new System.Windows.Forms.TextBox();
			this.lblFixed = new System.Windows.Forms.Label();
			this.txtOpenTime = new System.Windows.Forms.TextBox();
			this.txtAssgn = new System.Windows.Forms.TextBox();
			this.lblAssgnd = new System.Windows.Forms.Label();
			this.txtOpenDate = new System.Windows.Forms.TextBox();
			this.lblOpened = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.lblFixDesc = new System.Windows.Forms.Label();
			this.grpProbDesc = new System.Windows.Forms.GroupBox();
			this.lblTR = new System.Windows.Forms.Label();
			this.txtRelease = new System.Windows.Forms.TextBox();
			this.lblRelease = new System.Windows.Forms.Label();
			this.txtAppl = new System.Windows.Forms.TextBox();
			this.txtFctn = new System.Windows.Forms.TextBox();
			this.lblFctn = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblAppl = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lstTR = new System.Windows.Forms.ListBox();
			this.ctxtMenuPR = new System.Windows.Forms.ContextMenu();
			this.ctxtViewPR = new System.Windows.Forms.MenuItem();
			this.lblFixLst = new System.Windows.Forms.Label();
			this.txtMyStat = new System.Windows.Forms.TextBox();
			this.lstFixSrc = new System.Windows.Forms.ListBox();
			this.ctxtMenuSrcLst = new System.Windows.Forms.ContextMenu();
			this.ctxtAddSrc = new System.Windows.Forms.MenuItem();
			this.ctxtShowVSS = new System.Windows.Forms.MenuItem();
			this.ctxtRemove = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuDocu = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.comboLog = new System.Windows.Forms.ComboBox();
			this.ctxtMenuLog = new System.Windows.Forms.ContextMenu();
			this.ctxtLogEntry = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.butAction = new System.Windows.Forms.Button();
			this.lblTestReq = new System.Windows.Forms.Label();
			this.txtTestReqs = new System.Windows.Forms.TextBox();
			this.txtInter = new System.Windows.Forms.TextBox();
			this.lblInterRel = new System.Windows.Forms.Label();
			this.grpInfo.SuspendLayout();
			this.grpProbDesc.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.txtStatus);
			this.grpInfo.Controls.Add(this.lblStatus);
			this.grpInfo.Controls.Add(this.txtFixTime);
			this.grpInfo.Controls.Add(this.txtFixDate);
			this.grpInfo.Controls.Add(this.lblFixed);
			this.grpInfo.Controls.Add(this.txtOpenTime);
			this.grpInfo.Controls.Add(this.txtAssgn);
			this.grpInfo.Controls.Add(this.lblAssgnd);
			this.grpInfo.Controls.Add(this.txtOpenDate);
			this.grpInfo.Controls.Add(this.lblOpened);
			this.grpInfo.Location = new System.Drawing.Point(686, 5);
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.Size = new System.Drawing.Size(216, 360);
			this.grpInfo.TabIndex = 1;
			this.grpInfo.TabStop = false;
			this.grpInfo.Text = "Info";
			// 
			// txtStatus
			// 
			this.txtStatus.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtStatus.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtStatus.Location = new System.Drawing.Point(38, 120);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.Size = new System.Drawing.Size(168, 27);
			this.txtStatus.TabIndex = 8;
			this.txtStatus.TabStop = false;
			this.txtStatus.Text = "status";
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStatus.Location = new System.Drawing.Point(5, 92);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(101, 23);
			this.lblStatus.TabIndex = 7;
			this.lblStatus.Text = "Status";
			// 
			// txtFixTime
			// 
			this.txtFixTime.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtFixTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFixTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtFixTime.Location = new System.Drawing.Point(38, 323);
			this.txtFixTime.Name = "txtFixTime";
			this.txtFixTime.ReadOnly = true;
			this.txtFixTime.Size = new System.Drawing.Size(58, 27);
			this.txtFixTime.TabIndex = 3;
			this.txtFixTime.TabStop = false;
			this.txtFixTime.Text = "01:59";
			// 
			// txtFixDate
			// 
			this.txtFixDate.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtFixDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFixDate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtFixDate.Location = new System.Drawing.Point(38, 286);
			this.txtFixDate.Name = "txtFixDate";
			this.txtFixDate.ReadOnly = true;
			this.txtFixDate.Size = new System.Drawing.Size(106, 27);
			this.txtFixDate.TabIndex = 2;
			this.txtFixDate.TabStop = false;
			this.txtFixDate.Text = "2003-12-31";
			// 
			// lblFixed
			// 
			this.lblFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFixed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFixed.Location = new System.Drawing.Point(5, 258);
			this.lblFixed.Name = "lblFixed";
			this.lblFixed.Size = new System.Drawing.Size(101, 24);
			this.lblFixed.TabIndex = 1;
			this.lblFixed.Text = "Fixed";
			// 
			// txtOpenTime
			// 
			this.txtOpenTime.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtOpenTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOpenTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtOpenTime.Location = new System.Drawing.Point(38, 222);
			this.txtOpenTime.Name = "txtOpenTime";
			this.txtOpenTime.ReadOnly = true;
			this.txtOpenTime.Size = new System.Drawing.Size(58, 27);
			this.txtOpenTime.TabIndex = 0;
			this.txtOpenTime.TabStop = false;
			this.txtOpenTime.Text = "02:59";
			// 
			// txtAssgn
			// 
			this.txtAssgn.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtAssgn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAssgn.ForeColor = System.Drawing.Color.Black;
			this.txtAssgn.Location = new System.Drawing.Point(38, 55);
			this.txtAssgn.Name = "txtAssgn";
			this.txtAssgn.Size = new System.Drawing.Size(168, 27);
			this.txtAssgn.TabIndex = 0;
			this.txtAssgn.TabStop = false;
			this.txtAssgn.Text = "xxx";
			// 
			// lblAssgnd
			// 
			this.lblAssgnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAssgnd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAssgnd.Location = new System.Drawing.Point(5, 28);
			this.lblAssgnd.Name = "lblAssgnd";
			this.lblAssgnd.Size = new System.Drawing.Size(101, 23);
			this.lblAssgnd.TabIndex = 0;
			this.lblAssgnd.Text = "Assignee";
			// 
			// txtOpenDate
			// 
			this.txtOpenDate.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtOpenDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOpenDate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtOpenDate.Location = new System.Drawing.Point(38, 185);
			this.txtOpenDate.Name = "txtOpenDate";
			this.txtOpenDate.ReadOnly = true;
			this.txtOpenDate.Size = new System.Drawing.Size(106, 27);
			this.txtOpenDate.TabIndex = 0;
			this.txtOpenDate.TabStop = false;
			this.txtOpenDate.Text = "2003-22-33";
			// 
			// lblOpened
			// 
			this.lblOpened.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOpened.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOpened.Location = new System.Drawing.Point(5, 157);
			this.lblOpened.Name = "lblOpened";
			this.lblOpened.Size = new System.Drawing.Size(101, 23);
			this.lblOpened.TabIndex = 0;
			this.lblOpened.Text = "Opened";
			// 
			// txtDesc
			// 
			this.txtDesc.AcceptsReturn = true;
			this.txtDesc.AcceptsTab = true;
			this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDesc.Location = new System.Drawing.Point(10, 249);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDesc.Size = new System.Drawing.Size(672, 88);
			this.txtDesc.TabIndex = 1;
			this.txtDesc.Text = "Description";
			this.txtDesc.DoubleClick += new System.EventHandler(this.txtDesc_DoubleClick);
			// 
			// lblFixDesc
			// 
			this.lblFixDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFixDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFixDesc.Location = new System.Drawing.Point(10, 222);
			this.lblFixDesc.Name = "lblFixDesc";
			this.lblFixDesc.Size = new System.Drawing.Size(158, 23);
			this.lblFixDesc.TabIndex = 13;
			this.lblFixDesc.Text = "Fix Description";
			// 
			// grpProbDesc
			// 
			this.grpProbDesc.Controls.Add(this.lblTR);
			this.grpProbDesc.Controls.Add(this.txtRelease);
			this.grpProbDesc.Controls.Add(this.lblRelease);
			this.grpProbDesc.Controls.Add(this.txtAppl);
			this.grpProbDesc.Controls.Add(this.txtFctn);
			this.grpProbDesc.Controls.Add(this.lblFctn);
			this.grpProbDesc.Controls.Add(this.lblTitle);
			this.grpProbDesc.Controls.Add(this.lblAppl);
			this.grpProbDesc.Controls.Add(this.txtTitle);
			this.grpProbDesc.Controls.Add(this.lstTR);
			this.grpProbDesc.Location = new System.Drawing.Point(10, 5);
			this.grpProbDesc.Name = "grpProbDesc";
			this.grpProbDesc.Size = new System.Drawing.Size(672, 212);
			this.grpProbDesc.TabIndex = 15;
			this.grpProbDesc.TabStop = false;
			this.grpProbDesc.Text = "Problem";
			// 
			// lblTR
			// 
			this.lblTR.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTR.Location = new System.Drawing.Point(5, 162);
			this.lblTR.Name = "lblTR";
			this.lblTR.Size = new System.Drawing.Size(105, 41);
			this.lblTR.TabIndex = 8;
			this.lblTR.Text = "Problem Report";
			// 
			// txtRelease
			// 
			this.txtRelease.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtRelease.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRelease.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtRelease.Location = new System.Drawing.Point(110, 125);
			this.txtRelease.Name = "txtRelease";
			this.txtRelease.ReadOnly = true;
			this.txtRelease.Size = new System.Drawing.Size(240, 27);
			this.txtRelease.TabIndex = 7;
			this.txtRelease.TabStop = false;
			this.txtRelease.Text = "V00.00.000";
			// 
			// lblRelease
			// 
			this.lblRelease.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRelease.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRelease.Location = new System.Drawing.Point(5, 128);
			this.lblRelease.Name = "lblRelease";
			this.lblRelease.Size = new System.Drawing.Size(105, 24);
			this.lblRelease.TabIndex = 6;
			this.lblRelease.Text = "Release";
			// 
			// txtAppl
			// 
			this.txtAppl.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAppl.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtAppl.Location = new System.Drawing.Point(110, 60);
			this.txtAppl.Name = "txtAppl";
			this.txtAppl.ReadOnly = true;
			this.txtAppl.Size = new System.Drawing.Size(557, 27);
			this.txtAppl.TabIndex = 5;
			this.txtAppl.TabStop = false;
			this.txtAppl.Text = "Appl";
			// 
			// txtFctn
			// 
			this.txtFctn.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtFctn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFctn.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtFctn.Location = new System.Drawing.Point(110, 92);
			this.txtFctn.Name = "txtFctn";
			this.txtFctn.ReadOnly = true;
			this.txtFctn.Size = new System.Drawing.Size(557, 27);
			this.txtFctn.TabIndex = 4;
			this.txtFctn.TabStop = false;
			this.txtFctn.Text = "Function";
			// 
			// lblFctn
			// 
			this.lblFctn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFctn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFctn.Location = new System.Drawing.Point(5, 95);
			this.lblFctn.Name = "lblFctn";
			this.lblFctn.Size = new System.Drawing.Size(110, 25);
			this.lblFctn.TabIndex = 0;
			this.lblFctn.Text = "Function";
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(5, 32);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(105, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Title";
			// 
			// lblAppl
			// 
			this.lblAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAppl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAppl.Location = new System.Drawing.Point(5, 61);
			this.lblAppl.Name = "lblAppl";
			this.lblAppl.Size = new System.Drawing.Size(110, 27);
			this.lblAppl.TabIndex = 0;
			this.lblAppl.Text = "Application";
			// 
			// txtTitle
			// 
			this.txtTitle.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTitle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtTitle.Location = new System.Drawing.Point(110, 28);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.ReadOnly = true;
			this.txtTitle.Size = new System.Drawing.Size(557, 27);
			this.txtTitle.TabIndex = 1;
			this.txtTitle.TabStop = false;
			this.txtTitle.Text = "Title";
			// 
			// lstTR
			// 
			this.lstTR.BackColor = System.Drawing.Color.LightSteelBlue;
			this.lstTR.ContextMenu = this.ctxtMenuPR;
			this.lstTR.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstTR.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lstTR.ItemHeight = 20;
			this.lstTR.Location = new System.Drawing.Point(110, 157);
			this.lstTR.Name = "lstTR";
			this.lstTR.Size = new System.Drawing.Size(557, 44);
			this.lstTR.TabIndex = 16;
			this.lstTR.TabStop = false;
			// 
			// ctxtMenuPR
			// 
			this.ctxtMenuPR.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.ctxtViewPR});
			this.ctxtMenuPR.Popup += new System.EventHandler(this.ctxtMenuPR_Popup);
			// 
			// ctxtViewPR
			// 
			this.ctxtViewPR.Index = 0;
			this.ctxtViewPR.Text = "View PR";
			this.ctxtViewPR.Click += new System.EventHandler(this.ctxtViewPR_Click);
			// 
			// lblFixLst
			// 
			this.lblFixLst.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFixLst.Location = new System.Drawing.Point(10, 480);
			this.lblFixLst.Name = "lblFixLst";
			this.lblFixLst.Size = new System.Drawing.Size(158, 23);
			this.lblFixLst.TabIndex = 17;
			this.lblFixLst.Text = "Fix List";
			// 
			// txtMyStat
			// 
			this.txtMyStat.BackColor = System.Drawing.Color.Yellow;
			this.txtMyStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMyStat.Location = new System.Drawing.Point(10, 605);
			this.txtMyStat.Name = "txtMyStat";
			this.txtMyStat.ReadOnly = true;
			this.txtMyStat.Size = new System.Drawing.Size(120, 27);
			this.txtMyStat.TabIndex = 19;
			this.txtMyStat.TabStop = false;
			this.txtMyStat.Text = "Initializing...";
			this.txtMyStat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lstFixSrc
			// 
			this.lstFixSrc.ContextMenu = this.ctxtMenuSrcLst;
			this.lstFixSrc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstFixSrc.ItemHeight = 20;
			this.lstFixSrc.Location = new System.Drawing.Point(10, 508);
			this.lstFixSrc.Name = "lstFixSrc";
			this.lstFixSrc.Size = new System.Drawing.Size(892, 64);
			this.lstFixSrc.TabIndex = 2;
			// 
			// ctxtMenuSrcLst
			// 
			this.ctxtMenuSrcLst.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.ctxtAddSrc,
																						   this.ctxtShowVSS,
																						   this.ctxtRemove});
			this.ctxtMenuSrcLst.Popup += new System.EventHandler(this.ctxtMenuSrcLst_Popup);
			// 
			// ctxtAddSrc
			// 
			this.ctxtAddSrc.Index = 0;
			this.ctxtAddSrc.Text = "Add Source";
			this.ctxtAddSrc.Click += new System.EventHandler(this.ctxtAddSrc_Click);
			// 
			// ctxtShowVSS
			// 
			this.ctxtShowVSS.Index = 1;
			this.ctxtShowVSS.Text = "Show VSS";
			this.ctxtShowVSS.Visible = false;
			this.ctxtShowVSS.Click += new System.EventHandler(this.ctxtShowVSS_Click);
			// 
			// ctxtRemove
			// 
			this.ctxtRemove.Index = 2;
			this.ctxtRemove.Text = "Remove";
			this.ctxtRemove.Click += new System.EventHandler(this.ctxtRemove_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuOpen,
																					 this.menuSave,
																					 this.menuItem2,
																					 this.menuPrint,
																					 this.menuItem3,
																					 this.menuExit});
			this.menuFile.Text = "File";
			// 
			// menuOpen
			// 
			this.menuOpen.Enabled = false;
			this.menuOpen.Index = 0;
			this.menuOpen.Text = "Open";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuSave
			// 
			this.menuSave.Enabled = false;
			this.menuSave.Index = 1;
			this.menuSave.Text = "Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuPrint
			// 
			this.menuPrint.Enabled = false;
			this.menuPrint.Index = 3;
			this.menuPrint.Text = "Print";
			this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "-";
			// 
			// menuExit
			// 
			this.menuExit.Index = 5;
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 1;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuDocu,
																					 this.menuItem4,
																					 this.menuAbout});
			this.menuHelp.Text = "Help";
			// 
			// menuDocu
			// 
			this.menuDocu.Index = 0;
			this.menuDocu.Text = "Docu";
			this.menuDocu.Click += new System.EventHandler(this.menuDocu_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "-";
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 2;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// comboLog
			// 
			this.comboLog.ContextMenu = this.ctxtMenuLog;
			this.comboLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboLog.ItemHeight = 20;
			this.comboLog.Location = new System.Drawing.Point(144, 605);
			this.comboLog.Name = "comboLog";
			this.comboLog.Size = new System.Drawing.Size(538, 28);
			this.comboLog.TabIndex = 20;
			this.comboLog.TabStop = false;
			// 
			// ctxtMenuLog
			// 
			this.ctxtMenuLog.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.ctxtLogEntry});
			// 
			// ctxtLogEntry
			// 
			this.ctxtLogEntry.Index = 0;
			this.ctxtLogEntry.Text = "Display Entry";
			this.ctxtLogEntry.Click += new System.EventHandler(this.ctxtLogEntry_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = -1;
			this.menuItem1.Text = "-";
			// 
			// butAction
			// 
			this.butAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butAction.Location = new System.Drawing.Point(706, 605);
			this.butAction.Name = "butAction";
			this.butAction.Size = new System.Drawing.Size(182, 27);
			this.butAction.TabIndex = 21;
			this.butAction.MouseLeave += new System.EventHandler(this.butAction_MouseLeave);
			this.butAction.Click += new System.EventHandler(this.butAction_Click);
			this.butAction.MouseEnter += new System.EventHandler(this.butAction_MouseEnter);
			// 
			// lblTestReq
			// 
			this.lblTestReq.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTestReq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTestReq.Location = new System.Drawing.Point(10, 346);
			this.lblTestReq.Name = "lblTestReq";
			this.lblTestReq.Size = new System.Drawing.Size(158, 23);
			this.lblTestReq.TabIndex = 22;
			this.lblTestReq.Text = "test reqs";
			// 
			// txtTestReqs
			// 
			this.txtTestReqs.AcceptsReturn = true;
			this.txtTestReqs.AcceptsTab = true;
			this.txtTestReqs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtTestReqs.Location = new System.Drawing.Point(10, 374);
			this.txtTestReqs.Multiline = true;
			this.txtTestReqs.Name = "txtTestReqs";
			this.txtTestReqs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTestReqs.Size = new System.Drawing.Size(892, 32);
			this.txtTestReqs.TabIndex = 23;
			// 
			// txtInter
			// 
			this.txtInter.AcceptsReturn = true;
			this.txtInter.AcceptsTab = true;
			this.txtInter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtInter.Location = new System.Drawing.Point(10, 438);
			this.txtInter.Multiline = true;
			this.txtInter.Name = "txtInter";
			this.txtInter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInter.Size = new System.Drawing.Size(892, 33);
			this.txtInter.TabIndex = 24;
			// 
			// lblInterRel
			// 
			this.lblInterRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblInterRel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblInterRel.Location = new System.Drawing.Point(10, 411);
			this.lblInterRel.Name = "lblInterRel";
			this.lblInterRel.Size = new System.Drawing.Size(158, 23);
			this.lblInterRel.TabIndex = 25;
			this.lblInterRel.Text = "interrelations";
			// 
			// frmFixer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(912, 643);
			this.Controls.Add(this.lblInterRel);
			this.Controls.Add(this.txtInter);
			this.Controls.Add(this.txtTestReqs);
			this.Controls.Add(this.txtMyStat);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.lblTestReq);
			this.Controls.Add(this.butAction);
			this.Controls.Add(this.comboLog);
			this.Controls.Add(this.lstFixSrc);
			this.Controls.Add(this.lblFixLst);
			this.Controls.Add(this.grpProbDesc);
			this.Controls.Add(this.lblFixDesc);
			this.Controls.Add(this.grpInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.Name = "frmFixer";
			this.Text = "Fix Processor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFixer_Closing);
			this.grpInfo.ResumeLayout(false);
			this.grpInfo.PerformLayout();
			this.grpProbDesc.ResumeLayout(false);
			this.grpProbDesc.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// WinForms needs a single-threaded apartment on the UI thread; Application.Run returns
		/// when this main form closes.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmFixer());
		}

		/// <summary>
		/// Adds a timestamped entry with the result's last message to comboLog and selects it, so
		/// the newest message is the one shown. The file log gets the whole result object.
		/// </summary>
		private void addLog( IRslt p_Res )
			{
			int i;
			string s = BTools.getNowISOTime() + " " + p_Res.getRsltLastMsg();
			i = comboLog.Items.Add( s );
			m_Logger.write2Log( ref p_Res );
			comboLog.SelectedIndex = i;
		}

		/// <summary>
		/// Same as the result overload, but the file log receives the timestamped line itself.
		/// </summary>
		private void addLog( string p_Msg )
			{
			int i;
			string s = BTools.getNowISOTime() + " " + p_Msg;
			i = comboLog.Items.Add( s );
			m_Logger.write2Log( s );
			comboLog.SelectedIndex = i;
		}

		/// <summary>
		/// Builds the document from the current controls, the stored UIDs and both lists. Each
		/// section runs only while the document is OK, so one failed step skips everything after
		/// it. Section order: XML declaration, doctype, comment, root attributes, one RefProbRep
		/// per reference, the optional text sections, then FixLst. saveFix and menuPrint both use
		/// it.
		/// </summary>
		private RsltXMLNode bldFXdoc(  )
			{
			int						i, anz;
			FixSrcInfo     tmpFixSrc;
			Ref2Doc             tmpRef;
			RsltXMLNode				rXMLn, tmpXN, rXMLDoc;
			string  s;

		// The root name is also the doctype name, and loadFX requires the same single root
		// element.
		const  string   nc_DTDid = "Fix";

		// create base node
		//-----------------
		rXMLDoc = new RsltXMLNode( nc_DTDid );

		  if( rXMLDoc.isOK() )
			  {
			// create XmlDecl
			//---------------
			rXMLDoc.createXmlDecl("1.0","","");

			// create Doctype
			//---------------
			rXMLDoc.addSysDocTypeInfo(nc_DTDid,"QN.FixV01.dtd");

			// add comment
			//------------
			s    = "Generated by " + m_QNTools.getApplInfo();
			rXMLDoc.addComment(s);

			// The existing UIDs go back into the document so that the import updates the stored
			// nodes. Empty UIDs come from reset() for a fix or sections that have not been saved
			// yet.
			rXMLDoc.addUID( m_FxUid );
			rXMLDoc.addAttribAsHtml("Appl",  txtAppl.Text   );
			rXMLDoc.addAttribAsHtml("Assignd", txtAssgn.Text   );
			// Date and time are joined as ISO date-time. For example, "2003-12-31" and "01:59"
			// give "2003-12-31T01:59".
			s  = txtFixDate.Text + "T" + txtFixTime.Text; 
			rXMLDoc.addAttrib("DateTimeFix", s ); 
			s  = txtOpenDate.Text + "T" + txtOpenTime.Text; 
			rXMLDoc.addAttrib("DateTime", s ); 
			rXMLDoc.addAttribAsHtml("Fctn",  txtFctn.Text   );
			rXMLDoc.addAttribAsHtml("FixStat", m_FxStat  );
			rXMLDoc.addAttribAsHtml("ProbRel", txtRelease.Text   );
			rXMLDoc.addAttribAsHtml("Title",   txtTitle.Text  );
			}

		// Add TR's
		//---------
		if( rXMLDoc.isOK() )
			{
			// One RefProbRep child per reference, carrying its own UID, the target report's RefUID
			// and the HTML-encoded title.
			anz  = m_TRLst.Count;
			for( i = 0; i < anz; i++ )
			  {
			  tmpRef     = m_TRLst[i];
			  rXMLn      = rXMLDoc.appNode( "RefProbRep" );
			  rXMLn.addUID( tmpRef.UID );
			  rXMLn.addAttrib("RefUID", tmpRef.RefUID );
			  rXMLn.addAttribAsHtml("Title",  tmpRef.Title  );
			  }
			}

		if( rXMLDoc.isOK() )
			{
			// Empty text sections are left out of the document, so clearing a field removes its
			// node on save.
			if( txtDesc.Text.Length > 0 )
				{
				// add Desc
				//---------
				rXMLn  = rXMLDoc.appTxtNodeAsHTML( "Desc", txtDesc.Text );         
				rXMLn.addUID( m_DescUid );				
				}
			}


		if( rXMLDoc.isOK() )
			{
			if( txtTestReqs.Text.Length > 0 )
				{
				// add TestReqs
				//-------------
				rXMLn  = rXMLDoc.appTxtNodeAsHTML("TestReq", txtTestReqs.Text);         
				rXMLn.addUID(m_ReqUid);				
				}
			}


		if( rXMLDoc.isOK() )
			{
			if( txtInter.Text.Length > 0 )
				{
				// add InterRel
				//-------------
				rXMLn  = rXMLDoc.appTxtNodeAsHTML("InterRel",txtInter.Text);         
				rXMLn.addUID(m_IRUid);				
				}
			}

		if( rXMLDoc.isOK() )
			{
			// add FixLst
			//-----------
			rXMLn = rXMLDoc.appNode("FixLst");
			// FixLst is written even when the source list is empty; its UID is empty until a
			// loaded record supplies one.
			rXMLn.addUID( m_FxLstUid );

			anz = m_FixSrcLst.Count;
			for( i = 0; i < anz; i++)
					{
				tmpFixSrc = m_FixSrcLst[i];
				tmpXN     = rXMLn.appNode("FixEntry");

				tmpXN.addUID( tmpFixSrc.UID ); 
				// DateTime is stored as given, while the text attributes go through HTML encoding.
				tmpXN.addAttrib("DateTime",tmpFixSrc.m_DateTime);
				tmpXN.addAttribAsHtml("Name",  tmpFixSrc.Title  );
				tmpXN.addAttribAsHtml("Path",  tmpFixSrc.m_Path  );
				tmpXN.addAttribAsHtml("Rel",   tmpFixSrc.m_Rel   );
				tmpXN.addAttribAsHtml("SrcSrv",tmpFixSrc.m_Server);
				}
			}

		  // The document is returned whatever its status; callers test it with checkRslt.
		  return rXMLDoc;
		  }

		/// <summary>
		/// Sets the error status, logs the message and the full exception, and shows the exception
		/// through the GUI service.
		/// </summary>
		private void handleExcp( Exception p_Excp )
			{
			setAppStat( AppStat.Error );
			addLog( "Exception '" + p_Excp.Message + "'" );
			m_Logger.write2Log( ref p_Excp );
			m_GUIservice.dispExcp( p_Excp );
			}

		/// <summary>
		/// Reports a failed result in four places: status box, file log, comboLog and a modal error
		/// box.
		/// </summary>
		private void handleErr( IRslt p_Res, string p_Msg )
			{
			setAppStat( AppStat.Error );
			m_Logger.write2Log( ref p_Res );
			addLog( p_Msg );
			issueErr( p_Msg );
			}

		/// <summary>
		/// Does nothing on success and leaves the status box as it was.
		/// </summary>
		private void handleIfErr( IRslt p_Res, string p_Msg )
			{ if( p_Res.notOK() ) handleErr(p_Res, p_Msg); }

		/// <summary>
		/// Unlike handleIfErr it also sets OK on success, so it ends user actions.
		/// </summary>
		private void handleErrStat( IRslt p_Res, string p_Msg )
			{
			if( p_Res.notOK() ) handleErr(p_Res, p_Msg);
			else                setAppStat( AppStat.OK   ); 
			}

		/// <summary>
		/// Opens a larger text window for the sender's text. Editing is allowed only when the box
		/// is writable. A sender that is not a TextBox fails the cast, and the exception handler
		/// reports it.
		/// </summary>
		private void handleTxtPop( object p_Sender, string p_Title ) 
			{
			try
				{
				bool  bWrte;
			DialogResult		 dRslt;
				TextBox		tb;
				tb			   =  (TextBox)p_Sender;
				bWrte = !tb.ReadOnly;
				setAppStat( AppStat.Proc   ); 
				frmTxtWin	frm	  =  new frmTxtWin( bWrte, ref m_Presets );
				frm.Text		  =  p_Title;
				frm.setText			(tb.Text	   );
				frm.TopMost		   =  true;

				dRslt = frm.ShowDialog( );
				if( dRslt == DialogResult.OK )
					{
					// Edited text is copied back only for writable boxes and only after OK, so
					// read-only fields are never changed.
					if( bWrte ) tb.Text = frm.m_Text;
					setAppStat( AppStat.OK   ); 
					}

				// The dialog is disposed, and the status goes back to OK after both OK and Cancel.
				frm.Dispose();
				setAppStat( AppStat.OK ); 
				}
			catch( Exception e )
				{
				handleExcp( e );
				}
			}

		/// <summary>
		/// Shows the source dialog. On OK it appends the new entry to both lists; in every case it
		/// disposes the dialog passed in.
		/// </summary>
		private void handleFixDescDial( ref frmFixDesc p_dialFixDesc )
			{
			FixSrcInfo   fsi;
			DialogResult          dr;
			string   s;

			dr = p_dialFixDesc.ShowDialog();
			if( dr == DialogResult.Cancel ) // dial was "Cancel"
		  {
			// blindly restore original stat
			//-------------------------------
			setAppStat( AppStat.OK  );
			 }
			else
			   {
			  // A new source entry goes to the end of both the display list and the data list,
			  // which keeps the indexes matched.
			  fsi = p_dialFixDesc.m_FixInf;
			  // No separator is added here. For example, path "src/", title "Main.cs", release
			  // "1.2" and date d show as "src/Main.cs - V1.2 - d", while loadFX builds "; "
			  // separated lines.
			  s   = fsi.m_Path + fsi.Title + " - V" + fsi.m_Rel + " - " + fsi.m_DateTime; 
			  lstFixSrc.Items.Add( s ); 
			  m_FixSrcLst.Add(fsi);
			  setAppStat( AppStat.OK ); 
			  }

			p_dialFixDesc.Dispose();
			}

		/// <summary>
		/// Shows the selection dialog and loads the first chosen record, then disposes the dialog.
		/// </summary>
		private void handleSelDial( ref frmFXSel p_dialFXSel )
			{
			DatLstEntry    dte;
			DataLst        rslt;
			DialogResult     dr;
			int            anz;

			dr = p_dialFXSel.ShowDialog();
			if( DialogResult.Cancel == dr ) // dial was "Cancel"
		  {
			setAppStat( AppStat.OK  );
			 }
			else
			   {
			   rslt  = p_dialFXSel.m_RsltLst;
			anz   =  rslt.Count;
			// Only the first selected entry is loaded. An empty selection leaves the current fix
			// untouched.
			if( anz > 0 )
				{
				dte        = rslt[0];
				// The entry's value is the UID that loadFXloader reads from m_loadUID.
				m_loadUID  = dte.val;

				// load Fix
				//---------
				loadFXloader();
			  }
			 }

			p_dialFXSel.Dispose();
			}

		/// <summary>
		/// Order matters. QNTools supplies the phrases used by the GUI service, presets, labels and
		/// errors. Presets supply the colors used by setClrs. The lists and selection presets must
		/// exist before reset() clears them. Open is enabled only if every step succeeds.
		/// </summary>
		private void init()
		{
			// Turning off the cross-thread check lets background callers update controls, but
			// WinForms no longer reports such access.
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
			// Starts OK; each later check can only turn it to error.
			Rslt rslt = new Rslt(true);
			m_QNTools = new QNTools();
			m_QNphrase    = m_QNTools.m_QNphrase; 
			m_GUIservice  = new QNGUIservice( m_QNphrase );
			m_Presets     = new QNpresets( m_QNTools );
			setClrs();

			// get some things done first
			//---------------------------
			m_Logger.write2Log( m_QNTools.getApplInfo() );

			setLabels();

			m_TRLst       = new Ref2DocLst("RefProbRep");
			m_FixSrcLst   = new FixSrcInfoLst();
			m_FXSelPresets = new FXSelPresets( m_QNTools ); 

			// Presets load OK ?
			//------------------
			if( m_Presets.notOK() )
				{
				// With bad presets, the database, the setup and reset() are all skipped, so the
				// designer's placeholder texts stay on screen.
				rslt.setRsltStat( m_Presets, m_QNphrase.errPresetFrm );
				}
			else
				{
			// setup other stuff
			//------------------
				setUpAppl();				

			// Connect services
			//-----------------
				m_DB         = new RGSQL2(m_Presets.m_DBloc,
										  m_Presets.m_DBname,
										  m_Presets.m_DBuser,
										  m_Presets.m_DBpw );

				// The XML layer and the data miner are created only if the database connects.
				// Without a connection m_xDB stays null, and Open is not enabled because rslt is
				// not OK.
				if( rslt.checkRslt(m_DB) ) // ---> datab OK ?
					{
					m_xDB         = new XMLDB(m_DB, m_Presets.m_UIDsrvLoc );
					m_QNDM        = new QNDataMiner(m_xDB);
					}

				// reset things
				reset();
				}

			// init failed ?
			//--------------
			if( rslt.notOK() )
				{
				// On failure Open stays disabled as set in the designer, so nothing can be loaded
				// in this session.
				handleErr( rslt, m_QNphrase.errInitFailed); 
				}
			else
				{
				setAppStat( AppStat.OK  );
				menuOpen.Enabled        = true;
				// Writes the session start with today's date to comboLog and the file log.
				addLog( BTools.getNowISODate() + " " + m_QNphrase.msgSesStart );
				}
			}

		/// <summary>
		/// Modal OK-only error box titled with the phrase for "error".
		/// </summary>
		private void issueErr( string msg )
			{
			MessageBox.Show( msg, m_QNphrase.lblErr, MessageBoxButtons.OK, MessageBoxIcon.Error ); 
			}

		/// <summary>
		/// Returns the form to an empty, unloaded state: flags, UIDs, both list pairs, every text
		/// box and the Save and Print menu items. m_loadUID is left as it was.
		/// </summary>
		private void reset()
			{
			// Turns Add Source off until the next successful load.
			m_FXLoaded           = false;
			m_DescUid            = "";
			m_FxStat             = "";
			m_FxUid              = "";
			m_FxLstUid           = "";
			m_IRUid              = "";
			m_ReqUid             = "";


		 // Data lists and their list boxes are cleared together, which keeps their indexes
		 // matched.
		 m_FixSrcLst.Clear();
		 m_TRLst.Clear();

			menuSave.Enabled        = false;
			menuPrint.Enabled       = false;

		txtAppl.Text            = "";
			txtAssgn.Text           = "";
			txtDesc.Text            = "";
			txtFctn.Text            = "";
		txtFixDate.Text			= "";
		txtFixTime.Text			= "";
		txtInter.Text			= "";
		txtOpenDate.Text		= "";
		txtOpenTime.Text		= "";
		txtRelease.Text			= "";
		txtStatus.Text         = "";		
		txtTestReqs.Text		= "";
			txtTitle.Text			= "";
		lstTR.Items.Clear();
		lstFixSrc.Items.Clear();

		// Each reset restores the selection filter's assignee to the current author.
		m_FXSelPresets.m_Assgn = m_Presets.m_Author;
			}

		/// <summary>
		/// Stamps the author as assignee, builds the document and imports it. On success the
		/// returned UID becomes m_FxUid, so later saves update the same root node. Failures are
		/// logged and shown here and also returned.
		/// </summary>
		private Rslt saveFix( ref string p_Stat )
			{
			RsltXMLNode      rxml;
			RsltString		 rstr;
			Rslt             rslt = new Rslt(true);

		// set assigned name (may differ in role)
		//---------------------------------------
		txtAssgn.Text = m_Presets.m_Author;

		// build doc to save
		//------------------
		rxml  = bldFXdoc();

		  // checkRslt copies a failed status from the document into rslt and returns false.
		  if( !rslt.checkRslt(rxml) ) // ----> create Fx failed ?
		  {
			rslt.addRsltAddInfo(string.Format(m_QNphrase.errCrtngFailed,txtTitle.Text));
			 }
			else
			   {
			// save Fx to DB
			//--------------
			rstr  = m_xDB.importXML(ref rxml.m_xDoc);

			   if( !rslt.checkRslt(rstr) ) // --> saving failed
			  {
			  rslt.addRsltAddInfo( m_QNphrase.errTCSaveFailed );
				  // The database result is reset after a failed import; otherwise its error status
				  // carries into the next call.
				  m_xDB.resetRslt();
			   }
			else
				   {
				// Only the root UID is taken from the import; the section UIDs keep the values
				// they had.
				m_FxUid   = rstr.theString;
				addLog( string.Format(m_QNphrase.msgSaved, m_QNphrase.lblFix ));
					}
				}

		 // The error box appears here, before callers such as menuSave report the same result
		 // again.
		 handleIfErr(rslt,"'saveFix( ... )' failed.");
			return rslt;
			}

		/// <summary>
		/// Maps the status to color, text color and phrase in txtMyStat. Colors come from the
		/// presets, so m_Presets and m_QNphrase must exist before any call. An unlisted value only
		/// repaints.
		/// </summary>
		private void setAppStat( AppStat p_Stat )
			{
			switch( p_Stat )
				{
				case AppStat.OK :
					{
					txtMyStat.BackColor = m_Presets.m_ClrStatOK;
					txtMyStat.ForeColor = Color.White;
					txtMyStat.Text      = m_QNphrase.lblOK;
					break;
					}

				case AppStat.Proc :
					{
					txtMyStat.BackColor = m_Presets.m_ClrStatProc;
					txtMyStat.ForeColor = Color.Black;
					txtMyStat.Text      = m_QNphrase.lblProcng;
					break;
					}

				case AppStat.Error :
					{
					txtMyStat.BackColor = m_Presets.m_ClrStatErr;
					txtMyStat.ForeColor = Color.White;
					txtMyStat.Text      = m_QNphrase.lblErr;
					break;
					}
				}
			// Refresh repaints at once, so the status shows during a long operation that runs
			// synchronously on the UI thread.
			this.Refresh();
			}

		/// <summary>
		/// Converts a success flag into OK or Error.
		/// </summary>
		private void setAppStatOK( bool p_IsOK )
			{
			if( p_IsOK ) setAppStat( AppStat.OK );
			else         setAppStat( AppStat.Error );
			}

		private void setButStat()
			{
			// The button text starts empty and is set only for the two editable statuses.
			string     buttxt = "";
			menuSave.Enabled  = false;

		// Save is enabled only for the statuses "as" and "fx". Any other status, including "rt",
		// gives a blank action button and leaves the fix read-only. Print is always enabled.
		if( m_FxStat.CompareTo("as") == 0 )
			{
			buttxt      = m_QNphrase.blblFix;
			 menuSave.Enabled = true;
			}
		else if( m_FxStat.CompareTo("fx") == 0 )
			{
			buttxt      = m_QNphrase.blblQ4Tst;
			menuSave.Enabled = true;
			 }

		menuPrint.Enabled = true;

			// With an empty text the button still calls nextFixStat, which changes nothing for
			// other statuses.
			butAction.Text = buttxt;

			}

		/// <summary>
		/// Applies preset colors to the form, the action button and the text areas. The mouse-leave
		/// handler restores the same button color set here.
		/// </summary>
		private void setClrs()
			{
			// 
			//       form pnl
			//------------------
			this.BackColor       = m_Presets.m_ClrPnlBck;
		this.ForeColor       = m_Presets.m_ClrPnlFor;

			//
			//         buts
			//---------------
			this.butAction.BackColor   = m_Presets.m_ClrButBck;
		this.butAction.ForeColor   = m_Presets.m_ClrPnlFor;


		//
			//   txt
			//---------------
		this.comboLog.BackColor       = m_Presets.m_ClrTxtBck;
			this.lstFixSrc.BackColor      = m_Presets.m_ClrTxtBck;
			this.lstFixSrc.ForeColor      = System.Drawing.SystemColors.ControlText;

		this.txtDesc.BackColor        = m_Presets.m_ClrTxtBck;
		this.txtTestReqs.BackColor    = m_Presets.m_ClrTxtBck;
		this.txtInter.BackColor       = m_Presets.m_ClrTxtBck;
		}

		/// <summary>
		/// Moves the record one status forward and saves it. On the final step it also updates the
		/// linked problem report. It returns the first failure, or OK when the status allows no
		/// further step.
		/// </summary>
		private Rslt nextFixStat()
			{
			RsltString			  rStr;
			Rslt			 rslt = new Rslt(true);

		
		// The status moves forward only: "as" becomes "fx", and "fx" becomes "rt". Any other
		// status leaves everything unchanged, and the result is still OK.
		if( m_FxStat.CompareTo("as") == 0 )
			{
			// The status is set before saving, so the saved document carries the new status. If
			// the save fails, m_FxStat goes back to the stored value.
			m_FxStat         = "fx";
			rslt             = saveFix(ref m_FxStat );
			if( rslt.notOK() )
				{
				m_FxStat     = "as";
				}
			}
		else if( m_FxStat.CompareTo("fx") == 0 )
			{
			// set date & time now, when finishing fix
			//----------------------------------------
			txtFixDate.Text = BTools.getNowISODate();
			txtFixTime.Text = BTools.getNowISOTime();

			m_FxStat         = "rt";

			// just save it
			//-------------
			rslt             = saveFix(ref m_FxStat);
				
			// The problem report is updated only after the fix saves. A failure in setPRStat or
			// assignFixBack comes after the "rt" save, which stays in place; a failed save keeps
			// the stored "fx".
			if( rslt.isOK() )
				{
				rStr           = setPRStat( ref m_FxStat );
				if( rslt.checkRslt(rStr) )
					{
					// assignFixBack receives the report UID returned by setPRStat and the author,
					// and its result replaces rslt.
					rslt  = m_QNDM.assignFixBack(rStr.theString,ref m_Presets.m_Author);
					}
				}
			else
				{
				m_FxStat     = "fx";
				}
			}

			if( rslt.isOK() )
			{
			// The status label and button text are refreshed only on success. After a failure they
			// keep their old values; m_FxStat has changed only where the "rt" save succeeded.
			rStr            = m_Presets.m_FixStatLst.getLabelByVal( m_FxStat );
			txtStatus.Text  = rStr.theString;
			setButStat( );
			 }

			// nextFixStat does not show errors itself; butAction_Click passes the result to
			// handleErrStat.
			return rslt;
			}

		/// <summary>
		/// Replaces the designer texts with phrases for the current language; init calls it before
		/// any record loads.
		/// </summary>
		private void setLabels()
			{
			this.Text               =  m_QNphrase.lblFixMgr;
			ctxtShowVSS.Text		=  m_QNphrase.mlblShowVSS;
			ctxtViewPR.Text			=  m_QNphrase.mlblViewPR;
			ctxtLogEntry.Text       =  m_QNphrase.mlblDispEntry;

			grpInfo.Text            =  m_QNphrase.lblInfo;
			grpProbDesc.Text        =  m_QNphrase.lblProbDesc;

			lblAssgnd.Text          =  m_QNphrase.lblAssgnd;
			lblAppl.Text            =  m_QNphrase.lblAppl;
			lblFixDesc.Text         =  m_QNphrase.lblFixDesc;
			lblFctn.Text            =  m_QNphrase.lblFctn;
			lblFixed.Text           =  m_QNphrase.lblFixed;
			lblFixLst.Text          =  m_QNphrase.lblFixLst;
			lblOpened.Text          =  m_QNphrase.lblOpened;
			lblTR.Text              =  m_QNphrase.lblTR10;
			lblRelease.Text         =  m_QNphrase.lblRelease;
			lblStatus.Text          =  m_QNphrase.lblStatus;
			lblTitle.Text           =  m_QNphrase.lblTitle;
			lblInterRel.Text        =  m_QNphrase.lblInterRel;
			lblTestReq.Text        =  m_QNphrase.lblTestReq;			

			menuAbout.Text          =  m_QNphrase.mlblAbout;
			menuDocu.Text           =  m_QNphrase.mlblDocu;
			menuExit.Text           =  m_QNphrase.mlblExit;
			menuFile.Text           =  m_QNphrase.mlblFile;
			menuHelp.Text           =  m_QNphrase.mlblHelp;
			menuOpen.Text           =  m_QNphrase.mlblOpen;
			menuPrint.Text          =  m_QNphrase.mlblPrint;
			menuSave.Text           =  m_QNphrase.mlblSave;
			ctxtAddSrc.Text			=  m_QNphrase.mlblAddSrc;
			ctxtLogEntry.Text       =  m_QNphrase.mlblDispEntry;
			ctxtRemove.Text			=  m_QNphrase.mlblRemove;
			ctxtShowVSS.Text		=  m_QNphrase.mlblShowVSS;
			ctxtViewPR.Text			=  m_QNphrase.mlblViewPR;
			}

	   /// <summary>
	   /// Sets the author as assignee; saveFix sets it again before every save.
	   /// </summary>
	   private void setUpAppl()
		   {
		   txtAssgn.Text = m_Presets.m_Author;
		   }


		/// <summary>
		/// Looks up the problem report linked to m_FxUid, sets its ProbStat attribute to the given
		/// status, and writes a process log entry. m_FxUid must belong to a saved record.
		/// nextFixStat reads the returned string as the report UID.
		/// </summary>
		private RsltString setPRStat( ref string p_Sta )
			{
			RsltString     rStf  = new RsltString();
			Rslt           rStp;
			string   s, prUid;

		// An empty status is skipped. rStf then stays a default RsltString, and callers must not
		// read its string.
		if( p_Sta.Length > 0 )
		  {
		  // first get PR-uid for fix
		  //-------------------------

		  rStf	= m_QNDM.getPRUID4Fix(ref m_FxUid); 

		  if( rStf.isOK() )
				{
				prUid  = rStf.theString;
				// checkRslt merges the attribute update's failure into rStf, so the caller sees
				// it.
				rStp   = m_xDB.setAttrVal(prUid,"ProbStat",p_Sta); 

				// The process log entry is written only if the attribute update succeeded, and
				// that entry's own result is not checked.
				if( rStf.checkRslt(rStp) )
					{
					// log changed by
					//---------------

					s   = string.Format(m_QNphrase.msgStatChgToBy,p_Sta,m_Presets.m_Author);
					// Written after the status change, with a message that names the new status
					// and the author.
					m_QNDM.appProcLog(ref prUid, "ad", ref s  );
					}
				}
		  }
		return rStf;
		}

		/// <summary>
		/// Fills the form from a stored document. The root UID, the attributes, the references, the
		/// three text sections and the source list are read in that order. A failure adds the raw
		/// XML to the result.
		/// </summary>
		private Rslt loadFX( XmlDocument p_XDoc )
			{
			Rslt				rslt = new Rslt(true);
			RsltString			rStr;
			RsltXMLNode			rXNAll, rXNdsc;
			const   string      nc_DTDid = "Fix";

		string    s;
		int       anz, i;
		XmlNodeList xnl;
		FixSrcInfo  fsi;

			// The root element must be exactly one "Fix" node. With zero or several, the document
			// is rejected as invalid XML.
			xnl = p_XDoc.SelectNodes("/" + nc_DTDid );
			if( xnl.Count != 1 )
				{
				m_Logger.write2Log("Top node 'Fix' not found.");
				 rslt.setInError(m_QNphrase.errInvXML);
				}
			else
				{
				// associate it
				//-------------
				rXNAll  = (RsltXMLNode)xnl.Item( 0 );
				// The root UID is taken before any attribute, so a later save updates this stored
				// record.
				m_FxUid = rXNAll.UID;

		// Each step below runs only if the previous lookup succeeded. The first failed attribute
		// stops the rest, and its status is copied into rslt at the end.
		rStr    = rXNAll.getAttrValFromHtml("Appl");
		// Appl's status is not checked; the next lookup overwrites it.
		txtAppl.Text  = rStr.theString;

		rStr    = rXNAll.getAttrValFromHtml("Assignd");

		if( rStr.isOK() )
		   {
		   txtAssgn.Text    = rStr.theString ;
		   rStr             = rXNAll.getAttrVal("DateTime");
		   }

		if( rStr.isOK() )
		   {
		   s                = BTools.getDateFromISODateTime( rStr.theString );
		   txtOpenDate.Text = s ;
		   s                = BTools.getTimeFromISODateTime( rStr.theString );
		   txtOpenTime.Text = s ;

		   rStr             = rXNAll.getAttrVal("DateTimeFix");

		   // DateTimeFix is read without its own status check, so a fix that has not been finished
		   // yet still loads, with whatever the date helpers return.
		   s               = BTools.getDateFromISODateTime( rStr.theString );
		   txtFixDate.Text = s ;
		   s               = BTools.getTimeFromISODateTime( rStr.theString );
		   txtFixTime.Text = s ;

		   rStr             = rXNAll.getAttrValFromHtml("Fctn");
		   txtFctn.Text     = rStr.theString;

		   rStr             = rXNAll.getAttrValFromHtml("FixStat");
		   }

		// Status
		//-------
		if( rStr.isOK() )
		   {
		   // Only the Title lookup's status reaches the next check; the label and ProbRel results
		   // are overwritten unchecked.
		   m_FxStat = rStr.theString;
		   // set up for later use
		   rStr             = m_Presets.m_FixStatLst.getLabelByVal( m_FxStat );
		   txtStatus.Text   = rStr.theString;

		   rStr             = rXNAll.getAttrValFromHtml("ProbRel");
		   txtRelease.Text  = rStr.theString;

		   rStr             = rXNAll.getAttrValFromHtml("Title");
					}
		 
		if( rStr.isOK() )
			 {
			 txtTitle.Text  = rStr.theString;

			 // add tr's
			 //---------
			 m_TRLst.loadYSDown(rXNAll,  lstTR );
				}


		// Desc        
		//------
		if( rStr.isOK() )
		   {
		rXNdsc        = rXNAll.getSubNode("Desc");

		   // A missing section is not an error: the box stays empty from reset() and its UID stays
		   // empty.
		   if( rXNdsc.isOK() )
			  {
				  m_DescUid        = rXNdsc.UID;
				  txtDesc.Text     = rXNdsc.textFromHtml;
			   }
			}

		// TestReq        
		//---------
		if( rStr.isOK() )
			{
			rXNdsc        = rXNAll.getSubNode("TestReq");

			if( rXNdsc.isOK() )
				{
				  m_ReqUid        = rXNdsc.UID;
				  txtTestReqs.Text     = rXNdsc.textFromHtml;
				 }
			}

		// InterRel        
		//---------
		if( rStr.isOK() )
			{
			rXNdsc        = rXNAll.getSubNode("InterRel");

			if( rXNdsc.isOK() )
				{
				  m_IRUid        = rXNdsc.UID;
				  txtInter.Text    = rXNdsc.textFromHtml;
				 }
			}

		// FixLst
		//-------
		if( rStr.isOK() )
		   {
		   xnl         = rXNAll.m_xNode.SelectNodes("./FixLst");
		   anz         = xnl.Count;
		   // Source entries are read only when exactly one FixLst node exists. With none or with
		   // duplicates, the list stays empty without raising an error.
		   if( anz == 1 )
			  {

			  // add FX-lst
			  //-----------
			  rXNdsc       = (RsltXMLNode)xnl.Item( 0 );
			  m_FxLstUid   = rXNdsc.UID;

			  xnl          = rXNdsc.m_xNode.SelectNodes("./FixEntry");
			  anz          = xnl.Count;
			  for( i = 0; i < anz; i++ )
				  {
				  rXNdsc    = (RsltXMLNode)xnl.Item( i );
				  rStr         = rXNdsc.getAttrValFromHtml("Name");

				  // Each entry starts from its Name; the casts turn the lookup results into plain
				  // strings, and their statuses are not checked one by one.
				  fsi          = new  FixSrcInfo((string)rStr);

				  rStr         = rXNdsc.getAttrVal("DateTime");
				  fsi.m_DateTime  = (string)rStr;
				  rStr         = rXNdsc.getAttrValFromHtml("Path");
				  fsi.m_Path   = (string)rStr;
				  rStr         = rXNdsc.getAttrValFromHtml("Rel");
				  fsi.m_Rel    = (string)rStr;
				  rStr         = rXNdsc.getAttrValFromHtml("SrcSrv");
				  fsi.m_Server = (string)rStr;
				  // rStr is reused here, so the final status check also sees the last entry's UID
				  // lookup.
				  rStr         = rXNdsc.getAttrVal("UID");
				  fsi.UID  = (string)rStr;
				  m_FixSrcLst.Add( fsi );

				  /// build entry for listbox
				  //------------------------
				  s  = fsi.m_Path;
				  // The path gets a backslash separator unless it already ends in "\" or "/". For
				  // example, "src/app" and "Main.cs" make "src/app\Main.cs; V1.2; <date>".
				  if(!( s.EndsWith("\\") || s.EndsWith("/") ) )
					  {
					  s += "\\";
					  }
				  s  = s + fsi.Title;
				  s  = s + "; V" + fsi.m_Rel;
				  s  = s + "; " + fsi.m_DateTime;

				  lstFixSrc.Items.Add( s );
				  }

			  }

		   }

		// In case of error take over its status
		//--------------------------------------
		if( rStr.notOK() )
		   {
		   // setRsltStat copies the failing status and messages into the method result.
		   rslt.setRsltStat( rStr );
			  }
		}

		// loaded TC -> beam to app-lst
		//-----------------------------
		if( rslt.notOK() )
		{
			  // The whole failing document is added to the result, so the error dialog and the log
			  // show the raw XML.
			  rslt.addRsltAddInfo( p_XDoc.OuterXml);
			  rslt.addRsltAddInfo( "Failed to load TC.");
			}

		return rslt;
		}

		/// <summary>
		/// Clears the form, fetches the subtree for m_loadUID and hands its document to loadFX.
		/// Success marks the record loaded and enables Save and Print according to the status.
		/// </summary>
		private void loadFXloader()
			{
			Rslt			 rslt = new Rslt();
			string          errstr;

		try
			{
			// reset first
			//------------
			reset();

				  // load
				  //-----
					XMLDBNode		  rXMLNd;
					// m_xDB is null when the database did not connect, but Open is enabled only
					// after a successful init.
					rXMLNd          = m_xDB.getXMLsubTree(ref m_loadUID);
					rslt.setRsltStat( rXMLNd );

			// reset() runs before the load, so a failed load leaves the form empty: every field is
			// cleared, m_FXLoaded stays false and Save and Print stay disabled.
			if( rslt.isOK() )
			   {
			   rslt = loadFX( rXMLNd.m_xDoc );
			   }

			if( rslt.notOK() )
			   {
			   errstr        = m_QNphrase.errLoadFailed;
			   handleErr(rslt, errstr );
			   }
			else
			   {
			   setAppStat( AppStat.OK );
			   m_FXLoaded        = true;
			   // Sets the action button text and enables Save and Print from the loaded status.
			   setButStat( );
			   addLog( string.Format(m_QNphrase.msgLoaded, txtTitle.Text) );
			   }
			}
			catch( Exception e )
				{
				handleExcp(e);
				}
			}

		/// <summary>
		/// Closing the main form ends Application.Run; Dispose then closes the database.
		/// </summary>
		private void menuExit_Click(object sender, System.EventArgs e)
		{
			setAppStat( AppStat.Proc  );
			Close();
		}

		private void menuSave_Click(object sender, System.EventArgs e)
			{
			Rslt          rslt = new Rslt();
			try
				{
				setAppStat( AppStat.Proc  );
				// Saving does not change m_FxStat; only the action button changes it.
				rslt  = saveFix(ref m_FxStat);
				}
			catch( Exception excp )
				{
				handleExcp(excp);
				}
			// This runs even after an exception. rslt then still holds its default status, and the
			// handling depends on that default.
			handleErrStat(rslt, "Saving Fix failed.");
			}

		/// <summary>
		/// Opens the selection dialog on the XML database with the author and the shared filter
		/// presets; handleSelDial loads the choice.
		/// </summary>
		private void menuOpen_Click(object sender, System.EventArgs e)
			{
			try
				{
				setAppStat( AppStat.Proc  );
				frmFXSel dialFXSel;

			dialFXSel = new frmFXSel( m_xDB, true,
									  m_Presets, m_Presets.m_Author,
								  m_FXSelPresets );
				handleSelDial(ref dialFXSel);
				}
			catch( Exception excp )
				{
				handleExcp(excp);
				}
			}

		/// <summary>
		/// Shows the tool information block in a titled OK box.
		/// </summary>
		private void menuAbout_Click(object sender, System.EventArgs e)
			{
			setAppStat( AppStat.Proc  );
			string    lbl,msg;

		lbl     = String.Format( m_QNphrase.msgAbout, m_QNphrase.lblFixMgr );
		msg     = m_QNTools.getAboutInfoBlock();
			MessageBox.Show(msg, lbl, MessageBoxButtons.OK );
			setAppStat( AppStat.OK  );
			}

		/// <summary>
		/// Opens the path of the selected source entry in SSEXP.EXE with a -p argument. The
		/// designer hides this menu item. Nothing happens without a selection.
		/// </summary>
		private void ctxtShowVSS_Click(object sender, System.EventArgs e)
			{
			int     selIdx = lstFixSrc.SelectedIndex;
		string  s, path;
		FixSrcInfo  fsi;
			Process vss = new Process();

		if( selIdx > -1 )
		  {
			setAppStat( AppStat.Proc );
		  fsi  = m_FixSrcLst[selIdx];
		  path = fsi.m_Path;
		  // cut off trailing slash, if present; otherwise
		  // SSEXP won't refresh - sigh!
		  //-------------------------------------------------
		  selIdx = path.LastIndexOf("/");
		  if( selIdx == (path.Length - 1) )
			{
			path = path.Remove(selIdx, 1);
			}

			vss.EnableRaisingEvents = false;
			vss.StartInfo.FileName  = "SSEXP.EXE";
			// Double quotes are removed from the path so that it cannot close the quoted -p
			// argument early.
			s                       = " -p\"" + path.Replace("\"", "") + "\"";
			vss.StartInfo.Arguments = s;
			vss.Start();

		  setAppStat( AppStat.OK );
		 }
			}

		private void ctxtRemove_Click(object sender, System.EventArgs e)
			{
			setAppStat( AppStat.Proc );
			int     selIdx = lstFixSrc.SelectedIndex;

		// Both lists are removed at the same index. lstFixSrc and m_FixSrcLst must stay in the
		// same order and the same length.
		if( selIdx > -1 )
		  {
		  lstFixSrc.Items.RemoveAt(selIdx);
		  m_FixSrcLst.RemoveAt(selIdx);
		  }

			setAppStat( AppStat.OK );
			}

		private void ctxtMenuSrcLst_Popup(object sender, System.EventArgs e)
			{
			setAppStat( AppStat.Proc );
			// Remove needs a selected entry, and Add Source needs a loaded record; Show VSS is not
			// touched here.
			bool   enab   = lstFixSrc.SelectedIndex >= 0;

		if( !enab )
			{
			ctxtRemove.Enabled           = false;
			 }
			else
			  {
			 ctxtRemove.Enabled   = true;
			 }

		// ctxt-entries only valid in case of opened doc
		//----------------------------------------------
		if( m_FXLoaded )
			{
			ctxtAddSrc.Enabled = true;
			}
		else
			 {
			 ctxtAddSrc.Enabled  = false;
			 }
			setAppStat( AppStat.OK );
			}

		/// <summary>
		/// Shows the selected log line in a message box, where the full text can be read.
		/// </summary>
		private void ctxtLogEntry_Click(object sender, System.EventArgs e)
			{
			setAppStat( AppStat.Proc );
			string   logMsg  = comboLog.Text;
			MessageBox.Show(logMsg,m_QNphrase.lblLogEntry, MessageBoxButtons.OK );
			setAppStat( AppStat.OK );
			}

		/// <summary>
		/// View PR is hidden unless a problem report entry is selected.
		/// </summary>
		private void ctxtMenuPR_Popup(object sender, System.EventArgs e)
		{
			setAppStat( AppStat.Proc );
			if( lstTR.SelectedIndex < 0 )
				{
				ctxtViewPR.Visible   = false;
				}
			else
				{
				ctxtViewPR.Visible   = true;
				}

			setAppStat( AppStat.OK );
		}

		private void ctxtViewPR_Click(object sender, System.EventArgs e)
			{
			int        selIdx = lstTR.SelectedIndex;
			Ref2Doc    ti;
			string     idstr, url;
			Process    webex = new Process();

		if( selIdx > -1 )
		  {
			setAppStat( AppStat.Proc );
		  ti  = m_TRLst[selIdx];

		  idstr  = ti.RefUID;
		  // References without a target UID only show a notice, and no browser is started.
		  if( idstr.Length < 1 )
			 {
			 MessageBox.Show(m_QNphrase.msgNoID4PR , m_QNphrase.lblNotice, 
			MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
			setAppStat( AppStat.OK );
			}
		  else
				{
				webex.EnableRaisingEvents = false;
				// The browser program and the web base path both come from the presets.
				webex.StartInfo.FileName  = m_Presets.m_WebExp;
				url                       = m_Presets.m_QNWebPth;
				// The report UID is percent-encoded so that reserved characters cannot change the
				// query string. Example: "a b&c" becomes "a%20b%26c".
				url                       = url+"VQANavDoc?QNA=ViewProb&UID="+Uri.EscapeDataString(idstr); 
				webex.StartInfo.Arguments = url;
				webex.Start();
			setAppStat( AppStat.OK );
			 }		  
		 }	
			}

		/// <summary>
		/// The source dialog is filled from the presets; handleFixDescDial appends the result to
		/// both lists and disposes the dialog.
		/// </summary>
		private void ctxtAddSrc_Click(object sender, System.EventArgs e)
			{
			try
				{
				setAppStat( AppStat.Proc );
				frmFixDesc    dialFixDesc;	
				dialFixDesc = new frmFixDesc( ref m_Presets );
				handleFixDescDial( ref dialFixDesc );
				}
			catch( Exception excp )
				{
				handleExcp(excp);
				}
			}

		/// <summary>
		/// Runs on close and never cancels it.
		/// </summary>
		private void frmFixer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
			{
			}

		/// <summary>
		/// Advances the status, then shows either OK or the collected error.
		/// </summary>
		private void  butAction_Click(object sender, System.EventArgs e)
		{
			setAppStat( AppStat.Proc );
			Rslt   rslt = nextFixStat();
			handleErrStat( rslt, "Failed to set Fix status." );
		}

		/// <summary>
		/// Opens the description in the text window, titled with its label.
		/// </summary>
		private void txtDesc_DoubleClick(object sender, System.EventArgs e)
			{
			handleTxtPop( sender, lblFixDesc.Text );
			}

		/// <summary>
		/// Opens the manual through QNTools; an exception is reported and leaves the error status.
		/// </summary>
		private void menuDocu_Click(object sender, System.EventArgs e)
			{
			try
				{
				setAppStat( AppStat.Proc );
				m_QNTools.openFile("QNManual.html");
				setAppStat( AppStat.OK );
				}
			catch( Exception excp )
				{
				handleExcp( excp );
				}
			}

		/// <summary>
		/// Hover highlight; MouseLeave restores the color set in setClrs.
		/// </summary>
		private void butAction_MouseEnter(object sender, System.EventArgs e)
		{
		butAction.BackColor   = m_Presets.m_ClrButHigh;
		}

		private void butAction_MouseLeave(object sender, System.EventArgs e)
		{
		butAction.BackColor   = m_Presets.m_ClrButBck;
		}

		/// <summary>
		/// Prints the current form contents without saving them. The stylesheet name depends on the
		/// phrase locale, for example "en" gives "QN.FixDocV01_en.xsl". A document that fails to
		/// build skips printing, and its error is shown.
		/// </summary>
		private void menuPrint_Click(object sender, System.EventArgs e)
			{
			string    ls_title;
			Rslt      rslt    = new Rslt( true );
			setAppStat( AppStat.Proc  );
			RsltXMLNode    rxml    = bldFXdoc( );
			string     stylesheet = "QN.FixDocV01_"+m_QNphrase.m_Loc+".xsl";

		if( rslt.checkRslt(rxml) )
			{
			ls_title  = m_QNphrase.lblFix + " '" + txtTitle.Text + "'";
			rslt      = m_GUIservice.printXDoc( rxml.m_xDoc, ref 
			stylesheet, ref ls_title );
			}

		if( rslt.notOK() )
			{
			handleErr( rslt, m_Presets.m_QNphrase.errPrintFailed );
			}
		else
			{
			setAppStat( AppStat.OK  );
			}
			}
	}
}
