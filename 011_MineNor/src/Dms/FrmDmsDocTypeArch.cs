/*
 * Lists and edits the archiving rules of one document class. Each rule is a single row whose
 * SQLQuery text is shown as one list item. FetchRules reloads the table and rebuilds the list
 * together, so a list index always picks the matching row. Add, Modify and Delete each act on the
 * service at once through SaveRule or DeleteRule and then call FetchRules again, so closing the
 * form needs no save of its own. The expression text comes from a child dialog opened by
 * EditExpression.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using TDmsDoctypeArchDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeArchDataTable;

namespace MineNor.Dms
{
    /// <summary>
    /// The archiving rules of a document class (DoctypeArch_GetDataByDoctype): each rule is an
    /// expression over the class's attributes, written in FrmDmsDocTypeArchExpr and saved with
    /// DoctypeArch_InsertUpdateRecord; Delete removes one (DoctypeArch_DeleteRecord).
    /// </summary>
    public class FrmDmsDocTypeArch : FrmBasChild
    {
        /// <summary>
        /// Unlike the other forms, InitializeArguments reads these keys as literal strings that
        /// equal these names.
        /// </summary>
        public enum InitialingArgumentNames { CurrentComId, DocumentTypeId }
        /// <summary>
        /// AddNew is 1 and Modify is 2, matching the indexes into PurposeText that
        /// InitializeArguments passes to GetPurpose.
        /// </summary>
        public enum PurposeForCalling { UnDefined, AddNew, Modify }
        public enum Mode { DataEntry }

        /// <summary>
        /// The expression builder offers the date functions: rules compare dates.
        /// </summary>
        private const string ARCH_DATATYPE = "DateTime";

        /// <summary>
        /// Protected so that derived forms can read the class and company ids.
        /// </summary>
        protected int currentComId = -1;
        protected int documentTypeId = -1;
        /// <summary>
        /// Row order here matches item order in listBoxArch, which SelectedRule relies on.
        /// </summary>
        internal TDmsDoctypeArchDataTable dataTableDoctypeArch = new TDmsDoctypeArchDataTable();
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        internal ListBox listBoxArch;
        internal Button buttonAdd;
        internal Button buttonModify;
        internal Button buttonDelete;
        private Button buttonClose;

        public FrmDmsDocTypeArch()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            // Both keys are required; a missing one makes the dictionary indexer throw.
            currentComId = Convert.ToInt32(args["CurrentComId"]);
            documentTypeId = Convert.ToInt32(args["DocumentTypeId"]);
            // Only the exact, case-sensitive string "Modify" selects purpose 2; any other string
            // falls back to 1.
            callpurpose = purpose == "Modify" ? GetPurpose(2) : GetPurpose(1);
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Data Entry" };
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[] { "UnDefined", "Add Archiving Rules", "Modify Archiving Rules" };
        }

        #endregion

        #region Data

        /// <summary>
        /// Called after every change as well as on load. Clearing and refilling the list from the
        /// new table keeps list indexes aligned with row indexes.
        /// </summary>
        internal void FetchRules()
        {
            dataTableDoctypeArch = new TDmsDoctypeArchDataTable();
            object oTableData = dataTableDoctypeArch;
            VELTEVIKCommunicator.GetResult(this, Program.proxyDms.DoctypeArch_GetDataByDoctype(Program.AppSessionId, currentComId, documentTypeId), ref oTableData);
            listBoxArch.Items.Clear();
            foreach (DataRow row in dataTableDoctypeArch.Rows)
                listBoxArch.Items.Add(row["SQLQuery"].ToString());
        }

        /// <summary>
        /// Asks for an expression (FrmDmsDocTypeArchExpr); null when cancelled.
        /// </summary>
        private string EditExpression(string exprVal)
        {
            // A null exprVal opens the builder to add an expression; otherwise the current text is
            // passed and the purpose becomes ModifyExpr.
            FrmDmsDocTypeArchExpr frmExpr = new FrmDmsDocTypeArchExpr();
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add(FrmDmsDocTypeArchExpr.InitialingArgumentNames.CurrentComId.ToString(), currentComId);
            args.Add(FrmDmsDocTypeArchExpr.InitialingArgumentNames.DocumentTypeId.ToString(), documentTypeId);
            args.Add(FrmDmsDocTypeArchExpr.InitialingArgumentNames.DataTypeName.ToString(), ARCH_DATATYPE);
            FrmDmsDocTypeArchExpr.PurposeForCalling purpose = FrmDmsDocTypeArchExpr.PurposeForCalling.AddExpr;
            if (exprVal != null)
            {
                args.Add(FrmDmsDocTypeArchExpr.InitialingArgumentNames.ExprVal.ToString(), exprVal);
                purpose = FrmDmsDocTypeArchExpr.PurposeForCalling.ModifyExpr;
            }
            CallForm(frmExpr, CallingType.Dialog, purpose.ToString(), args);
            // Any result other than OK, or OK without an ExprVal entry, counts as cancelled.
            if (frmExpr.DialogResult != DialogResult.OK || !frmExpr.resultArgs.ContainsKey(FrmDmsDocTypeArchExpr.ReturnArgumentNames.ExprVal.ToString()))
                return null;
            return frmExpr.resultArgs[FrmDmsDocTypeArchExpr.ReturnArgumentNames.ExprVal.ToString()].ToString();
        }

        /// <summary>
        /// Saves one rule: a new one when row is null.
        /// </summary>
        internal void SaveRule(DataRow row, string exprVal)
        {
            // Each save sends a table of exactly one row, never the whole list.
            TDmsDoctypeArchDataTable tableToSave = new TDmsDoctypeArchDataTable();
            if (row == null)
            {
                DataRow newRow = tableToSave.NewRow();
                newRow["Doctype_id"] = documentTypeId;
                newRow["SQLQuery"] = exprVal;
                tableToSave.Rows.Add(newRow);
            }
            else
            {
                // ImportRow keeps the copied row's Unchanged state, so setting SQLQuery marks it
                // Modified, not Added, and its id and other columns go along with it.
                tableToSave.ImportRow(row);
                tableToSave.Rows[0]["SQLQuery"] = exprVal;
            }
            object oRet = string.Empty;
            VELTEVIKCommunicator.GetResult(this, Program.proxyDms.DoctypeArch_InsertUpdateRecord(Program.AppSessionId, currentComId, ref tableToSave), ref oRet);
        }

        internal void DeleteRule(DataRow row)
        {
            object oRet = string.Empty;
            // The call sends the rule's id together with its ts value, which is cast to a byte
            // array.
            VELTEVIKCommunicator.GetResult(this, Program.proxyDms.DoctypeArch_DeleteRecord(Program.AppSessionId, currentComId, Convert.ToInt32(row["DoctypeArch_id"]), (byte[])row["ts"]), ref oRet);
        }

        private DataRow SelectedRule()
        {
            // A SelectedIndex of -1 means nothing is selected and gives null; otherwise the row at
            // the same index is returned.
            return listBoxArch.SelectedIndex < 0 ? null : dataTableDoctypeArch.Rows[listBoxArch.SelectedIndex];
        }

        #endregion

        #region Events

        private void FrmDmsDocTypeArch_Load(object sender, EventArgs e)
        {
            // Mode 0 is DataEntry, the only entry in Modes.
            mode = GetMode(0);
            try
            {
                FetchRules();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling the builder returns null and ends the action with nothing saved.
                string exprVal = EditExpression(null);
                if (exprVal == null) return;
                SaveRule(null, exprVal);
                FetchRules();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        /// <summary>
        /// Also bound to the list's DoubleClick. With no rule selected it does nothing.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = SelectedRule();
                if (row == null) return;
                string exprVal = EditExpression(row["SQLQuery"].ToString());
                if (exprVal == null) return;
                SaveRule(row, exprVal);
                FetchRules();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = SelectedRule();
                if (row == null) return;
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Archiving Rule");
                // The rule is deleted only when message 20012 returns Yes.
                if (VELTEVIKMessenger.FlashMessage("20012", args) != DialogResult.Yes) return;
                DeleteRule(row);
                FetchRules();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Close carries DialogResult.OK and is also the CancelButton, so Escape closes with OK as
        /// well.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxArch = new ListBox();
            this.buttonAdd = new Button();
            this.buttonModify = new Button();
            this.buttonDelete = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            this.listBoxArch.HorizontalScrollbar = true;
            this.listBoxArch.Location = new Point(12, 12);
            this.listBoxArch.Name = "listBoxArch";
            this.listBoxArch.Size = new Size(380, 160);
            this.listBoxArch.DoubleClick += new EventHandler(this.buttonModify_Click);
            this.buttonAdd.Location = new Point(12, 180);
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonModify.Location = new Point(93, 180);
            this.buttonModify.Size = new Size(75, 23);
            this.buttonModify.Text = "&Modify";
            this.buttonModify.Click += new EventHandler(this.buttonModify_Click);
            this.buttonDelete.Location = new Point(174, 180);
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(317, 180);
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.Text = "&Close";
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(404, 238);
            this.Controls.AddRange(new Control[] { this.listBoxArch, this.buttonAdd, this.buttonModify, this.buttonDelete, this.buttonClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmsDocTypeArch";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Archiving Rules";
            this.Load += new EventHandler(this.FrmDmsDocTypeArch_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
