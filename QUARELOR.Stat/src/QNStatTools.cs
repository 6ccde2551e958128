using RG.Basics;
using RG.XMLDB;
using QUARELOR.Basics;
using QUARELOR.DataMiner;

namespace QUARELOR.Stat
{
	/// <summary>
	/// Gathers the statistics tables of frmStat from the stored documents; frmStat writes them.
	/// Every table has the record's UID in column 0 and the attributes named in its header after
	/// it; a column named DateTime is written as Date and Time.
	/// </summary>
	public class QNStatTools
	{
		/// <summary>Status value of a closed report; every other status counts as active.</summary>
		public const string c_StatClosed = "cl";

		private XMLDB m_xDB;
		private QNDataMiner m_DataMiner;

		public QNStatTools(XMLDB p_xDB)
		{
			m_xDB = p_xDB;
			m_DataMiner = new QNDataMiner(p_xDB);
		}

		/// <summary>
		/// Fills the six tables of one campaign: the campaign, its test sets, its test cases, their
		/// requirement links, their executions and the problem reports of those executions.
		/// </summary>
		public Rslt genStat4Cmpgn(string p_CmpgnUID, QNStatData p_Cmpgns, QNStatData p_TSets,
			QNStatData p_TCs, QNStatData p_T2R, QNStatData p_TCExs, QNStatData p_TRs, ref string p_DateTime)
		{
			Rslt rslt = new Rslt(true);
			p_DateTime = BTools.getNowISODateTime();

			p_Cmpgns.setUpAttrs(new string[] { "UID", "Title", "Appl", "Author", "SoftRel", "Status" });
			rslt.emptyIsOK(p_Cmpgns.getAttrFor(p_CmpgnUID));

			p_TSets.setUpAttrs(new string[] { "UID", "RefUID", "Title", "Assignd" });
			SetList sets = m_DataMiner.getSubList(p_CmpgnUID, "TCSList", "CmpgnTCSet");
			if (rslt.emptyIsOK(sets))
				p_TSets.getAttrsForAll(sets);

			p_TCs.setUpAttrs(new string[] { "UID", "RefUID", "Title", "Assignd" });
			SetList tcs = m_DataMiner.getCmpgnTCsLst(ref p_CmpgnUID);
			if (rslt.emptyIsOK(tcs))
				p_TCs.getAttrsForAll(tcs);

			p_T2R.setUpAttrs(new string[] { "UID", "RefUID", "Title", "Location" });
			p_T2R.createAddAttrs(new string[] { "TCUID" });
			p_TCExs.setUpAttrs(new string[] { "UID", "RefUID", "DateTime", "ExCode", "ExcDur" });
			p_TCExs.createAddAttrs(new string[] { "RefCTC" });
			p_TRs.setUpAttrs(new string[] { "UID", "Title", "ProbStat", "ProbCode", "Assignd", "DateTime" });
			p_TRs.createAddAttrs(new string[] { "TCExUID" });
			for (int i = 0; i < tcs.Count && rslt.isOK(); i++)
			{
				string ctc = tcs[i];
				RsltString tcUID = m_xDB.getAttrVal(ctc, "RefUID");
				if (rslt.emptyIsOK(tcUID))
					addRows(p_T2R, m_DataMiner.getSubList(tcUID.theString, "RefReq"), tcUID.theString, rslt);
				SetList exs = m_DataMiner.getSubList(ctc, "RefTCExec");
				addRows(p_TCExs, exs, ctc, rslt);
				for (int j = 0; j < exs.Count && rslt.isOK(); j++)
				{
					RsltString exUID = m_xDB.getAttrVal(exs[j], "RefUID");
					if (rslt.emptyIsOK(exUID))
					{
						string ex = exUID.theString;
						addRows(p_TRs, m_DataMiner.getPR4TCEx(ref ex), ex, rslt);
					}
				}
			}
			foreach (QNStatData data in new QNStatData[] { p_Cmpgns, p_TSets, p_TCs, p_T2R, p_TCExs, p_TRs })
				rslt.emptyIsOK(data);
			return rslt;
		}

