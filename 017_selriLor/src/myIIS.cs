using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.DirectoryServices;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using Microsoft.Win32;
using Microsoft.Web.Administration;


namespace selriLor
{
    #region IIS Operations on metabase, webserver and virtual directories
    // --------------------------------------------
    // IIS Operations on metabase, webserver and virtual directories
    // --------------------------------------------
    class myIIS
    {
        //- Begin
 
        public static void GetListOfVirtualWebServers(System.Collections.ArrayList lal)
        {
            string ip = @"localhost";
            string schema;
            schema = "IIS://" + ip + "/w3svc";
            // Each child of w3svc whose schema class is IIsWebServer is a site. Its ServerComment
            // (the site description) is appended to the caller's list, which is not cleared first.
            DirectoryEntry IIS = new DirectoryEntry(schema);
                foreach (DirectoryEntry ChildDirectory in IIS.Children)
                {
                    if (ChildDirectory.SchemaClassName == "IIsWebServer")
                    {
                        lal.Add(ChildDirectory.Properties["ServerComment"].Value.ToString());
                    }
                }
        }

        public static string GetSitePath(string lstrSiteName)
        {
            string ip = @"localhost";
            string schema;
            string lRetVal = null;
            schema = "IIS://" + ip + "/w3svc";
            DirectoryEntry IIS = new DirectoryEntry(schema);

            // Names match case-insensitively and the first match wins; with no match the method
            // returns null.
            foreach (DirectoryEntry ChildDirectory in IIS.Children)
            {
                if (ChildDirectory.SchemaClassName == "IIsWebServer" && ChildDirectory.Properties["ServerComment"].Value.ToString().ToLower() == lstrSiteName.ToLower())
                {
                    lRetVal = ChildDirectory.Path;
                    break;
                }
            }
            return lRetVal;
        }

        // List of Virtual Directories

        public static void GetListOfVirtualDirectories(string lstrSiteName, System.Collections.ArrayList lal)
        {
            DirectoryEntry MySite;
            MySite = new DirectoryEntry(GetSitePath(lstrSiteName));

            // Virtual directories sit under the site's Root node, so /Root is appended to the site
            // path. Only direct children of Root are listed, and their names are appended to the
            // caller's list.
            string MyRootPath = MySite.Path + "/Root";
            DirectoryEntry MyRoot = new DirectoryEntry(MyRootPath);

            foreach (System.DirectoryServices.DirectoryEntry Child in MyRoot.Children)
            {
                if (Child.SchemaClassName.ToLower() == "IIsWebVirtualDir".ToLower())
                {
                    lal.Add(Child.Name);
                }
            }
        }

        // Virtual Directory Exists
        public static bool VirtualDirectoryExists(string lstrSiteName, string lstrVirtualDirectory)
        {
            DirectoryEntry MySite;
            MySite = new DirectoryEntry(GetSitePath(lstrSiteName));

            string MyRootPath = MySite.Path + "/Root";
            DirectoryEntry MyRoot = new DirectoryEntry(MyRootPath);

            bool lRetVal = false;
            foreach (System.DirectoryServices.DirectoryEntry Child in MyRoot.Children)
            {
                // Only direct children of Root are searched; both the schema class and the name
                // are compared case-insensitively.
                if (Child.SchemaClassName.ToLower() == "IIsWebVirtualDir".ToLower() && Child.Name.ToLower() == lstrVirtualDirectory.ToLower())
                {
                    lRetVal = true;
                    break;
                }
            }
            return lRetVal;
        }


        // Get Port from Virtual Directory

        public static string GetPort(string lstrSiteName)
        {
            DirectoryEntry MySite;
            MySite = new DirectoryEntry(GetSitePath(lstrSiteName));

            PropertyValueCollection bindings;
            bindings = MySite.Properties["ServerBindings"];
            object[] propVals = new object[bindings.Count];
            bindings.CopyTo(propVals, 0);
            // Each ServerBindings entry has the form IP:Port:HostHeader, so the split keeps at
            // most three parts and the second one is the port; only the first binding is read.
            // Example: ":8080:" splits into "", "8080", "" and returns "8080".
            string[] Binding = propVals[0].ToString().Split(new Char[] { ':' }, 3);
            return (Binding[1]);
        }

