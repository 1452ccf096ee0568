// Stand-in for SQL Server Management Objects (SMO: Microsoft.SqlServer.Management.Common and
// .Smo). Only the members 016 TAdmCom/OITDatabase and 006 sysaVo call. It works over the
// System.Data.SqlClient connection the code hands to ServerConnection and sends T-SQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(SqlConnection sqlConnection) { SqlConnectionObject = sqlConnection; }
        public SqlConnection SqlConnectionObject { get; private set; }

        internal object ExecuteScalar(string lstrSql, params object[] larrArgs)
        {
            using (SqlCommand lobjCmd = Command(lstrSql, larrArgs)) return lobjCmd.ExecuteScalar();
        }
        internal void ExecuteNonQuery(string lstrSql, params object[] larrArgs)
        {
            using (SqlCommand lobjCmd = Command(lstrSql, larrArgs)) lobjCmd.ExecuteNonQuery();
        }
        // Arguments are @p0, @p1, ... in the text.
        internal SqlCommand Command(string lstrSql, object[] larrArgs)
        {
            if (SqlConnectionObject.State != ConnectionState.Open) SqlConnectionObject.Open();
            SqlCommand lobjCmd = new SqlCommand(lstrSql, SqlConnectionObject);
            // Zero lets a command run with no time limit; SMO's StatementTimeout defaults to 600
            // seconds.
            lobjCmd.CommandTimeout = 0;
            for (int i = 0; i < larrArgs.Length; i++) lobjCmd.Parameters.AddWithValue("@p" + i, larrArgs[i]);
            return lobjCmd;
        }
        // SMO splits a script at lines holding only GO and runs each batch.
        internal void ExecuteBatches(string lstrScript)
        {
            foreach (string lstrBatch in Regex.Split(lstrScript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (lstrBatch.Trim().Length > 0) ExecuteNonQuery(lstrBatch);
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public enum FileGrowthType { KB = 0, None = 99, Percent = 1 }
    public enum RecoveryModel { Simple = 3, BulkLogged = 2, Full = 1 }

    internal static class SmoText
    {
        internal static string Quote(string lstrName) { return "[" + lstrName.Replace("]", "]]") + "]"; }
        internal static string Literal(string lstrText) { return "N'" + lstrText.Replace("'", "''") + "'"; }
    }

    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Logins = new LoginCollection(this);
            Databases = new DatabaseCollection(this);
            Information = new Information(this);
        }
        public ServerConnection ConnectionContext { get; private set; }
        public LoginCollection Logins { get; private set; }
        public DatabaseCollection Databases { get; private set; }
        public Information Information { get; private set; }
    }

    public class Information
    {
        private Server mobjServer;
        internal Information(Server lobjServer) { mobjServer = lobjServer; }
        // The instance root (the folder that holds DATA), as the server's setup registry keeps it.
        public string RootDirectory
        {
            get
            {
                using (SqlCommand lobjCmd = mobjServer.ConnectionContext.Command("EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\Setup', N'SQLDataRoot'", new object[0]))
                using (SqlDataReader lobjRdr = lobjCmd.ExecuteReader())
                    return lobjRdr.Read() ? lobjRdr.GetValue(lobjRdr.FieldCount - 1).ToString() : null;
            }
        }
    }

    public class Login
    {
        internal Login(Server lobjParent, string lstrName) { Parent = lobjParent; Name = lstrName; }
        public Server Parent { get; private set; }
        public string Name { get; private set; }
    }

    public class LoginCollection
    {
        private Server mobjServer;
        internal LoginCollection(Server lobjServer) { mobjServer = lobjServer; }
        // Null when the server has no login of that name.
        public Login this[string name]
        {
            get
            {
                object lobjName = mobjServer.ConnectionContext.ExecuteScalar("SELECT l.name FROM sys.syslogins l WHERE l.name = @p0", name);
                return (lobjName == null || lobjName == DBNull.Value) ? null : new Login(mobjServer, lobjName.ToString());
            }
        }
    }

    public class DatabaseCollection
    {
        private Server mobjServer;
        internal DatabaseCollection(Server lobjServer) { mobjServer = lobjServer; }
        public bool Contains(string name) { return this[name] != null; }
        public Database this[string name]
        {
            get
            {
                // Each lookup queries the server and returns a new Database that holds only the
                // name, so its FileGroups, LogFiles and recovery model stay empty or default; SMO
                // fills these from the server.
                object lobjName = mobjServer.ConnectionContext.ExecuteScalar("SELECT d.name FROM sys.databases d WHERE d.name = @p0", name);
                if (lobjName == null || lobjName == DBNull.Value) return null;
                Database lobjDb = new Database(mobjServer, lobjName.ToString());
                return lobjDb;
            }
        }
    }

    public class DatabaseOptions
    {
        public RecoveryModel RecoveryModel { get; set; }
    }

    public class Database
    {
        public Database() { FileGroups = new FileGroupCollection(); LogFiles = new LogFileCollection(); DatabaseOptions = new DatabaseOptions(); Users = new UserCollection(this); }
        public Database(Server server, string name) : this() { Parent = server; Name = name; }
        public string Name { get; set; }
        public Server Parent { get; set; }
        public FileGroupCollection FileGroups { get; private set; }
        public LogFileCollection LogFiles { get; private set; }
        public DatabaseOptions DatabaseOptions { get; private set; }
        public UserCollection Users { get; private set; }

        // CREATE DATABASE with the file groups, files and log files added, then the recovery model.
        public void Create()
        {
            StringBuilder lsbSql = new StringBuilder("CREATE DATABASE " + SmoText.Quote(Name));
            string lstrSep = " ON ";
            foreach (FileGroup lobjGroup in FileGroups)
            {
                lsbSql.Append(lstrSep).Append(lobjGroup.Name == "PRIMARY" ? "PRIMARY " : "FILEGROUP " + SmoText.Quote(lobjGroup.Name) + " ");
                List<string> llstFiles = new List<string>();
                foreach (DataFile lobjFile in lobjGroup.Files) llstFiles.Add(lobjFile.Spec());
                lsbSql.Append(string.Join(", ", llstFiles));
                lstrSep = ", ";
            }
            if (LogFiles.Count > 0)
            {
                List<string> llstLogs = new List<string>();
                foreach (LogFile lobjLog in LogFiles) llstLogs.Add(lobjLog.Spec());
                lsbSql.Append(" LOG ON ").Append(string.Join(", ", llstLogs));
            }
            Parent.ConnectionContext.ExecuteNonQuery(lsbSql.ToString());
            string lstrModel = DatabaseOptions.RecoveryModel == RecoveryModel.BulkLogged ? "BULK_LOGGED" : DatabaseOptions.RecoveryModel.ToString().ToUpper();
            if (DatabaseOptions.RecoveryModel != 0)
                Parent.ConnectionContext.ExecuteNonQuery("ALTER DATABASE " + SmoText.Quote(Name) + " SET RECOVERY " + lstrModel);
        }

        // Runs the script in this database's context, batch by batch, then returns to the old one.
        public void ExecuteNonQuery(string sqlCommand)
        {
            SqlConnection lobjConn = Parent.ConnectionContext.SqlConnectionObject;
            if (lobjConn.State != ConnectionState.Open) lobjConn.Open();
            string lstrOld = lobjConn.Database;
            lobjConn.ChangeDatabase(Name);
            try { Parent.ConnectionContext.ExecuteBatches(sqlCommand); }
            finally { if (!string.IsNullOrEmpty(lstrOld)) lobjConn.ChangeDatabase(lstrOld); }
        }
    }

    public class FileGroup
    {
        public FileGroup(Database database, string name) { Parent = database; Name = name; Files = new DataFileCollection(); }
        public Database Parent { get; private set; }
        public string Name { get; set; }
        public DataFileCollection Files { get; private set; }
    }

    public abstract class DatabaseFile
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public double Size { get; set; }
        public FileGrowthType GrowthType { get; set; }
        public double Growth { get; set; }
        internal string Spec()
        {
            string lstrSpec = "(NAME = " + SmoText.Quote(Name) + ", FILENAME = " + SmoText.Literal(FileName);
            if (Size > 0) lstrSpec += ", SIZE = " + Size + "KB";
            if (GrowthType == FileGrowthType.Percent) lstrSpec += ", FILEGROWTH = " + Growth + "%";
            else if (GrowthType == FileGrowthType.KB) lstrSpec += ", FILEGROWTH = " + Growth + "KB";
            else lstrSpec += ", FILEGROWTH = 0";
            return lstrSpec + ")";
        }
    }

    public class DataFile : DatabaseFile
    {
        public DataFile(FileGroup fileGroup, string name, string fileName) { Parent = fileGroup; Name = name; FileName = fileName; GrowthType = FileGrowthType.KB; Growth = 1024; }
        public FileGroup Parent { get; private set; }
    }

    public class LogFile : DatabaseFile
    {
        public LogFile(Database database, string name, string fileName) { Parent = database; Name = name; FileName = fileName; GrowthType = FileGrowthType.Percent; Growth = 10; }
        public Database Parent { get; private set; }
    }

    public class FileGroupCollection : List<FileGroup> { }
    public class DataFileCollection : List<DataFile> { }
    public class LogFileCollection : List<LogFile> { }

    public class User
    {
        internal User(Database lobjParent, string lstrName) { Parent = lobjParent; Name = lstrName; }
        public Database Parent { get; private set; }
        public string Name { get; private set; }
    }

    public class UserCollection
    {
        private Database mobjDb;
        internal UserCollection(Database lobjDb) { mobjDb = lobjDb; }
        // Null when the database has no user of that name.
        public User this[string name]
        {
            get
            {
                SqlConnection lobjConn = mobjDb.Parent.ConnectionContext.SqlConnectionObject;
                if (lobjConn.State != ConnectionState.Open) lobjConn.Open();
                string lstrOld = lobjConn.Database;
                lobjConn.ChangeDatabase(mobjDb.Name);
                try
                {
                    object lobjName = mobjDb.Parent.ConnectionContext.ExecuteScalar("SELECT p.name FROM sys.database_principals p WHERE p.name = @p0 AND p.type IN ('S', 'U', 'G')", name);
                    return (lobjName == null || lobjName == DBNull.Value) ? null : new User(mobjDb, lobjName.ToString());
                }
                finally { if (!string.IsNullOrEmpty(lstrOld)) lobjConn.ChangeDatabase(lstrOld); }
            }
        }
    }
}
