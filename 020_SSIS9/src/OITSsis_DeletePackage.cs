/*
 * Removes an SSIS package from a SQL Server instance using the given credentials, then deletes the
 * SQL Agent job with the same name from msdb on the server returned by VELTEVIKUtility, connecting
 * with Windows authentication. The job's servers, schedules and steps rows are deleted before its
 * sysjobs row.
 */
using System;
using ADODB;  
namespace SSIS9
{

public class VELTEVIKSsis_DeletePackage
{

public VELTEVIKSsis_DeletePackage()
{
}

public static string SsisDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword)
{

	Connection oConn = null;
	try
	{
		// Creating an Application object
		Microsoft.SqlServer.Dts.Runtime.Application objSsis = new Microsoft.SqlServer.Dts.Runtime.Application(); 
		// Call SSIS Remove object for delete the package from SQL SSIS
		objSsis.RemoveFromSqlServer(Pack_Name,DestinationServer,DestinationUserName,DestinationPassword );
		string strSql;
		object obj;
		string Sql;
		Recordset oRec = new Recordset();
		
		
		string strConn;		
		strConn = "Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + VELTEVIKUtility.getDatabaseServer() +";Initial Catalog=msdb;Integrated Security=SSPI";
		oConn = new ADODB.Connection();
		oConn.ConnectionString =  strConn;
		oConn.Open(strConn, "", "", -1);        
		// Doubling single quotes keeps a name like Daily's Load inside the N'...' literal. A null
		// name becomes an empty string.
		string strPackName = Pack_Name == null ? "" : Pack_Name.Replace("'", "''");
		Sql = "select job_id from msdb.dbo.sysjobs where name= N'" + strPackName + "'";               
		oRec = oConn.Execute(Sql, out obj,-1);
		// Only the first row's job_id is used, even if several jobs share the name.
		string strJobid =oRec.Fields[0].Value.ToString();
		strSql = "delete from msdb.dbo.sysjobservers where job_id='" + strJobid + "'";
		oConn.Execute(strSql, out obj,-1);
		strSql = "delete from msdb.dbo.sysjobschedules where job_id='" + strJobid + "'";
		oConn.Execute(strSql, out obj,-1);
		strSql = "delete from msdb.dbo.sysjobsteps where job_id='" + strJobid  +"'";
		oConn.Execute(strSql, out obj,-1);
		strSql = "delete from msdb.dbo.sysjobs where job_id=N'" + strJobid + "'";
		oConn.Execute(strSql, out obj,-1);
		
		// Success is reported as the string "true". Any failure reaches the caller as the rethrown
		// exception instead.
		return "true";
				
	}
	catch (Exception )
	{ 
		throw ;
	}
	finally
	{
		// State 1 is adStateOpen; Close raises an error on a connection that never opened.
		if (oConn != null && oConn.State == 1) oConn.Close();
	}
}


}


}
