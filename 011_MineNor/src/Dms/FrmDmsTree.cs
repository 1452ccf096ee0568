/*
 * Provides a folder-picking dialog and the static tree helpers that FrmDmsFldr also uses. Nodes
 * are built lazily: each folder node gets an empty placeholder child so it shows an expand sign,
 * and FillChildren swaps the placeholder for the real sites, cabinets and folders the first time
 * the node expands. Every node's Tag holds its folder id as an int, and the root's is 1. OK or a
 * double-click puts the selected id and its display path into resultArgs.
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
    /// The company's site/cabinet/folder tree as the user may see it; Select Folder returns the
    /// chosen folder's id and path. Folder 1 is the root (the complete database).
    /// </summary>
    public class FrmDmsTree : FrmBasChild
    {
        public enum InitialingArgumentNames { CurrentComId }
        public enum PurposeForCalling { UnDefined, SelectFolder }
        public enum ReturnArgumentNames { FldrId, CurrentFldrPath }
        public enum Mode { Selection }

        /// <summary>
        /// Folder id of the root node. GetFolderPath stops at it, and FrmDmsFldr refuses it for
        /// document-class actions.
        /// </summary>
        public const int ROOT_FLDR_ID = 1;
        private int currentComId = -1;
        private int usrId = -1;
        private PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        internal TreeView treeViewFldr;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmDmsTree()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];
            // Any other purpose string leaves purposeForCalling at UnDefined, and callpurpose is
            // not set here.
            if (purpose == PurposeForCalling.SelectFolder.ToString())
            {
                purposeForCalling = PurposeForCalling.SelectFolder;
                callpurpose = GetPurpose((int)PurposeForCalling.SelectFolder);
            }
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Selection" };
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[] { "UnDefined", "Select Folder" };
        }

        #endregion

        #region Tree (shared with FrmDmsFldr)

        /// <summary>
        /// Id of the logged-in user (GetLoggedUserId).
        /// </summary>
        internal static int GetLoggedUserId(Control owner)
        {
            object oUsrId = 0;
            // oUsrId starts as a boxed 0 and GetResult replaces it through ref. The unboxing cast
            // needs a boxed int, so any other result type throws InvalidCastException.
            VELTEVIKCommunicator.GetResult(owner, Program.proxySecurity.GetLoggedUserId(Program.AppSessionId), ref oUsrId);
            return (int)oUsrId;
        }

        /// <summary>
        /// A node for a folder row: Tag holds Rec_ID, Name the folder type; a placeholder child
        /// lets it expand before its children are fetched.
        /// </summary>
        internal static TreeNode NewFolderNode(DataRow row)
        {
            TreeNode node = new TreeNode(row["Folder_Name"].ToString());
            node.Tag = Convert.ToInt32(row["Rec_ID"]);
            // Name is empty when the result table has no Folder_Type column, and GetFolderPath
            // then shows the type as "[  ]".
            node.Name = row.Table.Columns.Contains("Folder_Type") ? row["Folder_Type"].ToString() : string.Empty;
            // The placeholder's Tag is null, which is how FillChildren tells unfilled nodes from
            // filled ones.
            node.Nodes.Add(new TreeNode());
            return node;
        }

        /// <summary>
        /// Fills a node with the sites, cabinets and folders under it
        /// (Fldr_GetActiveSiteCabFldrByParentForUsr), once.
        /// </summary>
        internal static void FillChildren(Control owner, TreeNode node, int comId, int usrId)
        {
            // Example: a new node holding only the placeholder is fetched. A filled node with one
            // real child has a non-null Tag, and a filled node with no children has Count 0, so
            // both return early.
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
            XmlNode nodeRet = Program.proxyDms.Fldr_GetActiveSiteCabFldrByParentForUsr(Program.AppSessionId, comId, usrId, (int)node.Tag);
            object oTableData = new DataTable();
            VELTEVIKCommunicator.GetResult(owner, nodeRet, ref oTableData);
            // Cleared only after the fetch succeeds, so if the call throws the placeholder stays
            // and the next expand tries again. An empty result removes the placeholder, and the
            // expand sign goes away.
            node.Nodes.Clear();
            foreach (DataRow row in ((DataTable)oTableData).Rows)
                node.Nodes.Add(NewFolderNode(row));
        }

        /// <summary>
        /// "\Site\Cabinet\Folder  [ FOLDER ]": the path with the folder type, as FrmDmsSearch reads it.
        /// </summary>
        internal static string GetFolderPath(TreeNode node)
        {
            // Example: folder Cab of type T under Site under the root gives "\Site\Cab  [ T ]".
            // The loop puts each ancestor's text in front until it reaches the root or a node with
            // no parent. The root itself gives just "\" with no type.
            if ((int)node.Tag == ROOT_FLDR_ID) return "\\";
            string path = string.Empty;
            for (TreeNode n = node; n != null && (int)n.Tag != ROOT_FLDR_ID; n = n.Parent)
                path = "\\" + n.Text + path;
            return path + "  [ " + node.Name + " ]";
        }

        internal static TreeNode NewRootNode()
        {
            TreeNode root = new TreeNode("Complete Database");
            root.Tag = ROOT_FLDR_ID;
            root.Nodes.Add(new TreeNode());
            return root;
        }

        #endregion

        #region Events

        private void FrmDmsTree_Load(object sender, EventArgs e)
        {
            // Same load order as FrmDmsFldr: the user id first, then the root's first level.
            mode = GetMode((int)Mode.Selection);
            try
            {
                usrId = GetLoggedUserId(this);
                TreeNode root = NewRootNode();
                treeViewFldr.Nodes.Add(root);
                FillChildren(this, root, currentComId, usrId);
                root.Expand();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void treeViewFldr_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                FillChildren(this, e.Node, currentComId, usrId);
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection. The root can be returned, as id 1 and path "\".
            if (treeViewFldr.SelectedNode == null) return;
            resultArgs[ReturnArgumentNames.FldrId.ToString()] = (int)treeViewFldr.SelectedNode.Tag;
            resultArgs[ReturnArgumentNames.CurrentFldrPath.ToString()] = GetFolderPath(treeViewFldr.SelectedNode);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Double-clicking a node also runs buttonOk_Click, so it confirms the selection the same
        /// way OK does.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewFldr = new TreeView();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.treeViewFldr.HideSelection = false;
            this.treeViewFldr.Location = new Point(12, 12);
            this.treeViewFldr.Name = "treeViewFldr";
            this.treeViewFldr.Size = new Size(330, 300);
            this.treeViewFldr.BeforeExpand += new TreeViewCancelEventHandler(this.treeViewFldr_BeforeExpand);
            this.treeViewFldr.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.buttonOk_Click);
            this.buttonOk.Location = new Point(186, 320);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(267, 320);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(354, 378);
            this.Controls.Add(this.treeViewFldr);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmsTree";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Folder";
            this.Load += new EventHandler(this.FrmDmsTree_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
