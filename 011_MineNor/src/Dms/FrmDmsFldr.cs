/*
 * Shows a company's folder tree beside a read-only grid of the selected folder's contents, and
 * opens search and document-class dialogs for a folder. Load gets the logged-in user's id, adds
 * the root node and fills its first level through the shared FrmDmsTree helpers. Deeper levels are
 * fetched only when a node first expands. Selecting a node loads that folder's contents into the
 * grid, while Quick Find fills the grid with name matches instead. Every server call sends both
 * currentComId, set by InitializeArguments, and usrId, set on Load, so InitializeArguments has to
 * run before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;

namespace MineNor.Dms
{
    /// <summary>
    /// Tree View: the company's folders for the user, the contents of the chosen folder
    /// (Fldr_GetActiveChildrenByParentForUsr), quick find by name (Fldr_QuickFind), search from the
    /// folder (FrmDmsSearch) and associating or disassociating document classes (FrmDmsDocTypeAtr).
    /// </summary>
    public class FrmDmsFldr : FrmBasChild
    {
        public enum InitialingArgumentNames { CurrentComId }
        public enum PurposeForCalling { UnDefined, Maintenance }
        public enum Mode { Browse }

        private int currentComId = -1;
        /// <summary>
        /// Set in FrmDmsFldr_Load, so a server call made before Load sends -1.
        /// </summary>
        private int usrId = -1;
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        internal TreeView treeViewFldr;
        internal DataGridView dataGridViewChildren;
        internal ToolStrip toolStripFldr;
        internal ToolStripButton buttonSearch;
        internal ToolStripButton buttonAssociate;
        internal ToolStripButton buttonDisassociate;
        internal ToolStripTextBox textBoxQuickFind;
        internal ToolStripButton buttonQuickFind;
        private SplitContainer splitContainerFldr;

        public FrmDmsFldr()
        {
            InitializeComponent();
        }

        #region Initialize

        /// <summary>
        /// The direct index and unboxing cast throw if args lack CurrentComId or hold a non-int
        /// under it. The purpose string goes to the base class, but callpurpose is set to
        /// Maintenance whatever that string says.
        /// </summary>
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];
            callpurpose = GetPurpose((int)PurposeForCalling.Maintenance);
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Browse" };
        }

        protected override void InitializePurpose()
        {
            // Entries line up with PurposeForCalling by position (UnDefined 0, Maintenance 1), and
            // that enum's int value is what InitializeArguments passes to GetPurpose.
            this.PurposeText = new string[] { "UnDefined", "Maintenance" };
        }

        #endregion

        #region Data

        /// <summary>
        /// Shows the contents of a folder, sorted by name.
        /// </summary>
        internal void FetchChildren(int fldrId)
        {
            // The server sorts by Folder_Name ascending ('A'). The grid's columns come from
            // whatever table GetResult puts into oTableData, and it replaces the previous
            // DataSource.
            XmlNode nodeRet = Program.proxyDms.Fldr_GetActiveChildrenByParentForUsr(Program.AppSessionId, currentComId, usrId, fldrId, "Folder_Name", 'A');
            object oTableData = new DataTable();
            VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
            dataGridViewChildren.DataSource = oTableData;
        }

        /// <summary>
        /// Lists the folders whose name matches the text (Fldr_QuickFind).
        /// </summary>
        internal void QuickFind(string folderName)
        {
            // Searches the whole company for the text, whatever node is selected. The matches
            // replace the folder contents in the grid until another node is selected.
            XmlNode nodeRet = Program.proxyDms.Fldr_QuickFind(Program.AppSessionId, currentComId, usrId, folderName, 0);
            object oTableData = new DataTable("Table");
            VELTEVIKCommunicator.GetResult(this, nodeRet, ref oTableData);
            dataGridViewChildren.DataSource = oTableData;
        }

        /// <summary>
        /// Returns the selected node, or null after flashing message 20007 when nothing or the root
        /// is selected. Because the root's Tag is ROOT_FLDR_ID, associate and disassociate never
        /// act on the whole database.
        /// </summary>
        private TreeNode SelectedFolder()
        {
            TreeNode node = treeViewFldr.SelectedNode;
            if (node == null || (int)node.Tag == FrmDmsTree.ROOT_FLDR_ID)
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Folder");
                args.Add("Purpose", "this action");
                VELTEVIKMessenger.FlashMessage("20007", args);
                return null;
            }
            return node;
        }

        #endregion

        #region Events

        private void FrmDmsFldr_Load(object sender, EventArgs e)
        {
            // Mode is set outside the try, so it holds even if the server calls fail. usrId must
            // be fetched before FillChildren, which sends it. root.Expand then raises
            // BeforeExpand, whose FillChildren returns at once because the placeholder is already
            // gone.
            mode = GetMode((int)Mode.Browse);
            try
            {
                usrId = FrmDmsTree.GetLoggedUserId(this);
                TreeNode root = FrmDmsTree.NewRootNode();
                treeViewFldr.Nodes.Add(root);
                FrmDmsTree.FillChildren(this, root, currentComId, usrId);
                root.Expand();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        /// <summary>
        /// FillChildren skips nodes it has already filled, so collapsing and reopening a node costs
        /// no server call.
        /// </summary>
        private void treeViewFldr_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                FrmDmsTree.FillChildren(this, e.Node, currentComId, usrId);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void treeViewFldr_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Tag always holds the folder id as an int (set by NewFolderNode and NewRootNode),
                // so selecting the root shows the contents of folder 1.
                FetchChildren((int)e.Node.Tag);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, the search starts at Nodes[0], the root added on Load, so
                // it gets path \ and folder id 1.
                TreeNode node = treeViewFldr.SelectedNode ?? treeViewFldr.Nodes[0];
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add(FrmDmsSearch.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                args.Add(FrmDmsSearch.InitialingArgumentNames.LookInPath.ToString(), FrmDmsTree.GetFolderPath(node));
                args.Add(FrmDmsSearch.InitialingArgumentNames.LookInFldrId.ToString(), (int)node.Tag);
                CallForm(new FrmDmsSearch(), CallingType.MdiChild, FrmDmsSearch.PurposeForCalling.Search.ToString(), args);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonAssociate_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = SelectedFolder();
                if (node == null) return;
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.FldrId.ToString(), (int)node.Tag);
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.FldrDesc.ToString(), node.Text);
                CallForm(new FrmDmsDocTypeAtr(), CallingType.Dialog, FrmDmsDocTypeAtr.PurposeForCalling.AssociateWithFolder.ToString(), args);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonDisassociate_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = SelectedFolder();
                if (node == null) return;
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                // Disassociation reuses the search-results purpose with a one-element folder list,
                // giving the dialog the same argument shape that FrmDmsSearchActions sends for
                // many folders.
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.FolderList.ToString(), new List<int>(new int[] { (int)node.Tag }));
                CallForm(new FrmDmsDocTypeAtr(), CallingType.Dialog, FrmDmsDocTypeAtr.PurposeForCalling.DisassociateWithFolderFromSearch.ToString(), args);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonQuickFind_Click(object sender, EventArgs e)
        {
            // Text that is empty or only whitespace does nothing and leaves the grid as it is.
            if (textBoxQuickFind.Text.Trim() == "") return;
            try
            {
                QuickFind(textBoxQuickFind.Text.Trim());
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The split container is brought to front so its Fill docking is laid out after the
        /// toolstrip's Top docking and takes only the space left below it. HideSelection is off so
        /// the selected folder stays highlighted while the grid has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripFldr = new ToolStrip();
            this.buttonSearch = new ToolStripButton("&Search");
            this.buttonAssociate = new ToolStripButton("&Associate Document Classes");
            this.buttonDisassociate = new ToolStripButton("&Disassociate Document Classes");
            this.textBoxQuickFind = new ToolStripTextBox();
            this.buttonQuickFind = new ToolStripButton("&Quick Find");
            this.splitContainerFldr = new SplitContainer();
            this.treeViewFldr = new TreeView();
            this.dataGridViewChildren = new DataGridView();
            this.SuspendLayout();
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.buttonAssociate.Name = "buttonAssociate";
            this.buttonAssociate.Click += new EventHandler(this.buttonAssociate_Click);
            this.buttonDisassociate.Name = "buttonDisassociate";
            this.buttonDisassociate.Click += new EventHandler(this.buttonDisassociate_Click);
            this.textBoxQuickFind.Name = "textBoxQuickFind";
            // Mono sizes an empty ToolStripTextBox to its text (nothing): Windows' width keeps the box in sight.
            this.textBoxQuickFind.TextBox.MinimumSize = new Size(100, 0);
            this.buttonQuickFind.Name = "buttonQuickFind";
            this.buttonQuickFind.Click += new EventHandler(this.buttonQuickFind_Click);
            this.toolStripFldr.Items.AddRange(new ToolStripItem[] { this.buttonSearch, this.buttonAssociate, this.buttonDisassociate, new ToolStripSeparator(), this.textBoxQuickFind, this.buttonQuickFind });
            this.toolStripFldr.Name = "toolStripFldr";
            this.treeViewFldr.Dock = DockStyle.Fill;
            this.treeViewFldr.HideSelection = false;
            this.treeViewFldr.Name = "treeViewFldr";
            this.treeViewFldr.BeforeExpand += new TreeViewCancelEventHandler(this.treeViewFldr_BeforeExpand);
            this.treeViewFldr.AfterSelect += new TreeViewEventHandler(this.treeViewFldr_AfterSelect);
            this.dataGridViewChildren.AllowUserToAddRows = false;
            this.dataGridViewChildren.AllowUserToDeleteRows = false;
            this.dataGridViewChildren.Dock = DockStyle.Fill;
            this.dataGridViewChildren.Name = "dataGridViewChildren";
            this.dataGridViewChildren.ReadOnly = true;
            this.splitContainerFldr.Dock = DockStyle.Fill;
            this.splitContainerFldr.Panel1.Controls.Add(this.treeViewFldr);
            this.splitContainerFldr.Panel2.Controls.Add(this.dataGridViewChildren);
            this.splitContainerFldr.SplitterDistance = 230;
            this.Controls.Add(this.splitContainerFldr);
            this.Controls.Add(this.toolStripFldr);
            this.splitContainerFldr.BringToFront();
            this.Name = "FrmDmsFldr";
            this.Text = "Tree View";
            this.Load += new EventHandler(this.FrmDmsFldr_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
