/*
 * Looks up and removes Windows services. Exists compares names against the installed services
 * without regard to case. UnInstallService works through the service control manager by P/Invoke:
 * open the manager, open the named service with delete access, delete it, then close the handles.
 */
using System;
using System.ServiceProcess;

namespace selriLor
{
    class myWinSrv
    {
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManager(
            string lpMachineName, string lpSCDB, int scParameter);
        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenService(IntPtr SCHANDLE, string lpSvcName, int dwNumServiceArgs);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern int DeleteService(IntPtr SVHANDLE);

        public static bool Exists(string svcName)
        {
            ServiceController[] services = ServiceController.GetServices();
            bool bRetVal = false;

            // Stops at the first match regardless of case, e.g. "MyService" matches "myservice".
            for (int index = 0; index < services.Length && bRetVal == false; index++)
            {
                if (services[index].ServiceName.ToLower() == svcName.ToLower())
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;
        }
        public static bool UnInstallService(string svcName)
        {
            int GENERIC_WRITE = 0x40000000;
            IntPtr sc_handle = OpenSCManager(null, null, GENERIC_WRITE);
            // A zero handle means the manager could not be opened, for instance without
            // administrator rights, and the method reports false.
            if (sc_handle.ToInt32() != 0)
            {
                int DELETE = 0x10000;
                IntPtr svc_handle = OpenService(sc_handle, svcName, DELETE);
                if (svc_handle.ToInt32() != 0)
                {
                    // DeleteService returns nonzero on success and marks the service for deletion;
                    // the service handle is closed before the result is checked.
                    int iRetVal = DeleteService(svc_handle);
                    CloseServiceHandle(svc_handle);
                    if (iRetVal != 0)
                    {
                        CloseServiceHandle(sc_handle);
                        return true;
                    }
                    else
                    {
                        CloseServiceHandle(sc_handle);
                        return false;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
    }
}
