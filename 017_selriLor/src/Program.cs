/*
 * Entry point of a setup program: it logs to a text file in the temp folder, loads Setup.xml from
 * its own folder, then branches on the command-line switches. With /u as the only or second
 * argument, it removes components in a fixed order, clears the installation registry values,
 * deletes Setup.xml and exits. Otherwise it records deployment settings in the registry and opens
 * the selriLor form. setupDataSet, dsInit and the swr log writer are static, so other classes such
 * as myIIS can read the loaded data and write to the same log.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security;
using Microsoft.Win32;
using System.Data;
using System.IO;
using System.Management;

namespace selriLor
{
    // Classes
    // -------
    #region Classes

    static class Program
    {
        #region API
        public static int CompareVersion(string ver1, string ver2)
        {
            string[] v1 = ver1.Split(new char[] { '.' });
            string[] v2 = ver2.Split(new char[] { '.' });
            if (Convert.ToInt32(v1[0]) > Convert.ToInt32(v2[0]))
                return (1);
            if (Convert.ToInt32(v1[0]) < Convert.ToInt32(v2[0]))
                return (-1);
            if (Convert.ToInt32(v1[1]) > Convert.ToInt32(v2[1]))
                return (1);
            if (Convert.ToInt32(v1[1]) < Convert.ToInt32(v2[1]))
                return (-1);
            if (Convert.ToInt32(v1[2]) > Convert.ToInt32(v2[2]))
                return (1);
            if (Convert.ToInt32(v1[2]) < Convert.ToInt32(v2[2]))
                return (-1);
            else
                return 0;

        }

        #endregion

        #region Begin - Main
        //- Begin
        public static DataSet setupDataSet = new DataSet();
        /// <summary>
        /// Command-line arguments kept for the rest of Main. By position, [1] is the action switch
        /// (/i, /y, /c, /r or /u), [2] may be /silent, [3] is the deployment kit folder and [4] is
        /// the install folder.
        /// </summary>
        public static string[] myargs = null;
        /// <summary>
        /// Solution version from the first row of Setup.xml's solution table. The /i and /y branch
        /// later stores it as SolutionVersion, so that write depends on the earlier non-uninstall
        /// assignment.
        /// </summary>
        public static string slnVer = null;


        [STAThread]
        static void Main(string[] args)
        {
            // Log File

            string path = System.IO.Path.GetTempPath();
            // AppendText keeps the entries of earlier runs, so the log grows across runs. Every
            // write is flushed because the uninstall path leaves through Environment.Exit without
            // closing this writer.
            swr = File.AppendText(path + @"\organiseitSetupLog.txt");
            swr.WriteLine("nordetra Components Setup");
            swr.WriteLine("DateTime of Installation: " + System.DateTime.Now.ToString("yyyy/MM/dd - hh:mm"));
            swr.Flush();
            for (int iArg = 0; iArg < args.Length; iArg++)
            {
                swr.WriteLine("CommandLineParameter: " + args[iArg]);
                swr.Flush();
            }


            // Read XML File
            myargs = args;
            try
            {
                FileInfo fiEntry = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Setup.xml is read from the folder that holds the executable, not from the
                // working directory. On any failure the error is logged and shown, and Main
                // returns before any registry change.
                setupDataSet.ReadXml(fiEntry.DirectoryName + @"\Setup.xml");
            }
            catch (System.Exception Ex)
            {
                swr.WriteLine("Error: Message: " + Ex.Message);
                swr.Flush();
                swr.WriteLine("Error: StackTrace: " + Ex.StackTrace);
                swr.Flush();
                MessageBox.Show(Ex.Message);
                return;
            }

            // Write SolutioVersion to Registry
            if (!(args.Length == 1 && args[0] == "/u"))
            {
                if (!(args[1] == "/u"))
                {
                    slnVer = setupDataSet.Tables["solution"].Rows[0]["version"].ToString();
                    // DisplayVersion under the uninstall entry is updated only when that value
                    // already exists; it is never created here.
                    if (myRegistry.ExistsRegistryValue(@"microsoft\windows\currentversion\uninstall\{0E40DADE-3116-4F54-9AFE-EC76C7753335}", @"DisplayVersion"))
                    {
                        myRegistry.SetRegistryValue(@"microsoft\windows\currentversion\uninstall\{0E40DADE-3116-4F54-9AFE-EC76C7753335}", @"DisplayVersion", slnVer, true);
                    }
                }
            }

            // Uninstall, ignoring Dialogs
            if (args.Length == 1 && args[0] == "/u" || args[1] == "/u")
            {
                // The install folder comes from the InstallDir value that an earlier /i or /y run
                // stored in the else branch below.
                string InstallDir = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", @"InstallDir");
                swr.WriteLine("Installation Action: Uninstall");
                swr.Flush();

                myComponent WebService = new myComponent(myComponentName.WebService);
                myComponent MainApplication = new myComponent(myComponentName.MainApplication);
                myComponent AdministrationModule = new myComponent(myComponentName.AdministrationModule);
                myComponent PDFPrinter = new myComponent(myComponentName.PDFPrinter);
                myComponent Scanner = new myComponent(myComponentName.Scanner);
                ArrayList myComponents = new ArrayList();
                myComponents.Add(WebService);
                myComponents.Add(MainApplication);
                myComponents.Add(AdministrationModule);
                myComponents.Add(PDFPrinter);
                myComponents.Add(Scanner);
                // ContinueOperation receives every component and must return true, or the process
                // exits with -1. Each component's omyComponentInstallAction is then read to decide
                // what to remove.
                if (!selriLor.ContinueOperation(InstallDir, myComponents))
                {
                    Environment.Exit(-1);
                };
                // Removal follows this fixed order, not the list order, and a component is removed
                // only when its action is UnInstall.
                if (WebService.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                    WebService.UnInstall(InstallDir);
                if (Scanner.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                    Scanner.UnInstall(InstallDir);
                if (PDFPrinter.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                    PDFPrinter.UnInstall(InstallDir);
                if (MainApplication.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                    MainApplication.UnInstall(InstallDir);
                if (AdministrationModule.omyComponentInstallAction == myComponentInstallAction.UnInstall)
                    AdministrationModule.UnInstall(InstallDir);



                // Each value is checked before it is deleted, so a value that is not present is
                // skipped.
                if (myRegistry.ExistsRegistryValue(@"nordetra\nordetra\Installation", @"Installed"))
                {
                    myRegistry.DeleteRegistryValue(@"nordetra\nordetra\Installation", @"Installed");
                };

                if (myRegistry.ExistsRegistryValue(@"nordetra\nordetra\Installation", @"SolutionVersion"))
                {
                    myRegistry.DeleteRegistryValue(@"nordetra\nordetra\Installation", @"SolutionVersion");
                };

                slnVer = setupDataSet.Tables["solution"].Rows[0]["version"].ToString();

                // The uninstall entry's DisplayVersion is set from Setup.xml before Setup.xml
                // itself is deleted below.
                if (myRegistry.ExistsRegistryValue(@"microsoft\windows\currentversion\uninstall\{0E40DADE-3116-4F54-9AFE-EC76C7753335}", @"DisplayVersion"))
                {
                    myRegistry.SetRegistryValue(@"microsoft\windows\currentversion\uninstall\{0E40DADE-3116-4F54-9AFE-EC76C7753335}", @"DisplayVersion", slnVer, true);
                }


                // Remove Setup.XML
                FileInfo fiEntry = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (System.IO.File.Exists(fiEntry.DirectoryName + @"\Setup.xml"))
                    System.IO.File.Delete(fiEntry.DirectoryName + @"\Setup.xml");

                // Exit code 1 ends the uninstall here, so the form below is never shown for /u.
                Environment.Exit(1);
            }
            else // Write default registry entries for all other installation operations
            {
                // /i and /y store the kit folder, the install folder and the solution version; /c
                // and /r store only the kit folder and keep the InstallDir already recorded.
                if (myargs[1] == "/i" || myargs[1] == "/y")
                {
                    myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", @"DeploymentKit", myargs[3], true);
                    myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", @"InstallDir", myargs[4], true);
                    myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", @"SolutionVersion", slnVer, true);
                };

                if (myargs[1] == "/c" || myargs[1] == "/r")
                {
                    myRegistry.SetRegistryValue(@"nordetra\nordetra\Installation", @"DeploymentKit", myargs[3], true);
                    string InstallDir = myRegistry.GetRegistryValue(@"nordetra\nordetra\Installation", @"InstallDir");
                }
            }


            /////////////////




            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With /silent, dsInit is loaded from OITInit.xml in the kit folder. myargs[3] is
            // joined to the file name directly, so it needs a trailing separator, for example
            // "D:\Kit\" gives "D:\Kit\OITInit.xml".
            if (myargs[2] == "/silent")
            {
                if (myargs[1] == "/i" || myargs[1] == "/y")
                {
                    if (myargs[1] == "/i")
                    {
                        swr.WriteLine("Installation Action: Silent Install");
                        swr.Flush();
                    }
                    else
                    {
                        swr.WriteLine("Installation Action: Silent Uninstall, Install and Repair");
                        swr.Flush();
                    };
                    dsInit = new DataSet();
                    dsInit.ReadXml(myargs[3] + @"OITInit.xml");
                }

                if (myargs[1] == "/c" || myargs[1] == "/r")
                {
                    if (myargs[1] == "/c")
                    {
                        swr.WriteLine("Installation Action: Silent Modify");
                        swr.Flush();
                    }
                    else
                    {
                        swr.WriteLine("Installation Action: Silent Repair");
                        swr.Flush();
                    };
                    dsInit = new DataSet();
                    dsInit.ReadXml(myargs[3] + @"OITInit.xml");
                }
            }
            else
            {
                // Without /silent, dsInit stays null; the IIS code checks for null to decide
                // whether to show error message boxes.
                if (myargs[1] == "/i" || myargs[1] == "/y")
                {
                    if (myargs[1] == "/i")
                    {
                        swr.WriteLine("Installation Action: Install");
                        swr.Flush();
                    }
                    else
                    {
                        swr.WriteLine("Installation Action: Uninstall, Install and Repair");
                        swr.Flush();
                    };
                }

                if (myargs[1] == "/c" || myargs[1] == "/r")
                {
                    if (myargs[1] == "/c")
                    {
                        swr.WriteLine("Installation Action: Modify");
                        swr.Flush();
                    }
                    else
                    {
                        swr.WriteLine("Installation Action: Repair");
                        swr.Flush();
                    };
                }
            }
            // Run blocks until the form closes; only then is the log writer closed and cleared.
            Application.Run(new selriLor());
            swr.Close();
            swr = null;
        }
    
        /// <summary>
        /// Initial settings loaded for silent runs; null means an interactive run.
        /// </summary>
        public static System.Data.DataSet dsInit = null;
        /// <summary>
        /// Shared log writer opened at the start of Main and used by other classes, such as myIIS,
        /// for error entries.
        /// </summary>
        public static StreamWriter swr = null;
        #endregion
    }
    #endregion
}
