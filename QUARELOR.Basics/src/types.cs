using System.Timers;

using System.Windows.Forms;
using RG.Basics;


namespace QUARELOR.Basics
{
	/// <summary>
	/// used as return value for the CTC selector dialog
	/// </summary>
	public class CTCdata
	{
		/// <summary>
		/// UID of the referenced test case.
		/// </summary>
		public  string m_RefUID;
		/// <summary>
		/// UID of the reference node inside the campaign.
		/// </summary>
		public  string m_UID;

		public CTCdata(ref string p_RefUID, ref string p_UID)
		{
			m_RefUID = p_RefUID;
			m_UID = p_UID;
		}
	}
	/// <summary>
	/// Argument for frmCTCSel constructor to preset search fields.
	/// </summary>
	public class CTCSelPresets 
	{
		public bool m_InclEx;
		public string m_Assgn;

		/// <summary>
		/// Default: no assignee filter and executed cases hidden.
		/// </summary>
		public CTCSelPresets()
		{
			m_InclEx = false;
			m_Assgn  = "";
		}
	}
}
