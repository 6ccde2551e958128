using System.Windows.Forms;
using RG.Basics;

namespace QUARELOR.Basics{
	/// <summary>
	/// part of QN.basics - applicaion data kept togehtehr here.
	/// </summary>

	public enum AppStat {
		OK		= 0,
		Proc	= 1,
		Error	= 2
	}//end: enum AppStat

	/// <summary>
	/// Numeric values are fixed explicitly and should be kept stable.
	/// </summary>
	public enum QNAppl{
		Cmp		= 0,
		Ed		= 1,
		Ex		= 2,
		Pr		= 3,
		Fx		= 4,
		Set		= 5
	}//end: enum QNAppl
}//end: namespace QN.Basics
