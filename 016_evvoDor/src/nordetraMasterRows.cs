// Hand-written members of the master DataSet rows: profile values, company access.
using System;
using System.Data;
using System.Data.SqlClient;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Msc;

namespace evvoDor
{
    public partial class nordetraMaster
    {
        // A null connection makes the helper open its own master connection and close it again.
        internal static object ExecuteScalar(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string sqlString, params object[] nameValues)
        {
            // Keeps the caller's argument apart from the connection actually used, so the finally
            // block can tell whether this method opened the connection itself.
            SqlConnection sqlConnection = sqlConnectionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }
                // The transaction is attached only when the caller supplied the connection,
                // because a transaction belongs to the connection it was begun on; on a connection
                // opened here the command runs outside any transaction.
                SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConnection, (sqlConnectionDef == null) ? null : sqlTransactionDef);
                // nameValues alternates parameter name and value, e.g. ("@var_id", 5, "@com_id",
                // 2) gives two parameters; an odd count throws when i + 1 runs past the end, and a
                // null value is sent as DBNull.Value.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                }
                // Yields null when the query returns no row and DBNull.Value when the first column
                // of the first row is NULL; GetValue relies on this difference.
                return sqlCommand.ExecuteScalar();
            }
            finally
            {
                // Closes only a connection opened here; a caller's connection stays open for the
                // caller's further work.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        public partial class Var_VariablesRow
        {
            /// <summary>
            /// The variable's value at its profile level (Var_proftype App, Com, Usr or ComUsr) for
            /// company Com_id and user Usr_id (-1, -1 for the App level); the variable's default
            /// when that profile holds no value.
            /// </summary>
            public string GetValue(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id, int Usr_id)
            {
                string sqlString;
                // A null or unrecognised Var_proftype falls to the default branch and reads the
                // App profile, which ignores Com_id and Usr_id.
                switch (this.IsVar_proftypeNull() ? "" : this.Var_proftype.Trim().ToLower())
                {
                    case "usr":
                        sqlString = "SELECT cast(usrprof_val as varchar(8000)) FROM oit_master..usrprof_usrprofile WHERE (var_id = @var_id) AND (usr_id = @usr_id)";
                        break;
                    case "com":
                        sqlString = "SELECT cast(comprof_val as varchar(8000)) FROM oit_master..comprof_comprofile WHERE (var_id = @var_id) AND (com_id = @com_id)";
                        break;
                    case "comusr":
                        sqlString = "SELECT cast(comusrprof_val as varchar(8000)) FROM oit_master..comusrprof_comusrprofile WHERE (var_id = @var_id) AND (com_id = @com_id) AND (usr_id = @usr_id)";
                        break;
                    default:
                        sqlString = "SELECT cast(appprof_val as varchar(8000)) FROM oit_master..appprof_appprofile WHERE (var_id = @var_id)";
                        break;
                }
                // All three parameters are sent whichever query was chosen, so this one call
                // serves all four profile levels.
                object value = ExecuteScalar(sqlConnectionDef, sqlTransactionDef, sqlString, "@var_id", this.Var_id, "@com_id", Com_id, "@usr_id", Usr_id);
                // Only a missing profile row (null) falls back to the default; a row whose value
                // is NULL comes back as DBNull and ends as null below, not as the default.
                if (value == null)
                {
                    value = ExecuteScalar(sqlConnectionDef, sqlTransactionDef, "SELECT cast(var_default as varchar(8000)) FROM oit_master..var_variables WHERE (var_id = @var_id)", "@var_id", this.Var_id);
                }
                // No row and a NULL value both become null, so callers test for one empty value.
                return (value == null || value == DBNull.Value) ? null : value.ToString();
            }

            /// <summary>
            /// The variable's value in the application profile kept in company Com_id's own
            /// database (for SlnVersion: the version of that company's data structure).
            /// </summary>
            public string GetValueFromComAppProfile(int Com_id)
            {
                // The company's own database is queried here, not oit_master, which is why the
                // table name below carries no database prefix.
                SqlConnection sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                try
                {
                    SqlCommand sqlCommand = new SqlCommand("SELECT cast(appprof_val as varchar(8000)) FROM appprof_appprofile WHERE (var_id = @var_id)", sqlConnection);
                    sqlCommand.Parameters.AddWithValue("@var_id", this.Var_id);
                    object value = sqlCommand.ExecuteScalar();
                    return (value == null || value == DBNull.Value) ? null : value.ToString();
                }
                finally
                {
                    // The connection opened above is closed here even when the query throws.
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        public partial class Usr_UsersRow
        {
            /// <summary>
            /// The user's active links to active companies.
            /// </summary>
            public ComUsr_CompanyUsersDataTable GetAccessibleCompanies(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                ComUsr_CompanyUsersDataTable dataTable = TAdmComUsr.GetDataByUsr(sqlConnectionDef, sqlTransactionDef, this.Usr_id);
                // Walks backwards so that removing a row cannot shift the index of rows not yet
                // visited.
                for (int i = dataTable.Count - 1; i >= 0; i--)
                {
                    // A NULL comusr_isactive counts as inactive; the company is read once per
                    // remaining link and its first row is taken, so the company row is expected to
                    // exist.
                    if (dataTable[i].Iscomusr_isactiveNull() || !dataTable[i].comusr_isactive
                        || !TAdmCom.GetDataByPk(sqlConnectionDef, sqlTransactionDef, dataTable[i].Com_id)[0].Com_isactive)
                    {
                        dataTable[i].Delete();
                    }
                }
                // Commits the deletions so the marked rows leave the table and the caller receives
                // only the kept rows, all unchanged.
                dataTable.AcceptChanges();
                return dataTable;
            }
        }

        public partial class Com_CompanyRow
        {
            /// <summary>
            /// True when user Usr_id has an active link to this company.
            /// </summary>
            public bool IsAccessibleToUsr(int Usr_id)
            {
                // Passes null, null, so it always opens its own master connection outside any
                // caller transaction; COUNT(*) gives 0 rather than no row when no active link
                // exists.
                return Convert.ToInt32(ExecuteScalar(null, null,
                    "SELECT COUNT(*) FROM oit_master..comusr_companyusers WHERE (com_id = @com_id) AND (usr_id = @usr_id) AND (comusr_isactive = 1)",
                    "@com_id", this.Com_id, "@usr_id", Usr_id)) > 0;
            }
        }
    }
}
