/*
 * Builds SQL Server connection strings and opens connections from them. Either dbConnection
 * overload returns a connection that is already open, so the caller owns it and must close it.
 * SQLAzureConnString only produces a string, which can then be passed to the string overload of
 * dbConnection.
 */
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using System;


namespace sysaVo
{
    /// <summary>
    /// nordetraInstallationWizard - DataAccessLayer
    /// </summary>
    public class DataAccessLayer
    {
        #region dbConnection
        /// <summary>
        /// An empty username switches to Windows integrated security and ignores the password; any
        /// other username is sent as a SQL login. A null username throws on the Equals call.
        /// </summary>
        public static SqlConnection dbConnection(String server, string username, string password)
        {
            // Creates a new connection with the specified connection string.
            SqlConnection myConn = new SqlConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            if (username.Equals(""))
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = username;
                builder.Password = password;
            }
            myConn.ConnectionString = builder.ConnectionString;

            // Open runs before returning, so an unreachable server or a rejected login throws here
            // rather than at the caller's first query.
            myConn.Open();
            return myConn;
        }
        public static SqlConnection dbConnection(String ConnString)
        {
            // Creates a new connection with the specified connection string.
            SqlConnection myConn = new SqlConnection();
            myConn.ConnectionString = ConnString;
            myConn.Open();
            return myConn;
        }
        #endregion

        #region ConnString

        /// <summary>
        /// Builds an encrypted Azure SQL connection string without opening anything.
        /// </summary>
        public static String SQLAzureConnString(String server, string username, string password, string schema, bool useMasterDB, String dbname)
        {
            if (schema.Equals(""))
                schema = "dbo";

            // A bare server name gets the Azure suffix, so "myserver" becomes
            // "myserver.database.windows.net", while a full host name is left unchanged.
            if (server.IndexOf(".database.windows.net") < 0)
                server = server + ".database.windows.net";

            SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder();

            // Encryption is required and the server certificate must validate; the timeout allows
            // 60 seconds instead of the default 15.
            scsb.Encrypt = true;
            scsb.TrustServerCertificate = false;
            scsb.ConnectTimeout = 60;
            scsb.DataSource = server;
            scsb.UserID = username;
            scsb.Password = password;

            // When useMasterDB is true the catalog is "master" and dbname is ignored.
            if (useMasterDB)
                scsb.InitialCatalog = "master";
            else
                scsb.InitialCatalog = dbname;


            return scsb.ConnectionString;

        }
        #endregion
    }
}
