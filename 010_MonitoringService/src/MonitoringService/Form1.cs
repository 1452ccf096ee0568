/*
 * Runs a hidden tray application that watches a configured folder for new or renamed XML files.
 * Form1 creates an OITwatchService, and that construction makes it the static application
 * instance; the form then takes folder paths, the session id and the security web-service client
 * from it. OnStart refreshes the session id, sets the client timeout, queues a request for the
 * master connection string and starts the watcher. OnStop stops every entry in arrProcess and
 * discards the table, disables the watcher, and then logs out and stops the service in a finally
 * block. A null arrProcess is the shared marker that monitoring is not running.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.ServiceProcess;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using MonitoringService.VELTEVIKSecurity;

using Lanbera;

namespace MonitoringService
{
    /// <summary>
    /// Empty subclass, so constructing one runs the base constructor and replaces the static
    /// service instance.
    /// </summary>
    public class OITwatchService : VELTEVIK_WindowsService
    {
    }

    public partial class Form1 : System.Windows.Forms.Form
    {

        #region Vars

        /// <summary>
        /// Pairs a FileSystemWatcher with a guid string.
        /// </summary>
        public class HelperClass
        {
            public FileSystemWatcher watcher;
            public string guid;
            public HelperClass(FileSystemWatcher watcher, string guid)
            {
                this.watcher = watcher;
                this.guid = guid;
            }
        }

        /// <summary>
        /// Constructing this service also makes it VELTEVIK_WindowsService.ApplicationInstance.
        /// </summary>
        public OITwatchService oOITwatchService = new OITwatchService();
        public VELTEVIK_WindowsService oService;
        /// <summary>
        /// Stays null until OnMonitoringFolders runs; OnStop checks for null before disabling it.
        /// </summary>
        public FileSystemWatcher watcher;

        #endregion


        #region Utilities
        public Form1()
        {
            // Must come first, because it creates notifyIcon and contextMenuStrip, which the lines
            // below configure.
            InitializeComponent();

            this.components = new System.ComponentModel.Container();
            this.Hide();
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;

            // Attaching the menu to the tray icon is the only way to reach the Start, Stop and
            // Exit items while the form is hidden; the icon's tooltip takes the form title.
            notifyIcon.ContextMenuStrip = contextMenuStrip;
            notifyIcon.Icon = this.Icon;
            notifyIcon.Visible = true;
            notifyIcon.Text = this.Text;

        }


        #endregion



        #region Callback Methods

        //Common exception used by most methods
        private void CautchCommonExceptions(Exception e)
        {

            // SoapHeaderException derives from SoapException, so a header exception matches both
            // this block and the next one.
            if (e is SoapException)
            {
                Console.WriteLine(((SoapException)e).Message);
                Console.WriteLine("\n http://www.microsoft.com/mspress/framework/synddata/ch07/07_FrameworkExceptions.htm");
                Console.WriteLine(((SoapException)e).Detail.InnerXml.ToString());
                Console.WriteLine(((SoapException)e).Code.Name.ToString());
                Console.WriteLine(((SoapException)e).Node);
                Console.WriteLine(((SoapException)e).Role);
                Console.WriteLine(((SoapException)e).Source);
                Console.WriteLine(((SoapException)e).StackTrace);
                Console.WriteLine("====================================  ");
            }

            if (e is SoapHeaderException)
            {
                Console.WriteLine("===================  SoapHeaderException  =");
                Console.WriteLine(((SoapHeaderException)e).Message);
                Console.WriteLine("===================================  ");
            }

            // Every exception, SOAP or not, ends with this separator and its message.
            Console.WriteLine("===================      =");
            Console.WriteLine(e.Message);

        }

        #endregion


        [STAThread]
        public static void Main(string[] args)
        {
            // No Form1 exists yet at this point, so this returns whatever service instance was
            // built earlier; the form's field initializer creates the one the form actually uses.
            VELTEVIK_WindowsService oOITwatchService = OITwatchService.ApplicationInstance;
            Application.Run(new Form1());
        }


        #region oFileSystemWatcher_Events ...

        /// <summary>
        /// Guarded by the null check on arrProcess, so a second call while monitoring is running
        /// creates no second watcher.
        /// </summary>
        public void OnMonitoringFolders()
        {
            if (oOITwatchService.arrProcess == null)
            {
                oOITwatchService.arrProcess = new Hashtable();

                // Create a watcher on the original folder
                watcher = new FileSystemWatcher(oOITwatchService.orig_folder);

                // Set up the path to watch
                watcher.Path = oOITwatchService.orig_folder;

                // Specify what is to be monitored in the directory           
                watcher.NotifyFilter =
                    NotifyFilters.FileName
                    | NotifyFilters.CreationTime
                    | NotifyFilters.DirectoryName
                    | NotifyFilters.LastAccess
                    | NotifyFilters.LastWrite
                    | NotifyFilters.Size;


                // Add event handlers       
                watcher.Created += new FileSystemEventHandler(watcher_Created);
                // Only creation and rename raise handlers here; writes to an existing file do not,
                // even though LastWrite is in the filter.
                watcher.Renamed += new RenamedEventHandler(watcher_Renamed);

                // The filter specifies to look at xml files only               
                watcher.Filter = "*.xml";

                // Begin watching.               
                watcher.EnableRaisingEvents = true;
            }
        }

        #endregion


        #region OnStart Events ...

        /// <summary>
        /// Rereads the session id from settings before using it, so a value changed since the
        /// service was constructed takes effect.
        /// </summary>
        protected void OnStart(string[] args)
        {

            oOITwatchService.appSessionId = System.Configuration.ConfigurationManager.AppSettings["appSessionId"];
            // 1,800,000 ms is 30 minutes.
            oOITwatchService.SECWS.Timeout = 1800000;    // 1/2 Hour

            // call master connection string
            oOITwatchService.SECWS.GetMasterConnectionStringAsync(oOITwatchService.appSessionId);

            // Monitoring starts right after the connection-string request is queued; it does not
            // wait for the reply.
            OnMonitoringFolders();

            // next line sets the form to not visible - the only way I've found that works
            this.Visible = false;
            // Keeps the tray icon visible after the form is hidden, so the menu stays reachable.
            this.notifyIcon.Visible = true;

        }

        #endregion


        #region OnStop Events ...
        /// <summary>
        /// Can be called repeatedly: the null checks skip the steps that have already been undone,
        /// but logout and Stop run every time.
        /// </summary>
        protected void OnStop()
        {

            /* Closes all services and terminates the service gracefully */
            try
            {
                if (oOITwatchService.arrProcess != null)
                {
                    foreach (DictionaryEntry item in oOITwatchService.arrProcess)
                    {
                        // Every value in the table must be a CallChildClass; any other type throws
                        // InvalidCastException, and the catch below handles it, leaving the
                        // remaining entries unstopped.
                        CallChildClass p = (CallChildClass)item.Value;
                        p.StopThread();
                    }

                    // Setting the table back to null lets a later OnMonitoringFolders build it
                    // again.
                    oOITwatchService.arrProcess.Clear();
                    oOITwatchService.arrProcess = null;
                }

                /* stops monotoring all folder */
                if (watcher != null)
                {
                    // Once disabled, the watcher raises no further events, but it is kept in the
                    // field and not disposed.
                    if (watcher.EnableRaisingEvents)
                        watcher.EnableRaisingEvents = false;
                }

            }
            catch (Exception ex)
            {
                // Errors are only printed to the console, and shutdown continues in the finally
                // block.
                CautchCommonExceptions(ex);
            }
            finally
            {
                // Runs even after an exception; the logout request is only queued, and Stop is
                // called without waiting for its reply.
                oOITwatchService.SECWS.LogoutAsync(oOITwatchService.appSessionId);
                // Stops the service object held by the form through ServiceBase.Stop.
                oOITwatchService.Stop();
            }
        }


        #endregion

    }
}
