/*
 * A Windows Forms setup dialog that checks a machine and installs the application on it. On load
 * it fills the operating system, the install folder (from the registry, or a default under Program
 * Files when none is recorded) and the SQL Server instances. Check reports on the database, login,
 * database user, virtual directory and account, while Install removes older versions through the
 * myUninstall dialog, then copies the deployment folder and creates the account, virtual
 * directory, services and shortcuts listed in Program.setupDataSet. Every message goes both to the
 * list box and to the Program.swr log, and a "/silent" switch runs Check, Install and Close by
 * itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace sysaVo
{
    /// <summary>
    /// Field order and widths follow the Win32 SYSTEM_INFO layout, so reordering fields or changing
    /// a type would break marshaling to native code.
    /// </summary>
    struct SYSTEM_INFO
    {
        public uint   dwOemId;
        public uint   dwPageSize; 
        /// <summary>
        /// UIntPtr keeps the pointer-sized fields at 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit one.
        /// </summary>
        public UIntPtr lpMinimumApplicationAddress; 
        public UIntPtr lpMaximumApplicationAddress; 
        public UIntPtr dwActiveProcessorMask; 
        public uint   dwNumberOfProcessors; 
        public uint   dwProcessorType; 
        public uint   dwAllocationGranularity; 
        public ushort dwProcessorLevel; 
        public ushort dwProcessorRevision; 
    }

    /// <summary>
    /// nordetraInstallationWizard: the checks (operating system, SQL Server, web site, account),
    /// the removal of older versions and the installation from the deployment folder.
    /// </summary>
    public class nordetraInstaller : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox etbxOS;
        private System.Windows.Forms.TextBox etbxInstallDir;
        private System.Windows.Forms.ComboBox ecmbSqlInstance;
        private System.Windows.Forms.TextBox etbxWebSite;
        private System.Windows.Forms.TextBox etbxVirtualDir;
        private System.Windows.Forms.TextBox etbxUser;
        private System.Windows.Forms.TextBox etbxPassword;
        private System.Windows.Forms.ListBox elstInfo;
        private System.Windows.Forms.Button ebtnCheck;
        private System.Windows.Forms.Button ebtnInstall;
        private System.Windows.Forms.Button ebtnClose;
        /// <summary>
        /// The "software\" prefix is left off so FindOldVersions can put it under both the native
        /// and the WOW6432Node roots.
        /// </summary>
        private const string UninstallKey = @"microsoft\windows\currentversion\uninstall";

        public nordetraInstaller()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The seven label and field rows are laid out in a loop 28 pixels apart from y=12, so the
        /// list box starts at 12+7*28=208, the buttons at 208+116=324 and the client area is
        /// 208+151=359 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.etbxOS = new System.Windows.Forms.TextBox();
            this.etbxInstallDir = new System.Windows.Forms.TextBox();
            this.ecmbSqlInstance = new System.Windows.Forms.ComboBox();
            this.etbxWebSite = new System.Windows.Forms.TextBox();
            this.etbxVirtualDir = new System.Windows.Forms.TextBox();
            this.etbxUser = new System.Windows.Forms.TextBox();
            this.etbxPassword = new System.Windows.Forms.TextBox();
            this.elstInfo = new System.Windows.Forms.ListBox();
            this.ebtnCheck = new System.Windows.Forms.Button();
            this.ebtnInstall = new System.Windows.Forms.Button();
            this.ebtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            int lintTop = 12;
            foreach (object[] lrow in new object[][] {
                new object[] { "Operating system:", this.etbxOS },
                new object[] { "Install folder:", this.etbxInstallDir },
                new object[] { "SQL Server instance:", this.ecmbSqlInstance },
                new object[] { "Web site:", this.etbxWebSite },
                new object[] { "Virtual directory:", this.etbxVirtualDir },
                new object[] { "Application user:", this.etbxUser },
                new object[] { "Password:", this.etbxPassword } })
            {
                Label llab = new Label();
                llab.Text = (string)lrow[0];
                llab.Location = new System.Drawing.Point(12, lintTop + 3);
                llab.Size = new System.Drawing.Size(120, 20);
                Control lctrl = (Control)lrow[1];
                lctrl.Location = new System.Drawing.Point(136, lintTop);
                lctrl.Size = new System.Drawing.Size(316, 20);
                this.Controls.Add(llab);
                this.Controls.Add(lctrl);
                lintTop += 28;
            }
            this.etbxWebSite.Text = "Default Web Site";
            this.etbxVirtualDir.Text = "VELTEVIKWeb";
            this.etbxUser.Text = "oitWebUser";
            this.etbxPassword.UseSystemPasswordChar = true;
            // 
            // elstInfo
            // 
            this.elstInfo.Location = new System.Drawing.Point(12, lintTop);
            this.elstInfo.Name = "elstInfo";
            this.elstInfo.Size = new System.Drawing.Size(440, 108);
            // 
            // ebtnCheck, ebtnInstall, ebtnClose
            // 
            this.ebtnCheck.Location = new System.Drawing.Point(215, lintTop + 116);
            this.ebtnCheck.Size = new System.Drawing.Size(75, 23);
            this.ebtnCheck.Text = "Check";
            this.ebtnCheck.Click += new System.EventHandler(this.ebtnCheck_Click);
            this.ebtnInstall.Location = new System.Drawing.Point(296, lintTop + 116);
            this.ebtnInstall.Size = new System.Drawing.Size(75, 23);
            this.ebtnInstall.Text = "Install";
            this.ebtnInstall.Click += new System.EventHandler(this.ebtnInstall_Click);
            this.ebtnClose.Location = new System.Drawing.Point(377, lintTop + 116);
            this.ebtnClose.Size = new System.Drawing.Size(75, 23);
            this.ebtnClose.Text = "Close";
            this.ebtnClose.Click += new System.EventHandler(this.ebtnClose_Click);
            // 
            // nordetraInstaller
            // 
            this.ClientSize = new System.Drawing.Size(464, lintTop + 151);
            this.Controls.Add(this.elstInfo);
            this.Controls.Add(this.ebtnCheck);
            this.Controls.Add(this.ebtnInstall);
            this.Controls.Add(this.ebtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "nordetraInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "nordetra Setup " + Program.currentVersion;
            this.Load += new System.EventHandler(this.nordetraInstaller_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void nordetraInstaller_Load(object sender, EventArgs e)
        {
            etbxOS.Text = mySystem.GetOS() ?? "";
            string lstrInstallDir = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", "InstallDir");
            // A missing or empty InstallDir value counts as a fresh install; Program.freshinstall
            // keeps this for code outside this form.
            Program.freshinstall = (lstrInstallDir == null || lstrInstallDir == "");
            etbxInstallDir.Text = Program.freshinstall ? Environment.GetEnvironmentVariable("ProgramFiles") + "\\nordetra\\" : lstrInstallDir;
            try
            {
                // An empty instance list makes SelectedIndex = 0 throw, and that case, like a
                // failed lookup, lands in the catch and leaves the combo box empty.
                ecmbSqlInstance.Items.AddRange(mySQLServer.GetSqlServerInstances());
                ecmbSqlInstance.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                Info("No SQL Server instance found: " + exc.Message);
            }
            // A silent run logs the checks, installs straight away and closes.
            if (Program.InstallSwitch.ToLower() == "/silent")
            {
                // BeginInvoke queues the work until Load has returned, so the form is shown and
                // the list box can show progress; Close runs whether Install succeeds or not.
                BeginInvoke(new MethodInvoker(delegate { Check(); Install(); Close(); }));
            }
        }

        private void Info(string lstrText)
        {
            elstInfo.Items.Add(lstrText);
            // Selecting the last item scrolls the list to the newest line, and Refresh repaints at
            // once because the work runs on the UI thread without pumping messages.
            elstInfo.SelectedIndex = elstInfo.Items.Count - 1;
            elstInfo.Refresh();
            Program.swr.WriteLine("Information: " + lstrText);
            // Flushing after each line keeps the log complete if the process ends before the
            // writer is closed.
            Program.swr.Flush();
        }

        private void ebtnCheck_Click(object sender, EventArgs e)
        {
            Check();
        }

        /// <summary>
        /// Lists what the installation will find: the SQL Server database, login and user, the
        /// web site's virtual directory and the application account. True when the database can
        /// be reached.
        /// </summary>
        public bool Check()
        {
            string lstrMachine = Environment.MachineName;
            string lstrInstance = ecmbSqlInstance.Text;
            bool lblnDb = false;
            // With no instance text all SQL Server checks are skipped and Check returns false.
            if (lstrInstance != "")
            {
                // databaseExists_smo passes connection errors on.
                try
                {
                    lblnDb = mySQLServer.databaseExists_smo(lstrMachine, lstrInstance, "oit_master");
                }
                catch (Exception exc)
                {
                    Info("SQL Server " + lstrInstance + ": " + exc.Message);
                    // Clearing the instance after a connection error skips the login and user
                    // queries, which would fail the same way.
                    lstrInstance = "";
                }
            }
            if (lstrInstance != "")
            {
                Info("Database oit_master " + (lblnDb ? "found" : "not found") + " on " + lstrInstance);
                Info("Login " + etbxUser.Text + (mySQLServer.UserLoginExists_smo(lstrMachine, lstrInstance, etbxUser.Text) ? " exists" : " does not exist"));
                // The login is checked even when oit_master is missing, but the database user only
                // when the database exists.
                if (lblnDb)
                    Info("Database user " + etbxUser.Text + (mySQLServer.UserAccessExists_smo(lstrMachine, lstrInstance, "oit_master", etbxUser.Text) ? " exists" : " does not exist"));
            }
            // A web site error is only reported, so the account check below still runs.
            try
            {
                Info("Virtual directory " + etbxVirtualDir.Text + (myIIS.VirtualDirectoryExists(etbxWebSite.Text, etbxVirtualDir.Text) ? " exists" : " does not exist"));
            }
            catch (Exception exc)
            {
                Info("Web site " + etbxWebSite.Text + ": " + exc.Message);
            }
            Info("Account " + etbxUser.Text + (myUsrMgt.UserAccountExists(lstrMachine, etbxUser.Text, false) ? " exists" : " does not exist"));
            // The result reflects only whether oit_master exists; the silent path ignores it.
            return lblnDb;
        }

        private void ebtnInstall_Click(object sender, EventArgs e)
        {
            // Disabling the button blocks a second run while this one works; it is enabled again
            // only on failure, so a finished install cannot be repeated.
            ebtnInstall.Enabled = false;
            if (Install())
                ebtnClose.Text = "Finish";
            else
                ebtnInstall.Enabled = true;
        }

        private void ebtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes older versions, copies the deployment folder into the install folder, sets up
        /// the account, virtual directory, services, registry, shortcuts and Send To.
        /// </summary>
        public bool Install()
        {
            ArrayList lalOld = new ArrayList();
            FindOldVersions(lalOld);
            if (lalOld.Count > 0)
            {
                myUninstall lfrm = new myUninstall(this, lalOld);
                // Any result other than OK stops the install before any file is touched.
                if (lfrm.ShowDialog(this) != DialogResult.OK)
                {
                    Info("Installation cancelled.");
                    return false;
                }
            }
            string lstrInstallDir = etbxInstallDir.Text;
            // Paths below are built by concatenation, so a folder of "C:\nordetra" would otherwise
            // give "C:\nordetraVELTEVIKWeb".
            if (!lstrInstallDir.EndsWith("\\")) lstrInstallDir += "\\";
            Cursor = Cursors.WaitCursor;
            try
            {
                Info("Copying files to " + lstrInstallDir);
                Directory.CreateDirectory(lstrInstallDir);
                // Top-level files are copied first, then each subfolder of the deployment folder
                // through CopyDirectory.
                myMisc.CopyFiles(Program.myDeployPath, lstrInstallDir);
                foreach (string lstrDir in Directory.GetDirectories(Program.myDeployPath))
                {
                    myMisc.CopyDirectory(lstrDir, lstrInstallDir);
                }
                // InstallDir is written right after the copy, so the next load treats the machine
                // as installed even if a later step fails.
                myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "InstallDir", lstrInstallDir);
                myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "SolutionVersion", Program.currentVersion);

                string lstrMachine = Environment.MachineName;
                // An existing account is left as it is, while the password typed here is still
                // used for the virtual directory and the services.
                if (!myUsrMgt.UserAccountExists(lstrMachine, etbxUser.Text, true))
                {
                    Info("Creating account " + etbxUser.Text);
                    myUsrMgt.CreateUserAccount(lstrMachine, etbxUser.Text, etbxPassword.Text);
                }
                if (!myIIS.VirtualDirectoryExists(etbxWebSite.Text, etbxVirtualDir.Text))
                {
                    Info("Creating virtual directory " + etbxVirtualDir.Text);
                    // The physical path is the install folder plus the virtual directory name,
                    // e.g. "C:\Program Files\nordetra\VELTEVIKWeb".
                    myIIS.CreateVirtualDirectory(etbxWebSite.Text, etbxVirtualDir.Text, lstrInstallDir + etbxVirtualDir.Text, lstrMachine, etbxUser.Text, etbxPassword.Text);
                }
                myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "WebSiteName", etbxWebSite.Text);
                myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", "VirtualDirectoryName", etbxVirtualDir.Text);

                // Setup.xml lists the services (name, displayname, file) and shortcuts (item, file),
                // files relative to the install folder.
                if (Program.setupDataSet.Tables["service"] != null)
                {
                    foreach (DataRow ldr in Program.setupDataSet.Tables["service"].Rows)
                    {
                        // A service that already exists is skipped, not updated or reinstalled.
                        if (myWinSrv.Exists(ldr["name"].ToString()))
                            continue;
                        Info("Installing service " + ldr["name"].ToString());
                        // The service logs on as the local account, e.g. "PC01\oitWebUser"; a
                        // false result is reported and the loop goes on.
                        if (!myWinSrv.InstallService(lstrInstallDir + ldr["file"].ToString(), ldr["name"].ToString(), ldr["displayname"].ToString(), lstrMachine + "\\" + etbxUser.Text, etbxPassword.Text))
                            Info("Service " + ldr["name"].ToString() + " could not be installed.");
                    }
                }
                if (Program.setupDataSet.Tables["shortcut"] != null)
                {
                    foreach (DataRow ldr in Program.setupDataSet.Tables["shortcut"].Rows)
                    {
                        string lstrFile = lstrInstallDir + ldr["file"].ToString();
                        // The item named "nordetra", in any letter case, also records its file as
                        // ProgramLocation.
                        if (ldr["item"].ToString().ToLower() == "nordetra")
                            myRegistry.SetRegistryValue(@"nordetra\nordetra", "ProgramLocation", lstrFile);
                        Info("Creating shortcut " + ldr["item"].ToString());
                        myRegistry.CreateShortCut(ldr["item"].ToString(), lstrFile);
                    }
                }
                // The Send To entry is made whenever ProgramLocation exists, which may also be
                // from an earlier install.
                if (myRegistry.ExistsRegistryValue(@"nordetra\nordetra", "ProgramLocation"))
                    myRegistry.CreateSendTo();
                Info("nordetra " + Program.currentVersion + " has been installed.");
                return true;
            }
            catch (Exception exc)
            {
                Program.swr.WriteLine("Error: Message: " + exc.Message);
                Program.swr.WriteLine("Error: StackTrace: " + exc.StackTrace);
                Program.swr.Flush();
                // The message goes straight to the list, not through Info, so the log gets only
                // the "Error:" lines above.
                elstInfo.Items.Add("Error: " + exc.Message);
                // In silent mode no message box is shown, so nothing waits for a user.
                if (Program.InstallSwitch.ToLower() != "/silent")
                    MessageBox.Show(this, mySystem.GetExcMessage(exc), "nordetra Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// -1, 0 or 1 as ver1 is lower, equal or higher; the first three parts are compared as
        /// numbers, so "1.10.0" is above "1.9.0".
        /// </summary>
        public static int CompareVersion(string ver1, string ver2)
        {
            string[] v1 = ver1.Split(new char[] { '.' });
            string[] v2 = ver2.Split(new char[] { '.' });
            for (int i = 0; i < 3; i++)
            {
                if (Convert.ToInt32(v1[i]) > Convert.ToInt32(v2[i]))
                    return (1);
                if (Convert.ToInt32(v1[i]) < Convert.ToInt32(v2[i]))
                    return (-1);
            }
            return 0;
        }

        /// <summary>
        /// Adds the uninstall entries of installed nordetra versions (DisplayName starting with
        /// "nordetra" and an UninstallString), in HKLM ...\Uninstall.
        /// </summary>
        public void FindOldVersions(ArrayList lal)
        {
            // On 64-bit Windows 32-bit programs register under WOW6432Node, so both roots are
            // read; a missing root is skipped.
            foreach (string lstrKey in new string[] { @"software\WOW6432Node\" + UninstallKey, @"software\" + UninstallKey })
            {
                RegistryKey lrk = Registry.LocalMachine.OpenSubKey(lstrKey, false);
                if (lrk == null)
                    continue;
                foreach (string lstrName in lrk.GetSubKeyNames())
                {
                    RegistryKey lrkEntry = lrk.OpenSubKey(lstrName, false);
                    object lobjName = lrkEntry.GetValue("DisplayName");
                    object lobjUninstall = lrkEntry.GetValue("UninstallString");
                    // Entries are stored as paths relative to HKLM so UninstallAllVersions can
                    // reopen them, and Contains stops an entry from being added twice; the name
                    // match ignores letter case.
                    if (lobjName != null && lobjUninstall != null && lobjName.ToString().ToLower().StartsWith("nordetra") && !lal.Contains(lstrKey + "\\" + lstrName))
                        lal.Add(lstrKey + "\\" + lstrName);
                    lrkEntry.Close();
                }
                lrk.Close();
            }
        }

        /// <summary>
        /// Runs each entry's UninstallString (quietly when it is an msiexec call) and waits for it.
        /// </summary>
        public void UninstallAllVersions(ArrayList lal)
        {
            foreach (string lstrKey in lal)
            {
                RegistryKey lrk = Registry.LocalMachine.OpenSubKey(lstrKey, false);
                // An entry whose key has gone since it was listed is skipped.
                if (lrk == null)
                    continue;
                string lstrCommand = lrk.GetValue("UninstallString").ToString().Trim();
                lrk.Close();
                string lstrFile, lstrArgs;
                if (lstrCommand.StartsWith("\""))
                {
                    int lint = lstrCommand.IndexOf('"', 1);
                    lstrFile = lstrCommand.Substring(1, lint - 1);
                    lstrArgs = lstrCommand.Substring(lint + 1).Trim();
                }
                else
                {
                    // An unquoted command is split at its first space: "MsiExec.exe /I{...}" gives
                    // MsiExec.exe and "/I{...}", and a command without a space has no arguments.
                    int lint = lstrCommand.IndexOf(' ');
                    lstrFile = lint < 0 ? lstrCommand : lstrCommand.Substring(0, lint);
                    lstrArgs = lint < 0 ? "" : lstrCommand.Substring(lint + 1).Trim();
                }
                if (lstrFile.ToLower().StartsWith("msiexec"))
                    lstrArgs = lstrArgs.Replace("/I", "/X") + " /qn";
                Program.swr.WriteLine("Information: Uninstall: " + lstrFile + " " + lstrArgs);
                Program.swr.Flush();
                try
                {
                    Process lprc = Process.Start(lstrFile, lstrArgs);
                    // Waiting for each process runs the uninstalls one at a time; a process that
                    // cannot start is logged and the loop moves to the next entry.
                    lprc.WaitForExit();
                }
                catch (Exception exc)
                {
                    Program.swr.WriteLine("Error: Message: " + exc.Message);
                    Program.swr.Flush();
                }
            }
        }
    }
}
