/*
 * Opens SQL Server connections with Windows integrated authentication to a server whose name comes
 * from the local machine registry. PrepareConnection gets that name from getDatabaseServer, adds
 * the requested database, opens the connection and returns it, logging any failure before
 * rethrowing. getDatabaseServer tries two registry paths in an order set by process bitness.
 */
using System;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Diagnostics;

namespace SSIS10
{
    class VELTEVIKUtility
    {
        public static SqlConnection PrepareConnection(string lstr_Database)
        {
            string connectionString = "";
            SqlConnection objConnection = null;
            try
            {
                string serverName = getDatabaseServer();
                connectionString = @"Initial Catalog={0};Integrated Security=SSPI;Trusted_Connection=yes;Data Source=" + serverName;
                connectionString = string.Format(connectionString, lstr_Database);
                objConnection = new SqlConnection(connectionString);
                objConnection.Open();
                // The connection is returned open, so the caller owns it and must close or dispose
                // it.
                return objConnection;
            }
            catch (Exception ex)
            {
                EventLog myLog = new EventLog("veltevikEventLog");
                myLog.Source = "veltevikEventLog";
                // The message is logged as SuccessAudit with event ID 1 and category 2, and the
                // exception is then rethrown.
                myLog.WriteEntry(ex.Message, EventLogEntryType.SuccessAudit, 1, 2);
                myLog = null;
                throw ex;
            }

        }

        public static string getDatabaseServer()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            string SNA = null;

            try
            {
                // A 4-byte pointer means a 32-bit process, which tries the plain path before
                // WOW6432Node, while a 64-bit process uses the reverse order.
                if (IntPtr.Size == 4)  // for 32-bit process
                {
                    try
                    {
                        localMachine = localMachine.OpenSubKey(@"software\\nordetra\\nordetra", false);
                        // OpenSubKey returns null for a missing key and GetValue returns null for
                        // a missing value, so either case throws here and moves on to the fallback
                        // path.
                        SNA = localMachine.GetValue(@"oitDatabaseServer").ToString();
                    }
                    catch(Exception ex)
                    {
                        try
                        {
                            localMachine = Registry.LocalMachine.OpenSubKey(@"software\\WOW6432Node\\nordetra\\nordetra", false);
                            SNA = localMachine.GetValue(@"oitDatabaseServer").ToString();
                        }
                        catch(Exception ex2)
                        {
                            // If both paths fail, this second exception reaches the caller.
                            throw;
                        }
                    }
                }
                else // for 64-bit process
                {
                    try
                    {
                        localMachine = localMachine.OpenSubKey(@"software\\WOW6432Node\\nordetra\\nordetra", false);
                        SNA = localMachine.GetValue(@"oitDatabaseServer").ToString();
                    }
                    catch(Exception ex)
                    {
                        try
                        {
                            localMachine = Registry.LocalMachine.OpenSubKey(@"software\\nordetra\\nordetra", false);
                            SNA = localMachine.GetValue(@"oitDatabaseServer").ToString();
                        }
                        catch(Exception ex2)
                        {
                            throw;
                        }
                    }
                }
                return SNA;
            }
            finally
            {
                // localMachine is null when the last OpenSubKey found no key.
                if (localMachine != null)
                {
                    localMachine.Close();
                }
            }

        }
    }
}
