/*
 * Loads the XML subtree for the UID given to the constructor on the first activation. It turns the
 * nested CmpgnTCSet elements into a tree of TCSLstEntry objects in m_TCSetLst and shows that tree
 * as flat ListView rows that expand and collapse on double-click. Each row's TCLstTag holds its
 * level and an index path into m_TCSetLst, and the lookup helpers walk that path back to the
 * entry, so rows and tree must stay in step. The assignee and include-executed filters are applied
 * while loading, and Refresh clears the rows and loads again. Choosing a RefCTC row adds its
 * RefUID and UID to m_RsltLst, while the dialog's own result state sits in m_Rslt behind the IRslt
 * members.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using RG.Basics;
using RG.XMLDB;

namespace QUARELOR.Basics
{
	public class frmCTCSel : Form, IRslt 
	{
		/// <summary>
		/// Top-level set entries in load order; a tag's first index selects one of them, and each
		/// entry's m_TCLst holds its nested set entries first and then the case entries that passed
		/// the filters.
		/// </summary>
		private ArrayList m_TCSetLst;

		/// <summary>
		/// True until the first Activated event, which clears it and loads the list once.
		/// </summary>
		private bool m_DialIsNew;

		/// <summary>
		/// Distances from the form's width or height to the list size, the width of the list's
		/// third column, the button positions and the filter group's top, taken once in init();
		/// frmCTCSel_Resize subtracts them from the new form size.
		/// </summary>
		private int m_lstvTCDW;
		private int m_lstvTCDH;
		private int m_colDW;
		private int m_butSelDT;
		private int m_butSelDL;
		private int m_butCnDT;
		private int m_butCnDL;
		private int m_grpFltDT;

		private QNGUIservice m_GUIserv;
		private QNpresets m_Presets;
		private string m_loadUID;
		private XMLDB m_xDB;

		/// <summary>
		/// Receives a CTCdata on each selectSel call and is never cleared here, so repeated
		/// selections accumulate.
		/// </summary>
		public RsltLst m_RsltLst;

		/// <summary>
		/// The object handed to the constructor; Refresh writes the current filter values back into
		/// it, so a caller holding the same object sees them.
		/// </summary>
		public CTCSelPresets m_SelPresets;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpFilter;
		private System.Windows.Forms.TextBox txtAssgn;
		private System.Windows.Forms.Label lblPrio;
		private System.Windows.Forms.Button butRefresh;
		private System.Windows.Forms.CheckBox chkInclEx;
		private System.Windows.Forms.ListView lstvTC;
		private System.Windows.Forms.ColumnHeader colHeadTitle;
		private System.Windows.Forms.ColumnHeader colHeadAssgnd;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butSelect;
		private System.Windows.Forms.ColumnHeader colHead1;
		private System.Windows.Forms.ImageList imgLstNav;

		/// <summary>
		/// Result state that all the IRslt members below forward to.
		/// </summary>
		protected Rslt m_Rslt;

		#region IRslt
		//---------------------------------

		public void addRsltAddInfo(IRslt p_Res)
		{
			this.m_Rslt.addRsltAddInfo(p_Res);
		}
		public void addRsltAddInfo(string p_Info)
		{
			this.m_Rslt.addRsltAddInfo(p_Info);
		}
		public bool checkRslt(IRslt p_Res)
		{
			return this.m_Rslt.checkRslt(p_Res);
		}
		public bool emptyIsOK(IRslt p_Res)
		{
			// An empty result leaves this dialog's state unchanged; any other status is merged
			// through checkRslt before this dialog's own isOK is returned.
			if( p_Res.getRsltStatVal() != RsltStatVal.isEmpty)
			{
				checkRslt(p_Res);
			}

			return isOK();
		}
		public ArrayList getRsltAddInfo()
		{
			return this.m_Rslt.getRsltAddInfo();
		}
		public string getRsltLastMsg()
		{
			return this.m_Rslt.getRsltLastMsg();
		}
		public int getRsltStatVal()
		{
			return this.m_Rslt.getRsltStatVal();
		}
		public Rslt getRslt()
		{
			return m_Rslt.getRslt();
		}

		public bool isInStat(int p_Stat)
		{
			bool l_Eq = false;
			int l_RsltStat = m_Rslt.getRsltStatVal();
			
			if (l_RsltStat == p_Stat)
			{
				l_Eq = true;
			}

			return l_Eq; 
		}

		public bool isOK()
		{
			return this.m_Rslt.isOK();
		}

		public bool notOK()
		{
			return this.m_Rslt.notOK();
		}
		public void resetRslt()
		{
			this.m_Rslt.resetRslt();
		}
		public void setInError(string p_ErrMsg)
		{
			this.m_Rslt.setInError(p_ErrMsg);
		}
		public void setOK()
		{
			this.m_Rslt.setOK();
		}
		public void setRsltByExcp(Exception p_Excp)
		{
			this.m_Rslt.setRsltByExcp(p_Excp);
		}
		public void setRsltStat(IRslt p_aRes)
		{
			this.m_Rslt.setRsltStat(p_aRes);
		}
		public void setRsltStat(IRslt p_aRes, string p_Err)
		{
			this.m_Rslt.setRsltStat(p_aRes, p_Err);
		}
		public void setRsltStat(int p_aResStat)
		{
			this.m_Rslt.setRsltStat(p_aResStat);
		}
		public void setRsltStat(int p_aResStat, string p_LastMsg)
		{
			this.m_Rslt.setRsltStat(p_aResStat, p_LastMsg);
		}
		//---------------------------------
		#endregion

		public frmCTCSel (XMLDB p_xDB, string p_CmpUID, CTCSelPresets p_SelPresets, QNpresets p_Presets)
		{
			// Controls must exist before init() reads their sizes and positions.
			InitializeComponent();

			m_xDB = p_xDB;

			// m_Presets has to be set before init, because setClrs and the localized captions read
			// it.
			m_Presets = p_Presets;
			m_loadUID = p_CmpUID;

			//--- setup dialog fields etc -----------------
			//
			init (ref p_SelPresets);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Removes the rows below p_idx while their icon index is greater than this row's, stopping
		/// at the first row that is not or at the end of the list, then shows the collapsed icon
		/// for the row's level. For an expanded top-level row (icon 1) followed by rows with icons
		/// 2, 3, 5 and then a top-level row with icon 0, the three middle rows go and the loop
		/// stops at the icon 0 row.
		/// </summary>
		private void collapseVEntry (int p_idx)
		{
			bool l_DoIt;
			int l_ix;
			int l_ImgId;
			int l_ImgIN;
			int l_Lvl;

			ListViewItem l_LstvItem = lstvTC.Items[p_idx];

			l_ImgId = l_LstvItem.ImageIndex;

			TCLstTag l_Tag = (TCLstTag) l_LstvItem.Tag;
			l_Lvl = l_Tag.m_Lvl;

			//clear sub items
			l_ix = p_idx + 1;
			if( l_ix < lstvTC.Items.Count)
			{
				l_DoIt = true;
			}
			else
			{
				l_DoIt = false;
			}
			while (l_DoIt)
			{
				l_ImgIN = lstvTC.Items[l_ix].ImageIndex;
				if( l_ImgIN > l_ImgId )
				{
					// After RemoveAt the next row moves into l_ix, so the index stays where it is.
					lstvTC.Items.RemoveAt(l_ix); 

					if( l_ix < lstvTC.Items.Count)
					{
						l_DoIt = true;
					}
					else
					{
						l_DoIt = false;
					}
				}
				else
				{
					l_DoIt = false;
				}
			}

			//set collapsed
			l_LstvItem.ImageIndex = 3 * l_Lvl;

		}

		/// <summary>
		/// Inserts one row per child of the set behind p_idx directly below it, in m_TCLst order,
		/// and gives the row its expanded icon, 3 * level + 1. Only set rows at level 0 or 1 are
		/// expanded; a row at a deeper level only shows the restriction message.
		/// </summary>
		private void expandVEntry(int p_idx)
		{
			int l_subIx;
			int l_i;
			int l_ix;
			int l_Lvl;
			int l_LvlN;
			int[] l_IdxTin;
			int[] l_IdxTmod;

			ListViewItem l_LstvItem = lstvTC.Items[p_idx];

			TCLstTag l_Tag = (TCLstTag) l_LstvItem.Tag;
			l_Lvl = l_Tag.m_Lvl;

			if (l_Lvl > 1 )
			{
				MessageBox.Show("More than two levels of grouping is not suported.", "Restriction", MessageBoxButtons.OK);
			}

			if(l_Tag.m_isTCSet && l_Lvl < 2)
			{
				TCSLstEntry l_TCS = getTCSEntryByLstTag(l_Tag);

				l_IdxTin = l_Tag.m_Idx;

				l_subIx = l_TCS.m_TCLst.Count;

				l_ix = p_idx;

				l_LvlN = l_Lvl + 1;

				for (int i = 0; i < l_subIx; i++)
				{
					TCLstEntBase l_TCSe = (TCLstEntBase) ((ArrayList) (l_TCS.m_TCLst))[i];

					ListViewItem l_Item = new ListViewItem();

					if (l_TCSe.m_isSet)
					{
						// Child icons follow the 3-per-level scheme: a set at level 0 gets 3
						// (collapsed, level 1), a case gets 2. The list holds two levels of icons,
						// so a deeper set keeps the level-1 icon and expanding it shows the
						// restriction.
						l_Item.ImageIndex = Math.Min(3 * l_Lvl + 3, 3);
					}
					else
					{
						// A case's icon is chosen from the parent's level, e.g. 2 below a level-0
						// set and 5 below a level-1 set.
						l_Item.ImageIndex = 3 * l_Lvl + 2;
					}

					// The child's path copies the parent's first l_LvlN entries and puts its own
					// position at l_LvlN; the fourth child of a top-level row with path {2,-1,-1}
					// gets {2,3,-1} at level 1. Three slots cover levels 0 to 2.
					l_IdxTmod = new int[] {-1, -1, -1};

					for(l_i = 0; l_i < l_LvlN; l_i++)
					{
						l_IdxTmod[l_i] = l_IdxTin[l_i];
					}

					l_IdxTmod[l_LvlN] = i;

					l_Item.SubItems.Add(l_TCSe.m_Title);
					l_Item.SubItems.Add(l_TCSe.m_Assgn);
					l_Item.Tag = new TCLstTag(l_TCSe.m_isSet, l_LvlN, l_IdxTmod);

					// Incrementing before the insert puts each child just below the one before it,
					// keeping m_TCLst order.
					l_ix++;
					lstvTC.Items.Insert(l_ix,l_Item);
				}

				l_LstvItem.ImageIndex = 3 * l_Lvl + 1;
			}
		}

		/// <summary>
		/// Reads the subtree for m_loadUID and appends rows through loadLst without clearing, so
		/// the list must be empty before each call; a failed read or parse is shown through
		/// handleErr.
		/// </summary>
		private void fillLst()
		{
			Rslt	l_Res = new Rslt(true);
			XMLDBNode l_TCSelNode = m_xDB.getXMLsubTree(ref this.m_loadUID);

			if(l_Res.checkRslt(l_TCSelNode))
			{
				XmlDocument l_XDoc = l_TCSelNode.m_xDoc;

				l_Res = loadLst(l_XDoc);
			}

			if( l_Res.notOK() )
			{
				handleErr(l_Res, this.m_Presets.m_QNphrase.errCmpgnLoadFailed);
			}

			// Buttons are re-enabled even after a load error so the user can retry or cancel; Select
			// only for a selected case row.
			this.butCancel.Enabled = true;
			lstvTC_SelectedIndexChanged(this, EventArgs.Empty);
			this.butRefresh.Enabled = true;
		}

		/// <summary>
		/// m_Idx[0] picks the top-level entry and each of m_Idx[1] to m_Idx[m_Lvl - 1] steps into
		/// m_TCLst; for a level-2 tag {1,0,3} this gives m_TCSetLst[1].m_TCLst[0]. A level-0 tag
		/// has no parent and yields null.
		/// </summary>
		private TCSLstEntry getParentTCSByLstTag(TCLstTag p_Tag)
		{
			int l_i;
			int l_Lvl;
			int[] l_Idx;
			TCSLstEntry l_TCSEntry = null;

			l_Lvl = p_Tag.m_Lvl;
			if(l_Lvl > 0)
			{
				l_Idx = p_Tag.m_Idx;

				l_TCSEntry = (TCSLstEntry) m_TCSetLst[l_Idx[0]];

				for (l_i = 1; l_i < l_Lvl; l_i++)
				{
					l_TCSEntry =(TCSLstEntry) ((ArrayList) (l_TCSEntry.m_TCLst))[l_Idx[l_i]];
				}
			}

			return l_TCSEntry;
		}

		private TCLstEntry getTCEntryByLstTag(TCLstTag p_Tag)
		{
			TCLstEntry l_TCEntry;
			TCSLstEntry l_TCSEntry = getParentTCSByLstTag(p_Tag);

			// Picks position m_Idx[m_Lvl] inside the parent set; for {1,0,3} at level 2 that is
			// element 3 of m_TCSetLst[1].m_TCLst[0].
			l_TCEntry = (TCLstEntry) ((ArrayList) (l_TCSEntry.m_TCLst))[p_Tag.m_Idx[p_Tag.m_Lvl]];

			return l_TCEntry;

		}

		/// <summary>
		/// Follows the whole path, m_Idx[0] to m_Idx[m_Lvl], so the tag must belong to a set row;
		/// {1,0,-1} at level 1 yields m_TCSetLst[1].m_TCLst[0].
		/// </summary>
		private TCSLstEntry getTCSEntryByLstTag(TCLstTag p_Tag)
		{
			int l_i;
			int l_Lvls;
			int[] l_Idx;
			
			l_Idx = p_Tag.m_Idx;

			TCSLstEntry l_TCSEntry = (TCSLstEntry) m_TCSetLst[l_Idx[0]];

			l_Lvls = p_Tag.m_Lvl + 1;

			for (l_i = 1; l_i < l_Lvls; l_i++)
			{
				l_TCSEntry = (TCSLstEntry) ((ArrayList) (l_TCSEntry.m_TCLst))[l_Idx[l_i]];
			}

			return l_TCSEntry;
		}

		private void handleExcp (Exception p_Excp)
		{
			m_GUIserv.dispExcp(p_Excp);
		}
		private void handleErr (IRslt p_Res, string p_Msg)
		{
			p_Res.addRsltAddInfo(p_Msg);
			m_GUIserv.dispError(p_Res);
		}
		/// <summary>
		/// Shared setup: colours, the GUI service, a new m_Rslt and the layout margins, which are
		/// taken from the designer sizes before the form is first shown.
		/// </summary>
		private void init()
		{
			setClrs();

			m_GUIserv = new QNGUIservice(m_Presets.m_QNphrase);

			m_Rslt = new Rslt();

			m_DialIsNew = true;

			int l_W;
			int l_H;

			l_W = this.Width;
			l_H = this.Height;

			m_lstvTCDW = l_W - this.lstvTC.Width;
			m_lstvTCDH = l_H - this.lstvTC.Height;

			// Only column 2, the assignee column, follows the width: a form 100 pixels wider gives
			// that column 100 more pixels.
			m_colDW = l_W - this.lstvTC.Columns[2].Width;

			m_butSelDT = l_H - this.butSelect.Top;
			m_butSelDL = l_W - this.butSelect.Left;

			m_butCnDT = l_H - this.butCancel.Top;
			m_butCnDL = l_W - this.butCancel.Left;

			m_grpFltDT = l_H - this.grpFilter.Top;

			// Refresh and Select stay off until fillLst ends the first load.
			this.butRefresh.Enabled = false;
			this.butSelect.Enabled = false;

			//--- localized	--------------------
			Text = m_Presets.m_QNphrase.lblSelCTC;

			butCancel.Text = m_Presets.m_QNphrase.blblCancel;
			butSelect.Text = m_Presets.m_QNphrase.blblSelect;
			colHeadAssgnd.Text = m_Presets.m_QNphrase.lblAssgnd;
			colHeadTitle.Text = m_Presets.m_QNphrase.lblTitle;
			//---------------------------------------


			m_RsltLst = new RsltLst();
		}
		
		/// <summary>
		/// An exception during setup is shown through handleExcp instead of leaving the
		/// constructor, and setOK is reached only when every step ran.
		/// </summary>
		private void init(ref CTCSelPresets p_SelPresets)
		{
			try
			{
				init();

				grpFilter.Visible = true;

				//--- setup dialog fields etc -----------------
				//
				m_SelPresets = p_SelPresets;

				//--- localized	--------------------
				this.butRefresh.Text = m_Presets.m_QNphrase.blblRefresh;
				this.chkInclEx.Text = m_Presets.m_QNphrase.lblInclExd;
				this.grpFilter.Text = m_Presets.m_QNphrase.lblSelFilt;
				//---------------------------------------

				this.txtAssgn.Text = p_SelPresets.m_Assgn;
				this.chkInclEx.Checked =  p_SelPresets.m_InclEx;

				setOK();
			}
			catch( Exception l_Excp )
			{
				handleExcp (l_Excp);
			}
		}

		/// <summary>
		/// Builds m_TCSetLst anew from the single /Cmpgn/TCSList element and adds a collapsed
		/// level-0 row for each top-level CmpgnTCSet that still holds an entry after filtering.
		/// Zero or several TCSList elements set the result in error and add no rows.
		/// </summary>
		private Rslt loadLst(XmlDocument p_XDoc)
		{
			bool l_bAss;
			bool l_bWoExd;
			int l_N;
			int l_TCSCount;
			Rslt l_rRes = new Rslt(true);
			TCSLstEntry l_TCSe;
			RsltXMLNode l_TCSnode;
			RsltXMLNode l_TCSsetNode;
			XmlNodeList l_nlTCSet;
			XmlNodeList l_nlCmpgn = p_XDoc.SelectNodes("/Cmpgn/TCSList");

			// Executed cases are left out unless the box is checked, and the assignee is compared
			// only when the text box is not empty.
			l_bWoExd =! chkInclEx.Checked;
			l_bAss = (txtAssgn.Text.Length > 0);

			if (l_nlCmpgn.Count != 1)
			{
				l_rRes.setInError(m_Presets.m_QNphrase.errInvXML);
			}
			else
			{
				l_TCSsetNode = (RsltXMLNode) l_nlCmpgn.Item(0);

				l_nlTCSet = (l_TCSsetNode.m_xNode).SelectNodes("./CmpgnTCSet");
				l_TCSCount = (l_nlTCSet).Count;

				m_TCSetLst = new ArrayList();

				for (int i = 0; i < l_TCSCount; i++)
				{
					l_TCSnode =  (RsltXMLNode) l_nlTCSet.Item(i);

					l_TCSe = loadCTCs ( l_TCSnode, l_bAss, l_bWoExd, m_TCSetLst);
					
					// loadCTCs appends only non-empty entries, so here the new entry is the last
					// one in m_TCSetLst and l_N is the index the row tag stores.
					if(l_TCSe.m_TCLst.Count > 0)
					{
						l_N = m_TCSetLst.Count - 1;

						ListViewItem l_Item = new ListViewItem();
						l_Item.ImageIndex = 0;
						l_Item.SubItems.Add(l_TCSe.m_Title);
						l_Item.SubItems.Add(l_TCSe.m_Assgn);
						l_Item.Tag = new TCLstTag(true, 0, new int[] {l_N, -1, -1});

						lstvTC.Items.Add(l_Item);
					}

				}
			}

			return l_rRes;
		}

		/// <summary>
		/// Nested sets are loaded recursively into this entry's m_TCLst first, then each RefCTC
		/// child that passes the filters is appended. The entry joins p_TCSetLst only when
		/// non-empty, so sets without matching cases disappear at every depth; it is returned
		/// either way.
		/// </summary>
		private TCSLstEntry loadCTCs (RsltXMLNode p_TCSNode, bool p_ChkAssgn, bool p_WoExd, ArrayList p_TCSetLst)
		{
			#region function level variables

			bool l_bDoIt;

			int l_TCCount;
			int l_TCSCount;

			RsltString l_sAss;
			RsltString l_sTitle;

			RsltXMLNode l_TCsetNode;

			string l_sAssgn;

			TCLstEntry l_TCe;

			XmlNodeList l_RefNodeList;
			XmlNodeList l_nlTCSet;

			#endregion

			//--- fill temp TCSet entry
			TCSLstEntry l_TCSe = new TCSLstEntry();

			l_sAss = p_TCSNode.getAttrValFromHtml("Assignd");
			l_TCSe.m_Assgn = l_sAss.theString;

			l_sTitle = p_TCSNode.getAttrValFromHtml("Title");
			l_TCSe.m_Title = l_sTitle.theString;

			//--- handle contained TCSets ---------------
			l_nlTCSet = p_TCSNode.m_xNode.SelectNodes("./CmpgnTCSet");
			l_TCSCount = l_nlTCSet.Count;
			for (int j = 0; j < l_TCSCount; j++)
			{
				loadCTCs ((RsltXMLNode) l_nlTCSet.Item(j),p_ChkAssgn, p_WoExd, l_TCSe.m_TCLst);
			}

			//--- handle contained TCs ------------------
			l_RefNodeList = p_TCSNode.m_xNode.SelectNodes("./RefCTC");
			l_TCCount = l_RefNodeList.Count;
			for (int j = 0; j < l_TCCount; j++)
			{
				l_TCsetNode =  (RsltXMLNode) l_RefNodeList.Item(j);

				l_sAss = l_TCsetNode.getAttrValFromHtml("Assignd");

				l_sAssgn = l_sAss.theString;

				l_bDoIt = false; 

				if (!p_ChkAssgn)
				{
					l_bDoIt = true; 
				}
				else
				{
					// CompareTo uses the current culture's rules; with the filter on, a case whose
					// assignee is empty never matches.
					if (txtAssgn.Text.CompareTo(l_sAssgn) == 0)
					{
						l_bDoIt = true; 
					}
				}

				if(l_bDoIt && p_WoExd)
				{
					// A case counts as executed when it has any RefTCExec child.
					XmlNodeList l_lstExTC = l_TCsetNode.m_xNode.SelectNodes("./RefTCExec");

					if( l_lstExTC.Count > 0)
					{
						l_bDoIt = false; 
					}
				}

				if(l_bDoIt)
				{
					l_TCe = new TCLstEntry();

					l_TCe.m_Assgn = l_sAssgn;

					l_sAss = l_TCsetNode.getAttrVal("RefUID");

					l_TCe.m_RefUID = l_sAss.theString;

					l_sAss = l_TCsetNode.getAttrValFromHtml("Title");
					l_TCe.m_Title = l_sAss.theString;
					l_TCe.m_UID = l_TCsetNode.UID; 

					l_TCSe.m_TCLst.Add(l_TCe);
				}
			}

			if(l_TCSe.m_TCLst.Count > 0)
			{
				p_TCSetLst.Add(l_TCSe);
			}

			return l_TCSe;
		}

		/// <summary>
		/// Expects a case row, which the Select button's enabling rule and the double-click icon
		/// check both ensure.
		/// </summary>
		private void selectSel()
		{
			//--- get first selected item
			TCLstTag l_Tag = (TCLstTag) this.lstvTC.SelectedItems[0].Tag;

			if (l_Tag != null)
			{
				TCLstEntry l_TCEntry = getTCEntryByLstTag(l_Tag);

				CTCdata l_cTC = new CTCdata(ref l_TCEntry.m_RefUID, ref l_TCEntry.m_UID);

				this.m_RsltLst.Add(l_cTC);

				this.m_RsltLst.setOK();
			}
		}
		
		private void setClrs()
		{
			this.BackColor = m_Presets.m_ClrPnlBck;
			this.ForeColor = m_Presets.m_ClrPnlFor;

			this.butCancel.BackColor = m_Presets.m_ClrButBck;
			this.butCancel.ForeColor = m_Presets.m_ClrPnlFor;
			this.butRefresh.BackColor = m_Presets.m_ClrButBck;
			this.butRefresh.ForeColor = m_Presets.m_ClrPnlFor;
			this.butSelect.BackColor = m_Presets.m_ClrButBck;
			this.butSelect.ForeColor = m_Presets.m_ClrPnlFor;

			this.lstvTC.BackColor = m_Presets.m_ClrTxtBck;
			this.lstvTC.ForeColor =System.Drawing.SystemColors.ControlText;

			this.txtAssgn.BackColor = m_Presets.m_ClrTxtBck;

		}
		
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCTCSel));
			this.grpFilter = new System.Windows.Forms.GroupBox();
			this.chkInclEx = new System.Windows.Forms.CheckBox();
			this.txtAssgn = new System.Windows.Forms.TextBox();
			this.lblPrio = new System.Windows.Forms.Label();
			this.butRefresh = new System.Windows.Forms.Button();
			this.lstvTC = new System.Windows.Forms.ListView();
			this.colHead1 = new System.Windows.Forms.ColumnHeader();
			this.colHeadTitle = new System.Windows.Forms.ColumnHeader();
			this.colHeadAssgnd = new System.Windows.Forms.ColumnHeader();
			this.imgLstNav = new System.Windows.Forms.ImageList(this.components);
			this.butCancel = new System.Windows.Forms.Button();
			this.butSelect = new System.Windows.Forms.Button();
			this.grpFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpFilter
			// 
			this.grpFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.grpFilter.Controls.Add(this.chkInclEx);
			this.grpFilter.Controls.Add(this.txtAssgn);
			this.grpFilter.Controls.Add(this.lblPrio);
			this.grpFilter.Controls.Add(this.butRefresh);
			this.grpFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpFilter.Location = new System.Drawing.Point(5, 614);
			this.grpFilter.Name = "grpFilter";
			this.grpFilter.Size = new System.Drawing.Size(552, 55);
			this.grpFilter.TabIndex = 22;
			this.grpFilter.TabStop = false;
			this.grpFilter.Text = "Selection Filter";
			this.grpFilter.Visible = false;
			// 
			// chkInclEx
			// 
			this.chkInclEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkInclEx.Location = new System.Drawing.Point(216, 18);
			this.chkInclEx.Name = "chkInclEx";
			this.chkInclEx.Size = new System.Drawing.Size(206, 28);
			this.chkInclEx.TabIndex = 24;
			this.chkInclEx.Text = "Include Executed";
			// 
			// txtAssgn
			// 
			this.txtAssgn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAssgn.Location = new System.Drawing.Point(110, 20);
			this.txtAssgn.Name = "txtAssgn";
			this.txtAssgn.Size = new System.Drawing.Size(92, 24);
			this.txtAssgn.TabIndex = 23;
			// 
			// lblPrio
			// 
			this.lblPrio.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPrio.Location = new System.Drawing.Point(14, 21);
			this.lblPrio.Name = "lblPrio";
			this.lblPrio.Size = new System.Drawing.Size(92, 23);
			this.lblPrio.TabIndex = 18;
			this.lblPrio.Text = "Assignee";
			this.lblPrio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butRefresh
			// 
			this.butRefresh.Enabled = false;
			this.butRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butRefresh.Location = new System.Drawing.Point(437, 18);
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new System.Drawing.Size(110, 28);
			this.butRefresh.TabIndex = 7;
			this.butRefresh.Text = "Refresh";
			this.butRefresh.MouseLeave += new System.EventHandler(this.butRefresh_MouseLeave);
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			this.butRefresh.MouseEnter += new System.EventHandler(this.butRefresh_MouseEnter);
			// 
			// lstvTC
			// 
			this.lstvTC.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lstvTC.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.colHead1,
																					 this.colHeadTitle,
																					 this.colHeadAssgnd});
			this.lstvTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstvTC.FullRowSelect = true;
			this.lstvTC.GridLines = true;
			this.lstvTC.Location = new System.Drawing.Point(5, 5);
			this.lstvTC.MultiSelect = false;
			this.lstvTC.Name = "lstvTC";
			this.lstvTC.Size = new System.Drawing.Size(552, 567);
			this.lstvTC.SmallImageList = this.imgLstNav;
			this.lstvTC.TabIndex = 23;
			this.lstvTC.UseCompatibleStateImageBehavior = false;
			this.lstvTC.View = System.Windows.Forms.View.Details;
			this.lstvTC.SelectedIndexChanged += new System.EventHandler(this.lstvTC_SelectedIndexChanged);
			this.lstvTC.DoubleClick += new System.EventHandler(this.lstvTC_DoubleClick);
			// 
			// colHead1
			// 
			this.colHead1.Text = "";
			this.colHead1.Width = 40;
			// 
			// colHeadTitle
			// 
			this.colHeadTitle.Text = "title";
			this.colHeadTitle.Width = 334;
			// 
			// colHeadAssgnd
			// 
			this.colHeadAssgnd.Text = "Zugeordnet";
			this.colHeadAssgnd.Width = 82;
			// 
			// imgLstNav
			// 
			this.imgLstNav.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstNav.ImageStream")));
			this.imgLstNav.TransparentColor = System.Drawing.Color.Transparent;
			this.imgLstNav.Images.SetKeyName(0, "");
			this.imgLstNav.Images.SetKeyName(1, "");
			this.imgLstNav.Images.SetKeyName(2, "");
			this.imgLstNav.Images.SetKeyName(3, "");
			this.imgLstNav.Images.SetKeyName(4, "");
			this.imgLstNav.Images.SetKeyName(5, "");
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Enabled = false;
			this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel.Location = new System.Drawing.Point(442, 582);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(110, 27);
			this.butCancel.TabIndex = 25;
			this.butCancel.Text = "Cancel";
			this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
			this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
			// 
			// butSelect
			// 
			this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSelect.Enabled = false;
			this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butSelect.Location = new System.Drawing.Point(322, 582);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(110, 27);
			this.butSelect.TabIndex = 24;
			this.butSelect.Text = "Select";
			this.butSelect.MouseLeave += new System.EventHandler(this.butSelect_MouseLeave);
			this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
			this.butSelect.MouseEnter += new System.EventHandler(this.butSelect_MouseEnter);
			// 
			// frmCTCSel
			// 
			this.AcceptButton = this.butSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(565, 677);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSelect);
			this.Controls.Add(this.lstvTC);
			this.Controls.Add(this.grpFilter);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCTCSel";
			this.Text = "Camp TC sel";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmCTCSel_Activated);
			this.Resize += new System.EventHandler(this.frmCTCSel_Resize);
			this.grpFilter.ResumeLayout(false);
			this.grpFilter.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//-----------------------------------------------------

		private void frmCTCSel_Activated(object sender, System.EventArgs e)
		{
			//--- at first dialog activation write fields etc into dialog
			//
			if(m_DialIsNew)
			{
				// Cleared before the load so a later activation never loads the list a second time.
				m_DialIsNew = false;

				// The list is filled on the UI thread, which alone may change the controls.
				fillLst();
			}
		}

		private void butSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				//--- read in selected item, warn if not selected
				int l_Count = this.lstvTC.SelectedIndices.Count;
				if ( 0 == l_Count )
				{
					MessageBox.Show(m_Presets.m_QNphrase.errNotSel, m_Presets.m_QNphrase.lblWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				else
				{
					selectSel();
				}


			}
			catch(Exception excp )
			{
				handleExcp(excp);
			}

		}

		/// <summary>
		/// Rows are cleared because fillLst only appends; fillLst turns the buttons back on.
		/// </summary>
		private void butRefresh_Click(object sender, System.EventArgs e)
		{

			this.butRefresh.Enabled = false;
			this.butSelect.Enabled = false;

			this.m_SelPresets.m_Assgn = this.txtAssgn.Text;
			this.m_SelPresets.m_InclEx = this.chkInclEx.Checked;

			//--- first clear lstv
			this.lstvTC.Items.Clear();

			fillLst();

		}

		/// <summary>
		/// Select is enabled only for a tagged case row; fillLst calls this too, to apply the rule
		/// after a load.
		/// </summary>
		private void lstvTC_SelectedIndexChanged(object sender, System.EventArgs e)
		{						
			int l_Count = this.lstvTC.SelectedIndices.Count;

			this.butSelect.Enabled = false;

			if ( l_Count > 0 )
			{
				//--- get first selected item
				TCLstTag l_Tag = (TCLstTag) this.lstvTC.SelectedItems[0].Tag;

				if(l_Tag != null)
				{
					if(!l_Tag.m_isTCSet)
					{
						this.butSelect.Enabled = true;
					}
				}
			}
		}

		private void lstvTC_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				int l_Idx;
				int l_ImgId;

				l_Idx = lstvTC.SelectedIndices[0];
				l_ImgId = lstvTC.Items[l_Idx].ImageIndex;

				// Icons 0 and 3 are collapsed sets, 1 and 4 expanded sets; any other icon is a
				// case row, which is selected and closes the dialog with OK.
				if(l_ImgId == 0 || l_ImgId == 3)
				{
					expandVEntry(l_Idx);
				}
				else
				{
					if(l_ImgId == 1 || l_ImgId == 4)
					{
						collapseVEntry(l_Idx);
					}
					else
					{
						//-- on double click select and submit
						selectSel();

						this.DialogResult = DialogResult.OK;

						this.Close();
					}
				}
			}
			catch(Exception excp )
			{
				handleExcp(excp);
			}
		}

		/// <summary>
		/// Subtracting the margins from init keeps the list stretched and the buttons and filter
		/// group at fixed distances from the right and bottom edges.
		/// </summary>
		private void frmCTCSel_Resize(object sender, System.EventArgs e)
		{
			int l_W;
			int l_H;

			l_H = this.Height;
			l_W = this.Width;	

			this.lstvTC.Height = l_H - m_lstvTCDH;
			this.lstvTC.Width = l_W - m_lstvTCDW;
			this.lstvTC.Columns[2].Width = l_W - m_colDW;
			
			this.butSelect.Top = l_H - m_butSelDT;
			this.butSelect.Left = l_W - m_butSelDL;

			this.butCancel.Top = l_H - m_butCnDT;
			this.butCancel.Left = l_W - m_butCnDL;

			this.grpFilter.Top = l_H - m_grpFltDT;
		}

		private void butSelect_MouseEnter(object sender, System.EventArgs e)
		{
			// The highlight is applied only while Select is enabled, so a disabled button keeps
			// its normal colour.
			if(this.butSelect.Enabled)
			{
				this.butSelect.BackColor = m_Presets.m_ClrButHigh;
			}
		}

		private void butSelect_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.butSelect.Enabled)
			{
				this.butSelect.BackColor = m_Presets.m_ClrButBck;
			}
		}

		private void butCancel_MouseEnter(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = m_Presets.m_ClrButHigh;
		}

		private void butCancel_MouseLeave(object sender, System.EventArgs e)
		{
			this.butCancel.BackColor = m_Presets.m_ClrButBck;
		}

		private void butRefresh_MouseEnter(object sender, System.EventArgs e)
		{
			this.butRefresh.BackColor = m_Presets.m_ClrButHigh;
		}

		private void butRefresh_MouseLeave(object sender, System.EventArgs e)
		{
			this.butRefresh.BackColor = m_Presets.m_ClrButBck;
		}
	}
}
