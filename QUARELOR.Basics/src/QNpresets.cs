/*
 * Loads the application's settings when it is constructed, reading three XML files in order:
 * QNConfig.xml, QNDefs.xml and QNProjDat.xml. It then asks a UID server for a license count. The
 * object is itself a result, since it derives from Rslt, and each step runs only while its status
 * is still OK. So the first failing file, node or list stops the remaining steps and leaves the
 * later fields unset. loadConfig fills the single-value settings and colors, loadDefs and
 * loadProjDat fill definition lists through QNTools.getXDefLst, and getUIDSrv depends on the
 * server location that loadConfig read.
 */
using System;
using System.Drawing;

using RG.Basics;
using RG.UniqueID;

namespace QUARELOR.Basics {
	/// <summary>
	/// List of variables that are configured in the config file
	/// <changelog>
	/// <change date="2008-10-17">Feature request to change layout: Color configuration</change>
	/// <change date="2009-08-21">added TstSysConfLst</change>
	/// </changelog>
	/// </summary>
	public class QNpresets : Rslt{
		/// <summary>
		/// Panel, text and button colors: loadConfig sets system defaults and may replace them with
		/// the 'blue' or 'red' theme. If loading stops before the color step, they stay
		/// Color.Empty.
		/// </summary>
		public System.Drawing.Color						m_ClrPnlBck;
		public System.Drawing.Color						m_ClrPnlFor;
		public System.Drawing.Color						m_ClrTxtBck;
		public System.Drawing.Color						m_ClrTxtBckRO;
		public System.Drawing.Color						m_ClrButBck;
		public System.Drawing.Color						m_ClrButHigh;

		/// <summary>
		/// Status colors, assigned in the same step as the panel colors.
		/// </summary>
		public System.Drawing.Color						m_ClrStatOK;
		public System.Drawing.Color						m_ClrStatProc;
		public System.Drawing.Color						m_ClrStatErr;

		/// <summary>
		/// m_ApplLst, m_ApplSoftRelLst, m_SectionLst and m_TstSysConfLst come from QNProjDat.xml,
		/// while m_TstPrioLst and m_TstTypeLst come from QNDefs.xml.
		/// </summary>
		public DataLst									m_ApplLst;			// Appli Definition list
		public DataLst									m_ApplSoftRelLst;	// Soft Release list
		public DataLst									m_SectionLst;		// Sections list
		public DataLst									m_TstPrioLst;		// Priority Definition list
		public DataLst									m_TstTypeLst;		// Test Type Definition List
		public DataLst									m_TstSysConfLst;	// Test System Configuration List
		
		public string									m_ApplPth;
		public DataLst									m_PropStatLst;		// Probe Status Definition list
		public DataLst									m_TstExCodeLst;		// Exec Codes Definition list
		public DataLst									m_TstSoftRelLst;	// SoftRelease Definition list

		public string									m_Author;
		/// <summary>
		/// Read by loadConfig from the /QNConfig/DB nodes Loc, Name, User and PW.
		/// </summary>
		public string									m_DBloc;
		public string									m_DBname;
		public string									m_DBpw;
		public string									m_DBuser;

		public string									m_ExpPth;
		public DataLst									m_FixStatLst;
		public DataLst									m_CmpgnStatLst;

		public string									m_QNWebPth;
		/// <summary>
		/// Defaults to 5 in the constructor and is replaced only when the UID server returns a
		/// count.
		/// </summary>
		public int										m_LicCount;

		public QNphrase									m_QNphrase;
		public QNTools									m_QNTools;
		public string									m_StatsPth;
		public DataLst									m_TstSysLst;		// Test System Definition List
		/// <summary>
		/// Created by getUIDSrv from m_UIDsrvLoc.
		/// </summary>
		public UIDClient								m_UIDSrvClient;
		public string									m_UIDsrvLoc;

		public string									m_VSSDBIniPath;

		public string									m_WebExp;
		public string									m_WebExpPrm;


		//------------------------------------------------------------------------------------------------
		// Functions
		//------------------------------------------------------------------------------------------------

