/*
 * Reads keyword categories through the typed OIT_KeywordCategory table adapter and inserts new
 * categories with an audit entry. The two readers take an optional connection. When the caller
 * passes none, they open one for Com_id and close it themselves. Otherwise they use the caller's
 * connection and transaction and leave them open. CreateCategory has no such fallback: it runs the
 * insert, the identity read and the audit call on the caller's connection and transaction, so all
 * three commit or roll back together.
 */
using System;
using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;
using evvoDor.BLL.Adm;

namespace evvoDor.BLL.Dms
{
    class TDmsCtg
    {
        #region "methods"
        /// <summary>
        /// Looks up a category by its key Ctg_id. sqlTransactionDef is attached to the adapter
        /// unchanged, so a caller holding a transaction reads inside it.
        /// </summary>
        public static nordetraCompany.OIT_KeywordCategoryDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Ctg_id)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                OIT_KeywordCategoryTableAdapter ladminCategoryTableAdapter = new OIT_KeywordCategoryTableAdapter();
                ladminCategoryTableAdapter.Connection = dlocSqlConnection;
                ladminCategoryTableAdapter.Transaction = dlocSqlTransaction;
                return ladminCategoryTableAdapter.GetDataByPk(Ctg_id);
            }
            finally
            {
                // Only a connection this method opened is closed; a caller-supplied one stays open
                // for further work in the same transaction.
                if ((sqlConnectionDef == null) && (dlocSqlConnection != null))
                {
                    dlocSqlConnection.Close();
                    dlocSqlConnection.Dispose();
                }

            }
        }
        /// <summary>
        /// Same connection handling as GetDataByPk, but selects by the category text valCtg.
        /// </summary>
        public static nordetraCompany.OIT_KeywordCategoryDataTable GetDataByVal(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string valCtg)
        {
            SqlConnection dlocSqlConnection = sqlConnectionDef;
            SqlTransaction dlocSqlTransaction = sqlTransactionDef;
            try
            {
                if (dlocSqlConnection == null)
                {
                    dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                OIT_KeywordCategoryTableAdapter ladminCategoryTableAdapter = new OIT_KeywordCategoryTableAdapter();
                ladminCategoryTableAdapter.Connection = dlocSqlConnection;
                ladminCategoryTableAdapter.Transaction = dlocSqlTransaction;
                return ladminCategoryTableAdapter.GetDataByVal(valCtg);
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
        /// Returns the new category's identity value. lcon must already be open, since every
        /// command here executes on it directly.
        /// </summary>
        public static int CreateCategory(int Com_id, SqlConnection lcon, SqlTransaction ltrans, string CategoryValue, int loginusr_id, bool IsAuto)
        {
            // Rejects null, empty and whitespace-only text before any SQL runs; for example "   "
            // trims to "" and throws.
            if (CategoryValue == null || CategoryValue.Trim() == "")
            {
                throw new Exception("Error:<OITWebSupport.OITObjects.OITCtgKwd.CreateCategory>" +
                    "CategoryValue <" + CategoryValue + "> cannot be empty");
            }
            string lstrsql = "insert into OIT_KeywordCategory (KeywordCategory) values(@KeywordCategory)";
            SqlCommand lcmd = new SqlCommand(lstrsql, lcon, ltrans);
            lcmd.Parameters.AddWithValue("@KeywordCategory", CategoryValue);
            lcmd.ExecuteNonQuery();
            lcmd.Dispose(); lcmd = null;
            // Reads the identity produced by the insert on the same connection and transaction, so
            // it has to run right after the ExecuteNonQuery above.
            lcmd = new SqlCommand("select @@IDENTITY as rec_id", lcon, ltrans);
            int key_category_rec_id = Convert.ToInt32(lcmd.ExecuteScalar().ToString());
            lcmd.Dispose(); lcmd = null;
            SqlCommand lcmdAudit;
            lcmdAudit = new SqlCommand("oit_master..sp_oit_auditaddmodifykeywordcategory", lcon, ltrans);
            lcmdAudit.CommandType = System.Data.CommandType.StoredProcedure;
            lcmdAudit.Parameters.AddWithValue("@usr_id_audit", loginusr_id);
            lcmdAudit.Parameters.AddWithValue("@actty_id", (int)OITAuditAction.Add_Category);
            lcmdAudit.Parameters.AddWithValue("@com_id", Convert.ToString(Com_id));
            lcmdAudit.Parameters.AddWithValue("@keyword_category_id", Convert.ToString(key_category_rec_id));
            // The audit text names the acting user's login. The lookup takes row 0, so an unknown
            // loginusr_id throws after the insert has already run; whether the insert is undone
            // depends on the caller rolling back ltrans.
            string adesc = "Category Added By User <" + TAdmUsr.GetDataByPk(lcon, ltrans, loginusr_id)[0].Usr_login + ">";
            // Example: IsAuto true and login admin give the description "Category Added By User
            // <admin> (Through Automated Process)." with @aud_isauto "1". Otherwise the suffix is
            // left off and the flag is "0".
            if (IsAuto)
            {
                adesc += " (Through Automated Process).";
                lcmdAudit.Parameters.AddWithValue("@aud_isauto", "1");
            }
            else
            {
                lcmdAudit.Parameters.AddWithValue("@aud_isauto", "0");
            }
            lcmdAudit.Parameters.AddWithValue("@aud_desc", adesc);
            lcmdAudit.ExecuteNonQuery();
            lcmdAudit.Dispose(); lcmdAudit = null;
            return key_category_rec_id;
        }
        #endregion
    }
}
