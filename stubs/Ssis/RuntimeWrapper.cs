// Stand-in for the SSIS runtime wrapper (Microsoft.SqlServer.Dts.Runtime.Wrapper, DTSRuntimeWrap):
// the column data types and the flat file connection's columns.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Dts.Runtime.Wrapper
{
    public enum DataType
    {
        DT_EMPTY = 0, DT_NULL = 1, DT_I2 = 2, DT_I4 = 3, DT_R4 = 4, DT_R8 = 5, DT_CY = 6, DT_DATE = 7, DT_BOOL = 11,
        DT_DECIMAL = 14, DT_I1 = 16, DT_UI1 = 17, DT_UI2 = 18, DT_UI4 = 19, DT_I8 = 20, DT_UI8 = 21, DT_GUID = 72,
        DT_BYTES = 128, DT_STR = 129, DT_WSTR = 130, DT_NUMERIC = 131, DT_DBDATE = 133, DT_DBTIME = 134,
        DT_DBTIMESTAMP = 135, DT_FILETIME = 64, DT_IMAGE = 301, DT_TEXT = 302, DT_NTEXT = 303
    }

    // What a data flow component sees of a connection manager.
    public interface IDTSConnectionManager90
    {
        string ID { get; }
        string Name { get; set; }
        string ConnectionString { get; set; }
    }

    // The inner object of a FLATFILE connection manager: its columns.
    internal partial class FlatFileConnection
    {
        public FlatFileColumns Columns { get; } = new FlatFileColumns();
    }

    internal partial class FlatFileColumns : IEnumerable
    {
        internal List<FlatFileColumn> mlstItems = new List<FlatFileColumn>();
        public int Count { get { return mlstItems.Count; } }
        public IEnumerator GetEnumerator() { return mlstItems.GetEnumerator(); }
        /// <summary>
        /// Here a column carries its own Name, starting at "Column 0"; in the real wrapper the flat
        /// file column interface has no Name, and a column is named through IDTSName90.
        /// </summary>
        public FlatFileColumn Add() { FlatFileColumn c = new FlatFileColumn { Name = "Column " + mlstItems.Count }; mlstItems.Add(c); return c; }
        internal FlatFileColumn Item(object index) { return index is int ? mlstItems[(int)index] : mlstItems.Find(c => c.Name == (string)index); }
    }

    internal partial class FlatFileColumn
    {
        public string Name { get; set; }
        public string ColumnDelimiter { get; set; }
        public string ColumnType { get; set; }
        public DataType DataType { get; set; }
        public int ColumnWidth { get; set; }
        public bool TextQualified { get; set; }
        public int MaximumWidth { get; set; }
        public int DataPrecision { get; set; }
        public int DataScale { get; set; }
    }
}