		/// <summary>One row per problem report in the span, and its process log.</summary>
		public Rslt genStat4TRs(QNStatData p_Data, QNStatData p_Log, ref string p_DateTime, bool p_All,
			ref string p_StartDat, ref string p_EndDat)
		{
			p_Data.setUpAttrs(new string[] { "UID", "Title", "Appl", "Assignd", "Author", "DateTime",
				"Fctn", "ProbCode", "ProbStat", "PVCSNum", "SoftRel" });
			return genStat4Reports(QNDefs.nodeTechReport, QNDefs.attrProbStat, p_Data, p_Log,
				ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
		}

		/// <summary>One row per change request in the span, and its process log.</summary>
		public Rslt genStat4CR(QNStatData p_Data, QNStatData p_Log, ref string p_DateTime, bool p_All,
			ref string p_StartDat, ref string p_EndDat)
		{
			p_Data.setUpAttrs(new string[] { "UID", "Title", "Appl", "Assignd", "Author", "DateTime",
				"CRNum", "CRStat", "CRProcStat", "SoftRel" });
			return genStat4Reports(QNDefs.nodeCRReport, QNDefs.attrCRStat, p_Data, p_Log,
				ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
		}

		/// <summary>One row per issue report in the span, and its process log.</summary>
		public Rslt genStat4Iss(QNStatData p_Data, QNStatData p_Log, ref string p_DateTime, bool p_All,
			ref string p_StartDat, ref string p_EndDat)
		{
			p_Data.setUpAttrs(new string[] { "UID", "Title", "Appl", "Assignd", "Author", "DateTime",
				"IssNum", "IssType", "IssStat", "IssProcStat", "SoftRel" });
			return genStat4Reports(QNDefs.nodeIssReport, QNDefs.attrIssStat, p_Data, p_Log,
				ref p_DateTime, p_All, ref p_StartDat, ref p_EndDat);
		}

		/// <summary>One row per fix in the span, and one per source entry of these fixes.</summary>
		public Rslt genStat4Fix(QNStatData p_Data, QNStatData p_Files, ref string p_DateTime,
			ref string p_StartDat, ref string p_EndDat)
		{
			Rslt rslt = new Rslt(true);
			p_DateTime = BTools.getNowISODateTime();
			p_Data.setUpAttrs(new string[] { "UID", "Title", "Appl", "Assignd", "DateTime", "DateTimeFix",
				"Fctn", "FixStat", "ProbRel" });
			p_Files.setUpAttrs(new string[] { "UID", "Name", "Path", "Rel", "DateTime", "SrcSrv" });
			p_Files.createAddAttrs(new string[] { "FixUID" });
			SetList fixes = m_DataMiner.getLstFor(QNDefs.nodeFix, QNDefs.attrDateTime, ref p_StartDat, ref p_EndDat);
			if (rslt.emptyIsOK(fixes))
			{
				p_Data.getAttrsForAll(fixes);
				for (int i = 0; i < fixes.Count && rslt.isOK(); i++)
					addRows(p_Files, m_DataMiner.getSubList(fixes[i], QNDefs.nodeFixLst, QNDefs.nodeFixEnt), fixes[i], rslt);
			}
			rslt.emptyIsOK(p_Data);
			rslt.emptyIsOK(p_Files);
			return rslt;
		}

		/// <summary>
		/// The reports of one element type in the span, all or those whose status is not closed,
		/// and the entries of their process logs (report UID, DateTime, text).
		/// </summary>
		private Rslt genStat4Reports(string p_Node, string p_StatAttr, QNStatData p_Data, QNStatData p_Log,
			ref string p_DateTime, bool p_All, ref string p_StartDat, ref string p_EndDat)
		{
			Rslt rslt = new Rslt(true);
			p_DateTime = BTools.getNowISODateTime();
			p_Log.setUpAttrs(new string[] { "UID", "DateTime", "Entry" });
			SetList reps = m_DataMiner.getLstFor(p_Node, QNDefs.attrDateTime, ref p_StartDat, ref p_EndDat);
			if (rslt.emptyIsOK(reps) && !p_All)
			{
				SetList closed = m_DataMiner.getLstWhereAttr(p_Node, p_StatAttr, c_StatClosed);
				if (rslt.emptyIsOK(closed))
					reps.subtract(closed);
			}
			if (rslt.isOK())
			{
				p_Data.getAttrsForAll(reps);
				for (int i = 0; i < reps.Count && rslt.isOK(); i++)
				{
					string rep = reps[i];
					SetList entries = m_DataMiner.getSubList(rep, QNDefs.nodeProcLog);
					if (!rslt.emptyIsOK(entries))
						break;
					for (int j = 0; j < entries.Count; j++)
					{
						string entry = entries[j];
						RsltString dt = m_xDB.getAttrVal(entry, QNDefs.attrDateTime);
						RsltString txt = m_xDB.getNodeValFromHtml(ref entry);
						if (rslt.emptyIsOK(dt) && rslt.emptyIsOK(txt))
							p_Log.addAttrs(new string[] { rep, dt.theString, txt.theString });
					}
				}
			}
			rslt.emptyIsOK(p_Data);
			rslt.emptyIsOK(p_Log);
			return rslt;
		}

		/// <summary>
		/// Adds a row for each node of the list, with the owner's UID in the extra column.
		/// </summary>
		private void addRows(QNStatData p_Data, SetList p_UIDs, string p_Owner, Rslt p_Rslt)
		{
			if (p_Rslt.emptyIsOK(p_UIDs))
			{
				for (int i = 0; i < p_UIDs.Count; i++)
				{
					p_Rslt.emptyIsOK(p_Data.getAttrFor(p_UIDs[i]));
					p_Data.addAddAttrs(new string[] { p_Owner });
				}
			}
		}
	}
}
