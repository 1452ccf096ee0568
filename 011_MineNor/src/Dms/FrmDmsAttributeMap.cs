/*
 * Edits a single attribute mapping of a document class in a dialog. InitializeArguments stores the
 * ids taken from the caller's dictionary. The Load handler then calls FetchMapping, which either
 * loads the existing mapping by DocTypeAtrId or builds a new row ordered after the class's last
 * attribute, and fills the four inputs. OK calls SaveMapping, which writes the inputs back into
 * that single row, sends it to the service and closes with OK. A failure at either step is flashed
 * and leaves the form open, and a mapping that becomes mandatory on this save is reported through
 * resultArgs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using TDmsDoctypeAtrDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable;

namespace MineNor.Dms
{
    /// <summary>
    /// Maps an attribute into a document class, or edits a mapping (DocTypeAtrId): hint,
    /// mandatory input, default value and validation expression (DoctypeAtr_InsertUpdateRecord).
    /// A new mandatory mapping returns its attribute id under NewMandatoryAtr.
    /// </summary>
    public class FrmDmsAttributeMap : FrmBasChild
    {
        /// <summary>
        /// The names of these members are used, via ToString, as keys of the caller's argument
        /// dictionary.
        /// </summary>
        public enum InitialingArgumentNames { CurrentComId, DocumentTypeId, AtrId, DocTypeAtrId }
        /// <summary>
        /// Only Maintenance is ever used, and its value 1 picks "Map Attribute" from PurposeText.
        /// </summary>
        public enum PurposeForCalling { UnDefined, Maintenance }
        public enum ReturnArgumentNames { NewMandatoryAtr }
        /// <summary>
        /// DataEntry is 0, which matches the single entry of Modes.
        /// </summary>
        public enum Mode { DataEntry }

        /// <summary>
        /// valInputType of a mapping the user must fill in.
        /// </summary>
        public const string MANDATORY = "M";
        /// <summary>
        /// A new mapping starts with this value, and an unticked Mandatory box saves it.
        /// </summary>
        public const string OPTIONAL = "O";

        /// <summary>
        /// Each id stays -1 when its key is absent. A docTypeAtrId of -1 makes FetchMapping build a
        /// new mapping instead of loading one.
        /// </summary>
        private int currentComId = -1;
        private int documentTypeId = -1;
        private int atrId = -1;
        private int docTypeAtrId = -1;
        /// <summary>
        /// After FetchMapping this table holds exactly the one row that FetchMapping and
        /// SaveMapping read as Rows[0].
        /// </summary>
        internal TDmsDoctypeAtrDataTable dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
        /// <summary>
        /// Gets its single key, NewMandatoryAtr, only when SaveMapping turns a mapping mandatory.
        /// </summary>
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        private Label labelHint;
        internal TextBox textBoxHint;
        internal CheckBox checkBoxMandatory;
        private Label labelDefault;
        internal TextBox textBoxDefault;
        private Label labelValExpr;
        internal TextBox textBoxValExpr;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmDmsAttributeMap()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            // CurrentComId is the only required key; without it the dictionary indexer throws
            // KeyNotFoundException.
            currentComId = Convert.ToInt32(args[InitialingArgumentNames.CurrentComId.ToString()]);
            if (args.ContainsKey(InitialingArgumentNames.DocumentTypeId.ToString()))
                documentTypeId = Convert.ToInt32(args[InitialingArgumentNames.DocumentTypeId.ToString()]);
            if (args.ContainsKey(InitialingArgumentNames.AtrId.ToString()))
                atrId = Convert.ToInt32(args[InitialingArgumentNames.AtrId.ToString()]);
            if (args.ContainsKey(InitialingArgumentNames.DocTypeAtrId.ToString()))
                docTypeAtrId = Convert.ToInt32(args[InitialingArgumentNames.DocTypeAtrId.ToString()]);
            // The purpose string passed in is not consulted; the form always runs as Maintenance.
            callpurpose = GetPurpose((int)PurposeForCalling.Maintenance);
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Data Entry" };
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[] { "UnDefined", "Map Attribute" };
        }

        #endregion

        #region Data

        /// <summary>
        /// Loads the mapping, or starts a new one for the class and attribute (placed last).
        /// </summary>
        internal void FetchMapping()
        {
            // A fresh table on each call means Rows[0] below is always the row fetched or built
            // here.
            dataTableDoctypeAtr = new TDmsDoctypeAtrDataTable();
            object oTableData = dataTableDoctypeAtr;
            if (docTypeAtrId != -1)
            {
                // The lines after this read dataTableDoctypeAtr, not oTableData, so they depend on
                // the result landing in that same table instance.
                VELTEVIKCommunicator.GetResult(this, Program.proxyDms.DoctypeAtr_GetDataByPk(Program.AppSessionId, currentComId, docTypeAtrId), ref oTableData);
            }
            else
            {
                // Next position for a new mapping: if the class's last order number is 4, the new
                // mapping gets 5.
                object oOrder = 0;
                VELTEVIKCommunicator.GetResult(this, Program.proxyDms.Doctype_GetLastOrderNumber(Program.AppSessionId, currentComId, documentTypeId), ref oOrder);
                DataRow newRow = dataTableDoctypeAtr.NewRow();
                newRow["Doctype_id"] = documentTypeId;
                newRow["Atr_id"] = atrId;
                newRow["orderNumber"] = (int)oOrder + 1;
                newRow["valInputType"] = OPTIONAL;
                dataTableDoctypeAtr.Rows.Add(newRow);
            }
            // If no row came back for the id, this throws, and the Load handler flashes the error.
            DataRow row = dataTableDoctypeAtr.Rows[0];
            textBoxHint.Text = row["DoctypeAtr_hint"].ToString();
            // The box is ticked only for "M"; any other value, null included, shows it unticked.
            checkBoxMandatory.Checked = row["valInputType"].ToString() == MANDATORY;
            textBoxDefault.Text = row["valGeneric"].ToString();
            textBoxValExpr.Text = row["valExpr"].ToString();
        }

        /// <summary>
        /// Saves the mapping; a new mandatory one is reported back to the caller.
        /// </summary>
        internal void SaveMapping()
        {
            DataRow row = dataTableDoctypeAtr.Rows[0];
            // Captured before the row is overwritten. An Added row counts as not mandatory, so a
            // brand new mandatory mapping is still reported.
            bool wasMandatory = row.RowState != DataRowState.Added && row["valInputType"].ToString() == MANDATORY;
            // Blank input after Trim is stored as DBNull rather than an empty string; the same
            // applies to the next two text fields.
            row["DoctypeAtr_hint"] = textBoxHint.Text.Trim() == "" ? (object)DBNull.Value : textBoxHint.Text.Trim();
            row["valInputType"] = checkBoxMandatory.Checked ? MANDATORY : OPTIONAL;
            row["valGeneric"] = textBoxDefault.Text.Trim() == "" ? (object)DBNull.Value : textBoxDefault.Text.Trim();
            row["valExpr"] = textBoxValExpr.Text.Trim() == "" ? (object)DBNull.Value : textBoxValExpr.Text.Trim();
            TDmsDoctypeAtrDataTable tableToSave = dataTableDoctypeAtr;
            object oRet = string.Empty;
            VELTEVIKCommunicator.GetResult(this, Program.proxyDms.DoctypeAtr_InsertUpdateRecord(Program.AppSessionId, currentComId, ref tableToSave), ref oRet);
            // The service hands the table back by ref, and adopting it lets the read of Atr_id
            // below use what the service returned.
            dataTableDoctypeAtr = tableToSave;
            // Reported only on a change to mandatory. An existing "M" mapping saved again is not
            // reported, but an "O" mapping that is now ticked is.
            if (checkBoxMandatory.Checked && !wasMandatory)
                resultArgs[ReturnArgumentNames.NewMandatoryAtr.ToString()] = Convert.ToInt32(dataTableDoctypeAtr.Rows[0]["Atr_id"]);
        }

        #endregion

        #region Events

        private void FrmDmsAttributeMap_Load(object sender, EventArgs e)
        {
            mode = GetMode((int)Mode.DataEntry);
            try
            {
                FetchMapping();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        /// <summary>
        /// DialogResult is set only after SaveMapping returns. On an exception the message is
        /// flashed and the dialog stays open for another try.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                SaveMapping();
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

        /// <summary>
        /// Enter triggers OK through AcceptButton. Cancel and Escape close with DialogResult.Cancel
        /// without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHint = new Label();
            this.textBoxHint = new TextBox();
            this.checkBoxMandatory = new CheckBox();
            this.labelDefault = new Label();
            this.textBoxDefault = new TextBox();
            this.labelValExpr = new Label();
            this.textBoxValExpr = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelHint.Location = new Point(12, 15);
            this.labelHint.Size = new Size(110, 18);
            this.labelHint.Text = "Hint";
            this.textBoxHint.Location = new Point(128, 12);
            this.textBoxHint.MaxLength = 1000;
            this.textBoxHint.Size = new Size(260, 20);
            this.checkBoxMandatory.Location = new Point(128, 38);
            this.checkBoxMandatory.Size = new Size(200, 20);
            this.checkBoxMandatory.Text = "Mandatory";
            this.labelDefault.Location = new Point(12, 67);
            this.labelDefault.Size = new Size(110, 18);
            this.labelDefault.Text = "Default Value";
            this.textBoxDefault.Location = new Point(128, 64);
            this.textBoxDefault.MaxLength = 4000;
            this.textBoxDefault.Size = new Size(260, 20);
            this.labelValExpr.Location = new Point(12, 93);
            this.labelValExpr.Size = new Size(110, 18);
            this.labelValExpr.Text = "Validation";
            this.textBoxValExpr.Location = new Point(128, 90);
            this.textBoxValExpr.MaxLength = 4000;
            this.textBoxValExpr.Size = new Size(260, 20);
            this.buttonOk.Location = new Point(232, 125);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(313, 125);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(400, 185);
            this.Controls.AddRange(new Control[] { this.labelHint, this.textBoxHint, this.checkBoxMandatory, this.labelDefault, this.textBoxDefault, this.labelValExpr, this.textBoxValExpr, this.buttonOk, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmsAttributeMap";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Map Attribute";
            this.Load += new EventHandler(this.FrmDmsAttributeMap_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
