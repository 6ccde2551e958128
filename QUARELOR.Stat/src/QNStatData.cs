/*
 * Builds a table of attribute values per UID, where column 0 holds the UID and each other column
 * name is looked up in the XMLDB. Column names come from setUpAttrs or from the first table passed
 * to addAttrs. getAttrFor and getAttrsForAll then append one row per UID. Status starts empty, and
 * isOK treats empty as OK. A separate additional-attributes table is filled only by its own
 * methods.
 */
using RG.Basics;
using QUARELOR.Basics;
using QUARELOR.DataMiner;
using RG.XMLDB;

namespace QUARELOR.Stat
{
	public class QNStatData : Rslt
	{
		public QNStatData(XMLDB p_xDB)
		{
			string[] s_array = new string[0];
			this.m_xDB = p_xDB;
			this.m_Attrs = new RsltTable(s_array);
			this.m_AddAttrs = new RsltTable(s_array);
			base.setRsltStat(RsltStatVal.isEmpty);
		}

		public void addAddAttrs(string[] p_AddAttrs)
		{
			this.m_AddAttrs.Add(p_AddAttrs);
		}

		public void addAttrs(string[] p_Attrs)
		{
			// The first add moves the status out of empty, so isOK stops passing it automatically.
			if (this.m_ResStat == RsltStatVal.isEmpty)
			{
				base.setOK();
			}
			this.m_Attrs.Add(p_Attrs);
		}

		public void addAttrs(RsltTable p_Attrs)
		{
			if (this.m_ResStat == RsltStatVal.isEmpty)
			{
				base.setOK();
			}
			if (base.checkRslt(p_Attrs))
			{
				// With no columns yet, the incoming table is adopted as is instead of merged.
				if (this.m_Attrs.m_ColNames.Length == 0)
				{
					this.m_Attrs = p_Attrs;
				}
				else
				{
					this.m_Attrs.merge(p_Attrs);
				}
			}
		}

		public void getAttrsFor(ref string p_UID)
		{
			this.getAttrFor(p_UID);
		}

		public void getAttrsForAll(SetList p_UIDList)
		{
			if (p_UIDList.Count > 0)
			{
				this.getAttrForList(p_UIDList);
			}
		}

		public Rslt getAttrFor(string p_UID)
		{
			Rslt rslt = new Rslt(true);
			RsltString rsltString;
			int colCnt = this.m_Attrs.m_ColNames.Length;
			base.setOK();
			string[] s_Attrs = new string[colCnt];
			s_Attrs[0] = p_UID;
			int col;
			// Column 0 already holds the UID, so lookups start at column 1.
			for (col = 1; col < colCnt; col++)
			{
				rsltString = this.m_xDB.getAttrValFromHtml(p_UID, this.m_Attrs.m_ColNames[col]);
				if (rslt.emptyIsOK(rsltString))
				{
					s_Attrs[col] = rsltString.theString;
				}
				else
				{
					// Ends the loop at the first failed lookup; later cells stay null, and the
					// partial row is still added below.
					col = colCnt;
				}
			}
			this.m_Attrs.Add(s_Attrs);
			this.m_Attrs.emptyIsOK(rslt);
			if (!base.emptyIsOK(rslt))
			{
				rslt.addRsltAddInfo("QNStatData.getAttrFor(..) failed.");
			}
			return rslt;
		}

		private void getAttrForList(SetList p_UIDLst)
		{
			int uidCnt = p_UIDLst.Count;
			int i;
			for (i = 0; i < uidCnt; i++)
			{
				Rslt attrFor = this.getAttrFor(p_UIDLst[i]);
				if (attrFor.notOK())
				{
					// Stops at the first UID whose lookup fails, so the remaining UIDs get no row.
					i = uidCnt;
				}
			}
		}

		public string getLastRecAttr(int p_Pos)
		{
			// Reads the most recently added row, such as the one getAttrFor just appended.
			int lastRow = this.m_Attrs.Count - 1;
			string[] s_RecAttrs = this.m_Attrs[lastRow];
			return s_RecAttrs[p_Pos];
		}

		public int getPosOf(ref string p_AttrName)
		{
			// Stays -1 when no column name matches; on duplicate names the first match wins.
			int pos = -1;
			int colCnt = this.m_Attrs.m_ColNames.Length;
			int col;
			for (col = 0; col < colCnt; col++)
			{
				if (this.m_Attrs.m_ColNames[col] == p_AttrName)
				{
					pos = col;
					col = colCnt;
				}
			}
			return pos;
		}

		public override bool isOK()
		{
			bool result = true;
			if (this.m_ResStat != RsltStatVal.isEmpty)
			{
				result = base.isOK();
			}
			return result;
		}

		public void setUpAttrs(string[] p_Attrs)
		{
			this.m_Attrs = new RsltTable(p_Attrs);
		}

		public RsltTable theAddAttrs
		{
			get
			{
				return this.m_AddAttrs;
			}
		}
		public RsltTable theAttrs
		{
			get
			{
				return this.m_Attrs;
			}
		}

		public void createAddAttrs(string[] p_Headers)
		{
			this.m_AddAttrs = new RsltTable(p_Headers);
		}

		private RsltTable m_Attrs;

		private RsltTable m_AddAttrs;

		private XMLDB m_xDB;

	}
}
