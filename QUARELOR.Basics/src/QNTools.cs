/*
 * Helpers shared by the forms: input checks that report a failure both in a result object and in a
 * message box, file-name cleanup, filling and reading combo boxes of DatLstEntry items bound
 * through label and val, assembly info strings, working-directory access, label/value lists read
 * from XML, and opening files. The combo helpers build on one another: fillUpCombo appends,
 * reFillUpCombo clears and then appends, fillUpComboForSel puts a blank row first, and the lookup
 * and selection helpers search the items these add.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using RG.Basics;

namespace QUARELOR.Basics
{
	public class QNTools 
	{	
		
		/// <summary>
		/// Localized texts, loaded once per instance, for the error boxes and the about block.
		/// </summary>
		public QNphrase m_QNphrase;

		public QNTools()
		{
			m_QNphrase=QNphrase.getLocalPhrases();
		} // QNTools

		/// <summary>
		/// Fails on null, on empty while p_mayNotBeEmpty is set, or on any character Char.IsDigit
		/// rejects; an empty value passes when emptiness is allowed. A failure puts the formatted
		/// message in the result and also shows it in an error box.
		/// </summary>
		public Rslt chkNumVal(string p_Val,string p_Src,bool p_mayNotBeEmpty)
		{	
			int vIx;
			int vLen;
			Rslt iRslt=new Rslt(true);
			bool vInErr=false;
			if(null==p_Val) 
			{
				vInErr=true;
			}
			else
			{
				vLen=p_Val.Length;
				if(vLen<1&&p_mayNotBeEmpty) 
				{
					vInErr=true;
				}
				else
				{
					if(vLen>0) 
					{
						vIx=0;
						for(;vIx<vLen;vIx++)
						{
							if(!Char.IsDigit(p_Val,vIx)) 
							{
								vInErr=true;
								// Shrinking vLen ends the loop at the first bad character, so for
								// "12a4" the loop stops after index 2.
								vLen=vIx;
							}
						}
					}
				}
			}
			if(vInErr) 
			{
				string vMsg= string.Format(m_QNphrase.errNoNumVal,p_Src);
				iRslt.setInError(vMsg);			
				MessageBox.Show(vMsg,m_QNphrase.lblErr,
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return iRslt;
		} // chkNumVal

		/// <summary>
		/// A non-empty value is returned in theString. A null or empty value leaves theString
		/// unset, puts an error in the result and shows the message.
		/// </summary>
		public RsltString chkVal(string p_Val,string p_Src)
		{
			RsltString iRslt=new RsltString();
			bool vInErr=false;
			if(null==p_Val) 
			{
				vInErr=true;
			}
			else
			{
				if(p_Val.Length<1) 
				{
					vInErr=true;
				}
				else
				{
					iRslt.theString=p_Val;
				}
			}
			if(vInErr) 
			{
				string vMsg= String.Format(m_QNphrase.errNoValSpec,p_Src);
				iRslt.setInError(vMsg);			
				MessageBox.Show(vMsg,m_QNphrase.lblErr,
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return iRslt;
		} // chkVal

		/// <summary>
		/// Each character Windows forbids in file names becomes an underscore, path separators
		/// included, so "a/b:c?" becomes "a_b_c_".
		/// </summary>
		public string clearFileName(string p_FileName)
		{
			string vRslt=p_FileName.Replace(@"\","_"); // backslash 
			vRslt=vRslt.Replace("/","_"); // slash
			vRslt=vRslt.Replace(":","_"); // :
			vRslt=vRslt.Replace("*","_"); // *
			vRslt=vRslt.Replace("?","_"); // ?
			vRslt=vRslt.Replace("\"","_"); // "
			vRslt=vRslt.Replace("<","_"); // less than
			vRslt=vRslt.Replace(">","_"); // greater than
			vRslt=vRslt.Replace("|","_"); // vertical bar
			return vRslt;
		} // clearFileName

		/// <summary>
		/// Adds every list entry after the combo's existing items, binds display to label and value
		/// to val, and then selects p_ix; -1 selects nothing.
		/// </summary>
		public void fillUpCombo(ref ComboBox p_CBox,ref DataLst p_DLst,int p_ix)
		{
			DatLstEntry vDLE;
			int vIx;
			int vCnt=p_DLst.Count;
			for(vIx=0;vIx<vCnt;vIx++)
			{
				vDLE=new DatLstEntry(p_DLst[vIx]);
				p_CBox.Items.Add(vDLE);
			}
			p_CBox.DisplayMember="label";
			p_CBox.ValueMember="val";
			p_CBox.SelectedIndex=p_ix;
			p_CBox.Refresh();
		} // fillUpCombo

		/// <summary>
		/// Puts a blank entry at index 0 unless the list already starts with an empty label, so the
		/// user can choose no filter; p_ix counts that blank row.
		/// </summary>
		public void fillUpComboForSel(ref ComboBox p_CBox, ref DataLst p_DLst,int p_ix)
		{
			if(p_DLst.Count>0) 
			{
				DatLstEntry vDLE=p_DLst[0];
				if(vDLE.label.Length>0) 
				{
					p_CBox.Items.Insert(0,new DatLstEntry("",""));
				}
			}
			else
			{
				p_CBox.Items.Insert(0,new DatLstEntry("",""));
			}
			fillUpCombo(ref p_CBox,ref p_DLst,p_ix);
		} // fillUpComboForSel

		/// <summary>
		/// Starts on the first row and moves only to a match after it, so an unknown value keeps
		/// the first row.
		/// </summary>
		public void fillUpComboForSel(ref ComboBox p_CBox, ref DataLst p_DLst,string p_Val)
		{
			fillUpComboForSel(ref p_CBox,ref p_DLst,0);
			int vIx=getIdxByVal(ref p_CBox,p_Val);
			if(vIx>0) 
			{
				p_CBox.SelectedIndex=vIx;
			}
		} // fillUpComboForSel

		public string getAboutInfoBlock()
		{
			object[] vAtts;
			string vRslt;

			Assembly iAsb=Assembly.GetCallingAssembly();
			vAtts=iAsb.GetCustomAttributes(typeof(AssemblyTitleAttribute),true); 
			AssemblyTitleAttribute  vAssyT=(AssemblyTitleAttribute)vAtts[0];
			vRslt=vAssyT.Title;
			AssemblyName vAssyName=iAsb.GetName();
			vRslt=vRslt+"\nV"+vAssyName.Version;
			
			vAtts=iAsb.GetCustomAttributes(typeof(AssemblyConfigurationAttribute),true); 
			AssemblyConfigurationAttribute vAssyConf=(AssemblyConfigurationAttribute)vAtts[0];
			vRslt=vRslt+"\nCustomization "+vAssyConf.Configuration;
			
			vAtts=iAsb.GetCustomAttributes(typeof(AssemblyCopyrightAttribute),true); 
			AssemblyCopyrightAttribute vAssyCopyr=(AssemblyCopyrightAttribute)vAtts[0];
			vRslt=vRslt+"\n"+vAssyCopyr.Copyright;
			
			vRslt=vRslt+"\n\n"+m_QNphrase.lblaQANProd;
			vRslt=vRslt+"\n"+m_QNphrase.lblQANURL;

			return vRslt;
		} // getAboutInfoBlock

		public string getApplInfo() 
		{
			object[] vAtts;
			string vRslt;

			Assembly iAsb=Assembly.GetCallingAssembly();
			vAtts=iAsb.GetCustomAttributes(typeof(AssemblyTitleAttribute),true); 
			AssemblyTitleAttribute  vAssyT=(AssemblyTitleAttribute)vAtts[0];
			vRslt=vAssyT.Title;
			AssemblyName vAssyName=iAsb.GetName();
			vRslt=vRslt+" V"+vAssyName.Version;
			
			return vRslt;
		} // getApplInfo

		/// <summary>
		/// Casts the selected item to DatLstEntry, so this needs a combo filled by these helpers
		/// and an item selected.
		/// </summary>
		public string getComboSelText(ref ComboBox p_CBox)
		{
			int vIx=p_CBox.SelectedIndex;
			string vRslt;
			{
				DatLstEntry vDLE=(DatLstEntry)p_CBox.Items[vIx];
				vRslt=vDLE.label;
			}
			return vRslt;
		} // getComboSelText

		public string getComboSelVal(ref ComboBox p_CBox)
		{
			int vIx=p_CBox.SelectedIndex;
			string vRslt;
			{
				DatLstEntry vDLE=(DatLstEntry)p_CBox.Items[vIx];
				vRslt=vDLE.val;
			}
			return vRslt;
		} // getComboSelVal

		/// <summary>
		/// Linear search by string equality on val. Setting vIx to vCnt stops at the first match,
		/// and -1 means no item matched.
		/// </summary>
		public int getIdxByVal(ref ComboBox p_CBox,string p_AVal)
		{
			int vIx;
			int vCnt;
			int vRslt=-1;

			vCnt=p_CBox.Items.Count;
			for(vIx=0;vIx<vCnt;vIx++)
			{
				DatLstEntry vDLE=(DatLstEntry)p_CBox.Items[vIx];
				if(p_AVal==vDLE.val) 
				{
					vRslt=vIx;
					vIx=vCnt;
				}
			}
			return vRslt;
		} // getIdxByVal

		public string getApplPth()
		{
			string vRslt=System.Environment.CurrentDirectory;
			vRslt+=@"\";
			return vRslt;
		} // getApplPath

		public void setApplPth(string p_Pth)
		{
			System.Environment.CurrentDirectory=p_Pth;			
		} // setApplPath

		/// <summary>
		/// Selects nodes by the XPath p_Path and builds one entry from each node's Lbl and Val
		/// subnodes. No match gives an error naming the path. A node that lacks either subnode
		/// takes the status of that lookup and ends the loop, and the entries read before it are
		/// kept.
		/// </summary>
		public DataLst getXDefLst(ref RsltXMLDoc p_xDoc,string p_Path) 
		{
			DataLst vRslt=new DataLst();
			vRslt.setOK();
			int vIx;
			int vCnt;
			string vLbl;
			string vCntn;
			XmlNode vXNd;
			RsltXMLNode vsRes;

			XmlNodeList vXNLst=p_xDoc.m_xDoc.SelectNodes(p_Path);
			vCnt=vXNLst.Count;
			if(1>vXNLst.Count) 
			{
				vRslt.setInError(String.Format(m_QNphrase.errPthNotF,p_Path));
			}
			else
			{
				vIx=0;
				for(;vIx<vCnt;vIx++) 
				{
					vXNd=vXNLst.Item(vIx);
					vsRes=((RsltXMLNode)vXNd).getSubNode("Lbl");
					if(vsRes.notOK()) 
					{
						vRslt.setRsltStat(vsRes,"Node 'Lbl' not found.");
						vIx=vCnt;
					}
					else
					{
						vLbl=vsRes.textFromHtml;
						vsRes=((RsltXMLNode)vXNd).getSubNode("Val");
						if(vsRes.notOK()) 
						{
							vRslt.setRsltStat(vsRes,"Node 'Val' not found.");
							vIx=vCnt;
						}
						else
						{
							vCntn=vsRes.textFromHtml; 
							vRslt.Add(new DatLstEntry(vLbl,vCntn));
						}
					}
				}
			}
			return vRslt;
		} // getXDefLst

		public void openFile(string p_FileName, string p_Verb="open") 
		{
			// Outside Unix, p_Verb, "open" by default, names the shell action. On Unix the verb is
			// dropped and the quoted name is passed to xdg-open as its argument.
			ProcessStartInfo pInfo=new ProcessStartInfo(p_FileName);
			pInfo.Verb=p_Verb;
			// Mono opens no document through the shell; under Unix the desktop's xdg-open,
			// started as a program, opens it in its viewer, which also prints it.
			if(Environment.OSVersion.Platform==PlatformID.Unix)
			{
				pInfo=new ProcessStartInfo("xdg-open","\""+p_FileName+"\"");
				pInfo.UseShellExecute=false;
			}
			Process.Start(pInfo);		

		} // openFile

		/// <summary>
		/// fillUpCombo only appends, so the items are cleared first.
		/// </summary>
		public void reFillUpCombo(ref ComboBox p_CBox,ref DataLst p_DLst,int p_ix)
		{
			p_CBox.Items.Clear();
			fillUpCombo(ref p_CBox,ref p_DLst,p_ix);
		} // reFillUpCombo

		/// <summary>
		/// After a removal, the combo is rebuilt and its first entry, if any is left, is selected.
		/// </summary>
		public void remByDataLstVal(ref ComboBox p_CBox,ref DataLst p_DLst,string p_AVal)
		{
			// Removes the entry from the data list, not from the combo, and rebuilds the combo
			// from that list. A value not in the list changes nothing.
			int vIx=p_DLst.getIdxByVal(p_AVal);
			if(vIx>-1) 
			{
				p_DLst.RemoveAt(vIx);
				reFillUpCombo(ref p_CBox,ref p_DLst,p_DLst.Count>0 ? 0 : -1);
			}
		} // remByDataLstVal

		/// <summary>
		/// Selects the item with this val. If no item has it, an entry with the value as both label
		/// and val is inserted at the top of the combo only and selected.
		/// </summary>
		public void selByDataLstVal(ref ComboBox p_CBox,string p_AVal)
		{
			int vIx=getIdxByVal(ref p_CBox,p_AVal);
			if(vIx<0) 
			{
				DatLstEntry vDLE=new DatLstEntry(p_AVal,p_AVal);
				p_CBox.Items.Insert(0,vDLE);
				p_CBox.SelectedIndex=0;
			}
			else
			{
				p_CBox.SelectedIndex=vIx;
			}
			p_CBox.Refresh();
		} // selByDataLstVal

	} // QNTools
} // QUARELOR.Basics
