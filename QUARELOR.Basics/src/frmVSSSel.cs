/*
 * Lets the user browse a SourceSafe database as a tree and pick file versions. Each choice is
 * collected both as a display line in lstSrc and as a six-field row in m_RsltLst. The constructor
 * opens the database and fills the tree through init and the recursive addItems, and only file
 * nodes carry their item in Tag. Choosing Select from a file's context menu rebuilds the file's
 * path with getPPath, lists its versions in frmVSSVerSel and passes the chosen row to addSel.
 * Failures are recorded in m_Rslt, which the IRslt members expose by delegation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using RG.Basics;
using SourceSafeTypeLib;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Dialog for selecting VSS elements.
	/// </summary>
	public class frmVSSSel : System.Windows.Forms.Form,IRslt
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.MenuItem menuSel;
		private System.Windows.Forms.ContextMenu ctxtMenuSel;
		/// <summary>
		/// Nesting count shared by disableSelBut and enableSelBut. Select is disabled only when the
		/// count goes from 0 to 1 and enabled only when it returns to 0.
		/// </summary>
		private int m_SelLockCnt;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.ListBox lstSrc;
		private System.Windows.Forms.ContextMenu ctxtMenuSrcLst;
		private System.Windows.Forms.MenuItem ctxtRemove;
	
	
		
        protected Rslt m_Rslt;
		/// <summary>
		/// Holds one string[6] per chosen version: branch, file name, version, date, time and user.
		/// It is kept index for index with the lines in lstSrc, and ctxtRemove_Click relies on
		/// that.
		/// </summary>
		public ArrayList m_RsltLst;
		public string m_VSSDBPath;
		private VSSDatabase m_VSSDB;

		public frmVSSSel(string p_VSSDBPath,string p_UserID)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// create and format result object
			m_Rslt=new Rslt(true);
			init(ref p_VSSDBPath,ref p_UserID);
		} // end constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			} // end if..
			
			base.Dispose( disposing );
		} // end Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(frmVSSSel));
            treeView = new System.Windows.Forms.TreeView();
            ctxtMenuSel = new System.Windows.Forms.ContextMenu();
            menuSel = new System.Windows.Forms.MenuItem();
            butCancel = new System.Windows.Forms.Button();
            butSelect = new System.Windows.Forms.Button();
            lblUser = new System.Windows.Forms.Label();
            txtUser = new System.Windows.Forms.TextBox();
            lstSrc = new System.Windows.Forms.ListBox();
            ctxtMenuSrcLst = new System.Windows.Forms.ContextMenu();
            ctxtRemove = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Anchor = (
                (System.Windows.Forms.AnchorStyles)(
                    (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.ContextMenu = this.ctxtMenuSel;
            this.treeView.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(637, 428);
            this.treeView.TabIndex = 1;
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // ctxtMenuSel
            // 
            this.ctxtMenuSel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuSel });
            // 
            // menuSel
            // 
            this.menuSel.Index = 0;
            this.menuSel.Text = "Select";
            this.menuSel.Click += new System.EventHandler(this.menuSel_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.butCancel.Location = new System.Drawing.Point(435, 544);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(87, 32);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            // 
            // butSelect
            // 
            this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSelect.Enabled = false;
            this.butSelect.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.butSelect.Location = new System.Drawing.Point(536, 544);
            this.butSelect.Name = "butSelect";
            this.butSelect.Size = new System.Drawing.Size(86, 32);
            this.butSelect.TabIndex = 3;
            this.butSelect.Text = "Select";
            // 
            // lblUser
            // 
            this.lblUser.Anchor = (
                (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblUser.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.lblUser.Location = new System.Drawing.Point(10, 544);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(72, 18);
            this.lblUser.TabIndex = 5;
            this.lblUser.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Anchor = (
                (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.txtUser.BackColor = System.Drawing.Color.White;
            this.txtUser.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.txtUser.Location = new System.Drawing.Point(82, 539);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new System.Drawing.Size(105, 26);
            this.txtUser.TabIndex = 6;
            // 
            // lstSrc
            // 
            this.lstSrc.Anchor = (
                (System.Windows.Forms.AnchorStyles)(
                    ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSrc.ContextMenu = this.ctxtMenuSrcLst;
            this.lstSrc.Font = new System.Drawing.Font(
                    "Microsoft Sans Serif",
                    10F,
                    System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.lstSrc.ItemHeight = 20;
            this.lstSrc.Location = new System.Drawing.Point(0, 439);
            this.lstSrc.Name = "lstSrc";
            this.lstSrc.Size = new System.Drawing.Size(637, 64);
            this.lstSrc.TabIndex = 7;
            // 
            // ctxtMenuSrcLst
            // 
            this.ctxtMenuSrcLst.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.ctxtRemove });
            this.ctxtMenuSrcLst.Popup += new System.EventHandler(this.ctxtMenuSrcLst_Popup);
            // 
            // ctxtRemove
            // 
            this.ctxtRemove.Index = 0;
            this.ctxtRemove.Text = "Remove";
            this.ctxtRemove.Click += new System.EventHandler(this.ctxtRemove_Click);
            // 
            // frmVSSSel
            // 
            this.AcceptButton = this.butSelect;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(639, 582);
            this.Controls.Add(this.lstSrc);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSelect);
            this.Controls.Add(this.treeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVSSSel";
            this.Text = "VSS Selector";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void addSel(int p_i, ref string[,] p_iInfoLst)
		{
			int c;
			string wPath,wBranch,wFile;
			string[] wStrArr=new string[6];

			wPath=p_iInfoLst[p_i,0];
			// Splits at the last slash and keeps the slash on the branch side, so "$/Proj/a.cs"
			// gives branch "$/Proj/" and file "a.cs".
			c=wPath.LastIndexOf("/");
			wBranch=wPath.Substring(0,c+1);
			wFile=wPath.Substring(c+1);

			wStrArr[0]=wBranch;
			wStrArr[1]=wFile;
			wStrArr[2]=p_iInfoLst[p_i,1];
			wStrArr[3]=p_iInfoLst[p_i,2];
			wStrArr[4]=p_iInfoLst[p_i,3];
			wStrArr[5]=p_iInfoLst[p_i,4];
			m_RsltLst.Add(wStrArr);

			// Builds a display line such as "$/Proj/a.cs; V3; date time; user". It is added in the
			// same order as the row so both lists stay aligned.
			wPath=p_iInfoLst[p_i,0]
				+"; V"+p_iInfoLst[p_i,1]
				+"; "+p_iInfoLst[p_i,2]
				+" "+p_iInfoLst[p_i,3]
				+"; "+p_iInfoLst[p_i,4];
			
			lstSrc.Items.Add(wPath);
		} // end addSel

	

		/// <summary>
		/// Opens the database of the given ini file for the user and fills the tree with its
		/// projects and files; a failure is kept in the form's status and shown in the tree.
		/// </summary>
		private void init(ref string p_VSSDBPath,ref string p_UserID)
		{
			CheckForIllegalCrossThreadCalls=false;
			m_RsltLst=new ArrayList();
			m_VSSDBPath=p_VSSDBPath;
			txtUser.Text=p_UserID;
			try
			{
				m_VSSDB=new VSSDatabase();
				m_VSSDB.Open(p_VSSDBPath,p_UserID,"");
				TreeNode wRoot=new TreeNode("$");
				addItems(wRoot,m_VSSDB.get_VSSItem("$/",false));
				treeView.Nodes.Add(wRoot);
				wRoot.Expand();
			}
			catch(Exception wExcp)
			{
				setRsltByExcp(wExcp);
				// The exception message becomes the only tree node, and it has no Tag, so nothing
				// can be selected.
				treeView.Nodes.Add(wExcp.Message);
			} // end try
		} // end init

		/// <summary>
		/// Adds the projects and files of a project below its node; file nodes carry their item.
		/// </summary>
		private void addItems(TreeNode p_tNode,VSSItem p_Proj)
		{
			foreach(VSSItem wItem in p_Proj.Items)
			{
				TreeNode wNode=p_tNode.Nodes.Add(wItem.Name);
				// Type 0 is handled as a project and filled recursively. Any other type is a file
				// and gets its item as Tag, which marks the node as selectable.
				if(wItem.Type==0)
				{
					addItems(wNode,wItem);
				}
				else
				{
					wNode.Tag=wItem;
				} // end if project
			} // end foreach
		} // end addItems

		private void disableSelBut()
		{
			m_SelLockCnt++;
			if(m_SelLockCnt==1)
			{
				butSelect.Enabled=false;
			}
		} // end disableSelBut

		private void enableSelBut()
		{
			m_SelLockCnt--;
			if(m_SelLockCnt==0)
			{
				butSelect.Enabled=true;
			}
		} // end enableSelBut

	
        private string getPPath(System.Windows.Forms.TreeNode p_tNode)
        {
            string wRetVal = "";
            // Rebuilds the SourceSafe path from the node texts. The root always maps to "$", so a
            // file node a.cs under Proj gives "$/Proj/a.cs".
            if (p_tNode.Parent != null)
            {
                wRetVal = getPPath(p_tNode.Parent);
                wRetVal += "/"; 
                wRetVal += p_tNode.Text;

            }
            else
            {
                wRetVal="$";
            } // end if-else
            return wRetVal;
        } // end getPPath

		/// <summary>
		/// Only a file can be selected; its versions are offered by the context menu.
		/// </summary>
		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			menuSel.Enabled=(e.Node.Tag!=null);
		} // end treeView_AfterSelect

		/// <summary>
		/// Shows the versions of the selected file, {path, version, date, time, user} a row, and
		/// adds the one chosen; Select stays locked while the version dialog is open.
		/// </summary>
		private void menuSel_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode wNode=treeView.SelectedNode;
			if(wNode==null || wNode.Tag==null)
			{
				return;
			}
			// The lock is taken before the try and released after the catch, so the count balances
			// whether or not the lookup throws. Because the count then returns to 0, Select is
			// enabled from here on even though it starts disabled.
			disableSelBut();
			try
			{
				string wPath=getPPath(wNode);
				System.Collections.Generic.List<VSSVersion> wVers=m_VSSDB.get_VSSItem(wPath,false).Versions;
				string[,] wInfoLst=new string[wVers.Count,5];
				for(int i=0;i<wVers.Count;i++)
				{
					wInfoLst[i,0]=wPath;
					wInfoLst[i,1]=wVers[i].VersionNumber.ToString();
					wInfoLst[i,2]=BTools.getISODate(wVers[i].Date);
					wInfoLst[i,3]=BTools.getISOTime(wVers[i].Date);
					wInfoLst[i,4]=wVers[i].Username;
				} // end for
				frmVSSVerSel wDial=new frmVSSVerSel(wInfoLst);
				// m_Idx indexes the rows of wInfoLst, so it has to lie within 0 to Count-1; -1
				// means nothing was chosen.
				if(wDial.ShowDialog()==DialogResult.OK && wDial.m_Idx>-1)
				{
					addSel(wDial.m_Idx,ref wInfoLst);
				} // end if chosen
				wDial.Dispose();
			}
			catch(Exception wExcp)
			{
				setRsltByExcp(wExcp);
				MessageBox.Show(wExcp.Message);
			} // end try
			enableSelBut();
		} // end menuSel_Click

		private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click selects the node under the pointer so the context menu acts on it. On
			// empty space GetNodeAt gives null, and menuSel_Click then returns without effect.
			if(e.Button==MouseButtons.Right)
			{
				System.Windows.Forms.TreeNode wSelNode;
				wSelNode=treeView.GetNodeAt(e.X,e.Y);
				treeView.SelectedNode=wSelNode;
			}  // end if MouseButtons	
		} // end treeView_MouseUp

		private void ctxtMenuSrcLst_Popup(object sender, System.EventArgs e)
		{
			// Remove is offered only while a line in lstSrc is selected.
			if(lstSrc.SelectedIndex>-1)
			{
				ctxtRemove.Visible=true;
			}
			else
			{
				ctxtRemove.Visible=false;
			} // end ctxtRemove
		} // end ctxtMenuSrcLst_Popup

		private void ctxtRemove_Click(object sender, System.EventArgs e)
		{
			int selIndex;

			if(lstSrc.SelectedIndex>-1)
			{
				selIndex=lstSrc.SelectedIndex;
				lstSrc.Items.RemoveAt(selIndex);
				// Removing the same index from m_RsltLst keeps it aligned with lstSrc.
				m_RsltLst.RemoveAt(selIndex);
			} // end if outside
		} // end ctxtRemove_Click

		#region IRslt-Members

		public void addRsltAddInfo(IRslt p_Res)
		{
			m_Rslt.addRsltAddInfo(
				p_Res);
		} // end addRsltAddInfo

		public void addRsltAddInfo(string p_Info)
		{
			m_Rslt.addRsltAddInfo(
				p_Info);
		} // end addRsltAddInfo

		public bool checkRslt(IRslt p_Res)
		{
			return m_Rslt.checkRslt(
				p_Res);
		} // end checkRslt

		public bool emptyIsOK(IRslt p_Res)
		{
			// An empty result leaves the form's status untouched. Any other status is merged
			// through checkRslt before isOK is read.
			if(p_Res.getRsltStatVal()
				!=RsltStatVal.isEmpty)
			{
				checkRslt(
					p_Res);
			} // end if empty
			return isOK();
		} // emptyIsOK

		public ArrayList getRsltAddInfo()
		{
			return m_Rslt.getRsltAddInfo();
		} // end getRsltAddInfo

		public string getRsltLastMsg()
		{
			return m_Rslt.getRsltLastMsg();
		} // end getRsltLastMsg

		public int getRsltStatVal()
		{
			return m_Rslt.getRsltStatVal();
		} // end getRsltStatVal

		public Rslt getRslt()
		{
			return m_Rslt.getRslt();
		} // end getRslt
	

		public bool isInStat(int p_Stat)
		{
			bool retVal=false;
			int status;

			// Returns true only when the stored status equals p_Stat exactly.
			status=m_Rslt.getRsltStatVal();
			if(status==p_Stat)
			{
				retVal=true;
			} // end if status
			return retVal;
		} // end isInStat
	

		public bool isOK()
		{
			return m_Rslt.isOK();
		} // end isOK

		public bool notOK()
		{
			return m_Rslt.notOK();
		} // end notOK

		public void resetRslt()
		{
			m_Rslt.resetRslt();
		} // end resetRslt

		public void setInError(string p_ErrMsg)
		{
			m_Rslt.setInError(
				p_ErrMsg);
		} // end setInError

		public void setOK()
		{
			m_Rslt.setOK();
		} // end setOK

		public void setRsltByExcp(Exception p_Excp)
		{
			m_Rslt.setRsltByExcp(p_Excp);
		} // setRsltByExcp


		public void setRsltStat(IRslt p_aRes)
		{
			m_Rslt.setRsltStat(p_aRes);
		} // end setRsltStat

		public void setRsltStat(IRslt p_aRes, string p_Err)
		{
			m_Rslt.setRsltStat(p_aRes,p_Err);
		} // end setRsltStat

		public void setRsltStat(int p_aResStat)
		{
			m_Rslt.setRsltStat(p_aResStat);
		} // end setRsltStat

		public void setRsltStat(int p_aResStat, string p_LastMsg)
		{
			m_Rslt.setRsltStat(p_aResStat,p_LastMsg);
		} // end setRsltStat

	#endregion
	} // end class frmVSSSel

} // end namespace QN.Basics
