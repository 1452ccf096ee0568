using System;
using System.Data;
using System.Data.SqlClient;
using evvoDor.BLL.Msc;
using evvoDor.nordetraMasterTableAdapters;
using evvoDor.BLL.Old;

namespace evvoDor.BLL.Adm
{

    /// <summary>
    /// Static helpers for settings stored per application, user, company and company-user. Every
    /// method takes an optional connection and transaction. With a null connection it opens its own
    /// and closes it on exit, and a passed connection is always left open.
    /// </summary>
    public class TAdmVar
    {
        public static nordetraMaster.Var_VariablesDataTable GetDataByName(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Var_name)
        {

            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }

                Var_VariablesTableAdapter var_variablesTableAdapter = new Var_VariablesTableAdapter();
                var_variablesTableAdapter.Connection = OITSqlConnection;
                var_variablesTableAdapter.Transaction = OITSqlTransaction;

                // The data table is filled before the return, so closing an owned connection in
                // the finally does not empty it.
                nordetraMaster.Var_VariablesDataTable var_variablesDataTable = var_variablesTableAdapter.GetDataByName(Var_name);

                return var_variablesDataTable;
            }
            finally
            {
                // Si on ne nous a pas passé de sqlconnection (sqlConnectionDef), on l'a crée du coup il faut la
                // refermer en sortant de cette méthode.
                //
                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

        public static void SetProfileVariable(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string var_nm, string var_val)
        {
            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }

                // Recherche des informations de cette variable et de son type de profil
                //
                String sql = "SELECT var_id, var_proftype FROM oit_master..var_variables WHERE var_nm = @var_nm";
                SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                sqlCommand.Parameters.Add("@var_nm", SqlDbType.VarChar).Value = var_nm;
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();

                if (sqlDataReader.Read() == false)
                {
                    // The reader is closed before throwing so the connection is not left with an
                    // open reader when the caller owns it. "00005" reports an unknown variable
                    // name.
                    sqlDataReader.Close();
                    OITException OITEx = new OITException("00005", var_nm);
                    throw OITEx;
                }

                // A NULL var_id becomes an empty string here and Convert.ToInt32 throws
                // FormatException.
                int VarId = Convert.ToInt32(sqlDataReader["var_id"].ToString());
                string VarProfileType = sqlDataReader["var_proftype"].ToString();
                // The reader must be closed before the next command runs on the same connection,
                // since a connection holds only one open reader at a time. Only the first matching
                // row is read.
                sqlDataReader.Close();

                // Mise à jour de la valeur en fonction du type de profil
                //
                if (VarProfileType == "App")
                {
                    // App level has no owner key, so every row for this variable is updated.
                    sql = "UPDATE appprof_appprofile SET appprof_val = cast(@var_val AS varbinary(8000)) WHERE (var_id = {0})";
                    sql = String.Format(sql, VarId);
                }

                if (VarProfileType == "Usr")
                {
                    // A null session value converts to 0, and a non-numeric one throws
                    // FormatException.
                    int UsrId = Convert.ToInt32(OITSession.GetSessionVariableValue(OITSqlConnection, OITSqlTransaction, AppSessionId, "usr_id"));

                    sql = "SELECT count(*) FROM oit_master..usrprof_usrprofile WHERE ((var_id = {0}) and (usr_id = {1}))";
                    sql = String.Format(sql, VarId, UsrId);
                    sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                    int NbRow = Convert.ToInt32(sqlCommand.ExecuteScalar());

                    // User level is the only one that creates its row when absent, which keeps one
                    // row per variable and user.
                    if (NbRow == 0)
                    {
                        sql = "INSERT INTO usrprof_usrprofile (var_id, usr_id, usrprof_val) VALUES ({0}, {1}, cast(@var_val as varbinary(8000)))";
                        sql = String.Format(sql, VarId, UsrId);
                    }
                    else
                    {
                        sql = "UPDATE usrprof_usrprofile SET usrprof_val = cast(@var_val as varbinary(8000)) WHERE ((var_id = {0}) and (usr_id = {1}))";
                        sql = String.Format(sql, VarId, UsrId);
                    }
                }

                if (VarProfileType == "Com")
                {
                    int ComId = Convert.ToInt32(OITSession.GetSessionVariableValue(OITSqlConnection, OITSqlTransaction, AppSessionId, "com_id"));

                    sql = "UPDATE comprof_comprofile SET comprof_val = cast(@var_val as varbinary(8000)) WHERE ((var_id = {0}) AND (com_id = {1}))";
                    sql = String.Format(sql, VarId, ComId);
                }

                if (VarProfileType == "ComUsr")
                {
                    int ComId = Convert.ToInt32(OITSession.GetSessionVariableValue(OITSqlConnection, OITSqlTransaction, AppSessionId, "com_id"));
                    int UsrId = Convert.ToInt32(OITSession.GetSessionVariableValue(OITSqlConnection, OITSqlTransaction, AppSessionId, "usr_id"));

                    sql = "UPDATE comusrprof_comusrprofile SET comusrprof_val = cast(@var_val AS varbinary(8000)) WHERE ((var_id = {0}) AND (com_id = {1}) AND (usr_id = {2}))";
                    sql = String.Format(sql, VarId, ComId, UsrId);
                }

                sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                sqlCommand.Parameters.Add("@var_nm", SqlDbType.VarChar).Value = var_nm;
                sqlCommand.Parameters.Add("@var_val", SqlDbType.VarChar).Value = var_val;

                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                // Si on ne nous a pas passé de sqlconnection (sqlConnectionDef), on l'a crée du coup il faut la
                // refermer en sortant de cette méthode.
                //
                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

        public static void CreateComProfile(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int com_id)
        {
            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }

                // One row is added per 'com' variable with its default value. Calling this twice
                // for the same company adds the rows again.
                String sql = "INSERT INTO comprof_comprofile (com_id, var_id, comprof_val) SELECT {0}, var_id, var_default FROM oit_master..var_variables WHERE var_proftype = 'com'";
                sql = String.Format(sql, com_id);
                SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);

                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                // Si on ne nous a pas passé de sqlconnection (sqlConnectionDef), on l'a crée du coup il faut la
                // refermer en sortant de cette méthode.
                //
                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

