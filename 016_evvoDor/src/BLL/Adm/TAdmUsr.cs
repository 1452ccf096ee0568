/*
 * Reads, creates and updates user rows in the master database, checks login passwords, and writes
 * the session values and audit records that go with them. Each method that queries the database
 * itself follows one ownership rule: with a null connection it takes its own from OITDatabase and
 * closes it in finally, otherwise it leaves the caller's connection open.
 * ModifyCurrentUserPassword, AnyOtherSessions, ValidateAndDoLogin and CreateModifyUser also begin
 * their own transaction on an own connection, commit it only then, and roll it back on any
 * exception; given a caller connection, they demand a caller transaction. Passwords are stored as
 * the varbinary form of the string GetEncryptedValue returns, and are compared as that column cast
 * back to varchar. ValidateAndDoLogin hands its own connection and transaction to
 * ResetEmptyPassword and GetAccessibleCompanies, so every read and write of one login lands or
 * fails together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using telteRo;
using evvoDor;
using evvoDor.nordetraMasterTableAdapters;

namespace evvoDor.BLL.Adm
{
    /// <summary>
    /// Summary description for TAdmUsr.
    /// </summary>
    public class TAdmUsr
    {
        //Methods
        public static nordetraMaster.ComUsr_CompanyUsersDataTable GetAccessibleCompanies(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id)
        {
            // Looks the user up by primary key and asks the first row for its company links,
            // passing the same connection and transaction on. A null connection is passed through
            // as well, so the lookup and the row's own query each open and close a connection of
            // their own. An id with no user row gives an empty table, and indexing [0] then throws
            // IndexOutOfRangeException instead of returning an empty result.
            return TAdmUsr.GetDataByPk(sqlConnectionDef, sqlTransactionDef, Usr_id)[0].GetAccessibleCompanies(sqlConnectionDef, sqlTransactionDef);
        }

        /// <summary>
        /// Fills the whole users table through the typed adapter, with a caller's connection and
        /// transaction or with a connection opened here.
        /// </summary>
        public static nordetraMaster.Usr_UsersDataTable GetData(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                }

                Usr_UsersTableAdapter usr_UsersTableAdapter = new Usr_UsersTableAdapter();
                usr_UsersTableAdapter.Connection = sqlConnection;
                usr_UsersTableAdapter.Transaction = sqlTransaction;
                nordetraMaster.Usr_UsersDataTable usr_UsersDataTable = usr_UsersTableAdapter.GetData();

                return usr_UsersDataTable;
            }
            finally
            {
                // Only a connection opened by this method is closed: a non-null sqlConnectionDef
                // belongs to the caller, who keeps using it after the call. The return value was
                // computed before this block runs, so the filled table is unaffected.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Same connection handling as GetData, filtered to one usr_id. An unknown id gives an
        /// empty table rather than an exception, so callers that index [0] get
        /// IndexOutOfRangeException.
        /// </summary>
        public static nordetraMaster.Usr_UsersDataTable GetDataByPk(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                }

                Usr_UsersTableAdapter usr_UsersTableAdapter = new Usr_UsersTableAdapter();
                usr_UsersTableAdapter.Connection = sqlConnection;
                usr_UsersTableAdapter.Transaction = sqlTransaction;
                nordetraMaster.Usr_UsersDataTable usr_UsersDataTable = usr_UsersTableAdapter.GetDataByPk(Usr_id);

                return usr_UsersDataTable;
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

        /// <summary>
        /// Same pattern, filtered by login. CreateModifyUser uses it to read back the id of a row
        /// it has just inserted; that works because it passes its own transaction, which makes the
        /// uncommitted insert visible.
        /// </summary>
        public static nordetraMaster.Usr_UsersDataTable GetDataByLogin(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Usr_login)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                }

                Usr_UsersTableAdapter usr_UsersTableAdapter = new Usr_UsersTableAdapter();
                usr_UsersTableAdapter.Connection = sqlConnection;
                usr_UsersTableAdapter.Transaction = sqlTransaction;
                nordetraMaster.Usr_UsersDataTable usr_UsersDataTable = usr_UsersTableAdapter.GetDataByLogin(Usr_login);

                return usr_UsersDataTable;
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

        /// <summary>
        /// Gives a user whose stored password is empty or NULL an initial password and leaves every
        /// other user unchanged. It begins no transaction of its own: the update runs in whatever
        /// transaction is passed, or without one when none is, so the change commits or rolls back
        /// with the caller's work.
        /// </summary>
        public static void ResetEmptyPassword(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Usr_login)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                }

                // usr_pwd is stored as varbinary; casting it to varchar reads it back as the same
                // string GetEncryptedValue produced when it was written.
                string sqltext = "SELECT usr_id, usr_type, cast(usr_pwd as varchar(255)) as usr_pwd FROM oit_master..usr_users WHERE usr_login = @usr_login";
                SqlCommand sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                sqlCommand.Parameters.AddWithValue("@usr_login", Usr_login);
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                bool ReadingResult = sqlDataReader.Read();
                if (!ReadingResult)
                {
                    // The reader is closed before throwing and before the next command, because a
                    // SqlConnection without multiple active result sets allows only one open
                    // reader, and a caller-owned connection would otherwise stay blocked.
                    sqlDataReader.Close();
                    OITException e = new OITException("00011");
                    throw e;
                }
                // A NULL column reads as DBNull, whose ToString gives an empty string, so both
                // NULL and a zero-length value count as no password below.
                string Usr_pwd = sqlDataReader["usr_pwd"].ToString();
                int Usr_id = System.Convert.ToInt32(sqlDataReader["usr_id"]);
                sqlDataReader.Close();

                if (Usr_pwd != "")
                {
                    return;
                }

                Usr_pwd = "oit123";
                // The initial password is encrypted with the login it is reset for, with the same
                // arguments as every other GetEncryptedValue call here, so a later login check
                // compares like with like.
                string PwdEncrypted = BLL.Old.OITLicense.GetEncryptedValue(Usr_login, Usr_pwd, Usr_pwd);

                // The id comes from the row read above and is formatted into the SQL text, while
                // the encrypted value goes in as a VarChar parameter that the server casts to
                // varbinary.
                sqltext = "UPDATE usr_users SET usr_pwd = cast(@usr_pwd as varbinary(255)) WHERE (usr_id = {0})";
                sqltext = String.Format(sqltext, System.Convert.ToString(Usr_id));
                sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                sqlCommand.Parameters.Add("@usr_pwd", SqlDbType.VarChar).Value = PwdEncrypted;
                sqlCommand.ExecuteNonQuery();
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

        /// <summary>
        /// Changes the password of the user logged in under AppSessionId: the target login and id
        /// come from that session's variables rather than from arguments. The update and its audit
        /// row share one transaction, so when this method owns it, a failing audit call also undoes
        /// the password change.
        /// </summary>
        public static void ModifyCurrentUserPassword(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string Usr_pwd)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                    // BeginTransaction needs an open connection, so this relies on
                    // GetMasterConnectionForWindows returning one already opened; the transaction
                    // begun here is the one committed, rolled back and disposed below.
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                // Reached only with a caller-supplied connection and a null transaction: the
                // method refuses to write outside a transaction and throws OITException 00007
                // before any query runs.
                if (sqlTransaction == null)
                {
                    OITException e = new OITException("00007");
                    throw e;
                }

                string Usr_login = BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_login");
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on a
                // non-numeric value; an exception rolls back an own transaction through the catch
                // below.
                int Usr_id = System.Convert.ToInt32(BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_id"));
                string PwdEncrypted = BLL.Old.OITLicense.GetEncryptedValue(Usr_login, Usr_pwd, Usr_pwd);

                string sqltext = "UPDATE usr_users SET usr_pwd = cast(@usr_pwd as varbinary(255)) WHERE (usr_id = {0})";
                sqltext = String.Format(sqltext, System.Convert.ToString(Usr_id));
                SqlCommand sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                sqlCommand.Parameters.Add("@usr_pwd", SqlDbType.VarChar).Value = PwdEncrypted;
                sqlCommand.ExecuteNonQuery();

                //Audit Action
                sqlCommand = new SqlCommand("sp_oit_auditusractsonusr", sqlConnection, sqlTransaction);
                sqlCommand.CommandType = CommandType.StoredProcedure;
                // The same id goes in as both @usr_id_audit and @usr_id, because the acting user
                // and the changed user are the same.
                sqlCommand.Parameters.AddWithValue("@usr_id_audit", System.Convert.ToString(Usr_id));
                sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(41));
                sqlCommand.Parameters.AddWithValue("@usr_id", System.Convert.ToString(Usr_id));
                string aud_desc = "User <{0}> changed his/her own password.";
                aud_desc = String.Format(aud_desc, Usr_login);
                // Single quotes in the description are doubled before it is passed, so a login
                // ab'c appears as ab''c in the parameter value.
                sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));
                sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                sqlCommand.ExecuteNonQuery();

                // Only an own transaction is committed here; with a caller connection the caller
                // decides when to commit.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch
            {
                // Any exception rolls back an own transaction and is rethrown unchanged; a
                // caller's transaction is left for the caller to roll back.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }

                throw;
            }
            finally
            {
                // The own transaction is disposed after its commit or rollback, and only then is
                // the own connection closed.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Delegates to OITSession.AnyOtherSessions under the same rules as the write methods: a
        /// transaction is required, and an own connection gets its own transaction. That own
        /// transaction is never committed; disposing it in finally rolls it back, so nothing done
        /// through it is kept.
        /// </summary>
        public static bool AnyOtherSessions(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Usr_login)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                if (sqlTransaction == null)
                {
                    OITException e = new OITException("00007");
                    throw e;
                }
                
                // The result is taken before finally disposes the transaction and closes the
                // connection.
                return BLL.Old.OITSession.AnyOtherSessions(sqlConnection, sqlTransaction, Usr_login);
            }
            catch
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }

                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Logs in the session named by AppSessionId, whose login was stored in the session
        /// earlier. The method checks the password for that login, records the user id, type and
        /// license use in the session, audits the login and removes expired sessions. All steps
        /// share one transaction, so when this method owns it, a wrong password or a licensed
        /// session without any company leaves the session and the password unchanged.
        /// </summary>
        public static void ValidateAndDoLogin(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string Usr_pwd)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                if (sqlTransaction == null)
                {
                    OITException e = new OITException("00007");
                    throw e;
                }

                // The session login is lowercased once, so the encryption, the empty-password
                // reset and the lookup below all use the same lowercased string.
                string Usr_login = BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_login").ToLower();
                string PwdEncrypted = BLL.Old.OITLicense.GetEncryptedValue(Usr_login, Usr_pwd, Usr_pwd);
                // A user whose password is still empty (the seeded administrator) gets the initial
                // password at his first login, inside the login transaction.
                TAdmUsr.ResetEmptyPassword(sqlConnection, sqlTransaction, Usr_login);
                
                // Re-reads the row after the reset inside the same transaction, so a password just
                // set by ResetEmptyPassword is the one compared.
                string sqltext = "SELECT usr_id, usr_type, cast(usr_pwd as varchar(255)) as usr_pwd FROM oit_master..usr_users WHERE usr_login = @usr_login";
                SqlCommand sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                sqlCommand.Parameters.AddWithValue("@usr_login", Usr_login);
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                bool ReadingResult = sqlDataReader.Read();
                if (!ReadingResult)
                {
                    sqlDataReader.Close();
                    OITException e = new OITException("00011");
                    throw e;
                }
                // The typed password, freshly encrypted, is compared as a string with the stored
                // value cast to varchar. An unknown login and a wrong password throw the same
                // OITException 00011, so the error does not tell them apart.
                if (PwdEncrypted != sqlDataReader["usr_pwd"].ToString())
                {
                    sqlDataReader.Close();
                    OITException e = new OITException("00011");
                    throw e;
                }
                // Id and type are read before the reader is closed, because columns are
                // unavailable afterwards, and it must be closed before the next command on this
                // connection.
                int Usr_id = System.Convert.ToInt32(sqlDataReader["usr_id"]);
                string Usr_type = sqlDataReader["usr_type"].ToString();
                sqlDataReader.Close();

                // usr_islicensed is compared case-insensitively with "true" three times below; any
                // other value skips the company check, sets license_used to false and names the
                // security module in the audit text.
                string usr_islicensed = BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_islicensed");
                //Is this user associated with any company ?
                nordetraMaster.ComUsr_CompanyUsersDataTable ComUsrDataTable = TAdmUsr.GetAccessibleCompanies(sqlConnection, sqlTransaction, Usr_id);
                // A licensed session needs at least one company link. An empty table throws
                // OITException 00012 with the login, which also rolls back any password reset done
                // above when this method owns the transaction.
                if (usr_islicensed.ToLower() == "true")
                {
                    if (ComUsrDataTable.Count == 0)
                    {
                        OITException e = new OITException("00012", Usr_login);
                        throw e;
                    }
                }

                // From here the session carries the numeric user id and type;
                // ModifyCurrentUserPassword and CreateModifyUser read usr_id back from the
                // session.
                BLL.Old.OITSession.SetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_id", Usr_id.ToString());
                BLL.Old.OITSession.SetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_type", Usr_type);

                if (usr_islicensed.ToLower() == "true")
                {
                    BLL.Old.OITSession.SetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "license_used", "true");
                }
                else
                {
                    BLL.Old.OITSession.SetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "license_used", "false");
                }

                // Audit action type 3 goes through sp_oit_auditusraction, which takes no
                // affected-user parameter, unlike the sp_oit_auditusractsonusr calls elsewhere;
                // here the id is passed as an int rather than as a string.
                sqlCommand = new SqlCommand("sp_oit_auditusraction", sqlConnection, sqlTransaction);
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Parameters.AddWithValue("@usr_id_audit", Usr_id);
                sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(3));

                string aud_desc = "";
                aud_desc = "User <{0}> logged in using application <{1}>";
                // Example: usr_islicensed "True" and login bob give "User <bob> logged in using
                // application <…>" with the main-application name; "false" puts in the
                // security-module name.
                if (usr_islicensed.ToLower() == "true")
                {
                    aud_desc = String.Format(aud_desc, Usr_login, "NordeTra Main Application");
                }
                else
                {
                    aud_desc = String.Format(aud_desc, Usr_login, "NordeTra Security Module");
                }
                sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));

                sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                sqlCommand.ExecuteNonQuery();
                
                // Expired sessions are removed last, in the same transaction, so a login that
                // fails earlier leaves them in place when this method owns the transaction.
                BLL.Old.OITSession.RemoveExpiredSessions(sqlConnection, sqlTransaction, AppSessionId);


                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }

                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a user when Usr_id is -1 and returns the new id; otherwise it updates the user
        /// with that id and returns it unchanged. The acting user's id and login come from the
        /// session (lowercase usr_id and usr_login), while the capitalised parameters describe the
        /// user being created or changed. Com_id names the company whose link is added or toggled;
        /// for an existing user, -1 applies isActive to every company link instead. All writes and
        /// audit rows share one transaction.
        /// </summary>
        public static int CreateModifyUser(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId,
            int Usr_id, string Usr_login, string Usr_pwd, string Usr_nm, string Usr_desc, int Com_id, int isActive, int doModifyPassword)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
           
            // Holds the id to return; the create branch replaces it with the new id. It is
            // returned only after the commit and after finally has closed an own connection.
            int ReturnValue = Usr_id;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                if (sqlTransaction == null)
                {
                    OITException e = new OITException("00007");
                    throw e;
                }

                int usr_id = System.Convert.ToInt32(BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_id"));
                string usr_login = BLL.Old.OITSession.GetSessionVariableValue(sqlConnection, sqlTransaction, AppSessionId, "usr_login");

                // Encrypted up front with the target login, even on the modify path where
                // doModifyPassword is not 1 and no password is written.
                string PwdEncrypted = BLL.Old.OITLicense.GetEncryptedValue(Usr_login, Usr_pwd, Usr_pwd);

                string sqltext;
                SqlCommand sqlCommand;

                if (Usr_id == -1)
                {
                    //Creating a new user.
                    string LicenseKey = TAdmVar.GetDataByName(sqlConnection, sqlTransaction, "LicenseKey")[0].GetValue(sqlConnection, sqlTransaction, -1, -1);
                    // The user limit is derived from the value of the LicenseKey variable and
                    // converted to int.
                    int No_Of_Users = System.Convert.ToInt32(BLL.Old.OITLicense.GetNoOfUsers(LicenseKey));

                    sqltext = "SELECT COUNT(DISTINCT a.Usr_id) as count FROM  oit_master..comusr_companyusers a WHERE a.ComUsr_isactive = 1 AND a.Usr_id <> 1";
                    sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                    
                    // Counts distinct users with at least one active company link, leaving out
                    // usr_id 1, and refuses creation once that count reaches the limit. Example: a
                    // limit of 10 with 10 such users throws OITException 00244 carrying 10; with 9
                    // the new user is created.
                    if (System.Convert.ToInt32(sqlCommand.ExecuteScalar()) >= No_Of_Users)
                    {
                        OITException e = new OITException("00244", No_Of_Users);
                        throw e;
                    }

                    sqltext = "INSERT INTO usr_users (usr_nm, usr_login, usr_pwd, usr_desc) VALUES (@usr_nm, @usr_login, cast(@usr_pwd as varbinary(255)), @usr_desc)";
                    sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                    sqlCommand.Parameters.AddWithValue("@usr_nm", Usr_nm);
                    sqlCommand.Parameters.AddWithValue("@usr_login", Usr_login);
                    sqlCommand.Parameters.Add("@usr_pwd", SqlDbType.VarChar).Value = PwdEncrypted;
                    sqlCommand.Parameters.AddWithValue("@usr_desc", Usr_desc);
                    sqlCommand.ExecuteNonQuery();

                    // The insert returns no id, so the new row is found again by login inside the
                    // same transaction; [0] takes the first row returned for that login.
                    int Usr_id_New = System.Convert.ToInt32(TAdmUsr.GetDataByLogin(sqlConnection, sqlTransaction, Usr_login)[0].Usr_id);
                    ReturnValue = Usr_id_New;

                    sqltext = "SELECT grp_id FROM oit_master..grp_groups WHERE (grp_type = 'DE')";
                    sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                    // ExecuteScalar gives the first column of the first row with grp_type 'DE';
                    // with no such group it returns null, and Convert.ToInt32 turns that into 0,
                    // which is then inserted as the group id.
                    int def_grp_id = System.Convert.ToInt32(sqlCommand.ExecuteScalar());

                    sqltext = "INSERT INTO comusr_companyusers (com_id, usr_id, comusr_isactive) VALUES ({0}, {1}, {2})";
                    // The new user is linked to Com_id with the requested isActive, and to the
                    // default group in the same company with that group link always active.
                    sqltext = String.Format(sqltext, Com_id, Usr_id_New, isActive);
                    sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                    sqlCommand.ExecuteNonQuery();

                    sqltext = "INSERT INTO grpusr_groupusers (com_id, grp_id, usr_id, grpusr_isactive) VALUES ({0}, {1}, {2}, 1)";
                    sqltext = String.Format(sqltext, Com_id, def_grp_id, Usr_id_New);
                    sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                    sqlCommand.ExecuteNonQuery();

                    // Profiles are created after the links: one for the user and one for the user
                    // in Com_id.
                    TAdmVar.CreateUsrProfile(sqlConnection, sqlTransaction, Usr_id_New);
                    TAdmVar.CreateComUsrProfile(sqlConnection, sqlTransaction, Com_id, Usr_id_New);

                    //Audit Action
                    sqlCommand = new SqlCommand("sp_oit_auditusractsonusr", sqlConnection, sqlTransaction);
                    // Creation is audited twice, as an action row of type 6 and an attach row of
                    // type 11 for the company; both name the session user as the actor.
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@usr_id_audit", System.Convert.ToString(usr_id));
                    sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(6));
                    sqlCommand.Parameters.AddWithValue("@usr_id", System.Convert.ToString(Usr_id_New));

                    string aud_desc = "User <{0}> Created By User <{1}>";
                    aud_desc = String.Format(aud_desc, Usr_login, usr_login);
                    sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));

                    sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                    sqlCommand.ExecuteNonQuery();

                    //Audit AttachDetach
                    sqlCommand = new SqlCommand("sp_oit_auditattachdetachusrcom", sqlConnection, sqlTransaction);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@usr_id_audit", System.Convert.ToString(usr_id));
                    sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(11));
                    sqlCommand.Parameters.AddWithValue("@com_id", System.Convert.ToString(Com_id));
                    sqlCommand.Parameters.AddWithValue("@usr_id", System.Convert.ToString(Usr_id_New));

                    aud_desc = "User <{0}> Added By User <{1}> To The Company <{2}>";
                    // The company name is looked up by Com_id only for the audit text; an unknown
                    // Com_id makes [0] throw, which rolls back the whole creation when this method
                    // owns the transaction.
                    aud_desc = String.Format(aud_desc, Usr_login, usr_login, TAdmCom.GetDataByPk(sqlConnection, sqlTransaction, Com_id)[0].Com_nm);
                    sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));

                    sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                    sqlCommand.ExecuteNonQuery();
                }
                else
                {
                    // doModifyPassword 1 rewrites password, name and description and audits the
                    // reset; any other value updates only name and description, with no audit row.
                    if (doModifyPassword == 1)
                    {
                        //Changing the password

                        sqltext = "UPDATE usr_users SET usr_pwd = cast(@usr_pwd as varbinary(255)), usr_nm = @usr_nm, usr_desc = @usr_desc WHERE (usr_id = {0})";
                        sqltext = String.Format(sqltext, Usr_id);
                        sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                        sqlCommand.Parameters.Add("@usr_pwd", SqlDbType.VarChar).Value = PwdEncrypted;
                        sqlCommand.Parameters.AddWithValue("@usr_nm", Usr_nm);
                        sqlCommand.Parameters.AddWithValue("@usr_desc", Usr_desc);
                        sqlCommand.ExecuteNonQuery();
                        //Audit Action
                        sqlCommand = new SqlCommand("sp_oit_auditusractsonusr", sqlConnection, sqlTransaction);
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        // Unlike the other audit calls, the acting id goes in as an int here.
                        sqlCommand.Parameters.AddWithValue("@usr_id_audit", usr_id);
                        sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(42));
                        sqlCommand.Parameters.AddWithValue("@usr_id", System.Convert.ToString(Usr_id));

                        string aud_desc = "Password of user <{0}> was reset by user <{1}>.";
                        aud_desc = String.Format(aud_desc, Usr_login, usr_login);
                        sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));
                        sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                    
                        sqlCommand.ExecuteNonQuery();
                    }
                    else
                    { 
                        //Not changing the password
                        sqltext = "UPDATE usr_users SET usr_nm = @usr_nm, usr_desc = @usr_desc WHERE (usr_id = {0})";
                        sqltext = String.Format(sqltext, Usr_id);
                        sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                        sqlCommand.Parameters.AddWithValue("@usr_nm", Usr_nm);
                        sqlCommand.Parameters.AddWithValue("@usr_desc", Usr_desc);
                        sqlCommand.ExecuteNonQuery();
                    }


                    // Com_id -1 means no single company: the else branch below aligns all of the
                    // user's company links with isActive.
                    if (Com_id != -1)
                    {
                        //Not in the Security Module.
                        sqltext = "SELECT cast(comusr_companyusers.comusr_isactive as int) as comusr_isactive FROM oit_master..comusr_companyusers WHERE ((com_id = {0}) and (usr_id = {1}))";
                        sqltext = String.Format(sqltext, Com_id, Usr_id);
                        sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                        object ExecuteScalarResult = sqlCommand.ExecuteScalar();
                        // ExecuteScalar returns null when the user has no link to this company,
                        // which leads to the insert branch; an existing link is changed only when
                        // its state differs from isActive.
                        if (ExecuteScalarResult != null)
                        {
                            int comusr_isactive = System.Convert.ToInt32(ExecuteScalarResult);
                            if (comusr_isactive != isActive)
                            {
                                // State changes go through sp_oit_activateuser or
                                // sp_oit_inactivateuser, which receive the acting user id; this
                                // method writes no audit row of its own for them.
                                if (isActive == 1)
                                {
                                    //(user,false) -> (user,true)
                                    sqlCommand = new SqlCommand("sp_oit_activateuser", sqlConnection, sqlTransaction);
                                    sqlCommand.CommandType = CommandType.StoredProcedure;
                                    sqlCommand.Parameters.AddWithValue("@Com_id", Com_id);
                                    sqlCommand.Parameters.AddWithValue("@Usr_id", Usr_id);
                                    sqlCommand.Parameters.AddWithValue("@Usr_id_audit", usr_id);
                                    sqlCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    //(user,true) -> (user,false)
                                    sqlCommand = new SqlCommand("sp_oit_inactivateuser", sqlConnection, sqlTransaction);
                                    sqlCommand.CommandType = CommandType.StoredProcedure;
                                    sqlCommand.Parameters.AddWithValue("@Com_id", Com_id);
                                    sqlCommand.Parameters.AddWithValue("@Usr_id", Usr_id);
                                    sqlCommand.Parameters.AddWithValue("@Usr_id_audit", usr_id);
                                    sqlCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            sqltext = "INSERT INTO comusr_companyusers (com_id, usr_id, comusr_isactive) VALUES ({0}, {1}, {2})";
                            // A missing link is created with isActive as given, then its profile
                            // and an attach audit row of type 11 follow: the steps for a new user,
                            // without the group link.
                            sqltext = String.Format(sqltext, Com_id, Usr_id, isActive);
                            sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                            sqlCommand.ExecuteNonQuery();

                            TAdmVar.CreateComUsrProfile(sqlConnection, sqlTransaction, Com_id, Usr_id);

                            //Audit Attach
                            //(user,not exists) -> (user,true)
                            sqlCommand = new SqlCommand("sp_oit_auditattachdetachusrcom", sqlConnection, sqlTransaction);
                            sqlCommand.CommandType = CommandType.StoredProcedure;
                            sqlCommand.Parameters.AddWithValue("@usr_id_audit", System.Convert.ToString(usr_id));
                            sqlCommand.Parameters.AddWithValue("@actty_id", System.Convert.ToString(11));
                            sqlCommand.Parameters.AddWithValue("@com_id", System.Convert.ToString(Com_id));
                            sqlCommand.Parameters.AddWithValue("@usr_id", System.Convert.ToString(Usr_id));

                            string aud_desc = "User <{0}> added user <{1}> to the company <{2}>";
                            // The arguments follow this text's order, unlike the create branch:
                            // acting login first, then target login, then company name.
                            aud_desc = String.Format(aud_desc, usr_login, Usr_login, TAdmCom.GetDataByPk(sqlConnection, sqlTransaction, Com_id)[0].Com_nm);
                            sqlCommand.Parameters.AddWithValue("@aud_desc", aud_desc.Replace("'", "''"));

                            sqlCommand.Parameters.AddWithValue("@aud_isauto", System.Convert.ToString(0));
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                    else 
                    {
                        //Security Module
                        sqltext = "SELECT com_id, usr_id, cast(comusr_isactive as int) as comusr_isactive FROM oit_master..comusr_companyusers WHERE (usr_id = {0})";
                        // Every company link of the user is read into a DataSet, so no reader is
                        // still open when the stored procedures below run on the same connection.
                        sqltext = String.Format(sqltext, Usr_id);
                        sqlCommand = new SqlCommand(sqltext, sqlConnection, sqlTransaction);
                        SqlDataAdapter localdbda = new SqlDataAdapter(sqlCommand);
                        DataSet localds = new DataSet();
                        localdbda.Fill(localds);
                        // Each link whose state differs from isActive is switched by the matching
                        // procedure, and links already in that state are skipped. Example: links
                        // (company 1, active) and (company 2, inactive) with isActive 0 call
                        // sp_oit_inactivateuser for company 1 only.
                        for (int i = 0; i < localds.Tables[0].Rows.Count; i++)
                        { 
                            int comusr_isactive = System.Convert.ToInt32(localds.Tables[0].Rows[i]["comusr_isactive"].ToString());
                            if (comusr_isactive != isActive)
                            {
                                if (isActive == 1)
                                {
                                    //(user,false) -> (user,true)
                                    sqlCommand = new SqlCommand("sp_oit_activateuser", sqlConnection, sqlTransaction);
                                    sqlCommand.CommandType = CommandType.StoredProcedure;
                                    sqlCommand.Parameters.AddWithValue("@Com_id", System.Convert.ToInt32(localds.Tables[0].Rows[i]["com_id"].ToString()));
                                    sqlCommand.Parameters.AddWithValue("@Usr_id", System.Convert.ToInt32(localds.Tables[0].Rows[i]["usr_id"].ToString()));
                                    sqlCommand.Parameters.AddWithValue("@Usr_id_audit", usr_id);
                                    sqlCommand.ExecuteNonQuery();
                                }
                                else
                                {
                                    //(user,true) -> (user,false)
                                    sqlCommand = new SqlCommand("sp_oit_inactivateuser", sqlConnection, sqlTransaction);
                                    sqlCommand.CommandType = CommandType.StoredProcedure;
                                    sqlCommand.Parameters.AddWithValue("@Com_id", System.Convert.ToInt32(localds.Tables[0].Rows[i]["com_id"].ToString()));
                                    sqlCommand.Parameters.AddWithValue("@Usr_id", System.Convert.ToInt32(localds.Tables[0].Rows[i]["usr_id"].ToString()));
                                    sqlCommand.Parameters.AddWithValue("@Usr_id_audit", usr_id);
                                    sqlCommand.ExecuteNonQuery();
                                }
                            }
                        }
                     }
                }

                // Only an own transaction is committed; a caller's transaction stays open for the
                // caller.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch
            {
                // Any failure rolls back an own transaction, including the license check, lookups
                // and audit calls, and the exception is rethrown unchanged.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }

                throw;
            }
            finally
            {
                // The own transaction is disposed first and the own connection is closed after it;
                // caller-owned objects are left alone.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }

            // Reached only when no exception escaped: the new id after a creation, or the passed
            // Usr_id after an update.
            return ReturnValue;
        }
    }
}
