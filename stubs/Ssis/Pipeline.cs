// Stand-in for the SSIS data flow object model (Microsoft.SqlServer.Dts.Pipeline.Wrapper,
// DTSPipelineWrap) of SQL Server 2005 and 2008. The classes here are shared by both versions;
// Families.NN.cs gives them the ...90 and ...100 interfaces the code declares. Components keep
// their inputs, outputs, columns and properties; paths feed the virtual inputs; the SQL Server
// destination reads its table's columns from the server in ReinitializeMetaData.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    public enum DTSRowDisposition { RD_NotUsed = 0, RD_IgnoreFailure = 1, RD_RedirectRow = 2, RD_FailComponent = 3 }
    public enum DTSUsageType { UT_READONLY = 0, UT_READWRITE = 1, UT_IGNORED = 2 }

    internal class PipeItem
    {
        internal MainPipe mobjPipe;
        public int ID { get; internal set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    internal class PipeList<T> : IEnumerable where T : PipeItem, new()
    {
        internal List<T> mlstItems = new List<T>();
        internal MainPipe mobjPipe;
        internal PipeList(MainPipe lobjPipe) { mobjPipe = lobjPipe; }
        public int Count { get { return mlstItems.Count; } }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        // By position, as the code indexes them.
        internal T Item(object index)
        {
            int i = Convert.ToInt32(index);
            if (i < 0 || i >= mlstItems.Count) throw new ArgumentOutOfRangeException("index", index, "The collection has no item at this index.");
            return mlstItems[i];
        }
        internal T FindByID(int lintId) { return mlstItems.Find(o => o.ID == lintId); }
        internal T New(string lstrName = null)
        {
            T lobjItem = new T { ID = mobjPipe.NextId(), mobjPipe = mobjPipe };
            lobjItem.Name = lstrName ?? typeof(T).Name.Replace("Pipe", "") + " " + lobjItem.ID;
            mlstItems.Add(lobjItem);
            return lobjItem;
        }
    }

    internal partial class ComponentList : PipeList<PipeComponent> { internal ComponentList(MainPipe p) : base(p) { } }
    internal partial class InputList : PipeList<PipeInput>
    {
        internal PipeComponent mobjComponentOwner;
        internal InputList(MainPipe p) : base(p) { }
        internal new PipeInput New(string lstrName = null) { PipeInput i = base.New(lstrName); i.mobjComponent = mobjComponentOwner; return i; }
    }
    internal partial class OutputList : PipeList<PipeOutput>
    {
        internal PipeComponent mobjComponentOwner;
        internal OutputList(MainPipe p) : base(p) { }
        internal new PipeOutput New(string lstrName = null) { PipeOutput o = base.New(lstrName); o.mobjComponent = mobjComponentOwner; return o; }
    }
    internal partial class OutputColumnList : PipeList<PipeOutputColumn> { internal OutputColumnList(MainPipe p) : base(p) { } }
    internal partial class InputColumnList : PipeList<PipeInputColumn> { internal InputColumnList(MainPipe p) : base(p) { } }
    internal partial class ExtColumnList : PipeList<PipeExtColumn> { internal ExtColumnList(MainPipe p) : base(p) { } }
    internal partial class CustomPropertyList : PipeList<PipeCustomProperty> { internal CustomPropertyList(MainPipe p) : base(p) { } }
    internal partial class RuntimeConnectionList : PipeList<PipeRuntimeConnection> { internal RuntimeConnectionList(MainPipe p) : base(p) { } }
    internal partial class PathList : PipeList<PipePath> { internal PathList(MainPipe p) : base(p) { } }
    internal partial class VirtualColumnList : PipeList<PipeVirtualColumn> { internal VirtualColumnList(MainPipe p) : base(p) { } }

    // The data flow task's inner object.
    public partial class MainPipe
    {
        private int mintLastId;
        internal ComponentList mobjComponents;
        internal PathList mobjPaths;
        internal MainPipe(string lstrMoniker) { CreationName = lstrMoniker; mobjComponents = new ComponentList(this); mobjPaths = new PathList(this); }
        internal int NextId() { return ++mintLastId; }
        public string CreationName { get; private set; }
        public IDTSComponentMetaDataCollection100 ComponentMetaDataCollection { get { return mobjComponents; } }
        public IDTSPathCollection100 PathCollection { get { return mobjPaths; } }
    }

    internal partial class PipeCustomProperty : PipeItem
    {
        public object Value { get; set; }
    }

    internal partial class PipeExtColumn : PipeItem
    {
        public DataType DataType { get; set; }
        public int Length { get; set; }
        public int Precision { get; set; }
        public int Scale { get; set; }
        public int CodePage { get; set; }
    }

    internal partial class PipeOutputColumn : PipeItem
    {
        internal CustomPropertyList mobjCustomProperties;
        public PipeOutputColumn() { }
        public int LineageID { get { return ID; } }
        public int ExternalMetadataColumnID { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public DataType DataType { get; private set; }
        public int Length { get; private set; }
        public int Precision { get; private set; }
        public int Scale { get; private set; }
        public int CodePage { get; private set; }
        public IEnumerable CustomProperties { get { return Props(); } }
        internal CustomPropertyList Props() { return mobjCustomProperties ?? (mobjCustomProperties = new CustomPropertyList(mobjPipe)); }
        public void SetDataTypeProperties(DataType eDataType, int lLength, int lPrecision, int lScale, int lCodePage)
        {
            DataType = eDataType; Length = lLength; Precision = lPrecision; Scale = lScale; CodePage = lCodePage;
        }
    }

    internal partial class PipeOutput : PipeItem
    {
        internal PipeComponent mobjComponent;
        internal OutputColumnList mobjColumns;
        internal ExtColumnList mobjExternal;
        public int ExclusionGroup { get; set; }
        public int SynchronousInputID { get; set; }
        public bool DeleteOutputOnPathDetached { get; set; }
        public bool Dangling { get; set; }
        public bool IsErrorOut { get; set; }
        public DTSRowDisposition ErrorRowDisposition { get; set; }
        public DTSRowDisposition TruncationRowDisposition { get; set; }
        public IEnumerable OutputColumns { get { return Columns(); } }
        public IEnumerable ExternalMetadataColumns { get { return External(); } }
        internal OutputColumnList Columns() { return mobjColumns ?? (mobjColumns = new OutputColumnList(mobjPipe)); }
        internal ExtColumnList External() { return mobjExternal ?? (mobjExternal = new ExtColumnList(mobjPipe)); }
    }

    internal partial class PipeInputColumn : PipeItem
    {
        public int LineageID { get; internal set; }
        public DTSUsageType UsageType { get; internal set; }
        public int ExternalMetadataColumnID { get; set; }
        public DataType DataType { get; internal set; }
        public int Length { get; internal set; }
        public int Precision { get; internal set; }
        public int Scale { get; internal set; }
        public int CodePage { get; internal set; }
    }

    internal partial class PipeVirtualColumn : PipeItem
    {
        public int LineageID { get; internal set; }
        public DataType DataType { get; internal set; }
        public int Length { get; internal set; }
        public int Precision { get; internal set; }
        public int Scale { get; internal set; }
        public int CodePage { get; internal set; }
    }

    internal partial class PipeVirtualInput
    {
        internal VirtualColumnList mobjColumns;
    }

    internal partial class PipeInput : PipeItem
    {
        internal PipeComponent mobjComponent;
        internal PipePath mobjPath;
        internal InputColumnList mobjColumns;
        internal ExtColumnList mobjExternal;
        public IEnumerable InputColumns { get { return Columns(); } }
        public IEnumerable ExternalMetadataColumns { get { return External(); } }
        internal InputColumnList Columns() { return mobjColumns ?? (mobjColumns = new InputColumnList(mobjPipe)); }
        internal ExtColumnList External() { return mobjExternal ?? (mobjExternal = new ExtColumnList(mobjPipe)); }

        // The columns reaching this input: the upstream output's columns and, when that output is
        // synchronous with an input, the columns reaching that input too.
        internal PipeVirtualInput Virtual()
        {
            PipeVirtualInput lobjVirtual = new PipeVirtualInput { mobjColumns = new VirtualColumnList(mobjPipe) };
            for (PipeOutput lobjOut = mobjPath == null ? null : mobjPath.mobjStart; lobjOut != null;)
            {
                foreach (PipeOutputColumn c in lobjOut.Columns().mlstItems)
                    lobjVirtual.mobjColumns.mlstItems.Add(new PipeVirtualColumn { ID = c.ID, Name = c.Name, LineageID = c.LineageID, DataType = c.DataType, Length = c.Length, Precision = c.Precision, Scale = c.Scale, CodePage = c.CodePage, mobjPipe = mobjPipe });
                PipeInput lobjSync = lobjOut.SynchronousInputID == 0 ? null : lobjOut.mobjComponent.mobjInputs.FindByID(lobjOut.SynchronousInputID);
                lobjOut = (lobjSync == null || lobjSync.mobjPath == null) ? null : lobjSync.mobjPath.mobjStart;
            }
            return lobjVirtual;
        }
    }

    internal partial class PipeRuntimeConnection : PipeItem
    {
        public string ConnectionManagerID { get; set; }
        internal IDTSConnectionManager90 mobjConnectionManager;
        public IDTSConnectionManager90 ConnectionManager { get { return mobjConnectionManager; } set { mobjConnectionManager = value; } }
    }

    internal partial class PipePath : PipeItem
    {
        internal PipeOutput mobjStart;
        internal PipeInput mobjEnd;
        public int StartPointID { get { return mobjStart == null ? 0 : mobjStart.ID; } }
        public int EndPointID { get { return mobjEnd == null ? 0 : mobjEnd.ID; } }
        internal void Attach(PipeOutput lobjOut, PipeInput lobjIn)
        {
            if (lobjIn.mobjPath != null) throw new InvalidOperationException("The input \"" + lobjIn.Name + "\" is already attached to a path.");
            mobjStart = lobjOut; mobjEnd = lobjIn; lobjIn.mobjPath = this;
        }
    }

    internal partial class PipeComponent : PipeItem
    {
        internal InputList mobjInputs;
        internal OutputList mobjOutputs;
        internal RuntimeConnectionList mobjConnections;
        internal CustomPropertyList mobjProperties;
        public string ComponentClassID { get; set; }
        public bool ValidateExternalMetadata { get; set; } = true;
        public IEnumerable Inputs { get { return In(); } }
        public IEnumerable Outputs { get { return Out(); } }
        public IEnumerable RuntimeConnections { get { return Conn(); } }
        public IEnumerable CustomProperties { get { return Props(); } }
        internal InputList In() { return mobjInputs ?? (mobjInputs = new InputList(mobjPipe) { mobjComponentOwner = this }); }
        internal OutputList Out() { return mobjOutputs ?? (mobjOutputs = new OutputList(mobjPipe) { mobjComponentOwner = this }); }
        internal RuntimeConnectionList Conn() { return mobjConnections ?? (mobjConnections = new RuntimeConnectionList(mobjPipe)); }
        internal CustomPropertyList Props() { return mobjProperties ?? (mobjProperties = new CustomPropertyList(mobjPipe)); }
        public CManagedComponentWrapper Instantiate() { return new CManagedComponentWrapper(this); }
    }

    // The design-time side of a component.
    public partial class CManagedComponentWrapper
    {
        // The components the packages use, by class ID: kind and name.
        private static readonly Dictionary<string, string[]> mdicClasses = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "{BCEFE59B-6819-47F7-A125-63753B33ABB7}", new[] { "source", "OLE DB Source" } },
            { "{2C0A8BE5-1EDC-4353-A0EF-B778599C65A0}", new[] { "source", "OLE DB Source" } },
            { "{A4B1E1C8-17F3-46C8-AAD0-34F0C6FE42DE}", new[] { "source", "Excel Source" } },
            { "{B551FCA8-23BD-4719-896F-D8F352A5283C}", new[] { "source", "Excel Source" } },
            { "{5ACD952A-F16A-41D8-A681-713640837664}", new[] { "source", "Flat File Source" } },
            { "{90C7770B-DE7C-435E-880E-E718C92C0573}", new[] { "source", "Flat File Source" } },
            { "{2932025B-AB99-40F6-B5B8-783A73F80E24}", new[] { "derived", "Derived Column" } },
            { "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}", new[] { "derived", "Derived Column" } },
            { "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}", new[] { "destination", "SQL Server Destination" } },
            { "{5244B484-7C76-4026-9A01-00928EA81550}", new[] { "destination", "SQL Server Destination" } },
        };

        private PipeComponent mobjComponent;
        private SqlConnection mobjConnection;
        internal CManagedComponentWrapper(PipeComponent lobjComponent) { mobjComponent = lobjComponent; }

        /// <summary>
        /// Only the class IDs in the table above resolve in this stub, and any other fails here
        /// with InvalidOperationException. SSIS resolves any component installed on the machine.
        /// </summary>
        private string Kind()
        {
            string[] larrClass;
            if (mobjComponent.ComponentClassID == null || !mdicClasses.TryGetValue(mobjComponent.ComponentClassID, out larrClass))
                throw new InvalidOperationException("The component class \"" + mobjComponent.ComponentClassID + "\" is not installed.");
            return larrClass[0];
        }

        /// <summary>
        /// In this stub the custom properties are only named and keep a null value, and sources get
        /// no output columns. SSIS creates more properties per component and gives them default
        /// values.
        /// </summary>
        public void ProvideComponentProperties()
        {
            string lstrKind = Kind();
            string lstrName = mdicClasses[mobjComponent.ComponentClassID][1];
            mobjComponent.mobjInputs = null; mobjComponent.mobjOutputs = null; mobjComponent.mobjConnections = null; mobjComponent.mobjProperties = null;
            if (lstrKind == "source")
            {
                mobjComponent.Conn().New(lstrName == "Flat File Source" ? "FlatFileConnection" : "OleDbConnection");
                mobjComponent.Out().New(lstrName + " Output");
                mobjComponent.Out().New(lstrName + " Error Output").IsErrorOut = true;
                foreach (string p in new[] { "AccessMode", "OpenRowset", "SqlCommand", "DefaultCodePage", "AlwaysUseDefaultCodePage" })
                    mobjComponent.Props().New(p);
            }
            else if (lstrKind == "derived")
            {
                PipeInput lobjIn = mobjComponent.In().New(lstrName + " Input");
                mobjComponent.Out().New(lstrName + " Output").SynchronousInputID = lobjIn.ID;
                PipeOutput lobjErr = mobjComponent.Out().New(lstrName + " Error Output");
                lobjErr.SynchronousInputID = lobjIn.ID; lobjErr.IsErrorOut = true;
            }
            else
            {
                mobjComponent.In().New(lstrName + " Input");
                mobjComponent.Conn().New("OleDbConnection");
                mobjComponent.Props().New("BulkInsertTableName");
            }
            if (mobjComponent.Name == null) mobjComponent.Name = lstrName;
        }

        public void SetComponentProperty(string propertyName, object propertyValue)
        {
            PipeCustomProperty lobjProp = mobjComponent.Props().mlstItems.Find(p => p.Name == propertyName);
            if (lobjProp == null) throw new ArgumentException("The component \"" + mobjComponent.Name + "\" has no property \"" + propertyName + "\".");
            lobjProp.Value = propertyValue;
        }

        private object Property(string lstrName)
        {
            PipeCustomProperty lobjProp = mobjComponent.Props().mlstItems.Find(p => p.Name == lstrName);
            return lobjProp == null ? null : lobjProp.Value;
        }

        // Opens the component's connection (an OLE DB connection string to SQL Server).
        public void AcquireConnections(object pTransaction)
        {
            if (mobjComponent.Conn().Count == 0 || mobjComponent.Conn().mlstItems[0].ConnectionManager == null)
                throw new InvalidOperationException("The component \"" + mobjComponent.Name + "\" has no connection manager.");
            DbConnectionStringBuilder lobjIn = new DbConnectionStringBuilder { ConnectionString = mobjComponent.Conn().mlstItems[0].ConnectionManager.ConnectionString };
            // Unlike SSIS, this stub accepts only SQLOLEDB and SQLNCLI providers. It opens a
            // SqlClient connection that carries over just the server, database and login, and it
            // never uses pTransaction. SSIS acquires the connection through the connection manager
            // with whatever OLE DB provider that manager names, and enlists it in the transaction
            // passed.
            string lstrProvider = lobjIn.ContainsKey("Provider") ? lobjIn["Provider"].ToString() : "";
            if (!lstrProvider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase) && !lstrProvider.StartsWith("SQLNCLI", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The OLE DB provider \"" + lstrProvider + "\" is not available here.");
            SqlConnectionStringBuilder lobjOut = new SqlConnectionStringBuilder();
            foreach (string k in new[] { "Data Source", "Initial Catalog" })
                if (lobjIn.ContainsKey(k)) lobjOut[k] = lobjIn[k];
            string lstrSec = lobjIn.ContainsKey("Integrated Security") ? lobjIn["Integrated Security"].ToString().ToLower() : "";
            if (lstrSec == "sspi" || lstrSec == "true") lobjOut.IntegratedSecurity = true;
            else { lobjOut.UserID = lobjIn.ContainsKey("User ID") ? lobjIn["User ID"].ToString() : ""; lobjOut.Password = lobjIn.ContainsKey("Password") ? lobjIn["Password"].ToString() : ""; }
            mobjConnection = new SqlConnection(lobjOut.ConnectionString);
            mobjConnection.Open();
        }

        public void ReleaseConnections()
        {
            if (mobjConnection != null) { mobjConnection.Close(); mobjConnection.Dispose(); mobjConnection = null; }
        }

        // For the destination: its input's external columns become the table's columns.
        public void ReinitializeMetaData()
        {
            // In this stub only a destination's table is read, and any other component kind throws
            // NotSupportedException. In SSIS the same call also rebuilds the output columns of
            // sources.
            if (Kind() != "destination") throw new NotSupportedException("ReinitializeMetaData reads a destination table only.");
            if (mobjConnection == null) throw new InvalidOperationException("AcquireConnections must be called before ReinitializeMetaData.");
            string lstrTable = Convert.ToString(Property("BulkInsertTableName"));
            if (lstrTable.Length == 0) throw new InvalidOperationException("BulkInsertTableName is not set.");
            ExtColumnList lobjExternal = mobjComponent.In().mlstItems[0].External();
            lobjExternal.mlstItems.Clear();
            using (SqlCommand lobjCmd = new SqlCommand("SELECT * FROM " + lstrTable + " WHERE 1 = 0", mobjConnection))
            using (SqlDataReader lobjRdr = lobjCmd.ExecuteReader())
            {
                for (int i = 0; i < lobjRdr.FieldCount; i++)
                {
                    PipeExtColumn c = lobjExternal.New(lobjRdr.GetName(i));
                    int lintSize, lintPrecision, lintScale;
                    c.DataType = ToDataType(lobjRdr.GetDataTypeName(i), lobjRdr.GetFieldType(i));
                    ColumnFacets(lobjRdr, i, out lintSize, out lintPrecision, out lintScale);
                    if (c.DataType == DataType.DT_STR || c.DataType == DataType.DT_WSTR || c.DataType == DataType.DT_BYTES) c.Length = lintSize;
                    if (c.DataType == DataType.DT_NUMERIC || c.DataType == DataType.DT_DECIMAL) { c.Precision = lintPrecision; c.Scale = lintScale; }
                    // In this stub the code page is fixed at 1252 for every char, varchar and text
                    // column. SSIS takes the code page from the column's collation.
                    if (c.DataType == DataType.DT_STR || c.DataType == DataType.DT_TEXT) c.CodePage = 1252;
                }
            }
        }

        private static void ColumnFacets(SqlDataReader lobjRdr, int i, out int lintSize, out int lintPrecision, out int lintScale)
        {
            lintSize = 0; lintPrecision = 0; lintScale = 0;
            DataTable ldtSchema = lobjRdr.GetSchemaTable();
            if (ldtSchema == null || i >= ldtSchema.Rows.Count) return;
            DataRow r = ldtSchema.Rows[i];
            if (ldtSchema.Columns.Contains("ColumnSize") && r["ColumnSize"] != DBNull.Value) lintSize = Convert.ToInt32(r["ColumnSize"]);
            if (ldtSchema.Columns.Contains("NumericPrecision") && r["NumericPrecision"] != DBNull.Value) lintPrecision = Convert.ToInt32(r["NumericPrecision"]);
            if (ldtSchema.Columns.Contains("NumericScale") && r["NumericScale"] != DBNull.Value) lintScale = Convert.ToInt32(r["NumericScale"]);
        }

        private static DataType ToDataType(string lstrSqlType, Type lobjType)
        {
            switch ((lstrSqlType ?? "").ToLower())
            {
                case "int": return DataType.DT_I4;
                case "bigint": return DataType.DT_I8;
                case "smallint": return DataType.DT_I2;
                case "tinyint": return DataType.DT_UI1;
                case "bit": return DataType.DT_BOOL;
                case "decimal": case "numeric": return DataType.DT_NUMERIC;
                case "money": case "smallmoney": return DataType.DT_CY;
                case "float": return DataType.DT_R8;
                case "real": return DataType.DT_R4;
                case "datetime": case "smalldatetime": return DataType.DT_DBTIMESTAMP;
                case "char": case "varchar": return DataType.DT_STR;
                case "nchar": case "nvarchar": return DataType.DT_WSTR;
                case "text": return DataType.DT_TEXT;
                case "ntext": return DataType.DT_NTEXT;
                case "image": return DataType.DT_IMAGE;
                case "binary": case "varbinary": case "timestamp": case "rowversion": return DataType.DT_BYTES;
                case "uniqueidentifier": return DataType.DT_GUID;
            }
            // In this stub, type names not listed above fall back on the .NET field type, so date
            // and datetime2 columns become DT_DBTIMESTAMP, while time and datetimeoffset columns
            // end as DT_WSTR. SSIS 2008 maps these to DT_DBDATE, DT_DBTIMESTAMP2, DT_DBTIME2 and
            // DT_DBTIMESTAMPOFFSET.
            if (lobjType == typeof(int)) return DataType.DT_I4;
            if (lobjType == typeof(long)) return DataType.DT_I8;
            if (lobjType == typeof(short)) return DataType.DT_I2;
            if (lobjType == typeof(byte)) return DataType.DT_UI1;
            if (lobjType == typeof(bool)) return DataType.DT_BOOL;
            if (lobjType == typeof(decimal)) return DataType.DT_NUMERIC;
            if (lobjType == typeof(double)) return DataType.DT_R8;
            if (lobjType == typeof(float)) return DataType.DT_R4;
            if (lobjType == typeof(DateTime)) return DataType.DT_DBTIMESTAMP;
            if (lobjType == typeof(byte[])) return DataType.DT_BYTES;
            if (lobjType == typeof(Guid)) return DataType.DT_GUID;
            return DataType.DT_WSTR;
        }

        private PipeInput Input(int lintInputId)
        {
            PipeInput lobjIn = mobjComponent.In().FindByID(lintInputId);
            if (lobjIn == null) throw new ArgumentException("The component \"" + mobjComponent.Name + "\" has no input with ID " + lintInputId + ".");
            return lobjIn;
        }

        // Selects (or with UT_IGNORED drops) the upstream column of that lineage on the input.
        internal PipeInputColumn UseColumn(int lintInputId, PipeVirtualInput lobjVirtual, int lintLineageId, DTSUsageType eUsage)
        {
            PipeInput lobjIn = Input(lintInputId);
            PipeVirtualColumn v = lobjVirtual.mobjColumns.mlstItems.Find(c => c.LineageID == lintLineageId);
            if (v == null) throw new ArgumentException("No upstream column has the lineage ID " + lintLineageId + ".");
            PipeInputColumn lobjCol = lobjIn.Columns().mlstItems.Find(c => c.LineageID == lintLineageId);
            if (eUsage == DTSUsageType.UT_IGNORED) { if (lobjCol != null) lobjIn.Columns().mlstItems.Remove(lobjCol); return null; }
            if (lobjCol == null) lobjCol = lobjIn.Columns().New(v.Name);
            lobjCol.LineageID = v.LineageID; lobjCol.UsageType = eUsage;
            lobjCol.DataType = v.DataType; lobjCol.Length = v.Length; lobjCol.Precision = v.Precision; lobjCol.Scale = v.Scale; lobjCol.CodePage = v.CodePage;
            return lobjCol;
        }

        // Maps an input column to one of the input's external (table) columns.
        public void MapInputColumn(int iInputID, int iInputColumnID, int iExternalMetadataColumnID)
        {
            PipeInput lobjIn = Input(iInputID);
            PipeInputColumn lobjCol = lobjIn.Columns().FindByID(iInputColumnID);
            if (lobjCol == null) throw new ArgumentException("The input has no column with ID " + iInputColumnID + ".");
            if (lobjIn.External().FindByID(iExternalMetadataColumnID) == null) throw new ArgumentException("The input has no external column with ID " + iExternalMetadataColumnID + ".");
            lobjCol.ExternalMetadataColumnID = iExternalMetadataColumnID;
        }
    }
}
