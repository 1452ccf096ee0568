/*
 * Application exception whose message text comes from messages.xml in the executing assembly's
 * directory. The text is looked up by error code and filled with the caller's arguments through
 * string.Format. The file is read once into a static DataSet shared by all instances.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Reflection;

public class OITException : Exception
{
    private static DataSet dataSetMessages = null;
    private string _AppErrorCode;
    private string _AppErrorMessage;
    public string AppErrorCode
    {
        set
        {
            _AppErrorCode = value;
        }
        get
        {
            return _AppErrorCode;
        }
    }
    public string AppErrorMessage
    {
        set
        {
            _AppErrorMessage = value;
        }
        get
        {
            return _AppErrorMessage;
        }
    }
        public OITException()
        {}
    public OITException(string applicationErrorCode, params object[] args)
    {
        // If loading fails, the cache is reset to null so the next construction tries again, and
        // the load error propagates instead of an OITException.
        if (dataSetMessages == null)
        {
            try
            {
               string strPath = Path.GetDirectoryName
                     (new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
               string strFile = Path.Combine(strPath, "messages.xml");
                dataSetMessages = new DataSet(); ;
                dataSetMessages.ReadXml(strFile);
            }
            catch (Exception)
            {
                dataSetMessages = null;
                throw;
            }
        }
        AppErrorCode = applicationErrorCode;
        DataView dv = new DataView(dataSetMessages.Tables["message"]);
        dv.RowFilter = "messagecode='" + applicationErrorCode + "'";
        // dv[0] throws when no message row has the code. A string[] such as strPara binds as the
        // params array itself, so its items fill {0} through {3} in order.
        AppErrorMessage = string.Format(dv[0]["messagedescription"].ToString(), args);
    }
}
