using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
//
using System.IO;
using System.Xml;

using QUARELOR.Basics;
using QUARELOR.DataMiner;
using RG.Basics;
using RG.SQL;
using RG.XMLDB;


namespace QUARELOR.CollabMgr
{
	// ########################################################################
	/// <summary>
	/// <para>
	/// Austausch von Kampagnen: exportiert eine ausgewählte Kampagne mit allen
	/// verknüpften Dokumenten als XML-Dateien und importiert XML-Dateien
	/// aus einem Verzeichnis.
	/// </para>
	/// </summary>
	public class frmCollabMgr : System.Windows.Forms.Form
	{
		// - c:cons, f:fields, i:inits, e:events -
		private int m_butExpCmpgDT, m_butImpDatDT, m_comboLogDT, m_txtMsgDH, m_txtMsgDW, m_txtStatDT;
		private System.Windows.Forms.TextBox txtMsg;
		private System.Windows.Forms.ComboBox comboLog;
		private System.Windows.Forms.TextBox txtStat;
		private CmpSelPresets m_CmpSelPresets=null;
		private System.Windows.Forms.Button butExpCmpg;
		private System.Windows.Forms.Button butImpDat;
		private QUARELOR.DataMiner.QNDataMiner m_DataMiner=null;
		private QUARELOR.Basics.QNGUIservice m_GUIservice=null;
		private QUARELOR.Basics.QNphrase m_QNphrase=null;    /// für Fehlermeldungen
		private QUARELOR.Basics.QNpresets m_Presets=null;
		private QUARELOR.Basics.QNTools m_QNTools;    /// bietet diverse Services wie z.B.                                               
			                                             // 'Dialog' für Fehlermeldungen
		private static QUARELOR.Basics.SimpleLog m_Logger=null;
		private string m_ApplPth;
		private RGSQL2 m_DB = null;
		private XMLDB m_xDB = null;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Der Erzeuger der Anwendung. 
		/// Initialisiert auch die Anwendung.
		/// </summary>
		public frmCollabMgr()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// The logger has to exist before init runs, because init and every error path
				// write to it.
				m_Logger     = new QUARELOR.Basics.SimpleLog("CollabMgr");
				init();
			}
			catch (Exception e)
			{
				// If init fails before the GUI service or phrases are built, handleExcp falls into
				// its own catch and shows the fixed early-error box.
				handleExcp(e);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//Cleanup
			//Note that all cleanup is performed in here... 
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The database connection is closed only when the form is disposed explicitly.
				if (m_DB != null)
				{
					m_DB.close();
				}
				// shutdown db-connection if given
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCollabMgr));
			this.txtMsg = new System.Windows.Forms.TextBox();
			this.comboLog = new System.Windows.Forms.ComboBox();
			this.txtStat = new System.Windows.Forms.TextBox();
			this.butExpCmpg = new System.Windows.Forms.Button();
			this.butImpDat = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMsg
			// 
			this.txtMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMsg.BackColor = System.Drawing.Color.LightSteelBlue;
			this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtMsg.Location = new System.Drawing.Point(5, 5);
			this.txtMsg.Multiline = true;
			this.txtMsg.Name = "txtMsg";
			this.txtMsg.ReadOnly = true;
			this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtMsg.Size = new System.Drawing.Size(773, 277);
			this.txtMsg.TabIndex = 0;
			// 
			// comboLog
			// 
			this.comboLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.comboLog.BackColor = System.Drawing.Color.LightGray;
			this.comboLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.comboLog.ItemHeight = 20;
			this.comboLog.Location = new System.Drawing.Point(139, 337);
			this.comboLog.Name = "comboLog";
			this.comboLog.Size = new System.Drawing.Size(639, 28);
			this.comboLog.TabIndex = 2;
			this.comboLog.TabStop = false;
			// 
			// txtStat
			// 
			this.txtStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtStat.BackColor = System.Drawing.Color.Gold;
			this.txtStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.txtStat.Location = new System.Drawing.Point(5, 337);
			this.txtStat.Name = "txtStat";
			this.txtStat.ReadOnly = true;
			this.txtStat.Size = new System.Drawing.Size(129, 26);
			this.txtStat.TabIndex = 1;
			this.txtStat.TabStop = false;
			this.txtStat.Text = "Status";
			this.txtStat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// butExpCmpg
			// 
			this.butExpCmpg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butExpCmpg.BackColor = System.Drawing.Color.MediumBlue;
			this.butExpCmpg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butExpCmpg.ForeColor = System.Drawing.Color.LightGray;
			this.butExpCmpg.Location = new System.Drawing.Point(5, 295);
			this.butExpCmpg.Name = "butExpCmpg";
			this.butExpCmpg.Size = new System.Drawing.Size(201, 33);
			this.butExpCmpg.TabIndex = 3;
			this.butExpCmpg.Text = "kampagne exportieren";
			this.butExpCmpg.UseVisualStyleBackColor = false;
			this.butExpCmpg.Click += new System.EventHandler(this.butExpCmpg_Click);
			this.butExpCmpg.MouseEnter += new System.EventHandler(this.butExpCmpg_MouseEnter);
			this.butExpCmpg.MouseLeave += new System.EventHandler(this.butExpCmpg_MouseLeave);
			// 
			// butImpDat
			// 
			this.butImpDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butImpDat.BackColor = System.Drawing.Color.MediumBlue;
			this.butImpDat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butImpDat.ForeColor = System.Drawing.Color.LightGray;
			this.butImpDat.Location = new System.Drawing.Point(211, 295);
			this.butImpDat.Name = "butImpDat";
			this.butImpDat.Size = new System.Drawing.Size(202, 33);
			this.butImpDat.TabIndex = 4;
			this.butImpDat.Text = "import data";
			this.butImpDat.UseVisualStyleBackColor = false;
			this.butImpDat.Click += new System.EventHandler(this.butImpDat_Click);
			this.butImpDat.MouseEnter += new System.EventHandler(this.butImpDat_MouseEnter);
			this.butImpDat.MouseLeave += new System.EventHandler(this.butImpDat_MouseLeave);
			// 
			// frmCollabMgr
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.MidnightBlue;
			this.ClientSize = new System.Drawing.Size(788, 374);
			this.Controls.Add(this.butImpDat);
			this.Controls.Add(this.butExpCmpg);
			this.Controls.Add(this.comboLog);
			this.Controls.Add(this.txtStat);
			this.Controls.Add(this.txtMsg);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCollabMgr";
			this.Text = "collab mgr";
			this.Resize += new System.EventHandler(this.frmCollabMgr_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Der Applikationscontainer
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new frmCollabMgr());
		}
		
		/// <summary>
		/// Methode für das Report-Protokoll.
		/// Gleichzeitige Speicherung in die entsprechende Logger-Datei.
		/// </summary>
		/// <param name="p_Res"></param>
		private void addLog(RG.Basics.IRslt p_Res)
		{
			int intItem;
			string Msg = RG.Basics.BTools.getNowISOTime() + " "
				+ p_Res.getRsltLastMsg();

			// The new entry is selected so the closed combo box always shows the latest log line.
			intItem = comboLog.Items.Add(Msg);
			m_Logger.write2Log(ref p_Res);
			comboLog.SelectedIndex = intItem;
		}

		private void addLog(string p_Msg)
		{
			int intItem;
			string msg = RG.Basics.BTools.getNowISOTime()+" "+p_Msg;
			intItem = comboLog.Items.Add(msg);
			m_Logger.write2Log(msg);
			comboLog.SelectedIndex = intItem;
		}

		private void addPRDocs(string p_TCExUID, SetList p_DocLst) {
			int i,imax;
			// The reports of an execution are added first, then the fixes of each report, giving
			// the chain execution, reports, fixes.
			SetList docStl = m_DataMiner.getPR4TCEx(ref p_TCExUID);
			p_DocLst.AddRange(docStl);
			imax = docStl.Count;
			for (i = 0; i<imax; i++) {
				string docUID = docStl[i];
				SetList subL = m_DataMiner.getFix4PR(ref docUID);
				p_DocLst.AddRange(subL);
			} // endfor
		}

		/// <summary>
		/// <para>
		/// Diese Methode induziert die Dialogkomponente zur Erzeugung
		/// des Suchfilters für Kampagnen und gibt dessen Rückgabe
		/// weiter.
		/// </para>
		/// </summary>
		private RsltString cmpgSelDial()
		{
			RsltString rslt = new RsltString();
			try
			{
				int imax;
				QUARELOR.Basics.DatLstEntry dataE;
				//
				QUARELOR.Basics.frmCmpSel dialog =
					new frmCmpSel(m_xDB, true, m_Presets,
					m_Presets.m_CmpgnStatLst, m_CmpSelPresets);
				DialogResult rg = dialog.ShowDialog();
				// Any result other than Cancel is read as a choice, and only the first entry of
				// the result list is used; further selections are ignored.
				if(! (DialogResult.Cancel == rg))
				{
					DataLst resLst = dialog.m_RsltLst;
					//
					imax = resLst.Count;
					if(imax > 0)
					{
						dataE = resLst[0];
						rslt.theString = dataE.val;
					}
				}
				else
				{
					writeLog(m_QNphrase.msgProcCanceled);
				}    // endif
				dialog.Dispose();
			}
			catch(Exception e)
			{
				handleExcp(e);
			}
			return rslt;
		}

		private void enableAppl(bool p_Enable) {
			butExpCmpg.Enabled  = p_Enable;
			butImpDat.Enabled   = p_Enable;
		} 

		/// <summary>
		/// <para>
		/// Es wird eine als vorgelegt selektierte Kampagne mit allen
		/// verknüpften Objekten exportiert.
		/// </para>
		/// </summary>
		private void expCmpg()
		{
			Rslt res = new Rslt(true);
			try
			{
				reset();
				setAppStat(QUARELOR.Basics.AppStat.Proc);
				//
				RsltString respRslt = cmpgSelDial();
				// An empty UID means the dialog was cancelled or returned no hit; checkRslt then
				// stops the export before any folder is asked for.
				if (res.checkRslt(respRslt))
				{
					RsltString rslt;
					XMLDBNode valNode = getDoc(respRslt.theString);
					if (res.checkRslt(valNode))
					{
						this.Refresh();
						RsltString tRes = valNode.getAttrValFromHtml("Title");
						string vUID = tRes.theString;
						writeLog(string.Format(m_QNphrase.msgExpngCmpgn, vUID));

						rslt = selectPth("exp");
						if (res.checkRslt(rslt))
						{
							writeLog(string.Format(m_QNphrase.msgExpngTo, rslt.theString));

							SetList docLst = getDocLst(ref valNode.m_xDoc);
							if (res.checkRslt(docLst))
							{
								// The campaign UID is appended only after all linked documents, so
								// it is exported last.
								docLst.Add(respRslt.theString);
								writeLog(string.Format(m_QNphrase.msgExpngNDoc, docLst.Count));

								res = expLst(rslt.theString, docLst);
								if (res.isOK())
								{
									addLog(string.Format(m_QNphrase.msgCmpgnExpd, vUID));
								} // endif
							} // endif
						} // endif
					} // endif
				} // endif
			}
			catch(Exception e)
			{
				handleExcp(e);
				res.setRsltByExcp(e);
			}
			// This runs after the catch as well, so the status field and buttons are always set
			// back when the export ends.
			handleStat(res, m_QNphrase.errCmpgnExpFailed, true);
		}

		/// <summary>
		/// <para>
		/// Diese Storymethode empfängt die vollständige und korrekte
		/// Reichweite der zu exportierenden Objekte einer Kampagne und
		/// exportiert diese in das vorgelegt Verzeichnis.
		/// Die exportierten Objekte werden katalogisiert.
		/// </para>
		/// </summary>
		private Rslt expLst(string p_ExpPth, SetList p_DocLst) {
			Rslt reslt = new Rslt(true);
			int i, imax;
			RsltString res;
			string fPth, msg;
			// Declared outside the loop so that, after a failure, the error info can name the UID
			// that was being exported.
			string sUID = "";
			//
			imax = p_DocLst.Count;
			for (i = 0; i < imax; i++)
			{
				sUID = p_DocLst[i];
				XMLDBNode valNode = getDoc(sUID);
				if (reslt.checkRslt(valNode))
				{
					res = valNode.getAttrValFromHtml("Title");
					msg = string.Format(m_QNphrase.msgExpng, res.theString);
					msg += " (" + valNode.m_xElem.Name + " " + sUID + ")";
					writeLog(msg);
					//
					fPth = p_ExpPth + @"\" + sUID + ".xml";

					// The lock is requested before the save; its result is put into res and is not
					// checked before the file is written.
					res = valNode.addLock();
					valNode.m_xDoc.Save(fPth);
					//
				}
				else
				{
					// Setting the counter to the limit ends the loop after the first document that
					// fails to load; documents already written stay in the folder. A document
					// missing from the store (empty) fails the export too.
					reslt.setInError(m_QNphrase.errLoadFailed);
					i = imax;    // exit
				} // endif
			} // endfor
			if (reslt.notOK()) {
				reslt.addRsltAddInfo("UID of last attempt: "+sUID);
			} // endif
			//
			txtMsg.Text += m_QNphrase.msgDone+"\r\n";
			//
			handleStat(reslt, m_QNphrase.errExpFailed, true);
			//
			return reslt;
		}

		private XMLDBNode getDoc(string p_UID)
		{
			XMLDBNode valNode = m_xDB.getXMLsubTree(ref p_UID);
			// A failed load is reported here, and the node is still returned so callers can check
			// it and stop.
			if (valNode.notOK()) {
				handleErr(valNode, m_QNphrase.errLoadFailed);
			} // endif
			return valNode;
		}

		/// <summary>
		/// <para>
		/// Diese Methode findet alle eine gegebenen Kampagne direkt
		/// zugeordneten TC-instanzen.
		/// Diesmal aus zuvor als geladen verfügbarem XML-Dokument.
		/// </para>
		/// </summary>
		private SetList getDocLst(ref System.Xml.XmlDocument p_XDoc) {
			SetList docList = new SetList();
			docList.setOK();
			RsltString res;
			RsltXMLNode rElem;
			int i, imax, ii, iimax;
			// Only a document with exactly one TCSList under Cmpgn is walked; with none or
			// several, the list stays empty and just the campaign itself gets exported.
			XmlNodeList nStl = p_XDoc.SelectNodes("/Cmpgn/TCSList");
			if (nStl.Count==1) {
				rElem = (RsltXMLNode)nStl.Item(0);
				XmlNodeList tNstl = rElem.m_xNode.SelectNodes("./CmpgnTCSet");
				imax = tNstl.Count;
				// The order is: each test set reference, then each of its RefCTC test cases, each
				// followed at once by that case's executions and their reports.
				for (ii = 0; ii < imax; ii++) {
					RsltXMLNode tElem = (RsltXMLNode)tNstl.Item(ii);
					res = tElem.getAttrVal("RefUID");
					docList.Add(res.theString);
					XmlNodeList nStl2 = tElem.m_xNode.SelectNodes("./RefCTC");
					iimax = nStl2.Count;
					for (i = 0; i < iimax; i++) {
						rElem = (RsltXMLNode)nStl2.Item(i);
						res = rElem.getAttrVal("RefUID");
						docList.Add(res.theString);
						// Executions are collected per test case node, so they follow the case
						// they belong to in the export order.
						getTCExDocs(rElem, docList);
					} // endfor
				} // endfor
			} // endif
			//
			return docList;
		}

		private void getTCExDocs(RsltXMLNode p_TCnode, SetList p_DocLst) {
			int i, imax;
			RsltString res;
			RsltXMLNode rElem;
			XmlNodeList nStl;
			nStl = p_TCnode.m_xNode.SelectNodes("./RefTCExec");
			imax = nStl.Count;
			for (i = 0; i < imax; i++) {
				rElem = (RsltXMLNode)nStl.Item(i);
				res = rElem.getAttrVal("RefUID");
				p_DocLst.Add(res.theString);
				addPRDocs(res.theString, p_DocLst);
			} // endfor
		}
		
		/// <summary>
		/// Dies ist die allgemeine Methode zur Behandlung von Excp.
		/// Sie informiert den Nutzer und (evtl.) den Admin.
		/// </summary>
		/// <param name="p_Excp">Exception</param>
		private void handleExcp(Exception p_Excp)
		{
			try
			{
				setAppStat(AppStat.Error);
				//
				string msg = 
					"Exception '" + p_Excp.Message + "'";
				addLog(msg);
				//
				m_Logger.write2Log(ref p_Excp);
				//
				m_GUIservice.dispExcp(p_Excp);
			}
			catch
			{
				// here I am lost !! no chance anymore to handle error !!!
				string msg =
					"An exception has occured at a very early stage of the initialization " +
					"of the program. So early that the program is not able to provide you " +
					"any aid. "+
					"Errors at this stage are mostly due to bad configuration. "+
					"If the configuration has been changed recently, switch back to the " +
					"former version, if you can. In other cases please refer to the " +
					"list of known problems in your documentation.";

				// Only MessageBox is used here because the failure may have happened before any
				// application service was created.
				MessageBox.Show(msg,
					"Early Error Occured",
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);                    
			}
		}

		private void handleIfError(RG.Basics.IRslt p_Res, string p_Msg, bool p_EmptyIsOK) {
			// Reports an error unless the result is OK, or is empty while empty results are
			// allowed.
			if (!( 
				! p_Res.notOK() 
				|| (p_Res.isInStat(RG.Basics.RsltStatVal.isEmpty) && p_EmptyIsOK)
				))
			{
				handleErr(p_Res, p_Msg);
			} // endif
		}

		private void handleErr(RG.Basics.IRslt p_Res, string p_Msg) {
			setAppStat(QUARELOR.Basics.AppStat.Error);
			m_Logger.write2Log(ref p_Res);
			addLog(p_Msg);
			//
			issueErr(p_Msg);
		}

		private void handleStat(RG.Basics.IRslt p_Res, string p_Msg, bool p_EmptyIsOK) {
			// An empty result counts as success when p_EmptyIsOK is set, so a cancelled dialog
			// ends in the ready state, not the error state.
			if (
				p_Res.isOK() 
				|| (p_Res.isInStat(RG.Basics.RsltStatVal.isEmpty) && p_EmptyIsOK)
				) 
			{
				setAppStat(AppStat.OK);
			} else {
				handleErr(p_Res, p_Msg);
			} // endif
		}

		/// <summary>
		/// <para>
		/// Es wird ein Verzeichnis selektiert, aus dem Objekte
		/// importiert werden.
		/// </para>
		/// <para>
		/// Es wird jede XML-Datei des Verzeichnisses importiert.
		/// </para>
		/// </summary>
		private void impDat()
		{
			int i, imax;
			Rslt reslt = new Rslt(true);
			try
			{
				reset();
				setAppStat(AppStat.Proc);
				//
				RsltString rslt = selectPth("imp");
				if (reslt.checkRslt(rslt))
				{
					RsltString sRes;
					writeLog(string.Format(m_QNphrase.msgImpFrom, rslt.theString));
					//
					string[] fileList = Directory.GetFiles(rslt.theString, @"*.xml");
					imax = fileList.Length;
					for (i = 0; i < imax; i++) {
						writeLog(string.Format(m_QNphrase.msgImping, fileList[i]));
						sRes = m_DataMiner.importDoc(fileList[i]);
						writeLog((string)sRes);
						// exit at error
						if (!reslt.checkRslt(sRes)) {
							// The first failed import ends the loop; files imported before it stay
							// in the database.
							i = imax;
						} // endif
					} // endfor

					if (reslt.isOK())
					{
						addLog(string.Format(m_QNphrase.msgDocImpdFrom, rslt.theString));
					} // endif
				} // endif
			}
			catch(Exception e)
			{
				handleExcp(e);
				reslt.setRsltByExcp(e);
			}
			// Runs in every case, like the final status step of the export, so the buttons are
			// enabled again after the import ends.
			handleStat(reslt, m_QNphrase.errImpFailed, true);
		}

		/// <summary>
		/// Es enthält anwendungsbeladene Initialisierungsaktivitäten.
		/// </summary>
		private void init()
		{
			// -------------------------------------------
			//
			int gbW, gbH;    // tempo. container für size-Werte
			Rslt rslt = new Rslt(true);

			// General Services
			m_QNTools   = new QNTools();
			m_QNphrase  = m_QNTools.m_QNphrase;
			// use general handler
			m_GUIservice   = new QNGUIservice(m_QNphrase);
			m_Logger.write2Log(m_QNTools.getApplInfo());

			// save application's dimensions
			gbW         = this.Width;
			gbH         = this.Height;
			// Distances from the form's right and bottom edges are kept so the resize handler can
			// keep the controls pinned. For example, with a form height of 400 and a button top of
			// 295, the offset is 105; after resizing to 500, the top becomes 395.
			m_txtMsgDW  = gbW - txtMsg.Width;
			m_txtMsgDH  = gbH - txtMsg.Height;
			m_butExpCmpgDT  = gbH - butExpCmpg.Top;
			m_butImpDatDT   = gbH - butImpDat.Top;
			m_txtStatDT     = gbH - txtStat.Top;
			m_comboLogDT    = gbH - comboLog.Top;
			//
			// initialize control labels
			setLabels();
			//
			// get app folder and presets
			m_ApplPth = m_QNTools.getApplPth();
			m_Presets = new QNpresets(m_QNTools);
			// When the presets fail, no database, XML database or data miner is created, and both
			// buttons rely on them.
			if (m_Presets.notOK())
			{
				rslt.setRsltStat(m_Presets, m_QNphrase.errPresetFrm);
			}
			else
			{
				// preset image for user interface
				m_CmpSelPresets = new QUARELOR.Basics.CmpSelPresets(m_Presets.m_Author);
				setUpAppl();
				m_DB = new RGSQL2(
					m_Presets.m_DBloc,
					m_Presets.m_DBname,
					m_Presets.m_DBuser,
					m_Presets.m_DBpw);
				// The XML layer and data miner are built only on an open database connection.
				if (rslt.checkRslt(m_DB)) {
					m_xDB = new XMLDB(m_DB, m_Presets.m_UIDsrvLoc);
					m_DataMiner = new QNDataMiner(m_xDB);
				} // endif
			} // endif Init Stuff
			if (rslt.notOK()) {
				handleErr(rslt, m_QNphrase.errInitFailed);
			} else {
				// Reset also sets the ready status and enables both buttons.
				reset();
				setAppStat(AppStat.OK);
				//
				addLog(RG.Basics.BTools.getNowISODate()+" "+m_QNphrase.msgSesStart);
			} // endif
		}

		private void issueErr(string msg) {
			MessageBox.Show(msg, 
				m_QNphrase.lblErr,
				MessageBoxButtons.OK, 
				MessageBoxIcon.Hand);
		}

		private void reset() {
			txtMsg.Text    = "";
			setAppStatOK(true);
		}

		/// <summary>
		/// Ein Dialog zur Verzeichnisauswahl.
		/// </summary>
		private RsltString selectPth(string p_Mode) {
			RsltString rsltPth = new RsltString();
			try
			{
				FolderBrowserDialog dial = new FolderBrowserDialog();
				// The mode strings "exp" and "imp" are matched exactly; any other value leaves the
				// default description.
				if (p_Mode.CompareTo("exp") == 0) {
					dial.Description = m_QNphrase.msgSelPath4Exp;
					dial.Description = dial.Description + "\r\n" + m_QNphrase.msgMakSureDTD;
				} // endif
				if (p_Mode.CompareTo("imp") == 0) {
					dial.Description = m_QNphrase.msgSelSrcPath;
				} // endif
				dial.ShowNewFolderButton    = false;
				dial.SelectedPath           = m_Presets.m_ExpPth;
				DialogResult rg = dial.ShowDialog();
				// A result that is neither Cancel nor OK leaves the path empty without a log line.
				if (DialogResult.Cancel == rg)
				{
					writeLog(m_QNphrase.msgProcCanceled);
				} // endif
				if (rg == DialogResult.OK) 
				{
					rsltPth.theString = dial.SelectedPath;
				} // endif
				dial.Dispose();
			}
			catch(Exception e)
			{
				handleExcp(e);
			}
			return rsltPth;
		}

		/// <summary>
		/// Status wechseln. Das heißt Buttons (de)aktivieren, Status farbig darstellen.
		/// </summary>
		/// <param name="p_Stat">Mögliche Werte:<BR>
		/// status (Bereit)<BR>
		/// processing (Prozessiert, dann werden Buttons deaktiviert)<BR>
		/// error (Fehler aufgetreten)</param>
		private void setAppStat(QUARELOR.Basics.AppStat p_Stat)
		{
			switch(p_Stat)
			{
				case AppStat.OK:
					// The status colors come from the presets, so this must not run before
					// m_Presets has been loaded.
					txtStat.BackColor = m_Presets.m_ClrStatOK;
					txtStat.ForeColor = Color.White;
					txtStat.Text      = m_QNphrase.lblOK;
					enableAppl(true);
					break;
				case AppStat.Proc:
					// The buttons are disabled first, so no second run can start while this status
					// is shown.
					enableAppl(false);
					txtStat.BackColor = m_Presets.m_ClrStatProc;
					txtStat.ForeColor = Color.Black;
					txtStat.Text      = m_QNphrase.lblProcng;
					break;
				case AppStat.Error:
					txtStat.BackColor = m_Presets.m_ClrStatErr;
					txtStat.ForeColor = Color.White;
					txtStat.Text      = m_QNphrase.lblErr;
					enableAppl(true);
					break;
			}                                   // end switch
			this.Refresh();
		}

		private void setAppStatOK(bool p_IsOK) {
			if (p_IsOK) {
				setAppStat(AppStat.OK);
			} else {
				setAppStat(AppStat.Error);
			} // endif
		}

		private void setUpAppl()
		{
		}

		/// <summary>
		/// Es wird eine Zeile in die Benutzerausgabe geschrieben. Sie erscheint im
		/// Benutzer-Kommentarbereich.
		/// </summary>
		/// <param name="p_Msg">Ein String, der am Ende einer Eintragungszeile steht.</param>
		private void writeLog(string p_Msg)
		{
			// Appends to the visible message area and to the log file; reset clears only the
			// visible text.
			txtMsg.Text += p_Msg + "\r\n";
			m_Logger.write2Log(p_Msg);
		}
			
		
		#region labels and events ------------------------------------------------

		/// <summary>
		/// <para>
		/// Setzt die Beschriftung der Benuterkontrollen (Buttons, Panel usw.).
		/// Jedermanns Hobby-Horsie ist nun mal die Lokalisationstechnik.
		/// </para>
		/// </summary>
		private void setLabels()
		{
			this.Text            = m_QNphrase.lblCollabMgr;
			butExpCmpg.Text      = m_QNphrase.blblExpCmpg;
			butImpDat.Text       = m_QNphrase.blblImpDat;
		}

		private void butExpCmpg_Click(object sender, System.EventArgs e)
		{
			setAppStat(QUARELOR.Basics.AppStat.Proc);
			expCmpg();
		}
		
		private void butImpDat_Click(object sender, System.EventArgs e)
		{
			setAppStat(QUARELOR.Basics.AppStat.Proc);
			impDat();
		}

		private void butExpCmpg_MouseLeave(object sender, System.EventArgs e)
		{
			butExpCmpg.BackColor = Color.MediumBlue;
		}

		private void butExpCmpg_MouseEnter(object sender, System.EventArgs e)
		{
			butExpCmpg.BackColor = Color.Blue;
		}

		private void butImpDat_MouseEnter(object sender, System.EventArgs e)
		{
			butImpDat.BackColor = Color.Blue;
		}

		private void butImpDat_MouseLeave(object sender, System.EventArgs e)
		{
			butImpDat.BackColor = Color.MediumBlue;
		}

		private void frmCollabMgr_Resize(object sender, System.EventArgs e)
		{
			int gbW, gbH;    // tempo. container für size-Werte
			gbH     = this.Height;
			gbW     = this.Width;
			// The message box grows with the form by the saved width and height differences, while
			// the bottom row moves down by its saved offsets.
			txtMsg.Height       = gbH - m_txtMsgDH;
			txtMsg.Width        = gbW - m_txtMsgDW;
			butImpDat.Top       = gbH - m_butImpDatDT;
			butExpCmpg.Top      = gbH - m_butExpCmpgDT;
			txtStat.Top         = gbH - m_txtStatDT;
			comboLog.Top        = gbH - m_comboLogDT;
		}
		#endregion
	}
	// ########################################################################
} // end of namespace
// ############################################################################
