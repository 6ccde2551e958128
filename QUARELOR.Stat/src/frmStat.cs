/*
 * Exports statistics from a database as semicolon-separated text files, either from button clicks
 * or unattended from command-line arguments. The constructor builds the controls, then init loads
 * presets, opens the SQL connection and wraps it in the XML layer that the statistics tools and
 * data tables use. If arguments were given, autoStart runs once the form is shown. Each export
 * recycles the connection, has QNStatTools fill QNStatData tables, and then writes every table
 * through doIssueStats and issueStats to a file named from a base path, a fragment and an
 * extension, reporting progress in the monitor box. setAppStat shows the busy, OK or error state,
 * and failures go through handleErr or handleExcp, which log, add to the log combo and show a
 * message box.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using RG.Basics;
using RG.SQL;
using RG.XMLDB;
using QUARELOR.Basics;

namespace QUARELOR.Stat
{
  /// <summary>
  /// Main form of the statistics generator.
  /// </summary>
  public class frmStat : Form
  {
    /// <summary>
    /// Built in init from the preset author and handed to the campaign selection dialog, so the
    /// dialog can use these presets.
    /// </summary>
    private CmpSelPresets m_CmpSelPresets;
    private int m_butActCRDT;
    private int m_butActIssDT;
    private int m_butActTRsDT;
    private int m_butCmpgnDT;
    private int m_butCRDT;
    private int m_butFxsDT;
    private int m_butIssDT;
    private int m_butTRsDT;
    private int m_tMonDH;
    private int m_tMonDW;
    private int m_txtStatDT;
    private int m_comboLogDT;
    private int m_comboLogDW;
    private TextBox txtStat;
    private ComboBox comboLog;
    private QNGUIservice m_GUIservice;
    private QNphrase m_QNphrase;
    private TextBox txtMonitor;
    private QNpresets m_Presets;
    private QNTools m_QNTools;
    /// <summary>
    /// Static and created first in the constructor, so init and handleExcp can write to it even
    /// when later setup steps fail.
    /// </summary>
    private static SimpleLog m_Logger;
    private string m_ApplPth;
    /// <summary>
    /// Command-line arguments: element 0 is the autostart mode, the optional elements 1 and 2 are
    /// the start and end of the time span.
    /// </summary>
    private string[] m_StrtArgs;
    /// <summary>
    /// Opened from the preset location, name, user and password in init; every statistics run calls
    /// recycle on it before querying.
    /// </summary>
    private RGSQL2 m_DB;
    /// <summary>
    /// XML layer over m_DB; the statistics tools and every QNStatData table are built on it.
    /// </summary>
    private XMLDB m_xDB;
    /// <summary>
    /// Fills the QNStatData tables for campaigns, CRs, fixes, issues and TRs; only created when
    /// both presets and database came up OK.
    /// </summary>
    private QNStatTools m_StatTools;
    private Button butCmpgn;
    private Button butTRs;
    private System.ComponentModel.Container components = null;
    private MenuStrip mainMenu;
    private ToolStripMenuItem menuHelp;
    private ToolStripMenuItem menuDocu;
    private ToolStripMenuItem menuAbout;
    private Button butFixs;
    private Button butActTRs;
    private Button butIss;
    private Button butActIss;
    private Button butActCR;
    private Button butCR;
    private DateTimePicker dtpStart;
    private DateTimePicker dtpEnd;
    private Label lblStrtDate;
    private Label lblEndDate;
    private CheckBox chkWTimeSpan;

    #region Creation and Initialization

    /// <summary>
    /// Constructor
    /// </summary>
    public frmStat(string[] args)
    {
      // Any exception during setup goes to handleExcp, whose fallback message box still works when
      // presets or the GUI service were never built.
      try
      {
        // Created before InitializeComponent and init because both init and the error path write
        // to this log.
        m_Logger = new SimpleLog("StatUtil");
        InitializeComponent();
        // The Rslt that init returns is not checked here; init reports its own failure through
        // handleIfErr.
        init();
        m_StrtArgs = args;
        // init runs before the arguments are checked, so presets, database and tools are ready
        // before the unattended run starts. It runs on the UI thread once the form is shown, so
        // every control it writes exists.
        if (m_StrtArgs.Length > 0)
        {
          this.Shown += delegate { autoStart(); };
        }
      }
      catch (Exception e)
      {
        handleExcp(e);
      }
    }
    /// <summary>
    /// Start in AutoStart mode. Evaluate autostart std input capacity, but make sure the reduced capacity, that is done manually without argument works as it has been before.
    /// </summary>
    public void autoStart()
    {
      // Stays true unless the mode matches a branch that clears it, in which case the list of
      // supported modes is shown instead of closing.
      bool error = true;

      try
      {
        setAppStat(AppStat.Proc);
        string dt;
        string startDat = "";
        string endDat = "";
        // Modes are matched with string.CompareTo, a culture-aware comparison that is
        // case-sensitive, so "allcr" does not match "AllCR".
        string mode = m_StrtArgs[0];
        SetList lst;
        string msg;

        // One timestamp feeds both the output file name and the "Generated" header, so every file
        // of a run carries the same time.
        dt = BTools.getNowISODateTime();

        msg = "Autostart for " + mode;
        m_Logger.write2Log(msg);
        txtMonitor.Text = msg;
        // With arguments {mode, S} the span is S to the current ISO time; with {mode, S, E} it is
        // S to E; with just {mode} both stay empty, as in the GUI when the time-span box is
        // unchecked.
        if (m_StrtArgs.Length > 1)
        {
          startDat = m_StrtArgs[1];
          if (m_StrtArgs.Length > 2)
            endDat = m_StrtArgs[2];
          else
            endDat = BTools.getNowISODateTime();
          msg = "\r\nTimespan '" + startDat + "' - '" + endDat + "'";
          m_Logger.write2Log(msg);
          txtMonitor.Text += msg;
        }

        // Each mode pairs a file prefix with a generator: the All modes pass true as the "all"
        // flag and the Act modes pass false, while fixes take no flag.
        if (0 == mode.CompareTo("AllCR"))
        {
          error = false;
          // getOutFile builds the name from the preset statistics path with no dialog, which is
          // what lets the run go unattended.
          lst = getOutFile("CR", ref dt);
          getStat4CRs(lst, dt, true, startDat, endDat);
        }

        else if (0 == mode.CompareTo("ActCR"))
        {
          error = false;
          lst = getOutFile("ActCR", ref dt);
          getStat4CRs(lst, dt, false, startDat, endDat);
        }

        else if (0 == mode.CompareTo("AllFix"))
        {
          error = false;
          lst = getOutFile("Fix", ref dt);
          getStat4Fix(lst, dt, startDat, endDat);
        }

        else if (0 == mode.CompareTo("ActFix"))
        {
        }

        else if (0 == mode.CompareTo("AllTR"))
        {
          error = false;
          lst = getOutFile("TR", ref dt);
          getStat4TRs(lst, dt, true, startDat, endDat);
        }

        else if (0 == mode.CompareTo("ActTR"))
        {
          error = false;
          lst = getOutFile("ActTR", ref dt);
          getStat4TRs(lst, dt, false, startDat, endDat);
        }

        else if (0 == mode.CompareTo("AllIss"))
        {
          error = false;
          lst = getOutFile("Iss", ref dt);
          getStat4Iss(lst, dt, true, startDat, endDat);
        }

        else if (0 == mode.CompareTo("ActIss"))
        {
          error = false;
          lst = getOutFile("ActIss", ref dt);
          getStat4Iss(lst, dt, false, startDat, endDat);
        }
        // A failed generation does not set error; getStat4* reports it through handleErr, whose
        // message box waits for the user, and the form then closes as usual.
        if (error)
        {
          txtMonitor.Text = "Autostart for '" + mode + "' is not supported.";
          txtMonitor.Text += "\r\nSupported Modes: AllFix, AllTR, ActTR, AllCR, ActCR, AllIss, ActIss";
        }
        else
        {
          // The monitor output stays visible for 10 seconds before the unattended run closes the
          // form, which ends Application.Run and the process. Close is only reached when the
          // export ran; an unknown mode leaves the window open. The window is painted first, since
          // the pause holds the UI thread.
          Application.DoEvents();
          Thread.Sleep(10000);
          this.Close();
        }
      }
      catch (Exception e)
      {
        // An exception here is reported but does not close the form.
        handleExcp(e);
      }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released on explicit disposal; the base class disposes the
      // controls.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStat));
      this.txtMonitor = new System.Windows.Forms.TextBox();
      this.butCmpgn = new System.Windows.Forms.Button();
      this.txtStat = new System.Windows.Forms.TextBox();
      this.comboLog = new System.Windows.Forms.ComboBox();
      this.butTRs = new System.Windows.Forms.Button();
      this.mainMenu = new System.Windows.Forms.MenuStrip();
      this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDocu = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.butFixs = new System.Windows.Forms.Button();
      this.butActTRs = new System.Windows.Forms.Button();
      this.butIss = new System.Windows.Forms.Button();
      this.butActIss = new System.Windows.Forms.Button();
      this.butActCR = new System.Windows.Forms.Button();
      this.butCR = new System.Windows.Forms.Button();
      this.dtpStart = new System.Windows.Forms.DateTimePicker();
      this.dtpEnd = new System.Windows.Forms.DateTimePicker();
      this.lblStrtDate = new System.Windows.Forms.Label();
      this.lblEndDate = new System.Windows.Forms.Label();
      this.chkWTimeSpan = new System.Windows.Forms.CheckBox();
      this.mainMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtMonitor
      // 
      this.txtMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtMonitor.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtMonitor.Location = new System.Drawing.Point(4, 27);
      this.txtMonitor.Multiline = true;
      this.txtMonitor.Name = "txtMonitor";
      this.txtMonitor.ReadOnly = true;
      this.txtMonitor.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtMonitor.Size = new System.Drawing.Size(912, 245);
      this.txtMonitor.TabIndex = 0;
      this.txtMonitor.TabStop = false;
      // 
      // butCmpgn
      // 
      this.butCmpgn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butCmpgn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butCmpgn.Location = new System.Drawing.Point(8, 365);
      this.butCmpgn.Name = "butCmpgn";
      this.butCmpgn.Size = new System.Drawing.Size(134, 24);
      this.butCmpgn.TabIndex = 1;
      this.butCmpgn.Text = "cmpgn";
      this.butCmpgn.MouseLeave += new System.EventHandler(this.butCmpgn_MouseLeave);
      this.butCmpgn.Click += new System.EventHandler(this.butCmpgn_Click);
      this.butCmpgn.MouseEnter += new System.EventHandler(this.butCmpgn_MouseEnter);
      // 
      // txtStat
      // 
      this.txtStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.txtStat.BackColor = System.Drawing.Color.Yellow;
      this.txtStat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtStat.Location = new System.Drawing.Point(10, 399);
      this.txtStat.MinimumSize = new System.Drawing.Size(108, 24);
      this.txtStat.Name = "txtStat";
      this.txtStat.ReadOnly = true;
      this.txtStat.Size = new System.Drawing.Size(108, 24);
      this.txtStat.TabIndex = 0;
      this.txtStat.TabStop = false;
      this.txtStat.Text = "Initializing...";
      this.txtStat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // comboLog
      // 
      this.comboLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.comboLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboLog.ItemHeight = 16;
      this.comboLog.Location = new System.Drawing.Point(150, 399);
      this.comboLog.Name = "comboLog";
      this.comboLog.Size = new System.Drawing.Size(766, 24);
      this.comboLog.TabIndex = 7;
      // 
      // butTRs
      // 
      this.butTRs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butTRs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butTRs.Location = new System.Drawing.Point(8, 280);
      this.butTRs.Name = "butTRs";
      this.butTRs.Size = new System.Drawing.Size(134, 25);
      this.butTRs.TabIndex = 2;
      this.butTRs.Text = "TRs";
      this.butTRs.MouseLeave += new System.EventHandler(this.butTRs_MouseLeave);
      this.butTRs.Click += new System.EventHandler(this.butTRs_Click);
      this.butTRs.MouseEnter += new System.EventHandler(this.butTRs_MouseEnter);
      // 
      // mainMenu
      // 
      this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelp});
      this.mainMenu.Location = new System.Drawing.Point(0, 0);
      this.mainMenu.Name = "mainMenu";
      this.mainMenu.Size = new System.Drawing.Size(925, 24);
      this.mainMenu.TabIndex = 12;
      this.mainMenu.Text = "menuStrip1";
      // 
      // menuHelp
      // 
      this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDocu,
            this.menuAbout});
      this.menuHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.menuHelp.Name = "menuHelp";
      this.menuHelp.Size = new System.Drawing.Size(49, 20);
      this.menuHelp.Text = "Help";
      // 
      // menuDocu
      // 
      this.menuDocu.Name = "menuDocu";
      this.menuDocu.Size = new System.Drawing.Size(111, 22);
      this.menuDocu.Text = "Docu";
      this.menuDocu.Click += new System.EventHandler(this.menuDocu_Click);
      // 
      // menuAbout
      // 
      this.menuAbout.Name = "menuAbout";
      this.menuAbout.Size = new System.Drawing.Size(111, 22);
      this.menuAbout.Text = "About";
      this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
      // 
      // butFixs
      // 
      this.butFixs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butFixs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butFixs.Location = new System.Drawing.Point(293, 280);
      this.butFixs.Name = "butFixs";
      this.butFixs.Size = new System.Drawing.Size(133, 25);
      this.butFixs.TabIndex = 4;
      this.butFixs.Text = "fixes";
      this.butFixs.MouseLeave += new System.EventHandler(this.butFixs_MouseLeave);
      this.butFixs.Click += new System.EventHandler(this.butFixs_Click);
      this.butFixs.MouseEnter += new System.EventHandler(this.butFixs_MouseEnter);
      // 
      // butActTRs
      // 
      this.butActTRs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butActTRs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butActTRs.Location = new System.Drawing.Point(150, 280);
      this.butActTRs.Name = "butActTRs";
      this.butActTRs.Size = new System.Drawing.Size(134, 25);
      this.butActTRs.TabIndex = 3;
      this.butActTRs.Text = "aTRs";
      this.butActTRs.MouseLeave += new System.EventHandler(this.butActTRs_MouseLeave);
      this.butActTRs.Click += new System.EventHandler(this.butActTRs_Click);
      this.butActTRs.MouseEnter += new System.EventHandler(this.butActTRs_MouseEnter);
      // 
      // butIss
      // 
      this.butIss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butIss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butIss.Location = new System.Drawing.Point(8, 336);
      this.butIss.Name = "butIss";
      this.butIss.Size = new System.Drawing.Size(133, 25);
      this.butIss.TabIndex = 5;
      this.butIss.Text = "issues";
      this.butIss.MouseLeave += new System.EventHandler(this.butIss_MouseLeave);
      this.butIss.Click += new System.EventHandler(this.butIss_Click);
      this.butIss.MouseEnter += new System.EventHandler(this.butIss_MouseEnter);
      // 
      // butActIss
      // 
      this.butActIss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butActIss.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butActIss.Location = new System.Drawing.Point(150, 336);
      this.butActIss.Name = "butActIss";
      this.butActIss.Size = new System.Drawing.Size(133, 25);
      this.butActIss.TabIndex = 6;
      this.butActIss.Text = "aIssues";
      this.butActIss.MouseLeave += new System.EventHandler(this.butActIss_MouseLeave);
      this.butActIss.Click += new System.EventHandler(this.butActIss_Click);
      this.butActIss.MouseEnter += new System.EventHandler(this.butActIss_MouseEnter);
      // 
      // butActCR
      // 
      this.butActCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butActCR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butActCR.Location = new System.Drawing.Point(150, 309);
      this.butActCR.Name = "butActCR";
      this.butActCR.Size = new System.Drawing.Size(133, 23);
      this.butActCR.TabIndex = 14;
      this.butActCR.Text = "actCR";
      this.butActCR.MouseLeave += new System.EventHandler(this.butActCR_MouseLeave);
      this.butActCR.Click += new System.EventHandler(this.butActCR_Click);
      this.butActCR.MouseEnter += new System.EventHandler(this.butActCR_MouseEnter);
      // 
      // butCR
      // 
      this.butCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.butCR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.butCR.Location = new System.Drawing.Point(8, 309);
      this.butCR.Name = "butCR";
      this.butCR.Size = new System.Drawing.Size(133, 23);
      this.butCR.TabIndex = 13;
      this.butCR.Text = "cr";
      this.butCR.MouseLeave += new System.EventHandler(this.butCR_MouseLeave);
      this.butCR.Click += new System.EventHandler(this.butCR_Click);
      this.butCR.MouseEnter += new System.EventHandler(this.butCR_MouseEnter);
      // 
      // dtpStart
      // 
      this.dtpStart.Enabled = false;
      this.dtpStart.Location = new System.Drawing.Point(582, 309);
      this.dtpStart.Name = "dtpStart";
      this.dtpStart.Size = new System.Drawing.Size(236, 22);
      this.dtpStart.TabIndex = 15;
      // 
      // dtpEnd
      // 
      this.dtpEnd.Enabled = false;
      this.dtpEnd.Location = new System.Drawing.Point(582, 337);
      this.dtpEnd.Name = "dtpEnd";
      this.dtpEnd.Size = new System.Drawing.Size(236, 22);
      this.dtpEnd.TabIndex = 16;
      // 
      // lblStrtDate
      // 
      this.lblStrtDate.AutoSize = true;
      this.lblStrtDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStrtDate.Location = new System.Drawing.Point(451, 312);
      this.lblStrtDate.Name = "lblStrtDate";
      this.lblStrtDate.Size = new System.Drawing.Size(90, 16);
      this.lblStrtDate.TabIndex = 17;
      this.lblStrtDate.Text = "staart daten";
      // 
      // lblEndDate
      // 
      this.lblEndDate.AutoSize = true;
      this.lblEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEndDate.Location = new System.Drawing.Point(451, 340);
      this.lblEndDate.Name = "lblEndDate";
      this.lblEndDate.Size = new System.Drawing.Size(103, 16);
      this.lblEndDate.TabIndex = 18;
      this.lblEndDate.Text = "eenden daten";
      // 
      // chkWTimeSpan
      // 
      this.chkWTimeSpan.AutoSize = true;
      this.chkWTimeSpan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkWTimeSpan.Location = new System.Drawing.Point(451, 282);
      this.chkWTimeSpan.Name = "chkWTimeSpan";
      this.chkWTimeSpan.Size = new System.Drawing.Size(150, 20);
      this.chkWTimeSpan.TabIndex = 20;
      this.chkWTimeSpan.Text = "met Timespannen";
      this.chkWTimeSpan.UseVisualStyleBackColor = true;
      this.chkWTimeSpan.CheckStateChanged += new System.EventHandler(this.chkWTimeSpan_CheckStateChanged);
      // 
      // frmStat
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(925, 429);
      this.Controls.Add(this.chkWTimeSpan);
      this.Controls.Add(this.lblEndDate);
      this.Controls.Add(this.lblStrtDate);
      this.Controls.Add(this.dtpEnd);
      this.Controls.Add(this.dtpStart);
      this.Controls.Add(this.butActCR);
      this.Controls.Add(this.butCR);
      this.Controls.Add(this.butActIss);
      this.Controls.Add(this.butIss);
      this.Controls.Add(this.butActTRs);
      this.Controls.Add(this.butFixs);
      this.Controls.Add(this.butTRs);
      this.Controls.Add(this.comboLog);
      this.Controls.Add(this.txtStat);
      this.Controls.Add(this.txtMonitor);
      this.Controls.Add(this.butCmpgn);
      this.Controls.Add(this.mainMenu);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mainMenu;
      this.MinimumSize = new System.Drawing.Size(700, 50);
      this.Name = "frmStat";
      this.Text = "k";
      this.Load += new System.EventHandler(this.frmStat_Load);
      this.VisibleChanged += new System.EventHandler(this.frmStat_VisibleChanged);
      this.Resize += new System.EventHandler(this.frmStat_Resize);
      this.mainMenu.ResumeLayout(false);
      this.mainMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // Application.Run keeps the message loop going until the form closes, which in autostart
      // mode happens at the end of autoStart.
      Application.Run(new frmStat(args));
    }
    #endregion

    private void frmStat_Load(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Method to clean a string which is to be written to a .csv file.
    /// As csv files seperate columns with ;, all occurences of ; within the string are replaced by ,
    /// </summary>
    /// <param name="p_Str">The string to clean</param>
    private void cleanStr4Csv(ref string p_Str)
    {
      p_Str = p_Str.Replace(";", ",");
    }
    private void doResize()
    {
    }
    /// <summary>
    /// Outputs a file with extracted statistic inforamtion.
    /// </summary>
    /// <param name="p_Msg">Caption written to the monitor before the file name.</param>
    /// <param name="p_FileNameFrag">The seond fragment of the filename, to insert into [Core filename]-[File name fragment]-[Type].txt</param>
    /// <param name="p_FileSpec">Sequence consisting of [Core filename] and [Type].</param>
    /// <param name="p_StatData">Stat data structure to write to file.</param>
    private void doIssueStats(string p_Msg, string p_FileNameFrag, SetList p_FileSpec, QNStatData p_StatData)
    {
      // Example: spec {B, ".txt"} and fragment "-Data" give the file B-Data.txt. issueStats
      // receives the name by ref, and the name it returns is echoed after "->".
      txtMonitor.Text += "\r\n" + p_Msg + ":";
      string fileName = p_FileSpec[0] + p_FileNameFrag + p_FileSpec[1];
      // issueStats opens with FileMode.CreateNew, so an existing file of that name throws an
      // IOException, which reaches the caller's try/catch and handleExcp.
      issueStats(p_StatData, ref fileName);
      txtMonitor.Text += "\r\n->" + fileName;
      // Refresh repaints right away, because the UI thread is busy until the whole export is done.
      txtMonitor.Refresh();
    }
    /// <summary>
    /// Returns the same two-element spec as selectOutFile, {base path without extension, ".txt"},
    /// but under m_Presets.m_StatsPth without asking.
    /// </summary>
    private SetList getOutFile(string p_FileName, ref string p_DateTime)
    {
      SetList ret = new SetList();
      // Colons are stripped before clearFileName because Windows file names cannot contain them; a
      // time part such as 12:30:05 becomes 123005.
      string fileName = m_Presets.m_StatsPth + "\\" + m_QNTools.clearFileName(p_FileName + "-Stats-" + p_DateTime.Replace(":", ""));
      ret.Add(fileName);
      ret.Add(".txt");
      return ret;
    }
    private void getStat4Cmpgn(string p_CmpgnName, string p_CmpgnID, SetList p_FileSpec, string p_DateTime)
    {
      // Six tables filled by one generator call; each is written to its own file.
      QNStatData cmpgns = new QNStatData(m_xDB);
      QNStatData tcs = new QNStatData(m_xDB);
      QNStatData t2r = new QNStatData(m_xDB);
      QNStatData tSets = new QNStatData(m_xDB);
      QNStatData tcExs = new QNStatData(m_xDB);
      QNStatData trs = new QNStatData(m_xDB);
      // Every later step depends on this result: if recycling fails, nothing is queried or written
      // and handleErr reports it.
      Rslt rslt = m_DB.recycle();
      
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\nGenerated " + p_DateTime;
        txtMonitor.Text += "\r\n\r\nRetrieving data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        // The generator fills all six tables at once, so no file is written until the whole query
        // has succeeded.
        rslt = m_StatTools.genStat4Cmpgn(p_CmpgnID, cmpgns, tSets, tcs, t2r, tcExs, trs, ref p_DateTime);
      }
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\n\r\nWriting Campaign data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        // All six files share the base name and differ only by fragment: -Cmpgn, -TCSets, -TCs,
        // -TC2Req, -TCEx and -TRs.
        doIssueStats("Campaign", "-Cmpgn", p_FileSpec, cmpgns);
        txtMonitor.Text += "\r\n\r\nWriting TC Set data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        doIssueStats("TC Sets", "-TCSets", p_FileSpec, tSets);
        txtMonitor.Text += "\r\n\r\nWriting TC data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        doIssueStats("Test Cases", "-TCs", p_FileSpec, tcs);
        txtMonitor.Text += "\r\n\r\nWriting test-to-requirements data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        doIssueStats("Test 2 Requirements", "-TC2Req", p_FileSpec, t2r);
        txtMonitor.Text += "\r\n\r\nWriting TC Exec data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        doIssueStats("Test Executions", "-TCEx", p_FileSpec, tcExs);
        txtMonitor.Text += "\r\n\r\nWriting TR data ...";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        doIssueStats("Problem Reports:", "-TRs", p_FileSpec, trs);
        txtMonitor.Text += "\r\n\r\nDone.";
        txtMonitor.Text += BTools.getNowISODateTime();
        txtMonitor.Refresh();
        // The OK status and the log entry come only after the last file; an exception part way
        // leaves the files written so far on disk.
        setAppStat(AppStat.OK);
        addLog(string.Format(m_QNphrase.msgStatsGen, p_CmpgnName));
      }
      else
        handleErr(rslt, m_QNphrase.errStatGenFailed);
    }
    /// <summary>
    /// p_All is true for the "All"/plain CR paths and false for the "Act" paths and is passed
    /// straight to the generator, as are the start and end strings, by ref.
    /// </summary>
    private void getStat4CRs(SetList p_FileSpec, string p_DateTime, bool p_All, string p_StartDat, string p_EndDat)
    {
      QNStatData data = new QNStatData(m_xDB);
      QNStatData log = new QNStatData(m_xDB);
      Rslt rslt = m_DB.recycle();

      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\nGenerated " + p_DateTime + ".";
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nRetrieving data ...";
        txtMonitor.Refresh();
        // Two tables, data and log, come back from one call and become the -Data and -Log files.
        rslt = m_StatTools.genStat4CR(data, log, ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
      }
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nWrinting data ...";
        txtMonitor.Refresh();
        doIssueStats("CR Data", "-Data", p_FileSpec, data);
        txtMonitor.Text += "\r\n\r\nWrinting log ...";
        txtMonitor.Refresh();
        doIssueStats("CR Log", "-Log", p_FileSpec, log);
        setAppStat(AppStat.OK);
        txtMonitor.Text += "\r\n\r\nDone.";
        addLog(string.Format(m_QNphrase.msgStatsGen, m_QNphrase.msgCRs));
      }
      else
        handleErr(rslt, m_QNphrase.errStatGenFailed);
    }
    /// <summary>
    /// Same flow as getStat4CRs but with no "all" flag, and its second table goes to a -Files file
    /// instead of -Log.
    /// </summary>
    private void getStat4Fix(SetList p_FileSpec, string p_DateTime, string p_StartDat, string p_EndDat)
    {
      QNStatData data = new QNStatData(m_xDB);
      QNStatData files = new QNStatData(m_xDB);
      Rslt rslt = m_DB.recycle();


      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\nGenerated " + p_DateTime + ".";
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nRetrieving data ...";
        txtMonitor.Refresh();
        rslt = m_StatTools.genStat4Fix(data, files, ref p_DateTime, ref p_StartDat, ref p_EndDat);
      }
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nWrinting data ...";
        txtMonitor.Refresh();
        doIssueStats("Fix Data", "-Data", p_FileSpec, data);
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nWrinting files information ...";
        txtMonitor.Refresh();
        doIssueStats("Fix Files", "-Files", p_FileSpec, files);
        setAppStat(AppStat.OK);
        txtMonitor.Text += "\r\n\r\nDone.";
        addLog(string.Format(m_QNphrase.msgStatsGen, m_QNphrase.msgFxs));
      }
      else
        handleErr(rslt, m_QNphrase.errStatGenFailed);
    }
    /// <summary>
    /// Issue variant of getStat4CRs: the same two tables and -Data/-Log fragments, filled by
    /// genStat4Iss.
    /// </summary>
    private void getStat4Iss(SetList p_FileSpec, string p_DateTime, bool p_All, string p_StartDat, string p_EndDat)
    {
      QNStatData data = new QNStatData(m_xDB);
      QNStatData log = new QNStatData(m_xDB);
      Rslt rslt = m_DB.recycle();

      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\nGenerated " + p_DateTime + ".";
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nRetrieving data ...";
        txtMonitor.Refresh();
        rslt = m_StatTools.genStat4Iss(data, log, ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
      }
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nWrinting data ...";
        txtMonitor.Refresh();
        doIssueStats("Iss Data", "-Data", p_FileSpec, data);
        txtMonitor.Text += "\r\n\r\nWrinting log ...";
        txtMonitor.Refresh();
        doIssueStats("Iss Log", "-Log", p_FileSpec, log);
        setAppStat(AppStat.OK);
        txtMonitor.Text += "\r\n\r\nDone.";
        addLog(string.Format(m_QNphrase.msgStatsGen, m_QNphrase.msgIsss));
      }
      else
        handleErr(rslt, m_QNphrase.errStatGenFailed);
    }
    /// <summary>
    /// TR variant of getStat4CRs: the same two tables and -Data/-Log fragments, filled by
    /// genStat4TRs.
    /// </summary>
    private void getStat4TRs(SetList p_FileSpec, string p_DateTime, bool p_All, string p_StartDat, string p_EndDat)
    {
      QNStatData data = new QNStatData(m_xDB);
      QNStatData log = new QNStatData(m_xDB);
      Rslt rslt = m_DB.recycle();

      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\nGenerated " + p_DateTime + ".";
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nRetrieving data ...";
        txtMonitor.Refresh();
        rslt = m_StatTools.genStat4TRs(data, log, ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
      }
      if (rslt.isOK())
      {
        txtMonitor.Text += "\r\n\r\n" + BTools.getNowISODateTime();
        txtMonitor.Text += "\r\n\r\nWrinting data ...";
        txtMonitor.Refresh();
        doIssueStats("TR Data", "-Data", p_FileSpec, data);
        txtMonitor.Text += "\r\n\r\nWrinting log ...";
        txtMonitor.Refresh();
        doIssueStats("TR Log", "-Log", p_FileSpec, log);
        setAppStat(AppStat.OK);
        txtMonitor.Text += "\r\n\r\nDone.";
        addLog(string.Format(m_QNphrase.msgStatsGen, m_QNphrase.msgTRs));
      }
      else
        handleErr(rslt, m_QNphrase.errStatGenFailed);
    }
    /// <summary>
    /// Returns an empty string when the time-span box is unchecked. It appends to the monitor line
    /// that getTSSDat starts, so it must be called after getTSSDat.
    /// </summary>
    private string getTSEDat()
    {
      DateTime dtEnd;
      string ret = "";
      if (chkWTimeSpan.Checked)
      {
        // the whole end day belongs to the span
        dtEnd = dtpEnd.Value.Date.AddDays(1).AddMinutes(-1);
        // Example: an end picker on day D at 15:00 gives D at 00:00, plus one day, minus one
        // minute, which is D at 23:59.
        ret = BTools.getISODateTime(dtEnd);
        txtMonitor.Text += " - '" + ret + "'";
      }
      return ret;
    }
    /// <summary>
    /// The start is the picked day at midnight, whatever time the picker holds; returns an empty
    /// string when the box is unchecked.
    /// </summary>
    private string getTSSDat()
    {
      DateTime dtStart;
      string ret = "";
      if (chkWTimeSpan.Checked)
      {
        dtStart = dtpStart.Value.Date;
        ret = BTools.getISODateTime(dtStart);
        // Starts a new monitor line that getTSEDat completes with the end value.
        txtMonitor.Text += "\r\nTimespan: '" + ret + "'";
      }
      return ret;
    }
    /// <summary>
    /// Writes one header row, then one row per record, with columns separated by ";"; additional
    /// columns go to the right of the main table's columns.
    /// </summary>
    private void issueStats(QNStatData p_Data, ref string p_FileName)
    {
      int t_dPos;
      int t_AddAttrSize;

      FileStream f = new FileStream(p_FileName, FileMode.CreateNew, FileAccess.Write, FileShare.None);
      // ASCII encoding writes any non-ASCII character as "?".
      StreamWriter s = new StreamWriter(f, Encoding.ASCII);

      // The returned index is the split DateTime column, or 9999 when there is none, which matches
      // no column of any table with fewer columns than that.
      t_dPos = issueStatsHeader(p_Data.theAttrs, s);
      t_AddAttrSize = p_Data.theAddAttrs.Count;
      if (0 < t_AddAttrSize)
      {
        // This separator joins the last main header to the first additional header, since
        // issueStatsHeader writes no leading ";" for column 0.
        s.Write(";");
        issueStatsHeader(p_Data.theAddAttrs, s);
      }
      // Chooses the overload that also writes the additional columns, so each data row lines up
      // with the combined header.
      if (0 < t_AddAttrSize)
        issueStatsData(p_Data.theAttrs, t_dPos, p_Data.theAddAttrs, s);
      else
        issueStatsData(p_Data.theAttrs, t_dPos, s);
      // Closing the writer also closes the FileStream and flushes the text to disk.
      s.Close();
    }
    /// <summary>
    /// Write data of RsltTable to file.
    /// </summary>
    /// <param name="p_AttrLst">The data table.</param>
    /// <param name="p_dPos">The position of a DateTime column with which date and time should be issued in seperate columns.</param>
    /// <param name="p_SW">The output file.</param>
    private void issueStatsData(RsltTable p_AttrLst, int p_dPos, StreamWriter p_SW)
    {
      // Every cell is cast to string and passed through cleanStr4Csv, so each cell is expected to
      // be a string.
      int t_rPos;
      int t_cPos;
      int t_cSize;
      int t_rSize = p_AttrLst.getRowNum();
      t_cSize = p_AttrLst.getColSize();

      for (t_rPos = 0; t_rPos < t_rSize; t_rPos++)
      {
        // Each row starts with a line break, which ends the header row before it; the file
        // therefore has no trailing newline.
        p_SW.WriteLine();
        string t_Str;
        // Column 0 is written without a leading ";", and every later value is prefixed with one.
        if (0 < t_cSize)
        {
          // Example: columns A, B, DateTime, C with p_dPos 2 give rows "a;b;<date>;<time>;c", in
          // step with the header "A;B;Date;Time;C".
          if (0 == p_dPos)
          {
            t_Str = BTools.getDateFromISODateTime((string)p_AttrLst.getCell(0, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(t_Str);
            t_Str = BTools.getTimeFromISODateTime((string)p_AttrLst.getCell(0, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(";" + t_Str);
          }
          else
          {
            t_Str = (string)p_AttrLst.getCell(0, t_rPos);
            cleanStr4Csv(ref t_Str);
            p_SW.Write(t_Str);
          }
        }
        for (t_cPos = 1; t_cPos < t_cSize; t_cPos++)
        {
          if (t_cPos == p_dPos)
          {
            // The date is written here; the time is assigned to t_Str and written by the shared
            // statement after the branch.
            t_Str = BTools.getDateFromISODateTime((string)p_AttrLst.getCell(t_cPos, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(";" + t_Str);
            t_Str = BTools.getTimeFromISODateTime((string)p_AttrLst.getCell(t_cPos, t_rPos));
          }
          else
            t_Str = (string)p_AttrLst.getCell(t_cPos, t_rPos);
          cleanStr4Csv(ref t_Str);
          p_SW.Write(";" + t_Str);
        }
      }
    }
    /// <summary>
    /// Writes data of p_AttrLst and p_AddAttrLst to file. without headlines.
    /// </summary>
    /// <param name="p_AttrLst">Date to be written.</param>
    /// <param name="p_dPos">The column of p_AttrLst that is to be written as date in first and as time in second column.</param>
    /// <param name="p_AddAttrLst">Additional data to be pasted side by side to data from p_AttrLst.</param>
    /// <param name="p_SW">File to write to.</param>
    public void issueStatsData(RsltTable p_AttrLst, int p_dPos, RsltTable p_AddAttrLst, StreamWriter p_SW)
    {
      // Same as the three-argument overload, then appends every additional column of the same row
      // index, so p_AddAttrLst needs at least as many rows as p_AttrLst.
      int t_rPos;
      int t_cPos;
      int t_cSize;
      int t_rSize = p_AttrLst.getRowNum();
      t_cSize = p_AttrLst.getColSize();
      int t_AddSize = p_AddAttrLst.getColSize();

      for (t_rPos = 0; t_rPos < t_rSize; t_rPos++)
      {
        p_SW.WriteLine();
        string t_Str;
        if (0 < t_cSize)
        {
          if (0 == p_dPos)
          {
            t_Str = BTools.getDateFromISODateTime((string)p_AttrLst.getCell(0, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(t_Str);
            t_Str = BTools.getTimeFromISODateTime((string)p_AttrLst.getCell(0, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(";" + t_Str);
          }
          else
          {
            t_Str = (string)p_AttrLst.getCell(0, t_rPos);
            cleanStr4Csv(ref t_Str);
            p_SW.Write(t_Str);
          }
        }
        for (t_cPos = 1; t_cPos < t_cSize; t_cPos++)
        {
          if (t_cPos == p_dPos)
          {
            t_Str = BTools.getDateFromISODateTime((string)p_AttrLst.getCell(t_cPos, t_rPos));
            cleanStr4Csv(ref t_Str);
            p_SW.Write(";" + t_Str);
            t_Str = BTools.getTimeFromISODateTime((string)p_AttrLst.getCell(t_cPos, t_rPos));
          }
          else
            t_Str = (string)p_AttrLst.getCell(t_cPos, t_rPos);
          cleanStr4Csv(ref t_Str);
          p_SW.Write(";" + t_Str);
        }
        // Additional columns are written unchanged, with no date/time split.
        for (t_cPos = 0; t_cPos < t_AddSize; t_cPos++)
        {
          t_Str = (string)p_AddAttrLst.getCell(t_cPos, t_rPos);
          cleanStr4Csv(ref t_Str);
          p_SW.Write(";" + t_Str);
        }
      }
    }
    /// <summary>
    /// Writes the column headlines of p_AttrLst to file.
    /// </summary>
    /// <param name="p_AttrLst">RsltTable which colums to write as headlines.</param>
    /// <param name="p_SW">File to write the columns to.</param>
    /// <returns>Position of the column thar had to be split into two columns Date and Time, 9999 else.</returns>
    private int issueStatsHeader(RsltTable p_AttrLst, StreamWriter p_SW)
    {
      // Writes the column names in order, replacing each column named exactly "DateTime" with the
      // two headings Date and Time.
      int t_Pos;
      int ret = 9999;
      int t_Size = p_AttrLst.getColSize();
      string t_Str;
      if (0 < t_Size)
      {
        // String == compares values, case-sensitively; only the exact name "DateTime" triggers the
        // split.
        if ("DateTime" == p_AttrLst.getColName(0))
        {
          ret = 0;
          t_Str = "Date";
          p_SW.Write(t_Str);
          t_Str = "Time";
          p_SW.Write(";" + t_Str);
        }
        else
        {
          t_Str = p_AttrLst.getColName(0);
          p_SW.Write(t_Str);
        }
      }
      for (t_Pos = 1; t_Pos < t_Size; t_Pos++)
      {
        if ("DateTime" == p_AttrLst.getColName(t_Pos))
        {
          ret = t_Pos;
          t_Str = "Date";
          p_SW.Write(";" + t_Str);
          // "Date" is written here and "Time" falls through to the shared write below, giving two
          // header cells for one source column.
          t_Str = "Time";
        }
        else
          t_Str = p_AttrLst.getColName(t_Pos);
        p_SW.Write(";" + t_Str);
      }
      return ret;
    }
    #region Monitoring

    private void autoClose()
    {
      Thread.Sleep(10000);
      this.Close();
    }
    /// <summary>
    /// Add info text a to log and adjust display.
    /// </summary>
    /// <param name="p_Res">Result to be logged.</param>
    private void addLog(IRslt p_Res)
    {
      // Prefixes the current time, then adds the text to the combo and selects it so the newest
      // entry shows; the full result object goes to the file log.
      string t_Msg = BTools.getNowISOTime() + " "+ p_Res.getRsltLastMsg();
      int t_Pos = comboLog.Items.Add(t_Msg);
      m_Logger.write2Log(ref p_Res);
      comboLog.SelectedIndex = t_Pos;
    }
    /// <summary>
    /// Add info text a to log and adjust display.
    /// </summary>
    /// <param name="p_Msg">Message to be logged.</param>
    private void addLog(string p_Msg)
    {
      // The same timestamped text goes to both the combo and the file log.
      string t_Msg = BTools.getNowISOTime() + " " + p_Msg;
      int t_Pos = comboLog.Items.Add(t_Msg);
      m_Logger.write2Log(t_Msg);
      comboLog.SelectedIndex = t_Pos;
    }
    /// <summary>
    /// In order: error status, the result in the file log, the caption in the combo and log, then a
    /// modal box that blocks until it is dismissed.
    /// </summary>
    private void handleErr(IRslt p_Res, string p_Msg)
    {
      setAppStat(AppStat.Error);
      m_Logger.write2Log(ref p_Res);
      addLog(p_Msg);
      issueErr(p_Msg);
    }
    private void handleIfErr(IRslt p_Res, string p_Msg)
    {
      if (p_Res.notOK())
        handleErr(p_Res, p_Msg);
    }
    /// <summary>
    /// setAppStat reads m_Presets and m_QNphrase, so an exception raised before init built them
    /// makes this block throw, and the catch falls back to a plain MessageBox.
    /// </summary>
    private void handleExcp(Exception p_Excp)
    {
      try
      {
        setAppStat(AppStat.Error);
        addLog("Exception '" + p_Excp.Message + "'");
        m_Logger.write2Log(ref p_Excp);
        m_GUIservice.dispExcp(p_Excp);
      }
      catch
      {
        string t_Msg =
          "An exception has occured at a very early stage of the initialization of the program. "
          + "So early that the program is not able to provide you any aid. "
          + "Errors at this stage are mostly due to bad configuration. "
          + "If the configuration has been changed recently, switch back to the former version, if you can. "
          + "In other cases please refer to the list of known problems in your documentation.";
        MessageBox.Show(t_Msg, "Early Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }
    private void handleTxtPop(object p_Sender, string p_Title)
    {
      try
      {
        TextBox t_Sender = (TextBox)p_Sender;
        bool t_Editable = !t_Sender.ReadOnly;
        setAppStat(AppStat.Proc);
        frmTxtWin t_Win = new frmTxtWin(t_Editable, ref m_Presets);
        t_Win.Text = p_Title;
        t_Win.setText(t_Sender.Text);
        t_Win.TopMost = true;
        DialogResult t_Rslt = t_Win.ShowDialog();
        if (DialogResult.OK == t_Rslt)
        {
          if (t_Editable)
            t_Sender.Text = t_Win.m_Text;
          setAppStat(AppStat.OK);
        }
        t_Win.Dispose();
        setAppStat(AppStat.OK);
      }
      catch (Exception e)
      {
        handleExcp(e);
      }
    }
    /// <summary>
    /// Initializations of the prog.
    /// </summary>
    /// <returns>RC</returns>
    private Rslt init()
    {
      int t_Width = this.Width;
      int t_Height = this.Height;
      m_tMonDH = t_Height - txtMonitor.Height;
      m_tMonDW = t_Width - txtMonitor.Width;

      m_txtStatDT = t_Height - txtStat.Top;

      m_comboLogDT = t_Height - comboLog.Top;
      m_comboLogDW = t_Width - comboLog.Width;

      m_butActIssDT = t_Height - butActIss.Top;
      m_butActTRsDT = t_Height - butActTRs.Top;
      m_butCmpgnDT = t_Height - butCmpgn.Top;
      m_butCRDT = t_Height - butCR.Top;
      m_butActCRDT = t_Height - butActCR.Top;
      m_butFxsDT = t_Height - butFixs.Top;
      m_butIssDT = t_Height - butIss.Top;
      m_butTRsDT = t_Height - butTRs.Top;

      Rslt rslt = new Rslt(RsltStatVal.isOK);

      // Order matters: tools come first, then the phrase set and GUI service from it, then presets
      // from the tools; setClrs and setLabels read presets and phrases, so they must follow.
      m_QNTools = new QNTools();
      m_QNphrase = m_QNTools.m_QNphrase;
      m_GUIservice = new QNGUIservice(m_QNphrase);
      m_ApplPth = m_QNTools.getApplPth();

      m_Presets = new QNpresets(m_QNTools);
      // Colors are applied before the presets check, so they come from m_Presets even when it
      // reports an error.
      setClrs();
      m_Logger.write2Log(m_QNTools.getApplInfo());
      setLabels();
      // The database is opened only when the presets are OK, and it is wrapped in XMLDB and
      // QNStatTools only when checkRslt reports m_DB as OK.
      if (m_Presets.notOK())
        rslt.setRsltStat(m_Presets, m_QNphrase.errPresetFrm);
      else
      {
        m_CmpSelPresets = new CmpSelPresets(m_Presets.m_Author);
        m_DB = new RGSQL2(
          m_Presets.m_DBloc,
          m_Presets.m_DBname,
          m_Presets.m_DBuser,
          m_Presets.m_DBpw
          );
        if (rslt.checkRslt(m_DB))
        {
          m_xDB = new XMLDB(m_DB, m_Presets.m_UIDsrvLoc);
          m_StatTools = new QNStatTools(m_xDB);
        }
      }
      // On success the status turns OK and the session start is logged; on failure handleIfErr
      // sets the error state and shows errInitFailed.
      if (rslt.isOK())
      {
        setAppStat(AppStat.OK);
        addLog(BTools.getNowISODate() + " " + m_QNphrase.msgSesStart);
      }
      handleIfErr(rslt, m_QNphrase.errInitFailed);
      doResize();
      return rslt;
    }
    /// <summary>
    /// Issue an error message in a box.
    /// </summary>
    /// <param name="msg">Message to issue.</param>
    void issueErr(string msg)
    {
      MessageBox.Show(
        msg,
        m_QNphrase.lblErr,
        MessageBoxButtons.OK, MessageBoxIcon.Error
        );
    }
    /// <summary>
    /// Sets GUI to busy or ok, depending on p_AppStat.
    /// Uses internal color definitions.
    /// </summary>
    /// <param name="p_Stat">Defines in which stat the application is.</param>
    void setAppStat(AppStat p_Stat)
    {
      // Colors come from presets and captions from the phrase set; a value not listed changes
      // nothing but the repaint.
      switch (p_Stat)
      {
        case AppStat.OK:
          txtStat.BackColor = m_Presets.m_ClrStatOK;
          txtStat.ForeColor = Color.White;
          txtStat.Text = m_QNphrase.lblOK;
          break;
        case AppStat.Proc:
          txtStat.BackColor = m_Presets.m_ClrStatProc;
          txtStat.ForeColor = Color.Black;
          txtStat.Text = m_QNphrase.lblProcng;
          break;
        case AppStat.Error:
          txtStat.BackColor = m_Presets.m_ClrStatErr;
          txtStat.ForeColor = Color.White;
          txtStat.Text = m_QNphrase.lblErr;
          break;
      }
      // Refresh repaints at once, so the status shows even while a long export holds the UI
      // thread.
      Refresh();
    }
    void setAppStatOK(bool p_IsOK)
    {
      if (p_IsOK)
        setAppStat(AppStat.OK);
      else
        setAppStat(AppStat.Error);
    }
    private void setClrs()
    {
      // Every button gets the same preset background and text color, and the two text areas share
      // the text background.
      BackColor = m_Presets.m_ClrPnlBck;
      ForeColor = m_Presets.m_ClrPnlFor;
      butActCR.BackColor = m_Presets.m_ClrButBck;
      butActCR.ForeColor = m_Presets.m_ClrPnlFor;
      butActIss.BackColor = m_Presets.m_ClrButBck;
      butActIss.ForeColor = m_Presets.m_ClrPnlFor;
      butActTRs.BackColor = m_Presets.m_ClrButBck;
      butActTRs.ForeColor = m_Presets.m_ClrPnlFor;
      butFixs.BackColor = m_Presets.m_ClrButBck;
      butFixs.ForeColor = m_Presets.m_ClrPnlFor;
      butCmpgn.BackColor = m_Presets.m_ClrButBck;
      butCmpgn.ForeColor = m_Presets.m_ClrPnlFor;
      butCR.BackColor = m_Presets.m_ClrButBck;
      butCR.ForeColor = m_Presets.m_ClrPnlFor;
      butIss.BackColor = m_Presets.m_ClrButBck;
      butIss.ForeColor = m_Presets.m_ClrPnlFor;
      butTRs.BackColor = m_Presets.m_ClrButBck;
      butTRs.ForeColor = m_Presets.m_ClrPnlFor;
      comboLog.BackColor = m_Presets.m_ClrTxtBck;
      txtMonitor.BackColor = m_Presets.m_ClrTxtBck;
    }
    /// <summary>
    /// Opens a file dialog to define a file name and location for output files from QNStatTools
    /// </summary>
    /// <param name="p_FileName">The file name for the first output file.</param>
    SetList selectOutFile(string p_FileName, ref string p_DateTime)
    {
      // Returns an empty SetList when the user cancels; callers check isOK before exporting.
      SetList ret = new SetList();
      int t_LastPos;
      SaveFileDialog t_Dialog = new SaveFileDialog();
      t_Dialog.Title = m_Presets.m_QNphrase.lblGenStat;
      // With DefaultExt "txt", a name typed without an extension gets ".txt" added, so the split
      // below finds the extension.
      t_Dialog.DefaultExt = "txt";
      t_Dialog.Filter = "TXT (*.txt)|*.txt";
      t_Dialog.FilterIndex = 1;
      t_Dialog.FileName = m_QNTools.clearFileName(p_FileName + "-Stats-" + p_DateTime.Replace(":", ""));
      t_Dialog.InitialDirectory = m_Presets.m_StatsPth;
      t_Dialog.RestoreDirectory = true;
      DialogResult t_Rslt = t_Dialog.ShowDialog();
      if (t_Rslt == DialogResult.OK)
      {
        // The last four characters are taken as the extension: "X-Stats-T.txt" gives base
        // "X-Stats-T" and extension ".txt", matching the spec that getOutFile builds.
        t_LastPos = t_Dialog.FileName.Length;
        ret.Add(t_Dialog.FileName.Substring(0, t_LastPos - 4));
        ret.Add(t_Dialog.FileName.Substring(t_LastPos - 4, 4));
      }
      else
        setAppStat(AppStat.OK);
      t_Dialog.Dispose();
      return ret;
    }
    private void setLabels()
    {
      // The designer captions are replaced with texts from the phrase set.
      Text = m_QNphrase.lblQANav + " " + m_QNphrase.lblStatGen;
      butFixs.Text = m_QNphrase.blblFixs;
      butCmpgn.Text = m_QNphrase.blblCmpgn;
      butCR.Text = m_QNphrase.blblCR;
      butActCR.Text = m_QNphrase.blblActCR;
      butIss.Text = m_QNphrase.blblIssues;
      butActIss.Text = m_QNphrase.blblActIssues;
      butTRs.Text = m_QNphrase.blblTRs;
      butActTRs.Text = m_QNphrase.blblActTRs;
      chkWTimeSpan.Text = m_QNphrase.lblWithTimeSpan;
      lblEndDate.Text = m_QNphrase.lblEndDate;
      lblStrtDate.Text = m_QNphrase.lblStrtDate;
      menuAbout.Text = m_QNphrase.mlblAbout;
      menuDocu.Text = m_QNphrase.mlblDocu;
      menuHelp.Text = m_QNphrase.mlblHelp;
    }
    #endregion
    #region Event subroutines

    #region Button subroutines


    /// <summary>
    /// Evaluate user input and call stats for the user defined campaign.
    /// Also provide user with a dialog to select a campaign if value of input is not sufficient.
    /// </summary>
    /// <param name="sender">The object thet created the event.</param>
    /// <param name="e">Eventargums.</param>
    private void butCmpgn_Click(object sender, System.EventArgs e)
    {
      // Flow: pick a campaign, pick an output file, then export; cancelling either dialog ends the
      // handler.
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        DataLst t_DataLst;
        DatLstEntry t_Entry;
        int t_Count;
        string t_DateTime = BTools.getNowISODateTime();

        setAppStat(AppStat.Proc);
        SetList t_SetList;

        frmCmpSel t_CmpSel = new frmCmpSel(m_xDB, true, m_Presets,
          m_Presets.m_CmpgnStatLst, m_CmpSelPresets);
        DialogResult t_Rslt = t_CmpSel.ShowDialog();

        // On cancel the status returns to OK and nothing is exported.
        if (DialogResult.Cancel == t_Rslt)
        {
          setAppStat(AppStat.OK);
          return;
        }

        t_DataLst = t_CmpSel.m_RsltLst;
        t_Count = t_DataLst.Count;
        // An OK with no selection also ends quietly with the status at OK.
        if (t_Count < 1)
        {
          t_CmpSel.Dispose();
          setAppStat(AppStat.OK);
          return;
        }
        // Only the first selected entry is used: its label names the file and the log entry, and
        // its val is passed as the campaign ID.
        t_Entry = t_DataLst[0];
        t_CmpSel.Dispose();

        t_SetList = selectOutFile(t_Entry.label, ref t_DateTime);
        if (t_SetList.isOK())
          getStat4Cmpgn(t_Entry.label, t_Entry.val, t_SetList, t_DateTime);

      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }
    private void butCmpgn_MouseEnter(object sender, System.EventArgs e)
    {
      // The highlight color is set on entry and the normal background restored on leave; each
      // button has such a pair.
      butCmpgn.BackColor = m_Presets.m_ClrButHigh;
    }
    private void butCmpgn_MouseLeave(object sender, System.EventArgs e)
    {
      butCmpgn.BackColor = m_Presets.m_ClrButBck;
    }
    private void butTRs_MouseEnter(object sender, System.EventArgs e)
    {
      butTRs.BackColor = m_Presets.m_ClrButHigh;
    }
    private void butTRs_MouseLeave(object sender, System.EventArgs e)
    {
      butTRs.BackColor = m_Presets.m_ClrButBck;
    }
    private void frmStat_Resize(object sender, EventArgs e)
    {
      doResize();
    }
    #endregion

    private void butTRs_Click(object sender, EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        // The monitor is cleared first, so the time-span line from getTSSDat and getTSEDat opens
        // the new report.
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;


        // The start must be read before the end, because each appends its part of one monitor
        // line.
        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        SetList t_SetList = selectOutFile("TR", ref t_DateTime);
        if (t_SetList.isOK())
          getStat4TRs(t_SetList, t_DateTime, true, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void menuDocu_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        // The manual is opened through QNTools; any failure goes to handleExcp.
        m_QNTools.openFile("QNManual.html");
        setAppStat(AppStat.OK);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void menuAbout_Click(object sender, System.EventArgs e)
    {
      setAppStat(AppStat.Proc);
      // The dialog title fills the tool name into the msgAbout pattern.
      string t_DlgTitle = string.Format(m_QNphrase.msgAbout, m_QNphrase.lblStatGen);
      string t_DlgText = this.m_QNTools.getAboutInfoBlock();
      MessageBox.Show(t_DlgText, t_DlgTitle, MessageBoxButtons.OK);
      setAppStat(AppStat.OK);
    }

    private void butFixs_Click(object sender, EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;

        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        // Fix exports have no "all" flag; the same start and end strings go to genStat4Fix.
        SetList t_SetList = selectOutFile("Fix", ref t_DateTime);
        if (t_SetList.isOK())
          getStat4Fix(t_SetList, t_DateTime, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void butFixs_MouseEnter(object sender, System.EventArgs e)
    {
      butFixs.BackColor = m_Presets.m_ClrButHigh;
    }

    private void butFixs_MouseLeave(object sender, System.EventArgs e)
    {
      butFixs.BackColor = m_Presets.m_ClrButBck;
    }

    private void butActTRs_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;

        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        // The "ActTR" prefix keeps these files apart from the full TR export.
        SetList t_SetList = selectOutFile("ActTR", ref t_DateTime);
        if (t_SetList.isOK())
          getStat4TRs(t_SetList, t_DateTime, false, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void butActTRs_MouseEnter(object sender, System.EventArgs e)
    {
      butActTRs.BackColor = m_Presets.m_ClrButHigh;
    }

    private void butActTRs_MouseLeave(object sender, System.EventArgs e)
    {
      butActTRs.BackColor = m_Presets.m_ClrButBck;
    }

    private void butIss_MouseEnter(object sender, System.EventArgs e)
    {
      butIss.BackColor = m_Presets.m_ClrButHigh;
    }

    private void butIss_MouseLeave(object sender, System.EventArgs e)
    {
      butIss.BackColor = m_Presets.m_ClrButBck;
    }

    private void butIss_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;

        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        SetList t_SetList = selectOutFile("Iss", ref t_DateTime);
        // true exports all issues; butActIss_Click uses the same generator with false and the
        // "ActIss" prefix.
        if (t_SetList.isOK())
          getStat4Iss(t_SetList, t_DateTime, true, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void butActIss_MouseEnter(object sender, System.EventArgs e)
    {
      butActIss.BackColor = m_Presets.m_ClrButHigh;
    }

    private void butActIss_MouseLeave(object sender, System.EventArgs e)
    {
      butActIss.BackColor = m_Presets.m_ClrButBck;
    }

    private void butActIss_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;

        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        SetList t_SetList = selectOutFile("ActIss", ref t_DateTime);
        if (t_SetList.isOK())
          getStat4Iss(t_SetList, t_DateTime, false, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void frmStat_VisibleChanged(object sender, System.EventArgs e)
    {
      this.doResize();
    }

    private void butCR_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;


        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        SetList t_SetList = selectOutFile("CR", ref t_DateTime);
        // true exports all CRs; butActCR_Click passes false with the "ActCR" prefix.
        if (t_SetList.isOK())
          getStat4CRs(t_SetList, t_DateTime, true, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void butActCR_Click(object sender, System.EventArgs e)
    {
      try
      {
        setAppStat(AppStat.Proc);
        txtMonitor.Text = "";
        string t_DateTime = BTools.getNowISODateTime();
        string t_StartDat;
        string t_EndDat;

        t_StartDat = getTSSDat();
        t_EndDat = getTSEDat();

        setAppStat(AppStat.Proc);
        SetList t_SetList = selectOutFile("ActCR", ref t_DateTime);
        if (t_SetList.isOK())
          getStat4CRs(t_SetList, t_DateTime, false, t_StartDat, t_EndDat);
      }
      catch (Exception e2)
      {
        handleExcp(e2);
      }
    }

    private void butCR_MouseEnter(object sender, System.EventArgs e)
    {
      butCR.BackColor = m_Presets.m_ClrButHigh;
    }


    private void butCR_MouseLeave(object sender, System.EventArgs e)
    {
      butCR.BackColor = m_Presets.m_ClrButBck;
    }

    private void butActCR_MouseEnter(object sender, System.EventArgs e)
    {
      butActCR.BackColor = m_Presets.m_ClrButHigh;
    }

    private void butActCR_MouseLeave(object sender, System.EventArgs e)
    {
      butActCR.BackColor = m_Presets.m_ClrButBck;
    }

    private void chkWTimeSpan_CheckStateChanged(object sender, System.EventArgs e)
    {
      // The pickers are enabled only while the box is checked; getTSSDat and getTSEDat test the
      // box itself, not whether the pickers are enabled.
      if (chkWTimeSpan.Checked)
      {
        this.dtpEnd.Enabled = true;
        this.dtpStart.Enabled = true;
      }
      else
      {
        this.dtpEnd.Enabled = false;
        this.dtpStart.Enabled = false;
      }
    }
    #endregion
  }
}
