using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using RG.Basics;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Summary description for SimpleLog.
	/// Basic logging class: writes directly to the log file.
	/// The access to the log file defines the 'critical sections'.
	/// </summary>
	public class SimpleLog
	{
		string m_FileName;
		
		/// <summary>
		/// Creates an instance of class SimpleLog.
		/// </summary>
		/// <param name="p_ApplName">The application name.</param>
		public SimpleLog(string p_ApplName)
		{
			lock (this)
			{
				// The log file sits in the current working directory, not beside the executable,
				// so the path depends on where the process was started.
				string p = Path.GetFullPath(".\\");
				m_FileName = p + p_ApplName + ".log";
				// Only an empty file is created here; existing logs are kept and appended to.
				if (!File.Exists(m_FileName))
				{
					StreamWriter tDis = File.CreateText(m_FileName);
					tDis.Close();
				}
			}
		}
		
		/// <summary>
		/// Writes one string into the log file.
		/// </summary>
		/// <param name="p_Message"> the message to write.</param>
		public void write2Log(string p_Message)
		{
			// Each write opens, appends and closes the file, so nothing stays open between calls
			// and the lock serialises writers on this instance.
			lock (this)
			{
				StreamWriter tDis = File.AppendText(m_FileName);
				tDis.WriteLine(p_Message);
				tDis.Flush();
				tDis.Close();
			}
		}

		/// <summary>
		/// Writes an Rslt error record into the log file.
		/// </summary>
		/// <param name="p_Res">The Rslt in error it will be passed by reference because it will 
		/// not be changed.</param>
		public void write2Log(ref IRslt p_Res)
		{
			lock (this)
			{
				// Only the time of day is written, so entries from different days cannot be told
				// apart by this stamp.
				string s = System.DateTime.Now.ToLongTimeString() + " Error report:";
				ArrayList l = p_Res.getRsltAddInfo();
				StreamWriter tDis = File.AppendText(m_FileName);

				tDis.WriteLine(s);
				s = "Status: " + p_Res.getRsltStatVal().ToString();
				tDis.WriteLine(s);
				int i;
				int max = l.Count;

				for(i=0;i<max;i++)
				{
					tDis.WriteLine(l[i]);
				}
				tDis.Flush();
				tDis.Close();
			}
		}

		/// <summary>
		/// Writes an exception report into the log file.
		/// </summary>
		/// <param name="p_Excp">A reference to the exception.</param>
		public void write2Log(ref Exception p_Excp)
		{
			// Locked like the other two overloads, so writes of one log do not interleave.
			lock (this)
			{
				string s = System.DateTime.Now.ToLongTimeString() + " Exception report:";
				StreamWriter tDis = File.AppendText(m_FileName);

				tDis.WriteLine(s);
				tDis.WriteLine("Exception '" + p_Excp.GetType().ToString() + "'");
				tDis.WriteLine("  at '" + p_Excp.TargetSite + "':");
				tDis.WriteLine("'" + p_Excp.Message + "'");
				tDis.WriteLine("Stack: ");
				tDis.WriteLine(p_Excp.StackTrace);

				tDis.Flush();
				tDis.Close();
			}
		}
	}
}
