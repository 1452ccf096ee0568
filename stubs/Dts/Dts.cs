// Stand-in for the SQL Server 2000 DTS object model (Data Transformation Services, dtspkg.dll),
// imported by 016 OITDts as Oit.Dts. Only the members OITDts calls. A package keeps what the code
// builds (properties, connections, steps, tasks, global variables) and is saved as XML into the
// server's msdb.dbo.sysdtspackages, loaded back from it and removed from it, over SqlClient.
// Package execution (data pump with VBScript transformations) is not part of the stand-in.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Oit.Dts
{
    /// <summary>
    /// Models a DTS package as DtsObject instances whose scalar members all live in a
    /// case-insensitive Properties bag, with 1-based named collections of connections, steps, tasks
    /// and global variables. SaveToSQLServer reflects over the object tree's fields (bags, lists
    /// and a task's custom task), turns them into XML and inserts that as a new row in
    /// msdb.dbo.sysdtspackages. LoadFromSQLServer reads the newest matching row back into the same
    /// fields. RemoveFromSQLServer deletes the rows matching the version id, else the package id,
    /// else the name.
    /// </summary>
    public enum DTSPackagePriorityClass { DTSPriorityClass_Low = 1, DTSPriorityClass_Normal = 2, DTSPriorityClass_High = 3 }
    public enum DTSLineageOptions { DTSLineage_None = 0, DTSLineage_AddLineageVariables = 1, DTSLineage_WriteToReposIfAvailable = 2, DTSLineage_WriteToReposRequired = 3 }
    public enum DTSIsolationLevel { DTSIsoLevel_Chaos = 16, DTSIsoLevel_ReadUncommitted = 256, DTSIsoLevel_ReadCommitted = 4096, DTSIsoLevel_RepeatableRead = 65536, DTSIsoLevel_Serializable = 1048576 }
    public enum DTSRepositoryMetadataOptions { DTSReposMetadata_Default = 0, DTSReposMetadata_UseScannedCatalogIfPresent = 1, DTSReposMetadata_RequireScannedCatalog = 2 }
    public enum DTSSQLServerStorageFlags { DTSSQLStgFlag_Default = 0, DTSSQLStgFlag_UseTrustedConnection = 256 }
    public enum DTSStepExecStatus { DTSStepExecStat_Waiting = 1, DTSStepExecStat_InProgress = 2, DTSStepExecStat_Completed = 4, DTSStepExecStat_Inactive = 8 }
    public enum DTSStepRelativePriority { DTSStepRelativePriority_Lowest = 1, DTSStepRelativePriority_BelowNormal = 2, DTSStepRelativePriority_Normal = 3, DTSStepRelativePriority_AboveNormal = 4, DTSStepRelativePriority_Highest = 5 }
    public enum DTSStepPrecedenceBasis { DTSStepPrecedenceBasis_ExecStatus = 0, DTSStepPrecedenceBasis_ExecResult = 1, DTSStepPrecedenceBasis_ReturnValue = 2 }

    public class Property
    {
        public string Name { get; internal set; }
        public object Value { get; set; }
    }

    // Named values; an object's own properties are kept here, so Properties.Item("X") and the
    // property X are one value.
    public class Properties
    {
        internal List<Property> mlstItems = new List<Property>();
        public int Count { get { return mlstItems.Count; } }
        public Property Item(object Index)
        {
            if (Index is int) return mlstItems[(int)Index - 1];
            string lstrName = Convert.ToString(Index);
            Property lobjProp = mlstItems.Find(p => string.Equals(p.Name, lstrName, StringComparison.OrdinalIgnoreCase));
            // Asking for an unknown name adds an empty property here instead of failing as DTS
            // does.
            if (lobjProp == null) { lobjProp = new Property { Name = lstrName }; mlstItems.Add(lobjProp); }
            return lobjProp;
        }
        internal object Get(string lstrName)
        {
            Property lobjProp = mlstItems.Find(p => string.Equals(p.Name, lstrName, StringComparison.OrdinalIgnoreCase));
            return lobjProp == null ? null : lobjProp.Value;
        }
    }

    public class DtsObject
    {
        internal Properties mobjProperties = new Properties();
        public Properties Properties { get { return mobjProperties; } }
        protected T G<T>(string lstrName) { object v = mobjProperties.Get(lstrName); return v == null ? default(T) : (T)v; }
        protected void S(string lstrName, object lobjValue) { mobjProperties.Item(lstrName).Value = lobjValue; }
        public virtual string Name { get { return G<string>("Name"); } set { S("Name", value); } }
        public string Description { get { return G<string>("Description"); } set { S("Description", value); } }
    }

    // A keyed collection, counted from 1 like the COM one.
    public class DtsList<T> : IDtsList where T : DtsObject
    {
        internal List<T> mlstItems = new List<T>();
        public int Count { get { return mlstItems.Count; } }
        public T Item(object Index)
        {
            if (Index is int)
            {
                if ((int)Index < 1 || (int)Index > mlstItems.Count) throw new ArgumentOutOfRangeException("Index", Index, "Item not found in the collection.");
                return mlstItems[(int)Index - 1];
            }
            T lobjItem = mlstItems.Find(o => string.Equals(o.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase));
            if (lobjItem == null) throw new ArgumentException("Item '" + Index + "' not found in the collection.");
            return lobjItem;
        }
        public void Add(T Object)
        {
            int i = mlstItems.FindIndex(o => o.Name != null && string.Equals(o.Name, Object.Name, StringComparison.OrdinalIgnoreCase));
            if (i >= 0) mlstItems[i] = Object; else mlstItems.Add(Object);
        }
        public void Insert(object Index, T Object) { mlstItems.RemoveAll(o => o.Name != null && string.Equals(o.Name, Object.Name, StringComparison.OrdinalIgnoreCase)); mlstItems.Insert(Math.Min(Convert.ToInt32(Index) - 1, mlstItems.Count), Object); }
        IList<DtsObject> IDtsList.Items() { return mlstItems.ConvertAll(o => (DtsObject)o); }
        void IDtsList.Load(DtsObject o) { mlstItems.Add((T)o); }
    }
    internal interface IDtsList { IList<DtsObject> Items(); void Load(DtsObject o); }

    public class GlobalVariable : DtsObject
    {
        public object Value { get { return G<object>("Value"); } set { S("Value", value); } }
        public void let_Value(object pRetVal) { Value = pRetVal; }
    }
    public class GlobalVariables : DtsList<GlobalVariable> { public GlobalVariable New(string Name) { return new GlobalVariable { Name = Name }; } }

    public class Connection : DtsObject
    {
        internal Properties mobjConnectionProperties = new Properties();
        public Properties ConnectionProperties { get { return mobjConnectionProperties; } }
        public string ProviderID { get { return G<string>("ProviderID"); } set { S("ProviderID", value); } }
        public int ID { get { return G<int>("ID"); } set { S("ID", value); } }
        public bool Reusable { get { return G<bool>("Reusable"); } set { S("Reusable", value); } }
        public bool ConnectImmediate { get { return G<bool>("ConnectImmediate"); } set { S("ConnectImmediate", value); } }
        public string DataSource { get { return G<string>("DataSource"); } set { S("DataSource", value); } }
        public string Catalog { get { return G<string>("Catalog"); } set { S("Catalog", value); } }
        public string UserID { get { return G<string>("UserID"); } set { S("UserID", value); } }
        public string Password { get { return G<string>("Password"); } set { S("Password", value); } }
        public int ConnectionTimeout { get { return G<int>("ConnectionTimeout"); } set { S("ConnectionTimeout", value); } }
        public bool UseTrustedConnection { get { return G<bool>("UseTrustedConnection"); } set { S("UseTrustedConnection", value); } }
        public bool UseDSL { get { return G<bool>("UseDSL"); } set { S("UseDSL", value); } }
    }
    public class Connection2 : Connection { }
    public class Connections : DtsList<Connection>
    {
        public Connection New(string ProviderID) { return new Connection2 { ProviderID = ProviderID }; }
        public new void Add(Connection Object) { mlstItems.RemoveAll(o => o.ID == Object.ID); mlstItems.Add(Object); }
    }

    public class PrecedenceConstraint : DtsObject
    {
        public string StepName { get { return G<string>("StepName"); } set { S("StepName", value); } }
        public DTSStepPrecedenceBasis PrecedenceBasis { get { return G<DTSStepPrecedenceBasis>("PrecedenceBasis"); } set { S("PrecedenceBasis", value); } }
        public object Value { get { return G<object>("Value"); } set { S("Value", value); } }
    }
    public class PrecedenceConstraints : DtsList<PrecedenceConstraint>
    {
        public PrecedenceConstraint New(string StepName) { return new PrecedenceConstraint { StepName = StepName, Name = StepName }; }
    }

    public class Step : DtsObject
    {
        internal PrecedenceConstraints mobjPrecedenceConstraints = new PrecedenceConstraints();
        public PrecedenceConstraints PrecedenceConstraints { get { return mobjPrecedenceConstraints; } }
        public DTSStepExecStatus ExecutionStatus { get { return G<DTSStepExecStatus>("ExecutionStatus"); } set { S("ExecutionStatus", value); } }
        public string TaskName { get { return G<string>("TaskName"); } set { S("TaskName", value); } }
        public bool CommitSuccess { get { return G<bool>("CommitSuccess"); } set { S("CommitSuccess", value); } }
        public bool RollbackFailure { get { return G<bool>("RollbackFailure"); } set { S("RollbackFailure", value); } }
        public string ScriptLanguage { get { return G<string>("ScriptLanguage"); } set { S("ScriptLanguage", value); } }
        public bool AddGlobalVariables { get { return G<bool>("AddGlobalVariables"); } set { S("AddGlobalVariables", value); } }
        public DTSStepRelativePriority RelativePriority { get { return G<DTSStepRelativePriority>("RelativePriority"); } set { S("RelativePriority", value); } }
        public bool CloseConnection { get { return G<bool>("CloseConnection"); } set { S("CloseConnection", value); } }
        public bool ExecuteInMainThread { get { return G<bool>("ExecuteInMainThread"); } set { S("ExecuteInMainThread", value); } }
        public bool IsPackageDSORowset { get { return G<bool>("IsPackageDSORowset"); } set { S("IsPackageDSORowset", value); } }
        public bool JoinTransactionIfPresent { get { return G<bool>("JoinTransactionIfPresent"); } set { S("JoinTransactionIfPresent", value); } }
        public bool DisableStep { get { return G<bool>("DisableStep"); } set { S("DisableStep", value); } }
    }
    public class Steps : DtsList<Step> { public Step New() { return new Step(); } }

    public class CustomTask : DtsObject { }

    public class Transformation : DtsObject
    {
        internal Properties mobjTransformServerProperties = new Properties();
        public Properties TransformServerProperties { get { return mobjTransformServerProperties; } }
        public string TransformServerID { get { return G<string>("TransformServerID"); } set { S("TransformServerID", value); } }
        public int TransformFlags { get { return G<int>("TransformFlags"); } set { S("TransformFlags", value); } }
        public int ForceSourceBlobsBuffered { get { return G<int>("ForceSourceBlobsBuffered"); } set { S("ForceSourceBlobsBuffered", value); } }
        public bool ForceBlobsInMemory { get { return G<bool>("ForceBlobsInMemory"); } set { S("ForceBlobsInMemory", value); } }
        public int InMemoryBlobSize { get { return G<int>("InMemoryBlobSize"); } set { S("InMemoryBlobSize", value); } }
    }
    public class Transformation2 : Transformation
    {
        public int TransformPhases { get { return G<int>("TransformPhases"); } set { S("TransformPhases", value); } }
    }
    public class Transformations : DtsList<Transformation>
    {
        public Transformation New(string TransformServerID) { return new Transformation2 { TransformServerID = TransformServerID }; }
    }

    public class DataPumpTask : CustomTask
    {
        internal Transformations mobjTransformations = new Transformations();
        public Transformations Transformations { get { return mobjTransformations; } }
        public int SourceConnectionID { get { return G<int>("SourceConnectionID"); } set { S("SourceConnectionID", value); } }
        public string SourceObjectName { get { return G<string>("SourceObjectName"); } set { S("SourceObjectName", value); } }
        public string SourceSQLStatement { get { return G<string>("SourceSQLStatement"); } set { S("SourceSQLStatement", value); } }
        public int DestinationConnectionID { get { return G<int>("DestinationConnectionID"); } set { S("DestinationConnectionID", value); } }
        public string DestinationObjectName { get { return G<string>("DestinationObjectName"); } set { S("DestinationObjectName", value); } }
        public int ProgressRowCount { get { return G<int>("ProgressRowCount"); } set { S("ProgressRowCount", value); } }
        public int MaximumErrorCount { get { return G<int>("MaximumErrorCount"); } set { S("MaximumErrorCount", value); } }
        public int FetchBufferSize { get { return G<int>("FetchBufferSize"); } set { S("FetchBufferSize", value); } }
        public bool UseFastLoad { get { return G<bool>("UseFastLoad"); } set { S("UseFastLoad", value); } }
        public int InsertCommitSize { get { return G<int>("InsertCommitSize"); } set { S("InsertCommitSize", value); } }
        public string ExceptionFileColumnDelimiter { get { return G<string>("ExceptionFileColumnDelimiter"); } set { S("ExceptionFileColumnDelimiter", value); } }
        public string ExceptionFileRowDelimiter { get { return G<string>("ExceptionFileRowDelimiter"); } set { S("ExceptionFileRowDelimiter", value); } }
        public bool AllowIdentityInserts { get { return G<bool>("AllowIdentityInserts"); } set { S("AllowIdentityInserts", value); } }
        public object FirstRow { get { return G<object>("FirstRow"); } set { S("FirstRow", value); } }
        public object LastRow { get { return G<object>("LastRow"); } set { S("LastRow", value); } }
        public int DataPumpOptions { get { return G<int>("DataPumpOptions"); } set { S("DataPumpOptions", value); } }
    }
    public class DataPumpTask2 : DataPumpTask { }

    public class ExecuteSQLTask : CustomTask
    {
        public string SQLStatement { get { return G<string>("SQLStatement"); } set { S("SQLStatement", value); } }
        public int ConnectionID { get { return G<int>("ConnectionID"); } set { S("ConnectionID", value); } }
        public int CommandTimeout { get { return G<int>("CommandTimeout"); } set { S("CommandTimeout", value); } }
        public string InputGlobalVariableNames { get { return G<string>("InputGlobalVariableNames"); } set { S("InputGlobalVariableNames", value); } }
        public bool OutputAsRecordset { get { return G<bool>("OutputAsRecordset"); } set { S("OutputAsRecordset", value); } }
    }
    public class ExecuteSQLTask2 : ExecuteSQLTask { }

    public class ActiveScriptTask : CustomTask
    {
        public string ActiveXScript { get { return G<string>("ActiveXScript"); } set { S("ActiveXScript", value); } }
        public string FunctionName { get { return G<string>("FunctionName"); } set { S("FunctionName", value); } }
        public string ScriptLanguage { get { return G<string>("ScriptLanguage"); } set { S("ScriptLanguage", value); } }
        public bool AddGlobalVariables { get { return G<bool>("AddGlobalVariables"); } set { S("AddGlobalVariables", value); } }
    }

    public class Task : DtsObject
    {
        internal CustomTask mobjCustomTask;
        public CustomTask CustomTask { get { return mobjCustomTask; } }
        public string CustomTaskID { get { return G<string>("CustomTaskID"); } set { S("CustomTaskID", value); } }
        // The task's name is its custom task's name.
        public override string Name { get { return mobjCustomTask != null ? mobjCustomTask.Name : base.Name; } set { if (mobjCustomTask != null) mobjCustomTask.Name = value; base.Name = value; } }
    }
    public class Tasks : DtsList<Task>
    {
        public Task New(string TaskType)
        {
            Task lobjTask = new Task { CustomTaskID = TaskType };
            // Only these three task types are accepted; DTS creates any registered custom task
            // from its class name.
            if (TaskType == "DTSDataPumpTask") lobjTask.mobjCustomTask = new DataPumpTask2();
            else if (TaskType == "DTSExecuteSQLTask") lobjTask.mobjCustomTask = new ExecuteSQLTask2();
            else if (TaskType == "DTSActiveScriptTask") lobjTask.mobjCustomTask = new ActiveScriptTask();
            else throw new ArgumentException("Unknown task type '" + TaskType + "'.");
            return lobjTask;
        }
        public new void Add(Task Object) { mlstItems.Add(Object); }
    }

    public class Package : DtsObject
    {
        internal Connections mobjConnections = new Connections();
        internal Steps mobjSteps = new Steps();
        internal Tasks mobjTasks = new Tasks();
        internal GlobalVariables mobjGlobalVariables = new GlobalVariables();

        public Package() { PackageID = Guid.NewGuid().ToString("B").ToUpper(); }
        public Connections Connections { get { return mobjConnections; } }
        public Steps Steps { get { return mobjSteps; } }
        public Tasks Tasks { get { return mobjTasks; } }
        public GlobalVariables GlobalVariables { get { return mobjGlobalVariables; } }
        public string PackageID { get { return G<string>("PackageID"); } set { S("PackageID", value); } }
        public string VersionID { get { return G<string>("VersionID"); } set { S("VersionID", value); } }
        public bool WriteCompletionStatusToNTEventLog { get { return G<bool>("WriteCompletionStatusToNTEventLog"); } set { S("WriteCompletionStatusToNTEventLog", value); } }
        public bool FailOnError { get { return G<bool>("FailOnError"); } set { S("FailOnError", value); } }
        public DTSPackagePriorityClass PackagePriorityClass { get { return G<DTSPackagePriorityClass>("PackagePriorityClass"); } set { S("PackagePriorityClass", value); } }
        public int MaxConcurrentSteps { get { return G<int>("MaxConcurrentSteps"); } set { S("MaxConcurrentSteps", value); } }
        public DTSLineageOptions LineageOptions { get { return G<DTSLineageOptions>("LineageOptions"); } set { S("LineageOptions", value); } }
        public bool UseTransaction { get { return G<bool>("UseTransaction"); } set { S("UseTransaction", value); } }
        public DTSIsolationLevel TransactionIsolationLevel { get { return G<DTSIsolationLevel>("TransactionIsolationLevel"); } set { S("TransactionIsolationLevel", value); } }
        public bool AutoCommitTransaction { get { return G<bool>("AutoCommitTransaction"); } set { S("AutoCommitTransaction", value); } }
        public DTSRepositoryMetadataOptions RepositoryMetadataOptions { get { return G<DTSRepositoryMetadataOptions>("RepositoryMetadataOptions"); } set { S("RepositoryMetadataOptions", value); } }
        public bool UseOLEDBServiceComponents { get { return G<bool>("UseOLEDBServiceComponents"); } set { S("UseOLEDBServiceComponents", value); } }

        private static SqlConnection OpenMsdb(string ServerName, string ServerUserName, string ServerPassword, DTSSQLServerStorageFlags Flags)
        {
            SqlConnectionStringBuilder lobjCs = new SqlConnectionStringBuilder { DataSource = ServerName, InitialCatalog = "msdb" };
            if ((Flags & DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection) != 0) lobjCs.IntegratedSecurity = true;
            else { lobjCs.UserID = ServerUserName; lobjCs.Password = ServerPassword; }
            SqlConnection lobjConn = new SqlConnection(lobjCs.ConnectionString);
            lobjConn.Open();
            return lobjConn;
        }

        // Saves a new version of the package into msdb.dbo.sysdtspackages.
        public void SaveToSQLServer(string ServerName, string ServerUserName, string ServerPassword, DTSSQLServerStorageFlags Flags, string PackageOwnerPassword, string PackageOperatorPassword, string PackageCategoryID, ref object pVarPersistStgOfHost, bool bReusePasswords)
        {
            // Owner and operator passwords, pVarPersistStgOfHost and bReusePasswords are ignored,
            // so nothing is encrypted. packagedata holds UTF-8 XML rather than the DTS storage
            // format.
            VersionID = Guid.NewGuid().ToString("B").ToUpper();
            using (SqlConnection lobjConn = OpenMsdb(ServerName, ServerUserName, ServerPassword, Flags))
            {
                // Versions are told apart by createdate, so a new one is dated after the last one.
                DateTime ldtCreate = DateTime.Now;
                using (SqlCommand lobjLast = new SqlCommand("SELECT MAX(createdate) FROM msdb.dbo.sysdtspackages WHERE name = @name", lobjConn))
                {
                    lobjLast.Parameters.AddWithValue("@name", Name);
                    object lobjLastDate = lobjLast.ExecuteScalar();
                    if (lobjLastDate is DateTime && (DateTime)lobjLastDate >= ldtCreate.AddSeconds(-1)) ldtCreate = ((DateTime)lobjLastDate).AddSeconds(1);
                }
                using (SqlCommand lobjCmd = new SqlCommand("INSERT INTO msdb.dbo.sysdtspackages (name, id, versionid, description, categoryid, createdate, owner, packagedata, packagetype) VALUES (@name, @id, @versionid, @description, @categoryid, @createdate, @owner, @packagedata, @packagetype)", lobjConn))
                {
                    lobjCmd.Parameters.AddWithValue("@name", Name);
                    lobjCmd.Parameters.AddWithValue("@id", new Guid(PackageID));
                    lobjCmd.Parameters.AddWithValue("@versionid", new Guid(VersionID));
                    lobjCmd.Parameters.AddWithValue("@description", (object)Description ?? "");
                    lobjCmd.Parameters.AddWithValue("@categoryid", string.IsNullOrEmpty(PackageCategoryID) ? Guid.Empty : new Guid(PackageCategoryID));
                    lobjCmd.Parameters.AddWithValue("@createdate", ldtCreate);
                    lobjCmd.Parameters.AddWithValue("@owner", string.IsNullOrEmpty(ServerUserName) ? Environment.UserName : ServerUserName);
                    lobjCmd.Parameters.AddWithValue("@packagedata", Encoding.UTF8.GetBytes(DtsXml.Write(this)));
                    lobjCmd.Parameters.AddWithValue("@packagetype", Convert.ToInt32(Properties.Get("PackageType") ?? 0));
                    lobjCmd.ExecuteNonQuery();
                }
            }
        }

        // Loads the newest version of the named package (or of the given id/version).
        public void LoadFromSQLServer(string ServerName, string ServerUserName, string ServerPassword, DTSSQLServerStorageFlags Flags, string PackagePassword, string PackageGuid, string PackageVersionGuid, string PackageName, ref object pVarPersistStgOfHost)
        {
            using (SqlConnection lobjConn = OpenMsdb(ServerName, ServerUserName, ServerPassword, Flags))
            using (SqlCommand lobjCmd = new SqlCommand(Select(PackageGuid, PackageVersionGuid, "SELECT packagedata FROM msdb.dbo.sysdtspackages WHERE ") + " ORDER BY createdate DESC", lobjConn))
            {
                AddKeys(lobjCmd, PackageGuid, PackageVersionGuid, PackageName);
                object lobjData = lobjCmd.ExecuteScalar();
                if (lobjData == null || lobjData == DBNull.Value) throw new System.Runtime.InteropServices.COMException("The specified DTS package ('Name = '" + PackageName + "'') does not exist.");
                // PackagePassword is ignored, and only XML written by SaveToSQLServer can be read;
                // a row saved by DTS itself fails to parse here.
                DtsXml.Read(this, Encoding.UTF8.GetString((byte[])lobjData));
            }
        }

        public void RemoveFromSQLServer(string ServerName, string ServerUserName, string ServerPassword, DTSSQLServerStorageFlags Flags, string PackageID, string PackageVersionID, string PackageName)
        {
            using (SqlConnection lobjConn = OpenMsdb(ServerName, ServerUserName, ServerPassword, Flags))
            using (SqlCommand lobjCmd = new SqlCommand(Select(PackageID, PackageVersionID, "DELETE FROM msdb.dbo.sysdtspackages WHERE "), lobjConn))
            {
                AddKeys(lobjCmd, PackageID, PackageVersionID, PackageName);
                if (lobjCmd.ExecuteNonQuery() == 0) throw new System.Runtime.InteropServices.COMException("The specified DTS package ('Name = '" + PackageName + "'') does not exist.");
            }
        }

        private static string Select(string lstrId, string lstrVersion, string lstrHead)
        {
            if (!string.IsNullOrEmpty(lstrVersion)) return lstrHead + "versionid = @versionid";
            if (!string.IsNullOrEmpty(lstrId)) return lstrHead + "id = @id";
            return lstrHead + "name = @name";
        }
        private static void AddKeys(SqlCommand lobjCmd, string lstrId, string lstrVersion, string lstrName)
        {
            lobjCmd.Parameters.AddWithValue("@versionid", string.IsNullOrEmpty(lstrVersion) ? Guid.Empty : new Guid(lstrVersion));
            lobjCmd.Parameters.AddWithValue("@id", string.IsNullOrEmpty(lstrId) ? Guid.Empty : new Guid(lstrId));
            lobjCmd.Parameters.AddWithValue("@name", (object)lstrName ?? "");
        }

        public void Execute()
        {
            // Always throws, so no step or task runs, unlike DTS, which executes the package.
            throw new NotSupportedException("DTS package execution is not available in the DTS stand-in; the package '" + Name + "' is saved on the server.");
        }
        /// <summary>
        /// Does nothing here; DTS's UnInitialize releases the package's objects.
        /// </summary>
        public void UnInitialize() { }
    }
    public class Package2 : Package { }
    public class PackageClass : Package2 { }
    public class Package2Class : Package2 { }

    // Package XML: each object as <o t="type">, its property bags as <b n="field"><p n t>value</p></b>,
    // its collections as <c n="field"> and its custom task as <k n="field">.
    internal static class DtsXml
    {
        private const BindingFlags mflgFields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static string Write(DtsObject lobjRoot)
        {
            XmlDocument lxmlDoc = new XmlDocument();
            lxmlDoc.AppendChild(WriteObject(lxmlDoc, lobjRoot));
            return lxmlDoc.OuterXml;
        }
        private static XmlElement WriteObject(XmlDocument lxmlDoc, DtsObject lobjItem)
        {
            XmlElement lxmlObj = lxmlDoc.CreateElement("o");
            lxmlObj.SetAttribute("t", lobjItem.GetType().Name);
            for (Type t = lobjItem.GetType(); t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(mflgFields | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(lobjItem);
                    if (v == null) continue;
                    XmlElement lxmlPart;
                    if (v is Properties)
                    {
                        lxmlPart = lxmlDoc.CreateElement("b");
                        foreach (Property p in ((Properties)v).mlstItems)
                        {
                            if (p.Value == null) continue;
                            XmlElement lxmlP = lxmlDoc.CreateElement("p");
                            lxmlP.SetAttribute("n", p.Name);
                            lxmlP.SetAttribute("t", p.Value.GetType().FullName);
                            lxmlP.InnerText = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                            lxmlPart.AppendChild(lxmlP);
                        }
                    }
                    else if (v is IDtsList)
                    {
                        lxmlPart = lxmlDoc.CreateElement("c");
                        foreach (DtsObject o in ((IDtsList)v).Items()) lxmlPart.AppendChild(WriteObject(lxmlDoc, o));
                    }
                    else if (v is DtsObject) { lxmlPart = lxmlDoc.CreateElement("k"); lxmlPart.AppendChild(WriteObject(lxmlDoc, (DtsObject)v)); }
                    else continue;
                    lxmlPart.SetAttribute("n", f.Name);
                    lxmlObj.AppendChild(lxmlPart);
                }
            return lxmlObj;
        }

        internal static void Read(DtsObject lobjTarget, string lstrXml)
        {
            XmlDocument lxmlDoc = new XmlDocument();
            lxmlDoc.LoadXml(lstrXml);
            ReadObject(lobjTarget, lxmlDoc.DocumentElement);
        }
        private static FieldInfo Field(Type t, string lstrName)
        {
            for (; t != typeof(object); t = t.BaseType) { FieldInfo f = t.GetField(lstrName, mflgFields | BindingFlags.DeclaredOnly); if (f != null) return f; }
            return null;
        }
        private static void ReadObject(DtsObject lobjItem, XmlElement lxmlObj)
        {
            foreach (XmlElement lxmlPart in lxmlObj.ChildNodes)
            {
                FieldInfo f = Field(lobjItem.GetType(), lxmlPart.GetAttribute("n"));
                if (lxmlPart.Name == "b")
                {
                    Properties lobjBag = new Properties();
                    foreach (XmlElement lxmlP in lxmlPart.ChildNodes)
                    {
                        Type lobjType = Type.GetType(lxmlP.GetAttribute("t")) ?? typeof(Package).Assembly.GetType(lxmlP.GetAttribute("t"));
                        object v = lobjType.IsEnum ? Enum.Parse(lobjType, lxmlP.InnerText) : Convert.ChangeType(lxmlP.InnerText, lobjType, CultureInfo.InvariantCulture);
                        lobjBag.Item(lxmlP.GetAttribute("n")).Value = v;
                    }
                    f.SetValue(lobjItem, lobjBag);
                }
                else if (lxmlPart.Name == "c")
                {
                    IDtsList lobjList = (IDtsList)Activator.CreateInstance(f.FieldType);
                    foreach (XmlElement lxmlChild in lxmlPart.ChildNodes) lobjList.Load(Create(lxmlChild));
                    f.SetValue(lobjItem, lobjList);
                }
                else f.SetValue(lobjItem, Create((XmlElement)lxmlPart.FirstChild));
            }
        }
        private static DtsObject Create(XmlElement lxmlObj)
        {
            DtsObject lobjItem = (DtsObject)Activator.CreateInstance(typeof(Package).Assembly.GetType("Oit.Dts." + lxmlObj.GetAttribute("t")));
            ReadObject(lobjItem, lxmlObj);
            return lobjItem;
        }
    }
}