		/// <summary>
		/// 
		/// </summary>
		public QNpresets(
			QNTools							p_QNTools
		) {
			RsltXMLDoc				xDoc;
			RsltString				rsltStr;

			m_QNTools			= p_QNTools;
			// The status starts as OK so that each later isOK() check reflects only the loading
			// steps.
			base.setOK();
			// The phrase set must be in place before any loader runs, because their error messages
			// are formatted from it.
			m_QNphrase			= p_QNTools.m_QNphrase;

			xDoc				= new RsltXMLDoc("QNConfig.xml");
			// If QNConfig.xml cannot be loaded, the document's status is copied into this object
			// and loadConfig is skipped.
			if (xDoc.notOK()) {
				base.setRsltStat(xDoc);
			} else {
				loadConfig(ref xDoc);
			}

			if (isOK()) {
				// A new document is loaded for each file, so each loader reads only the file loaded
				// just before it, and a missing or malformed file sets the status.
				xDoc = new RsltXMLDoc("QNDefs.xml");
				if (xDoc.notOK()) {
					base.setRsltStat(xDoc);
				}
			}

			if (isOK()) {
				loadDefs(ref xDoc);
			}

			if (isOK()) {
				xDoc = new RsltXMLDoc("QNProjDat.xml");
				if (xDoc.notOK()) {
					base.setRsltStat(xDoc);
				}
			}

			if (isOK()) {
				loadProjDat(ref xDoc);
			}

			// Set before the server query, so 5 remains when any earlier step failed or the
			// server's count cannot be checked.
			m_LicCount							= 5;
			if (isOK()) {
				getUIDSrv();
				if (isOK()) {

					rsltStr						= m_UIDSrvClient.getLicCnt();
					if (checkRslt(rsltStr)) {
						// Convert.ToInt32 turns, for example, "12" into 12, but throws
						// FormatException for text that is not an integer.
						m_LicCount				= Convert.ToInt32(rsltStr.theString);
					}
				}
			}
		}	// eof constructor

