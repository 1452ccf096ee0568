/*
 * Administers company records and the databases behind them against a master catalogue. It reads
 * com_company rows through a typed table adapter, creates a live or archive company database with
 * its users and catalogue rows, and moves a session from one company to another. Every public
 * method takes an optional connection and transaction. When the connection is null it opens a
 * default connection and, in the three writing methods, its own transaction, which it commits or
 * rolls back and then closes; a caller's connection is left open and its transaction uncommitted.
 * The writing methods read ids back through the read methods on the same connection and
 * transaction, while database creation, option changes and user grants run on separate connections
 * outside that transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using evvoDor.nordetraMasterTableAdapters;
using evvoDor.BLL.Msc;
using static evvoDor.nordetraMaster;
using evvoDor.BLL.Old;
using Oit.Sqldmo;
namespace evvoDor.BLL.Adm
{
  
  //====================================================================================================
  // TAdmCom
  //====================================================================================================
  
  public class TAdmCom
    {
    //==================================================================================================
    // Functions for selecting records from com_company   
    //==================================================================================================
    
    public static Com_CompanyDataTable GetData(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
        // The caller's arguments are kept apart from the working locals so the finally block can
        // still tell whether this method opened the connection: sqlConnectionDef stays null
        // exactly when it did.
        SqlConnection sqlConnection     = sqlConnectionDef;
        SqlTransaction sqlTransaction   = sqlTransactionDef;
        
        try 
          {
          // A null connection means the caller has none to share, so the default connection is
          // used and closed again in the finally block; a non-null one is used as given and left
          // open for the caller.
          if (sqlConnection == null) 
            {
              sqlConnection = OITDatabase.GetMasterConnectionForWindows();                  // Default connection
            }
          
          // The adapter is pointed at the chosen connection and transaction so the select runs
          // inside the caller's transaction when one is given; a null transaction leaves the query
          // outside any transaction.
          Com_CompanyTableAdapter adapter                                         = new Com_CompanyTableAdapter();
          
          adapter.Connection                                                      = sqlConnection;
          adapter.Transaction                                                     = sqlTransaction;
          
          // Returns every com_company row; the table is filled before the finally block closes an
          // owned connection, and a DataTable holds its rows without a connection, so the result
          // stays readable after return.
          Com_CompanyDataTable result                                             = adapter.GetData();

          return result;
          }
        finally
          {
          // Closes and disposes only a connection this method opened; when the caller passed one,
          // its lifetime stays with the caller.
          if (sqlConnectionDef == null && sqlConnection != null) 
            {
            sqlConnection.Close();
            sqlConnection.Dispose();
            }
          }
        }

    /// <summary>
    /// Same connection handling as GetData, but the adapter's primary-key query takes Com_id;
    /// callers index the result with [0], so an unknown id surfaces there as an out-of-range row
    /// access rather than here.
    /// </summary>
    public static Com_CompanyDataTable GetDataByPk(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id)
        {
          SqlConnection sqlConnection = sqlConnectionDef;
          SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetMasterConnectionForWindows();                  // Default connection
                }

                Com_CompanyTableAdapter adapter
                    = new Com_CompanyTableAdapter();

                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;

                // An unknown id gives an empty table; no exception is raised at this point.
                Com_CompanyDataTable result
                    = adapter.GetDataByPk(Com_id);

                return result;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

    /// <summary>
    /// Same pattern for a lookup by company name; CreateCompany and CreateCompanyArchive call it
    /// right after inserting a row, on the same connection and transaction, so the uncommitted row
    /// is visible to it.
    /// </summary>
    public static Com_CompanyDataTable GetDataByName (SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Com_name )
        {
        SqlConnection sqlConnection     = sqlConnectionDef;
        SqlTransaction sqlTransaction   = sqlTransactionDef;
        
        try 
          {
          if (sqlConnection == null) 
            {
              sqlConnection = OITDatabase.GetMasterConnectionForWindows();                  // Default connection
            }

          Com_CompanyTableAdapter adapter                                         = new Com_CompanyTableAdapter();

          adapter.Connection                                                      = sqlConnection;
          adapter.Transaction                                                     = sqlTransaction;
          
          // Every row with a matching name comes back; callers read [0], so with duplicate names
          // only the first row returned is used.
          Com_CompanyDataTable result                                             = adapter.GetDataByName(Com_name);
          
          return result;
          }
        finally
          {
          if (sqlConnectionDef == null && sqlConnection != null) 
            {
            sqlConnection.Close();
            sqlConnection.Dispose();
            }
          }
        }

    /// <summary>
    /// Same connection pattern for a lookup by the company's database name.
    /// </summary>
    public static Com_CompanyDataTable GetDataByDatabase(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Com_database)                   
        {
        SqlConnection sqlConnection     = sqlConnectionDef;
        SqlTransaction sqlTransaction   = sqlTransactionDef;
        
        try 
          {
          if (sqlConnection == null) 
            {
              sqlConnection = OITDatabase.GetMasterConnectionForWindows();                  // Default connection
            }

          Com_CompanyTableAdapter adapter                                         = new Com_CompanyTableAdapter();

          adapter.Connection                                                      = sqlConnection;
          adapter.Transaction                                                     = sqlTransaction;
          
          Com_CompanyDataTable result                                             = adapter.GetDataByDatabase(Com_database);
          
          return result;
          }
        finally
          {
          if (sqlConnectionDef == null && sqlConnection != null) 
            {
            sqlConnection.Close();
            sqlConnection.Dispose();
            }
          }
        }

    //==================================================================================================
    // Functions for updating records from com_company   
    //==================================================================================================
    
    public static void CreateCompany(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string com_nm, string com_abr, string com_dbnm, string com_dbpath, string com_logpath)
      {
      // Creates a live company. It builds a new database from the ordered scripts in the master
      // catalogue, copies the current database's users into it with reader and writer roles,
      // registers it in com_company with type 'L', stamps its guid into the new database, audits
      // the action and seeds default folder, role, group, user and profile rows. sqlConnection1 is
      // the plain SqlClient connection that the SMO server object wraps on the version 10 and
      // later path; it is closed early there, and again in the outer finally if creation fails
      // first.
      SqlConnection sqlConnection1          = null;
      SqlConnection sqlConnection           = sqlConnectionDef;
      SqlTransaction sqlTransaction         = sqlTransactionDef;
      // Opened later on the new database itself; grants made through it carry no transaction, so a
      // rollback of sqlTransaction leaves them in place.
      SqlConnection sqlConnectionNewDB      = null;
      // Separate connection for the ALTER DATABASE step: SQL Server does not allow ALTER DATABASE
      // inside a multi-statement transaction, so this step cannot share sqlConnection and its
      // transaction.
      SqlConnection sqlConnectionMaster     = null;
      try 
        {
        // Owning path: with no caller connection the method opens the default one and begins its
        // own transaction, replacing any transaction passed without a connection; it then commits
        // that transaction at the end and rolls it back on failure.
        if (sqlConnection == null) 
          {
          sqlConnection                     = OITDatabase.GetMasterConnectionForWindows();    // Default connection
          sqlTransaction                    = sqlConnection.BeginTransaction();               // Default transaction
          }

        // A caller that supplies a connection must also supply its transaction, so that every
        // catalogue write below commits or rolls back together with the caller's other work.
        if (sqlTransaction == null)                                                             // Check that this code is part of an external transaction                 
          {
          OITException oitexception         = new OITException("00007");                      // 00007 = This function requires a SqlTransaction.
          throw oitexception;
          }                        

        string sqlServerAddress             = OITDatabase.GetDatabaseServer();                  // Get databases server 
        string sqlVersion                   = OITDatabase.GetSQLVersion(sqlConnection, sqlTransaction);
                                                                                                // Get database server version 
        string[] sqlVersionDetail           = sqlVersion.Split('.');
        // The version string is split on dots and its first part parsed as the major number, e.g.
        // "10.50.1600.1" gives 10 and "9.00.5000.00" gives 9; a first part that is not numeric
        // makes Convert.ToInt32 throw before anything is created.
        int sqlVersionMajor                 = Convert.ToInt32(sqlVersionDetail[0]);
        // Major versions below 10 create the database through the SQL-DMO COM objects, and 10 and
        // above go through SMO. The same major number later chooses how users are listed and
        // granted, so both branches must leave an equivalent database behind.
        if (sqlVersionMajor < 10)
          {
            // SQLDMO create fom db script

            SQLServer2 server                 = new SQLServer2Class();
            // The DMO objects only describe the database until server.Databases.Add is called;
            // that call is what actually creates it from them.
            Database database                 = new DatabaseClass();
            DBFile dbfile                     = new DBFileClass();
            LogFile logfile                   = new LogFileClass();
              
            // LoginSecure makes DMO log in with the process's Windows identity, which is why the
            // login and password passed to Connect are null.
            server.LoginSecure                  = true;
            server.Connect(sqlServerAddress, null, null);
            
            database.Name                       = com_dbnm;                                     // New database name
            dbfile.Name                         = com_dbnm;
            // File paths are the given folder plus the database name, e.g. com_dbpath D:\Data and
            // com_dbnm Sales give D:\Data\Sales_Data.mdf; the path is used by the database server,
            // so the folder has to exist there.
            dbfile.PhysicalName                 = com_dbpath + "\\" + com_dbnm + "_Data.mdf";
            dbfile.PrimaryFile                  = true;
            // The primary data file starts at size 100 and grows by 10 percent; the log file below
            // starts at size 2 and sets no growth of its own.
            dbfile.Size                         = 100;
            dbfile.FileGrowthType               = SQLDMO_GROWTH_TYPE.SQLDMOGrowth_Percent;
            dbfile.FileGrowth                   = 10;
            database.FileGroups.Item("PRIMARY").DBFiles.Add(dbfile);

            logfile.Name                        = com_dbnm + "Log";
            logfile.PhysicalName                = com_logpath + "\\" + com_dbnm + "_Log.ldf";
            logfile.Size                        = 2;
            database.TransactionLog.LogFiles.Add(logfile);

            // After this call the database exists on the server; everything that follows on the
            // DMO path acts on a real database, and a failure from here on leaves that database in
            // place.
            server.Databases.Add(database);                                                     // Call database to be created

            // Scans the DMO option properties by name, sets the first one called RecoveryModel to
            // full recovery, and stops there.
            for (int i = 1; i < database.DBOption.Properties.Count; i++)
              {
              string DBOPtionName               = database.DBOption.Properties.Item(i).Name.ToString();
              if (DBOPtionName == "RecoveryModel")
                {
                database.DBOption.Properties.Item(i).Value = SQLDMO_RECOVERY_TYPE.SQLDMORecovery_Full;
                break;
                }
              }

            sqlConnectionMaster               = OITDatabase.GetMasterConnectionForWindows();    // Default connection
              
            // Sets the new database's default ANSI and arithmetic options, running from master.
            // Any ']' in the name is doubled so the name stays inside the bracketed identifier,
            // e.g. Sales]X becomes [Sales]]X].
            string sqlScriptAnsiPadding       = "use master;" +
                                                "ALTER DATABASE [" + com_dbnm.Replace("]", "]]") + "] SET ANSI_PADDING ON, " +
                                                "ANSI_NULLS ON, " +
                                                "ANSI_WARNINGS ON, " +
                                                "ARITHABORT ON, " +
                                                "CONCAT_NULL_YIELDS_NULL ON, " +
                                                "QUOTED_IDENTIFIER ON, " +
                                                "NUMERIC_ROUNDABORT OFF;";
            // The null transaction keeps this command outside any transaction, as ALTER DATABASE
            // requires.
            SqlCommand sqlCommandAnsiPadding  = new SqlCommand(sqlScriptAnsiPadding, sqlConnectionMaster ,null);          
            sqlCommandAnsiPadding.ExecuteNonQuery();
            sqlCommandAnsiPadding             = null;
              

            SqlDataReader sqlDataReader       = null;
            try
              {
              // Reads the creation scripts through sqlConnection and sqlTransaction in ascending
              // Db_seq order, so each script runs after every script with a lower sequence number;
              // the reader stays open while DMO executes them over its own connection.
              string sqlScript                  = "select db_script from oit_master..db_database order by Db_seq";
              SqlCommand sqlCommand             = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
              sqlDataReader                     = sqlCommand.ExecuteReader();

              string sqlSetScript               = "SET ANSI_NULLS ON; " +
                                                  "SET ANSI_PADDING ON; " +
                                                  "SET ANSI_WARNINGS ON; " +
                                                  "SET ARITHABORT ON; " +
                                                  "SET CONCAT_NULL_YIELDS_NULL ON; " +
                                                  "SET QUOTED_IDENTIFIER ON; " +
                                                  "SET NUMERIC_ROUNDABORT OFF; ";
              // The SET batch goes through DMO before the first stored script, with its length
              // passed as the third argument just as for each script.
              database.ExecuteImmediate(sqlSetScript, SQLDMO_EXEC_TYPE.SQLDMOExec_Default, sqlSetScript.Length);
              
              // Each stored script runs against the new database through the DMO Database object;
              // the first failing script throws out of the loop, and the scripts before it stay
              // applied.
              while (sqlDataReader.Read())
                {
                  database.ExecuteImmediate(sqlDataReader["db_script"].ToString(), SQLDMO_EXEC_TYPE.SQLDMOExec_Default, sqlDataReader["db_script"].ToString().Length);
                }
              }
            finally
              {
              // The reader is closed and DMO disconnected whether or not a script failed; while
              // the reader is open, sqlConnection cannot run other commands unless multiple active
              // result sets are enabled.
              if (sqlDataReader != null)
                {
                sqlDataReader.Close();
                sqlDataReader.Dispose();
                sqlDataReader                   = null;
                }
              server.DisConnect();
              }
          }
        else
          {
            // MS Framework 3.5 create from db script

            String connectionString           = "Integrated Security=SSPI;persist security info=false;Data Source=" + @sqlServerAddress + ";Connection Timeout=0"; 
            // The SMO path uses its own SqlClient connection to the same server with Windows
            // integrated security; Connection Timeout=0 lets the open wait without a time limit.
            sqlConnection1                    = new SqlConnection(connectionString);
            sqlConnection1.Open();

            // ServerConnection wraps the already-open sqlConnection1, so the SMO Server object
            // issues its commands over that connection.
            Microsoft.SqlServer.Management.Common.ServerConnection sqlServerCon = new Microsoft.SqlServer.Management.Common.ServerConnection(sqlConnection1);
            Microsoft.SqlServer.Management.Smo.Server sqlServer = new Microsoft.SqlServer.Management.Smo.Server(sqlServerCon);

            // The SMO Database object only describes the database until Create is called; Parent
            // ties it to the server it will be created on.
            Microsoft.SqlServer.Management.Smo.Database database    = new Microsoft.SqlServer.Management.Smo.Database();
            database.Name                                           = com_dbnm;
            database.Parent                                         = sqlServer;

            Microsoft.SqlServer.Management.Smo.FileGroup primaryFileGroup = new Microsoft.SqlServer.Management.Smo.FileGroup(database, "PRIMARY");
            // Logical file names get _data and _log suffixes here, while the DMO path uses the
            // plain name and a Log suffix; the physical paths follow the same folder-plus-name
            // pattern, with the log file ending _LOG.ldf.
            Microsoft.SqlServer.Management.Smo.DataFile dataFile = new Microsoft.SqlServer.Management.Smo.DataFile(primaryFileGroup, com_dbnm + "_data", com_dbpath + "\\"+ com_dbnm + "_Data.mdf");
            dataFile.GrowthType = Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent;
            dataFile.Growth = 10;
            primaryFileGroup.Files.Add(dataFile);
            database.FileGroups.Add(primaryFileGroup);

            Microsoft.SqlServer.Management.Smo.LogFile logFile = new Microsoft.SqlServer.Management.Smo.LogFile(database, com_dbnm + "_log", com_logpath + "\\"+ com_dbnm + "_LOG.ldf");
            logFile.GrowthType = Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent;
            logFile.Growth = 10;
            database.LogFiles.Add(logFile);

            // Full recovery is set on the description before Create, matching the setting the DMO
            // path applies.
            database.DatabaseOptions.RecoveryModel = Microsoft.SqlServer.Management.Smo.RecoveryModel.Full;

            // Create sends the database creation to the server; the database is not part of
            // sqlTransaction, so a later failure does not remove it.
            database.Create();
            


            sqlConnectionMaster               = OITDatabase.GetMasterConnectionForWindows();    // Default connection

            string sqlScriptAnsiPadding       = "use master;" +
                                                "ALTER DATABASE [" + com_dbnm.Replace("]", "]]") + "] SET ANSI_PADDING ON, " +
                                                "ANSI_NULLS ON, " +
                                                "ANSI_WARNINGS ON, " +
                                                "ARITHABORT ON, " +
                                                "CONCAT_NULL_YIELDS_NULL ON, " +
                                                "QUOTED_IDENTIFIER ON, " +
                                                "NUMERIC_ROUNDABORT OFF;";
            SqlCommand sqlCommandAnsiPadding  = new SqlCommand(sqlScriptAnsiPadding, sqlConnectionMaster ,null);

            sqlCommandAnsiPadding.ExecuteNonQuery();
            sqlCommandAnsiPadding             = null;



            SqlDataReader sqlDataReader       = null;
            try
            {
              
                // Db_seq is selected only for the ordering, and only db_script is read; this
                // reader runs on sqlConnection under sqlTransaction while SMO executes over
                // sqlConnection1.
                string sqlScript = "select db_script, Db_seq from oit_master..db_database order by Db_seq";
                SqlCommand sqlCommand = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
                sqlDataReader = sqlCommand.ExecuteReader();
                while (sqlDataReader.Read())
                {
                    // SMO runs each script in the context of the new database; a failure stops the
                    // loop, and the scripts before it stay applied.
                    database.ExecuteNonQuery(sqlDataReader["db_script"].ToString());
                }
            }
            catch (Exception e)
            {
                // The failure is rethrown as a plain Exception whose message is the full text of
                // the original, stack trace included; callers see only this wrapper type, and the
                // finally below still releases the reader and sqlConnection1.
                String ex = e.ToString();
                Exception exception = new Exception(ex);
                throw exception;
            }
            finally
            {
                if (sqlDataReader != null)
                {
                    sqlDataReader.Close();
                    sqlDataReader.Dispose();
                    sqlDataReader = null;
                }

                // sqlConnection1 is released as soon as the scripts have run and then set to null,
                // so the outer finally skips it; that outer check only matters when SMO setup or
                // Create throws before this try is reached.
                if (sqlConnection1 != null)
                {
                    sqlConnection1.Close();
                    sqlConnection1.Dispose();
                    sqlConnection1 = null;
                }
            }

          }
        
        TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDmnGroup")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);
        TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbUser")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);

        SqlCommand sqlCommand2;
        // Lists the principals of the database sqlConnection is currently using, so their logins
        // can be granted into the new database; both branches yield a LoginName column, which lets
        // one reading loop serve both.
        if (sqlVersionMajor < 10)
          {
          sqlCommand2                       = new SqlCommand("sp_helpuser", sqlConnection, sqlTransaction);
          sqlCommand2.CommandType           = System.Data.CommandType.StoredProcedure;
          }
        else
          {
          // Type codes S, U and G keep SQL users, Windows users and Windows groups; the built-in
          // principals are dropped by name and by the listed ids.
          string sqlScript = "SELECT name LoginName FROM sys.database_principals WHERE type IN ('S','U','G') AND " + 
                             " name NOT IN ('dbo', 'guest','information_schema','sys') " +
                             " AND principal_id NOT IN (0,1,2,3,4)";
          sqlCommand2                       = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
          }
        SqlDataReader sqlDataReader2      = null;
        // Collects the logins to grant, one entry per distinct name.
        ArrayList aclUsers                = new ArrayList();
        try
          {
          sqlDataReader2                    = sqlCommand2.ExecuteReader();
          int fieldCount                    = sqlDataReader2.FieldCount;                        // Get number of columns

          while (sqlDataReader2.Read())
            {
            // A NULL login turns into an empty string through ToString, so users without a login
            // are skipped here.
            if (sqlDataReader2["LoginName"].ToString() != "")
              {
              string loginName          = sqlDataReader2["LoginName"].ToString();
              // The name is split on backslashes so only its last part is compared, lower-cased,
              // with oitwebuser: DOM\OITWebUser splits into DOM and OITWebUser and is skipped,
              // DOM\clerk is kept, and a name without a backslash is compared whole.
              string[] loginNameOnly    = loginName.Split('\\');

              // The duplicate check uses the full, case-sensitive name, so a login that appears on
              // several rows is granted only once.
              if  (loginNameOnly[loginNameOnly.Length-1].ToLower() != "oitwebuser" && 
                (aclUsers.IndexOf(loginName) == -1))
                {
                aclUsers.Add(loginName);
                }
              }
            }
          }
        finally
          {
          if (sqlDataReader2 != null)
            {
            sqlDataReader2.Close();
            sqlDataReader2.Dispose();
            sqlDataReader2                  = null;
            }
        }

        sqlConnection.ChangeDatabase(com_dbnm);

        // New database

        sqlConnectionNewDB                    = new SqlConnection()
                                                        {
                                                        ConnectionString = OITDatabase.GetConnectionStringForWindows(com_dbnm, false, "Default", false)
                                                        };
        // The connection string targets the new database by name, so the user and role commands
        // below run there; they carry no transaction and are not undone by a later rollback.
        sqlConnectionNewDB.Open();

        // Users are created in their own loop before any role is assigned, because
        // sp_addrolemember needs the user to exist in the database. Below 10 the sp_grantdbaccess
        // procedure adds the user; from 10 on, CREATE USER maps a same-named user to the login,
        // with ']' doubled inside the brackets.
        for (int i = 0; i < aclUsers.Count; i++)
          {
          if (sqlVersionMajor < 10)
            {
            sqlCommand2                       = new SqlCommand("sp_grantdbaccess", sqlConnectionNewDB, null);     
            sqlCommand2.CommandType           = System.Data.CommandType.StoredProcedure;
            sqlCommand2.Parameters.AddWithValue("@loginame", aclUsers[i]);
            }
          else
            {
            string strNew = "CREATE USER [" + aclUsers[i].ToString().Replace("]", "]]") + "] FROM LOGIN [" + aclUsers[i].ToString().Replace("]", "]]") + "]";
            sqlCommand2                       = new SqlCommand(@strNew, sqlConnectionNewDB, null);              
            }
          sqlCommand2.ExecuteNonQuery();
          }

        // Every copied user joins db_datareader here and db_datawriter in the next loop, which
        // gives read and write access to all user tables of the new database.
        for (int i = 0; i < aclUsers.Count; i++)
          {
          sqlCommand2                         = new SqlCommand("sp_addrolemember", sqlConnectionNewDB, null);     
          sqlCommand2.CommandType             = System.Data.CommandType.StoredProcedure;
          sqlCommand2.Parameters.AddWithValue("@rolename", "db_datareader");
          sqlCommand2.Parameters.AddWithValue("@membername", aclUsers[i]);
          sqlCommand2.ExecuteNonQuery();
          }

        for (int i = 0; i < aclUsers.Count; i++)
          {
          sqlCommand2                         = new SqlCommand("sp_addrolemember", sqlConnectionNewDB, null);     
          sqlCommand2.CommandType             = System.Data.CommandType.StoredProcedure;
          sqlCommand2.Parameters.AddWithValue("@rolename", "db_datawriter");
          sqlCommand2.Parameters.AddWithValue("@membername", aclUsers[i]);
          sqlCommand2.ExecuteNonQuery();
          }
        
        // The procedure name is unqualified and runs on the new-database connection, so it
        // resolves in the new database; one of the stored creation scripts has to have created it,
        // or this call fails.
        sqlCommand2                           = new SqlCommand("EXEC oit_sp_grantexec_on_sp", sqlConnectionNewDB, null);     // New database 
        sqlCommand2.ExecuteNonQuery();

        // oit_master

        sqlConnection.ChangeDatabase("oit_master");

        // Add new database to com_company

        string sqlStatementInsert             = "insert into com_company (com_nm, com_abr, com_db, com_isactive, com_type) values ('{0}','{1}','{2}',1,'L')";
        // The connection was switched back to oit_master just above because the unqualified table
        // names from here on resolve in the current database. Text values are wrapped in quotes
        // with each apostrophe doubled, e.g. Harbour's Edge becomes 'Harbour''s Edge';
        // com_isactive is 1 and com_type is 'L'.
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_nm.Replace("'", "''"), com_abr.Replace("'", "''"), com_dbnm.Replace("'", "''"));
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();
        
        // Log Company
        
        Com_CompanyDataTable comdt            = GetDataByName(sqlConnection, sqlTransaction, com_nm);
        // The insert supplies neither com_id nor com_guid, so the row is read back by name inside
        // the same transaction to learn them; if two companies share the name, the first row
        // returned is used.
        int com_id                            = comdt[0].Com_id;
        Guid com_guid                         = comdt[0].Com_guid;

        // Stores the new company's guid inside the new database's appprof_appprofile under var_id
        // 39, as Guid.ToString's default 36-character hyphenated text cast to varbinary.
        sqlStatementInsert                    = "INSERT INTO [{0}]..appprof_appprofile (var_id, appprof_val) Values(39, cast('{1}' AS varbinary(8000)))";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_dbnm.Replace("]", "]]"), com_guid.ToString());
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();
        
        // Add defaults
        
        string usr_login                      = OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_login");
        // The acting user's login and id come from the session variables of AppSessionId and are
        // used only for the audit entry.
        string usr_id                         = OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_id");
        sqlCommand2                           = new SqlCommand("sp_oit_auditusrcomaction", sqlConnection, sqlTransaction);
        sqlCommand2.CommandType               = System.Data.CommandType.StoredProcedure;
        sqlCommand2.Parameters.AddWithValue("@usr_id_audit", usr_id);
        // The action type is passed as the enum's integer value in text form, and com_id likewise
        // as text.
        sqlCommand2.Parameters.AddWithValue("@actty_id", Convert.ToString((int)AdmActionType.AdmActionTypes.CompanyCreated));
        sqlCommand2.Parameters.AddWithValue("@com_id", Convert.ToString(com_id));
        string aud_desc                       = "User <{0}> created company <{1}>.";
        // For login admin, user id 5, company Sales and new id 12, the description reads User
        // <admin (5)> created company <Sales (12)>.
        aud_desc                              = String.Format(aud_desc, usr_login + " (" + usr_id + ")", com_nm + " (" + com_id + ")");
        sqlCommand2.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));
        sqlCommand2.Parameters.AddWithValue("@aud_isauto", Convert.ToString(0));
        sqlCommand2.ExecuteNonQuery();
     

        // Default Records

        sqlStatementInsert                    = "insert into oit_folder (com_id, rec_id, folder_parent) select {0}, rec_id, folder_parent from [{1}].dbo.oit_folder where rec_id in (0,1,2,3)";
        // Copies the folder rows with rec_id 0 to 3 from the new database's own oit_folder into
        // the catalogue's oit_folder, tagging each with the new com_id; if the creation scripts
        // made none of those rows, nothing is copied.
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_id, com_dbnm.Replace("]", "]]"));
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();
        
        sqlStatementInsert                    = "select rol_id from oit_master..rol_roles where (rol_type = 'DE')" ;
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        // ExecuteScalar returns the first column of the first row, so with several 'DE' roles only
        // one is used; with none it returns null, and Convert.ToInt32 turns that into 0. The group
        // and super-user lookups below behave the same way.
        int rol_id                            = Convert.ToInt32(sqlCommand2.ExecuteScalar()); 

        sqlStatementInsert                    = "select grp_id from oit_master..grp_groups where (grp_type = 'DE')" ;
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        int grp_id                            = Convert.ToInt32(sqlCommand2.ExecuteScalar()); 

        sqlStatementInsert                    = "select usr_id from oit_master..usr_users where (usr_type = 'SU')" ;
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        int usr_id_new                        = Convert.ToInt32(sqlCommand2.ExecuteScalar()); 

        // Links the new company to the default role, group and super user found above, each marked
        // active.
        sqlStatementInsert                    = "insert into comrol_companyroles (com_id, rol_id, comrol_isactive) values({0}, {1}, 1)";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_id, rol_id);
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();

        sqlStatementInsert                    = "insert into comgrp_companygroups (com_id, grp_id, comgrp_isactive) values({0}, {1}, 1)";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_id, grp_id);
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();

        sqlStatementInsert                    = "insert into comusr_companyusers (com_id, usr_id, comusr_isactive) values({0}, {1}, 1)";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_id, usr_id_new);
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();

        // The super user gets the default role's operations on the company's folder root.
        sqlCommand2                           = new SqlCommand("insert into usrfldopr_userfolderoperations (com_id, usr_id, rec_id, rol_id, opr_id) select @com_id, @usr_id, 1, rol_id, opr_id from rolopr_roleoperations where (rol_id = @rol_id)", sqlConnection, sqlTransaction);
        // One row is written for each operation of the default role, so a role with no operations
        // gives the super user no rows here.
        sqlCommand2.Parameters.AddWithValue("@com_id", com_id);
        sqlCommand2.Parameters.AddWithValue("@usr_id", usr_id_new);
        sqlCommand2.Parameters.AddWithValue("@rol_id", rol_id);
        sqlCommand2.ExecuteNonQuery();
        
        // Create app profiles

        TAdmVar.CreateComProfile(sqlConnection, sqlTransaction, com_id);
        // Company and company-user profiles are created last, once the new com_id and the super
        // user's id are known.
        TAdmVar.CreateComUsrProfile(sqlConnection, sqlTransaction, com_id, usr_id_new);
        
        // Only an owned transaction is committed here; a caller's transaction stays open for the
        // caller to commit, together with everything written above.
        if (sqlConnectionDef == null) 
          {
            sqlTransaction.Commit();
          }
        }
      catch
        {
        // Any failure rolls back an owned transaction and rethrows unchanged; catalogue rows and
        // audit entries go, but the created database and its users remain, because they were made
        // outside the transaction.
        if (sqlConnectionDef == null && sqlTransaction != null) 
          {
            sqlTransaction.Rollback();
          }                                        
        throw; 
        }
      finally
        {
        // Cleanup runs on success and failure alike: an owned transaction is disposed, each extra
        // connection that was opened is closed, and sqlConnection is closed only when this method
        // opened it.
        if (sqlConnectionDef == null && sqlTransaction != null)
          {
            sqlTransaction.Dispose();
          }
        if (sqlConnectionNewDB != null)
          {
            sqlConnectionNewDB.Close();
            sqlConnectionNewDB.Dispose();
          }
        if (sqlConnection1 != null)
        {
                sqlConnection1.Close();
                sqlConnection1.Dispose();
        }
        if (sqlConnectionDef == null && sqlConnection != null) 
          {
            sqlConnection.Close();
            sqlConnection.Dispose();
          }

        if (sqlConnectionMaster != null)
        {
                sqlConnectionMaster.Close();
                sqlConnectionMaster.Dispose();
        }
            
        }
      }

    /// <summary>
    /// Creates an archive company for live_com_id along the same path as CreateCompany, with these
    /// differences. The scripts come from archdb_archivedatabase, the row is inserted with com_type
    /// 'A' and live_com_id, the new database records both its own guid and the live company's guid,
    /// and the live row's archive_com_id is pointed at the new company. No execute grant, default
    /// folder, role, group, user or profile rows are added.
    /// </summary>
    public static void CreateCompanyArchive(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, int live_com_id, string com_nm, string com_abr, string com_dbnm, string com_dbpath, string com_logpath)
      {
      SqlConnection sqlConnection1          = null;
      SqlConnection sqlConnection           = sqlConnectionDef;
      SqlTransaction sqlTransaction         = sqlTransactionDef;
      SqlConnection sqlConnectionNewDB      = null;
      SqlConnection sqlConnectionMaster     = null;
      try 
        {
        if (sqlConnection == null) 
          {
          // Same ownership rule as CreateCompany: with no caller connection, this method opens its
          // own connection and transaction and later commits or rolls them back.
          sqlConnection                     = OITDatabase.GetMasterConnectionForWindows();    // Default connection
          sqlTransaction                    = sqlConnection.BeginTransaction();               // Default transaction
          }

        if (sqlTransaction == null)                                                             // Check that this code is part of an external transaction                 
          {
          OITException oitexception         = new OITException("00007");                      // 00007 = This function requires a SqlTransaction.
          throw oitexception;
          }                        

        string sqlServerAddress             = OITDatabase.GetDatabaseServer();                  // Get databases server 
        string sqlVersion                   = OITDatabase.GetSQLVersion(sqlConnection, sqlTransaction);
                                                                                                // Get database server version 
        string[] sqlVersionDetail           = sqlVersion.Split('.');
        int sqlVersionMajor                 = Convert.ToInt32(sqlVersionDetail[0]);
        // The major version picks SQL-DMO below 10 and SMO from 10 on, exactly as in
        // CreateCompany, with the same file names, sizes, growth and recovery settings.
        if (sqlVersionMajor < 10)
          {
            // SQLDMO create fom db script

            SQLServer2 server                 = new SQLServer2Class();
            Database database                 = new DatabaseClass();
            DBFile dbfile                     = new DBFileClass();
            LogFile logfile                   = new LogFileClass();

            server.LoginSecure                  = true;
            server.Connect(sqlServerAddress, null, null);
            
            database.Name                       = com_dbnm;                                     // New database name
            dbfile.Name                         = com_dbnm;
            dbfile.PhysicalName                 = com_dbpath + "\\" + com_dbnm + "_Data.mdf";
            dbfile.PrimaryFile                  = true;
            dbfile.Size                         = 100;
            dbfile.FileGrowthType               = SQLDMO_GROWTH_TYPE.SQLDMOGrowth_Percent;
            dbfile.FileGrowth                   = 10;
            database.FileGroups.Item("PRIMARY").DBFiles.Add(dbfile);

            logfile.Name                        = com_dbnm + "Log";
            logfile.PhysicalName                = com_logpath + "\\" + com_dbnm + "_Log.ldf";
            logfile.Size                        = 2;
            database.TransactionLog.LogFiles.Add(logfile);

            server.Databases.Add(database);                                                     // Call database to be created

            for (int i = 1; i < database.DBOption.Properties.Count; i++)
              {
              string DBOPtionName               = database.DBOption.Properties.Item(i).Name.ToString();
              if (DBOPtionName == "RecoveryModel")
                {
                database.DBOption.Properties.Item(i).Value = SQLDMO_RECOVERY_TYPE.SQLDMORecovery_Full;
                break;
                }
              }

            sqlConnectionMaster               = OITDatabase.GetMasterConnectionForWindows();    // Default connection
              
            string sqlScriptAnsiPadding       = "use master;" +
                                                "ALTER DATABASE [" + com_dbnm.Replace("]", "]]") + "] SET ANSI_PADDING ON, " +
                                                "ANSI_NULLS ON, " +
                                                "ANSI_WARNINGS ON, " +
                                                "ARITHABORT ON, " +
                                                "CONCAT_NULL_YIELDS_NULL ON, " +
                                                "QUOTED_IDENTIFIER ON, " +
                                                "NUMERIC_ROUNDABORT OFF;";
            SqlCommand sqlCommandAnsiPadding  = new SqlCommand(sqlScriptAnsiPadding, sqlConnectionMaster ,null);          
            sqlCommandAnsiPadding.ExecuteNonQuery();
            sqlCommandAnsiPadding             = null;
              

            SqlDataReader sqlDataReader       = null;
            try
              {
              // The archive scripts come from their own table, in ascending Db_seq order, so an
              // archive database is built from a script set separate from the live one.
              string sqlScript                  = "select db_script from oit_master..archdb_archivedatabase order by Db_seq";
              SqlCommand sqlCommand             = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
              sqlDataReader                     = sqlCommand.ExecuteReader();

              string sqlSetScript               = "SET ANSI_NULLS ON; " +
                                                  "SET ANSI_PADDING ON; " +
                                                  "SET ANSI_WARNINGS ON; " +
                                                  "SET ARITHABORT ON; " +
                                                  "SET CONCAT_NULL_YIELDS_NULL ON; " +
                                                  "SET QUOTED_IDENTIFIER ON; " +
                                                  "SET NUMERIC_ROUNDABORT OFF; ";
              database.ExecuteImmediate(sqlSetScript, SQLDMO_EXEC_TYPE.SQLDMOExec_Default, sqlSetScript.Length);
              
              while (sqlDataReader.Read())
                {
                  database.ExecuteImmediate(sqlDataReader["db_script"].ToString(), SQLDMO_EXEC_TYPE.SQLDMOExec_Default, sqlDataReader["db_script"].ToString().Length);
                }
              }
            finally
              {
              if (sqlDataReader != null)
                {
                sqlDataReader.Close();
                sqlDataReader.Dispose();
                sqlDataReader                   = null;
                }
              // DMO is disconnected even when a script fails, after the reader on sqlConnection
              // has been released.
              server.DisConnect();
              }
          }
        else
          {
            // MS Framework 3.5 create from db script

            String connectionString           = "Integrated Security=SSPI;persist security info=false;Data Source=" + @sqlServerAddress + ";Connection Timeout=0"; 
            // Same SMO setup as the live path, on a dedicated integrated-security connection with
            // no connect time limit.
            sqlConnection1                    = new SqlConnection(connectionString);
            sqlConnection1.Open();

            Microsoft.SqlServer.Management.Common.ServerConnection sqlServerCon = new Microsoft.SqlServer.Management.Common.ServerConnection(sqlConnection1);
            Microsoft.SqlServer.Management.Smo.Server sqlServer = new Microsoft.SqlServer.Management.Smo.Server(sqlServerCon);

            Microsoft.SqlServer.Management.Smo.Database database    = new Microsoft.SqlServer.Management.Smo.Database();
            database.Name                                           = com_dbnm;
            database.Parent                                         = sqlServer;

            Microsoft.SqlServer.Management.Smo.FileGroup primaryFileGroup = new Microsoft.SqlServer.Management.Smo.FileGroup(database, "PRIMARY");
            Microsoft.SqlServer.Management.Smo.DataFile dataFile = new Microsoft.SqlServer.Management.Smo.DataFile(primaryFileGroup, com_dbnm + "_data", com_dbpath + "\\"+ com_dbnm + "_Data.mdf");
            dataFile.GrowthType = Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent;
            dataFile.Growth = 10;
            primaryFileGroup.Files.Add(dataFile);
            database.FileGroups.Add(primaryFileGroup);

            Microsoft.SqlServer.Management.Smo.LogFile logFile = new Microsoft.SqlServer.Management.Smo.LogFile(database, com_dbnm + "_log", com_logpath + "\\"+ com_dbnm + "_LOG.ldf");
            logFile.GrowthType = Microsoft.SqlServer.Management.Smo.FileGrowthType.Percent;
            logFile.Growth = 10;
            database.LogFiles.Add(logFile);

            database.DatabaseOptions.RecoveryModel = Microsoft.SqlServer.Management.Smo.RecoveryModel.Full;

            // Creates the database on the server outside sqlTransaction, so a later failure does
            // not remove it.
            database.Create();
            
            sqlConnectionMaster               = OITDatabase.GetMasterConnectionForWindows();    // Default connection

            string sqlScriptAnsiPadding       = "use master;" +
                                                "ALTER DATABASE [" + com_dbnm.Replace("]", "]]") + "] SET ANSI_PADDING ON, " +
                                                "ANSI_NULLS ON, " +
                                                "ANSI_WARNINGS ON, " +
                                                "ARITHABORT ON, " +
                                                "CONCAT_NULL_YIELDS_NULL ON, " +
                                                "QUOTED_IDENTIFIER ON, " +
                                                "NUMERIC_ROUNDABORT OFF;";
            // Runs on sqlConnectionMaster with no transaction, since ALTER DATABASE cannot be part
            // of sqlTransaction.
            SqlCommand sqlCommandAnsiPadding  = new SqlCommand(sqlScriptAnsiPadding, sqlConnectionMaster ,null);

            sqlCommandAnsiPadding.ExecuteNonQuery();
            sqlCommandAnsiPadding             = null;

            SqlDataReader sqlDataReader       = null;
            try
            {

                string sqlScript              = "select db_script, Db_seq from oit_master..archdb_archivedatabase order by Db_seq";
                SqlCommand sqlCommand         = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
                sqlDataReader                 = sqlCommand.ExecuteReader();
                while (sqlDataReader.Read())
                {
                  // Each archive script runs in the new database in sequence order; the catch
                  // below rethrows any failure as a plain Exception that carries the original's
                  // full text.
                  database.ExecuteNonQuery(sqlDataReader["db_script"].ToString());
                }
            }
            catch (Exception e)
            {
                String ex                     = e.ToString();
                Exception exception           = new Exception(ex);
                throw exception;
            }
            finally
            {
                if (sqlDataReader != null)
                {
                    sqlDataReader.Close();
                    sqlDataReader.Dispose();
                    sqlDataReader = null;
                }

                // Released early and set to null, so the outer finally does not close it a second
                // time.
                if (sqlConnection1 != null)
                {
                    sqlConnection1.Close();
                    sqlConnection1.Dispose();
                    sqlConnection1 = null;
                }
            }

          }
        
        TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDmnGroup")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);
        TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "OITDbUser")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);

        SqlCommand sqlCommand2;
        // Below 10 the users come from sp_helpuser, otherwise from sys.database_principals; the
        // LoginName alias lets one loop read both.
        if (sqlVersionMajor < 10)
          {
          sqlCommand2                       = new SqlCommand("sp_helpuser", sqlConnection, sqlTransaction);
          sqlCommand2.CommandType           = System.Data.CommandType.StoredProcedure;
          }
        else
          {
          string sqlScript                  = "SELECT name LoginName FROM sys.database_principals WHERE type IN ('S','U','G') AND " + 
                                              " name NOT IN ('dbo', 'guest','information_schema','sys') " +
                                              " AND principal_id NOT IN (0,1,2,3,4)";
          sqlCommand2                       = new SqlCommand(sqlScript, sqlConnection, sqlTransaction);
          }
        SqlDataReader sqlDataReader2        = null;
        ArrayList aclUsers                  = new ArrayList();
        try
          {
          sqlDataReader2                    = sqlCommand2.ExecuteReader();
          int fieldCount                    = sqlDataReader2.FieldCount;                          // Get number of columns

          while (sqlDataReader2.Read())
            {
            if (sqlDataReader2["LoginName"].ToString() != "")
              {
              string loginName              = sqlDataReader2["LoginName"].ToString();
              string[] loginNameOnly        = loginName.Split('\\');
              // Same filter as the live path: empty names, any name whose last backslash part is
              // oitwebuser in any letter case, and repeats of exactly the same name are left out.
              if  (loginNameOnly[loginNameOnly.Length - 1].ToLower() != "oitwebuser" && 
                (aclUsers.IndexOf(loginName) == -1))
                {
                aclUsers.Add(loginName);
                }
              }
            }
          }
        finally
          {
          if (sqlDataReader2 != null)
            {
            sqlDataReader2.Close();
            sqlDataReader2.Dispose();
            sqlDataReader2                  = null;
            }
          }

        sqlConnection.ChangeDatabase(com_dbnm);

        // New database

        sqlConnectionNewDB                    = new SqlConnection()
                                                        {
                                                        ConnectionString = OITDatabase.GetConnectionStringForWindows(com_dbnm, false, "Default", false)
                                                        };
        // Users and role memberships are added on a connection to the new database with no
        // transaction, so they stay even if the catalogue work below fails.
        sqlConnectionNewDB.Open();

        for (int i = 0; i < aclUsers.Count; i++)
          {
          if (sqlVersionMajor < 10)
            {
            sqlCommand2                       = new SqlCommand("sp_grantdbaccess", sqlConnectionNewDB, null);     
            sqlCommand2.CommandType           = System.Data.CommandType.StoredProcedure;
            sqlCommand2.Parameters.AddWithValue("@loginame", aclUsers[i]);
            }
          else
            {
            // From version 10 on, each login gets a same-named user through CREATE USER ... FROM
            // LOGIN, with ']' doubled inside the brackets.
            string strNew = "CREATE USER [" + aclUsers[i].ToString().Replace("]", "]]") + "] FROM LOGIN [" + aclUsers[i].ToString().Replace("]", "]]") + "]";
            sqlCommand2                       = new SqlCommand(@strNew, sqlConnectionNewDB, null); 
            }
          sqlCommand2.ExecuteNonQuery();
          }

        // db_datareader and then db_datawriter are granted in separate passes, after all users
        // exist.
        for (int i = 0; i < aclUsers.Count; i++)
          {
          sqlCommand2                         = new SqlCommand("sp_addrolemember", sqlConnectionNewDB, null);     
          sqlCommand2.CommandType             = System.Data.CommandType.StoredProcedure;
          sqlCommand2.Parameters.AddWithValue("@rolename", "db_datareader");
          sqlCommand2.Parameters.AddWithValue("@membername", aclUsers[i]);
          sqlCommand2.ExecuteNonQuery();
          }

        for (int i = 0; i < aclUsers.Count; i++)
          {
          sqlCommand2                         = new SqlCommand("sp_addrolemember", sqlConnectionNewDB, null);     
          sqlCommand2.CommandType             = System.Data.CommandType.StoredProcedure;
          sqlCommand2.Parameters.AddWithValue("@rolename", "db_datawriter");
          sqlCommand2.Parameters.AddWithValue("@membername", aclUsers[i]);
          sqlCommand2.ExecuteNonQuery();
          }
        

        // oit_master

        sqlConnection.ChangeDatabase("oit_master");

        // Add new database to com_company

        string sqlStatementInsert           = "insert into com_company (com_nm, com_abr, com_db, live_com_id, com_isactive, com_type) values ('{0}','{1}','{2}', {3}, 1, 'A')";
        // The archive row records its live company in live_com_id and is typed 'A'; text values
        // are quoted with apostrophes doubled, while live_com_id is formatted as a bare integer.
        sqlStatementInsert                  = String.Format(sqlStatementInsert, com_nm.Replace("'", "''"), com_abr.Replace("'", "''"), com_dbnm.Replace("'", "''"), live_com_id);
        sqlCommand2                         = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();
        
        // Log Company
        
        Com_CompanyDataTable comdt            = GetDataByName(sqlConnection, sqlTransaction, com_nm);
        // Reads the new row back by name in the same transaction to get its id and guid; with
        // duplicate names the first row returned wins.
        int com_id                            = comdt[0].Com_id;
        Guid com_guid                         = comdt[0].Com_guid;

        // The archive database stores its own guid under var_id 39, the same slot a live database
        // gets in CreateCompany.
        sqlStatementInsert                    = "INSERT INTO [{0}]..appprof_appprofile (var_id, appprof_val) Values(39, cast('{1}' AS varbinary(8000)))";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_dbnm.Replace("]", "]]"), com_guid.ToString());
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();
        
        // Looks up the live company by primary key; an unknown live_com_id gives an empty table,
        // so the [0] access below throws and an owned transaction is rolled back.
        Com_CompanyDataTable comdtlive        = GetDataByPk (sqlConnection, sqlTransaction, live_com_id);
        Guid com_guidlive                     = comdtlive[0].Com_guid;

        // The live company's guid goes into the archive database under var_id 40, so the archive
        // holds both guids.
        sqlStatementInsert                    = "INSERT INTO [{0}]..appprof_appprofile (var_id, appprof_val) Values(40, cast('{1}' AS varbinary(8000)))";
        sqlStatementInsert                    = String.Format(sqlStatementInsert, com_dbnm.Replace("]", "]]"), com_guidlive.ToString());
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();

        // Links the live row to the archive, so together with live_com_id on the archive row each
        // points at the other; an archive_com_id already on the live row is overwritten by the new
        // id.
        sqlStatementInsert                    = "UPDATE com_company SET archive_com_id = " + com_id + " where com_id = " + live_com_id;
        sqlCommand2                           = new SqlCommand(@sqlStatementInsert, sqlConnection, sqlTransaction);
        sqlCommand2.ExecuteNonQuery();  

        // Add defaults
        
        string usr_login                      = OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_login");
        string usr_id                         = OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_id");
        sqlCommand2                           = new SqlCommand("sp_oit_auditusrcomaction", sqlConnection, sqlTransaction);
        sqlCommand2.CommandType               = System.Data.CommandType.StoredProcedure;
        sqlCommand2.Parameters.AddWithValue("@usr_id_audit", usr_id);
        // The audit entry uses the same CompanyCreated action type as a live company; only the
        // description, e.g. User <admin (5)> created company archive <Sales Archive (13)>., tells
        // the two apart.
        sqlCommand2.Parameters.AddWithValue("@actty_id", Convert.ToString((int)AdmActionType.AdmActionTypes.CompanyCreated));
        sqlCommand2.Parameters.AddWithValue("@com_id", Convert.ToString(com_id));
        string aud_desc                       = "User <{0}> created company archive <{1}>.";
        aud_desc                              = String.Format(aud_desc, usr_login + " (" + usr_id + ")", com_nm + " (" + com_id + ")");
        sqlCommand2.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));
        sqlCommand2.Parameters.AddWithValue("@aud_isauto", Convert.ToString(0));
        sqlCommand2.ExecuteNonQuery();
        
        // Commits only an owned transaction; with a caller's transaction the catalogue rows stay
        // uncommitted until the caller commits.
        if (sqlConnectionDef == null) 
          {
            sqlTransaction.Commit();
          }
        }
      catch
        {
        // On failure an owned transaction is rolled back and the exception rethrown; the database
        // created above and its users are not removed.
        if (sqlConnectionDef == null && sqlTransaction != null) 
          {
            sqlTransaction.Rollback();
          }                                        
        throw; 
        }
      finally
        {
        // Releases an owned transaction and every extra connection; the caller's connection is
        // left open.
        if (sqlConnectionDef == null && sqlTransaction != null)
          {
            sqlTransaction.Dispose();
          }
        if (sqlConnectionNewDB != null)
          {
            sqlConnectionNewDB.Close();
            sqlConnectionNewDB.Dispose();
          }
        if (sqlConnection1 != null)
          {
            sqlConnection1.Close();
            sqlConnection1.Dispose();
          }
        if (sqlConnectionDef == null && sqlConnection != null) 
          {
            sqlConnection.Close();
            sqlConnection.Dispose();
          }
        if (sqlConnectionMaster != null)
          {
            sqlConnectionMaster.Close();
            sqlConnectionMaster.Dispose();
          }
        }
      }

    //==================================================================================================
    // Functions for associating a session with a company
    //==================================================================================================

    [System.Runtime.InteropServices.DllImport("netapi32.dll")]
    internal static extern void NetpGetDomainName(out IntPtr pDCI);

    [System.Runtime.InteropServices.DllImport("netapi32.dll")]
    internal static extern void NetApiBufferFree(IntPtr bufptr);

    /// <summary>
    /// Moves the session AppSessionId into the company named Com_nm. It checks that the session's
    /// user can access the company, logs the session out of any current company with an audit
    /// entry, and stops if the server's SlnVersion differs from the company's. Only then does it
    /// store com_id and com_db in the session and audit the login. All steps share one transaction,
    /// so with an owned transaction a failure at any step rolls back whatever earlier steps wrote
    /// through it.
    /// </summary>
    public static void ValidateCompanyAccess(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string Com_nm)
      {
      SqlConnection sqlConnection5        = sqlConnectionDef;
      SqlTransaction sqlTransaction       = sqlTransactionDef;
      try
          {

          // Without a caller connection the default one is opened with its own transaction; a
          // transaction passed without a connection is then replaced.
          if (sqlConnection5 == null)
              {
              sqlConnection5 = OITDatabase.GetMasterConnectionForWindows();                                                           // Default connection
              sqlTransaction = sqlConnection5.BeginTransaction();                                                                     // Default transaction
              }

          if (sqlTransaction == null)                                                                                                 // Check that this code is part of an external transaction                 
              {
              OITException oitexception = new OITException("00007");                                                                  // 00007 = This function requires a SqlTransaction.
              throw oitexception;
              }                        

          // Convert.ToInt32 turns a null session value into 0 and throws on non-numeric text,
          // before any session change is made.
          int usr_id          = Convert.ToInt32(OITSession.GetSessionVariableValue   (sqlConnection5, sqlTransaction, AppSessionId, "usr_id"));
          string usr_login    =                 OITSession.GetSessionVariableValue   (sqlConnection5, sqlTransaction, AppSessionId, "usr_login");

          // Starts from every company the user can reach and narrows that list by name through a
          // DataView row filter, so the access check and the name lookup happen in one step.
          ComUsr_CompanyUsersDataTable comusr 
                              = TAdmUsr.GetAccessibleCompanies(sqlConnection5, sqlTransaction, usr_id);
          // Inside the filter expression the name is a quoted string literal, so each apostrophe
          // is doubled: Harbour's becomes com_nm='Harbour''s'.
          comusr.DefaultView.RowFilter 
                              = String.Format("com_nm='{0}'", Com_nm.Replace("'", "''"));
          // No visible row means the company either does not exist or is not linked to this user;
          // both cases raise 00014 with the name and the login.
          if (comusr.DefaultView.Count == 0)
              {
              OITException oitexception = new OITException("00014", new object[] { Com_nm, usr_login});      // 00014 = 00014: Selected company {0} is not accessible to user {1}
              throw oitexception;
              }

          // If several accessible rows share the name, the first in the view's order is used; its
          // database name is then read from com_company by primary key.
          int com_id          = Convert.ToInt32(comusr.DefaultView[0]["com_id"]);
          string com_db       = GetDataByPk(sqlConnection5, sqlTransaction, com_id)[0].Com_db;

          // Log out of current company  

          int AppSessionCom_id                                            = -1;
          // Defaults for a session with no current company: id -1 and no name, which makes the
          // code below skip the logout audit.
          string AppSessionCom_nm                                         = null;
          try 
              {
              // Reads the session's current company, looks up its name, then removes com_id and
              // com_db from the session in that order; if the first read fails, nothing is
              // removed.
              AppSessionCom_id                                            = Convert.ToInt32(OITSession.GetSessionVariableValue(sqlConnection5, sqlTransaction, AppSessionId, "com_id"));
              AppSessionCom_nm                                            = GetDataByPk(sqlConnection5, sqlTransaction, AppSessionCom_id)[0].Com_nm;
              OITSession.RemoveSessionVariable(sqlConnection5, sqlTransaction, AppSessionId, "com_id");
              OITSession.RemoveSessionVariable(sqlConnection5, sqlTransaction, AppSessionId, "com_db");
              }
          catch (Exception oitException) 
              { 
              // Only the missing-variable OITException with code 00004 is swallowed, so a session
              // without a current company can still log in; any other exception, OIT or not,
              // propagates with its original stack. If com_id exists but com_db is missing, the
              // name is already set and the logout is still audited.
              if (!(oitException is OITException)) 
                  {
                  throw;
                  }
              else
                  {
                  OITException oitException1 = (OITException)oitException;      
                  if (oitException1.AppErrorCode != "00004")                       // 00004 = These variables are not defined in the database.
                      {
                      throw;
                      }
                  }
              }    
          // The name is set only once the current company was read and found, so the logout entry
          // is written just for a session that was in a company, including when the same company
          // is selected again.
          if (AppSessionCom_nm != null)
              {
              SqlCommand sqlCommand           = new SqlCommand("sp_oit_auditusrcomaction", sqlConnection5, sqlTransaction);
              sqlCommand.CommandType          = System.Data.CommandType.StoredProcedure;
              sqlCommand.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(usr_id));
              sqlCommand.Parameters.AddWithValue("@actty_id", Convert.ToString((int)AdmActionType.AdmActionTypes.CompanyLogout));
              sqlCommand.Parameters.AddWithValue("@com_id", Convert.ToString(AppSessionCom_id));
              // The application label in the audit text depends on usr_islicensed being exactly
              // the string true; any other value, including null or True, gives the
              // security-module label.
              string usr_islicensed       = OITSession.GetSessionVariableValue(sqlConnection5, sqlTransaction, AppSessionId, "usr_islicensed");
              string aud_desc             = "User <{0}> logged out from company <{1}> using application <{2}>";
              if (usr_islicensed == "true")
                  {
                  aud_desc                = String.Format(aud_desc, usr_login, AppSessionCom_nm, "OrganiseIT Main Application");
                  }
              else
                  {
                  aud_desc                = String.Format(aud_desc, usr_login, AppSessionCom_nm, "OrganiseIT Security Module");
                  }
              sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));
              sqlCommand.Parameters.AddWithValue("@aud_isauto", Convert.ToString(0));
              sqlCommand.ExecuteNonQuery();
              }

          // Check database version

          nordetraMaster.Var_VariablesDataTable var 
                                              = TAdmVar.GetDataByName(sqlConnection5, sqlTransaction, "SlnVersion");
          // The server-wide SlnVersion value and the value stored in the chosen company's
          // application profile are compared as plain strings.
          string svr_version                  = var[0].GetValue(sqlConnection5, sqlTransaction, -1, -1);
          string com_version                  = var[0].GetValueFromComAppProfile(com_id);
          // Any difference stops the switch with 90009, whichever side is higher, e.g. 5.2 against
          // 5.2.0 also fails. The logout above already ran on this transaction, so with an owned
          // transaction its audit entry is rolled back too.
          if (svr_version != com_version)
              {
              OITException oitexception       = new OITException("90009", new object[] { com_version, svr_version});      // 90009 = Selected company's data structure ({0}), is ahead of that which is available on your server ({1}). Your company will be unavailable until you update your store server.
              throw oitexception;
              }
          
          // Log into company

          OITSession.SetSessionVariableValue(sqlConnection5, sqlTransaction, AppSessionId, "com_id", Convert.ToString(com_id));
          // com_id and com_db are written only after both the access check and the version check
          // passed.
          OITSession.SetSessionVariableValue(sqlConnection5, sqlTransaction, AppSessionId, "com_db", com_db);
              
          // The login audit mirrors the logout one but uses CompanyLogin, the new com_id and the
          // name as the caller passed it, e.g. User <admin> logged into company <Sales> using
          // application <…>.
          SqlCommand sqlCommand2              = new SqlCommand("sp_oit_auditusrcomaction", sqlConnection5, sqlTransaction);
          sqlCommand2.CommandType             = System.Data.CommandType.StoredProcedure;
          sqlCommand2.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(usr_id));
          sqlCommand2.Parameters.AddWithValue("@actty_id", Convert.ToString((int)AdmActionType.AdmActionTypes.CompanyLogin));
          sqlCommand2.Parameters.AddWithValue("@com_id", Convert.ToString(com_id));
          string usr_islicensed2              = OITSession.GetSessionVariableValue(sqlConnection5, sqlTransaction, AppSessionId, "usr_islicensed");
          string aud_desc2                    = "User <{0}> logged into company <{1}> using application <{2}>";
          if (usr_islicensed2 == "true")
              {
              aud_desc2                       = String.Format(aud_desc2, usr_login, Com_nm, "OrganiseIT Main Application");
              }
          else
              {
              aud_desc2                       = String.Format(aud_desc2, usr_login, Com_nm, "OrganiseIT Security Module");
              }
          sqlCommand2.Parameters.AddWithValue("@aud_desc", aud_desc2.Replace("'", "''"));
          sqlCommand2.Parameters.AddWithValue("@aud_isauto", Convert.ToString(0));
          sqlCommand2.ExecuteNonQuery();

          // Commits an owned transaction; a caller's transaction is left for the caller to commit.
          if (sqlConnectionDef == null) 
              {
              sqlTransaction.Commit();
              }
          }
      catch
          {
          // Rolls back only an owned transaction, then rethrows the original exception unchanged.
          if (sqlConnectionDef == null && sqlTransaction != null) 
              {
              sqlTransaction.Rollback();
              }                                        
          throw; 
          }
      finally
          {
          if (sqlConnectionDef == null && sqlTransaction != null)
              {
              sqlTransaction.Dispose();
              }
          // Closes the connection only when this method opened it.
          if (sqlConnectionDef == null && sqlConnection5 != null) 
              {
              sqlConnection5.Close();
              sqlConnection5.Dispose();
              }
          }
      }
    }

}
