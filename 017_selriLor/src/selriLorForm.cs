/*
 * Setup wizard form that builds one tab per component name and works out each component's action
 * from the command-line mode and, in modify mode, from the user's ticks. RunOperation first checks
 * through ContinueOperation that no affected program is running. It then uninstalls in a fixed
 * order and installs or repairs in tab order through the Setup.xml steps, writing registry values
 * and, for the web service, the account and virtual directory. A silent run, marked by
 * Program.dsInit, starts RunOperation from Load and then closes the form; otherwise the Next
 * button starts it. Each step is logged to Program.swr.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace selriLor
{
    /// <summary>
    /// nordetra Components Setup wizard: one tab per component with its action, the operating
    /// system the Setup.xml rows are filtered by, and the run of the component steps.
    /// </summary>
    public class selriLor : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox etbxOS;
        private System.Windows.Forms.Label elabOS;
        private System.Windows.Forms.TabControl etabComponents;
        private System.Windows.Forms.Label elabInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button ebtnNext;
        private System.Windows.Forms.Button ebtnCancel;
        private System.Windows.Forms.TextBox etbxWebSite;
        private System.Windows.Forms.TextBox etbxVirtualDir;
        private System.Windows.Forms.TextBox etbxWebUser;
        private System.Windows.Forms.TextBox etbxWebPassword;
        /// <summary>
        /// Holds the myComponent objects in enum order, one per tab; RunOperation and Find read the
        /// actions from here.
        /// </summary>
        private ArrayList myComponents = new ArrayList();
        /// <summary>
        /// The mode switch (/i, /y, /r or /c as tested below); it only sets the default actions and
        /// whether the boxes can be changed.
        /// </summary>
        private string mstrAction;

        public selriLor()
        {
            InitializeComponent();
            // The mode is read from the second command-line argument, so Program.myargs must hold
            // at least two entries.
            mstrAction = Program.myargs[1];
            foreach (myComponentName lname in Enum.GetValues(typeof(myComponentName)))
            {
                TabPage ltp = new TabPage(lname.ToString());
                myComponent lcomp = new myComponent(lname, ltp);
                // The mode picks the default action: /i installs what is missing, /y and /r redo
                // what is there (/y also installs what is missing), /c leaves each as it is.
                if (lcomp.omyComponentStatus == myComponentStatus.UnExisting && (mstrAction == "/i" || mstrAction == "/y"))
                    lcomp.omyComponentInstallAction = myComponentInstallAction.Install;
                if (lcomp.omyComponentStatus == myComponentStatus.Existing && (mstrAction == "/y" || mstrAction == "/r"))
                    lcomp.omyComponentInstallAction = myComponentInstallAction.Repair;
                CheckBox lchk = new CheckBox();
                lchk.AutoSize = true;
                lchk.Location = new Point(16, 16);
                lchk.Text = (lcomp.omyComponentStatus == myComponentStatus.Existing ? "Keep " : "Install ") + lname.ToString();
                // Ticked means the component will be present afterwards: e.g. /i with a missing
                // component gives Install and a ticked box, while /c with a missing one leaves
                // None and an empty box.
                lchk.Checked = lcomp.omyComponentStatus == myComponentStatus.Existing || lcomp.omyComponentInstallAction == myComponentInstallAction.Install;
                // Only modify mode lets the user change the ticks; the other modes show their
                // choice read-only.
                lchk.Enabled = mstrAction == "/c";
                lchk.Tag = lcomp;
                // The handler is attached after Checked is set, so the initial tick does not fire
                // it and overwrite the mode's action, such as Repair on an existing component.
                lchk.CheckedChanged += new EventHandler(echkComponent_CheckedChanged);
                ltp.Controls.Add(lchk);
                if (lname == myComponentName.WebService)
                {
                    // The four web text boxes are created once by InitializeComponent and placed
                    // only on the WebService tab; RunOperation reads them when it installs that
                    // component.
                    AddField(ltp, "Web site:", etbxWebSite, 48);
                    AddField(ltp, "Virtual directory:", etbxVirtualDir, 76);
                    AddField(ltp, "Application user:", etbxWebUser, 104);
                    AddField(ltp, "Password:", etbxWebPassword, 132);
                }
                etabComponents.TabPages.Add(ltp);
                myComponents.Add(lcomp);
            }
        }

        private void AddField(TabPage ltp, string lstrLabel, TextBox letbx, int lintTop)
        {
            Label llab = new Label();
            llab.Text = lstrLabel;
            // The label sits 3 pixels lower than its text box so that their text lines up.
            llab.Location = new Point(16, lintTop + 3);
            llab.Size = new Size(110, 20);
            letbx.Location = new Point(130, lintTop);
            letbx.Size = new Size(200, 20);
            ltp.Controls.Add(llab);
            ltp.Controls.Add(letbx);
        }

        /// <summary>
        /// Only in modify mode: unticking an existing component uninstalls it, ticking a missing
        /// one installs it.
        /// </summary>
        private void echkComponent_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox lchk = (CheckBox)sender;
            myComponent lcomp = (myComponent)lchk.Tag;
            // The action is recomputed from the status and the new tick, so ticking back restores
            // None.
            if (lcomp.omyComponentStatus == myComponentStatus.Existing)
                lcomp.omyComponentInstallAction = lchk.Checked ? myComponentInstallAction.None : myComponentInstallAction.UnInstall;
            else
                lcomp.omyComponentInstallAction = lchk.Checked ? myComponentInstallAction.Install : myComponentInstallAction.None;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.elabOS = new System.Windows.Forms.Label();
            this.etbxOS = new System.Windows.Forms.TextBox();
            this.etabComponents = new System.Windows.Forms.TabControl();
            this.elabInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ebtnNext = new System.Windows.Forms.Button();
            this.ebtnCancel = new System.Windows.Forms.Button();
            this.etbxWebSite = new System.Windows.Forms.TextBox();
            this.etbxVirtualDir = new System.Windows.Forms.TextBox();
            this.etbxWebUser = new System.Windows.Forms.TextBox();
            this.etbxWebPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // elabOS
            // 
            this.elabOS.Location = new System.Drawing.Point(12, 15);
            this.elabOS.Size = new System.Drawing.Size(110, 20);
            this.elabOS.Text = "Operating system:";
            // 
            // etbxOS
            // 
            this.etbxOS.Location = new System.Drawing.Point(126, 12);
            this.etbxOS.Name = "etbxOS";
            this.etbxOS.Size = new System.Drawing.Size(326, 20);
            // 
            // etabComponents
            // 
            this.etabComponents.Location = new System.Drawing.Point(12, 42);
            this.etabComponents.Name = "etabComponents";
            this.etabComponents.Size = new System.Drawing.Size(440, 200);
            // 
            // elabInfo
            // 
            this.elabInfo.Location = new System.Drawing.Point(12, 252);
            this.elabInfo.Name = "elabInfo";
            this.elabInfo.Size = new System.Drawing.Size(270, 20);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(288, 250);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(0, 0);
            // 
            // ebtnNext
            // 
            this.ebtnNext.Location = new System.Drawing.Point(296, 280);
            this.ebtnNext.Name = "ebtnNext";
            this.ebtnNext.Size = new System.Drawing.Size(75, 23);
            this.ebtnNext.Text = "Next";
            this.ebtnNext.Click += new System.EventHandler(this.ebtnNext_Click);
            // 
            // ebtnCancel
            // 
            this.ebtnCancel.Location = new System.Drawing.Point(377, 280);
            this.ebtnCancel.Name = "ebtnCancel";
            this.ebtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ebtnCancel.Text = "Cancel";
            this.ebtnCancel.Click += new System.EventHandler(this.ebtnCancel_Click);
            // 
            // etbxWebSite, etbxVirtualDir, etbxWebUser, etbxWebPassword
            // 
            this.etbxWebSite.Text = "Default Web Site";
            this.etbxVirtualDir.Text = "VELTEVIKWeb";
            this.etbxWebUser.Text = "oitWebUser";
            this.etbxWebPassword.UseSystemPasswordChar = true;
            // 
            // selriLor
            // 
            this.ClientSize = new System.Drawing.Size(464, 315);
            this.Controls.Add(this.elabOS);
            this.Controls.Add(this.etbxOS);
            this.Controls.Add(this.etabComponents);
            this.Controls.Add(this.elabInfo);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ebtnNext);
            this.Controls.Add(this.ebtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "selriLor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "nordetra Components Setup";
            this.Load += new System.EventHandler(this.selriLor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void selriLor_Load(object sender, EventArgs e)
        {
            // An unknown operating system shows as empty text; the value is later passed on to the
            // virtual directory setup.
            etbxOS.Text = mySystem.GetOS() ?? "";
            // A silent run does its work without waiting for the user and then closes.
            if (Program.dsInit != null)
            {
                // BeginInvoke defers the run until the load handler has returned, so the form
                // appears while the work runs; the form closes whatever RunOperation returns.
                BeginInvoke(new MethodInvoker(delegate { RunOperation(); Close(); }));
            }
        }

        private void ebtnNext_Click(object sender, EventArgs e)
        {
            // Disabled during the run to block a second start; re-enabled only when RunOperation
            // stops at still-running programs, so the user can try again.
            ebtnNext.Enabled = false;
            if (RunOperation())
            {
                elabInfo.Text = "Setup has completed.";
                ebtnCancel.Text = "Finish";
            }
            else
            {
                ebtnNext.Enabled = true;
            }
        }

        private void ebtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the chosen actions: uninstalls first (in the order the /u run uses), then installs
        /// and repairs, each through its Setup.xml steps. False when the user stops because
        /// component programs are still running.
        /// </summary>
        public bool RunOperation()
        {
            string lstrInstallDir = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", @"InstallDir");
            string lstrDeployKit = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", @"DeploymentKit");
            // Nothing is changed unless every affected program is closed; the false result lets
            // the caller offer another try.
            if (!ContinueOperation(lstrInstallDir, myComponents))
                return false;
            Cursor = Cursors.WaitCursor;
            // Uninstalls run in this fixed order, independent of the tab order, and all of them
            // before any install or repair.
            foreach (myComponentName lname in new myComponentName[] { myComponentName.WebService, myComponentName.Scanner, myComponentName.PDFPrinter, myComponentName.MainApplication, myComponentName.AdministrationModule })
            {
                myComponent lcomp = Find(lname);
                if (lcomp.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                {
                    elabInfo.Text = "Uninstalling " + lname.ToString();
                    elabInfo.Refresh();
                    // Each log line is flushed at once so the log stays complete if setup ends
                    // abruptly.
                    Program.swr.WriteLine("Information: Uninstall " + lname.ToString());
                    Program.swr.Flush();
                    lcomp.UnInstall(lstrInstallDir);
                }
            }
            // Installs and repairs follow the order of myComponents, that is the enum order.
            foreach (myComponent lcomp in myComponents)
            {
                if (lcomp.omyComponentInstallAction != myComponentInstallAction.Install && lcomp.omyComponentInstallAction != myComponentInstallAction.Repair)
                    continue;
                string lstrName = lcomp.omyComponentName.ToString();
                // Shows the component's tab so the progress written to elabInfo belongs to the
                // visible component.
                etabComponents.SelectedTab = lcomp.myTabPage;
                Program.swr.WriteLine("Information: " + lcomp.omyComponentInstallAction.ToString() + " " + lstrName);
                Program.swr.Flush();
                try
                {
                    myXmlInterface.ExecuteSteps_Install(lstrName, lstrDeployKit, lstrInstallDir, elabInfo, pictureBox1);
                    if (lcomp.omyComponentName == myComponentName.MainApplication)
                    {
                        // The main program is the target of the "nordetra" shortcut; Send To and the
                        // Scan Suite start it from ProgramLocation.
                        DataTable ldt = Program.setupDataSet.Tables["shortcut"];
                        // Looks for MainApplication's shortcut row whose item is nordetra; without
                        // such a row ProgramLocation and Send To are left as they were.
                        DataRow[] ldr = ldt.Select("(comid='MainApplication')and(item='nordetra')");
                        if (ldr.Length > 0)
                        {
                            string lstrProgram = myXmlInterface.getResolvedToken(lstrDeployKit, lstrInstallDir, ldr[0]["file"].ToString());
                            myRegistry.SetRegistryValue(@"nordetra\nordetra", "ProgramLocation", lstrProgram, true);
                            myRegistry.CreateSendTo(lstrProgram);
                        }
                    }
                    if (lcomp.omyComponentName == myComponentName.WebService)
                    {
                        myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "WebSiteName", etbxWebSite.Text, true);
                        myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "VirtualDirectoryName", etbxVirtualDir.Text, true);
                        // An existing account is reused, and its password is not set from the
                        // form.
                        if (!myUsrMgt.UserAccountExists(Environment.MachineName, etbxWebUser.Text, true))
                            myUsrMgt.CreateUserAccount(Environment.MachineName, etbxWebUser.Text, etbxWebPassword.Text);
                        if (!myIIS.VirtualDirectoryExists(etbxWebSite.Text, etbxVirtualDir.Text))
                            myIIS.CreateVirtualDirectory(etbxWebSite.Text, etbxVirtualDir.Text, lstrInstallDir + etbxVirtualDir.Text, Environment.MachineName, etbxWebUser.Text, etbxWebPassword.Text, etbxOS.Text);
                    }
                    // The component's registry flag is set only after all its steps succeeded,
                    // since an exception skips this line.
                    myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", lstrName, "1", true);
                }
                catch (Exception exc)
                {
                    // A failing component is logged and, in an interactive run, reported; the loop
                    // then goes on with the next component.
                    Program.swr.WriteLine("Error: Message: " + exc.Message);
                    Program.swr.WriteLine("Error: StackTrace: " + exc.StackTrace);
                    Program.swr.Flush();
                    if (Program.dsInit == null)
                    {
                        MessageBox.Show(this, "Error occured during the installation of " + lstrName + "...\n\r" + mySystem.GetExcMessage(exc), "nordetra Components Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // Installed is set and true returned even when a component failed above.
            myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "Installed", "1", true);
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Returns null for a name not held in myComponents.
        /// </summary>
        private myComponent Find(myComponentName lname)
        {
            foreach (myComponent lcomp in myComponents)
            {
                if (lcomp.omyComponentName == lname)
                    return lcomp;
            }
            return null;
        }

        /// <summary>
        /// True once no program of a component that is to change is running. Otherwise the user is
        /// asked to close them and retry; a silent run cannot ask and stops.
        /// </summary>
        public static bool ContinueOperation(string lstrInstallDir, ArrayList lalComponents)
        {
            while (true)
            {
                ArrayList ltmp = new ArrayList();
                string lstrRunning = null;
                foreach (myComponent lcomp in lalComponents)
                {
                    string lstrComponent = null;
                    // Only components with an action are checked; each non-null result is
                    // appended, and appending to the initial null gives just that string.
                    if (lcomp.omyComponentInstallAction != myComponentInstallAction.None)
                        lstrComponent = myXmlInterface.HaveAllComponentProcessesStopped(lcomp.omyComponentName.ToString(), lstrInstallDir, ltmp);
                    if (lstrComponent != null)
                        lstrRunning += lstrComponent;
                }
                // Null means no program of an affected component is running.
                if (lstrRunning == null)
                    return true;
                Program.swr.WriteLine("Warning: Still running:" + lstrRunning);
                Program.swr.Flush();
                // A silent run cannot ask, so it gives up after logging the names.
                if (Program.dsInit != null)
                    return false;
                // Retry repeats the whole check; Cancel stops the operation.
                if (MessageBox.Show("Please close the following programs and press Retry:" + lstrRunning, "nordetra Components Setup", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return false;
            }
        }
    }
}
