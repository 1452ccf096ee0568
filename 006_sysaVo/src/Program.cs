/*
 * Entry point of the setup wizard. It opens an append-mode log in the temp directory and records
 * the start time and every argument. It then reads up to two arguments: an existing directory
 * becomes the deploy path and anything else becomes the install switch, with the executable's
 * folder and "/verbose" as defaults. Next it loads Setup.xml from the deploy path into the static
 * DataSets and reads the version. Only then does it run the installer form, so this static state
 * is set before the form starts, and the log is closed after the form exits.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.ServiceProcess;
using System.Management;
using System.DirectoryServices;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace sysaVo
{
    static class Program
    {
        public static String myDeployPath = null;
        public static String InstallSwitch = null;

        public static String currentVersion = null;
        public static String installedVersion = null;

        public static DataSet currentDataSet = null;
        public static bool freshinstall = false;


        public static DataSet setupDataSet = new DataSet();
        public static StreamWriter swr = null;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            String logpath = Path.GetTempPath();
            // AppendText creates the log if it is missing and otherwise appends, so runs
            // accumulate. The writer stays open for the whole run.
            Program.swr = File.AppendText(logpath + "\\nordetraSetupLog.txt");
            // "hh" is a 12-hour clock with no AM/PM marker, so 14:05 is logged as 02:05. Each
            // write is flushed so the log survives a crash.
            Program.swr.WriteLine("nordetra Setup" + "\n" + "DateTime of Installation: " + DateTime.Now.ToString("yyyy/MM/dd - hh:mm"));
            Program.swr.Flush();
            for (int i = 0; i < args.Length; ++i)
            {
                Program.swr.WriteLine("CommandLineParameter: " + args[i]);
                Program.swr.Flush();
            }
            try
            {
                // For example, "C:\pkg /silent" gives myDeployPath "C:\pkg\" and InstallSwitch
                // "/silent". Any exception is swallowed and the defaults apply.
                if (args.Length > 0)
                {
                    if (System.IO.Directory.Exists(@args[0]))
                    {
                        Program.myDeployPath = @args[0] + "\\";
                    }
                    else
                    {
                        Program.InstallSwitch = @args[0];
                    }
                }
            }
            catch { }

            try
            {
                // The second argument is classified the same way and overwrites whatever the first
                // set in the same role.
                if (args.Length > 1)
                {
                    if (System.IO.Directory.Exists(@args[1]))
                    {
                        Program.myDeployPath = @args[1] + "\\";
                    }
                    else
                    {
                        Program.InstallSwitch = @args[1];
                    }
                }
            }
            catch { }

            if (Program.InstallSwitch == null)
                Program.InstallSwitch = "/verbose";

            if (Program.myDeployPath == null)
            {
                // gets the .deploy directory --> the current Path where the Setup.exe is located on
                FileInfo ThisExecutable = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                // The trailing backslash is required because file names are appended directly, as
                // in "Setup.xml" below.
                Program.myDeployPath = ThisExecutable.Directory.FullName + "\\";
            }

            // The same file is read into two separate DataSets. A missing or invalid Setup.xml
            // throws uncaught, before the form appears.
            setupDataSet.ReadXml(myDeployPath + "Setup.xml");

            Program.currentDataSet = new DataSet();
            String xmlLocation = Program.myDeployPath + "Setup.xml";
            Program.currentDataSet.ReadXml(xmlLocation);
            // Requires a "solution" table with at least one row and a "version" column.
            Program.currentVersion = Program.currentDataSet.Tables["solution"].Rows[0]["version"].ToString();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new nordetraInstaller());

            // Reached only after Application.Run returns, once the form closes.
            if (Program.swr != null)
            {
                Program.swr.Close();
                Program.swr = null;
            }
            

            return;

        }
    }

    public enum FrameworkVersion
    {
        Fx10 = 0,
        Fx11 = 1,
        Fx20 = 2,
        Fx30 = 3,
        Fx35 = 4,
    }

    public enum WindowsFoundationLibrary
    {
        WCF = 0,
        WPF = 1,
        WF = 2,
        CardSpace = 3,
    }
}
