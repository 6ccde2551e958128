/*
 * Dialog that lists the rows of a string table, one entry per row, and records which row the user
 * highlights. The constructor builds each entry from columns 0 to 4, and the selection handler
 * copies the list index into m_Idx and enables Select.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUARELOR.Basics
{
	/// <summary>
	/// Summary description for frmVSSVerSel.
	/// </summary>
	public class frmVSSVerSel : System.Windows.Forms.Form
	{
        /// <summary>
        /// Index of the highlighted entry, which equals its row in the input table because rows are
        /// added in order; stays -1 until a row is highlighted.
        /// </summary>
        public int  m_Idx;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.ListBox lstVerLst;
		private System.Windows.Forms.Button butSelect;
        private System.ComponentModel.Container components = null;

        public frmVSSVerSel( string[,] p_iInfoLst )
		{
			InitializeComponent();

			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

			m_Idx = -1;

			// Select stays disabled until a row is highlighted, so it cannot be pressed while
			// m_Idx is still -1.
			butSelect.Enabled = false;
			
            for ( int I = 0; I <= p_iInfoLst.GetUpperBound( 0 ); I++ )
			{
                // Example: the row a, 3, x, y, z is shown as "a - V3 - x y - z".
                string l_stmp = p_iInfoLst[ I, 0 ] + " - V" + p_iInfoLst[ I, 1 ] + " - " + p_iInfoLst[ I, 2 ] + " " + p_iInfoLst[ I, 3 ] + " - " + p_iInfoLst[ I, 4 ];
				lstVerLst.Items.Add( l_stmp );
			}
		}

		#region Dispose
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVSSVerSel));
			this.butSelect = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.lstVerLst = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// butSelect
			// 
			this.butSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butSelect.Enabled = false;
			this.butSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butSelect.Location = new System.Drawing.Point(470, 392);
			this.butSelect.Name = "butSelect";
			this.butSelect.Size = new System.Drawing.Size(77, 28);
			this.butSelect.TabIndex = 0;
			this.butSelect.Text = "Select";
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butCancel.Location = new System.Drawing.Point(384, 392);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(77, 28);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			// 
			// lstVerLst
			// 
			this.lstVerLst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstVerLst.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstVerLst.ItemHeight = 20;
			this.lstVerLst.Location = new System.Drawing.Point(0, 0);
			this.lstVerLst.Name = "lstVerLst";
			this.lstVerLst.Size = new System.Drawing.Size(557, 364);
			this.lstVerLst.TabIndex = 2;
			this.lstVerLst.SelectedIndexChanged += new System.EventHandler(this.lstVerLst_SelectedIndexChanged);
			// 
			// frmVSSVerSel
			// 
			this.AcceptButton = this.butSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(558, 426);
			this.Controls.Add(this.lstVerLst);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmVSSVerSel";
			this.Text = "VSS Version Select";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

        private void lstVerLst_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_Idx = lstVerLst.SelectedIndex;
			butSelect.Enabled = true;
		}
	}
}
