/*
 * Loads the company-user link rows for one user id through a typed table adapter. A caller's
 * connection and transaction are handed to the adapter and left open afterwards. With a null
 * connection, one is taken from OITDatabase and closed and disposed in finally. The return value
 * is computed before finally runs, so the table is already filled in memory and stays usable after
 * that connection closes.
 */
using System.Data.SqlClient;
using telteRo;
using evvoDor;
using evvoDor.nordetraMasterTableAdapters;

namespace evvoDor.BLL.Adm
{
	/// <summary>
	/// Summary description for TAdmComUsr.
	/// </summary>
	public class TAdmComUsr
	{
        //Methods
        public static nordetraMaster.ComUsr_CompanyUsersDataTable GetDataByUsr(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                }

                ComUsr_CompanyUsersTableAdapter comUsr_companyUsersTableAdapter = new ComUsr_CompanyUsersTableAdapter();
                comUsr_companyUsersTableAdapter.Connection = sqlConnection;
                comUsr_companyUsersTableAdapter.Transaction = sqlTransaction;
                nordetraMaster.ComUsr_CompanyUsersDataTable comUsr_CompanyUsersDataTable = comUsr_companyUsersTableAdapter.GetDataByUsr(Usr_id);

                return comUsr_CompanyUsersDataTable;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }
	}
}
