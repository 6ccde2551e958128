using System;

namespace RG.Basics {

	/// <summary>ToolsBase class to 
	/// <see cref="ToolsLocale"/>
	/// </summary>
	public class ToolsBase {

		/// <summary>ToolsBase class</summary>
		public ToolsBase() {
		}

		/// <summary>if error.condition is true then its message is 
		/// output, else nothing is done</summary>
		/// <param name="res">resource to test. If it is in error
		/// state, its contents are emited.</param>
		public static void handleErrors(IRslt res) {
			int i,ite;
			System.Collections.ArrayList s;
			// notOK is used as each implementation defines it, so an isEmpty RsltLst or table
			// prints nothing while an isEmpty Rslt prints.
			if (res.notOK()) {
				// The status is printed as its number, not its label.
				ToolsBase.println("Status: " + res.getRsltStatVal());
				ToolsBase.println("Last Message: " + res.getRsltLastMsg());
                // The last message is printed again as part of the full list.
                s   = res.getRsltAddInfo();
				ite = s.Count;
				if (ite>0) {
					ToolsBase.println("Messages:");
				}
				for (i=0;i<ite;i++) {
					ToolsBase.println((string)s[i]);
				}
			}
		}

		public static void handleExcp(Exception e) {
			// println of "\n" writes two line breaks.
			ToolsBase.println("\n");
			ToolsBase.println("Exception '"+e.GetType().ToString()+"'");
			ToolsBase.println("  at '"+e.TargetSite+"':");
			ToolsBase.println("'" +e.Message+"'");
			ToolsBase.println("Stack: ");
			ToolsBase.println(e.StackTrace);
		
		}
		public static void print(string a) {
			Console.Write(a);
		}

		public static void println(string a) {
			Console.WriteLine(a);
		}

	}
}
