/*
 * Exposes SQL Server Integration Services package and job operations as SOAP web methods that each
 * return an XmlDocument reply. Every method follows the same path. It reads the SQL Server major
 * version through OITDatabase.GetSQLVersionMajor. It then forwards its arguments unchanged to the
 * matching class in the SSIS9 namespace when that version is below 10, or in SSIS10 otherwise.
 * Finally it wraps the returned string with OITCommunicator.GetSuccessMessage. An exception raised
 * anywhere in that path is caught and turned into the reply by OITCommunicator.GetReturnMessage.
 * The class declares no fields, so calls share no state through it.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;

using evvoDor.BLL.Msc;

/// <summary>
/// Names the namespace used for the service contract and declares that the SOAP binding conforms to
/// WS-I Basic Profile 1.1.
/// </summary>
[WebService(Namespace = "http://nordetra.com.au/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class VELTEVIKSsis : System.Web.Services.WebService
{
    /// <summary>
    /// Nothing is set up here; each web method works only from its own arguments and the static
    /// helpers it calls.
    /// </summary>
    public VELTEVIKSsis () 
    {

    }

    /// <summary>
    /// WebMethod(true) turns on ASP.NET session state for this call. This variant handles an Access
    /// source: PackQry travels with the source and destination connection details, and InfTy and
    /// PackId are forwarded untouched.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisMainACCESS(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy) 
    {
        try
        {
            string ret = null;

            // The version is read again on every request; this method keeps no copy of it.
            // Example: a major version of 9 (or 8) takes the SSIS9 branch, while 10 or 11 takes
            // SSIS10.
            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_ACCESS.SsisMainACCESS(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_ACCESS.SsisMainACCESS(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
            }

            // The string from the SSIS layer is handed on as returned, with no check in this
            // method.
            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            // Every exception type is caught here, including one from the version lookup, so a
            // failure before dispatch also comes back as a returned message.
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Unlike the Access and SQL variants, the CSV variant takes no PackQry. The remaining
    /// arguments keep the same order.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy) 
    {
        try
        {
            string ret = null;

            // Uses the same version split as the Access method: below 10 goes to SSIS9, anything
            // else to SSIS10.
            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_CSV.SsisMainCSV(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_CSV.SsisMainCSV(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Forwards a package name and the destination server and credentials to the DeletePackage
    /// class of the chosen version. Unlike the import methods, it takes no database name and no
    /// package id.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword) 
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_DeletePackage.SsisDelete_Package(AppSessionId, Pack_Name, DestinationServer, DestinationUserName, DestinationPassword);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_DeletePackage.SsisDelete_Package(AppSessionId, Pack_Name, DestinationServer, DestinationUserName, DestinationPassword);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// The Excel variant inserts XlsSheetName between SrcPwd and InfTy. Almost every argument is a
    /// string, so a swapped position would still compile. The order must therefore match the called
    /// signature exactly.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisMainExcel(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, int InfTy) 
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                // Below version 10, this path goes to VELTEVIKSsis_EXCEL in SSIS9; the XLSX method
                // further down uses a separate class.
                ret = SSIS9.VELTEVIKSsis_EXCEL.SsisMainExcel(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, InfTy);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_EXCEL.SsisMainExcel(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, InfTy);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// This method and the job methods that follow all dispatch to the VELTEVIKSsis_Job class of
    /// the chosen namespace. This one passes only a job Name and UsrName.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisCreate_JOB(string AppSessionId, string Name, string UsrName) 
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisCreate_JOB(AppSessionId, Name, UsrName);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisCreate_JOB(AppSessionId, Name, UsrName);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// The schedule arguments are forwarded as numbers, and this method applies no range checks.
    /// Int64 and long are the same type, so the four date and time values are all 64-bit, while the
    /// frequency values are 32-bit.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, Int32 freq_type, Int32 freq_interval, Int32 freq_subday_type, Int32 freq_subday_interval, Int32 freq_relative_interval, Int32 freq_recurrence_factor, Int64 active_start_date, long active_end_date, long active_start_time, long active_end_time)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisCreate_JOB_Shd(AppSessionId, Name, SrvName, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisCreate_JOB_Shd(AppSessionId, Name, SrvName, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// optAuto is the only boolean argument in the service and is passed through untouched.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisCreate_JOB_Step1(string AppSessionId, string Name, string SrvName, bool optAuto)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisCreate_JOB_Step1(AppSessionId, Name, SrvName, optAuto);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisCreate_JOB_Step1(AppSessionId, Name, SrvName, optAuto);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Forwards just the job Name and SrvName; no credentials are passed at this layer.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisCreate_JOB_Server(string AppSessionId, string Name, string SrvName)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisCreate_JOB_Server(AppSessionId, Name, SrvName);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisCreate_JOB_Server(AppSessionId, Name, SrvName);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Takes only the job Name, so at this layer a job is identified by name alone.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisEnable_JOB(string AppSessionId, string Name)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisEnable_JOB(AppSessionId, Name);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisEnable_JOB(AppSessionId, Name);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Mirrors SsisEnable_JOB, with the same arguments and the same version dispatch.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisDisable_JOB(string AppSessionId, string Name)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisDisable_JOB(AppSessionId, Name);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_Job.SsisDisable_JOB(AppSessionId, Name);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            return OITCommunicator.GetReturnMessage(ex);
        }
    }

    /// <summary>
    /// Takes only the job Name. Unlike SsisDelete_Package, it passes no server or credentials.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisDelete_JOB(string AppSessionId, string Name)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_Job.SsisDelete_JOB(AppSessionId, Name);
            }
            else
            {
                // From version 10 upward, the call goes to the SSIS10 job class, as it does for
                // every other job method here.
                ret = SSIS10.VELTEVIKSsis_Job.SsisDelete_JOB(AppSessionId, Name);
            }

            return OITCommunicator.GetSuccessMessage(ret);
        }
       catch (Exception ex)
       {
           return OITCommunicator.GetReturnMessage(ex);
       }
    }

    /// <summary>
    /// The SQL variant's parameter list matches SsisMainACCESS exactly, including PackQry, but it
    /// dispatches to VELTEVIKSsis_SQL.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisMainSQL(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy)
    {
       try
       {
           string ret = null;

           if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
           {
                ret = SSIS9.VELTEVIKSsis_SQL.SsisMainSQL(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
           }
           else
           {
                ret = SSIS10.VELTEVIKSsis_SQL.SsisMainSQL(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, InfTy);
           }

           return OITCommunicator.GetSuccessMessage(ret);
       }
       catch (Exception ex)
       {
           return OITCommunicator.GetReturnMessage(ex);
       }
    }

    /// <summary>
    /// Takes the same arguments as SsisMainExcel but dispatches to VELTEVIKSsis_XLSX, so a caller
    /// picks the file handling by picking the method.
    /// </summary>
    [WebMethod(true)]
    public XmlDocument SsisMainExcel_XLSX(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, int InfTy)
    {
        try
        {
            string ret = null;

            if (OITDatabase.GetSQLVersionMajor(null, null) < 10)
            {
                ret = SSIS9.VELTEVIKSsis_XLSX.SsisMainExcel_XLSX(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, InfTy);
            }
            else
            {
                ret = SSIS10.VELTEVIKSsis_XLSX.SsisMainExcel_XLSX(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, InfTy);
            }

            // As in every method here, a null or empty string from the SSIS call is still wrapped
            // as a success reply.
            return OITCommunicator.GetSuccessMessage(ret);
        }
        catch (Exception ex)
        {
            // As elsewhere, the exception becomes the returned document instead of propagating to
            // the SOAP caller.
            return OITCommunicator.GetReturnMessage(ex);
        }
    }
}
