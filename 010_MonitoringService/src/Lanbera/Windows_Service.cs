/*
 * Installs and runs a Windows service named "OITwatchService". Installation tools pick up the
 * Installer subclass through RunInstaller(true), and it registers the service to start
 * automatically under LocalSystem. The ServiceBase subclass sets the same service name and reads
 * the folder paths and session id from application settings. It also creates a SQL connection
 * object and a security web-service client, and stores itself in a static field that
 * ApplicationInstance exposes to other code. Main passes a new instance to ServiceBase.Run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using MonitoringService.VELTEVIKSecurity;

namespace Lanbera
{
    //Patten commonly used for Windows Services
    //http://windows.oreilly.com/news/net_services_pattern_1101.html
    //http://support.microsoft.com/kb/824191

    [RunInstaller(true)]
    public class VELTEVIK_Service : Installer
    {
        /// <summary>
        /// Both installers are built in the constructor and then added to Installers together: one
        /// describes the service, the other the account its process runs under.
        /// </summary>
        private ServiceInstaller serviceInstaller;
        private ServiceProcessInstaller processInstaller;
        public VELTEVIK_Service()
        {
            // instantiate the installers
            serviceInstaller = new ServiceInstaller();
            processInstaller = new ServiceProcessInstaller();

            // The services run under the system account
            processInstaller.Account = ServiceAccount.LocalSystem;

            // The services are started automatically
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            // ServiceName must equal those on ServiceBase derived classes.
            serviceInstaller.ServiceName = "OITwatchService";
     
            // The display name is only what service tools show; the installed service is tied to
            // the ServiceBase class through ServiceName alone.
            serviceInstaller.DisplayName = "OITwatchService";
            
            // Add installers to collection.
            this.Installers.AddRange(new Installer[] { serviceInstaller, processInstaller });

        }

    }

    /// <summary>
    /// Keeps a reference to another ServiceBase and enables pause/continue, shutdown and stop
    /// notifications, but overrides no handlers itself.
    /// </summary>
    public class VELTEVIK_Service1 : ServiceBase
    {
        public ServiceBase oServiceBase;
        public VELTEVIK_Service1(ServiceBase eServiceBase)
        {
            oServiceBase = eServiceBase;
            CanPauseAndContinue = true;
            CanShutdown = true;
            CanStop = true;
        }
    }

    public class VELTEVIK_WindowsService : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Left null by the constructor; the folder-monitoring code creates it lazily and treats
        /// null as "monitoring not running".
        /// </summary>
        public Hashtable arrProcess;
        public System.Data.SqlClient.SqlConnection oSqlConn;
        public MonitoringService.VELTEVIKSecurity.VELTEVIKSecurity SECWS;
        public string appSessionId;
        public string strFullyQualifiedFileName;
        public string orig_folder;
        public string dest_folder;
        public string dir_folder;
        public string MSDTCflag;
        public string Res;
        public string err, mssg;

        /// <summary>
        /// Each constructor call overwrites this field, so ApplicationInstance returns the most
        /// recently constructed service, or null before any exists.
        /// </summary>
        private static VELTEVIK_WindowsService s_Instance;
        public static VELTEVIK_WindowsService ApplicationInstance
        {
            get { return (s_Instance); }
        }

        public VELTEVIK_WindowsService()
        {
            s_Instance = this;

            oSqlConn = new System.Data.SqlClient.SqlConnection();
            SECWS = new MonitoringService.VELTEVIKSecurity.VELTEVIKSecurity();

            // AppSettings returns null for a missing key, so any of these folder fields stays null
            // when the setting is absent.
            orig_folder = System.Configuration.ConfigurationManager.AppSettings["OriginalFolder"];
            dest_folder = System.Configuration.ConfigurationManager.AppSettings["DestinationFolder"];
            dir_folder = System.Configuration.ConfigurationManager.AppSettings["DirectoryFolder"];

            strFullyQualifiedFileName = System.Reflection.Assembly.GetExecutingAssembly().CodeBase.Substring(8).Replace("/", "\\");

            appSessionId = System.Configuration.ConfigurationManager.AppSettings["appSessionId"];

            // Must match the installer's ServiceName above, or the service control manager will
            // not link this class to the installed service.
            this.ServiceName = "OITwatchService";
        }

        public static void Main()
        {
            // Run blocks until the service stops.
            System.ServiceProcess.ServiceBase.Run(new VELTEVIK_WindowsService());
        }
    }
}
