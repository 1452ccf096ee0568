using System.ServiceProcess;

namespace dorbeRen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new dorbeRenService() 
			};
            // Blocks until the service control manager has stopped every service in the array.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
