using System.Configuration.Install;
using System.ServiceProcess;

namespace Lanbera
{
    // The part of VELTEVIK_ServiceProcess1 its designer file leaves out: the Installer base whose
    // Dispose it overrides, and constructMethod, which its constructor calls.
    public partial class VELTEVIK_ServiceProcess1 : Installer
    {
        private void constructMethod()
        {
            InitializeComponent();
            this.oVELTEVIK_ServiceProcess1 = new ServiceProcessInstaller();
            this.oVELTEVIK_ServiceInstaller2 = new ServiceInstaller();
        }
    }
}
