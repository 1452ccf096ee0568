/*
 * Reads icon rows through the typed OIT_Icon table adapter, by key or by name. Both methods take
 * an optional connection and transaction. With a null connection they open one for Com_id and
 * close and dispose it in finally. Otherwise they run on the caller's connection and transaction
 * and leave them open.
 */
using System;
using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Dms
{
    class TDmsIcon
    {        

        /// <summary>
        /// GetDataByPk(Int32 Icon_id )
        /// </summary>
        /// <param name="Icon_id">Property = Icon_id Type = System.Int32</param>
        /// <returns>OIT_IconDataTable</returns>
        public static nordetraCompany.OIT_IconDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Icon_id)
        {
            // An Icon_id with no row yields an empty table, so callers should check Count before
            // reading row 0.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null,null,Com_id);
                }
                OIT_IconTableAdapter ladminIconTableAdapter = new OIT_IconTableAdapter();
                ladminIconTableAdapter.Connection = dlocSqlConnection;
                ladminIconTableAdapter.Transaction = dlocSqlTransaction;
                return ladminIconTableAdapter.GetDataByPk(Icon_id);
            }
            finally
            {
                // The test uses sqlConnectionDef, so a caller's connection is never closed here.
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
        }
        /// <summary>
        /// GetDataByName(String Icon_name )
        /// </summary>
        /// <param name="Icon_name">Property = Icon_name Type = System.String</param>
        /// <returns>OIT_IconDataTable</returns>
        public static nordetraCompany.OIT_IconDataTable GetDataByName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Icon_name)
        {
            // Same connection handling as GetDataByPk; only the adapter query differs, selecting
            // by Icon_name.
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null,null,Com_id);
                }
                OIT_IconTableAdapter ladminIconAdapter = new OIT_IconTableAdapter();
                ladminIconAdapter.Connection = dlocSqlConnection;
                ladminIconAdapter.Transaction = dlocSqlTransaction;
                return ladminIconAdapter.GetDataByName(Icon_name);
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
    }
}