		/// <summary>
		/// 
		/// </summary>
		private void getUIDSrv() {
			// Uses the location read from /QNConfig/UIDsrvHost/Loc, which is reached only after
			// all three files loaded, so the value has been read.
			m_UIDSrvClient						= new UIDClient(m_UIDsrvLoc);
			if (m_UIDSrvClient.notOK()) {
				base.setRsltStat(
					m_UIDSrvClient
					,m_QNphrase.errUIDclient);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_xDoc"></param>
		private void loadProjDat(
			ref RsltXMLDoc						p_xDoc
		) {

			// The first list has no isOK() guard because the constructor calls this method only
			// while the status is OK.
			m_ApplLst					= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/Appls/Def");
			if (m_ApplLst.notOK()) {
				string					mess;

				// The XPath is the format argument, so the error text names the path where no
				// values were found.
				mess					= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/Appls/Def");
				base.setRsltStat(m_ApplLst, mess);
			}

			// Each further list is read only while the status is OK, so after a failure the
			// remaining lists stay null.
			if (isOK()) {
				m_ApplSoftRelLst		= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/ApplRel/Def");
				if (m_ApplSoftRelLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/ApplRel/Def");
					base.setRsltStat(m_ApplSoftRelLst, mess);
				}
			}

			if (isOK()) {
				m_SectionLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/Sections/Def");
				if (m_SectionLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/Sections/Def");
					base.setRsltStat(m_SectionLst, mess);
				}
			}


			if (isOK()) {
				m_TstSoftRelLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/SoftRel/Def");
				if (m_TstSoftRelLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/SoftRel/Def");
					base.setRsltStat(m_TstSoftRelLst, mess);
				}
			}

			if (isOK()) {
				m_TstSysLst				= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/TstSys/Def");
				if (m_TstSysLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/TstSys/Def");
					base.setRsltStat(m_TstSysLst, mess);
				}
			}

			if (isOK()) {
				m_TstSysConfLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNProjDat/TstSysConfig/Def");
				if (m_TstSysConfLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNProjDat/TstSysConfig/Def");
					base.setRsltStat(m_TstSysConfLst, mess);
				}
			}

		}	// eof load

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_xDoc"></param>
		private void loadConfig(ref RsltXMLDoc p_xDoc) {
			RsltString							rsltStr;

			// Each node read goes through checkRslt, and the next read runs only while isOK()
			// holds, so stopping early leaves the later settings null.
			rsltStr						= p_xDoc.getNodeVal(@"/QNConfig/DB/Name");
			if (checkRslt(rsltStr)) {
				m_DBname				= rsltStr.theString;
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/DB/Loc");
				if (checkRslt(rsltStr)) {
					m_DBloc				= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/DB/User");
				if (checkRslt(rsltStr)) {
					m_DBuser			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/DB/PW");
				if (checkRslt(rsltStr)) {
					m_DBpw				= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/UIDsrvHost/Loc");
				if (checkRslt(rsltStr)) {
					m_UIDsrvLoc			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/VSSDB/IniPath");
				if (checkRslt(rsltStr)) {
					m_VSSDBIniPath		= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/Author");
				if (checkRslt(rsltStr)) {
					m_Author			= rsltStr.theString;
				}
			}


			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/QNWebSrvc/Expl");
				if (checkRslt(rsltStr)) {
					m_WebExp			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/QNWebSrvc/Prm");
				if (checkRslt(rsltStr)) {
					m_WebExpPrm			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/QNWebSrvc/SrvcPth");
				if (checkRslt(rsltStr)) {
					m_QNWebPth			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/ExpPth");
				if (checkRslt(rsltStr)) {
					m_ExpPth			= rsltStr.theString;
				}
			}

			if (isOK()) {
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/StatsPth");
				if (checkRslt(rsltStr)) {
					m_StatsPth			= rsltStr.theString;
				}
			}

			// Colors are assigned only when every earlier setting was read.
			if (isOK()) {
				// default
				m_ClrPnlBck				= SystemColors.Control; 
				m_ClrPnlFor				= SystemColors.ControlText;
				m_ClrTxtBck				= SystemColors.Window; 
				m_ClrButBck				= System.Drawing.SystemColors.Control; 
				m_ClrTxtBckRO			= System.Drawing.Color.LightSteelBlue; 
				m_ClrButHigh			= System.Drawing.SystemColors.Control; 

				// default
				m_ClrStatOK				= System.Drawing.Color.Green;
				m_ClrStatProc			= System.Drawing.Color.Yellow;
				m_ClrStatErr			= System.Drawing.Color.Red;

				// LaF is optional: its result is tested with rsltStr.isOK() rather than checkRslt,
				// so a missing node keeps the defaults without setting an error.
				rsltStr					= p_xDoc.getNodeVal(@"/QNConfig/LaF");
				if (rsltStr.isOK()) {
					// set layout configuration
					if (rsltStr.theString.CompareTo("blue") == 0) {
						// The blue theme leaves m_ClrTxtBckRO at its default of LightSteelBlue,
						// whereas the red theme replaces it.
						m_ClrPnlBck		= System.Drawing.Color.MidnightBlue;
						m_ClrPnlFor		= System.Drawing.Color.LightGray;
						m_ClrTxtBck		= System.Drawing.Color.Gainsboro;
						m_ClrButBck		= System.Drawing.Color.MediumBlue;
						m_ClrButHigh	= System.Drawing.Color.Blue;

						m_ClrStatOK		= System.Drawing.Color.LimeGreen;
						m_ClrStatProc	= System.Drawing.Color.Gold;
						m_ClrStatErr	= System.Drawing.Color.Red;
					}
					if (rsltStr.theString.CompareTo("red") == 0) {
						// The panel background is given as explicit red, green and blue
						// components.
						m_ClrPnlBck		= System.Drawing.Color.FromArgb(183, 6, 36);
						m_ClrPnlFor		= System.Drawing.Color.LightGray;
						m_ClrTxtBck		= System.Drawing.Color.Gainsboro;
						m_ClrButBck		= System.Drawing.Color.Gray;
						m_ClrTxtBckRO	= System.Drawing.Color.LightGray;
						m_ClrButHigh	= System.Drawing.Color.DarkGray;

						m_ClrStatOK		= System.Drawing.Color.LimeGreen;
						m_ClrStatProc	= System.Drawing.Color.Gold;
						m_ClrStatErr	= System.Drawing.Color.Red;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_xDoc"></param>
		private void loadDefs(
			ref RsltXMLDoc						p_xDoc
		) {

			// QNFixStat and QNCmpgnStat are both read without an isOK() guard, so QNCmpgnStat is
			// read even when QNFixStat failed.
			m_FixStatLst				= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNFixStat/Def");
			if (m_FixStatLst.notOK()) {
				string					mess;

				mess					= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNFixStat/Def");
				base.setRsltStat(m_FixStatLst, mess);
			}

			m_CmpgnStatLst				= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNCmpgnStat/Def");
			if (m_CmpgnStatLst.notOK()) {
				string					mess;

				mess					= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNCmpgnStat/Def");
				base.setRsltStat(m_CmpgnStatLst, mess);
			}

			// From here on, each list is read only while the status is OK.
			if (isOK()) {
				m_PropStatLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNProbStat/Def");
				if (m_PropStatLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNProbStat/Def");
					base.setRsltStat(m_PropStatLst, mess);
				}
			}

			if (isOK()) {
				m_TstExCodeLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNExCodes/Def");
				if (m_TstExCodeLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNExCodes/Def");
					base.setRsltStat(m_TstExCodeLst, mess);
				}
			}

			if (isOK()) {
				m_TstPrioLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNPrios/Def");
				if (m_TstPrioLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNPrios/Def");
					base.setRsltStat(m_TstPrioLst, mess);
				}
			}

			if (isOK()) {
				m_TstTypeLst			= this.m_QNTools.getXDefLst(ref p_xDoc, @"/QNDefs/QNTCTypes/Def");
				if (m_TstTypeLst.notOK()) {
					string				mess;

					mess				= string.Format(m_QNphrase.errNoValsFoundAt, @"/QNDefs/QNTCTypes/Def");
					base.setRsltStat(m_TstTypeLst, mess);
				}
			}

		}	// eof load


	}	// eof definition
}
