/*
 * Manages document type archiving rows in TDmsDoctypeArch: reads by key or by document type,
 * inserts or updates one row, deletes one row by key and ts, and deletes all rows of a document
 * type. Every method takes an optional connection and transaction. When the connection is null, a
 * write method opens one for Com_id, starts its own transaction, commits on success, rolls back on
 * any exception and disposes both. With a caller's connection it does none of this, leaving
 * commit, rollback and closing to the caller. Read methods open a connection but no transaction,
 * and validation failures surface as OITException codes resolved from messages.xml.
 */
using System;
using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Dms
{
    public class TDmsDoctypeArch
    {

        /// <summary>
        /// Removes every archiving row for Doctype_id in one statement; matching no rows is not an
        /// error.
        /// </summary>
        public static void DeleteRecordsByDoctype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doctype_id)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    // A transaction is started only on a connection created here, so this method
                    // alone decides whether the delete is committed.
                    dlocSqlTransaction = dlocSqlConnection.BeginTransaction();
                }

                string strSQL = "delete from TDmsDoctypeArch where Doctype_id = @Doctype_id";
                SqlCommand lcmd = new SqlCommand(strSQL, dlocSqlConnection, dlocSqlTransaction);
                lcmd.Parameters.AddWithValue("@Doctype_id", Doctype_id);
                lcmd.ExecuteNonQuery();
                // Commits only the transaction this method started; a caller's transaction stays
                // open for the caller to commit.
                if (sqlConnectionDef == null)
                {
                    dlocSqlTransaction.Commit();
                }
            }
            catch
            {
                // Rolls back its own transaction, then rethrows with a bare throw, which keeps the
                // original exception and its stack trace.
                if (sqlConnectionDef == null && dlocSqlTransaction != null)
                {
                    dlocSqlTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                // The transaction is disposed before the connection it belongs to is closed.
                if ((sqlConnectionDef == null) && (dlocSqlTransaction != null))
                {
                    dlocSqlTransaction.Dispose();
                }
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
            return;
        }

        /// <summary>
        /// GetDataByPk(Int32 DoctypeArch_id )
        /// </summary>
        /// <param name="DoctypeArch_id">Property = DoctypeArch_id Type = System.Int32</param>
        /// <returns>TDmsDoctypeArchDataTable</returns>
        public static nordetraCompany.TDmsDoctypeArchDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int DoctypeArch_id)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsDoctypeArchTableAdapter ladminDoctypeArchTableAdapter = new TDmsDoctypeArchTableAdapter();
                ladminDoctypeArchTableAdapter.Connection = dlocSqlConnection;
                ladminDoctypeArchTableAdapter.Transaction = dlocSqlTransaction;
                return ladminDoctypeArchTableAdapter.GetDataByPk(DoctypeArch_id);
            }
            finally
            {
                // Only closes a connection opened here; DeleteRecord relies on this when it passes
                // its own connection and transaction in.
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
        }
        /// <summary>
        /// GetDataByDoctype(Int32 Doctype_id )
        /// </summary>
        /// <param name="Doctype_id">Property = Doctype_id Type = System.Int32</param>
        /// <returns>TDmsDoctypeArchDataTable</returns>
        public static nordetraCompany.TDmsDoctypeArchDataTable GetDataByDoctype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doctype_id)
        {
            // Returns the archiving rows for one document type; an unknown Doctype_id yields an
            // empty table.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsDoctypeArchTableAdapter ladminDoctypeArchAdapter = new TDmsDoctypeArchTableAdapter();
                ladminDoctypeArchAdapter.Connection = dlocSqlConnection;
                ladminDoctypeArchAdapter.Transaction = dlocSqlTransaction;
                return ladminDoctypeArchAdapter.GetDataByDoctype(Doctype_id);
            }
            finally
            {
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }
            }
        }
        /// <summary>
        /// InsertUpdateRecord(TDmsDoctypeArchDataTable dataTableDoctypeArch)
        /// </summary>
        /// <param name="dataTableDoctypeArch">Property = dataTableDoctypeArch Type = TDmsDoctypeArchDataTable</param>
        public static void InsertUpdateRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef,
            nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch)
        {
            // Saves row 0 of the table as an insert or an update, chosen by its ts column. Only
            // row 0 has its state reset; any other rows are sent by Update with whatever state
            // they already have. An empty table throws on the [0] access before anything is
            // written.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            nordetraCompany.TDmsDoctypeAtrDataTable dtDoctypeAtr = null;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    dlocSqlTransaction = dlocSqlConnection.BeginTransaction();
                }
                // AcceptChanges first puts the row in the Unchanged state, which DataRow requires
                // before SetModified or SetAdded. Any state the caller left on the row is
                // discarded.
                dataTableDoctypeArch[0].AcceptChanges();
                // A row that already carries a ts value is treated as stored and sent as an
                // update; a row with a null ts is sent as an insert. For example, a freshly
                // created row with ts unset becomes Added.
                if ((!dataTableDoctypeArch[0].IstsNull()))
                {
                    dataTableDoctypeArch[0].SetModified();
                }
                else if ((dataTableDoctypeArch[0].IstsNull()))
                {
                    dataTableDoctypeArch[0].SetAdded();
                }
                // Requires at least one related document type attribute row, fetched on the same
                // connection and transaction. With none, OITException 90003 is thrown before any
                // write, with the DoctypeArch_id value as its last message argument.
                dtDoctypeAtr = dataTableDoctypeArch[0].GetDoctypeAtr(Com_id, dlocSqlConnection, dlocSqlTransaction);
                if (dtDoctypeAtr.Count == 0)
                {
                    string strErrCode = "90003";
                    string[] strPara = { "DocumentTypeArchiving", "DoctypeArch-id", "Id", Convert.ToString(dataTableDoctypeArch[0]["DoctypeArch_id"]) };
                    throw new OITException(strErrCode, strPara);
                }
                TDmsDoctypeArchTableAdapter ladminDoctypeArchTableAdapter = new TDmsDoctypeArchTableAdapter();
                ladminDoctypeArchTableAdapter.Connection = dlocSqlConnection;
                ladminDoctypeArchTableAdapter.Transaction = dlocSqlTransaction;
                // Update writes according to each row's RowState; an update or delete that affects
                // no rows makes it throw DBConcurrencyException, which is handled below.
                ladminDoctypeArchTableAdapter.Update(dataTableDoctypeArch);
                if (sqlConnectionDef == null)
                {
                    dlocSqlTransaction.Commit();
                }

                return;
            }

            catch (Exception exc)
            {
                // For any exception, the method's own transaction is rolled back first, before the
                // exception is translated or rethrown.
                if ((sqlConnectionDef == null) && (dlocSqlTransaction != null))
                {
                    dlocSqlTransaction.Rollback();
                }
                // A concurrency failure from Update is replaced by OITException 90002 carrying the
                // DoctypeArch_id; every other exception is rethrown unchanged.
                if (exc is System.Data.DBConcurrencyException)
                {
                    string strErrCode = "90002";
                    string[] strPara = { "DocumentTypeArchiving", "DoctypeArch_id", "DocumentTypeAttribute", dataTableDoctypeArch[0].DoctypeArch_id.ToString() };
                    throw new OITException(strErrCode, strPara);
                }
                throw;
            }
            finally
            {
                if ((sqlConnectionDef == null) && (dlocSqlTransaction != null))
                {
                    dlocSqlTransaction.Dispose();
                }
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
        }
        /// <summary>
        /// DeleteRecord(Int32 DoctypeArch_id, Byte[] ts)
        /// </summary>
        public static void DeleteRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int DoctypeArch_id, byte[] ts)
        {
            // Deletes one row by key, passing ts together with the key to the adapter's Delete.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    dlocSqlTransaction = dlocSqlConnection.BeginTransaction();
                }
                nordetraCompany.TDmsDoctypeArchDataTable dtTDmsDoctypeArch;
                // The existence check runs on the same connection and transaction, so a row
                // already deleted earlier in the caller's transaction is seen as missing.
                dtTDmsDoctypeArch = GetDataByPk(Com_id, dlocSqlConnection, dlocSqlTransaction, DoctypeArch_id);
                // A missing row and a delete that affects no rows raise the same OITException
                // 90002, so callers cannot tell the two apart by code.
                if (dtTDmsDoctypeArch.Count == 0)
                {
                    string strErrCode = "90002";
                    string[] strPara = { "DocumentType Archiving", "id", "DoctypeArch_id", DoctypeArch_id.ToString() };
                    throw new OITException(strErrCode, strPara);
                }
                TDmsDoctypeArchTableAdapter ladminTDmsDoctypeArchTableAdapter = new TDmsDoctypeArchTableAdapter();
                ladminTDmsDoctypeArchTableAdapter.Connection = dlocSqlConnection;
                ladminTDmsDoctypeArchTableAdapter.Transaction = dlocSqlTransaction;
                // Delete returns the number of affected rows; zero means nothing was removed even
                // though the row was found above.
                if (ladminTDmsDoctypeArchTableAdapter.Delete(DoctypeArch_id, ts) == 0)
                {
                    string strErrCode = "90002";
                    string[] strPara = { "DocumentType Archiving", "id", "DoctypeArch_id", DoctypeArch_id.ToString() };
                    throw new OITException(strErrCode, strPara);
                }
                // Commit happens only after both checks have passed; either OITException leads to
                // a rollback in the catch below.
                if (sqlConnectionDef == null)
                {
                    dlocSqlTransaction.Commit();
                }
            }
            catch
            {
                if ((sqlConnectionDef == null) && (dlocSqlTransaction != null))
                {
                    dlocSqlTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                if ((sqlConnectionDef == null) && (dlocSqlTransaction != null))
                {
                    dlocSqlTransaction.Dispose();
                }
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
            return;
        }
    }
}
