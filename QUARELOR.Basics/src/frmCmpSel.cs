/*
 * Lets the user pick campaigns from an XML database by showing their titles sorted in a list box,
 * filtered by application, owner, release and status. The constructor builds the controls and
 * stores the database, presets and filter state, and init then applies colors, labels and combo
 * contents. On first activation fillSel turns the filters into attribute conditions and queries
 * the database, and fillLst extracts titles, sorts them and fills m_Lst and lstSel side by side.
 * Select, double-click and Refresh work on that pair: the first two copy chosen entries from m_Lst
 * into the public m_RsltLst, and Refresh saves the filters to m_SelPresets and reloads. The
 * dialog's own status lives in m_Rslt, which the IRslt members forward to.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RG.Basics;
using RG.SQL;
using RG.XMLDB;

namespace QUARELOR.Basics
{
    /// <summary>
    /// Dialog for selecting campaigns.
    /// </summary>
    public class frmCmpSel:System.Windows.Forms.Form, IRslt
	{
        #region Fields

        private System.Windows.Forms.Button  butCancel;
		private System.Windows.Forms.ListBox   lstSel;
		private System.Windows.Forms.Button  butSelect;
		private System.Windows.Forms.Button  butRefresh;
		private System.Windows.Forms.Label   lblAppl;
		private System.Windows.Forms.GroupBox   grpFilter;
		private System.Windows.Forms.ComboBox  comboAppl;
		private System.Windows.Forms.Label  lblSoftRel;
		private System.Windows.Forms.ComboBox  comboStat;
		private System.Windows.Forms.Label  lblStatus;
		private System.Windows.Forms.Label  lblOwner;
		private System.Windows.Forms.TextBox  txtOwner;
		private System.Windows.Forms.ComboBox  comboSoftRel;
        /// <summary>
        /// Set to true by init and cleared on the first activation; it is what limits the automatic
        /// load to one time.
        /// </summary>
        private bool m_DialIsNew;
        /// <summary>
        /// When true, setUpDial switches the list box to one-item selection.
        /// </summary>
        private bool m_SingleSel;
        /// <summary>
        /// Entries of the current load, in the same order as the list box items, so a list box
        /// index can be used directly as an index here.
        /// </summary>
        private DataLst m_Lst;
        private  QNGUIservice m_GUIserv;
        private  QNpresets m_Presets;
        private  QNTools m_QNTools;
        /// <summary>
        /// Source of every campaign query; both getNodes and getNodesByAttr go through it.
        /// </summary>
        private  XMLDB m_xDB;
        // Result value of dialog. Does not change for more then one fetch of data
        public DataLst m_RsltLst;
        /// <summary>
        /// Caller's filter state: setUpDial reads it to preselect the combos and owner text, and
        /// Refresh writes the current filter values back into it.
        /// </summary>
        public CmpSelPresets m_SelPresets;
        private System.ComponentModel.Container components = null;

        #endregion Field

        #region Construction and Destruction
        /// <summary>
        /// Constructor
        /// </summary>
		public frmCmpSel(XMLDB p_xDB /*transfered*/,
         bool          p_SingleSel,
         QNpresets      p_Presets, 
         DataLst 		p_StatLst,
         CmpSelPresets  p_SelPresets)
		{
			// The controls must exist before init runs, because setClrs, setLbls and setUpDial all
			// write to them.
			InitializeComponent();
         m_xDB        = p_xDB;
         m_Presets     = p_Presets;
         m_SingleSel   = p_SingleSel;
         m_SelPresets = p_SelPresets;
         // init reads m_Presets and m_SelPresets, so those fields must be assigned before this
         // call.
         this.init(ref p_StatLst);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose; the base class handles
			// the rest.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #endregion

        #region Data Access
        /// <summary>
        /// Turns a campaign query result into sorted list entries. It is called only by fillSel,
        /// after both lists have been cleared, so it only ever appends.
        /// </summary>
        private void fillLst(ref SetList p_CmpLst)
        {
            // The dialog status is reset first, so a failure from a previous load does not survive
            // a successful refresh.
            this.setOK();
            // A failed query copies its status into the dialog and shows it; nothing is added, so
            // the list stays empty.
            if(p_CmpLst.notOK())
            {
                this.setRsltStat(p_CmpLst);
                m_GUIserv.dispError(p_CmpLst);
                return;
            }
            int    i;
            int    cnt = p_CmpLst.Count;
            // Column 0 holds the title used as sort key and label, column 1 the node markup; both
            // columns move together when sorted, so an entry keeps its own content.
            string[,] idxHTML_Ent = new string[cnt, 2];
            for(i = 0;i < cnt;i++)
            {
               string     cmpHTML = p_CmpLst[i];
               // The title comes from the node's Title attribute and becomes both the sort key and
               // the visible label.
               RsltString cmpTit  = m_xDB.getAttrValFromHtml(cmpHTML, "Title");
               if(!this.checkRslt(cmpTit))
               {
                  // A failed title lookup ends the loop early by pushing i to cnt; it is shown
                  // below and the list stays empty, as for a failed list.
                  i = cnt;
               }
               else
               {
                  idxHTML_Ent[i, 0] = (string)cmpTit;
                  idxHTML_Ent[i, 1] = cmpHTML;
               }
            }
            // This tests the dialog's own status; when it is not OK the error is shown and no
            // entry is added to either list.
            if(this.notOK())
            {
               m_GUIserv.dispError(this);
               return;
            }
            // now sort them;
            DataLst.simplSort(ref idxHTML_Ent);
            // now fill the list
            DatLstEntry    canEnt;
            for(i = 0;i < cnt;i++)
            {
               // Each entry pairs a title with its markup. Its label is what the list box shows,
               // which keeps list position n pointing at m_Lst[n].
               canEnt = new DatLstEntry(idxHTML_Ent[i, 0], idxHTML_Ent[i, 1]);
               this.m_Lst.Add(canEnt);
               this.lstSel.Items.Add(canEnt.label);
               // Only the first 40 items get an immediate repaint so early results show quickly;
               // after that the box refreshes as it normally would, which keeps large loads from
               // repainting on every add.
               if(i < 40)
               {
                  this.lstSel.Update();
               }
            }
        }

        /// <summary>
        /// Builds the query from the four filter controls, runs it and hands the result to fillLst.
        /// </summary>
        private void fillSel()
        {
            // Both lists are cleared together because m_Lst and lstSel must stay index-aligned;
            // the select and double-click handlers use a list box index straight into m_Lst.
            m_Lst.Clear();
            lstSel.Items.Clear();
            int numFilt = 0;


            SetList        aRslt;
            string         itmTag = "Cmpgn";
            string         param;

            // An empty value from a combo means that filter is not used.
            param = m_QNTools.getComboSelVal(ref comboAppl);
            // Filter values are HTML-encoded so they compare against attribute text in its stored,
            // encoded form.
            param = SFormatter.encodeHTML(param);
            // numFilt only chooses between a plain node fetch and an attribute query; for example,
            // with owner and release filled it ends at 2.
            if(param.Length > 0)
               numFilt++;
            string owner = txtOwner.Text;
            owner = SFormatter.encodeHTML(owner);
            if(owner.Length > 0)
               numFilt++;
            string softRel = m_QNTools.getComboSelVal(ref comboSoftRel);
            softRel = SFormatter.encodeHTML(softRel);
            if(softRel.Length > 0)
               numFilt++;
            string stat = m_QNTools.getComboSelVal(ref comboStat);
            stat = SFormatter.encodeHTML(stat);

            if(stat.Length > 0)
               numFilt++;
            // With no filter set the whole set of campaign nodes is loaded; otherwise each
            // non-empty filter adds one attribute condition, and getNodesByAttr receives those
            // conditions, for example two pairs when only application and status are chosen.
            if(numFilt < 1)
            {
               aRslt = m_xDB.getNodes(itmTag);
            }
            else
            {
               Rslt2DArray   condLst;

               // Conditions are name/value pairs, and the names are the campaign attributes Appl,
               // Author, SoftRel and Status.
               condLst = new Rslt2DArray(2);
               if(param.Length > 0)
               {
                  condLst.Add(new string[2]{"Appl", param});
               }
               if(owner.Length > 0)
               {
                  condLst.Add(new string[2]{"Author", owner});
               }
               if(softRel.Length > 0)
               {
                  condLst.Add(new string[2]{"SoftRel", softRel});
               }
               if(stat.Length > 0)
               {
                  condLst.Add(new string[2]{"Status", stat});
               }
               aRslt = m_xDB.getNodesByAttr(itmTag, condLst);
            }
            // fillLst returns instead of throwing on failure, so the lines after it also run after
            // a failed load.
            this.fillLst(ref aRslt);
            // Refresh is enabled again only after a load completes, so a second load cannot be
            // started while one is running. Select is not re-enabled here; it waits for a new
            // selection.
            this.butRefresh.Enabled = true;
         
         // Refresh has been re-enabled at this point whether or not the load succeeded.
         return;
        }
        #endregion

        #region Admin
        /// <summary>
        /// Errors from init and from Select are shown to the user rather than passed to the caller.
        /// </summary>
        private void handleExcp(Exception p_Excp){ m_GUIserv.dispExcp(p_Excp);}
        /// <summary>
        /// Prepares the dialog in a fixed order; any exception is shown through handleExcp instead
        /// of leaving the constructor.
        /// </summary>
        private void init(ref DataLst p_StatLst)
        {
           try
           {
              // m_Rslt is created first because every IRslt member of the dialog, including setOK,
              // forwards to it.
              m_Rslt = new Rslt();
              this.setClrs();
              m_DialIsNew = true;
              // Both buttons start disabled; fillSel enables Refresh after the first load, and a
              // list selection enables Select.
              this.butRefresh.Enabled = false;
              this.butSelect.Enabled = false;
              this.setLbls();
              // m_RsltLst is created once and only added to, so several selections before closing
              // all accumulate in it.
              m_RsltLst = new DataLst();
              m_Lst    = new DataLst();
              // The error display is built from the presets' phrase set, so its messages use the
              // same wording as the labels.
              m_GUIserv = new QNGUIservice(m_Presets.m_QNphrase);
              m_QNTools = m_Presets.m_QNTools;
              // setUpDial uses m_QNTools, so it can run only after the line above has assigned it.
              this.setUpDial(ref p_StatLst);
              // init sets the dialog status to OK only after every step has run.
              this.setOK();
           }
           catch(Exception Excp) 
           {
              this.handleExcp(Excp);
           }
       }

		/// <summary>
		/// Takes every color from the presets; the list box text is the one exception and uses the
		/// system control text color.
		/// </summary>
		private void setClrs()
		{
			// Colors
			this.BackColor = m_Presets.m_ClrPnlBck;
			this.ForeColor = m_Presets.m_ClrPnlFor;
			this.butCancel.BackColor = m_Presets.m_ClrButBck;
			this.butCancel.ForeColor = m_Presets.m_ClrPnlFor;
			this.butRefresh.BackColor = m_Presets.m_ClrButBck;
			this.butRefresh.ForeColor = m_Presets.m_ClrPnlFor;
			this.butSelect.BackColor = m_Presets.m_ClrButBck;
			this.butSelect.ForeColor = m_Presets.m_ClrPnlFor;
			this.comboAppl.BackColor = m_Presets.m_ClrTxtBck;
			this.comboSoftRel.BackColor = m_Presets.m_ClrTxtBck;
			this.comboStat.BackColor = m_Presets.m_ClrTxtBck;
			this.lstSel.BackColor = m_Presets.m_ClrTxtBck;
			this.lstSel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtOwner.BackColor = m_Presets.m_ClrTxtBck;
		}

		/// <summary>
		/// Window, button, label and group captions come from the presets' phrase set; the designer
		/// texts are only placeholders.
		/// </summary>
		private void setLbls()
		{
          this.Text = m_Presets.m_QNphrase.lblSelCmpgn;
         this.butCancel.Text = m_Presets.m_QNphrase.blblCancel;
         this.butRefresh.Text = m_Presets.m_QNphrase.blblRefresh;
         this.butSelect.Text = m_Presets.m_QNphrase.blblSelect;
         this.lblAppl.Text = m_Presets.m_QNphrase.lblAppl;
         this.lblOwner.Text = m_Presets.m_QNphrase.lblOwner;
         this.lblSoftRel.Text = m_Presets.m_QNphrase.lblRelease;
         this.lblStatus.Text = m_Presets.m_QNphrase.lblStatus;
         this.grpFilter.Text = m_Presets.m_QNphrase.lblSelFilt;
		}

		/// <summary>
		/// Each combo is filled from its list and preselected with the index stored in
		/// m_SelPresets. The status list comes from the caller, while the application and release
		/// lists come from the presets.
		/// </summary>
		private void setUpDial(ref DataLst p_StatLst)
		{
			this.m_QNTools.fillUpComboForSel(ref comboAppl, ref m_Presets.m_ApplLst, m_SelPresets.m_ApplIdx);
			this.txtOwner.Text = m_SelPresets.m_Owner;
         this.m_QNTools.fillUpComboForSel(ref comboStat, ref p_StatLst, m_SelPresets.m_StatIdx);
			this.m_QNTools.fillUpComboForSel(ref comboSoftRel, ref m_Presets.m_TstSoftRelLst, m_SelPresets.m_SoftRelIdx);
         // The designer sets MultiSimple; single-selection mode is switched on only on request and
         // never switched back.
         if(m_SingleSel)
         {
            this.lstSel.SelectionMode = System.Windows.Forms.SelectionMode.One;
         }
			return;
		}
        #endregion

        #region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCmpSel));
			this.lstSel = new System.Windows.Forms.ListBox();
			this.butSelect = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.comboStat = new System.Windows.Forms.ComboBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblOwner = new System.Windows.Forms.Label();
			this.butRefresh = new System.Windows.Forms.Button();
			this.lblAppl = new System.Windows.Forms.Label();
			this.grpFilter = new System.Windows.Forms.GroupBox();
			this.comboSoftRel = new System.Windows.Forms.ComboBox();
			this.txtOwner = new System.Windows.Forms.TextBox();
			this.lblSoftRel = new System.Windows.Forms.Label();
			this.comboAppl = new System.Windows.Forms.ComboBox();
			this.grpFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstSel
			// 
			this.lstSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstSel.ItemHeight = 20;
			this.lstSel.Location = new System.Drawing.Point(5, 9);
			this.lstSel.Name = "lstSel";
			this.lstSel.ScrollAlwaysVisible = true;
			this.lstSel.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lstSel.Size = new System.Drawing.Size(557, 524);
			this.lstSel.TabIndex = 0;
			this.lstSel.SelectedIndexChanged += new System.EventHandler(this.lstSel_SelectedIndexChanged);
			this.lstSel.DoubleClick += new System.EventHandler(this.lstSel_DoubleClick);
			// 
			// butSelect
			// 
			this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSelect.Enabled = false;
			this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butSelect.Location = new System.Drawing.Point(331, 563);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(106, 28);
			this.butSelect.TabIndex = 1;
			this.butSelect.Text = "Select";
			this.butSelect.MouseLeave += new System.EventHandler(this.butSelect_MouseLeave);
			this.butSelect.Click += new System.EventHandler(this.butSelect_Click);
			this.butSelect.MouseEnter += new System.EventHandler(this.butSelect_MouseEnter);
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel.Location = new System.Drawing.Point(451, 563);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(106, 28);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			this.butCancel.MouseLeave += new System.EventHandler(this.butCancel_MouseLeave);
			this.butCancel.MouseEnter += new System.EventHandler(this.butCancel_MouseEnter);
			// 
			// comboStat
			// 
			this.comboStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboStat.ItemHeight = 20;
			this.comboStat.Location = new System.Drawing.Point(110, 55);
			this.comboStat.Name = "comboStat";
			this.comboStat.Size = new System.Drawing.Size(159, 28);
			this.comboStat.TabIndex = 5;
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStatus.Location = new System.Drawing.Point(10, 60);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(100, 23);
			this.lblStatus.TabIndex = 15;
			this.lblStatus.Text = "Stat";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOwner
			// 
			this.lblOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOwner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOwner.Location = new System.Drawing.Point(10, 92);
			this.lblOwner.Name = "lblOwner";
			this.lblOwner.Size = new System.Drawing.Size(100, 23);
			this.lblOwner.TabIndex = 18;
			this.lblOwner.Text = "Owner";
			this.lblOwner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butRefresh
			// 
			this.butRefresh.Enabled = false;
			this.butRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butRefresh.Location = new System.Drawing.Point(442, 88);
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new System.Drawing.Size(105, 27);
			this.butRefresh.TabIndex = 7;
			this.butRefresh.Text = "Refresh";
			this.butRefresh.MouseLeave += new System.EventHandler(this.butRefresh_MouseLeave);
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			this.butRefresh.MouseEnter += new System.EventHandler(this.butRefresh_MouseEnter);
			// 
			// lblAppl
			// 
			this.lblAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAppl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAppl.Location = new System.Drawing.Point(10, 28);
			this.lblAppl.Name = "lblAppl";
			this.lblAppl.Size = new System.Drawing.Size(100, 23);
			this.lblAppl.TabIndex = 20;
			this.lblAppl.Text = "Application";
			this.lblAppl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpFilter
			// 
			this.grpFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFilter.Controls.Add(this.comboSoftRel);
			this.grpFilter.Controls.Add(this.txtOwner);
			this.grpFilter.Controls.Add(this.lblSoftRel);
			this.grpFilter.Controls.Add(this.comboAppl);
			this.grpFilter.Controls.Add(this.lblAppl);
			this.grpFilter.Controls.Add(this.lblOwner);
			this.grpFilter.Controls.Add(this.lblStatus);
			this.grpFilter.Controls.Add(this.comboStat);
			this.grpFilter.Controls.Add(this.butRefresh);
			this.grpFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpFilter.Location = new System.Drawing.Point(5, 595);
			this.grpFilter.Name = "grpFilter";
			this.grpFilter.Size = new System.Drawing.Size(557, 125);
			this.grpFilter.TabIndex = 21;
			this.grpFilter.TabStop = false;
			this.grpFilter.Text = "Selection Filter";
			// 
			// comboSoftRel
			// 
			this.comboSoftRel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSoftRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboSoftRel.ItemHeight = 20;
			this.comboSoftRel.Location = new System.Drawing.Point(374, 55);
			this.comboSoftRel.Name = "comboSoftRel";
			this.comboSoftRel.Size = new System.Drawing.Size(173, 28);
			this.comboSoftRel.TabIndex = 26;
			// 
			// txtOwner
			// 
			this.txtOwner.Location = new System.Drawing.Point(110, 88);
			this.txtOwner.Name = "txtOwner";
			this.txtOwner.Size = new System.Drawing.Size(159, 26);
			this.txtOwner.TabIndex = 25;
			// 
			// lblSoftRel
			// 
			this.lblSoftRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSoftRel.Location = new System.Drawing.Point(278, 57);
			this.lblSoftRel.Name = "lblSoftRel";
			this.lblSoftRel.Size = new System.Drawing.Size(116, 23);
			this.lblSoftRel.TabIndex = 24;
			this.lblSoftRel.Text = "Release";
			this.lblSoftRel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboAppl
			// 
			this.comboAppl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAppl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboAppl.ItemHeight = 20;
			this.comboAppl.Location = new System.Drawing.Point(110, 23);
			this.comboAppl.Name = "comboAppl";
			this.comboAppl.Size = new System.Drawing.Size(437, 28);
			this.comboAppl.TabIndex = 3;
			// 
			// frmCmpSel
			// 
			this.AcceptButton = this.butSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(568, 725);
			this.Controls.Add(this.grpFilter);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSelect);
			this.Controls.Add(this.lstSel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmCmpSel";
			this.Text = "frmCmpSel";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frmCmpSel_Activated);
			this.grpFilter.ResumeLayout(false);
			this.grpFilter.PerformLayout();
			this.ResumeLayout(false);

		}
	#endregion

		/// <summary>
		/// Activated can fire many times while the dialog is open; the flag check below lets only
		/// the first one load data.
		/// </summary>
		private void frmCmpSel_Activated(object sender, System.EventArgs e)
		{
			if(this.m_DialIsNew)
			{
				this.m_DialIsNew = false;
            // Loading runs once the dialog shows, on the UI thread, which alone may change the
            // controls. m_DialIsNew is cleared first, so a later activation (for instance after a
            // message box) does not start a second load.
            fillSel();
			}
		}

		/// <summary>
		/// Adds every selected entry to the result list.
		/// </summary>
		private void butSelect_Click(object sender, System.EventArgs e)
		{
         try
         {
            int selIdx;
            int lstIdx;
            // Select is an AcceptButton with DialogResult OK, so the dialog closes even when
            // nothing is chosen and the warning is shown; the result list then stays empty and not
            // set OK.
            int cnt = lstSel.SelectedIndices.Count;

            if(0 == cnt)
            {
               MessageBox.Show(m_Presets.m_QNphrase.errNotSel, m_Presets.m_QNphrase.lblWarning, 
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }
            // SelectedIndices lists indices in ascending order, so results follow the sorted title
            // order, not the order of clicking.
            for(selIdx = 0;selIdx < cnt;selIdx++)
            {
               // The list box index is used directly as an index into m_Lst, which depends on the
               // two lists being filled in step.
               lstIdx = lstSel.SelectedIndices[selIdx];
               this.m_RsltLst.Add(m_Lst[lstIdx]);
            }
            // Marking the result list OK is what tells the caller that it holds a selection.
            this.m_RsltLst.setOK();
         }
         catch(Exception Excp)
         {
            // An exception during copying is shown, and the result list keeps whatever was added
            // before it occurred.
            this.handleExcp(Excp);
         }
		}

		private void butRefresh_Click(object sender, System.EventArgs e)
		{
         // Current filter values are written back to the shared presets object the caller passed
         // in, so the next dialog opens with the same filters.
         butRefresh.Enabled = false;
         // Select is disabled as well, since the reload clears the list and the selection with it.
         butSelect.Enabled = false;
			// The stored values are combo positions, not values, so they only stay meaningful
			// while the combo lists keep the same order; SelectedIndex is -1 when nothing is
			// chosen.
			this.m_SelPresets.m_ApplIdx = comboAppl.SelectedIndex;
			this.m_SelPresets.m_Owner = this.txtOwner.Text;
			this.m_SelPresets.m_SoftRelIdx = comboSoftRel.SelectedIndex;
			this.m_SelPresets.m_StatIdx = comboStat.SelectedIndex;
         fillSel();
		}

		/// <summary>
		/// Keeps Select enabled exactly while at least one item is selected.
		/// </summary>
		private void lstSel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int cnt = lstSel.SelectedIndices.Count;
			if(cnt > 0)
			{
				butSelect.Enabled = true;
			}
			else
			{
				butSelect.Enabled = false;
			}
		}

		/// <summary>
		/// Accepts the dialog directly: it sets DialogResult and closes the form itself instead of
		/// going through the Select button.
		/// </summary>
		private void lstSel_DoubleClick(object sender, System.EventArgs e)
		{
			int cnt = lstSel.SelectedIndices.Count;
			if(cnt > 0)
			{
				// With several items selected, a double-click returns only the lowest selected
				// index.
				int lstIdx = lstSel.SelectedIndices[0];
				// The entry is appended, so anything added by earlier Select clicks stays in the
				// result list.
				this.m_RsltLst.Add(m_Lst[lstIdx]);
				this.m_RsltLst.setOK();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Highlighting applies only while the button is enabled, so a disabled Select keeps its
		/// normal color.
		/// </summary>
		private void butSelect_MouseEnter(object sender, System.EventArgs e)
		{
			if(butSelect.Enabled)
			{
				butSelect.BackColor = m_Presets.m_ClrButHigh;
			}
		}

		private void butSelect_MouseLeave(object sender, System.EventArgs e)
		{
			if(butSelect.Enabled)
			{
				butSelect.BackColor = m_Presets.m_ClrButBck;
			}
		}

		/// <summary>
		/// Unlike Select, the Cancel and Refresh highlight handlers do not check Enabled, so a
		/// disabled Refresh still changes color on hover.
		/// </summary>
		private void butCancel_MouseEnter(object sender, System.EventArgs e)
		{
			butCancel.BackColor = m_Presets.m_ClrButHigh;
		}

		private void butCancel_MouseLeave(object sender, System.EventArgs e)
		{
			butCancel.BackColor = m_Presets.m_ClrButBck;
		}

		private void butRefresh_MouseEnter(object sender, System.EventArgs e)
		{
			butRefresh.BackColor = m_Presets.m_ClrButHigh;
		}

		private void butRefresh_MouseLeave(object sender, System.EventArgs e)
		{
			butRefresh.BackColor = m_Presets.m_ClrButBck;
		}


      #region Rslt
      /// <summary>
      /// Status of the dialog itself, separate from the status of m_RsltLst; the public members
      /// below expose it through IRslt.
      /// </summary>
      protected Rslt                m_Rslt;
      public void addRsltAddInfo(IRslt p_Res)          { m_Rslt.addRsltAddInfo(p_Res);
      }                                                                             
      public void addRsltAddInfo(string p_Info)        { m_Rslt.addRsltAddInfo(p_Info);
      }                                                                             
      public bool checkRslt(IRslt p_Res)               { return m_Rslt.checkRslt(p_Res);}
      /// <summary>
      /// An empty result does not change this dialog's status; any other status goes through
      /// checkRslt first.
      /// </summary>
      public bool emptyIsOK(IRslt p_Res)
      {
         if(p_Res.getRsltStatVal() != RsltStatVal.isEmpty)
         {
            this.checkRslt(p_Res);
         }
         return this.isOK();
      }
      public ArrayList        getRsltAddInfo()         { return m_Rslt.getRsltAddInfo();        
      }                                                                              
      public string           getRsltLastMsg()         { return m_Rslt.getRsltLastMsg();        
      }                                                                              
      public int              getRsltStatVal()         { return m_Rslt.getRsltStatVal();        
      }                                                                              
      public Rslt             getRslt()                { return m_Rslt.getRslt();               
      }                                                                              
      /// <summary>
      /// True only when the stored status value is exactly p_Stat, for example true for
      /// RsltStatVal.isEmpty only while the dialog holds that status.
      /// </summary>
      public bool             isInStat(int p_Stat)     
      {                                               
         bool     inStat = false;
         int      rsltStat = m_Rslt.getRsltStatVal();

         if(rsltStat == p_Stat)
         {
            inStat = true;
         }
         return inStat;
      }                                               
      public bool             isOK()                   { return m_Rslt.isOK();                  
      }                                                                              
      public bool             notOK()                  { return m_Rslt.notOK();                 
      }                                                                              
      public void             resetRslt()              { m_Rslt.resetRslt();                    
      }                                                                              
      public void             setInError(string p_ErrMsg)    { m_Rslt.setInError(p_ErrMsg);           
      }                                                                              
      public void             setOK()                  { m_Rslt.setOK();                        
      }                                                                              
      public void             setRsltByExcp(Exception p_Excp){ m_Rslt.setRsltByExcp(p_Excp);   
      }                                                                              
      public void             setRsltStat(IRslt p_aRes)      { m_Rslt.setRsltStat(p_aRes);            
      }                                                                              
      public void             setRsltStat(IRslt p_aRes, string p_Err)  { m_Rslt.setRsltStat(p_aRes, p_Err);    
      }                                                                              
      public void             setRsltStat(int p_aResStat)    { m_Rslt.setRsltStat(p_aResStat);        
      }                                                                              
      public void             setRsltStat(int p_aResStat, string p_LastMsg){ m_Rslt.setRsltStat(p_aResStat, p_LastMsg);
      }                                                                              
     #endregion Rslt
	}
    /// <summary>
    /// Presets for campaign selection
    /// </summary>
    public class CmpSelPresets
    {
        #region Fields

        /// <summary>
        /// The three indices are positions in the application, release and status combos, in the
        /// order setUpDial fills them.
        /// </summary>
        public int        m_ApplIdx;
        public int        m_SoftRelIdx;
        public int        m_StatIdx;
        /// <summary>
        /// Raw owner text as typed; it is HTML-encoded only when fillSel builds the query.
        /// </summary>
        public string     m_Owner;

        #endregion Fields

        #region Construction
        /// <summary>
        /// Every filter index starts at 0, which picks the first entry of each combo when the
        /// dialog opens; the owner starts as the given name.
        /// </summary>
        public CmpSelPresets(string p_Owner)
        {
            m_ApplIdx = 0;
            m_SoftRelIdx = 0;
            m_StatIdx = 0;
            m_Owner = p_Owner;
        }
        #endregion Construction
    }
}
