// Stand-in for ADODB (Microsoft ActiveX Data Objects 2.x, COM interop assembly "ADODB").
// Only the members 016 OITDts, 019 and 020 call: Connection.Open/Execute, Recordset.Open,
// EOF, Fields[i].Value. OLE DB connection strings (Provider=SQLOLEDB...) are translated to
// System.Data.SqlClient, which runs the statements against the server.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace ADODB
{
    /// <summary>
    /// Emulates ADODB connections and recordsets over SqlClient. ToSqlClient reduces an OLE DB
    /// connection string to SqlClient keywords, and Connection.Open opens a SqlConnection with it.
    /// Execute or Recordset.Open then reads the first result set into a DataTable, which EOF,
    /// MoveNext and Fields walk by row index.
    /// </summary>
    public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenForwardOnly = 0, adOpenKeyset = 1, adOpenDynamic = 2, adOpenStatic = 3 }
    public enum LockTypeEnum { adLockUnspecified = -1, adLockReadOnly = 1, adLockPessimistic = 2, adLockOptimistic = 3, adLockBatchOptimistic = 4 }
    public enum ConnectOptionEnum { adConnectUnspecified = -1, adAsyncConnect = 16 }
    public enum CommandTypeEnum { adCmdUnspecified = -1, adCmdText = 1, adCmdTable = 2, adCmdStoredProc = 4, adCmdUnknown = 8 }

    public class Connection
    {
        internal SqlConnection mobjConnection;
        public string ConnectionString { get; set; }
        public int State { get { return (mobjConnection != null && mobjConnection.State == ConnectionState.Open) ? 1 : 0; } }

        // OLE DB keywords kept for SqlClient; Provider and the rest are dropped.
        public static string ToSqlClient(string lstrOleDb, string lstrUser, string lstrPwd)
        {
            DbConnectionStringBuilder lobjIn = new DbConnectionStringBuilder();
            lobjIn.ConnectionString = lstrOleDb;
            SqlConnectionStringBuilder lobjOut = new SqlConnectionStringBuilder();
            foreach (string lstrKey in new string[] { "Data Source", "Initial Catalog", "User ID", "Password", "Persist Security Info", "Connect Timeout" })
                if (lobjIn.ContainsKey(lstrKey)) lobjOut[lstrKey] = lobjIn[lstrKey];
            if (lobjIn.ContainsKey("Integrated Security"))
            {
                string lstrSec = lobjIn["Integrated Security"].ToString().ToLower();
                lobjOut.IntegratedSecurity = (lstrSec == "sspi" || lstrSec == "true" || lstrSec == "yes");
            }
            if (!string.IsNullOrEmpty(lstrUser)) { lobjOut.UserID = lstrUser; lobjOut.Password = lstrPwd ?? ""; lobjOut.IntegratedSecurity = false; }
            return lobjOut.ConnectionString;
        }

        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            if (!string.IsNullOrEmpty(ConnectionString)) this.ConnectionString = ConnectionString;
            // Options is ignored, so adAsyncConnect still opens synchronously here, unlike ADO.
            mobjConnection = new SqlConnection(ToSqlClient(this.ConnectionString, UserID, Password));
            mobjConnection.Open();
        }

        // Runs the text; the first result set (if any) comes back as a Recordset.
        public Recordset Execute(string CommandText, out object RecordsAffected, int Options)
        {
            Recordset lobjRs = new Recordset();
            RecordsAffected = lobjRs.Fill(this, CommandText);
            return lobjRs;
        }

        public void Close()
        {
            if (mobjConnection != null) { mobjConnection.Close(); mobjConnection.Dispose(); mobjConnection = null; }
        }
    }
    public class ConnectionClass : Connection { }

    public class Recordset
    {
        private DataTable mdtRows = new DataTable();
        private int mintPos;

        internal int Fill(Connection lobjConn, string lstrSql)
        {
            using (SqlCommand lobjCmd = new SqlCommand(lstrSql, lobjConn.mobjConnection))
            {
                // Zero means no command timeout here, while ADO's default is 30 seconds.
                lobjCmd.CommandTimeout = 0;
                using (SqlDataReader lobjRdr = lobjCmd.ExecuteReader())
                {
                    do { if (lobjRdr.FieldCount > 0) { mdtRows.Load(lobjRdr); break; } } while (lobjRdr.NextResult());
                    mintPos = 0;
                    return lobjRdr.RecordsAffected;
                }
            }
        }

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            mdtRows = new DataTable();
            // CursorType, LockType and Options are ignored: every open copies all rows into
            // memory, unlike ADO's server and keyset cursors.
            Fill((Connection)ActiveConnection, Source.ToString());
        }

        public bool EOF { get { return mintPos >= mdtRows.Rows.Count; } }
        public bool BOF { get { return mdtRows.Rows.Count == 0 || mintPos < 0; } }
        public int RecordCount { get { return mdtRows.Rows.Count; } }
        public void MoveNext() { mintPos++; }
        public void MoveFirst() { mintPos = 0; }
        public void Close() { mdtRows = new DataTable(); mintPos = 0; }
        public Fields Fields { get { return new Fields(this); } }

        internal Field GetField(object lobjIndex)
        {
            DataColumn lobjCol = (lobjIndex is string) ? mdtRows.Columns[(string)lobjIndex] : mdtRows.Columns[Convert.ToInt32(lobjIndex)];
            if (EOF) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
            if (lobjCol == null) throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
            return new Field(lobjCol.ColumnName, mdtRows.Rows[mintPos][lobjCol]);
        }
        internal int FieldCount { get { return mdtRows.Columns.Count; } }
    }
    public class RecordsetClass : Recordset { }

    public class Fields
    {
        private Recordset mobjRs;
        internal Fields(Recordset lobjRs) { mobjRs = lobjRs; }
        public Field this[object Index] { get { return mobjRs.GetField(Index); } }
        public int Count { get { return mobjRs.FieldCount; } }
    }

    public class Field
    {
        internal Field(string lstrName, object lobjValue) { Name = lstrName; Value = lobjValue; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }
}
