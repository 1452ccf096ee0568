// Stand-in for SQL-DMO (SQL Distributed Management Objects, sqldmo.dll), the COM library that
// 016 imports as Oit.Sqldmo and 006 as SQLDMO: one library under two names. Only the members
// they call. It connects with System.Data.SqlClient and sends T-SQL. DMO collections count
// from 1 and their Item throws when the name is not there.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Oit.Sqldmo
{
    public enum SQLDMO_GROWTH_TYPE { SQLDMOGrowth_MB = 0, SQLDMOGrowth_Percent = 1, SQLDMOGrowth_Invalid = 99 }
    public enum SQLDMO_RECOVERY_TYPE { SQLDMORecovery_Simple = 0, SQLDMORecovery_BulkLogged = 1, SQLDMORecovery_Full = 2, SQLDMORecovery_Unknown = 3 }
    public enum SQLDMO_EXEC_TYPE { SQLDMOExec_Default = 0, SQLDMOExec_NoCommandTerm = 1, SQLDMOExec_ContinueOnError = 2, SQLDMOExec_NoExec = 4, SQLDMOExec_ParseOnly = 8, SQLDMOExec_QI_ON = 16 }

    internal static class DmoText
    {
        internal static string Quote(string lstrName) { return "[" + lstrName.Replace("]", "]]") + "]"; }
        internal static string Literal(string lstrText) { return "N'" + lstrText.Replace("'", "''") + "'"; }
        internal static Exception NotFound(string lstrKind, object lobjIndex)
        {
            return new System.Runtime.InteropServices.COMException("[SQL-DMO]The name '" + lobjIndex + "' was not found in the " + lstrKind + " collection.");
        }
    }

    public class SQLServer2
    {
        internal SqlConnection mobjConnection;
        public SQLServer2() { Databases = new Databases(this); Logins = new Logins(this); Registry = new Registry(this); }
        public bool LoginSecure { get; set; }
        public string Name { get; private set; }
        public Databases Databases { get; private set; }
        public Logins Logins { get; private set; }
        public Registry Registry { get; private set; }

        public void Connect(object ServerName, object Login, object Password)
        {
            SqlConnectionStringBuilder lobjCs = new SqlConnectionStringBuilder();
            lobjCs.DataSource = Convert.ToString(ServerName);
            lobjCs.InitialCatalog = "master";
            if (LoginSecure) lobjCs.IntegratedSecurity = true;
            else { lobjCs.UserID = Convert.ToString(Login); lobjCs.Password = Convert.ToString(Password); }
            mobjConnection = new SqlConnection(lobjCs.ConnectionString);
            mobjConnection.Open();
            Name = lobjCs.DataSource;
        }
        public void DisConnect() { Close(); }
        public void Close()
        {
            if (mobjConnection != null) { mobjConnection.Close(); mobjConnection.Dispose(); mobjConnection = null; }
        }

        internal SqlCommand Command(string lstrSql, params object[] larrArgs)
        {
            if (mobjConnection == null) throw new System.Runtime.InteropServices.COMException("[SQL-DMO]This object is not connected to a server.");
            SqlCommand lobjCmd = new SqlCommand(lstrSql, mobjConnection);
            lobjCmd.CommandTimeout = 0;
            for (int i = 0; i < larrArgs.Length; i++) lobjCmd.Parameters.AddWithValue("@p" + i, larrArgs[i]);
            return lobjCmd;
        }
        internal object Scalar(string lstrSql, params object[] larrArgs) { using (SqlCommand c = Command(lstrSql, larrArgs)) return c.ExecuteScalar(); }
        internal void Exec(string lstrSql, params object[] larrArgs) { using (SqlCommand c = Command(lstrSql, larrArgs)) c.ExecuteNonQuery(); }
        internal List<string> Names(string lstrSql, params object[] larrArgs)
        {
            List<string> llstNames = new List<string>();
            using (SqlCommand c = Command(lstrSql, larrArgs))
            using (SqlDataReader r = c.ExecuteReader()) while (r.Read()) llstNames.Add(r.GetValue(0).ToString());
            return llstNames;
        }
    }
    public class SQLServer2Class : SQLServer2 { }
    public class SQLServerClass : SQLServer2 { }

    public class Registry
    {
        private SQLServer2 mobjServer;
        internal Registry(SQLServer2 lobjServer) { mobjServer = lobjServer; }
        // The data root the server's setup registry keeps (the folder holding DATA).
        public string SQLDataRoot
        {
            get
            {
                using (SqlCommand c = mobjServer.Command("EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\Setup', N'SQLDataRoot'"))
                using (SqlDataReader r = c.ExecuteReader()) return r.Read() ? r.GetValue(r.FieldCount - 1).ToString() : null;
            }
        }
    }

    public class Login : SQLDMO._Login
    {
        internal Login(string lstrName) { Name = lstrName; }
        public string Name { get; private set; }
    }
    public class Logins
    {
        private SQLServer2 mobjServer;
        internal Logins(SQLServer2 lobjServer) { mobjServer = lobjServer; }
        /// <summary>
        /// An integer Index is looked up as a login name in this stub, not as a 1-based position as
        /// SQL-DMO collections take it.
        /// </summary>
        public Login Item(object Index)
        {
            object lobjName = mobjServer.Scalar("SELECT l.name FROM sys.syslogins l WHERE l.name = @p0", Index.ToString());
            if (lobjName == null || lobjName == DBNull.Value) throw DmoText.NotFound("Logins", Index);
            return new Login(lobjName.ToString());
        }
    }

    public class Databases
    {
        private SQLServer2 mobjServer;
        internal Databases(SQLServer2 lobjServer) { mobjServer = lobjServer; }
        private List<string> All() { return mobjServer.Names("SELECT d.name FROM sys.databases d ORDER BY d.name"); }
        public int Count { get { return All().Count; } }
        public Database Item(object Index, object Owner)
        {
            List<string> llstNames = All();
            string lstrName = null;
            if (Index is int) { int i = (int)Index; if (i >= 1 && i <= llstNames.Count) lstrName = llstNames[i - 1]; }
            else lstrName = llstNames.Find(n => string.Equals(n, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase));
            if (lstrName == null) throw DmoText.NotFound("Databases", Index);
            Database lobjDb = new DatabaseClass();
            lobjDb.Name = lstrName;
            lobjDb.mobjServer = mobjServer;
            return lobjDb;
        }
        // Creates the database on the server from its file groups and transaction log.
        public void Add(Database Object)
        {
            List<string> llstData = new List<string>();
            // Only the PRIMARY file group's files are sent. The stub's FileGroups holds no other
            // group, and its Item throws for any other name, so a database with further file
            // groups, which SQL-DMO can create, cannot be built here.
            foreach (DBFile f in Object.FileGroups.Item("PRIMARY").DBFiles.mlstItems) llstData.Add(f.Spec());
            List<string> llstLog = new List<string>();
            foreach (LogFile f in Object.TransactionLog.LogFiles.mlstItems) llstLog.Add(f.Spec());
            string lstrSql = "CREATE DATABASE " + DmoText.Quote(Object.Name);
            if (llstData.Count > 0) lstrSql += " ON PRIMARY " + string.Join(", ", llstData);
            if (llstLog.Count > 0) lstrSql += " LOG ON " + string.Join(", ", llstLog);
            mobjServer.Exec(lstrSql);
            Object.mobjServer = mobjServer;
        }
    }

    public class Database : SQLDMO._Database
    {
        internal SQLServer2 mobjServer;
        public Database()
        {
            FileGroups = new FileGroups();
            TransactionLog = new TransactionLog();
            DBOption = new DBOption(this);
            Users = new Users(this);
            Groups = new Groups(this);
        }
        public string Name { get; set; }
        public FileGroups FileGroups { get; private set; }
        public TransactionLog TransactionLog { get; private set; }
        public DBOption DBOption { get; private set; }
        public Users Users { get; private set; }
        public Groups Groups { get; private set; }

        // Runs the command text in this database's context; GO lines split it into batches.
        public void ExecuteImmediate(string Command, SQLDMO_EXEC_TYPE ExecType, object Length)
        {
            // Of the ExecType flags only ContinueOnError is honoured. NoCommandTerm, NoExec and
            // ParseOnly are ignored, so the text is always split on GO and run, where SQL-DMO
            // would run it as one batch or without executing it.
            string lstrText = (Length is int && (int)Length >= 0 && (int)Length < Command.Length) ? Command.Substring(0, (int)Length) : Command;
            string lstrOld = mobjServer.mobjConnection.Database;
            mobjServer.mobjConnection.ChangeDatabase(Name);
            try
            {
                foreach (string lstrBatch in Regex.Split(lstrText, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (lstrBatch.Trim().Length == 0) continue;
                    try { mobjServer.Exec(lstrBatch); }
                    catch (SqlException) { if ((ExecType & SQLDMO_EXEC_TYPE.SQLDMOExec_ContinueOnError) == 0) throw; }
                }
            }
            finally { mobjServer.mobjConnection.ChangeDatabase(lstrOld); }
        }

        internal List<string> Principals(string lstrTypes, string lstrName)
        {
            string lstrOld = mobjServer.mobjConnection.Database;
            mobjServer.mobjConnection.ChangeDatabase(Name);
            try { return mobjServer.Names("SELECT p.name FROM sys.database_principals p WHERE p.name = @p0 AND p.type IN (" + lstrTypes + ")", lstrName); }
            finally { mobjServer.mobjConnection.ChangeDatabase(lstrOld); }
        }
    }
    public class DatabaseClass : Database { }

    public abstract class DmoFile
    {
        public string Name { get; set; }
        public string PhysicalName { get; set; }
        public int Size { get; set; }
        public SQLDMO_GROWTH_TYPE FileGrowthType { get; set; }
        public int FileGrowth { get; set; }
        internal string Spec()
        {
            string lstrSpec = "(NAME = " + DmoText.Quote(Name) + ", FILENAME = " + DmoText.Literal(PhysicalName);
            if (Size > 0) lstrSpec += ", SIZE = " + Size + "MB";
            if (FileGrowth > 0) lstrSpec += ", FILEGROWTH = " + FileGrowth + (FileGrowthType == SQLDMO_GROWTH_TYPE.SQLDMOGrowth_Percent ? "%" : "MB");
            return lstrSpec + ")";
        }
    }
    /// <summary>
    /// PrimaryFile is never read in this stub. The primary data file is simply the first one added,
    /// because CREATE DATABASE makes the first file after ON PRIMARY the primary file.
    /// </summary>
    public class DBFile : DmoFile { public bool PrimaryFile { get; set; } }
    public class DBFileClass : DBFile { }
    public class LogFile : DmoFile { }
    public class LogFileClass : LogFile { }

    public class DmoList<T>
    {
        internal List<T> mlstItems = new List<T>();
        public int Count { get { return mlstItems.Count; } }
        public void Add(T Object) { mlstItems.Add(Object); }
    }
    public class DBFiles : DmoList<DBFile> { }
    public class LogFiles : DmoList<LogFile> { }
    public class FileGroup { public string Name { get; set; } public DBFiles DBFiles { get; private set; } = new DBFiles(); }
    public class FileGroups
    {
        private FileGroup mobjPrimary = new FileGroup { Name = "PRIMARY" };
        public FileGroup Item(object Index)
        {
            if (Convert.ToString(Index).ToUpper() == "PRIMARY" || (Index is int && (int)Index == 1)) return mobjPrimary;
            throw DmoText.NotFound("FileGroups", Index);
        }
    }
    public class TransactionLog { public LogFiles LogFiles { get; private set; } = new LogFiles(); }

    // Database options; setting RecoveryModel changes the database's recovery model.
    public class DBOption
    {
        internal Database mobjDb;
        internal DBOption(Database lobjDb)
        {
            mobjDb = lobjDb;
            Properties = new Properties(this, new string[] { "AutoClose", "AutoShrink", "ReadOnly", "RecoveryModel", "SingleUser", "TornPageDetection" });
        }
        public Properties Properties { get; private set; }
    }
    public class Properties
    {
        private List<Property> mlstItems = new List<Property>();
        internal Properties(DBOption lobjOwner, string[] larrNames) { foreach (string n in larrNames) mlstItems.Add(new Property(lobjOwner, n)); }
        public int Count { get { return mlstItems.Count; } }
        public Property Item(object Index)
        {
            Property lobjProp = (Index is int) ? ((int)Index >= 1 && (int)Index <= Count ? mlstItems[(int)Index - 1] : null) : mlstItems.Find(p => p.Name == Convert.ToString(Index));
            if (lobjProp == null) throw DmoText.NotFound("Properties", Index);
            return lobjProp;
        }
    }
    public class Property
    {
        private DBOption mobjOwner;
        private object mobjValue;
        internal Property(DBOption lobjOwner, string lstrName) { mobjOwner = lobjOwner; Name = lstrName; }
        public string Name { get; private set; }
        public object Value
        {
            // Value starts as null and returns only what was last set, unlike SQL-DMO, which
            // reports the database's current setting for that option.
            get { return mobjValue; }
            set
            {
                // Only RecoveryModel reaches the server. Setting any of the other five options
                // just stores the value, where SQL-DMO changes that option on the database.
                if (Name == "RecoveryModel")
                {
                    string[] larrModel = { "SIMPLE", "BULK_LOGGED", "FULL" };
                    mobjOwner.mobjDb.mobjServer.Exec("ALTER DATABASE " + DmoText.Quote(mobjOwner.mobjDb.Name) + " SET RECOVERY " + larrModel[Convert.ToInt32(value)]);
                }
                mobjValue = value;
            }
        }
    }

    public class User : SQLDMO._User { internal User(string n) { Name = n; } public string Name { get; private set; } }
    public class Users
    {
        private Database mobjDb;
        internal Users(Database lobjDb) { mobjDb = lobjDb; }
        public User Item(object Index)
        {
            List<string> l = mobjDb.Principals("'S', 'U', 'G'", Convert.ToString(Index));
            if (l.Count == 0) throw DmoText.NotFound("Users", Index);
            return new User(l[0]);
        }
    }
    public class Group : SQLDMO.Group { internal Group(string n) { Name = n; } public string Name { get; private set; } }
    public class Groups
    {
        private Database mobjDb;
        internal Groups(Database lobjDb) { mobjDb = lobjDb; }
        public Group Item(object Index)
        {
            List<string> l = mobjDb.Principals("'R'", Convert.ToString(Index));
            if (l.Count == 0) throw DmoText.NotFound("Groups", Index);
            return new Group(l[0]);
        }
    }
}

// The same library under the name 006 imports it by.
namespace SQLDMO
{
    public class SQLServer : Oit.Sqldmo.SQLServer2 { }
    public class SQLServerClass : SQLServer { }
    public interface _Database { string Name { get; } Oit.Sqldmo.Users Users { get; } Oit.Sqldmo.Groups Groups { get; } }
    public interface _Login { string Name { get; } }
    public interface _User { string Name { get; } }
    public interface Group { string Name { get; } }
}