        /// <summary>
        /// Reports whether a pool with this name exists under the metabase AppPools node, comparing
        /// names case-insensitively. Both no match and any exception during enumeration give false.
        /// </summary>
        public static bool FoundClassicNetPool(string pool)
        {

            DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools");

            if (appPool == null)
            {
                return false;
            }

            bool lRetVal = false;

            try
            {
                foreach (System.DirectoryServices.DirectoryEntry Child in appPool.Children)
                {
                    PropertyCollection oPropertyBag = Child.Properties;

                    if (Child.Name.ToLower() == pool.ToLower())
                    {
                        lRetVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                lRetVal = false;
            }
            return lRetVal;
        }

        /// <summary>
        /// Finds the named pool under metabasePath case-insensitively, or adds a new
        /// IIsApplicationPool, and sets it to run as the given domain or machine account. The
        /// identity and password are committed first; the idle timeout of 0, which turns off idle
        /// shutdown, is set and committed in a second step.
        /// </summary>
        private static void CreateOrUpdateIISPool_IIS6(string metabasePath, string appPoolName, string lstrDomanOrMachine, string lstrUser, string lstrPassword)
        {
            bool blnFound;
            blnFound = false;
            DirectoryEntry appPools = new DirectoryEntry(metabasePath);
            DirectoryEntry appPool = null;

            foreach (System.DirectoryServices.DirectoryEntry Child in appPools.Children)
            {
                PropertyCollection oPropertyBag = Child.Properties;
                if (Child.Name.ToLower() == appPoolName.ToLower())
                {
                    appPool = Child;
                    blnFound = true;
                    break;
                }
            }

            if (!blnFound)
            {
                appPool = appPools.Children.Add(appPoolName, "IIsApplicationPool");
            }
                


            // Specific user
            appPool.Properties["AppPoolIdentityType"].Value = 3;
            appPool.Properties["WAMUserName"].Value = lstrDomanOrMachine + @"\" + lstrUser;
            appPool.Properties["WAMUserPass"].Value = lstrPassword;
            appPool.CommitChanges();
            appPool.InvokeSet("IdleTimeout", 0);
            appPool.CommitChanges();
            appPool.Close();
        }


        /// <summary>
        /// Counterpart of the IIS 6 method for later IIS versions: it reuses or adds the pool in
        /// ServerManager and sets Classic pipeline mode, the v2.0 runtime, a specific-user identity
        /// and a zero idle timeout. The changes are saved only by the CommitChanges at the end of
        /// the using block.
        /// </summary>
        private static void CreateOrUpdateIISPool_IISAbove6(string appPoolName, string lstrDomanOrMachine, string lstrUser, string lstrPassword)
        {
            using (ServerManager serverManager = new ServerManager())
            {
                Microsoft.Web.Administration.ApplicationPool appPool = serverManager.ApplicationPools[appPoolName];

                if (appPool == null)
                {
                    appPool = serverManager.ApplicationPools.Add(appPoolName);
                }

                appPool.ManagedPipelineMode = ManagedPipelineMode.Classic;
                appPool.ManagedRuntimeVersion = "v2.0";
                appPool.ProcessModel.IdentityType = ProcessModelIdentityType.SpecificUser;
                appPool.ProcessModel.UserName = lstrDomanOrMachine + @"\" + lstrUser;
                appPool.ProcessModel.IdentityType =  ProcessModelIdentityType.SpecificUser;
                appPool.ProcessModel.IdleTimeout = new TimeSpan(0);
                appPool.ProcessModel.Password = lstrPassword;

                serverManager.CommitChanges();
            }

        }

        /// <summary>
        /// Adds a pool only when metabasePath ends with "/W3SVC/AppPools", compared
        /// case-sensitively. Failures are logged to Program.swr; a message box appears only when
        /// Program.dsInit is null, which means a non-silent run.
        /// </summary>
        private static void CreateAppPool(string metabasePath, string appPoolName)
        {
            try
            {
                if (metabasePath.EndsWith("/W3SVC/AppPools"))
                {
                    DirectoryEntry appPool;
                    DirectoryEntry appPools = new DirectoryEntry(metabasePath);
                    appPool = appPools.Children.Add(appPoolName, "IIsApplicationPool");
                    appPool.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                Program.swr.WriteLine("Error: Message: " + ex.Message);
                Program.swr.Flush();
                Program.swr.WriteLine("Error: StackTrace: " + ex.StackTrace);
                Program.swr.Flush();
                if (Program.dsInit == null)
                    MessageBox.Show(ex.Message + "\n\r" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads MajorVersion and MinorVersion from the InetStp registry key; if the key or either
        /// value is missing, the result is 0.0. Example: stored values 7 and 5 give Version 7.5.
        /// </summary>
        public static Version GetIisVersion()
        {
            using (var componentsKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp", false))
            {
                if (componentsKey != null)
                {
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }

                return new Version(0, 0);
            }
        }

        /// <summary>
        /// The site is found by name through GetSitePath, and the virtual directory is added under
        /// Root rather than looked up first. It is set up for anonymous access as the given
        /// account, with read and script rights.
        /// </summary>
        public static void CreateVirtualDirectory(string lstrSiteName, string lstrVirtualDirectory, string lstrPath, string lstrDomanOrMachine, string lstrUser, string lstrPassword, string os)
        {
            // Set File System Rights and User Privileges for Anonymous User
            myUsrMgt.AddUserToGroup2(System.Environment.MachineName, lstrDomanOrMachine, lstrUser);

            // Get Virtual Web Site
            DirectoryEntry MySite;
            DirectoryEntry MyVirtualDir;

            MySite = new DirectoryEntry(GetSitePath(lstrSiteName));
            string MyRootPath = MySite.Path + "/Root";
            DirectoryEntry MyRoot = new DirectoryEntry(MyRootPath);

            // Create Virtual Directory
            MyVirtualDir = MyRoot.Children.Add(lstrVirtualDirectory, MyRoot.SchemaClassName.ToString());

            // Setup Virtual Directory
            MyVirtualDir.Properties["Path"].Insert(0, lstrPath);
            MyVirtualDir.Properties["AuthAnonymous"][0] = true;
            MyVirtualDir.Properties["AccessRead"][0] = true;
            MyVirtualDir.Properties["AccessScript"][0] = true;
            MyVirtualDir.Properties["AccessWrite"][0] = false;
            MyVirtualDir.Properties["EnableDirBrowsing"][0] = false;
            MyVirtualDir.Properties["AuthFlags"][0] = 0x15;

            MyVirtualDir.Properties["AnonymousUserName"][0] = lstrDomanOrMachine + @"\" + lstrUser;
            MyVirtualDir.Properties["AnonymousUserPass"][0] = lstrPassword;
            // With AnonymousPasswordSync set to false, IIS uses the stored AnonymousUserPass
            // instead of synchronising the password itself.
            MyVirtualDir.Properties["AnonymousPasswordSync"][0] = false;

            MyVirtualDir.Properties["AppFriendlyName"][0] = lstrVirtualDirectory;

            // This commit creates the new node in the metabase before the version-specific steps
            // and AppCreate below act on it.
            MyVirtualDir.CommitChanges();
            MyRoot.CommitChanges();

            var iisVersion = GetIisVersion();

            if (iisVersion.Major >= 6)
            {
                // Exactly 6.0 uses the metabase route. Any other 6.x minor, and every major above
                // 6, uses ServerManager. Below 6, including the 0.0 returned when the key is
                // missing, no pool is set at all.
                if (iisVersion.Major == 6 && iisVersion.Minor == 0)
                {
                    // Create Application Pool on WinServer2003
                    CreateOrUpdateIISPool_IIS6(@"IIS://Localhost/W3SVC/AppPools", "mineNorPool", lstrDomanOrMachine, lstrUser, lstrPassword);

                    // Change to .NET Framework v2
                    PropertyValueCollection vals = MyVirtualDir.Properties["ScriptMaps"];
                    // ScriptMaps is copied entry by entry into a new array. Each string entry has
                    // v1.1.4322 replaced with v2.0.50727; entries without the old version, and
                    // non-string entries, pass through unchanged. Example:
                    // "...\v1.1.4322\aspnet_isapi.dll" becomes "...\v2.0.50727\aspnet_isapi.dll".
                    object[] myScriptMapArr = (object[])vals.Value;

                    object[] myNewScriptMapArr = new object[myScriptMapArr.Length];

                    string VERSION_11 = @"v1.1.4322";
                    string VERSION_20 = @"v2.0.50727";
                    for (int i = 0; i < myScriptMapArr.Length; ++i)
                    {
                        // We can only replace twe string
                        if (myScriptMapArr[i] is string)
                        {
                            string map = myScriptMapArr[i] as string;
                            if (map.Contains(VERSION_11))
                            {
                                myNewScriptMapArr[i] = map.Replace(VERSION_11, VERSION_20);
                            }
                            else
                            {
                                myNewScriptMapArr[i] = myScriptMapArr[i];
                            }
                        }
                        else
                        {
                            myNewScriptMapArr[i] = myScriptMapArr[i];
                        }
                    }

                    // The new array is only staged here. It reaches the metabase with the commit
                    // after AppCreate, together with the AppPoolId change.
                    vals.Value = myNewScriptMapArr;
                }
                else
                {
                    CreateOrUpdateIISPool_IISAbove6("mineNorPool", lstrDomanOrMachine, lstrUser, lstrPassword);                    
                }

                // Change Application Pool
                MyVirtualDir.Properties["AppPoolId"].Value = "mineNorPool";
            }

            // Create Application

            MyVirtualDir.Invoke("AppCreate", true);

            // Save our stuff
            MyVirtualDir.CommitChanges();
            MyRoot.CommitChanges();
        }

        // Delete Virtual Directory

        public static void DeleteVirtualDirectory(string lstrSiteName, string lstrVirtualDirectory)
        {
            // Calls the metabase Delete method on the site's Root, passing the class
            // IIsWebVirtualDir and the directory name, then commits.
            DirectoryEntry MySite;
            MySite = new DirectoryEntry(GetSitePath(lstrSiteName));

            string MyRootPath = MySite.Path + "/Root";
            DirectoryEntry MyRoot = new DirectoryEntry(MyRootPath);

            object[] Params = new object[2];
            Params[0] = "IIsWebVirtualDir";
            Params[1] = lstrVirtualDirectory;

            MyRoot.Invoke("Delete", Params);
            MyRoot.CommitChanges();

        }
        //- End
    }
    #endregion
}
