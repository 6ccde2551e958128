/*
 * Supplies every user-facing string of the application as public string fields of one phrase
 * store: button and menu captions, label texts, error texts and message templates. A new instance
 * holds only its locale identifier, and every phrase field stays null until init() assigns it, so
 * init() must run before any phrase is read. getLocalPhrases() is the usual entry point: it checks
 * the current region, constructs either QNphraseDE or QNphrase with a matching locale string,
 * calls the virtual init() on that instance, and returns the filled store. Templates containing
 * {0} or {1} are returned unformatted; the caller supplies the arguments.
 */
namespace QUARELOR.Basics {
  using System;

  /// <summary>
  /// Purpose: Holds all the phrases to be used within the QA Navigation product suite
  /// </summary>
  public class QNphrase {
    /// <summary>
    /// Locale identifier handed to the constructor; getLocalPhrases sets it to "de" or "en".
    /// Nothing in this class reads it after storing it.
    /// </summary>
    public string m_Loc;
    // buttons
    public string blblActCR;
    /// <summary>
    /// Button captions. In Windows Forms an '&amp;' marks the following character as the keyboard
    /// access key and '&amp;&amp;' shows one literal ampersand, so the values init assigns keep
    /// those markers.
    /// </summary>
    public string blblActTRs;
    public string blblActIssues;
    public string blblCancel;
    public string blblClose;
    public string blblCmpgn;
    public string blblCont;
    public string blblCR;
    public string blblErr;
    public string blblExpCmpg;
    public string blblFix;
    public string blblFixs;
    public string blblImpDat;
    public string blblIssues;
    public string blblNext;
    public string blblOK;
    public string blblTRs;
    public string blblQ4Tst;
    public string blblRefresh;
    public string blblSave;
    public string blblSaveNew;
    public string blblSelect;
    public string blblStart;
    public string blblStop;
    // error messages
    public string errCmpgnLoadFailed;
    /// <summary>
    /// Error texts. Several contain a {0} placeholder the caller must fill; String.Format ignores
    /// surplus arguments, so passing one to a text without a placeholder is harmless.
    /// </summary>
    public string errCmpgnExpFailed;
    public string errCrtngFailed;
    public string errDBconn;
    public string errDBnameNotF;
    public string errDelFailed;
    public string errExpFailed;
    public string errImpFailed;
    public string errInitFailed;
    public string errInvXML;
    public string errLoadFailed;
    public string errLoadOfFailed;
    public string errNoNumVal;
    public string errNotSel;
    public string errNoValsFoundAt;
    public string errNoValSpec;
    public string errPresetFrm;
    public string errPrintFailed;
    public string errPthNotF;
    public string errPthNotFOrNotUn;
    public string errStatGenFailed;
    public string errTCExSaveFailed;
    public string errTCLoadFailed;
    public string errTCSaveFailed;
    public string errTCSLoadFailed;
    public string errTCSSaveFailed;
    public string errUID;
    public string errUIDclient;
    // labels
    public string lblAddFiles;
    /// <summary>
    /// Plain label captions; none of the values init assigns to them carry '&amp;', so they display
    /// exactly as written.
    /// </summary>
    public string lblAddInf;
    public string lblaQANProd;
    public string lblAppl;
    public string lblAssgnd;
    public string lblAuthor;
    public string lblCampaign;
    public string lblCmpgnMgr;
    public string lblCollabMgr;
    public string lblComment;
    public string lblDate;
    public string lblDeleting;
    public string lblDesc;
    public string lblDuration;
    public string lblEditInfo;
    public string lblElapTime;
    public string lblEndDate;
    public string lblErr;
    public string lblException;
    public string lblExCode;
    public string lblExectd;
    public string lblExpDur;
    public string lblExpRslt;
    public string lblExTimeRemFore;
    public string lblFailTCs;
    public string lblFctn;
    public string lblFile;
    public string lblFiles;
    public string lblFinish;
    public string lblFix;
    public string lblFixDesc;
    public string lblFixed;
    public string lblFixLst;
    public string lblFixMgr;
    public string lblFixProcg;
    public string lblGenStat;
    public string lblInclExd;
    public string lblInfo;
    public string lblInterRel;
    public string lblLoc;
    public string lblLogEntry;
    public string lblNotEx;
    public string lblNotice;
    public string lblOK;
    public string lblOpened;
    public string lblOpenTC;
    public string lblOwner;
    public string lblPath;
    public string lblQAN;
    public string lblQANURL;
    public string lblPrecTC;
    public string lblPrio;
    public string lblProbDesc;
    public string lblTR;
    public string lblTR10;
    public string lblProc;
    public string lblProcng;
    public string lblQANav;
    public string lblRelease;
    public string lblReleaseShpd;
    public string lblRemExDur;
    public string lblReqs;
    public string lblReqSel;
    public string lblReqSrc;
    public string lblReqSrc12;
    public string lblReqSrcDial;
    public string lblResFiles;
    public string lblRslt;
    public string lblSaveFile;
    public string lblSaveTC;
    public string lblSection;
    public string lblSelCmpgn;
    public string lblSelCTC;
    public string lblSelFilt;
    public string lblSelFixDoc;
    public string lblSelPR;
    public string lblSelTC;
    public string lblSelTCEx;
    public string lblSelTCSet;
    public string lblSeltdReqs;
    public string lblSelTSz;
    public string lblShiped;
    public string lblStatGen;
    public string lblStrtDate;
    public string lblStatistics;
    public string lblStatus;
    public string lblSys;
    public string lblTC;
    public string lblTCAttr;
    public string lblTCEditor;
    public string lblTCExec;
    public string lblTCExer;
    public string lblTCLst;
    public string lblTCsAssgn;
    public string lblTCSet;
    public string lblTCSetComp;
    public string lblTCsNotAssgn;
    public string lblTCType;
    public string lblTCVer;
    public string lblTester;
    public string lblTestReq;
    public string lblTime;
    public string lblTitle;
    public string lblTotDur;
    public string lblTotEx;
    public string lblTotExTime;
    public string lblTotTCs;
    public string lblTrgtRelease;
    public string lblTstProc;
    public string lblTstSys;
    public string lblTSysConfig;
    public string lblTSysConfig12;
    public string lblWarning;
    public string lblWithTimeSpan;
    public string lblXTime;
    // menu items
    public string mlblAbout;
    /// <summary>
    /// Menu captions, assigned with the same '&amp;' access-key convention as the buttons.
    /// </summary>
    public string mlblAdd;
    public string mlblAddSrc;
    public string mlblAddTC;
    public string mlblAddTCSet;
    public string mlblAssgn;
    public string mlblClear;
    public string mlblClearAssgn;
    public string mlblCancel;
    public string mlblDel;
    public string mlblDispEntry;
    public string mlblDLoad;
    public string mlblDocu;
    public string mlblEdit;
    public string mlblEditTC;
    public string mlblExeTC;
    public string mlblExit;
    public string mlblExp;
    public string mlblFile;
    public string mlblHelp;
    public string mlblImp;
    public string mlblName2Clip;
    public string mlblNew;
    public string mlblOpen;
    public string mlblPrint;
    public string mlblRefLst;
    public string mlblRelTC;
    public string mlblRemove;
    public string mlblSave;
    public string mlblSaveAsNew;
    public string mlblSaveNNew;
    public string mlblSel;
    public string mlblSelCmpgn;
    public string mlblShowVSS;
    public string mlblView;
    public string mlblViewExec;
    public string mlblViewPR;
    public string mlblUID2Clip;
    // messages with variable parts
    public string msgAbout;
    /// <summary>
    /// Message templates whose {0} and {1} mark argument positions. The order of the caller's
    /// arguments must match the template: msgInstAsgnToBy places its first argument after "assigned
    /// to" and its second after "by".
    /// </summary>
    public string msgCmpgnMrgd;
    public string msgCmpgnExpd;
    public string msgCRs;
    public string msgDeleted;
    public string msgDocImpd;
    public string msgDocImpdFrom;
    public string msgDone;
    public string msgExpng;
    public string msgExpngCmpgn;
    public string msgExpngNDoc;
    public string msgExpngTo;
    public string msgFxs;
    public string msgImpFrom;
    public string msgImping;
    public string msgInstAsgnToBy;
    public string msgIsss;
    public string msgLoaded;
    public string msgMakSureDTD;
    public string msgNoID4PR;
    public string msgNotImpdLock;
    public string msgTRs;
    public string msgProcCanceled;
    public string msgSavedTo;
    public string msgSaved;
    public string msgSavedNew;
    public string msgSelPath4Exp;
    public string msgSelSrcPath;
    public string msgSesStart;
    public string msgStatChgToBy;
    public string msgStatsGen;
    public string msgSure2dDel;
    public string msgWrtTo;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="p_Loc">
    /// A <see cref="System.String"/>: The language identifier
    /// </param>
    public QNphrase(ref string p_Loc) {
      // Only the locale is stored. The parameter is passed by ref but never written, so the
      // caller's variable keeps its value, and the caller must pass a variable rather than a
      // literal.
      m_Loc = p_Loc;
    }

