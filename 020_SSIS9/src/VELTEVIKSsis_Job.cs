/*
 * Manages SQL Server Agent jobs that run an SSIS package through dtexec. It builds T-SQL calls to
 * msdb system procedures and sends them over ADODB connections. Each public method opens its own
 * Windows-authenticated msdb connection on the server named in the registry, runs one or a few
 * statements, returns "true" or a queried value, and closes the connection in finally. A job is
 * set up by separate calls: SsisCreate_JOB creates it, SsisCreate_JOB_Step1 adds step 1,
 * SsisCreate_JOB_Shd adds and attaches a schedule of the same name, and SsisCreate_JOB_Server
 * targets it at a server. Every later call finds the job by its name, so the job must already
 * exist. Text values go into N'...' literals through EscapeSql, while numbers and ids read back
 * from msdb are inserted as they are.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.SqlServer.Dts.Runtime;
using System.Collections;


namespace SSIS9
{
    /// <summary>
    /// Holds only static members; the constructor does nothing and no instance state is kept
    /// between calls.
    /// </summary>
    public class VELTEVIKSsis_Job
    {     

        public VELTEVIKSsis_Job()
        {
      

        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one N'...' literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through, and concatenating it yields an empty literal N''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a value in double quotes for the dtexec command line, e.g. Pkg becomes "Pkg", and
        /// null becomes an empty quoted pair. A value holding a double quote, CR or LF is refused
        /// with ArgumentException, since it could end the quoted argument or the command line.
        /// </summary>
        private static string QuoteCommandArgument(string value)
        {
            if (value == null)
                return "\"\"";
            if (value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                throw new ArgumentException("Value contains characters that are not allowed in a job step command argument.");
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Returns the first login of the current database's users whose last backslash segment is
        /// "oitwebuser", compared case-insensitively; for "DOMAIN\VELTEVIKWebUser" the segment is
        /// "oitwebuser". Returns the string "False" when none matches.
        /// </summary>
        public static string Veltevik_WebUser()
        {
           
            SqlConnection cnn = null;
            try
            {
              
                // Returns an already opened connection to oit_master; sp_helpuser lists that
                // database's users with a LoginName column.
                cnn = VELTEVIKUtility.PrepareConnection("oit_master");
                SqlCommand cmd = new SqlCommand("sp_helpuser", cnn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                
                SqlDataReader myReader = cmd.ExecuteReader();

                int counter = myReader.FieldCount;

                ArrayList login_name = new ArrayList();

                while (myReader.Read())
                {
                    // A DBNull LoginName turns into an empty string through ToString, so users
                    // without a login are skipped.
                    if (!(myReader["LoginName"].ToString() == ""))
                    {
                        string login_user = myReader["LoginName"].ToString();
                        // Only the text after the last backslash is compared, lowercased:
                        // CORP\OitWebUser splits into CORP and OitWebUser, whose last part lowers
                        // to oitwebuser and matches. A name with no backslash is compared whole.
                        string[] sql_login = login_user.Split('\\');

                        if (sql_login[sql_login.Length - 1].ToLower() == "oitwebuser")
                        {
                            // The first match wins and keeps its original case and domain prefix;
                            // the finally block still closes the connection before the value
                            // reaches the caller.
                            return login_user;                         
                           
                        }
                    }
                }
                return "False";
            }
            catch (Exception ex)
            {
                // throw; rethrows the same exception with its stack trace unchanged, as in every
                // method here.
                throw;
            }
            finally
            {
                // Closing the connection closes its reader too.
                if (cnn != null) cnn.Close();
            }


        }

        #region JOB CREATE

        /// <summary>
        /// Creates the job with the login found by Veltevik_WebUser as owner. Returns "true" on
        /// success; any failure is rethrown.
        /// </summary>
        public static string SsisCreate_JOB(string AppSessionId, string Name, string UsrName)
        {

            ADODB.Connection conn = null;
            try
            {

                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                // Looked up before the ADODB connection opens, over a separate SqlClient
                // connection. If no login matches, the text False is passed on as the owner login
                // name.
                string sql_username = Veltevik_WebUser();

                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);
                // sp_add_job (https://docs.microsoft.com/es-es/sql/relational-databases/system-stored-procedures/sp-add-job-transact-sql?view=sql-server-ver15)
                string sql = "EXECUTE msdb.dbo.sp_add_job  @job_name = N'" + EscapeSql(Name) + "', @owner_login_name = N'" + EscapeSql(sql_username) + "', @description = N'nordetra Import Job.', @category_name = N'[Uncategorized (Local)]', @enabled = 1 ";

                object o;
                // The out value receives the count of affected records and is not read; the
                // command text is sent as given.
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                
                // Step 1 is named as the start step before it exists; SsisCreate_JOB_Step1 later
                // adds it with @step_id = 1.
                sql = "  EXECUTE  msdb.dbo.sp_update_job @job_name = N'" + EscapeSql(Name) + "', @start_step_id = 1 ";
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                // State 1 is adStateOpen; Close raises an error on a connection that never opened.
                if (conn != null && conn.State == 1) conn.Close();
            }
           
        }


        /// <summary>
        /// Creates a schedule named after the job and attaches it to that job. The freq and active
        /// arguments are concatenated as plain integers into the sp_add_schedule call, so their
        /// meaning and ranges are those of that procedure. The job must already exist, because its
        /// id is read from sysjobs by name.
        /// </summary>
        public static string SsisCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time)
        {
            ADODB.Connection conn = null;
            try
            {
                
                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

               string sql = "MSDB..sp_add_schedule    @schedule_name = N'" + EscapeSql(Name) + "',  @enabled = 1,  @freq_type = " + freq_type + ",  @freq_interval = " + freq_interval + ",  @freq_subday_type = " + freq_subday_type + ",  @freq_subday_interval =" + freq_subday_interval + ",  @freq_relative_interval =" + freq_relative_interval + ",  @freq_recurrence_factor =" + freq_recurrence_factor + ",  @active_start_date =" + active_start_date + ",  @active_end_date =" + active_end_date + ",  @active_start_time =" + active_start_time + ",  @active_end_time =" + active_end_time;

                object o;
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                string sql_s;
                // No database prefix is needed, since the connection's initial catalog is msdb.
                // The first field of the first row is read without an EOF check, so an unknown
                // name raises an ADO error that is rethrown.
                sql_s = "select job_id from sysjobs where name = N'" + EscapeSql(Name) + "'";

                ADODB.Recordset Rs;
                Rs = conn.Execute(sql_s, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string id_job = Rs.Fields[0].Value.ToString();


                string sql_sh;
                // If more than one schedule carries this name, only the first row returned is
                // attached.
                sql_sh = "select schedule_id from sysschedules where name = N'" + EscapeSql(Name) + "'";

                ADODB.Recordset RsSh;
                RsSh = conn.Execute(sql_sh, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string id_sch = RsSh.Fields[0].Value.ToString();

                
                string sql_st;
                // Both ids come from msdb itself and are inserted without escaping.
                sql_st = "MSDB..sp_attach_schedule @job_id= N'" + id_job + "',@schedule_id= N'" + id_sch + "'";

                conn.Execute(sql_st, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                return "true";

            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }

        }


        /// <summary>
        /// Adds step 1 as a CmdExec step that runs the package named like the job from SQL Server
        /// on SrvName. For example, Name Pkg and SrvName SRV1 give the command dtexec /Ser "SRV1"
        /// /SQ "Pkg".
        /// </summary>
        public static string SsisCreate_JOB_Step1(string AppSessionId, string Name, string SrvName, bool optAuto)
        {
            ADODB.Connection conn = null;
            try
            {
                object o;
                string sql;

                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";

                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

                // QuoteCommandArgument can throw here, before any SQL runs; the finally block then
                // closes the open connection.
                string command = "dtexec /Ser " + QuoteCommandArgument(SrvName) + " /SQ " + QuoteCommandArgument(Name);

                // The two branches differ only in spacing: with optAuto the server value gets a
                // leading space, otherwise the command gets a trailing space. The whole command is
                // escaped again because it sits inside the @command literal.
                if (optAuto) { sql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'" + EscapeSql(Name) + "', @step_id = 1, @step_name = N'Run DTS Package', @command = N'" + EscapeSql(command) + "', @database_name = N'', @server = N' " + EscapeSql(SrvName) + "', @database_user_name = N'', @subsystem = N'CMDEXEC', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2"; }
                else { sql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'" + EscapeSql(Name) + "', @step_id = 1, @step_name = N'Run DTS Package', @command = N'" + EscapeSql(command) + " ', @database_name = N'', @server = N'" + EscapeSql(SrvName) + "', @database_user_name = N'', @subsystem = N'CMDEXEC', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2"; }
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }
        }


        #region jobserver
        /// <summary>
        /// Targets the existing job, found by name, at the server named SrvName.
        /// </summary>
        public static string SsisCreate_JOB_Server(string AppSessionId, string Name, string SrvName)
        {
            ADODB.Connection conn = null;
            try
            {
                object o;
                string sql;
                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

                sql = "EXECUTE msdb.dbo.sp_add_jobserver @job_name = N'" + EscapeSql(Name) + "', @server_name = N'" + EscapeSql(SrvName) + "' ";
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }
        }
        #endregion

        #endregion

        #region JOB ENABLE/DISABLE/DELETE

        public static string SsisEnable_JOB(string AppSessionId, string Name)
        {
            ADODB.Connection conn = null;
            try
            {
                string sql;
                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

                object o;
                string sql1;
                sql1 = "select job_id from msdb.dbo.sysjobs where name= N'" + EscapeSql(Name) + "'";
                ADODB.Recordset Rs;
                Rs = conn.Execute(sql1, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string sqlstr = Rs.Fields[0].Value.ToString();

                // The id text comes from sysjobs and is quoted without escaping.
                sql = "exec msdb.dbo.sp_update_job @job_id ='" + sqlstr + "',@enabled =1 ";
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }

        }
        public static string SsisDisable_JOB(string AppSessionId, string Name)
        {

            ADODB.Connection conn = null;
            try
            {
                string sql;

                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);
                object o;
                string sql1;
                sql1 = "select job_id from msdb.dbo.sysjobs where name= N'" + EscapeSql(Name) + "'";
                ADODB.Recordset Rs;
                Rs = conn.Execute(sql1, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string sqlstr = Rs.Fields[0].Value.ToString();
                sql = "exec msdb.dbo.sp_update_job @job_id='" + sqlstr + "',@enabled =0 ";
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }
        }

        /// <summary>
        /// Removes the job by the id found through the same name lookup used by SsisEnable_JOB.
        /// </summary>
        public static string SsisDelete_JOB(string AppSessionId, string Name)
        {

            ADODB.Connection conn = null;
            try
            {

                object o;
                string sql;
                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

                string sql1;
                sql1 = "select job_id from msdb.dbo.sysjobs where name= N'" + EscapeSql(Name) + "'";
                ADODB.Recordset Rs;
                Rs = conn.Execute(sql1, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string sqlstr = Rs.Fields[0].Value.ToString();
                sql = "EXECUTE msdb.dbo.sp_delete_job @job_id = '" + sqlstr + "'";
                conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);

                return "true";
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }
        }

        /// <summary>
        /// Returns SERVERPROPERTY('ProductVersion') as a dotted version string. CONVERT to char(20)
        /// pads it with trailing spaces to 20 characters, and the value is returned without
        /// trimming.
        /// </summary>
        public static string SQL_Version(string AppSessionId)
        {
            ADODB.Connection conn = null;
            try
            {

                object o;
                string sql;
                string connStr = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;Integrated Security=SSPI";
                conn = new ADODB.ConnectionClass();
                conn.ConnectionString = connStr;
                conn.Open(connStr, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);

                sql = @"SELECT CONVERT(char(20), SERVERPROPERTY('ProductVersion'));";
                ADODB.Recordset Rs;
                Rs = conn.Execute(sql, out o, (int)ADODB.CommandTypeEnum.adCmdUnspecified);
                string sqlstr = Rs.Fields[0].Value.ToString();


                return sqlstr;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == 1) conn.Close();
            }
        }

        #endregion
    }
}
