using System;

using RG.Basics;
using RG.SQL;
using RG.XMLDB;
using System.Xml;

namespace QUARELOR.Basics {
	/// <summary>
	/// Handling a request for a test case set
	/// - In <see ref="TCLstEntry"/> the subdirectory of the test case collection is described and it refers to t juust one suborinate object reference
	///   This has to be a test case
	/// - In <see ref="TCLstEntry"/> the subdirectory oif the test case collections has 0 - multiple subordinate test cases
	/// 
	/// 
	/// 
	/// <changelog>
	/// <change date='2011-11-09'>created</change>
	/// </changelog>
	/// 
	/// 
	/// </summary>
	public class QNTCSetLst
	{
		private string			m_UID;					// UID of the directory of the selected test case set
		private XMLDB			m_xDB;					// XML database

		/// <summary>
		/// </summary>
		public QNTCSetLst(
			XMLDB				p_xDB
			,ref string			p_UID) 
		{
			m_xDB		= p_xDB;
			m_UID		= p_UID;
		}

		/// <summary>
		/// </summary>
		public QNTCSetLst(
			XMLDB				p_xDB
			, string			p_UID) 
		{
			m_xDB		= p_xDB;
			m_UID		= p_UID;
		}
		
		/// <summary>
		/// </summary>
		public SetList getTCUIDLst() {
			// Each test case set directory must hold exactly one "TCCol" child; zero or several
			// yields an empty list flagged as an error rather than a guess at which collection to
			// use.
			SetList					tcColUIDs		= m_xDB.getUIDLstByParent("TCCol", m_UID);
			SetList					tcUIDs;
			 

			if (tcColUIDs.Count == 1) 
				//RefTC
				tcUIDs	= m_xDB.getUIDLstByParent("RefTC", tcColUIDs[0]);
			else {
				tcUIDs					= new SetList();
				tcUIDs.setInError("Insufficient number of 'TCCol' found (" + Convert.ToString(tcColUIDs.Count) + ")");
			}

			return tcUIDs;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public RsltLst getTCLst() {
			int						i;
			int						maxi;
			RsltLst					tcLst			= new RsltLst();
			RsltString				rsltStr;
			string					refUID;
			string					tagHTML;

			SetList					tcUIDs			= this.getTCUIDLst();
			maxi									= tcUIDs.Count;

			tcLst.setOK();
			// When the UID lookup failed the error is copied into tcLst and the loop is skipped,
			// so the caller gets an empty list in error state.
			if (tcLst.checkRslt(tcUIDs)) {
				for (i = 0; i < maxi; i++) {
					rsltStr				= m_xDB.getAttrValFromHtml(tcUIDs[i], "Type");
					tagHTML				= rsltStr.theString;

					rsltStr				= m_xDB.getAttrVal(tcUIDs[i], "RefUID");
					refUID				= rsltStr.theString;

					rsltStr				= m_xDB.getAttrVal(tcUIDs[i], "ExpDur");
					string				theExpDur = rsltStr.theString;

					rsltStr				= m_xDB.getAttrValFromHtml(tcUIDs[i], "Title");
					string				theTitle = rsltStr.theString;

					// "tcs" = test case set
					if (tagHTML.CompareTo("tcs") == 0) {
						TCSLstEntry		theEntryS	= new TCSLstEntry();
						theEntryS.m_RefUID			= refUID;
						theEntryS.m_Title			= theTitle;
						theEntryS.m_ExpDur			= theExpDur;
						theEntryS.m_isSet			= true;

						// recursive loop into the child's list
						QNTCSetLst	subTCSetLst		= new QNTCSetLst(m_xDB, refUID);

						// here the recursion happens
						RsltLst		subTCLst		= subTCSetLst.getTCLst();

						// A failed child lookup does not fail the parent; the child's error stays
						// inside its own m_TCLst.
						theEntryS.m_TCLst			= subTCLst;

						// add the created element to the parent's list
						tcLst.Add(theEntryS);
					} else {
						TCLstEntry	theEntry		= new TCLstEntry();
						theEntry.m_RefUID			= refUID;
						theEntry.m_ExpDur			= theExpDur;
						theEntry.m_Title			= theTitle;
						theEntry.m_isSet			= false;

						tcLst.Add(theEntry);
					}

				}
			}

			return tcLst;
		}
	}	// eof