        public static void CreateComUsrProfile(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int com_id, int usr_id)
        {
            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }

                // One row is added per 'comusr' variable with its default value. Existing rows for
                // the pair are not checked.
                String sql = "INSERT INTO comusrprof_comusrprofile (com_id, usr_id, var_id, comusrprof_val) SELECT {0}, {1}, var_id, var_default FROM oit_master..var_variables WHERE var_proftype = 'comusr'";
                sql = String.Format(sql, com_id, usr_id);
                SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);

                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                // Si on ne nous a pas passé de sqlconnection (sqlConnectionDef), on l'a crée du coup il faut la
                // refermer en sortant de cette méthode.
                //
                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

        public static void CreateUsrProfile(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int usr_id)
        {
            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                }

                // One row is added per 'usr' variable with its default value. Existing rows for
                // the user are not checked.
                String sql = "INSERT INTO usrprof_usrprofile (usr_id, var_id, usrprof_val) SELECT {0}, var_id, var_default FROM oit_master..var_variables WHERE var_proftype = 'usr'";
                sql = String.Format(sql, usr_id);
                SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);

                sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                // Si on ne nous a pas passé de sqlconnection (sqlConnectionDef), on l'a crée du coup il faut la
                // refermer en sortant de cette méthode.
                //
                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

        public static void ResetComUsrProfile(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id, int Usr_id)
        {
            SqlConnection OITSqlConnection = sqlConnectionDef;
            SqlTransaction OITSqlTransaction = sqlTransactionDef;

            try
            {
                // si pas de sqlconnection, alors on en récupère une puis on récupère une sqltransaction
                if (OITSqlConnection == null)
                {
                    // Récuperation d'une sqlconnection
                    OITSqlConnection = OITDatabase.GetMasterConnectionForWindows();
                    // Only a connection opened here gets its own transaction. A caller that passes
                    // a connection must also pass a transaction, or the check below throws
                    // "00007".
                    OITSqlTransaction = OITSqlConnection.BeginTransaction();
                }

                // Si toujours pas de sqlTransaction
                if (OITSqlTransaction == null)
                {
                    OITException OITEx = new OITException("00007");
                    throw OITEx;
                }

                // Si avons un COm les faire uniquement celuis là
                //
                if (Com_id != -1)
                {
                    // Recherche si la company/user existe bien
                    //
                    String sql = "SELECT count(*) FROM oit_master..comusr_companyusers WHERE ((com_id = {0}) and (usr_id = {1}))";
                    sql = String.Format(sql, Com_id, Usr_id);
                    SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                    int NbRow = Convert.ToInt32(sqlCommand.ExecuteScalar());

                    // "00014" is thrown when the company/user pair is not linked, before anything
                    // is deleted.
                    if (NbRow == 0)
                    {
                        OITException OITEx = new OITException("00014", Com_id, Usr_id);
                        throw OITEx;
                    }

                    // Reinit tous les profiles de cette com/usr
                    //
                    sql = "DELETE FROM oit_master..comusrprof_comusrprofile WHERE (com_id = {0}) and (usr_id = {1})";
                    sql = String.Format(sql, Com_id, Usr_id);
                    sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                    sqlCommand.ExecuteNonQuery();

                    // The callee gets our connection and transaction, so it neither opens nor
                    // closes a connection and its insert joins this transaction. The delete above
                    // must run first, because the callee adds one row per 'comusr' variable
                    // without checking for rows already there.
                    CreateComUsrProfile(OITSqlConnection, OITSqlTransaction, Com_id, Usr_id);
                }
                // Si pas de com, alors on remet à jour tout les com/usr de cet usr
                //
                else
                {
                    String sql = "SELECT com_id, usr_id, cast(comusr_isactive as int) as comusr_isactive FROM oit_master..comusr_companyusers WHERE (usr_id = {0})";
                    sql = String.Format(sql, Usr_id);
                    DataSet DbSComUsr = new DataSet();
                    SqlCommand sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                    SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                    sqlDataAdapter.Fill(DbSComUsr);

                    // Reinit tous les profiles de cette com/usr
                    //
                    for (int i = 0; i < DbSComUsr.Tables[0].Rows.Count; i++)
                    {
                        sql = "DELETE FROM oit_master..comusrprof_comusrprofile WHERE (com_id = {0}) and (usr_id = {1})";
                        sql = String.Format(sql, DbSComUsr.Tables[0].Rows[i]["com_id"].ToString(), Usr_id);
                        sqlCommand = new SqlCommand(sql, OITSqlConnection, OITSqlTransaction);
                        sqlCommand.ExecuteNonQuery();

                        CreateComUsrProfile(OITSqlConnection, OITSqlTransaction, Convert.ToInt32(DbSComUsr.Tables[0].Rows[i]["com_id"]), Usr_id);
                    }
                }

                // Si on a un sqlConnection null ca veut dire que c'est nous qui avons crée 
                // la connection, et que c'est nous qui faisons un commit.
                if (sqlConnectionDef == null)
                {
                    OITSqlTransaction.Commit();
                }
            }
            catch
            {
                // Si on a un sqlConnection null ca veut dire que c'est nous qui avons crée 
                // la connection, et que c'est nous qui faisons un rollback.
                if ((sqlConnectionDef == null) && (OITSqlTransaction != null))
                {
                    OITSqlTransaction.Rollback();
                }

                // On relance l'exception, on va pas faire semblant de la gérée nous
                //
                throw;
            }
            finally
            {
                // Si on a un sqlConnection null ca veut dire que c'est nous qui avons crée 
                // la connection, et que c'est nous qui la libérons.
                if ((sqlConnectionDef == null) && (OITSqlTransaction != null))
                {
                    OITSqlTransaction.Dispose();
                }

                if ((sqlConnectionDef == null) && (OITSqlConnection != null))
                {
                    {
                        OITSqlConnection.Close();
                        OITSqlConnection.Dispose();
                    }
                }
            }
        }

    }

}
