/*
 * Removes a stored SSIS package from a SQL Server, then deletes the same-named SQL Agent job from
 * msdb, returning "true" on success or an error string. The package removal uses the caller's
 * destination server and credentials. The msdb cleanup uses Windows integrated security against
 * the server from VELTEVIKUtility.getDatabaseServer(). All steps share one try, so the first
 * failure skips the rest and its message is returned.
 */
using System;
using System.Linq;

namespace SSIS10
{
    public class VELTEVIKSsis_DeletePackage
    {
        #region Constructor
        public VELTEVIKSsis_DeletePackage()
        {

        }
        #endregion
        public static string SsisDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword)
        {
            ADODB.Connection connSSIS = null;
            try
            {
                Microsoft.SqlServer.Dts.Runtime.Application pkgapp = new Microsoft.SqlServer.Dts.Runtime.Application();
                // The package is removed before the job lookup, so if this call throws, msdb is
                // left untouched.
                pkgapp.RemoveFromSqlServer(Pack_Name, DestinationServer, DestinationUserName, DestinationPassword);
                string strQuery;
                object objRecordsAffected;
                string strJobName;
                ADODB.Recordset rstSSIS = new ADODB.Recordset();
                string ConnectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                connSSIS = new ADODB.Connection();
                connSSIS.ConnectionString = ConnectionString;
                connSSIS.Open(ConnectionString, "", "", -1);
                // Single quotes in the name are doubled so the literal stays intact, e.g. O'Brien
                // becomes O''Brien.
                strJobName = "select job_id from msdb.dbo.sysjobs where name= N'" + Pack_Name.Replace("'", "''") + "'";
                rstSSIS = connSSIS.Execute(strJobName, out objRecordsAffected, -1);
                // Reads the first field of the first row; if no job has this name, this throws and
                // the method returns an error even though the package is already gone.
                string JobID = rstSSIS.Fields[0].Value.ToString();
                // Rows keyed by job_id are deleted from servers, schedules and steps first, and
                // the sysjobs row itself last.
                strQuery = "delete from msdb.dbo.sysjobservers where job_id='" + JobID + "'";
                connSSIS.Execute(strQuery, out objRecordsAffected, -1);
                strQuery = "delete from msdb.dbo.sysjobschedules where job_id='" + JobID + "'";
                connSSIS.Execute(strQuery, out objRecordsAffected, -1);
                strQuery = "delete from msdb.dbo.sysjobsteps where job_id='" + JobID + "'";
                connSSIS.Execute(strQuery, out objRecordsAffected, -1);
                strQuery = "delete from msdb.dbo.sysjobs where job_id=N'" + JobID + "'";
                connSSIS.Execute(strQuery, out objRecordsAffected, -1);
                return "true";

            }
            catch (Exception e)
            {
                // Callers can tell failure from success because any result other than "true"
                // carries this prefix and the exception text.
                return "Error:<VELTEVIKSsis_DeletePackage.SsisDelete_Package>" + e.Message;
            }
            finally
            {
                // State 1 is adStateOpen; Close raises an error on a connection that never opened.
                if (connSSIS != null && connSSIS.State == 1) connSSIS.Close();
            }
        }

    }




}
