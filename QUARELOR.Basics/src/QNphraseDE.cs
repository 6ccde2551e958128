/*
 * QNphraseDE fills the German locale's phrase table. The constructor only passes p_Loc up to
 * QNphrase, and the overridden init() then writes a German string into each inherited field it
 * names. Assignments run top to bottom, so a field assigned twice ends with its last text. The
 * fields fall into five prefix groups: blbl and mlbl texts carry access-key ampersands, err texts
 * hold error messages, lbl texts hold captions, and msg texts hold status and confirmation
 * messages. Several err and msg texts are composite format templates.
 */
using System;
using System.Windows.Forms;
using RG.Basics;

namespace QUARELOR.Basics
{
    /// <summary>
    /// Summary description for QNphraseDE.
    /// 
    /// Diese Klasse beinhaltet Labels für Phrasen und Mitteilungen in Deutsch.
    /// </summary>
    public class QNphraseDE : QNphrase
    {
        #region Constructors
        /// <summary>
        /// Only hands p_Loc on to the QNphrase constructor; this class adds no state of its own.
        /// </summary>
        public QNphraseDE( ref string p_Loc )
            : base( ref p_Loc )
        {
        }
        #endregion

        #region init
        /// <summary>
        /// Overwrites the inherited phrase fields with German texts. A field not set here keeps
        /// whatever text it held before, so every entry needed in German must appear in this
        /// method.
        /// </summary>
        public override void init()
        {
            // An ampersand marks the following letter as the keyboard access key of the button or
            // menu item and is not displayed.
            blblActCR = "Aktive CR";
            blblActTRs = "&Aktive TM";
            blblActIssues = "&Aktive Issues";
            blblCancel = "&Abbruch";
            blblClose = "&Schliessen";
            blblCmpgn = "&Kampagne";
            blblCont = "&Fortfahren";
            // The ampersand need not lead the text. Here it sits before R, so the caption shows as
            // "CR" with R as the access key.
            blblCR = "C&R";
            blblErr = "&Fehler";
            blblExpCmpg = "&Kampagne exportieren";
            blblFix = "&Fix";
            blblFixs = "&Fixe";
            blblImpDat = "&Daten importieren";
            blblIssues = "&Issues";
            blblNext = "&Weiter";
            blblOK = "&OK";
            blblQ4Tst = "&Bereit für Test";
            blblTRs = "&Techn. Meldungen";
            blblRefresh = "&Neu laden";
            blblSave = "&Sichern";
            // A doubled ampersand shows as one literal "&" and marks no access key. A single one
            // here would underline the next character instead.
            blblSaveNew = "&Sichern && Neu";
            // Several entries in this group also use "&A", so more than one control can offer the
            // same access letter. Whether two of them collide depends on which controls share a
            // form.
            blblSelect = "&Auswählen";
            blblStart = "&Start";
            blblStop = "&Stop";

            // Entries containing {0} or {1} are composite format templates. Callers pass the
            // values in index order, so a translation must keep every placeholder and its number.
            errCmpgnLoadFailed = "Laden des Kampagnen-Dokument ist fehlgeschlagen.";
            errCmpgnExpFailed = "Das Exportieren der Kampagne ist fehlgeschlagen.";
            // The first entry here with a placeholder. Given the argument "report.xml", this
            // becomes "Erstellen von 'report.xml' schlug fehl."
            errCrtngFailed = "Erstellen von '{0}' schlug fehl.";
            errDBconn = "Es konnte keine Verbindung zur Datenbank hergestellt werden.";
            errDBnameNotF = "DB Name nicht gefunden.";
            errDelFailed = "Löschen von '{0}' ist fehlgeschlagen.";
            errExpFailed = "Der Export ist fehlgeschlagen.";
            errImpFailed = "Der Import ist fehlgeschlagen.";
            errInitFailed = "Die Initialisierung ist fehlgeschlagen.";
            errInvXML = "Ungültiges XML.";
            errLoadFailed = "Laden ist fehlgeschlagen.";
            errLoadOfFailed = "Laden von '{0}' ist fehlgeschlagen.";
            // A template that quotes the rejected input. The text "abc" yields "'abc' ist kein
            // numerischer Wert."
            errNoNumVal = "'{0}' ist kein numerischer Wert.";
            errNotSel = "Es wurde keine Auswahl getroffen.";
            errNoValsFoundAt = "Es wurde keine Wert in '{0}' gefunden.";
            errNoValSpec = "Es wurde kein Wert für '{0}' spezifiziert.";
            errPresetFrm = "Die Vorbelegung der Form ist gescheitert.";
            errPrintFailed = "Drucken ist fehlgeschlagen.";
            errPthNotF = "Der Pfad '{0}' konnte nicht gefunden werden.";
            // This entry extends errPthNotF with a second failure case but keeps the same single
            // {0}. Both texts take the same path argument.
            errPthNotFOrNotUn = "Der Pfad '{0}' konnte nicht gefunden werden oder ist nicht eindeutig.";
            errStatGenFailed = "Die Generierung der Statistik schlug fehl.";
            errTCExSaveFailed = "Das Sichern der Testfallausführung schlug fehl.";
            errTCLoadFailed = "Laden des Testfalls ist fehlgeschlagen.";
            errTCSaveFailed = "Das Sichern des Testfalls schlug fehl.";
            errTCSLoadFailed = "Laden der Testfallgruppe ist fehlgeschlagen.";
            errTCSSaveFailed = "Das Sichern des Testfallgruppe schlug fehl.";
            errUID = "Ermittlung einer UID ist fehlgeschlagen.";
            errUIDclient = "Instantiierung des UID client ist fehlgeschlagen.";

            // Plain caption texts begin here, and none of them contain an ampersand, so they add
            // no access key.
            lblAddFiles = "Zusätzliche Dateien";
            lblaQANProd = "Ein Velora Labs Produkt";
            lblAppl = "Anwendung";
            lblAssgnd = "Zugeordnet";
            lblAuthor = "Autor";
            lblAddInf = "Zusätzliche Info";
            lblCampaign = "Kampagne";
            // Some captions keep English wording, but they are still assigned here. After init()
            // the German locale therefore holds exactly this text, whatever the field held before.
            lblCmpgnMgr = "Campaign Manager";
            lblCollabMgr = "Collaboration Manager";
            lblComment = "Kommentar";
            lblDate = "Datum";
            lblDeleting = "Löschen";
            lblDesc = "Beschreibung";
            lblDuration = "Dauer";
            lblEditInfo = "Info";
            lblElapTime = "Ausführungszeit";
            lblEndDate = "End Datum";
            lblErr = "Fehler";
            lblException = "Exception";
            lblExCode = "Ausführung";
            lblExectd = "Ausgeführt";
            // lblExpDur and lblDuration hold the same word in separate fields. Editing one changes
            // only the places that read that field.
            lblExpDur = "Dauer";
            lblExpRslt = "Resultat";
            lblExTimeRemFore = "Verbleibende Ausführungszeit (Hochrechnung)";
            lblFailTCs = "Gescheiterte TF";
            lblFctn = "Funktion";
            lblFile = "Datei";
            lblFiles = "Dateien";
            lblFinish = "Beenden";
            lblFix = "Fix";
            lblFixDesc = "Fix Beschreibung";
            lblFixed = "Behoben";
            lblFixLst = "Fix Liste";
            lblFixMgr = "Fix Manager";
            lblFixProcg = "Fix Bearbeitung";
            lblGenStat = "Erzeugung der Statistik";
            lblInclExd = "Ausgeführte einschliessen";
            lblInfo = "Information";
            lblInterRel = "Abhängigkeiten";
            lblLoc = "Lokation";
            lblLogEntry = "Log Eintrag";
            lblNotEx = "Nicht ausgeführt";
            lblNotice = "Hinweis";
            lblOK = "OK";
            lblOpened = "Eröffnet";
            lblOpenTC = "Testfall öffnen";
            lblOwner = "Eigner";
            lblPath = "Pfad";
            lblQAN = "Velora Labs";
            lblQANURL = "www.velora-labs.example";
            lblPrecTC = "Vorangehende Testfälle";
            lblPrio = "Priorität";
            lblProbDesc = "Problembeschreibung";
            lblTR = "Technische Meldung";
            // lblTR10 repeats lblTR's text in a separate field. A change to one leaves the other
            // as it is.
            lblTR10 = "Technische Meldung";
            lblProc = "Prozess";
            lblProcng = "In Arbeit...";
            lblQANav = "Velora Labs";
            lblRelease = "Release";
            lblReleaseShpd = "Geliefertes Release";
            lblRemExDur = "Verbleibende Ausführungsdauer";
            lblReqs = "Anforderungen";
            lblReqSel = "Anforderungsauswahl";
            lblReqSrc = "Anforderungsquelle";
            // The space after the hyphen gives the label a break point where it can wrap onto a
            // second line.
            lblReqSrc12 = "Anforderungs- quelle";
            lblReqSrcDial = "Anforderungsquelle";
            lblResFiles = "Ergebnisdateien";
            lblRslt = "Ergebnis";
            lblSaveFile = "Datei sichern";
            lblSaveTC = "Testfall sichern";
            lblSection = "Sektion";
            lblSelCmpgn = "Kampagne wählen";
            lblSelCTC = "Kampagnen Testfall wählen";
            lblSelFilt = "Auswahl Filter";
            lblSelFixDoc = "Fix Dokument wählen";
            lblSeltdReqs = "Ausgewählte Anforderungen";
            lblSelPR = "Technischen Bericht auswählen";
            lblSelTC = "Testfall auswählen";
            lblSelTCEx = "Testfallausführung wählen";
            lblSelTCSet = "Testfallgruppe wählen";
            lblSelTSz = "Testszenario wählen";
            lblShiped = "Geliefert";
            lblStatGen = "Statistics Generator";
            lblStatistics = "Statistiken";
            lblStatus = "Status";
            lblStrtDate = "Start Datum";
            lblSys = "System";
            lblTCAttr = "Testfall Attribute";
            lblTCEditor = "Test Case Editor";
            lblTCExec = "Testfall Ausführung";
            lblTCExer = "Test Case Executor";
            lblTCLst = "TF Liste";
            lblTC = "Testfall";
            lblTCsAssgn = "Zugeordnete TF";
            lblTCSet = "Test Case Set";
            lblTCSetComp = "Test Case Set Editor";
            lblTCsNotAssgn = "Nicht zugeordnete TF";
            lblTCType = "TF Typ";
            lblTCVer = "Version";
            lblTester = "Tester";
            lblTestReq = "Testanforderungen";
            lblTime = "Zeit";
            lblTitle = "Titel";
            lblTotDur = "Dauer Gesamt";
            lblTotEx = "Ausgeführt";
            lblTotExTime = "Summe Ausführungszeit";
            lblTotTCs = "Testfälle";
            lblTrgtRelease = "Ziel Release";
            lblTstProc = "Testprozedur";
            lblTstSys = "Testsystem";
            lblTSysConfig = "Testsystemkonfiguration";
            // This is the wrapping variant of lblTSysConfig and uses the same hyphen-and-space
            // break as lblReqSrc12. The two fields should stay matched in wording.
            lblTSysConfig12 = "Testsystem- konfiguration";
            lblWarning = "Achtung";
            lblWithTimeSpan = "Zeitspanne";
            // A short form meant for narrow places. The full term is in lblTotExTime and
            // lblElapTime.
            lblXTime = "A-Zeit";


            // This later assignment replaces the earlier lblInclExd text, so this wording is the
            // one in effect. Moving it above the first assignment would change which text wins.
            lblInclExd = "Incl. schon ausgeführt";

            // Menu texts begin here. Like the button texts, a single ampersand picks the access
            // letter, and that letter can sit mid-word.
            mlblAbout = "&Über";
            mlblAdd = "&Hinzufügen";
            // The ampersand sits before the h of "hinzufügen", so h becomes the access key rather
            // than the D of "Datei".
            mlblAddSrc = "Datei &hinzufügen";
            mlblAddTC = "&TF hinzufügen";
            mlblAddTCSet = "&TF Gruppe hinzufügen";
            mlblAssgn = "&Zuordnen";
            mlblCancel = "&Abbrechen";
            mlblClear = "&Zurücksetzen";
            mlblClearAssgn = "&Freigeben";
            mlblDel = "&Löschen";
            mlblDispEntry = "&Eintrag anzeigen";
            mlblDLoad = "&Herunterladen";
            mlblDocu = "Dokumentation";
            mlblEdit = "Bearbeiten";
            mlblEditTC = "TF &bearbeiten";
            mlblExeTC = "TF &ausführen";
            mlblExit = "&Ende";
            // This entry marks x as the access key and shows as "Exportieren".
            mlblExp = "E&xportieren";
            mlblFile = "&Datei";
            mlblHelp = "&Hilfe";
            mlblImp = "&Importieren";
            // This menu text has no ampersand, so the item has no access key. The same applies to
            // mlblDocu, mlblEdit and mlblViewPR.
            mlblName2Clip = "Name ins Clipboard";
            mlblNew = "&Neu";
            mlblOpen = "&Öffnen";
            mlblPrint = "&Drucken";
            mlblRefLst = "&Liste aktualisieren";
            mlblRelTC = "&TF neu laden";
            mlblRemove = "&Entfernen";
            mlblSave = "&Sichern";
            mlblSaveAsNew = "Sichern &als neu";
            // This entry combines both ampersand rules. "&&" shows as a literal "&", and "&n"
            // makes n the access key, so the menu reads "Sichern & neu" with n underlined.
            mlblSaveNNew = "Sichern && &neu";
            mlblSel = "&Auswählen";
            mlblSelCmpgn = "&Kampagne auswählen";
            mlblShowVSS = "In &VSS zeigen";
            mlblView = "&Anzeigen";
            // The access key is f, in the middle of "Ausführung".
            mlblViewExec = "Aus&führung anzeigen";
            mlblViewPR = "Technischen Bericht anzeigen";
            mlblUID2Clip = "&UID ins Clipboard";

            // Message templates begin here. In this one the value leads the text, so the argument
            // "Editor" gives "Editor Info".
            msgAbout = "{0} Info";
            msgCmpgnMrgd = "Das Kampagnen-Dokument wurde zusammengeführt.";
            msgCmpgnExpd = "Kampagne '{0}' wurde exportiert.";
            // Some msg entries are headings without placeholders, such as this one, msgFxs,
            // msgIsss and msgTRs. These are used as plain text.
            msgCRs = "Change Requests";
            msgDeleted = "'{0}' wurde gelöscht.";
            msgDocImpd = "Das Dokument wurde importiert.";
            msgDocImpdFrom = "Die Dokumente in '{0}' wurden importiert.";
            msgDone = "Fertig.";
            msgExpng = "Exportiere '{0}'.";
            msgExpngCmpgn = "Exportiere Kampagne '{0}'.";
            msgExpngNDoc = "{0} Dokumente werden exportiert.";
            msgExpngTo = "Es wird nach '{0}' exportiert.";

            // A heading text like msgCRs. It takes no argument.
            msgFxs = "Fix Dokumente";

            msgImpFrom = "Es wird von '{0}' importiert.";
            msgImping = "Importiere '{0}'.";
            msgIsss = "Issue DoKumente";
            // The sentence uses {1} before {0}. Arguments are matched by index, not by position,
            // so rewording must keep each number tied to its value.
            msgInstAsgnToBy = "Die Instanz wurde von {1} {0} zugeordnet.";
            // With the argument "Kampagne1", this yields "'Kampagne1' erfolgreich geladen."
            msgLoaded = "'{0}' erfolgreich geladen.";
            msgMakSureDTD = "Stellen sie sicher, dass die benötigten DTDs sich dort befinden.";
            msgNoID4PR = "Es wurde keine ID für den technischen Bericht mitgegeben.";
            msgNotImpdLock = "Aufgrund der Sperre  nicht importiert.";
            msgTRs = "Technische Meldungen";
            msgProcCanceled = "Der Vorgang wurde abgebrochen.";
            // This template takes two arguments in order: {0} is the saved item and {1} is the
            // target. For ("a", "b") it yields "'a' gesichert in 'b'."
            msgSavedTo = "'{0}' gesichert in '{1}'.";
            msgSaved = "'{0}' wurde erfolgreich gesichert.";
            // This entry differs from msgSaved only in wording, and both take the saved item's
            // name as {0}.
            msgSavedNew = "'{0}' wurde erfolgreich als neu gesichert.";
            msgSelPath4Exp = "Bitte wählen sie den Pfad für den Export.";
            msgSelSrcPath = "Bitte wählen sie den Pfad der Quellen.";
            msgSesStart = "Sitzung gestartet.";
            msgStatsGen = "Statistisken für {0} generiert.";
            // Same ordering as above. {0} is the status value shown in quotes, and {1} is the
            // other argument.
            msgStatChgToBy = "Der Status wurde von {1} auf '{0}' gesetzt.";
            // A confirmation question rather than a report. The argument is the name of the item
            // about to be deleted.
            msgSure2dDel = "Sind sie sicher, das sie '{0}' löschen wollen?";
            // Unlike msgSavedTo, this entry takes only the destination as {0}. For "b" it yields
            // "Sichern in 'b'."
            msgWrtTo = "Sichern in '{0}'.";
        }
        #endregion
    }
}
