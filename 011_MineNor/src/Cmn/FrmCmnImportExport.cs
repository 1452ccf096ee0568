/*
 * InitializeArguments has to run before Load, as CallForm does before showing the form, because
 * FetchCompanies leaves out the company in currentComId. Load lists the logged user's other
 * companies. The user checks companies, and OK turns the checked items into ids. For Export, those
 * ids go into resultArgs for the caller to read once the dialog returns OK. For Import, the form
 * hides, opens the object's form as a dialog on the one checked company, and closes with OK after
 * that dialog ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MineNor.Bas;
using MineNor.Dms;
using nordetraMaster = MineNor.VELTEVIKAdmProxy.nordetraMaster;

namespace MineNor.Cmn
{
    /// <summary>
    /// Picks the companies to export domains, attributes or document classes to (Export: the
    /// checked companies come back under CompanyList), or the company to import them from
    /// (Import: opens the object's form with purpose Import, from the picked company into the
    /// current one).
    /// </summary>
    public class FrmCmnImportExport : FrmBasChild
    {
        /// <summary>
        /// The names' strings are the dictionary keys: CurrentComId and ObjectType are read from
        /// args, while CompanyList is a key of resultArgs.
        /// </summary>
        public enum InitialingArgumentNames { CurrentComId, ObjectType, ObjectList, CompanyList }
        public enum ObjectType { Domains, Attributes, DocumentClasses }
        /// <summary>
        /// The integer values match the order of PurposeText in InitializePurpose: UnDefined 0,
        /// Export 1, Import 2.
        /// </summary>
        public enum PurposeForCalling { UnDefined, Export, Import }
        public enum Mode { Selection }

        /// <summary>
        /// Stays -1 until InitializeArguments sets it; FetchCompanies leaves this company out of
        /// the list.
        /// </summary>
        private int currentComId = -1;
        private ObjectType objectType = ObjectType.Domains;
        private PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        public Dictionary<string, object> resultArgs = new Dictionary<string, object>();
        internal nordetraMaster.ComUsr_CompanyUsersDataTable dataTableComUsr = new nordetraMaster.ComUsr_CompanyUsersDataTable();

        private Label labelCaption;
        internal CheckedListBox checkedListBoxCompany;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmCmnImportExport()
        {
            InitializeComponent();
        }

        #region Initialize

        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            // CurrentComId must be in args, or the lookup throws; ObjectType is optional and stays
            // Domains.
            currentComId = Convert.ToInt32(args[InitialingArgumentNames.CurrentComId.ToString()]);
            if (args.ContainsKey(InitialingArgumentNames.ObjectType.ToString()))
                objectType = (ObjectType)args[InitialingArgumentNames.ObjectType.ToString()];
            // Any purpose other than "Export" or "Import" keeps UnDefined, with no caption and the
            // title "UnDefined Domains".
            if (purpose == PurposeForCalling.Export.ToString())
            {
                purposeForCalling = PurposeForCalling.Export;
                labelCaption.Text = "Export selected " + objectType + " to the checked companies:";
            }
            else if (purpose == PurposeForCalling.Import.ToString())
            {
                purposeForCalling = PurposeForCalling.Import;
                labelCaption.Text = "Import " + objectType + " from the checked company:";
            }
            callpurpose = GetPurpose((int)purposeForCalling);
            this.Text = purposeForCalling + " " + objectType;
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[] { "Selection" };
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[] { "UnDefined", "Export", "Import" };
        }

        #endregion

        #region Data

        /// <summary>
        /// Lists the user's companies other than the current one.
        /// </summary>
        internal void FetchCompanies()
        {
            // The boxed 0 makes GetResult read the user id as an int. Passing the table itself
            // makes GetResult clear and refill dataTableComUsr, which the loop then reads.
            object oUsrId = 0;
            VELTEVIKCommunicator.GetResult(this, Program.proxySecurity.GetLoggedUserId(Program.AppSessionId), ref oUsrId);
            object oTableData = dataTableComUsr;
            VELTEVIKCommunicator.GetResult(this, Program.proxyAdm.Usr_GetAccessibleCompanies((int)oUsrId), ref oTableData);
            // Cleared so that a second fetch does not list companies twice.
            checkedListBoxCompany.Items.Clear();
            foreach (DataRow row in dataTableComUsr.Rows)
            {
                // Example: accessible companies 3, 5 and 7 with current company 5 list only 3 and
                // 7.
                if (Convert.ToInt32(row["com_id"]) != currentComId)
                    checkedListBoxCompany.Items.Add(new CompanyItem(Convert.ToInt32(row["com_id"]), row["com_nm"].ToString()));
            }
        }

        /// <summary>
        /// Ids of the checked companies.
        /// </summary>
        internal List<int> GetCheckedCompanies()
        {
            List<int> companyList = new List<int>();
            foreach (CompanyItem item in checkedListBoxCompany.CheckedItems)
                companyList.Add(item.ComId);
            return companyList;
        }

        /// <summary>
        /// Opens the form of the object type for importing from comIdFrom into the current company.
        /// </summary>
        private void StartImport(int comIdFrom)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            Form frmImport;
            // Any type other than Domains or Attributes, that is DocumentClasses, opens
            // FrmDmsDocTypeAtr.
            if (objectType == ObjectType.Domains)
            {
                frmImport = new FrmDmsDomains();
                // The picked company goes under CurrentComId and the current company under
                // ImportToComId, so the opened form reads from the picked company.
                args.Add(FrmDmsDomains.InitialingArgumentNames.CurrentComId.ToString(), comIdFrom);
                args.Add(FrmDmsDomains.InitialingArgumentNames.ImportToComId.ToString(), currentComId);
            }
            else if (objectType == ObjectType.Attributes)
            {
                frmImport = new FrmDmsAttributes();
                args.Add(FrmDmsAttributes.InitialingArgumentNames.CurrentComId.ToString(), comIdFrom);
                args.Add(FrmDmsAttributes.InitialingArgumentNames.ImportToComId.ToString(), currentComId);
            }
            else
            {
                frmImport = new FrmDmsDocTypeAtr();
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.CurrentComId.ToString(), comIdFrom);
                args.Add(FrmDmsDocTypeAtr.InitialingArgumentNames.ImportToComId.ToString(), currentComId);
            }
            // As a dialog, this returns only after the import form closes; its result is not used.
            CallForm(frmImport, CallingType.Dialog, "Import", args);
        }

        #endregion

        #region Events

        private void FrmCmnImportExport_Load(object sender, EventArgs e)
        {
            // Mode.Selection is index 0, matching the one entry of Modes.
            mode = GetMode((int)Mode.Selection);
            try
            {
                FetchCompanies();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedIndices does not yet hold e.Index.
        /// The indices are copied because SetItemChecked changes the collection, and the Unchecked
        /// events it raises fall through this check.
        /// </summary>
        private void checkedListBoxCompany_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Import reads from one company only.
            if (purposeForCalling == PurposeForCalling.Import && e.NewValue == CheckState.Checked)
                foreach (int index in new List<int>(System.Linq.Enumerable.Cast<int>(checkedListBoxCompany.CheckedIndices)))
                    if (index != e.Index) checkedListBoxCompany.SetItemChecked(index, false);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<int> companyList = GetCheckedCompanies();
            // With nothing checked, message 20007 names the entity and purpose, and the form stays
            // open.
            if (companyList.Count == 0)
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("Entity", "Company");
                args.Add("Purpose", purposeForCalling.ToString());
                VELTEVIKMessenger.FlashMessage("20007", args);
                return;
            }
            try
            {
                // For Import, ItemCheck keeps at most one company checked, so companyList[0] is
                // the only one.
                if (purposeForCalling == PurposeForCalling.Export)
                    resultArgs[InitialingArgumentNames.CompanyList.ToString()] = companyList;
                else
                {
                    // Once hidden, this form is not Visible, so CallForm opens the import dialog
                    // without this form as owner.
                    this.Hide();
                    StartImport(companyList[0]);
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        #endregion

        /// <summary>
        /// A company in the list: shows its name, keeps its id.
        /// </summary>
        internal class CompanyItem
        {
            /// <summary>
            /// ToString gives the name the list shows, while ComId is what GetCheckedCompanies
            /// returns.
            /// </summary>
            public int ComId;
            public string ComNm;
            public CompanyItem(int comId, string comNm) { ComId = comId; ComNm = comNm; }
            public override string ToString() { return ComNm; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// CheckOnClick toggles an item with one click. buttonCancel's DialogResult closes the
        /// dialog as Cancel and leaves resultArgs empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new Label();
            this.checkedListBoxCompany = new CheckedListBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelCaption.Location = new Point(12, 9);
            this.labelCaption.Size = new Size(330, 18);
            this.checkedListBoxCompany.CheckOnClick = true;
            this.checkedListBoxCompany.Location = new Point(12, 30);
            this.checkedListBoxCompany.Name = "checkedListBoxCompany";
            this.checkedListBoxCompany.Size = new Size(330, 154);
            this.checkedListBoxCompany.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxCompany_ItemCheck);
            this.buttonOk.Location = new Point(186, 192);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(267, 192);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(354, 250);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.checkedListBoxCompany);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCmnImportExport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FrmCmnImportExport_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
