/*
 * Setup-time helpers for a Windows installer. They probe SQL Server instances, logins, database
 * users and databases along two parallel routes: SMO over an open SqlConnection, and the COM
 * SQLDMO object model. Other helpers read OS details, manage local or domain accounts through the
 * WinNT directory provider, and install or remove Windows services through the service control
 * manager. Every class except the uninstall form exposes only static methods. The form is driven
 * by an installer object and a list of found versions, and loops until that list comes back empty.
 * Failures are handled per method: some return false, some show a message box through
 * mySystem.GetExcMessage, and some let the exception reach the caller.
 */
namespace sysaVo
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.DirectoryServices;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using Microsoft.SqlServer.Management.Common;
    using Microsoft.SqlServer.Management.Smo;
    using System.Data.SqlClient;
    using System.Data;

    /// <summary>
    /// Groups SQL Server queries; each _smo/_sqldmo pair answers the same question with a different
    /// object model, and each method opens its own connection, so no state is shared between calls.
    /// </summary>
    class mySQLServer
    {
        /// <summary>
        /// Reads installed instance names from the local registry, first under the native SQL
        /// Server key and, only if that key is missing, under the 32-bit view beneath WOW6432Node.
        /// InstalledInstances is a multi-string value, so it casts to string[]; if the value is
        /// absent, GetValue yields null and so does the result.
        /// </summary>
        public static string[] GetSqlServerInstances()
        {
            Microsoft.Win32.RegistryKey m_localMachineHive = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server");
            if (m_localMachineHive == null)
                m_localMachineHive = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Microsoft SQL Server");
            string[] Instalnces = (string[])m_localMachineHive.GetValue("InstalledInstances");
            return Instalnces;
        }
        /// <summary>
        /// Connects with Windows authentication and asks SMO for the named login; the indexer
        /// result is tested against null, so true means the login was found. Any exception,
        /// including a failed connection, is swallowed and reported as false, so callers cannot
        /// tell "absent" from "unreachable".
        /// </summary>
        public static bool UserLoginExists_smo(string lstrMachine, string lstrInstance, string lstrUser)
        {
            SqlConnection oConn = null;
            string strInstanceName = "";
            // Instance names are compared case-insensitively: "MSSQLSERVER" selects the default
            // instance and addresses the server by machine alone, e.g. "SRV1"; any other name,
            // e.g. "SQLEXPRESS", gives "SRV1\SQLEXPRESS".
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            try
            {
                // Integrated Security=SSPI signs in as the Windows identity running setup, and
                // Connection Timeout=0 makes Open wait without limit instead of failing after the
                // default interval.
                string strConnectString = "Integrated Security=SSPI;persist security info=false;Data Source={0};Connection Timeout=0";
                strConnectString = string.Format(strConnectString, strInstanceName);
                oConn = new SqlConnection(strConnectString);
                oConn.Open();
                // Wrapping the already open SqlConnection lets SMO reuse it, so the Close in the
                // finally block also ends the SMO session.
                ServerConnection oServerConn = new ServerConnection(oConn);
                Server oSQLServer = new Server(oServerConn);
                Login oUser = oSQLServer.Logins[lstrUser];
                if (oUser == null)
                    return false;
                else
                    return true;
            }
            catch (Exception exc)
            {
                return false;
            }
            finally
            {
                // The finally runs after either return inside try, so the connection is released
                // on the found, not-found and error paths alike.
                if (oConn != null)
                {
                    oConn.Close();
                    oConn.Dispose();
                    oConn = null;
                }
            }
        }
        /// <summary>
        /// Same question through SQLDMO: true whenever connecting, looking up the login by name and
        /// closing all complete without an exception, false on any exception, so the result depends
        /// on Item raising an error for an unknown name.
        /// </summary>
        public static bool UserLoginExists_sqldmo(string lstrMachine, string lstrInstance, string lstrUser)
        {
            try
            {
                string strInstanceName = "";
                if (lstrInstance.ToLower() == "mssqlserver")
                    strInstanceName = lstrMachine;
                else
                    strInstanceName = lstrMachine + "\\" + lstrInstance;

                SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
                // LoginSecure makes SQLDMO use Windows authentication, which is why Connect
                // receives null for both login and password.
                oSQLServer.LoginSecure = true;
                oSQLServer.Connect(strInstanceName, null, null);

                // The returned object is discarded; only whether this call throws matters.
                oSQLServer.Logins.Item(lstrUser);

                oSQLServer.Close();

                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }
        /// <summary>
        /// Looks up the database, then the user inside it, through SMO. A null user gives false; if
        /// the database is not found, oDatabase is null, so the Users access throws and, like any
        /// other error, is shown in a message box before returning false.
        /// </summary>
        public static bool UserAccessExists_smo(string lstrMachine, string lstrInstance, string lstrDatabase, string lstrUser)
        {
            SqlConnection oConn = null;
            string strInstanceName = "";
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            try
            {
                string strConnectString = "Integrated Security=SSPI;persist security info=false;Data Source={0};Connection Timeout=0";
                strConnectString = string.Format(strConnectString, strInstanceName);
                oConn = new SqlConnection(strConnectString);
                oConn.Open();
                ServerConnection oServerConn = new ServerConnection(oConn);
                Server oSQLServer = new Server(oServerConn);

                Database oDatabase = oSQLServer.Databases[lstrDatabase];
                User oUser = oDatabase.Users[lstrUser];
                if (oUser == null)
                    return false;
                else
                    return true;
            }
            catch (Exception exc)
            {
                // Unlike the login check, a failure here is surfaced to the person running setup,
                // with the inner exception chain and stack trace formatted by GetExcMessage.
                MessageBox.Show(mySystem.GetExcMessage(exc), "nordetra Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.Close();
                    oConn.Dispose();
                    oConn = null;
                }
            }
        }
        /// <summary>
        /// SQLDMO form of the database-user check: true means the database and user lookups both
        /// completed without an exception; any failure is shown in a message box and gives false.
        /// The fetched user object itself is not inspected.
        /// </summary>
        public static bool UserAccessExists_sqldmo(string lstrMachine, string lstrInstance, string lstrDatabase, string lstrUser)
        {
            try
            {
                string strInstanceName = "";
                if (lstrInstance.ToLower() == "mssqlserver")
                    strInstanceName = lstrMachine;
                else
                    strInstanceName = lstrMachine + "\\" + lstrInstance;

                SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
                oSQLServer.LoginSecure = true;
                oSQLServer.Connect(strInstanceName, null, null);

                // Databases.Item takes the database name plus a second argument, passed here as
                // null.
                SQLDMO._Database sqlDB = oSQLServer.Databases.Item(lstrDatabase,null);
                SQLDMO._User oUser = sqlDB.Users.Item(lstrUser);

                oSQLServer.Close();

                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(mySystem.GetExcMessage(exc), "nordetra Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        /// <summary>
        /// Same pattern for a database group: reaching the return means the group lookup did not
        /// throw; errors show a message box and give false.
        /// </summary>
        public static bool GroupAccessExists_sqldmo(string lstrMachine, string lstrInstance, string lstrDatabase, string lstrGroup)
        {
            try
            {
                string strInstanceName = "";
                if (lstrInstance.ToLower() == "mssqlserver")
                    strInstanceName = lstrMachine;
                else
                    strInstanceName = lstrMachine + "\\" + lstrInstance;

                SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
                oSQLServer.LoginSecure = true;
                oSQLServer.Connect(strInstanceName, null, null);

                SQLDMO._Database sqlDB = oSQLServer.Databases.Item(lstrDatabase, null);
                SQLDMO.Group oGroup = sqlDB.Groups.Item(lstrGroup);

                oSQLServer.Close();

                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(mySystem.GetExcMessage(exc), "nordetra Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
        /// <summary>
        /// Asks SMO whether the server's database collection contains the fixed name "oit_master".
        /// Errors are rethrown with "throw;", which keeps the original stack trace, and the finally
        /// block still closes the connection.
        /// </summary>
        public static bool databaseExists_smo(string lstrMachine, string lstrInstance, string lstrDatabase)
        {
            SqlConnection oConn = null;
            string strInstanceName = "";
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            try
            {
                string strConnectString = "Integrated Security=SSPI;persist security info=false;Data Source={0};Connection Timeout=0";
                strConnectString = string.Format(strConnectString, strInstanceName);
                oConn = new SqlConnection(strConnectString);
                oConn.Open();
                ServerConnection oServerConn = new ServerConnection(oConn);
                Server oSQLServer = new Server(oServerConn);
                bool bRetVal = oSQLServer.Databases.Contains("oit_master");
                if (bRetVal == false)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.Close();
                    oConn.Dispose();
                    oConn = null;
                }
            }
        }
        /// <summary>
        /// SQLDMO equivalent of the database check: walks the server's databases one by one and
        /// compares each name with "oit_master"; exceptions are rethrown to the caller.
        /// </summary>
        public static bool databaseExists_sqldmo(string lstrMachine, string lstrInstance, string lstrDatabase)
        {
            try
            {
                string strInstanceName = "";
                if (lstrInstance.ToLower() == "mssqlserver")
                    strInstanceName = lstrMachine;
                else
                    strInstanceName = lstrMachine + "\\" + lstrInstance;

                SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
                oSQLServer.LoginSecure = true;
                oSQLServer.Connect(strInstanceName, null, null);

                bool bRetVal = false;
                // The index runs from 1 through Count inclusive, matching the collection's 1-based
                // Item; with three databases it visits items 1, 2 and 3.
                for (int iIndex = 1; iIndex <= oSQLServer.Databases.Count; iIndex++)
                {
                    // Lowercasing the name makes the match case-insensitive, so "OIT_Master" also
                    // counts; the loop stops at the first hit.
                    if (oSQLServer.Databases.Item(iIndex, null).Name.ToLower() == "oit_master")
                    {
                        bRetVal = true;
                        break;
                    }
                }
                return bRetVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same true-unless-exception test as UserLoginExists_sqldmo; any error gives false without
        /// a message.
        /// </summary>
        public static bool oitUserExists_sqldmo(string lstrMachine, string lstrInstance, string lstrLogin)
        {
            try
            {
                string strInstanceName = "";
                if (lstrInstance.ToLower() == "mssqlserver")
                    strInstanceName = lstrMachine;
                else
                    strInstanceName = lstrMachine + "\\" + lstrInstance;

                SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
                oSQLServer.LoginSecure = true;
                oSQLServer.Connect(strInstanceName, null, null);

                SQLDMO._Login sqlLogin = oSQLServer.Logins.Item(lstrLogin);

                oSQLServer.Close();

                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
        }
        /// <summary>
        /// Lists every database name on the instance. With a null or empty lstrUsr it signs in with
        /// Windows authentication; otherwise it switches to SQL Server authentication with the
        /// given login. Exceptions reach the caller, and the connection is closed in finally.
        /// </summary>
        public static string[] GetDatabases(string lstrMachine, string lstrInstance, string lstrUsr, string lstrPwd)
        {
            SqlConnection oConn = null;
            string strInstanceName = "";
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            try
            {
                string strConnectString = "Integrated Security=SSPI;persist security info=false;Data Source={0};Connection Timeout=0";
                // The format string has only a {0} placeholder, so the user and password arguments
                // do not appear in the result; credentials are added only through the builder
                // below.
                strConnectString = string.Format(strConnectString, strInstanceName, lstrUsr, lstrPwd);
                if (!string.IsNullOrEmpty(lstrUsr))
                {
                    // Parsing the formatted string keeps Data Source and the timeout while
                    // IntegratedSecurity is turned off; a null password becomes "", so the builder
                    // never receives null.
                    SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(strConnectString);
                    oBuilder.IntegratedSecurity = false;
                    oBuilder.UserID = lstrUsr;
                    oBuilder.Password = lstrPwd ?? "";
                    strConnectString = oBuilder.ConnectionString;
                }
                oConn = new SqlConnection(strConnectString);
                oConn.Open();
                // GetSchema("Databases") returns one row per database with a database_name column.
                // The array is sized from Rows.Count, so each row fills exactly one slot, and no
                // rows give an empty array.
                DataTable databaseTable = oConn.GetSchema("Databases");

                string[] results = new string[databaseTable.Rows.Count];
                int rowCounter = 0;
                foreach (DataRow databaseRow in databaseTable.Rows)
                {
                    results[rowCounter++] = databaseRow["database_name"].ToString();
                }
                return results;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.Close();
                    oConn.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the instance's root directory from SMO with "\DATA\" appended; e.g. a root of
        /// "D:\SQL\MSSQL" gives "D:\SQL\MSSQL\DATA\". Errors propagate to the caller.
        /// </summary>
        public static string GetDbPath_smo(string lstrMachine, string lstrInstance)
        {
            SqlConnection oConn = null;
            string strInstanceName = "";
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            try
            {
                string strConnectString = "Integrated Security=SSPI;persist security info=false;Data Source={0};Connection Timeout=0";
                strConnectString = string.Format(strConnectString, strInstanceName);
                oConn = new SqlConnection(strConnectString);
                oConn.Open();
                ServerConnection oServerConn = new ServerConnection(oConn);
                Server oSQLServer = new Server(oServerConn);

                return oSQLServer.Information.RootDirectory + "\\DATA\\";
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.Close();
                    oConn.Dispose();
                }
            }
        }
        /// <summary>
        /// SQLDMO form of the data-path lookup, building the same "\DATA\" suffix from
        /// Registry.SQLDataRoot; it has no try block, so connection errors go straight to the
        /// caller.
        /// </summary>
        public static string GetDbPath_sqldmo(string lstrMachine, string lstrInstance)
        {
            string strInstanceName = "";
            if (lstrInstance.ToLower() == "mssqlserver")
                strInstanceName = lstrMachine;
            else
                strInstanceName = lstrMachine + "\\" + lstrInstance;

            SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
            oSQLServer.LoginSecure = true;
            oSQLServer.Connect(strInstanceName, null, null);

            return oSQLServer.Registry.SQLDataRoot + "\\DATA\\";
        }
    }

    /// <summary>
    /// Machine and error helpers used across setup: processor-type constants, a native system-info
    /// query, exception formatting, process bitness and the OS name.
    /// </summary>
    class mySystem
    {
        public const int PROCESSOR_INTEL_386 = 386;
        public const int PROCESSOR_INTEL_486 = 486;
        public const int PROCESSOR_INTEL_PENTIUM = 586;
        public const int PROCESSOR_INTEL_IA64 = 2200;
        public const int PROCESSOR_AMD_X8664 = 8664;

        /// <summary>
        /// Native kernel32 entry point; the public wrapper below hides the ref parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        static extern void GetSystemInfo(ref SYSTEM_INFO pSI);

        /// <summary>
        /// Creates an empty SYSTEM_INFO, lets the native call fill it in place through the ref
        /// parameter, and returns the filled value.
        /// </summary>
        public static SYSTEM_INFO GetSystemInfo()
        {
            SYSTEM_INFO pSI = new SYSTEM_INFO();
            GetSystemInfo(ref pSI);
            return pSI;
        }

        /// <summary>
        /// Builds one text from an exception: "Error: " plus the outer message, then each inner
        /// message on its own line, innermost last, then the outer stack trace. For an outer "A"
        /// wrapping "B", the text begins "Error: A", then "B", then "Stack Trace:...". Lines are
        /// joined with "\n\r" as written.
        /// </summary>
        public static string GetExcMessage(Exception exc)
        {
            string sMsg = "Error: " + exc.Message;
            for (Exception excInner = exc.InnerException; excInner != null; excInner = excInner.InnerException)
            {
                sMsg += "\n\r" + excInner.Message;
            }
            sMsg += "\n\rStack Trace:...\n\r" + exc.StackTrace;
            return sMsg;
        }

        /// <summary>
        /// Judges bitness from IntPtr.Size, the pointer size of the running process: 4 bytes gives
        /// "32 bit", 8 bytes "64 bit", anything else "Unknown".
        /// </summary>
        public static string GetOSBit()
        {
            switch (IntPtr.Size)
            {
                case 4:
                    return "32 bit";
                case 8:
                    return "64 bit";
            }
            return "Unknown";
        }
        /// <summary>
        /// Returns the OS caption, preferring a value already entered on the installer form;
        /// otherwise it queries WMI. On failure it logs to Program.swr and, unless setup runs with
        /// "/silent", shows the error and returns null; in silent mode it returns a fixed fallback
        /// name instead.
        /// </summary>
        public static string GetOS()
        {
            // A non-empty OS text on an open sysaVo form takes precedence over the WMI lookup.
            for (int index = 0; index < Application.OpenForms.Count; index++)
            {
                // Application.OpenForms holds every open form, so the first installer form with a
                // non-empty etbxOS wins.
                Form frm = Application.OpenForms[index];
                if (frm is nordetraInstaller)
                {
                    nordetraInstaller InsWizDb = frm as nordetraInstaller;
                    if (InsWizDb.etbxOS.Text != "")
                        return InsWizDb.etbxOS.Text;
                }
            }

            try
            {
                // string.Format without arguments returns the query text unchanged.
                string s = string.Format("SELECT Caption FROM Win32_OperatingSystem");

                System.Management.ManagementObjectSearcher ms = new System.Management.ManagementObjectSearcher();
                ms.Query = new System.Management.ObjectQuery(s);

                System.Management.ManagementObjectCollection moRetVal = ms.Get();

                // Only the first result is used: the loop returns on its first pass, and an empty
                // result set falls through to string.Empty.
                foreach (System.Management.ManagementObject moItem in moRetVal)
                {
                    return moItem["Caption"].ToString();
                }
                return string.Empty;
            }
            catch (Exception exc)
            {
                // Each write is followed by Flush, so the log holds the error even if setup stops
                // right after.
                Program.swr.WriteLine("Error: Message: " + exc.Message);
                Program.swr.Flush();
                Program.swr.WriteLine("Error: StackTrace: " + exc.StackTrace);
                Program.swr.Flush();
                // The switch is compared lowercased, so "/SILENT" also selects silent mode.
                if (Program.InstallSwitch.ToLower() != "/silent")
                {
                    MessageBox.Show(GetExcMessage(exc), "nordetra Components Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return null;
                }
                else
                {
                    Program.swr.WriteLine("Warning: Assuming OS as vista");
                    Program.swr.Flush();
                    return "vista";
                }
            }
        }
    }

    /// <summary>
    /// Borderless wait form that removes earlier versions. Its Load handler prompts as needed,
    /// uninstalls, re-scans into the same list and repeats until the scan finds nothing, then ends
    /// with OK, or with Cancel if the user declines.
    /// </summary>
    public class myUninstall : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Installer that performs each uninstall and re-scan.
        /// </summary>
        private nordetraInstaller oi = null;
        /// <summary>
        /// Versions still to remove; it is emptied and refilled on each pass, and the Load loop
        /// ends only when it comes back empty.
        /// </summary>
        private ArrayList al = null;
        /// <summary>
        /// Set just before the form ends itself; FormClosing refuses every close while it is false.
        /// </summary>
        private bool done = false;
        private System.ComponentModel.IContainer components = null;

        public myUninstall(nordetraInstaller loi, ArrayList lal)
        {
            InitializeComponent();
            al = lal;
            oi = loi;
        }

        private void myUninstall_Load(object sender, EventArgs e)
        {
            while (al.Count > 0)
            {
                // The form is hidden while a question may appear, so the wait message does not sit
                // over the prompt, and shown again only once the run goes ahead.
                Hide();
                bool bExists = myRegistry.ExistsRegistryValue(@"nordetra\nordetra\Installation", "SolutionVersion");
                if (bExists)
                {
                    string sVer = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", "SolutionVersion");
                    // Only the sign of CompareVersion matters: below zero leads to the downgrade
                    // question, above zero to the uninstall question, and zero to neither.
                    int iResult = nordetraInstaller.CompareVersion(Program.currentVersion, sVer);
                    if (iResult < 0)
                    {
                        // In silent mode no question is asked and the loop proceeds as if the
                        // answer were Yes.
                        if (Program.InstallSwitch.ToLower() != "/silent")
                        {
                            DialogResult res = MessageBox.Show(this, "You are trying to downgrade your application.\n\rDo you want to continue?", "nordetra Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.No)
                            {
                                // done is set before DialogResult so that FormClosing lets through
                                // the close that setting DialogResult starts.
                                done = true;
                                DialogResult = DialogResult.Cancel;
                                return;
                            }
                        }
                    }
                    else
                    if (iResult > 0)
                    {
                        if (Program.InstallSwitch.ToLower() != "/silent")
                        {
                            DialogResult res = MessageBox.Show(this, "Installing solution version " + Program.currentVersion + " will uninstall all previous versions.\n\rDo you want to continue?", "nordetra Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.No)
                            {
                                done = true;
                                DialogResult = DialogResult.Cancel;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // With no SolutionVersion value recorded, the user gets the same uninstall
                    // question as for an upgrade.
                    if (Program.InstallSwitch.ToLower() != "/silent")
                    {
                        DialogResult res = MessageBox.Show(this, "Installing solution version " + Program.currentVersion + " will uninstall all previous versions.\n\rDo you want to continue?", "nordetra Setup", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No)
                        {
                            done = true;
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                }
                Show();
                // After the uninstall the list is cleared and refilled by a new scan; if anything
                // remains, the loop prompts again for it.
                oi.UninstallAllVersions(al);
                al.Clear();
                oi.FindOldVersions(al);
            }
            // Reached when the list is empty, including when it was empty from the start, in which
            // case no prompt appears.
            done = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancels any close, from the user or from code, until done is true, which keeps the form
        /// up while the Load loop works.
        /// </summary>
        private void myUninstall_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!done)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Standard designer disposal: the components container is released only on explicit
        /// disposal, then the base form frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a single label on a light gray, borderless, centered form kept out of
        /// the taskbar; the Load and FormClosing subscriptions at its end connect the two handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Uninstalling... Please wait.";
            // 
            // myUninstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(292, 133);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "myUninstall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "myUninstall";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.myUninstall_FormClosing);
            this.Load += new System.EventHandler(this.myUninstall_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    class myUsrMgt
    {
        /// <summary>
        /// Finds the user by name under the container; Find throws when nothing matches, and any
        /// exception, including one from writing the description, yields false. With SyncOn true,
        /// the Description is overwritten and committed as a side effect of checking.
        /// </summary>
        public static bool UserAccountExists(string DomainOrMachine, string userName, bool SyncOn)
        {
            DirectoryEntry dir = new DirectoryEntry("WinNT://" + DomainOrMachine);
            try
            {
                DirectoryEntry user;
                user = dir.Children.Find(userName, "user");
                if (SyncOn)
                {
                    user.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";
                    user.CommitChanges();
                }
                user.Close();
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
            finally
            {
                // The container entry is closed in every case; the user entry is closed only on
                // the success path.
                if (dir != null)
                    dir.Close();
            }
        }
        /// <summary>
        /// Same as UserAccountExists for group accounts, writing the group description when SyncOn
        /// is true.
        /// </summary>
        public static bool GroupAccountExists(string DomainOrMachine, string groupName, bool SyncOn)
        {
            DirectoryEntry dir = new DirectoryEntry("WinNT://" + DomainOrMachine);
            try
            {
                DirectoryEntry group;
                group = dir.Children.Find(groupName, "group");
                if (SyncOn)
                {
                    group.Properties["Description"].Value = "nordetra Application Group [DO NOT DELETE]";
                    group.CommitChanges();
                }
                group.Close();
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
            finally
            {
                if (dir != null)
                    dir.Close();
            }
        }
        /// <summary>
        /// Appends the name of every child of the container whose schema class is "user", compared
        /// case-insensitively; other objects are skipped. The list is added to, not cleared.
        /// </summary>
        public static void GetWindowsUsers(string DomainOrMachine, ArrayList lal)
        {
            DirectoryEntry group = new DirectoryEntry("WinNT://" + DomainOrMachine);
            System.Collections.IEnumerator enumMembers = group.Children.GetEnumerator();
            for (int index = 0; enumMembers.MoveNext(); index++)
            {
                DirectoryEntry de = (DirectoryEntry)enumMembers.Current;
                if (de.SchemaClassName.ToLower() == "user")
                {
                    lal.Add(de.Name);
                }
            }
        }
        /// <summary>
        /// Appends the names of the group's members to lal. The group is checked first with
        /// GroupAccountExists, passing SyncOn through, so the description may be updated, and a
        /// missing group leaves lal unchanged instead of throwing.
        /// </summary>
        public static void GetUsersOfGroup(string DomainOrMachine, string groupName, ArrayList lal, bool SyncOn)
        {
            if (GroupAccountExists(DomainOrMachine, groupName, SyncOn))
            {
                DirectoryEntry group = new DirectoryEntry("WinNT://" + DomainOrMachine);
                DirectoryEntry grp = group.Children.Find(groupName, "group");

                // The ADSI "members" method returns an enumerable of COM member objects; each is
                // wrapped in a DirectoryEntry only to read its Name.
                object members = grp.Invoke("members", null);

                foreach (object grpMemb in (IEnumerable)members)
                {
                    DirectoryEntry dirGrp = new DirectoryEntry(grpMemb);
                    lal.Add(dirGrp.Name);
                }
            }
        }
        /// <summary>
        /// Sets a new password on an existing user, then writes the description and UserFlags,
        /// which CommitChanges saves. There is no catch, so a missing user or a rejected password
        /// throws to the caller.
        /// </summary>
        public static void UserAccountResetPassword(string DomainOrMachine, string userName, string userPassword)
        {
            DirectoryEntry dir = new DirectoryEntry("WinNT://" + DomainOrMachine);

            DirectoryEntry user;
            user = dir.Children.Find(userName, "user");

            user.Invoke("SetPassword", new object[] { userPassword });
            user.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";
            // set writable bits, see
            // http://www.microsoft.com/technet/scriptcenter/resources/qanda/sept05/hey0906.mspx
            const int ADS_UF_DONT_EXPIRE_PASSWD = 0x000010000;
            // "Put" through Invoke stores UserFlags in the property cache, so it takes effect only
            // with the CommitChanges that follows.
            user.Invoke("Put", new object[] { "UserFlags", ADS_UF_DONT_EXPIRE_PASSWD });

            user.CommitChanges();
            user.Close();
            dir.Close();
        }
        /// <summary>
        /// Creates a user under the container with the given password, description and UserFlags;
        /// nothing is saved until CommitChanges, and directory errors reach the caller.
        /// </summary>
        public static void CreateUserAccount(string DomainOrMachine, string userName, string userPassword)
        {
            string lstrPath = "WinNT://" + DomainOrMachine;
            DirectoryEntry dir = new DirectoryEntry(lstrPath);

            // Create the new user account
            DirectoryEntry user = dir.Children.Add(userName, "user");
            user.Invoke("SetPassword", new object[] { userPassword });
            user.Properties["Description"].Value = "nordetra Application User [DO NOT DELETE]";

            // set writable bits, see
            // http://www.microsoft.com/technet/scriptcenter/resources/qanda/sept05/hey0906.mspx
            const int ADS_UF_DONT_EXPIRE_PASSWD = 0x000010000;
            user.Invoke("Put", new object[] { "UserFlags", ADS_UF_DONT_EXPIRE_PASSWD });

            user.CommitChanges();
            user.Close();
            dir.Close();
        }
        /// <summary>
        /// Looks up the group and the user, then passes the user's ADsPath to the group's ADSI Add
        /// method. The Invoke call itself makes the change; no CommitChanges follows, and a missing
        /// group or user throws from Find.
        /// </summary>
        public static void AddUserToGroup(string DomainOrMachine, string Group, string User)
        {
            DirectoryEntry dir = new DirectoryEntry("WinNT://" + DomainOrMachine);

            DirectoryEntry newGroup = dir.Children.Find(Group, "group");
            DirectoryEntry usr = dir.Children.Find(User, "user");

            // Add user as a member of the group
            newGroup.Invoke("Add", new object[] { usr.Path });
        }
        /// <summary>
        /// Mirror of AddUserToGroup, using the group's Remove method with the user's ADsPath.
        /// </summary>
        public static void RemoveUserFromGroup(string DomainOrMachine, string Group, string User)
        {
            DirectoryEntry dir = new DirectoryEntry("WinNT://" + DomainOrMachine);
            DirectoryEntry newGroup = dir.Children.Find(Group, "group");
            DirectoryEntry usr = dir.Children.Find(User, "user");

            // remove user as a member of the group
            newGroup.Invoke("Remove", new object[] { usr.Path });

        }
        /// <summary>
        /// Creates a group under the container with the fixed description and saves it with
        /// CommitChanges; directory errors reach the caller.
        /// </summary>
        public static void CreateDomainGroupAccount(string DomainOrMachine, string grpName)
        {
            string lstrPath = "WinNT://" + DomainOrMachine;
            DirectoryEntry dir = new DirectoryEntry(lstrPath);

            // Create the new group account
            DirectoryEntry newGroup = dir.Children.Add(grpName, "group");

            newGroup.Properties["Description"].Value = "nordetra Application Group [DO NOT DELETE]";

            newGroup.CommitChanges();
            newGroup.Close();
            dir.Close();
        }
    }
    /// <summary>
    /// Installs, detects and removes Windows services. Install and removal call the advapi32
    /// service control manager functions, opening a manager handle first and acting on one service
    /// through it; Exists uses the managed ServiceController listing instead.
    /// </summary>
    class myWinSrv
    {
        /// <summary>
        /// With null machine and database names, OpenSCManager opens the local manager; a zero
        /// handle means failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManager(
            string lpMachineName, string lpSCDB, int scParameter);
        //Install the windows service.
        [System.Runtime.InteropServices.DllImport("Advapi32.dll")]
        public static extern IntPtr CreateService(
            IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName,
            int dwDesiredAccess, int dwServiceType, int dwStartType,
            int dwErrorControl, string lpPathName, string lpLoadOrderGroup,
            int lpdwTagId, string lpDependencies, string lpServiceStartName,
            string lpPassword);
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern int StartService(IntPtr SVHANDLE,
            int dwNumServiceArgs, string lpServiceArgVectors);

        /// <summary>
        /// SetLastError makes this call's failure code readable through Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwNumServiceArgs);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern int DeleteService(IntPtr SVHANDLE);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetLastError();

        /// <summary>
        /// Registers an auto-start service that runs in its own process under the given account and
        /// password. It returns false when the manager cannot be opened or CreateService returns a
        /// zero handle, and true otherwise; exceptions are rethrown.
        /// </summary>
        public static bool InstallService(string svcPath, string svcName, string svcDispName, string strUsrNm, string strUsrPwd)
        {
            #region Service Variables
            //Intialize the Variables.
            int SC_MANAGER_ALL_ACCESS = 0x2;
            int SERVICE_ALL_ACCESS = 0xF01FF;
            int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
            int SERVICE_AUTO_START = 0x2;

            int STANDARD_RIGHTS_REQUIRED = 0xF0000;
            int SERVICE_QUERY_CONFIG = 0x0001;
            int SERVICE_CHANGE_CONFIG = 0x0002;
            int SERVICE_QUERY_STATUS = 0x0004;
            int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
            int SERVICE_START = 0x0010;
            int SERVICE_STOP = 0x0020;
            int SERVICE_PAUSE_CONTINUE = 0x0040;
            int SERVICE_INTERROGATE = 0x0080;
            int SERVICE_USER_DEFINED_CONTROL = 0x0100;
            // OR-ing the rights gives 0xF0000 | 0x1FF = 0xF01FF, since
            // 0x1+0x2+0x4+0x8+0x10+0x20+0x40+0x80+0x100 = 0x1FF; this equals SERVICE_ALL_ACCESS
            // above.
            int DwDesiredAccess = STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG |
             SERVICE_CHANGE_CONFIG |
             SERVICE_QUERY_STATUS |
             SERVICE_ENUMERATE_DEPENDENTS |
             SERVICE_START |
             SERVICE_STOP |
             SERVICE_PAUSE_CONTINUE |
             SERVICE_INTERROGATE |
             SERVICE_USER_DEFINED_CONTROL;
            int SERVICE_ERROR_NORMAL = 1;
            #endregion Service Variables
            try
            {
                IntPtr SCMHandle = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
                IntPtr SCHandle;
                if (SCMHandle.ToInt32() != 0)
                {
                    // The arguments, in order: own-process type, automatic start, normal error
                    // control, the binary path, no load order group, tag 0, no dependencies, then
                    // the account name and password the service runs as.
                    SCHandle = CreateService(SCMHandle, svcName, svcDispName,
                        DwDesiredAccess, SERVICE_WIN32_OWN_PROCESS,
                        SERVICE_AUTO_START, SERVICE_ERROR_NORMAL, svcPath,
                        null, 0, null, strUsrNm, strUsrPwd);
                    // The manager handle is closed on both outcomes before returning.
                    if (SCHandle.ToInt32() == 0)
                    {
                        CloseServiceHandle(SCMHandle);
                        return false;
                    }
                    else
                    {
                        CloseServiceHandle(SCMHandle);
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Lists every service on the local machine and compares ServiceName case-insensitively,
        /// e.g. "MySvc" matches "mysvc"; display names are not checked.
        /// </summary>
        public static bool Exists(string svcName)
        {
            ServiceController[] services = ServiceController.GetServices();
            bool bRetVal = false;

            for (int index = 0; index < services.Length && bRetVal == false; index++)
            {
                if (services[index].ServiceName.ToLower() == svcName.ToLower())
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;
        }
        /// <summary>
        /// Opens the local manager with GENERIC_WRITE, opens the named service with DELETE access
        /// and calls DeleteService, where a nonzero result counts as success. It returns false if
        /// either handle cannot be opened or the delete fails.
        /// </summary>
        public static bool UnInstallService(string svcName)
        {
            int GENERIC_WRITE = 0x40000000;
            IntPtr sc_handle = OpenSCManager(null, null, GENERIC_WRITE);
            if (sc_handle.ToInt32() != 0)
            {
                int DELETE = 0x10000;
                // The third argument carries the DELETE access mask despite its parameter name.
                IntPtr svc_handle = OpenService(sc_handle, svcName, DELETE);
                if (svc_handle.ToInt32() != 0)
                {
                    int iRetVal = DeleteService(svc_handle);
                    // The service handle is closed before the result is checked, then the manager
                    // handle on both branches.
                    CloseServiceHandle(svc_handle);
                    if (iRetVal != 0)
                    {
                        CloseServiceHandle(sc_handle);
                        return true;
                    }
                    else
                    {
                        CloseServiceHandle(sc_handle);
                        return false;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
    }
}
