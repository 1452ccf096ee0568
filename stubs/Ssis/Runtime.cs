// Stand-in for the SSIS runtime (Microsoft.SqlServer.Dts.Runtime, ManagedDTS) of SQL Server 2005
// and 2008: only the members 019_SSIS10 and 020_SSIS9 call. A Package keeps what the code builds;
// Application saves it as XML into the package store in msdb (sysdtspackages90 on a server before
// version 10, sysssispackages from 10 on) and removes it from there, over System.Data.SqlClient.
// Packages are not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Microsoft.SqlServer.Dts.Runtime
{
    public enum DTSExecResult { Success = 0, Failure = 1, Completion = 2, Canceled = 3 }
    public enum DTSPackageType { Default = 0, Wizard = 1, Designer = 2, Replication = 3, Designer90 = 5, DTSDesigner = 6, SQLDBMaint = 10, DTSWizard = 11, DTSDesigner90 = 12, DTSDesigner100 = 13 }
    public enum DTSProtectionLevel { DontSaveSensitive = 0, EncryptSensitiveWithUserKey = 1, EncryptSensitiveWithPassword = 2, EncryptAllWithPassword = 3, EncryptAllWithUserKey = 4, ServerStorage = 5 }

    public interface IDTSEvents { }

    public abstract class Executable
    {
        public string ID { get; internal set; } = Guid.NewGuid().ToString("B").ToUpper();
    }

    // A task in the package; InnerObject is the task itself.
    public class TaskHost : Executable
    {
        public string CreationName { get; internal set; }
        public string Name { get; set; }
        public object InnerObject { get; internal set; }
    }

    public class Executables : IEnumerable
    {
        internal List<Executable> mlstItems = new List<Executable>();
        internal Package mobjPackage;
        public int Count { get { return mlstItems.Count; } }
        public Executable this[int index] { get { return mlstItems[index]; } }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        public Executable Add(string moniker)
        {
            TaskHost lobjHost = new TaskHost { CreationName = moniker };
            // Only these three monikers give a task here, and any other throws ArgumentException;
            // the real collection creates any task installed on the machine from its moniker.
            if (moniker == "STOCK:SQLTask") lobjHost.InnerObject = new Tasks.ExecuteSQLTask.ExecuteSQLTask();
            else if (moniker == "STOCK:ActiveXScriptTask") lobjHost.InnerObject = new Tasks.ActiveXScriptTask.ActiveXScriptTask();
            else if (moniker == "SSIS.Pipeline.2" || moniker == "DTS.Pipeline.1") lobjHost.InnerObject = new MainPipe(moniker);
            else throw new ArgumentException("The task with the moniker \"" + moniker + "\" is not installed.");
            lobjHost.Name = lobjHost.InnerObject.GetType().Name + " " + (mlstItems.Count + 1);
            mlstItems.Add(lobjHost);
            return lobjHost;
        }
    }

    public class DtsProperty
    {
        internal string mstrName;
        internal DtsProperty(string lstrName) { mstrName = lstrName; }
        public string Name { get { return mstrName; } }
        /// <summary>
        /// Values go into and come out of the connection manager's own dictionary, not the property
        /// of that name, so setting "ConnectionString" this way leaves ConnectionString unchanged,
        /// and an object that is not a ConnectionManager throws InvalidCastException; the real
        /// DtsProperty reads and writes the object's actual property.
        /// </summary>
        public object GetValue(object o) { object v; ((ConnectionManager)o).mdicProperties.TryGetValue(mstrName, out v); return v; }
        public void SetValue(object o, object value) { ((ConnectionManager)o).mdicProperties[mstrName] = value; }
    }
    public class DtsProperties
    {
        public DtsProperty this[string name] { get { return new DtsProperty(name); } }
    }

    public class ConnectionManager : IDTSConnectionManager90
    {
        internal Dictionary<string, object> mdicProperties = new Dictionary<string, object>();
        internal ConnectionManager(string lstrMoniker)
        {
            CreationName = lstrMoniker;
            if (lstrMoniker == "FLATFILE") InnerObject = new FlatFileConnection();
        }
        public string ID { get; internal set; } = Guid.NewGuid().ToString("B").ToUpper();
        public string CreationName { get; private set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ConnectionString { get; set; }
        public object InnerObject { get; private set; }
        public DtsProperties Properties { get { return new DtsProperties(); } }
        // The settings made through Properties[name].SetValue.
        public string Settings
        {
            get
            {
                StringBuilder lsb = new StringBuilder();
                foreach (KeyValuePair<string, object> p in mdicProperties) lsb.Append(p.Key).Append('=').Append(p.Value).Append(';');
                return lsb.ToString();
            }
        }
    }

    public class Connections : IEnumerable
    {
        internal List<ConnectionManager> mlstItems = new List<ConnectionManager>();
        public int Count { get { return mlstItems.Count; } }
        public ConnectionManager this[object index]
        {
            // A name or ID that matches nothing gives null here, where the real collection throws.
            get { return index is int ? mlstItems[(int)index] : mlstItems.Find(c => c.Name == (string)index || c.ID == (string)index); }
        }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        public ConnectionManager Add(string connectionType)
        {
            // Only these three types are accepted; the real collection also takes the other
            // installed connection types, such as FILE or SMTP.
            if (connectionType != "OLEDB" && connectionType != "FLATFILE" && connectionType != "EXCEL")
                throw new ArgumentException("The connection type \"" + connectionType + "\" is not recognized as a valid connection manager type.");
            ConnectionManager lobjCm = new ConnectionManager(connectionType);
            lobjCm.Name = connectionType + " Connection Manager " + (mlstItems.Count + 1);
            mlstItems.Add(lobjCm);
            return lobjCm;
        }
    }

    public class Variable
    {
        public string Name { get; internal set; }
        public string Namespace { get; internal set; }
        public bool ReadOnly { get; internal set; }
        public object Value { get; set; }
        public string QualifiedName { get { return Namespace + "::" + Name; } }
    }
    public class Variables : IEnumerable
    {
        internal List<Variable> mlstItems = new List<Variable>();
        public int Count { get { return mlstItems.Count; } }
        /// <summary>
        /// As with Connections, a name that matches nothing gives null here rather than an
        /// exception.
        /// </summary>
        public Variable this[object index] { get { return index is int ? mlstItems[(int)index] : mlstItems.Find(v => v.Name == (string)index || v.QualifiedName == (string)index); } }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        public Variable Add(string name, bool readOnly, string nameSpace, object val)
        {
            if (mlstItems.Exists(v => v.Name == name && v.Namespace == nameSpace))
                throw new ArgumentException("The variable \"" + nameSpace + "::" + name + "\" already exists.");
            Variable lobjVar = new Variable { Name = name, ReadOnly = readOnly, Namespace = nameSpace, Value = val };
            mlstItems.Add(lobjVar);
            return lobjVar;
        }
    }

    public class PrecedenceConstraint
    {
        internal Executable mobjFrom, mobjTo;
        public string ID { get; internal set; } = Guid.NewGuid().ToString("B").ToUpper();
        public string PrecedenceExecutableID { get { return mobjFrom.ID; } }
        public string ConstrainedExecutableID { get { return mobjTo.ID; } }
        public DTSExecResult Value { get; set; }
    }
    public class PrecedenceConstraints : IEnumerable
    {
        internal List<PrecedenceConstraint> mlstItems = new List<PrecedenceConstraint>();
        internal Package mobjPackage;
        public int Count { get { return mlstItems.Count; } }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        public PrecedenceConstraint Add(Executable fromExecutable, Executable toExecutable)
        {
            if (fromExecutable == null || toExecutable == null || !mobjPackage.Executables.mlstItems.Contains(fromExecutable) || !mobjPackage.Executables.mlstItems.Contains(toExecutable))
                throw new ArgumentException("A precedence constraint joins two executables of this package.");
            PrecedenceConstraint lobjPc = new PrecedenceConstraint { mobjFrom = fromExecutable, mobjTo = toExecutable };
            mlstItems.Add(lobjPc);
            return lobjPc;
        }
    }

    public class Package : Executable
    {
        public Package()
        {
            Executables = new Executables { mobjPackage = this };
            Connections = new Connections();
            Variables = new Variables();
            PrecedenceConstraints = new PrecedenceConstraints { mobjPackage = this };
            CreationDate = DateTime.Now;
        }
        public string Name { get; set; } = "Package";
        public string Description { get; set; }
        public bool DelayValidation { get; set; }
        public DateTime CreationDate { get; set; }
        public DTSPackageType PackageType { get; set; }
        public DTSProtectionLevel ProtectionLevel { get; set; } = DTSProtectionLevel.EncryptSensitiveWithUserKey;
        public Executables Executables { get; private set; }
        public Connections Connections { get; private set; }
        public Variables Variables { get; private set; }
        public PrecedenceConstraints PrecedenceConstraints { get; private set; }
    }

    public static class DtsConvert
    {
        public static IDTSConnectionManager90 ToConnectionManager90(ConnectionManager connMgr) { return connMgr; }
    }

    // The server's package store in msdb.
    public class Application
    {
        private const string mstrRootFolder = "00000000-0000-0000-0000-000000000000";

        private static SqlConnection OpenMsdb(string lstrServer, string lstrUser, string lstrPwd)
        {
            SqlConnectionStringBuilder lobjCs = new SqlConnectionStringBuilder { DataSource = lstrServer, InitialCatalog = "msdb" };
            if (string.IsNullOrEmpty(lstrUser)) lobjCs.IntegratedSecurity = true;
            else { lobjCs.UserID = lstrUser; lobjCs.Password = lstrPwd ?? ""; }
            SqlConnection lobjConn = new SqlConnection(lobjCs.ConnectionString);
            lobjConn.Open();
            return lobjConn;
        }

        // SQL Server 2005 keeps packages in sysdtspackages90, 2008 and later in sysssispackages.
        private static string StoreTable(SqlConnection lobjConn, out int lintMajor)
        {
            using (SqlCommand lobjCmd = new SqlCommand("SELECT CONVERT(nvarchar(128), SERVERPROPERTY('ProductVersion'))", lobjConn))
                lintMajor = Convert.ToInt32(Convert.ToString(lobjCmd.ExecuteScalar()).Split('.')[0]);
            return lintMajor < 10 ? "msdb.dbo.sysdtspackages90" : "msdb.dbo.sysssispackages";
        }

        // A path is the package name in the store's root folder ("\name" or "name").
        private static string PackageName(string lstrPath)
        {
            string lstrName = (lstrPath ?? "").TrimStart('\\', '/');
            // A path into a subfolder is refused here; the real store also keeps packages in
            // folders below the root.
            if (lstrName.Length == 0 || lstrName.IndexOfAny(new char[] { '\\', '/' }) >= 0)
                throw new ArgumentException("The package path \"" + lstrPath + "\" does not name a package in the root folder of the package store.");
            return lstrName;
        }

        public void SaveToSqlServer(Package package, IDTSEvents events, string serverName, string serverUserName, string serverPassword)
        {
            SaveToSqlServerAs(package, events, package.Name, serverName, serverUserName, serverPassword);
        }

        /// <summary>
        /// The events argument is ignored here; the real method reports progress and errors through
        /// it.
        /// </summary>
        public void SaveToSqlServerAs(Package package, IDTSEvents events, string packagePath, string serverName, string serverUserName, string serverPassword)
        {
            string lstrName = PackageName(packagePath);
            byte[] larrXml = Encoding.UTF8.GetBytes(PackageXml.Write(package));
            using (SqlConnection lobjConn = OpenMsdb(serverName, serverUserName, serverPassword))
            {
                int lintMajor;
                string lstrTable = StoreTable(lobjConn, out lintMajor);
                using (SqlTransaction lobjTx = lobjConn.BeginTransaction())
                {
                    using (SqlCommand lobjDel = new SqlCommand("DELETE FROM " + lstrTable + " WHERE name = @name AND folderid = @folderid", lobjConn, lobjTx))
                    {
                        lobjDel.Parameters.AddWithValue("@name", lstrName);
                        lobjDel.Parameters.AddWithValue("@folderid", new Guid(mstrRootFolder));
                        lobjDel.ExecuteNonQuery();
                    }
                    // The real method saves through msdb's stored procedures (sp_dts_putpackage
                    // before version 10, sp_ssis_putpackage from 10 on), which take the owner from
                    // the login's SID and the version numbers from the package; here the row is
                    // written directly, with fixed version numbers, isencrypted 0 whatever
                    // ProtectionLevel is, and the owner as the Unicode bytes of a user name.
                    using (SqlCommand lobjIns = new SqlCommand("INSERT INTO " + lstrTable + " (name, id, description, createdate, folderid, ownersid, packagedata, packageformat, packagetype, vermajor, verminor, verbuild, vercomments, verid, isencrypted) " +
                        "VALUES (@name, @id, @description, @createdate, @folderid, @ownersid, @packagedata, @packageformat, @packagetype, 1, 0, 1, NULL, @verid, 0)", lobjConn, lobjTx))
                    {
                        lobjIns.Parameters.AddWithValue("@name", lstrName);
                        lobjIns.Parameters.AddWithValue("@id", new Guid(package.ID));
                        lobjIns.Parameters.AddWithValue("@description", (object)package.Description ?? DBNull.Value);
                        lobjIns.Parameters.AddWithValue("@createdate", package.CreationDate);
                        lobjIns.Parameters.AddWithValue("@folderid", new Guid(mstrRootFolder));
                        lobjIns.Parameters.AddWithValue("@ownersid", Encoding.Unicode.GetBytes(string.IsNullOrEmpty(serverUserName) ? Environment.UserName : serverUserName));
                        lobjIns.Parameters.AddWithValue("@packagedata", larrXml);
                        lobjIns.Parameters.AddWithValue("@packageformat", lintMajor < 10 ? 2 : 3);
                        lobjIns.Parameters.AddWithValue("@packagetype", (int)package.PackageType);
                        lobjIns.Parameters.AddWithValue("@verid", Guid.NewGuid());
                        lobjIns.ExecuteNonQuery();
                    }
                    lobjTx.Commit();
                }
            }
        }

        public void RemoveFromSqlServer(string packagePath, string serverName, string serverUserName, string serverPassword)
        {
            string lstrName = PackageName(packagePath);
            using (SqlConnection lobjConn = OpenMsdb(serverName, serverUserName, serverPassword))
            {
                int lintMajor;
                using (SqlCommand lobjDel = new SqlCommand("DELETE FROM " + StoreTable(lobjConn, out lintMajor) + " WHERE name = @name AND folderid = @folderid", lobjConn))
                {
                    lobjDel.Parameters.AddWithValue("@name", lstrName);
                    lobjDel.Parameters.AddWithValue("@folderid", new Guid(mstrRootFolder));
                    if (lobjDel.ExecuteNonQuery() == 0)
                        throw new InvalidOperationException("The package \"" + packagePath + "\" was not found in the package store of " + serverName + ".");
                }
            }
        }
    }
}
