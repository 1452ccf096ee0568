/*
 * Edits a document class's name, active flag and naming settings as one step of a multi-form
 * wizard driven by the caller. InitializeArguments turns the purpose string into PurposeForCalling
 * and enables or shows controls for that step. The Load handler calls FetchDoctype, which builds a
 * blank row or loads the class and checks whether it has archiving rules. Back, Next and Finish
 * all go through CloseWith, which saves with SaveDoctype and closes with a DialogResult that tells
 * the caller which step comes next. The DialogResult is set only if the name is non-empty and the
 * save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using TDmsDoctypeDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable;
using TDmsDoctypeArchDataTable = MineNor.VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeArchDataTable;

namespace MineNor.Dms
{
    /// <summary>
    /// The document class wizard. AddNew: name, active; Modify: also archiving. Next saves and
    /// closes with Yes (the caller then attaches attributes), with OK when archiving is ticked (the
    /// caller then opens the archiving rules; a new class reaches them after its attribute step).
    /// ModifyForNaming: the naming expression; Back closes with Yes, Next (archiving rules) with OK, Finish with No. Every step but Cancel
    /// saves the class (Doctype_InsertUpdateRecord) and returns DocumentTypeId and IsArch.
    /// </summary>
    public class FrmDmsDocType : FrmBasChild
    {
        public enum InitialingArgumentNames { CurrentComId, DocumentTypeId }
        /// <summary>
        /// Values 0 to 3 are also the indexes into PurposeText, which is how
        /// GetPurpose((int)purposeForCalling) finds the matching title.
        /// </summary>
        public enum PurposeForCalling { UnDefined, AddNew, Modify, ModifyForNaming }
        public enum ReturnArgumentNames { DocumentTypeId, IsArch }
        public enum Mode { DataEntry }

        private int currentComId = -1;
        /// <summary>
        /// A value of -1 means a class not yet saved; SaveDoctype replaces it with the id the
        /// service returns.
        /// </summary>
        private int documentTypeId = -1;
        /// <summary>
        /// Stays UnDefined when the purpose string matches none of the names.
        /// </summary>
        private PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        internal TDmsDoctypeDataTable dataTableDoctype = new TDmsDoctypeDataTable();
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();

        private Label labelName;
        internal TextBox textBoxName;
        internal CheckBox checkBoxActive;
        internal CheckBox checkBoxArch;
        private Label labelNamingExpr;
        internal TextBox textBoxNamingExpr;
        private Label labelAttachType;
        internal ComboBox comboBoxAttachType;
        internal CheckBox checkBoxNameModifiable;
        internal Button buttonBack;
        internal Button buttonNext;
        internal Button buttonFinish;
        private Button buttonCancel;

        public FrmDmsDocType()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            currentComId = Convert.ToInt32(args[InitialingArgumentNames.CurrentComId.ToString()]);
            if (args.ContainsKey(InitialingArgumentNames.DocumentTypeId.ToString()))
                documentTypeId = Convert.ToInt32(args[InitialingArgumentNames.DocumentTypeId.ToString()]);
            // The match is case-insensitive, so "modifyfornaming" selects ModifyForNaming.
            foreach (PurposeForCalling p in Enum.GetValues(typeof(PurposeForCalling)))
                if (purpose.ToLower() == p.ToString().ToLower()) purposeForCalling = p;
            callpurpose = GetPurpose((int)purposeForCalling);

            // In the naming step the name is read-only and only the naming fields can change. On
            // the other steps those fields are disabled, and SaveDoctype leaves them as loaded.
            bool naming = purposeForCalling == PurposeForCalling.ModifyForNaming;
            textBoxName.ReadOnly = naming;
            checkBoxActive.Enabled = !naming;
            textBoxNamingExpr.Enabled = comboBoxAttachType.Enabled = checkBoxNameModifiable.Enabled = naming;
            // Archiving can only be ticked once the class exists, so it stays disabled in AddNew.
            checkBoxArch.Enabled = purposeForCalling != PurposeForCalling.AddNew;
            buttonBack.Visible = buttonFinish.Visible = naming;
            this.Text = naming ? "Document Class : Naming" : "Document Class";
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Data Entry" };
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[] { "UnDefined", "Add Document Class", "Modify Document Class", "Modify Naming" };
        }

        #endregion

        #region Data

        /// <summary>
        /// Loads the class (or starts a new row) and whether it has archiving rules.
        /// </summary>
        internal void FetchDoctype()
        {
            dataTableDoctype = new TDmsDoctypeDataTable();
            // A new class starts active and name-modifiable with an empty name, and the archiving
            // box stays unticked.
            if (documentTypeId == -1)
            {
                DataRow row = dataTableDoctype.NewRow();
                row["Doctype_name"] = "";
                row["isActive"] = true;
                row["isNameModifiable"] = true;
                dataTableDoctype.Rows.Add(row);
            }
            else
            {
                object oTableData = dataTableDoctype;
                // Both results are read from the table instances handed in here, not from
                // oTableData or oArch.
                VELTEVIKCommunicator.GetResult(this, Program.proxyDms.Doctype_GetDataByPk(Program.AppSessionId, currentComId, documentTypeId), ref oTableData);
                TDmsDoctypeArchDataTable dataTableArch = new TDmsDoctypeArchDataTable();
                object oArch = dataTableArch;
                VELTEVIKCommunicator.GetResult(this, Program.proxyDms.Doctype_GetDoctypeArch(Program.AppSessionId, currentComId, documentTypeId), ref oArch);
                // Ticked when the class has at least one archiving rule.
                checkBoxArch.Checked = dataTableArch.Rows.Count > 0;
            }
            DataRow current = dataTableDoctype.Rows[0];
            textBoxName.Text = current["Doctype_name"].ToString();
            // A null isActive shows as active.
            checkBoxActive.Checked = current.IsNull("isActive") || Convert.ToBoolean(current["isActive"]);
            // Each naming column is read only if the table has it; a missing column shows as empty
            // or, for isNameModifiable, as ticked.
            textBoxNamingExpr.Text = current.Table.Columns.Contains("namingExpr") ? current["namingExpr"].ToString() : "";
            comboBoxAttachType.Text = current.Table.Columns.Contains("exprAttachType") ? current["exprAttachType"].ToString() : "";
            checkBoxNameModifiable.Checked = !current.Table.Columns.Contains("isNameModifiable") || current.IsNull("isNameModifiable") || Convert.ToBoolean(current["isNameModifiable"]);
        }

        /// <summary>
        /// Saves the class; false (with message 20002) when the name is empty.
        /// </summary>
        internal bool SaveDoctype()
        {
            // An empty or whitespace-only name shows message 20002, filled with the entity and
            // field names, and saves nothing.
            if (textBoxName.Text.Trim() == "")
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Document Class");
                args.Add("Field", "Name");
                VELTEVIKMessenger.FlashMessage("20002", args);
                return false;
            }
            DataRow row = dataTableDoctype.Rows[0];
            row["Doctype_name"] = textBoxName.Text.Trim();
            row["isActive"] = checkBoxActive.Checked;
            // The naming fields are written only in the naming step, so other steps send back the
            // values they loaded.
            if (purposeForCalling == PurposeForCalling.ModifyForNaming)
            {
                row["namingExpr"] = textBoxNamingExpr.Text.Trim() == "" ? (object)DBNull.Value : textBoxNamingExpr.Text.Trim();
                // The blank first combo item is saved as DBNull.
                row["exprAttachType"] = comboBoxAttachType.Text == "" ? (object)DBNull.Value : comboBoxAttachType.Text;
                row["isNameModifiable"] = checkBoxNameModifiable.Checked;
            }
            TDmsDoctypeDataTable tableToSave = dataTableDoctype;
            object oRet = string.Empty;
            VELTEVIKCommunicator.GetResult(this, Program.proxyDms.Doctype_InsertUpdateRecord(Program.AppSessionId, currentComId, ref tableToSave), ref oRet);
            // The table returned by the service is adopted so that Doctype_id below holds the id
            // it assigned. For a new class this replaces -1, and later saves from this form then
            // target that id.
            dataTableDoctype = tableToSave;
            documentTypeId = Convert.ToInt32(dataTableDoctype.Rows[0]["Doctype_id"]);
            resultArgs[ReturnArgumentNames.DocumentTypeId.ToString()] = documentTypeId;
            // IsArch reports the checkbox as it stands, not a fresh query of the rules.
            resultArgs[ReturnArgumentNames.IsArch.ToString()] = checkBoxArch.Checked;
            return true;
        }

        /// <summary>
        /// When validation fails or the save throws, DialogResult is left unset, so the form stays
        /// open.
        /// </summary>
        private void CloseWith(DialogResult result)
        {
            try
            {
                if (!SaveDoctype()) return;
                this.DialogResult = result;
                this.Close();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        #endregion

        #region Events

        private void FrmDmsDocType_Load(object sender, EventArgs e)
        {
            mode = GetMode((int)Mode.DataEntry);
            try
            {
                FetchDoctype();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e) { CloseWith(DialogResult.Yes); }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The conditional operator binds looser than ||, so the test is "naming step or
            // archiving ticked". For example, Modify with archiving unticked gives Yes, and the
            // naming step always gives OK.
            CloseWith(purposeForCalling == PurposeForCalling.ModifyForNaming || checkBoxArch.Checked ? DialogResult.OK : DialogResult.Yes);
        }

        private void buttonFinish_Click(object sender, EventArgs e) { CloseWith(DialogResult.No); }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// No AcceptButton is set, so Enter does not save. Back and Finish are shown only in the
        /// naming step by InitializeArguments.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.checkBoxActive = new CheckBox();
            this.checkBoxArch = new CheckBox();
            this.labelNamingExpr = new Label();
            this.textBoxNamingExpr = new TextBox();
            this.labelAttachType = new Label();
            this.comboBoxAttachType = new ComboBox();
            this.checkBoxNameModifiable = new CheckBox();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonFinish = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelName.Location = new Point(12, 15);
            this.labelName.Size = new Size(110, 18);
            this.labelName.Text = "Document Class";
            this.textBoxName.Location = new Point(128, 12);
            this.textBoxName.MaxLength = 100;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(260, 20);
            this.checkBoxActive.Location = new Point(128, 38);
            this.checkBoxActive.Size = new Size(120, 20);
            this.checkBoxActive.Text = "Active";
            this.checkBoxArch.Location = new Point(254, 38);
            this.checkBoxArch.Size = new Size(134, 20);
            this.checkBoxArch.Text = "Archiving rules";
            this.labelNamingExpr.Location = new Point(12, 67);
            this.labelNamingExpr.Size = new Size(110, 18);
            this.labelNamingExpr.Text = "Naming Expression";
            this.textBoxNamingExpr.Location = new Point(128, 64);
            this.textBoxNamingExpr.MaxLength = 4000;
            this.textBoxNamingExpr.Name = "textBoxNamingExpr";
            this.textBoxNamingExpr.Size = new Size(260, 20);
            this.labelAttachType.Location = new Point(12, 93);
            this.labelAttachType.Size = new Size(110, 18);
            this.labelAttachType.Text = "Attach as";
            this.comboBoxAttachType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAttachType.Items.AddRange(new object[] { "", "Prefix", "Suffix", "FullAuto" });
            this.comboBoxAttachType.Location = new Point(128, 90);
            this.comboBoxAttachType.Name = "comboBoxAttachType";
            this.comboBoxAttachType.Size = new Size(120, 21);
            this.checkBoxNameModifiable.Location = new Point(254, 90);
            this.checkBoxNameModifiable.Size = new Size(134, 20);
            this.checkBoxNameModifiable.Text = "Name modifiable";
            this.buttonBack.Location = new Point(70, 125);
            this.buttonBack.Size = new Size(75, 23);
            this.buttonBack.Text = "< &Back";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            this.buttonNext.Location = new Point(151, 125);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(75, 23);
            this.buttonNext.Text = "&Next >";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.buttonFinish.Location = new Point(232, 125);
            this.buttonFinish.Size = new Size(75, 23);
            this.buttonFinish.Text = "&Finish";
            this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(313, 125);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(400, 185);
            this.Controls.AddRange(new Control[] { this.labelName, this.textBoxName, this.checkBoxActive, this.checkBoxArch, this.labelNamingExpr, this.textBoxNamingExpr, this.labelAttachType, this.comboBoxAttachType, this.checkBoxNameModifiable, this.buttonBack, this.buttonNext, this.buttonFinish, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmsDocType";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FrmDmsDocType_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