    /// <summary>
    /// Translates the English strings into the requested language 
    /// </summary>
    public virtual void init() {
      // buttons
      this.blblActCR = "Activ CR";
      // init assigns a fixed English text to each field, and calling it again restores the same
      // values because every assignment overwrites. Being virtual, it can be overridden by a
      // derived store; an override that neither calls this version nor assigns some field leaves
      // that field null.
      this.blblActTRs = "Activ PR";
      this.blblActIssues = "&Activ Issues";
      this.blblCancel = "&Cancel";
      this.blblClose = "&Close";
      this.blblCmpgn = "&Campaign";
      this.blblCont = "&Continue";
      this.blblCR = "C&R";
      this.blblErr = "&Error";
      this.blblExpCmpg = "&Export Campaign";
      this.blblFix = "&Fix";
      this.blblFixs = "&Fixes";
      this.blblImpDat = "&Import Data";
      this.blblIssues = "&Issues";
      this.blblNext = "&Next";
      this.blblOK = "&OK";
      this.blblQ4Tst = "&Queue for Test"; ;
      this.blblTRs = "&Technical Reports";
      this.blblRefresh = "&Refresh";
      this.blblSave = "&Save";
      // Displays as "Save & New" with S as the access key, because the doubled ampersand renders a
      // single '&'.
      this.blblSaveNew = "&Save && New";
      this.blblSelect = "&Select";
      this.blblStart = "&Start";
      this.blblStop = "&Stop";
      // error messagess
      this.errCmpgnLoadFailed = "Load of the campaign document failed.";
      this.errCmpgnExpFailed = "Exporting the campaign failed.";
      // With the argument "TC1", String.Format(errCrtngFailed, "TC1") yields "Creating 'TC1'
      // failed.".
      this.errCrtngFailed = "Creating '{0}' failed.";
      this.errDBconn = "Failed to connect to DB.";
      this.errDBnameNotF = "DB name not found.";
      this.errDelFailed = "Deleting of '{0}' failed.";
      this.errExpFailed = "The export failed.";
      this.errImpFailed = "The import failed.";
      this.errInitFailed = "The initialization failed.";
      this.errInvXML = "Invalid XML.";
      this.errLoadFailed = "Load failed.";
      this.errLoadOfFailed = "Load of '{0}' failed.";
      this.errNoNumVal = "'{0}' is not a numeric value.";
      this.errNotSel = "There was no selection made.";
      this.errNoValsFoundAt = "No values found at '{0}'.";
      this.errNoValSpec = "No value for '{0}' specified.";
      this.errPresetFrm = "Presetting the form failed.";
      this.errPrintFailed = "Printing failed.";
      this.errPthNotF = "Path '{0}' was not found.";
      this.errPthNotFOrNotUn = "Path '{0}' was not found or is not unique.";
      this.errStatGenFailed = "Statistics generation failed";
      this.errTCExSaveFailed = "Saving the test case execution failed.";
      this.errTCLoadFailed = "Load of the test case failed.";
      this.errTCSaveFailed = "Saving the test case failed.";
      this.errTCSLoadFailed = "Load of the test case set failed.";
      this.errTCSSaveFailed = "Saving the test case set failed.";
      this.errUID = "Failed to retrieve a UID.";
      this.errUIDclient = "Failed to instantiate the UID client.";
      // labels
      this.lblAddFiles = "Additional Files";
      this.lblAddInf = "Additional Info";
      this.lblaQANProd = "A QA Navigation Product";
      this.lblAppl = "Application";
      this.lblAssgnd = "Assigned";
      this.lblAuthor = "Author";
      this.lblCampaign = "Campaign";
      this.lblCmpgnMgr = "Campaign Manager";
      this.lblCollabMgr = "Collaboration Manager";
      this.lblComment = "Comments";
      this.lblDate = "Date";
      this.lblDeleting = "Deleting";
      this.lblDesc = "Description";
      this.lblDuration = "Duration";
      this.lblEditInfo = "Edit Info";
      this.lblElapTime = "Elapsed Time";
      this.lblEndDate = "End Date";
      this.lblErr = "Error";
      this.lblException = "Exception";
      this.lblExCode = "Execution Code";
      this.lblExectd = "Executed";
      this.lblExpDur = "Expected Duration";
      this.lblExpRslt = "Expected Result";
      this.lblExTimeRemFore = "Execution Time Remaining (Forecast)";
      this.lblFailTCs = "Failed TCs";
      this.lblFctn = "Function";
      this.lblFile = "File";
      this.lblFiles = "Files";
      this.lblFinish = "Finish";
      this.lblFix = "Fix";
      this.lblFixDesc = "Fix Description";
      this.lblFixed = "Fixed";
      this.lblFixLst = "Fix List";
      this.lblFixMgr = "Fix Manager";
      this.lblGenStat = "Generation of Statistics";
      this.lblInclExd = "Include Executed";
      this.lblInfo = "Information";
      this.lblInterRel = "Interrelations";
      this.lblLoc = "Location";
      this.lblLogEntry = "Log Entry";
      this.lblNotEx = "Not Executed";
      this.lblNotice = "Notice";
      this.lblOK = "OK";
      this.lblOpened = "Opened";
      this.lblOpenTC = "Open Test Case";
      this.lblOwner = "Owner";
      this.lblPath = "Path";
      this.lblQAN = "QA Navigation";
      this.lblQANURL = "www.product-site.example";
      this.lblPrecTC = "Preceding TCs";
      this.lblPrio = "Priority";
      this.lblProbDesc = "Problem Description";
      this.lblTR = "Technical Report";
      // lblTR10 receives the same English text as lblTR but is a separate field, so a derived init
      // can give the two different wording.
      this.lblTR10 = "Technical Report";
      this.lblProc = "Process";
      this.lblProcng = "Processing...";
      this.lblQANav = "QA Navigator";
      this.lblRelease = "Release";
      this.lblReleaseShpd = "Release Shipped";
      this.lblRemExDur = "Remaining Execution Duration";
      this.lblReqs = "Requirements";
      this.lblReqSel = "Requirement Selection";
      this.lblReqSrc = "Requirement Source";
      // lblReqSrc, lblReqSrc12 and lblReqSrcDial all receive identical English text here; they can
      // differ only through a derived init.
      this.lblReqSrc12 = "Requirement Source";
      this.lblReqSrcDial = "Requirement Source";
      this.lblResFiles = "Result Files";
      this.lblRslt = "Result";
      this.lblSaveFile = "Save File";
      this.lblSaveTC = "Save Test Case";
      this.lblSection = "Section";
      this.lblSelCmpgn = "Selection Campaign";
      this.lblSelCTC = "Selection Campaign Test Case";
      this.lblSelFilt = "Selection Filter";
      this.lblSelFixDoc = "Select Fix Document";
      this.lblSeltdReqs = "Selected Requirements";
      this.lblSelPR = "Select Technical Report";
      this.lblSelTC = "Select Test Case";
      this.lblSelTCEx = "Select Test Case Execution";
      this.lblSelTCSet = "Select Test Case Set";
      this.lblSelTSz = "Select Test Scenario";
      this.lblShiped = "Shipped";
      this.lblStatGen = "Statistics Generator";
      this.lblStrtDate = "Start Date";
      this.lblStatistics = "Statistics";
      this.lblStatus = "Status";
      this.lblSys = "System";
      this.lblTC = "Test Case";
      this.lblTCAttr = "TC Attributes";
      this.lblTCEditor = "TC Editor";
      this.lblTCExec = "TC Execution";
      this.lblTCExer = "TC Executor";
      this.lblTCLst = "TC List";
      this.lblTCsAssgn = "TC Assigned";
      this.lblTCSet = "Test Case Set";
      this.lblTCSetComp = "Test Case Set Compiler";
      this.lblTCsNotAssgn = "TCs not Assigned";
      this.lblTCType = "TC Type";
      this.lblTestReq = "Test Requirements";
      this.lblTCVer = "Version";
      this.lblTester = "Tester";
      this.lblTime = "Time";
      this.lblTitle = "Title";
      this.lblTotDur = "Total Duration";
      this.lblTotEx = "Total Executed";
      this.lblTotExTime = "Total Execution Time";
      this.lblTotTCs = "Total TC";
      this.lblTrgtRelease = "Target Release";
      this.lblTstProc = "Test Procedure";
      this.lblTstSys = "Test System";
      this.lblTSysConfig = "Test System Configuration";
      // Same text as lblTSysConfig, kept in its own field like the other numbered label variants.
      this.lblTSysConfig12 = "Test System Configuration";
      this.lblWarning = "Warning";
      this.lblWithTimeSpan = "Within Timespan";
      this.lblXTime = "X-Time";
      // menu items
      this.mlblAbout = "&About";
      this.mlblAdd = "&Add";
      this.mlblAddSrc = "Add &Source";
      this.mlblAddTC = "&Add TC";
      this.mlblAddTCSet = "Add &TC Set";
      this.mlblAssgn = "A&ssign";
      this.mlblClear = "&Clear";
      this.mlblClearAssgn = "&Clear Assignment"; 
      this.mlblCancel = "&Cancel";
      this.mlblDel = "&Delete";
      this.mlblDispEntry = "&Display Entry";
      this.mlblDLoad = "&Download";
      // mlblDocu and mlblEdit contain no '&' and so define no access key.
      this.mlblDocu = "Documentation";
      this.mlblEdit = "Edit";
      this.mlblEditTC = "Edit &TC";
      this.mlblExeTC = "&Execute TC";
      this.mlblExit = "E&xit";
      this.mlblExp = "Ex&port";
      this.mlblFile = "&File";
      this.mlblHelp = "&Help";
      this.mlblImp = "&Import";
      this.mlblName2Clip = "Name to Clipboard"; 
      this.mlblNew = "&New";
      this.mlblOpen = "&Open";
      this.mlblPrint = "&Print";
      this.mlblRefLst = "&Refresh List";
      this.mlblRelTC = "&Reload TC";
      this.mlblRemove = "&Remove";
      this.mlblSave = "&Save";
      this.mlblSaveAsNew = "Save &as New";
      // Displays as "Save & New" with N as the access key. The button caption blblSaveNew has the
      // same visible text but S as its key.
      this.mlblSaveNNew = "Save && &New"; 
      this.mlblSel = "&Select";
      this.mlblSelCmpgn = "Select &Campaign";
      this.mlblShowVSS = "Show In &VSS"; 
      this.mlblView = "&View";
      this.mlblViewExec = "View E&xecution";
      this.mlblViewPR = "View &Technical Report";
      this.mlblUID2Clip = "&UID to Clipboard";
      // messages with variable parts
      this.msgAbout = "{0} Info";
      // msgCRs, msgFxs, msgIsss and msgTRs sit among the messages but hold fixed headings without
      // any placeholder.
      this.msgCmpgnMrgd = "The campaign document was merged.";
      this.msgCmpgnExpd = "The campaign '{0}' was exported.";
      this.msgCRs = "Change Requests";
      this.msgDeleted = "'{0}' was deleted.";
      this.msgDocImpd = "The document was imported.";
      this.msgDocImpdFrom = "Documents were imported from '{0}'.";
      this.msgDone = "Done.";
      this.msgExpng = "Exporting '{0}'.";
      this.msgExpngCmpgn = "Exporting campaign '{0}'.";
      this.msgExpngNDoc = "Exporting {0} documents.";
      this.msgExpngTo = "Exporting to '{0}'.";
      this.msgFxs = "Fix Documents";
      this.msgImpFrom = "Importing from '{0}'.";
      this.msgImping = "Importing '{0}'.";
      this.msgInstAsgnToBy = "The instance was assigned to {0} by {1}.";
      this.msgIsss = "Issue Documents";
      this.msgLoaded = "Successfully loaded '{0}'.";
      this.msgMakSureDTD = "Be sure to provide the required DTDs.";
      this.msgNoID4PR = "No ID for Technical Report provided.";
      this.msgNotImpdLock = "Not imported due to lock.";
      this.msgTRs = "Technical Reports";
      this.msgProcCanceled = "The process was canceled.";
      // Takes two arguments in order: with "TC1" and "out" the result is "'TC1' saved to 'out'.".
      this.msgSavedTo = "'{0}' saved to '{1}'.";
      this.msgSaved = "Successfully saved '{0}'.";
      this.msgSavedNew = "Successfully saved '{0}' as new.";
      this.msgSelPath4Exp = "Select path for export.";
      this.msgSelSrcPath = "Select path of sources.";
      this.msgSesStart = "Session started.";
      this.msgStatChgToBy = "The status of the instance was set to '{0}' by {1}.";
      this.msgStatsGen = "Statistics for {0} generated.";
      // The name in quotes comes from {0}; with "TC1" the question reads "Are sure you want to
      // delete 'TC1'?".
      this.msgSure2dDel = "Are sure you want to delete '{0}'?";
      this.msgWrtTo = "Writing to '{0}'.";
    }

