using System;
using System.Reflection;
using System.Xml.Schema;
using System.Text;

namespace RG.Basics {
	/// <summary>
	/// Utilities like timestamp functionalities and applications standard info.
	/// </summary>
	public class BTools {

		/// <summary>returns title and version of the calling assembly.</summary>
		/// <returns>String with title and version</returns>
		public static string getApplInfo() {
			// GetCallingAssembly reports the assembly that called this method; with method
			// inlining that may be a different assembly.
			Assembly _ass = Assembly.GetCallingAssembly();
			object [] info;
			string ret;

			info = _ass.GetCustomAttributes(typeof (AssemblyTitleAttribute),true);
            // Throws IndexOutOfRangeException when the calling assembly has no
            // AssemblyTitleAttribute.
            AssemblyTitleAttribute titleAttr  = (AssemblyTitleAttribute) info[0];
			ret  = titleAttr.Title;
			AssemblyName assName = _ass.GetName();
			ret += " V" + assName.Version;

			return ret;
		}
		/// <summary>returns copyright informations about the Application.</summary>
		/// <returns>String with Copyright information</returns>
		public static string getCopyRight() {
			Assembly _ass = Assembly.GetCallingAssembly();
			object [] info;
			string ret;

			info = _ass.GetCustomAttributes(typeof (AssemblyCopyrightAttribute),true);
			AssemblyCopyrightAttribute  copyrightAttr  = (AssemblyCopyrightAttribute) info[0];
			ret  = copyrightAttr.Copyright;

			return ret;
		}

		/// <summary>
		/// extract a preformatted yyyy-mm-dd from a ISO DateTime string
		/// </summary>
		/// <param name="p_DateTime">string yyyy-mm-ddTHH:MM</param>
		/// <returns>string date extract</returns>
		public static string getDateFromISODateTime(string p_DateTime) {
			string ret = "";
			int i1 = p_DateTime.IndexOf('T');
			// A 'T' at position 0 or no 'T' gives ""; for example "2004-05-06T07:08" gives
			// "2004-05-06".
			if (i1>0) {
				ret     = p_DateTime.Substring(0,i1);
			}
			return ret;
		}
		/// <summary>
		/// if p_Enc has zero length then an Instance of Encoding.ASCII is
		/// returned, else the method tries to instantiate an Encoding object named by the parameter.
		/// </summary>
		/// <param name="p_Enc">string named Encoding</param>
		/// <returns>Encoding</returns>
		public static System.Text.Encoding getEncoding(string p_Enc) {
			System.Text.Encoding enc;

			// Throws NullReferenceException for null; unknown names throw ArgumentException from
			// GetEncoding.
			if (p_Enc.Length<1) {
				enc = System.Text.Encoding.ASCII;
			} else {
				enc = System.Text.Encoding.GetEncoding(p_Enc);
			}
			return enc;
		}

		#region timestamps 
		/// <summary>returns the given date with ISO formatting</summary>
		/// <param name="p_Date">the date to format</param>
		public static string getISODate(System.DateTime p_Date) {
			string ret;
			// "d2" pads to at least two digits, so the year is printed in full; for example year 5
			// gives "05", not "0005".
			ret = p_Date.Year.ToString("d2") +"-"+  p_Date.Month.ToString("d2") + "-"
					+ p_Date.Day.ToString("d2");
			return(ret);
		}

		/// <summary>returns the a date given with ISO formatting</summary>
		/// <param name="p_Date">the date to format</param>
		public static string getISODateTime(System.DateTime p_Date) {
			string ret;
			ret = p_Date.Year.ToString("d2") +"-"+  p_Date.Month.ToString("d2") + "-"
					+ p_Date.Day.ToString("d2");
			// Seconds are dropped; for example 2004-05-06 07:08:09 gives "2004-05-06T07:08".
			ret += "T" + p_Date.Hour.ToString("d2") + ":" + p_Date.Minute.ToString("d2");

			return(ret);
		}

		/// <summary>returns the formatted Hours and Minutes</summary>
		/// <param name="p_Time">the date to format</param>
		public static string getISOTime(System.DateTime p_Time) {
			string ret;
			ret = p_Time.Hour.ToString("d2") + ":" + p_Time.Minute.ToString("d2");
			return(ret);
		}

		/// <summary>Returns a ISO-formatted data</summary>
		/// <returns>String containing the date</returns>
		public static string getNowISODate() {
			string ret;
			// DateTime.Today has a zero time part; only the date part is used anyway.
			System.DateTime now = DateTime.Today;
			ret                 = getISODate(now);
			return(ret);
		}

		/// <summary>Returns an ISO formatted date and time</summary>
		/// <returns>String containing the date and time</returns>
		public static string getNowISODateTime() {
			string ret;
			System.DateTime now = DateTime.Now;
			ret                 = getISODateTime(now);
			return(ret);
		}

		/// <summary>Returns ISO formatted time</summary>
		/// <returns>String containing the time</returns>
		public static string getNowISOTime() {
			string time;
			System.DateTime now = DateTime.Now;
			time                = getISOTime(now);
			return(time);
		}

		/// <summary>
		/// extract a preformatted HH:MM from a ISO DateTime string
		/// </summary>
		/// <param name="p_DateTime">string yyyy-mm-ddTHH:MM</param>
		/// <returns>string Time extract</returns>
		public static string getTimeFromISODateTime(string p_DateTime) {
			string ret = "";
			int i1 = p_DateTime.IndexOf('T');
			// Unlike the date extract, a leading 'T' is accepted; with no 'T' the result is "".
			if (i1>-1) {
				ret     = p_DateTime.Substring(i1+1);
			}
			return ret;
		}
		#endregion
	}
}
