/*
 * Main MDI window of the application: on load it fills the status bar with the login name, the
 * current company name and version text, and each menu item opens a child form for the company in
 * Program.loginComId. Child forms are opened through CallForm with an initial-values dictionary
 * keyed by the target form's CurrentComId argument name and a purpose string. Switching company
 * and closing the window share one pattern: walk Application.OpenForms backwards, close each form,
 * and stop as soon as one refuses to close. Company data comes from Program.proxyAdm and is
 * unpacked by VELTEVIKCommunicator.GetResult into typed tables, and the session is logged out only
 * after the window has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MineNor.Bas;
using MineNor.Cmn;
using MineNor.Adm;
using MineNor.Dms;
using MineNor.VELTEVIKAdmProxy;

namespace MineNor.App
{
    public partial class FrmAppMain : MineNor.Bas.FrmBasMdiParent
    {
        /// <summary>
        /// Company-user rows that GetComId and GetComName filter; both methods read it directly and
        /// expect it to hold rows.
        /// </summary>
        private nordetraMaster.ComUsr_CompanyUsersDataTable dataTableComUsr;

        //Basic
        public FrmAppMain()
        {
            InitializeComponent();
            
            // Makes the Window menu list the open MDI children, so users can switch between them.
            this.menuStrip.MdiWindowListItem = this.toolStripWindow;
            // Puts the Window menu at position 3, after File, Configuration and View and before
            // Help.
            this.menuStrip.Items.Insert(3, this.toolStripWindow);
        }

        #region FORM HANDLER

        // Form Load
        private void FrmAppMain_Load(object sender, EventArgs e)
        {
            try
            {
                statusLogin.Text = Program.loginUsr;
                // Looks up the logged-in company by primary key; the raw result is unpacked into
                // the typed table below.
                var result = Program.proxyAdm.Com_GetDataByPk(Program.loginComId);
                var dt = new nordetraMaster.Com_CompanyDataTable();
                // GetResult takes a ref object, so the table is passed through this variable; only
                // dt is read afterward, and any other object GetResult assigns to arg is ignored.
                object arg = dt;
                VELTEVIKCommunicator.GetResult(null, result, ref arg);

                // Expects at least one row; if the lookup returns none, dt[0] throws, the catch
                // shows the error, and the two version labels keep their design-time text because
                // they are set after this line.
                statusCompany.Text = dt[0].Com_nm;
                statusApplVer.Text = "oitNew Version " + Program.applVer;
                statusSolutionVer.Text = "Solution Version " + Program.solnVer;

            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }


        private void menuItemDomains_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDmsDomains frmDomains = new FrmDmsDomains();
                Dictionary<string, object> initialValues = new Dictionary<string, object>();
               
                // The key is the enum member's name as a string, so the child form must look it up
                // by that same name to find the company id.
                initialValues.Add(FrmDmsDomains.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);
                
                // Opens the form inside this MDI parent with the Maintenance purpose; the Domains,
                // Attributes, Document Class, Tree View and Grid View handlers all follow this
                // pattern.
                this.CallForm(frmDomains, CallingType.MdiChild, FrmDmsDomains.PurposeForCalling.Maintenance.ToString(), initialValues);

            }

            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        private void attributesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDmsAttributes frmAttribute = new FrmDmsAttributes();

                Dictionary<string, object> initialValues = new Dictionary<string, object>();
                initialValues.Add(FrmDmsAttributes.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);

                this.CallForm(frmAttribute, CallingType.MdiChild, FrmDmsAttributes.PurposeForCalling.Maintenance.ToString(), initialValues);
            }

            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        private void documentTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDmsDocTypeAtr frmDocTypeAtr = new FrmDmsDocTypeAtr();

                Dictionary<string, object> initialValues = new Dictionary<string, object>();
               initialValues.Add(FrmDmsDocType.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);

                this.CallForm(frmDocTypeAtr, CallingType.MdiChild, FrmDmsDocTypeAtr.PurposeForCalling.Maintenance.ToString(), initialValues);
            }

            catch (Exception ex)
            {

                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        private void menuitemExploreOrganiseit_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDmsFldr frmDmsFldr = new FrmDmsFldr();

                Dictionary<string, object> initialValues = new Dictionary<string, object>();
                initialValues.Add(FrmDmsFldr.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);
                this.CallForm(frmDmsFldr, CallingType.MdiChild, FrmDmsFldr.PurposeForCalling.Maintenance.ToString(), initialValues);
            }

            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        private void organiseitGridViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FrmDmsFldrGrid frmDmsFldrGrid = new FrmDmsFldrGrid();
                Dictionary<string, object> initialValues = new Dictionary<string, object>();
                initialValues.Add(FrmDmsFldrGrid.InitialingArgumentNames.CurrentComId.ToString(), Program.loginComId);
                 this.CallForm(frmDmsFldrGrid, CallingType.MdiChild, FrmDmsFldrGrid.PurposeForCalling.Maintenance.ToString(), initialValues);
            }

            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        #region PRIVATE
        // Get Com_id by company name from com_nm field in table ComUsr_CompanyUsers for logged User
        private int GetComId(string com_name)
        {
            DataView dv = new DataView(dataTableComUsr);
            // Apostrophes are doubled so the name stays a valid filter literal, e.g. A'B becomes
            // 'A''B'. If several rows match, the first is used; if none match, dv[0] throws.
            dv.RowFilter = string.Format("Com_nm='{0}'", com_name.Replace("'", "''"));

            return Convert.ToInt32(dv[0]["com_id"]);
        }

        // Get Com_name by Com_id from com_nm field in table ComUsr_CompanyUsers for logged User
        private string GetComName(int com_id)
        {
            DataView dv = new DataView(dataTableComUsr);
            // An integer needs no quoting in the filter expression, so it is formatted as it is.
            dv.RowFilter = string.Format("Com_id={0}", com_id);

            return dv[0]["com_nm"].ToString();

        }
        #endregion
        #endregion

        #region CONFIGURATION MENU HANDLER

        #endregion

        #region EXIT MENU HANDLER
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which can still cancel the shutdown if a child form
                // refuses to close.
                this.Close();
            }
            catch (System.Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }

        }

        private void FrmAppMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                FormCollection fc = Application.OpenForms;

                if (fc != null && fc.Count > 0)
                {
                    int iCnt = 0;
                    int iStart = fc.Count;
                    // The loop runs from the last open form down to index 1 and skips index 0, the
                    // first form opened. Going backwards keeps lower indexes valid as forms drop
                    // out: with 3 forms open, closing index 2 leaves 2 forms, and index 1 is still
                    // the same form.
                    for (int i = iStart - 1; i > 0; i--)
                    {
                        iCnt = fc.Count;
                        if (fc != null && !fc[i].IsDisposed)
                        {
                            fc[i].Close();
                            // An unchanged count means the form did not close, for example because
                            // its own FormClosing cancelled. The main window then stays open, and
                            // the remaining forms are left as they are.
                            if (fc.Count == iCnt)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        #endregion EXIT MENU
        #region COMPANY BUTTONS

        private void buttonCompany_DoubleClick(object sender, EventArgs e)
        {
            bool doExit = true;
            FormCollection fc = Application.OpenForms;

            // The confirmation message and the closing loop run only when forms other than the
            // first are open; with a single form, the company dialog opens at once.
            if (fc != null && fc.Count > 1)
            {
               DialogResult result = VELTEVIKMessenger.FlashMessage("20035");

                if (result == DialogResult.No)
                {
                    return;
                }

                int iCnt = 0;
                int iStart = fc.Count;
                for (int i = iStart - 1; i > 0; i--)
                {
                    iCnt = fc.Count;
                    if (fc != null && !fc[i].IsDisposed)
                    {
                        fc[i].Close();
                        if (fc.Count == iCnt)
                        {
                            // A child form refused to close, so the company dialog is not shown.
                            doExit = false;
                            break;
                        }
                    }
                }
            }

            if (doExit)
            {
                FrmAdmCompany frmAdmCompany = new FrmAdmCompany();
                frmAdmCompany.ShowDialog();

                if (frmAdmCompany.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        // The company is read again for Program.loginComId, so the status bar
                        // shows whatever id is current after the dialog.
                        var result = Program.proxyAdm.Com_GetDataByPk(Program.loginComId);
                        var dt = new nordetraMaster.Com_CompanyDataTable();
                        object arg = dt;
                        VELTEVIKCommunicator.GetResult(null, result, ref arg);

                        statusCompany.Text = dt[0].Com_nm;
                    }
                    catch (System.Exception ex)
                    {
                        VELTEVIKMessenger.FlashMessage(ex);
                    }
                }
            }
        }

        #endregion

        #region  HELP and ABOUT MENU HANDLER

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MineNor.Cmn.FrmCmnAbout frmAbout = new MineNor.Cmn.FrmCmnAbout();
            // Shown modally; this handler does not catch errors, unlike the other menu handlers.
            frmAbout.ShowDialog();
        }
        #endregion

        private void changeCompanyDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try 
            {
                
                Boolean doExit = false;
                // The current company id is saved before the selection dialog runs, so it can be
                // put back if the switch cannot finish.
                int iCompId = Program.loginComId;

                FrmAdmCompany frmAdmCompany = new FrmAdmCompany();

                Dictionary<string, object> initialValues = new Dictionary<string, object>();

                // Opens the company selector as a modal dialog with the Select purpose and an
                // empty initial-values dictionary.
                CallForm(frmAdmCompany, CallingType.Dialog, FrmAdmCompany.PurposeForCalling.Select.ToString(), initialValues);
                // Only a Yes result starts a switch; any other result leaves doExit false, so the
                // status bar is not refreshed.
                if (frmAdmCompany.DialogResult == DialogResult.Yes)
                {
                    doExit = true;
                    FormCollection fc = Application.OpenForms;

                    if (fc != null && fc.Count > 1)
                    {
                        int iCnt = 0;
                        int iStart = fc.Count;
                        for (int i = iStart - 1; i > 0; i--)
                        {
                            iCnt = fc.Count;
                            if (fc != null && !fc[i].IsDisposed)
                            {
                                fc[i].Close();
                                if (fc.Count == iCnt)
                                {
                                    doExit = false;
                                    // A form refused to close, so the saved id is put back and the
                                    // session stays on the previous company while that form
                                    // remains open.
                                    Program.loginComId = iCompId;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The status bar is refreshed only after a Yes result in which every form closed,
                // or in which no other form was open.
                if (doExit)
                {
                    var result = Program.proxyAdm.Com_GetDataByPk(Program.loginComId);
                    var dt = new nordetraMaster.Com_CompanyDataTable();
                    object arg = dt;
                    VELTEVIKCommunicator.GetResult(null, result, ref arg);

                    statusCompany.Text = dt[0].Com_nm;
                }
            }
            catch (Exception ex)
            {
                VELTEVIKMessenger.FlashMessage(ex);
            }
        }

        private void toolStripMenuItemHelp_Click(object sender, EventArgs e)
        {

        }


        private void FrmAppMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Logout runs after the window has closed, so a cancelled FormClosing leaves the
            // session logged in.
            Program.proxySecurity.Logout(Program.AppSessionId);

            // Exit ends the application after the main window has closed, closing any forms still
            // open.
            Application.Exit();
        }
    }
}
