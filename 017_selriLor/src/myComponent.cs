/*
 * Represents one installable component whose installed state is judged by a value named after the
 * component under the Installation registry key, and removes it on request. A constructor stores
 * the name and sets the status to Existing or UnExisting from that registry check. The
 * one-argument constructor also marks an existing component for UnInstall, while the TabPage
 * constructor leaves the action at None. UnInstall dispatches on name and action: each component
 * runs its scripted uninstall steps, some with extra service, IIS or registry clean-up, and the
 * registry marker is removed last. Any exception is logged to Program.swr and, unless
 * Program.dsInit is set, also shown in a dialog.
 */
using System;
using System.Windows.Forms;

namespace selriLor
{
	internal class myComponent
	{	
		public myComponentName	omyComponentName;
		public myComponentStatus	omyComponentStatus;
		/// <summary>
		/// Only the value UnInstall makes UnInstall remove this component; with any other value
		/// only the shared-steps check at its end can run.
		/// </summary>
		public myComponentInstallAction	omyComponentInstallAction;
		public TabPage				myTabPage;

		//Check if a component already exists by looking for a
		//specific value in registry
		public bool ComponentExists()
		{
			if(myRegistry.ExistsRegistryValue("nordetra\\nordetra\\Installation", omyComponentName.ToString()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Static form that takes the name as a string, so the constructors can test a component
		/// before the instance is set up.
		/// </summary>
		public static bool ComponentExists(string lmyComponent)
		{
			if(myRegistry.ExistsRegistryValue("nordetra\\nordetra\\Installation", lmyComponent))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Even for an existing component the action stays None here, so UnInstall on this instance
		/// skips every per-component branch until the caller changes the action.
		/// </summary>
		public myComponent(myComponentName lmyComponentName, TabPage ltp)
		{
			omyComponentName = lmyComponentName;
			myTabPage = ltp;
			omyComponentInstallAction = myComponentInstallAction.None;
			if(ComponentExists(lmyComponentName.ToString()))
			{
				omyComponentStatus = myComponentStatus.Existing;
				return;
			}
			else
			{
				omyComponentStatus = myComponentStatus.UnExisting;
				return;
			}
		}

		//Constructor
		public myComponent(myComponentName lmyComponentName)
		{
			omyComponentName = lmyComponentName;
			if(ComponentExists(lmyComponentName.ToString()))
			{
				omyComponentStatus = myComponentStatus.Existing;
				omyComponentInstallAction = myComponentInstallAction.UnInstall;
				return;
			}
			else
			{
				omyComponentStatus = myComponentStatus.UnExisting;
				omyComponentInstallAction = myComponentInstallAction.None;
				return;
			}
		}

		/// <summary>
		/// lstrInstallDir is passed unchanged to each ExecuteSteps_UnInstall call below.
		/// </summary>
		public void UnInstall(string lstrInstallDir)
		{
			try
			{
				if(omyComponentName == myComponentName.WebService && omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
					// The site and virtual directory names are read from the Installation key
					// before anything is removed.
					string lstrWebSite =  myRegistry.GetRegistryValue("nordetra\\nordetra\\Installation", "WebSiteName");
					string lstrVirtualDir = myRegistry.GetRegistryValue("nordetra\\nordetra\\Installation", "VirtualDirectoryName");
					
					// Each service is removed only if it is present, so a web service that is
					// already partly removed can still be uninstalled.
					if(myWinSrv.Exists("draraRa") != false)
					{
						myWinSrv.UnInstallService("draraRa");
					}
					if(myWinSrv.Exists("dorbeRenService")!= false)
					{
						myWinSrv.UnInstallService("dorbeRenService");
					}
					if(myIIS.VirtualDirectoryExists(lstrWebSite,lstrVirtualDir)== true)
					{
						myIIS.DeleteVirtualDirectory(lstrWebSite, lstrVirtualDir);

					}

					// The scripted steps for the web service run only after both services and the
					// virtual directory have been handled.
					myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
					Program.swr.WriteLine("Information:  nordetra Web-Service has been uninstalled successfully...");
					Program.swr.WriteLine("Information:  You will not be able to use nordetra Applications");
					Program.swr.WriteLine("Information:  till the Web-Service is reinstalled and Clients are reconfigured.");
					Program.swr.Flush();
					MessageBox.Show("nordetra Web-Service has been uninstalled successfully...\n\r" + 
						"You will not be able to use nordetra Applications\n\r" + 
						"till the Web-Service is reinstalled and Clients are reconfigured.", 
						"nordetra Components Setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			
				if(omyComponentName == myComponentName.Scanner && omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
						myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
				}
				if(omyComponentName == myComponentName.PDFPrinter && omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
					myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
					myRegistry.DeleteRegistryValue("nordetra\\nordetra\\Installation",omyComponentName.ToString());
				}
					if(omyComponentName == myComponentName.MainApplication && omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
					// Besides its steps, the main application also clears its SendTo entry and
					// removes the ProgramLocation value from the parent key.
					myRegistry.DeleteSendTo();
					myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
					myRegistry.DeleteRegistryValue("nordetra\\nordetra","ProgramLocation");
					ComponentExists(myComponentName.AdministrationModule.ToString());
				}
				if(omyComponentName == myComponentName.AdministrationModule && omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
					myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
					ComponentExists(myComponentName.MainApplication.ToString());
				}
				// The marker is removed once the steps above have run, so the ComponentExists checks
				// below already count this component as gone.
				if(omyComponentInstallAction == myComponentInstallAction.UnInstall)
				{
					myRegistry.DeleteRegistryValue("nordetra\\nordetra\\Installation",omyComponentName.ToString());
				}
				// Once the web service, main application and administration module are all
				// unregistered, the scripted steps run for this component, unless its branch above
				// already ran them.
				if(omyComponentInstallAction != myComponentInstallAction.UnInstall &&
                    ComponentExists(myComponentName.WebService.ToString()) == false &&
                    ComponentExists(myComponentName.MainApplication.ToString()) == false &&
                    ComponentExists(myComponentName.AdministrationModule.ToString()) == false)
				{
					myXmlInterface.ExecuteSteps_UnInstall(omyComponentName.ToString(), null, lstrInstallDir);
				}
			}
			catch(Exception e)
			{
				// The message and the stack trace are each flushed as soon as they are written to
				// the log.
				Program.swr.WriteLine("Error: Message: " + e.Message);
				Program.swr.Flush();
				Program.swr.WriteLine("Error: StackTrace: " + e.StackTrace);
				Program.swr.Flush();
				// The dialog appears only while Program.dsInit is null; otherwise the error goes
				// to the log alone. In both cases the method then returns normally, so its caller
				// is not told that the uninstall failed.
				if(Program.dsInit == null)
				{
					MessageBox.Show("Error occured druing the uninstall of " + omyComponentName.ToString() + "...\n\r" +
						"You might have to clean-up " + omyComponentName.ToString() + " component manually...\n\r" +
						mySystem.GetExcMessage(e), "nordetra Components Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	} 
}
