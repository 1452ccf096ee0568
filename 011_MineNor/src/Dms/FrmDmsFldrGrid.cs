/*
 * Reuses the folder form without its tree: the grid alone shows a folder's contents,
 * double-clicking a row opens that folder, and Up returns to the folder opened before it. A stack
 * records each folder that opened successfully, with the current one on top.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MineNor.Bas;

namespace MineNor.Dms
{
    /// <summary>
    /// Grid View: the folder contents alone; a double-click on a row opens that folder, Up goes
    /// back to its parent.
    /// </summary>
    public class FrmDmsFldrGrid : FrmDmsFldr
    {
        private readonly System.Collections.Generic.Stack<int> stackFldr = new System.Collections.Generic.Stack<int>();
        private ToolStripButton buttonUp;

        public FrmDmsFldrGrid()
        {
            this.Text = "Grid View";
            this.buttonUp = new ToolStripButton("&Up");
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            this.toolStripFldr.Items.Insert(0, this.buttonUp);
            // The base constructor has already built the controls. This removes the tree's panel
            // and moves the grid straight onto the form, in front, so its Fill docking sits below
            // the toolstrip.
            this.treeViewFldr.Parent.Parent.Controls.Remove(this.treeViewFldr.Parent);
            this.dataGridViewChildren.Parent = this;
            this.dataGridViewChildren.BringToFront();
            this.dataGridViewChildren.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewChildren_CellDoubleClick);
            // Runs after the base Load handler attached in InitializeComponent, so usrId is
            // already set when the root opens.
            this.Load += new EventHandler(this.FrmDmsFldrGrid_Load);
        }

        private void Open(int fldrId)
        {
            try
            {
                FetchChildren(fldrId);
                // Pushed only after the fetch succeeds, so a failed open leaves the stack as it
                // was.
                stackFldr.Push(fldrId);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void FrmDmsFldrGrid_Load(object sender, EventArgs e)
        {
            Open(FrmDmsTree.ROOT_FLDR_ID);
        }

        private void dataGridViewChildren_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives -1 and is ignored. Quick Find rows open the
            // same way if they carry Rec_ID.
            if (e.RowIndex < 0) return;
            DataRowView drv = (DataRowView)dataGridViewChildren.Rows[e.RowIndex].DataBoundItem;
            if (drv != null && drv.Row.Table.Columns.Contains("Rec_ID"))
                Open(Convert.ToInt32(drv.Row["Rec_ID"]));
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Example: the stack 1,5,9 with 9 on top pops 9, then pops 5 and reopens it, and Open
            // pushes 5 back, leaving 1,5. With only the root left, nothing happens.
            if (stackFldr.Count < 2) return;
            stackFldr.Pop();
            Open(stackFldr.Pop());
        }
    }
}
