/*
 * Builds SQL Server connection strings and opens connections from settings kept under one fixed
 * HKLM registry key, and asks the server for its version and data directory. Three registry
 * readers (connection type, fully qualified server name, plain server name) feed
 * GetConnectionStringForWindows, which picks a protocol prefix and a host and fills a Data Source
 * and Initial Catalog template. The client builders first read an AuthenticationType setting over
 * a master connection, then either hand off to the Windows builder or build a SQL login string
 * whose user and password come from the same settings. Each method taking a connection and a
 * transaction opens a temporary master connection when given null, and its finally block closes
 * only that temporary one, so a connection passed in is left open. The version helpers chain
 * ReturnDatabasePath to GetSQLVersionMajor to GetSQLVersion, all on the same connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data.Sql;
using System.Security.Principal;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using evvoDor.BLL.Adm;
using System.Security;
using Oit.Sqldmo;
using Registry = Microsoft.Win32.Registry;

namespace evvoDor.BLL.Msc
{
    /// <summary>
    /// All members are static and the class keeps no state, so every call reads the registry again.
    /// </summary>
    public class OITDatabase
    {
        /// <summary>
        /// Retourne le type de connexion (TCPIP ou NP) lu dans la base de registre
        /// Si la clé ou la valeur n'existe pas, ou n'est pas reconnue, retourne DEFAULT
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionType()
        {
            // Declared outside the try so the finally block can close the key whichever return is
            // taken.
            RegistryKey regKey = null;
            try
            {
                #region startFunction
                // IntPtr.Size is 4 in a 32-bit process; a 64-bit process reads the WOW6432Node
                // branch, where keys written by 32-bit software under HKLM\Software are stored.
                if (IntPtr.Size == 4)
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\nordetra\\nordetra", false);
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\nordetra\\nordetra", false);
                }
                // A missing key gives DEFAULT rather than an exception, unlike GetDatabaseServer.
                if (regKey == null)
                {
                    return "DEFAULT";
                }
                object valueKey = regKey.GetValue("ConnectionType");
                if (valueKey == null)
                {
                    return "DEFAULT";
                }
                // The check trims and lowercases, so " TcpIp " passes; any other text, including
                // an empty value, gives DEFAULT.
                if (valueKey.ToString().ToLower().Trim() != "TCPIP".ToLower() && valueKey.ToString().ToLower().Trim() != "NP".ToLower())
                {
                    return "DEFAULT";
                }
                // The value is returned as stored, not trimmed or lowercased, so callers compare
                // it without regard to case.
                return valueKey.ToString();
                #endregion startFunction
            } // fin try
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Reads oitDatabaseServerFQ from the same key and returns null when the key or the value
        /// is missing or blank; the connection builders treat null as the signal to fall back to
        /// GetDatabaseServer.
        /// </summary>
        public static string GetServerSPN()
        {
            RegistryKey regKey = null;
            try
            {
                #region startFunction
                if (IntPtr.Size == 4)
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\nordetra\\nordetra", false);
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\nordetra\\nordetra", false);
                }
                if (regKey == null)
                {
                    return null;
                }
                object valueKey = regKey.GetValue("oitDatabaseServerFQ");
                if (valueKey == null)
                {
                    return null;
                }
                // A value of only spaces counts as absent, but a non-blank value is returned with
                // its spaces kept.
                if (valueKey.ToString().Trim() == "")
                {
                    return null;
                }
                return valueKey.ToString();
                #endregion startFunction
            } // fin try
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Retourne le DNS complet du serveur
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseServer()
        {
            // Unlike the two readers above, a missing key or a missing or blank oitDatabaseServer
            // value throws OITException, so any builder that falls back here fails instead of
            // getting null.
            RegistryKey regKey = null;
            try
            {
                #region startFunction
                // Both branches do the same work; only the registry path differs, and that path is
                // also passed into the exception.
                if (IntPtr.Size == 4)
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\nordetra\\nordetra", false);
                    if (regKey == null)
                    {
                        // Registry.LocalMachine.Name is HKEY_LOCAL_MACHINE, so the exception
                        // carries the full key path.
                        OITException e = new OITException("00002", Registry.LocalMachine.Name + "\\software\\nordetra\\nordetra");
                        throw e;
                    }
                    object valueKey = regKey.GetValue("oitDatabaseServer");
                    if (valueKey == null)
                    {
                        OITException e = new OITException("00003", "oitDatabaseServer", Registry.LocalMachine.Name + "\\software\\nordetra\\nordetra");
                        throw e;
                    }
                    if (valueKey.ToString().Trim() == "")
                    {
                        OITException e = new OITException("00003", "oitDatabaseServer", Registry.LocalMachine.Name + "\\software\\nordetra\\nordetra");
                        throw e;
                    }
                    return valueKey.ToString();
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\nordetra\\nordetra", false);
                    if (regKey == null)
                    {
                        OITException e = new OITException("00002", Registry.LocalMachine.Name + "\\software\\WOW6432Node\\nordetra\\nordetra");
                        throw e;
                    }
                    object valueKey = regKey.GetValue("oitDatabaseServer");
                    if (valueKey == null)
                    {
                        OITException e = new OITException("00003", "oitDatabaseServer", Registry.LocalMachine.Name + "\\software\\WOW6432Node\\nordetra\\nordetra");
                        throw e;
                    }
                    if (valueKey.ToString().Trim() == "")
                    {
                        OITException e = new OITException("00003", "oitDatabaseServer", Registry.LocalMachine.Name + "\\software\\WOW6432Node\\nordetra\\nordetra");
                        throw e;
                    }
                    return valueKey.ToString();
                }
                #endregion startFunction
            } // fin try
            finally
            {
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Gives the Data Source prefix: "tcpip" gives "tcp:", "np" gives "np:", and anything else,
        /// including "DEFAULT" and null, gives "", which leaves the choice of protocol to the
        /// client library. The test ignores case but does not trim.
        /// </summary>
        public static string getConnectionProtocol(string ConnectionType)
        {
            if (ConnectionType == null)
            {
                return "";
            }
            if (ConnectionType.ToLower() == "tcpip")
            {
                return "tcp:";
            }
            if (ConnectionType.ToLower() == "np")
            {
                return "np:";
            }
            return "";
        }

        /// <summary>
        /// Example with database "oit_master", type TCPIP and server "srv.domain,1433": the result
        /// is "Data Source=tcp:srv.domain,1433;Initial Catalog=oit_master;Integrated
        /// Security=SSPI;".
        /// </summary>
        public static string GetConnectionStringForWindows(string database, bool WithSpn, string ConnectionType = "Default", bool isClient = false)
        {
            // Unless isClient is set, the ConnectionType argument is overwritten by the registry
            // value, so server-side callers follow the machine setting.
            if (!isClient)
            {
                ConnectionType = GetConnectionType();
            }
            // The catalog is filled in first, and that filled text then goes through String.Format
            // a second time, so a database name containing { or } would make the second call throw
            // FormatException.
            string connectionString = @"Initial Catalog={0};Integrated Security=SSPI;";
            connectionString = String.Format(connectionString, database);
            // The fully qualified name is read on every call but is only used when WithSpn is
            // true.
            string serverSPN = GetServerSPN();
            connectionString = @"Data Source={0}{1};" + connectionString;
            string connectionProtocol = getConnectionProtocol(ConnectionType);
            if (WithSpn)
            {
                if (serverSPN != null)
                {
                    // Named pipes take no port, so for "np" everything from the last comma onward
                    // is dropped: "srv.domain,1433" becomes "srv.domain", and a name with no comma
                    // is kept whole.
                    if (ConnectionType.ToLower() == "np")
                    {
                        int a = serverSPN.LastIndexOf(',');
                        if (a > -1)
                        {
                            serverSPN = serverSPN.Substring(0, a);
                        }
                    }
                    connectionString = String.Format(connectionString, connectionProtocol, serverSPN);
                }
                else
                {
                    // With no fully qualified name registered, the plain server name is used, and
                    // reading it throws if it is absent.
                    string databaseServer = GetDatabaseServer();
                    if (ConnectionType.ToLower() == "np")
                    {
                        int a = databaseServer.LastIndexOf(',');
                        if (a > -1)
                        {
                            databaseServer = databaseServer.Substring(0, a);
                        }
                    }
                    connectionString = String.Format(connectionString, connectionProtocol, databaseServer);
                }
            }
            else
            {
                // Without WithSpn the fully qualified name is ignored and only oitDatabaseServer
                // is used.
                string databaseServer = GetDatabaseServer();
                if (ConnectionType.ToLower() == "np")
                {
                    int a = databaseServer.LastIndexOf(',');
                    if (a > -1)
                    {
                        databaseServer = databaseServer.Substring(0, a);
                    }
                }
                connectionString = String.Format(connectionString, connectionProtocol, databaseServer);
            }
            return connectionString;
        }

        /// <summary>
        /// Uses the master database with no fully qualified name and the protocol from the
        /// registry.
        /// </summary>
        private static string GetMasterConnectionStringForWindows()
        {
            return GetConnectionStringForWindows("oit_master", false);
        }

        /// <summary>
        /// Sets the session options on a connection that is already open. The command is given no
        /// transaction, so SqlCommand refuses to run it on a connection that has a pending local
        /// transaction.
        /// </summary>
        private static void SetEnvironment(SqlConnection sqlConnection)
        {
            string clauseTraitement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; ";
            SqlCommand sqlCommand = new SqlCommand(clauseTraitement, sqlConnection);
            sqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Retourne une connection sur la base master en authentification windows
        /// </summary>
        /// <returns></returns>
        public static SqlConnection GetMasterConnectionForWindows()
        {
            // The opened connection belongs to the caller, who must close it.
            SqlConnection sqlConnection = new SqlConnection(GetMasterConnectionStringForWindows());
            sqlConnection.Open();
            return sqlConnection;
        }

        /// <summary>
        /// Finds the company row by Com_id through TAdmCom on the caller's connection and
        /// transaction, and uses its Com_db as the catalog. With the defaults, no fully qualified
        /// name is used and the protocol comes from the registry.
        /// </summary>
        private static string GetComConnectionStringForWindows(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id, bool WithSpn=false, string ConnectionType = "Default", bool isClient = false)
        {
            return (GetConnectionStringForWindows(TAdmCom.GetDataByPk(sqlConnectionDef, sqlTransactionDef, Com_id)[0].Com_db,WithSpn, ConnectionType,isClient));
        }

        /// <summary>
        /// Retourne une connection sur la base de l'entreprise en authentification windows
        /// </summary>
        /// <returns></returns>
        public static SqlConnection GetComConnectionForWindows(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id)
        {
            // Called with the default arguments, so the protocol comes from the registry and the
            // plain server name is used.
            SqlConnection sqlConnection = new SqlConnection(GetComConnectionStringForWindows(sqlConnectionDef, sqlTransactionDef, Com_id));
            sqlConnection.Open();
            return sqlConnection;
        }

        public static string GetComConnectionStringForClient(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id, string ConnectionType = "Default")
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = GetMasterConnectionForWindows();
                }
                // AuthenticationType is read over the master connection, either the caller's or a
                // temporary one, and compared without regard to case.
                string authenticationType = TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "AuthenticationType")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);
                if (authenticationType.ToLower() == "Windows".ToLower())
                {
                    // isClient is true here, so the ConnectionType argument is kept and the fully
                    // qualified name is preferred.
                    return GetComConnectionStringForWindows(sqlConnection, sqlTransactionDef, Com_id, true, ConnectionType, true);
                }
                else if (authenticationType.ToLower() == "SQLServer".ToLower())
                {
                    // For a SQL login, the catalog comes from the company row and the user and
                    // password from the OITDbUser and OITDbPassword settings. Data Source is
                    // appended after them here, whereas the Windows builder puts it in front.
                    string connectionString = @"Initial Catalog={0};persist security info=false;user id={1};password={2};";
                    connectionString=String.Format(connectionString, TAdmCom.GetDataByPk(sqlConnectionDef, sqlTransactionDef, Com_id)[0].Com_db,TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbUser")[0].GetValue(sqlConnection, sqlTransaction, -1, -1),TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbPassword")[0].GetValue(sqlConnection, sqlTransaction, -1, -1));
                    string serverSPN = GetServerSPN();
                    connectionString += @"Data Source={0}{1};";
                    string connectionProtocol = getConnectionProtocol(ConnectionType);
                    // This branch has no WithSpn switch: a registered fully qualified name always
                    // wins over oitDatabaseServer.
                    if (serverSPN != null)
                    {
                        if (ConnectionType.ToLower() == "np")
                        {
                            int a = serverSPN.LastIndexOf(',');
                            if (a > -1)
                            {
                                serverSPN = serverSPN.Substring(0, a);
                            }
                        }
                        connectionString = String.Format(connectionString, connectionProtocol, serverSPN);
                    }
                    else
                    {
                        string databaseServer = GetDatabaseServer();
                        if (ConnectionType.ToLower() == "np")
                        {
                            int a = databaseServer.LastIndexOf(',');
                            if (a > -1)
                            {
                                databaseServer = databaseServer.Substring(0, a);
                            }
                        }
                        connectionString = String.Format(connectionString, connectionProtocol, databaseServer);
                    }
                    return connectionString;
                }
                else
                {
                    // Any other AuthenticationType value throws OITException; the finally block
                    // still closes a temporary connection.
                    OITException e = new OITException("90011");
                    throw e;
                }
            }
            finally
            {
                // Only a connection opened in this method is closed, and it is closed after the
                // return value has been built.
                if ((sqlConnectionDef == null) && (sqlConnection != null))
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Works like GetComConnectionStringForClient but targets oit_master, so no company lookup
        /// is needed.
        /// </summary>
        public static string GetMasterConnectionStringForClient(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string ConnectionType = "Default")
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = GetMasterConnectionForWindows();
                }
                string authenticationType = TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "AuthenticationType")[0].GetValue(sqlConnection, sqlTransaction,-1,-1);
                if (authenticationType.ToLower() == "Windows".ToLower())
                {
                    // The Windows branch does not use the connection; it was only needed to read
                    // AuthenticationType.
                    return GetConnectionStringForWindows("oit_master", true, ConnectionType, true);
                }
                else if (authenticationType.ToLower() == "SQLServer".ToLower())
                {
                    string connectionString = @"Initial Catalog={0};persist security info=false;user id={1};password={2};";
                    // User and password come from the OITDbUser and OITDbPassword settings, read
                    // over the same connection and transaction.
                    connectionString = String.Format(connectionString, "oit_master", TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbUser")[0].GetValue(sqlConnection, sqlTransaction, -1, -1), TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbPassword")[0].GetValue(sqlConnection, sqlTransaction, -1, -1));
                    string serverSPN = GetServerSPN();
                    connectionString += @"Data Source={0}{1};";
                    string connectionProtocol = getConnectionProtocol(ConnectionType);
                    if (serverSPN != null)
                    {
                        if (ConnectionType.ToLower() == "np")
                        {
                            int a = serverSPN.LastIndexOf(',');
                            if (a > -1)
                            {
                                serverSPN = serverSPN.Substring(0, a);
                            }
                        }
                        connectionString = String.Format(connectionString, connectionProtocol, serverSPN);
                    }
                    else
                    {
                        string databaseServer = GetDatabaseServer();
                        if (ConnectionType.ToLower() == "np")
                        {
                            int a = databaseServer.LastIndexOf(',');
                            if (a > -1)
                            {
                                databaseServer = databaseServer.Substring(0, a);
                            }
                        }
                        connectionString = String.Format(connectionString, connectionProtocol, databaseServer);
                    }
                    return connectionString;
                }
                else
                {
                    OITException e = new OITException("90011");
                    throw e;
                }
            }
            finally
            {
                if ((sqlConnectionDef == null) && (sqlConnection != null))
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the ProductVersion server property converted to char(20), so the text is padded
        /// with spaces to 20 characters, for example "10.50.1600.1" followed by eight spaces.
        /// </summary>
        public static string GetSQLVersion(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = GetMasterConnectionForWindows();
                }
                string cmdText = "SELECT CONVERT(char(20), SERVERPROPERTY('ProductVersion'));";
                SqlCommand sqlCommand = new SqlCommand(cmdText, sqlConnection, sqlTransaction);
                return (string)sqlCommand.ExecuteScalar();
            }
            finally
            {
                if ((sqlConnectionDef == null) && (sqlConnection != null))
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Le 21/022010 : Pour la compatibilité sql server 2008/2005
        /// </summary>
        /// <param name="sqlConnectionDef"></param>
        /// <param name="sqlTransactionDef"></param>
        /// <returns></returns>
        public static int GetSQLVersionMajor(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = GetMasterConnectionForWindows();
                }
                // The same connection and transaction are passed on, so GetSQLVersion does not
                // open a second connection.
                string sVer = GetSQLVersion(sqlConnection, sqlTransaction);
                string[] sVers = sVer.Split('.');
                // Only the part before the first dot is parsed: "10.50.1600.1" gives 10. The
                // padding sits in the last part, so it does not reach Convert.ToInt32.
                int iVer = Convert.ToInt32(sVers[0]);
                return iVer;
            }
            finally
            {
                if ((sqlConnectionDef == null) && (sqlConnection != null))
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Retourne le chemin où sont stockées les bases de données
        /// </summary>
        /// <returns></returns>
        public static string ReturnDatabasePath(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = GetMasterConnectionForWindows();
                }
                // The major version chooses how the data directory is found: below 10 through the
                // SQLServerClass object, 10 and above through SMO.
                int iVer = GetSQLVersionMajor(sqlConnection, sqlTransaction);
                if (iVer < 10)
                {
                    SQLServerClass SQL = new SQLServerClass();
                    DatabaseClass db = new DatabaseClass();
                    DBFileClass dbFile = new DBFileClass();
                    LogFileClass logFile = new LogFileClass();
                    // The SQLServerClass path makes its own integrated-security login to the plain
                    // server name from the registry and reads the data root from that object's
                    // Registry property.
                    SQL.LoginSecure = true;
                    string serverName = GetDatabaseServer();
                    SQL.Connect(serverName, null, null);
                    return SQL.Registry.SQLDataRoot.ToString();
                }
                // SMO wraps the connection that is already open, so no new login is made, and
                // Information.RootDirectory gives the root directory.
                ServerConnection conn = new ServerConnection(sqlConnection);
                Server server = new Server(conn);
                return server.Information.RootDirectory;
            }
            finally
            {
                // A temporary connection is closed here only after the SMO read has finished,
                // because the Server object uses it.
                if ((sqlConnectionDef == null) && (sqlConnection != null))
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }
    }
}
