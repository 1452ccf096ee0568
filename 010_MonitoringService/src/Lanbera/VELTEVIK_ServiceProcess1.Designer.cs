using System.ServiceProcess;

using System.Configuration.Install;

namespace Lanbera
{
    public partial class VELTEVIK_ServiceProcess1
    {
        public System.ServiceProcess.ServiceProcessInstaller oVELTEVIK_ServiceProcess1;
        public System.ServiceProcess.ServiceInstaller oVELTEVIK_ServiceInstaller2;
        public VELTEVIK_ServiceProcess1()
        {
            this.constructMethod();
        }

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Component Designer generated code

        // Required method for Windows.Component Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    
        #endregion


    }
}
