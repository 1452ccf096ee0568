/*
 * Registers the program as a Windows service when an install tool processes this assembly. A
 * process installer sets the account, and a service installer sets the service name, display name
 * and description; InitializeComponent adds both to Installers.
 */
using System.Configuration;
using System.Configuration.Install;
using System.ServiceProcess;

namespace MonitoringService
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ServiceProcess.ServiceInstaller MonitoringServiceInstaller; 
        /// <summary>
        /// Username and Password are null and Account keeps its default of User, so installation
        /// prompts for the account credentials.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller MonitoringServiceProcessInstaller;
        private System.ComponentModel.Container components = null;

        public ProjectInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MonitoringServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.MonitoringServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // MonitoringServiceProcessInstaller
            // 
            this.MonitoringServiceProcessInstaller.Password = null;
            this.MonitoringServiceProcessInstaller.Username = null;
            // 
            // MonitoringServiceInstaller
            // 
            this.MonitoringServiceInstaller.Description = "Monitors Windows Folders";
            this.MonitoringServiceInstaller.DisplayName = "veltevik Windows Folder QualaTec";
            this.MonitoringServiceInstaller.ServiceName = "draraRa";
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.MonitoringServiceProcessInstaller,
            this.MonitoringServiceInstaller});

        }
        #endregion
    }
}