    /// <summary>
    /// Returns the appropriate phrase store for the current region
    /// </summary>
    /// <returns>
    /// A <see cref="QNphrase"/>: The phrase store
    /// </returns>
    /// <remarks>
    /// The returned store is already initialized
    /// </remarks>
    public static QNphrase getLocalPhrases() {
      // Declared as the base type so either constructed store can be returned through one
      // variable.
      QNphrase rslt;
      // Default locale, kept whenever the region code is anything other than "DE".
      string loc = "en";
      // RegionInfo.CurrentRegion describes the region of the current culture; its Name is the
      // region code, for example "DE" for Germany or "AT" for Austria.
      System.Globalization.RegionInfo rglnInf = System.Globalization.RegionInfo.CurrentRegion;

      // CompareTo returns 0 only for equal strings, so only the exact code "DE" chooses the German
      // store. A culture such as de-AT yields region "AT" and falls through to the English store
      // even though its language is German.
      if (0== rglnInf.Name.CompareTo("DE")) {
        // loc is changed before the constructor call, so the German store records "de" as its
        // locale.
        loc = "de";
        rslt = new QNphraseDE(ref loc);
      } else {
        rslt = new QNphrase(ref loc);
      }
      // init runs after construction on whichever instance was built. Because it is virtual, an
      // override in the constructed type supplies the texts. Without this call the returned store
      // would have every phrase field null.
      rslt.init();

      // Each call builds and fills a new store; nothing is cached, so a change of the current
      // culture between two calls can change which store is returned.
      return rslt;
    }
  } // endClass QNphrase
} // enaNamespace
