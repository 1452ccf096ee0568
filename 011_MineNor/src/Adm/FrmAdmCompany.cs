/*
 * Shows the companies returned for the session's user in a grid where only the name column is
 * visible, and moves the cursor to the company already in Program.loginComId. On confirmation it
 * asks the security service to open the chosen company. The Load handler runs FetchCompanies. OK,
 * Enter on the grid and a cell double-click all reach SelectCompany through buttonOk_Click. Server
 * replies come back through VELTEVIKCommunicator.GetResult into ref objects, and errors in either
 * step are shown with VELTEVIKMessenger.FlashMessage while the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using MineNor.Bas;
using nordetraMaster = MineNor.VELTEVIKAdmProxy.nordetraMaster;

namespace MineNor.Adm
{
    /// <summary>
    /// Lists the companies the logged-in user may open (Usr_GetAccessibleCompanies) and makes the
    /// chosen one the session's company (ValidateCompanyAccess). Closes with Yes and
    /// Program.loginComId set to the chosen company.
    /// </summary>
    public class FrmAdmCompany : FrmBasChild
    {
        /// <summary>
        /// Enum values are used as indexes into Modes and PurposeText, so each array must be sized
        /// to its enum's count. A new value needs a matching slot in InitializeModes or
        /// InitializePurpose.
        /// </summary>
        public enum Mode { Selection }
        public enum PurposeForCalling { UnDefined, Select }

        private PurposeForCalling purposeForCalling = PurposeForCalling.UnDefined;
        internal nordetraMaster.ComUsr_CompanyUsersDataTable dataTableComUsr = new nordetraMaster.ComUsr_CompanyUsersDataTable();

        internal DataGridView dataGridViewCompany;
        internal Button buttonOk;
        private Button buttonCancel;

        public FrmAdmCompany()
        {
            InitializeComponent();
        }

        #region Initialize

        /// <summary>
        /// Any purpose other than the exact text "Select" leaves purposeForCalling at UnDefined,
        /// and this method does not set callpurpose.
        /// </summary>
        public override void InitializeArguments(string purpose, Dictionary<string, object> args)
        {
            base.InitializeArguments(purpose, args);
            if (purpose == PurposeForCalling.Select.ToString())
            {
                purposeForCalling = PurposeForCalling.Select;
                callpurpose = GetPurpose((int)PurposeForCalling.Select);
            }
        }

        protected override void InitializeModes()
        {
            this.Modes = new string[1];
            this.Modes[(int)Mode.Selection] = "Selection";
        }

        protected override void InitializePurpose()
        {
            this.PurposeText = new string[2];
            this.PurposeText[(int)PurposeForCalling.UnDefined] = "UnDefined";
            this.PurposeText[(int)PurposeForCalling.Select] = "Select Company";
        }

        #endregion

        #region Data

        /// <summary>
        /// Fetches the user's companies and puts the cursor on the current one.
        /// </summary>
        internal void FetchCompanies()
        {
            // The ref objects receive the values GetResult extracts. oUsrId starts as a boxed 0
            // and is cast to int for the next call.
            object oUsrId = 0;
            VELTEVIKCommunicator.GetResult(this, Program.proxySecurity.GetLoggedUserId(Program.AppSessionId), ref oUsrId);
            object oTableData = dataTableComUsr;
            VELTEVIKCommunicator.GetResult(this, Program.proxyAdm.Usr_GetAccessibleCompanies((int)oUsrId), ref oTableData);
            dataGridViewCompany.DataSource = dataTableComUsr;
            foreach (DataGridViewColumn col in dataGridViewCompany.Columns)
            {
                // Only the com_nm column stays visible, matched ignoring case. The header is set
                // on every column but shows only on that one.
                col.Visible = string.Compare(col.DataPropertyName, "com_nm", true) == 0;
                col.HeaderText = "Company";
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            // If several rows carry the current company id, the last one wins; if none does, the
            // grid keeps its default current cell. The column index comes from the existing
            // current cell, so the cursor changes row but keeps its column.
            foreach (DataGridViewRow row in dataGridViewCompany.Rows)
            {
                DataRowView drv = (DataRowView)row.DataBoundItem;
                if (Convert.ToInt32(drv.Row["com_id"]) == Program.loginComId)
                    dataGridViewCompany.CurrentCell = row.Cells[dataGridViewCompany.CurrentCell.ColumnIndex];
            }
        }

        /// <summary>
        /// Opens the selected company for the session; true when the server accepted it.
        /// </summary>
        internal bool SelectCompany()
        {
            // Without a current row nothing is sent and the dialog stays open.
            if (dataGridViewCompany.CurrentRow == null)
                return false;
            DataRow row = ((DataRowView)dataGridViewCompany.CurrentRow.DataBoundItem).Row;
            object oAccess = string.Empty;
            // The company is sent by name. The method returns true whenever GetResult returns
            // without throwing. A throw leaves Program.loginComId unchanged and reaches the catch
            // in buttonOk_Click.
            VELTEVIKCommunicator.GetResult(this, Program.proxySecurity.ValidateCompanyAccess(Program.AppSessionId, row["com_nm"].ToString()), ref oAccess);
            Program.loginComId = Convert.ToInt32(row["com_id"]);
            return true;
        }

        #endregion

        #region Events

        private void FrmAdmCompany_Load(object sender, EventArgs e)
        {
            // The mode is set before fetching, so it is set even if the fetch fails.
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

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectCompany())
                {
                    // FrmAppLogin treats Yes, not OK, as a chosen company.
                    this.DialogResult = DialogResult.Yes;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex, this);
            }
        }

        private void dataGridViewCompany_KeyDown(object sender, KeyEventArgs e)
        {
            // A grid would otherwise use Enter to move to the next row. Marking the key handled
            // keeps the selected row and confirms it the same way as OK.
            if (e.KeyCode != Keys.Return) return;
            e.Handled = true;
            buttonOk_Click(sender, e);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Read-only, single, full-row selection makes CurrentRow the one highlighted row. Cancel
        /// closes with DialogResult.Cancel through its DialogResult property, and a cell
        /// double-click confirms like OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewCompany = new DataGridView();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompany)).BeginInit();
            this.SuspendLayout();
            this.dataGridViewCompany.AllowUserToAddRows = false;
            this.dataGridViewCompany.AllowUserToDeleteRows = false;
            this.dataGridViewCompany.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCompany.Location = new Point(12, 12);
            this.dataGridViewCompany.MultiSelect = false;
            this.dataGridViewCompany.Name = "dataGridViewCompany";
            this.dataGridViewCompany.ReadOnly = true;
            this.dataGridViewCompany.RowHeadersVisible = false;
            this.dataGridViewCompany.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCompany.Size = new Size(330, 180);
            this.dataGridViewCompany.CellDoubleClick += new DataGridViewCellEventHandler(this.buttonOk_Click);
            this.dataGridViewCompany.KeyDown += new KeyEventHandler(this.dataGridViewCompany_KeyDown);
            this.buttonOk.Location = new Point(186, 200);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "&OK";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(267, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "&Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(354, 258);
            this.Controls.Add(this.dataGridViewCompany);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdmCompany";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Company Database";
            this.Load += new EventHandler(this.FrmAdmCompany_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompany)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
