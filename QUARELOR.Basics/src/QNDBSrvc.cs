using System;
using System.Windows.Forms;

using RG.Basics;
using RG.SQL;

namespace QUARELOR.Basics {
	/// <summary>
	/// Quality Nets specific service methods dealing with the database
	/// <changelog>
	/// <change date='2009-08-30'>getUserLst: changed to select only users with specified role</change>
	/// <change date='2009-08-30'>getUserLst: added role to sort expression also to allow specification of user priority</change>
	/// <change date='2009-08-30'>getUserLst: added role to sort expression also to allow specification of user priority</change>
	/// </changelog>
	/// </summary>
	public class QNDBSrvc {
		RGSQL2				m_DB;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_DB"></param>
		public QNDBSrvc(
			RGSQL2			p_DB
		) {
			m_DB			= p_DB;
		}

		/// <summary>
		/// Returns the distinct names holding any of the given roles, sorted by name. p_Roles needs
		/// at least one element, since p_Roles[0] is read directly.
		/// </summary>
		public RsltTable getUserLst(
			string[]		p_Roles
		) {
			int						i;
			int						maxi					= p_Roles.Length;
			RsltTable				rslt;

			string tabName			= "UserRoles";
			// Each role is placed inside single quotes, which are reopened and closed around every
			// " OR " joint, so each value is escaped to keep quotes in a role from ending the
			// literal.
			string restric			= "WHERE Role = '" + escSql(p_Roles[0]);
			for (i = 1; i < maxi; i++) {
				restric				+= "' OR Role = '" + escSql(p_Roles[i]);
			}
			// This closing quote ends the last role literal opened above.
			restric					+= "' ORDER BY Name";
			string[] tabCols		= {"Name"
			};


			rslt					= m_DB.selectDnt(ref tabName, ref tabCols, ref restric);

			return rslt;
		}

		/// <summary>
		/// doubles single quotes so that a value can be used inside a quoted SQL literal
		/// </summary>
		private static string escSql(
			string			p_Val
		) {
			// A null role becomes an empty literal, and O'Brien becomes O''Brien.
			return (p_Val ?? "").Replace("'", "''");
		}

		/// <summary>
		/// User RsltTable is loaded and if the max is overrun, reeturned table will be
		///					truncated to hold at least p_max items
		/// </summary>
		/// <param name="p_Roles"></param>
		/// <param name="p_Max"></param>
		/// <returns></returns>
		public RsltTable getUserLst(
			string[]		p_Roles
			,int			p_Max
		) {
			int						cnt;
			RsltTable				lst						= getUserLst(p_Roles);

			// Keeps the first p_Max rows in name order, e.g. 8 rows with p_Max 5 drop rows 5
			// through 7. A negative p_Max makes RemoveRange throw.
			if (lst.Count > p_Max) {
				cnt					= lst.Count - p_Max;
				lst.RemoveRange(p_Max, cnt);
			}

			return lst;
		}

	}	// end of QNDBSrvc
}
