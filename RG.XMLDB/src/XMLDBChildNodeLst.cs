using System;
using System.Collections.Specialized;

using RG.Basics;
using RG.SQL;

namespace RG.XMLDB
{
	/// <summary>
	/// The class implements a list of all ChildNodes. <BR></BR> 
	/// The aim of this class is to list all ChildNodes at first
	/// and then to delete the children one by one.
	/// </summary>
	internal class XMLDBChildNodeLst: Rslt
	{
		// --- Class Data ----

		/// <summary> A list of all the children </summary>
		StringCollection m_List;

		/// <summary> The means to connect to the database.</summary> 
		XMLDBbasics m_xDB;


		// --- Methods ----

		/// <summary>
		/// Remove given UID from the list
		/// </summary>
		public Rslt removeFromLst(ref string UID)
		{
			// Starts as OK; only an exception from the list turns it into an error. Removing a UID
			// that is not in the list is not an error.
			Rslt retVal = new Rslt(true);
			try
			{
				m_List.Remove(UID);
			}
			catch (Exception excp)
			{
				retVal.setRsltByExcp(excp);
			}
			return retVal;
		}


		/// <summary>
		/// The function removes all the nodes of the list from the DB.
		/// </summary>
		/// <returns>The number of children in the list at the start.
		/// </returns>
		public int deleteRemNodes()
		{
			int i = 0;
			int iMax = m_List.Count;
			
			// The count is taken once before the loop, and deleteNode's result is not checked, so
			// one failed delete does not stop the others.
			for (i=0; i < iMax; i++)
			{
				// If the constructor's select failed, m_List was never created and this call
				// throws.
				string aUID = m_List[i];
				m_xDB.deleteNode(ref aUID);
			}
			return iMax;
		}


		// --- Constructor ----

		/// <summary>
		/// Constructor fills list of children for node with the given UID.
		/// </summary>
		internal XMLDBChildNodeLst(XMLDBbasics p_xDB, ref string p_ParentUID)
		{
			m_xDB = p_xDB;

			string			aTable = XMLDBDefs.c_TblNmNode;
			string[]		cols = {XMLDBDefs.c_ColNmUID};
			// Single quotes are doubled so the UID stays one SQL string literal. A null UID is
			// matched as an empty string.
			string			whereStr = "WHERE " +XMLDBDefs.c_ColNmParentUID +
										" = '" +(p_ParentUID ?? "").Replace("'", "''") +"'";

			RsltTable aRslt = m_xDB.m_DB.select(ref aTable, ref cols, ref whereStr);
			if (aRslt.isOK() == true)
			{
				// --- Create list ----
				int rows = aRslt.getRowNum();
				m_List = new StringCollection();

				for (int row=0; row < rows; row++)
				{
					// Only column 0 (UID) was selected, so each row gives exactly one child UID.
					m_List.Add((string) aRslt.getCell(0, row));
				}
			}

			// --- Set Status ----
			if (aRslt.isOK() == true)
			{
				setOK();
			}
			else
			{
				setRsltStat(aRslt);
			}
		}
	}
}