	/// <summary>
	/// subentries of TCExLst
	/// </summary>
	public class TCExDatS {
		public string				m_DateTime;
		public string				m_ExCode;
		public string				m_RefUID;

		public TCExDatS() {
			m_DateTime				= "";
			m_ExCode				= "";
			m_RefUID				= "";
		}
	}
	
	/// <summary>
	/// 
	/// </summary>
	public class TCExLstEntry {
		public string				m_DateTime;
		public string				m_ExCode;
		public string				m_ExcDur;
		public string				m_RefUID;

		public TCExLstEntry() {
			m_DateTime				= "";
			m_ExCode				= "";
			m_ExcDur				= "";
			m_RefUID				= "";
		}

	}

	/// <summary>
	/// Test Case list entry
	/// </summary>
	public class TCLstEntBase {
		public bool					m_isErr			= false;
		public bool					m_isSet			= false;

		public string				m_UID;
		public string				m_Assgn;
		public string				m_ExecTime;
		public string				m_ExpDur;			// expected execution duration in minutes
		public string				m_RefUID;
		public string				m_Title;

		protected TCLstEntBase(bool p_isSet) {
			m_isSet					= p_isSet;

			m_Assgn					= "";
			m_ExecTime				= "";
			m_ExpDur				= "";		// expected execution duration in minutes
			m_RefUID				= "";
			m_Title					= "";
			m_UID					= "";
		}

	}

	/// <summary>
	/// 
	/// </summary>
	public class TCLstEntry : TCLstEntBase{
		public System.Collections.ArrayList	m_TCExLst;

		public TCLstEntry() : base(false) {
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_TCnode"></param>
		public	int loadTCEx(ref RsltXMLNode p_TCnode) {
			int							i;
			int							maxi;
			int							execDurMin							= 0;
			RsltXMLNode					node;
			string						execDur;
			XmlNodeList					nodes								= p_TCnode.m_xNode.SelectNodes("./RefTCExec");

			maxi										= nodes.Count;
			m_TCExLst									= new Rslt2DArray(4, maxi);

			for (i = 0; i < maxi; i++) {
				TCExDatS				tcExDat			= new TCExDatS();

				// get the entry node
				node									= (RsltXMLNode)nodes[i];

				// save RefTC UID
				tcExDat.m_DateTime						= (string)node.getAttrVal("DateTime");
				tcExDat.m_ExCode						= (string)node.getAttrValFromHtml("ExCode");
				tcExDat.m_RefUID						= (string)node.getAttrVal("RefUID");

				m_TCExLst.Add(tcExDat);

				execDur									= (string)node.getAttrVal("ExcDur");
				// Every execution node needs a numeric "ExcDur"; Convert.ToInt32 throws on text
				// that is not a number.
				execDurMin								+= Convert.ToInt32(execDur);
			}

			// calculate average execution time
			execDurMin									= (maxi > 0) ? execDurMin / maxi : 0;
			// m_ExecTime keeps its empty default when the average is 0, so "no runs" and "average
			// of 0" look the same to readers of that field.
			if (execDurMin > 0)
				m_ExecTime								= Convert.ToString(execDurMin);

			return execDurMin;
		}	// eof getTCEx

	}	// eof

	/// <summary>
	/// 
	/// </summary>
	public class TCSLstEntry : TCLstEntBase {
		public bool					m_isAllEx		= false;
		public RsltLst				m_TCLst;

		public	TCSLstEntry() : base(true) {
			m_TCLst					= new RsltLst();
		}

	}

	/// <summary>
	/// Hold different parameters that are required for processing the testcase collection set list without recursion
	/// 
	/// </summary>
	public class TCLstTag {
		public bool					m_isTCSet;
		public int					m_Lvl;
		public int[]				m_Idx;

		public	TCLstTag (
			 bool				p_isTCSet
			,int				p_Lvl
			,int[]				p_Idx) {
			m_isTCSet		= p_isTCSet;
			m_Lvl			= p_Lvl;
			m_Idx			= p_Idx;
		}
	}
}
