/*
 * A small modal dialog shown for a list of folder ids. It asks whether to associate or
 * disassociate document classes, then hands the list to FrmDmsDocTypeAtr with the matching
 * FromSearch purpose. InitializeArguments must run before the dialog is shown, because it supplies
 * the company id and the list and writes the count into the label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MineNor.Bas;

namespace MineNor.Dms
{
    /// <summary>
    /// Actions on the folders a search found: associate document classes with them, or
    /// disassociate document classes from them (FrmDmsDocTypeAtr, ...FromSearch purposes).
    /// </summary>
    public class FrmDmsSearchActions : FrmBasChild
    {
        public enum InitialingArgumentNames { CurrentComId, FolderList }
        public enum PurposeForCalling { UnDefined, DoSearchActions }
        public enum Mode { Selection }

        private int currentComId = -1;
        private List<int> folderList = new List<int>();
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        private Label labelFolders;
        internal RadioButton radioButtonAssociate;
        internal RadioButton radioButtonDisassociate;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmDmsSearchActions()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            currentComId = (int)args[InitialingArgumentNames.CurrentComId.ToString()];
            folderList = (List<int>)args[InitialingArgumentNames.FolderList.ToString()];
            // Example: a list of three ids shows "3 folder(s) selected.". An empty list shows 0,
            // and OK still passes that empty list on.
            labelFolders.Text = folderList.Count + " folder(s) selected.";
            callpurpose = GetPurpose((int)PurposeForCalling.DoSearchActions);
            mode = GetMode((int)Mode.Selection);
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Selection" };
        }

        protected override void InitializePurpose()
        {
            // Position 1 matches DoSearchActions = 1, the value InitializeArguments passes to
            // GetPurpose.
            this.PurposeText = new string[] { "UnDefined", "Search Actions" };
        }

        #endregion

        #region Events

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.FolderList.ToString(), folderList);
                // Associate is checked in the designer, so the purpose is Disassociate only when
                // that radio button is picked.
                FrmDmsDocTypeAtr.PurposeForCalling purpose = radioButtonAssociate.Checked
                    ? FrmDmsDocTypeAtr.PurposeForCalling.AssociateWithFolderFromSearch
                    : FrmDmsDocTypeAtr.PurposeForCalling.DisassociateWithFolderFromSearch;
                // This dialog stays hidden while FrmDmsDocTypeAtr runs, then closes with OK
                // whatever that dialog returned. Cancel closes the form through its DialogResult
                // without a handler.
                this.Hide();
                CallForm(new FrmDmsDocTypeAtr(), CallingType.Dialog, purpose.ToString(), args);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelFolders = new Label();
            this.radioButtonAssociate = new RadioButton();
            this.radioButtonDisassociate = new RadioButton();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelFolders.Location = new Point(12, 9);
            this.labelFolders.Size = new Size(300, 18);
            this.radioButtonAssociate.Checked = true;
            this.radioButtonAssociate.Location = new Point(12, 32);
            this.radioButtonAssociate.Size = new Size(330, 20);
            this.radioButtonAssociate.Text = "&Associate document classes with these folders";
            this.radioButtonDisassociate.Location = new Point(12, 56);
            this.radioButtonDisassociate.Size = new Size(330, 20);
            this.radioButtonDisassociate.Text = "&Disassociate document classes from these folders";
            this.buttonOk.Location = new Point(186, 88);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(267, 88);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(354, 148);
            this.Controls.AddRange(new Control[] { this.labelFolders, this.radioButtonAssociate, this.radioButtonDisassociate, this.buttonOk, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmsSearchActions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Actions";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
