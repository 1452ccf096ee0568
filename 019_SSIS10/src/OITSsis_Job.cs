/*
 * Creates, schedules, enables, disables and deletes SQL Server Agent jobs that run a stored
 * package through dtexec, and reads the server version. Each public method opens its own ADODB
 * connection to msdb on the server from VELTEVIKUtility.getDatabaseServer(), runs a few msdb
 * system procedures, and closes the connection in its finally block. Job names, server names and
 * owner logins are spliced into Transact-SQL text through SqlText, and also through CommandArg for
 * the command line. A new job needs SsisCreate_JOB first, because the step, schedule and server
 * methods all find the job by its name.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using ADODB;


namespace SSIS10
{
    /// <summary>
    /// All methods are static and share no state. Only Oit_WebUser throws; the others report
    /// failure as a returned "Error:&lt;...&gt;" string instead of "true".
    /// </summary>
    public class VELTEVIKSsis_Job
    {
        // Doubles single quotes so a value can sit inside a SQL string literal.
        private static string SqlText(string value)
        {
            // For example, O'Brien becomes O''Brien. A null value stays null, and concatenating
            // null into the command adds nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        // Wraps a value in double quotes so it is passed as one command-line argument.
        private static string CommandArg(string value)
        {
            // For example, Pkg "A" becomes "Pkg ""A""" with the outer quotes included; a null
            // value becomes "".
            return "\"" + (value ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Scans the users that sp_helpuser lists in the oit_master database and returns the first
        /// login whose last backslash-separated part is oitwebuser in any letter case. If none
        /// matches it returns the string "False", not null.
        /// </summary>
        public static string Oit_WebUser()
        {
            SqlConnection cnadmin = null;
            SqlCommand cmd;
            SqlDataReader dr;
            Int32 intCols;
            string strRet = null, user;
            string[] words;
            ArrayList alUserId;
            
            try
            {
                //Connecting Database        
                cnadmin = VELTEVIKUtility.PrepareConnection("oit_master");
                // The connection comes already opened from PrepareConnection; the command runs on
                // it as a stored procedure.
                cmd = new SqlCommand("sp_helpuser", cnadmin);
                cmd.CommandType = CommandType.StoredProcedure;
                dr = cmd.ExecuteReader();
                intCols = dr.FieldCount;
                alUserId = new ArrayList();

                while (dr.Read())
                {
                    if (dr["LoginName"].ToString() != "")
                    {
                        user =dr["LoginName"].ToString();
                        // A login such as CORP\OitWebUser splits into CORP and OitWebUser, so the
                        // test below looks only at the account part; a login without a backslash
                        // is compared whole.
                        words = user.Split('\\');

                        if (words[words.Length - 1].ToLower() == "oitwebuser")
                        {
                            strRet = user;
                            return strRet;

                        }                     

                    }
                }
                // Callers get this sentinel string when no row matched.
                return "False";
            }
            catch (Exception e)
            {
                // The message is prefixed with the method name so the caller can tell where the
                // failure came from.
                e = new Exception("Error:Ssis_Job.Oit_WebUser():" + e.Message);
                throw e;
            }
            finally
            {
                // Closing the connection closes its reader too.
                if (cnadmin != null) cnadmin.Close();
            }

        }

	/// <summary>
	/// Adds an enabled Agent job with the oitwebuser login from Oit_WebUser as owner, then sets its
	/// start step to 1. Returns "true" on success or an error string carrying the exception
	/// message.
	/// </summary>
	public static string SsisCreate_JOB(string AppSessionId,string Name,string UsrName)
	{
		ADODB.Connection cnn = null;
		try{
            object Object;
            string connectionString;
            connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
            cnn = new ADODB.Connection();
            cnn.ConnectionString = connectionString;
            string strJob;

            string OIT_Webuser;
            // This runs before the msdb connection is opened, so an exception from Oit_WebUser is
            // caught below before any job exists.
            OIT_Webuser = Oit_WebUser();
            cnn.Open(connectionString, "", "", -1);

            // sp_add_job fails if a job with this name already exists, and the catch turns that
            // into the returned error string.
            strJob = "EXECUTE msdb.dbo.sp_add_job  @job_name = N'" + SqlText(Name) + "'" +
                                ", @owner_login_name = N'" + SqlText(OIT_Webuser) + "'" +
                                ", @description = N'organiseit Import Job.'" +
                                ", @category_name = N'[Uncategorized (Local)]', @enabled = 1 ";
             cnn.Execute(strJob, out Object, -1);

		    // Step 1 is the step that SsisCreate_JOB_Step1 adds.
		    strJob = "  EXECUTE  msdb.dbo.sp_update_job @job_name = N'"+ SqlText(Name) +"'"+
                ", @start_step_id = 1 ";
            cnn.Execute(strJob, out Object, -1);
			
            return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisCreate_JOB>"+ex.Message;
		}
		finally
		{
			// State 1 is adStateOpen; Close raises an error on a connection that never opened.
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}
   

    /// <summary>
    /// Creates a schedule with the same name as the job, looks up the job id and the schedule id by
    /// that name, then attaches the schedule to the job. The job must already exist, or the lookup
    /// fails.
    /// </summary>
    public static string SsisCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, 
											int freq_type, int freq_interval, int freq_subday_type,
											int freq_subday_interval, int freq_relative_interval,
											int freq_recurrence_factor, long active_start_date,
											long active_end_date, long active_start_time, 
											long active_end_time)
    {
        ADODB.Connection cnn = null;
        try
        {
            object Object;
            string connectionString;
           
            connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
            cnn = new ADODB.Connection();
            cnn.ConnectionString = connectionString;
            cnn.Open(connectionString, "", "", -1);
            string strJob;          
                     
            string strHoldId;
            ADODB.Recordset rsHoldId;
            string strSchLId;
            string strJobId;

            // The frequency and date/time arguments are appended as plain numbers and passed
            // unchanged to sp_add_schedule. For example, an active_start_time of 90000 is 09:00:00
            // in the HHMMSS form that msdb uses.
            strJob = "MSDB..sp_add_schedule" +
                        "    @schedule_name = N'" + SqlText(Name) + "'" +
                        ",  @enabled = 1" +
                        ",  @freq_type = " + freq_type  +
                        ",  @freq_interval = " + freq_interval +
                        ",  @freq_subday_type = " + freq_subday_type +
                        ",  @freq_subday_interval =" + freq_subday_interval +
                        ",  @freq_relative_interval =" + freq_relative_interval +
                        ",  @freq_recurrence_factor =" + freq_recurrence_factor +
                        ",  @active_start_date =" + active_start_date +
                        ",  @active_end_date =" + active_end_date +
                        ",  @active_start_time =" + active_start_time +
                        ",  @active_end_time =" + active_end_time;
            cnn.Execute(strJob, out Object, -1);
            // The unqualified sysjobs and sysschedules resolve in msdb, the initial catalog of
            // this connection.
            strHoldId = "select job_id from sysjobs where name = N'" + SqlText(Name) + "'";
            rsHoldId = cnn.Execute(strHoldId, out Object, -1);
            // Only the first row's first column is read. If no row matches, the recordset is at
            // end of file, reading Value raises an error, and the catch returns an error string.
            strSchLId = ((Object)rsHoldId.Fields[0].Value).ToString();
            strHoldId = "select schedule_id from sysschedules where name = N'" + SqlText(Name) + "'";
            rsHoldId = cnn.Execute(strHoldId, out Object, -1);
            strJobId = ((Object)rsHoldId.Fields[0].Value).ToString();

            // strSchLId holds the job id and strJobId holds the schedule id, as read by the two
            // queries above.
            strJob = "MSDB..sp_attach_schedule" +
                     " @job_id= N'" + strSchLId + "'," +
                     "@schedule_id= N'" + strJobId + "'";
            cnn.Execute(strJob, out Object, -1);
            return "true";
        }
        catch (Exception ex)
        {
			return "Error:<VELTEVIKSsis_Job.SsisCreate_JOB_Shd>"+ex.Message;
        }
        finally
        {
			if (cnn != null && cnn.State == 1) cnn.Close();
        }
    }

    /// <summary>
    /// Adds step 1 to the named job as a CmdExec step that runs dtexec with /Ser set to the server
    /// and /SQ set to the package name, so the package is taken from that server's package store.
    /// Both branches of optAuto add a step with the same settings.
    /// </summary>
    public static string SsisCreate_JOB_Step1(string AppSessionId,string Name,string SrvName,bool optAuto)
	{
		ADODB.Connection cnn = null;
		try{
			object Object;
			string strJob;
		
			string connectionString;
			

			cnn=null;
			connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
			cnn = new ADODB.Connection();
			cnn.ConnectionString = connectionString;
			cnn.Open(connectionString, "", "", -1);

			if(optAuto)
			{
                // Each name is first wrapped by CommandArg so that spaces keep it as one dtexec
                // argument, then passed through SqlText because the whole command sits inside an
                // N'...' literal. Flags 2 appends step output to the history, and the fail action
                // 2 ends the job as failed.
                strJob = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'" + SqlText(Name) + "', @step_id = 1, @step_name = N'Run DTS Package', @command = N'dtexec /Ser "
						+ SqlText(CommandArg(SrvName)) + " /SQ " + SqlText(CommandArg(Name)) + "'"
						+ ", @database_name = N'', @server = N' "+ SqlText(SrvName) +"', @database_user_name = N'', @subsystem = N'CMDEXEC', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";

                cnn.Execute(strJob, out Object, -1);

			}
			else
			{
                strJob = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'" + SqlText(Name) + "', @step_id = 1, @step_name = N'Run DTS Package', @command = N'dtexec /Ser "
						+ SqlText(CommandArg(SrvName)) + " /SQ " + SqlText(CommandArg(Name)) + " '"
						+ ", @database_name = N'', @server = N'" + SqlText(SrvName) + "', @database_user_name = N'', @subsystem = N'CMDEXEC', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";

						cnn.Execute(strJob, out Object, -1);
					}

            return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisCreate_JOB_Step1>"+ex.Message;
		}
		finally
		{
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}

/// <summary>
/// Targets the named job at SrvName through sp_add_jobserver; Agent runs a job only on the servers
/// added this way.
/// </summary>
public static string SsisCreate_JOB_Server(string AppSessionId,string Name,string SrvName)
	{
		ADODB.Connection cnn = null;
		try{
			object Object;
			string strJob;
		
			string connectionString;
			

			
			connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
			cnn = new ADODB.Connection();
			cnn.ConnectionString = connectionString;
			cnn.Open(connectionString, "", "", -1);

			strJob="EXECUTE msdb.dbo.sp_add_jobserver @job_name = N'"+ SqlText(Name) +"', @server_name = N'"+SqlText(SrvName)+"' ";
			cnn.Execute(strJob, out Object, -1);

				
			return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisCreate_JOB_Server>"+ex.Message;
		}
		finally
		{
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}

	
	/// <summary>
	/// Finds the job id by name and sets enabled to 1 on the job itself. Any schedules attached to
	/// the job keep their own enabled flag.
	/// </summary>
	public static string SsisEnable_JOB(string AppSessionId,string Name)
	{
		ADODB.Connection cnn = null;
		try{
			object Object;
			string strJob;
			string connectionString;
			ADODB.Recordset rsHoldId;
			string strjobid;

			connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
			cnn = new ADODB.Connection();
			cnn.ConnectionString = connectionString;
			cnn.Open(connectionString, "", "", -1);
			string strHoldId;
			strHoldId="select job_id from msdb.dbo.sysjobs where name= N'"+SqlText(Name)+"'";
			rsHoldId=cnn.Execute(strHoldId,out Object,-1);
			// The job id is a GUID, so it is placed into the next statement as a quoted string.
			strjobid = ((Object)rsHoldId.Fields[0].Value).ToString();
			strJob = "exec msdb.dbo.sp_update_job @job_id ='"+strjobid+"',@enabled =1 ";
			cnn.Execute(strJob, out Object, -1);
			
			return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisEnable_JOB>"+ex.Message;
		}
		finally
		{
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}


	
	
	/// <summary>
	/// Like SsisEnable_JOB, but sets enabled to 0 so Agent stops starting the job on its schedules.
	/// </summary>
	public static string SsisDisable_JOB(string AppSessionId,string Name)
	{
		ADODB.Connection cnn = null;
		try{
			object Object;
			string strJob;
			string connectionString;
			ADODB.Recordset rsHoldId;
			string strjobid;


			connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
			cnn = new ADODB.Connection();
			cnn.ConnectionString = connectionString;
			cnn.Open(connectionString, "", "", -1);

			string strHoldId;
			strHoldId="select job_id from msdb.dbo.sysjobs where name= N'"+SqlText(Name)+"'";
			rsHoldId=cnn.Execute(strHoldId,out Object,-1);
			strjobid = ((Object)rsHoldId.Fields[0].Value).ToString();
			strJob = "exec msdb.dbo.sp_update_job @job_id='"+strjobid+"',@enabled =0 ";

			cnn.Execute(strJob, out Object, -1);
			return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisDisable_JOB>"+ex.Message;
		}
		finally
		{
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}

	
	
	
	/// <summary>
	/// Resolves the job id by name and deletes the job with sp_delete_job. A missing name fails at
	/// the field read, and no delete is run.
	/// </summary>
	public static string SsisDelete_JOB(string AppSessionId,string Name)
	{
		ADODB.Connection cnn = null;
		try{
			object Object;
			string strJob;
			string connectionString;
			ADODB.Recordset rsHoldId;
			string strjobid;


			connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
			cnn = new ADODB.Connection();
			cnn.ConnectionString = connectionString;
			cnn.Open(connectionString, "", "", -1);

			string strHoldId;
			strHoldId="select job_id from msdb.dbo.sysjobs where name= N'"+SqlText(Name)+"'";
			rsHoldId=cnn.Execute(strHoldId,out Object,-1);
			strjobid = ((Object)rsHoldId.Fields[0].Value).ToString();
			strJob = "EXECUTE msdb.dbo.sp_delete_job @job_id = '"+strjobid+"'";

			cnn.Execute(strJob, out Object, -1);
			return "true";
		}
		catch(Exception ex)
		{
			return "Error:<VELTEVIKSsis_Job.SsisDelete_JOB>"+ex.Message;
		}
		finally
		{
			if (cnn != null && cnn.State == 1) cnn.Close();
		}
	}
    

    //fetching DB version sql server 2000/2005 or later
    public static string SQL_Version(string AppSessionId)
    {
        // Returns the server's product version text, or an error string; callers must tell the two
        // apart by the Error: prefix.
        ADODB.Connection cnn = null;
        try
        {
            object Object;
            string connectionString;
            ADODB.Recordset rsHoldId;
            string strSqlVrsn;
            string strjobid;
            connectionString = "Provider=SQLOLEDB.1;Persist Security Info=true;" +
                               "Data Source=" + VELTEVIKUtility.getDatabaseServer() + ";Initial Catalog=msdb;" +
                               "Integrated Security=SSPI";
            cnn = new ADODB.Connection();
            cnn.ConnectionString = connectionString;
            cnn.Open(connectionString, "", "", -1);
            // CONVERT to char(20) pads the value with trailing spaces up to 20 characters, and
            // ToString keeps that padding, so callers comparing the result may need to trim it.
            strSqlVrsn = "SELECT CONVERT(char(20), SERVERPROPERTY('ProductVersion'));";

            rsHoldId = cnn.Execute(strSqlVrsn, out Object, -1);
            strjobid = ((Object)rsHoldId.Fields[0].Value).ToString();
            return strjobid;
        }
        catch (Exception ex)
        {
            return "Error:<VELTEVIKSsis_Job.SQL_Version>" + ex.Message;
        }
        finally
        {
            if (cnn != null && cnn.State == 1) cnn.Close();
        }
    }
	}
}
