/*
 * Reads document attribute rows through the typed TDmsDocAtr table adapter: all rows, the rows of
 * one document, or the rows for one document and one attribute. Each method takes an optional
 * connection and transaction. With a null connection it opens its own for Com_id and closes and
 * disposes it in finally. A caller's connection is used as is and left open, so these reads can
 * take part in the caller's transaction.
 */
using System;
using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;


namespace evvoDor.BLL.Dms
{
    public class TDmsDocAtr
    {
        #region "methods"
        /// <summary>
        /// Returns every attribute row. sqlTransactionDef is passed through unchanged; when the
        /// method opens its own connection, it starts no transaction.
        /// </summary>
        public static nordetraCompany.TDmsDocAtrDataTable GetData(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;

            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsDocAtrTableAdapter ladminDocAtrTableAdapter = new TDmsDocAtrTableAdapter();
                ladminDocAtrTableAdapter.Connection = dlocSqlConnection;
                ladminDocAtrTableAdapter.Transaction = dlocSqlTransaction;
                return ladminDocAtrTableAdapter.GetData();
            }
            finally
            {
                // Tests sqlConnectionDef rather than the local variable, so only a connection
                // created here gets closed.
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }
            }
        }
        /// <summary>
        /// GetDataByDoc(Int32 Rec_id )
        /// </summary>
        /// <param name="Rec_id">Property = Rec_id Type = System.Int32</param>
        /// <returns>TDmsDocAtrDataTable</returns>
        public static nordetraCompany.TDmsDocAtrDataTable GetDataByDoc(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Rec_id)
        {
            // Rec_id selects the document whose attributes are returned; a document with no
            // attributes comes back as an empty table, not an error.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsDocAtrTableAdapter ladminDocAtrAdapter = new TDmsDocAtrTableAdapter();
                ladminDocAtrAdapter.Connection = dlocSqlConnection;
                ladminDocAtrAdapter.Transaction = dlocSqlTransaction;
                return ladminDocAtrAdapter.GetDataByDoc(Rec_id);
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
        /// Narrows the result to a single document and attribute pair; callers can test Count to
        /// see whether that attribute is set on the document.
        /// </summary>
        public static nordetraCompany.TDmsDocAtrDataTable GetDataByDocAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Rec_id, int Atr_id)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsDocAtrTableAdapter ladminDocAtrAdapter = new TDmsDocAtrTableAdapter();
                ladminDocAtrAdapter.Connection = dlocSqlConnection;
                ladminDocAtrAdapter.Transaction = dlocSqlTransaction;
                return ladminDocAtrAdapter.GetDataByDocAtr(Rec_id, Atr_id);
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
        #endregion
    }
}
