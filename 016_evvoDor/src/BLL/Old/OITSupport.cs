/*
 * Serves the support site's tasks against the master database. ValidateLogin must succeed first:
 * it stores the trimmed, lower-cased login under SessionKey. IsValid only checks that key, and
 * every other task calls it before touching the database. Each task opens its own master
 * connection and closes it in finally. The two tasks that write run in one transaction, committed
 * on success and rolled back on any exception, which is then rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Msc;

namespace evvoDor.BLL.Old
{
    /// <summary>
    /// The support site's tasks. A support login is a super user (usr_type 'SU') with his own
    /// password; it is kept in the ASP.NET session. Every task answers "true" or "false".
    /// </summary>
    public class OITSupport
    {
        /// <summary>
        /// Key of the ASP.NET session entry holding the logged-in support login; its presence alone
        /// is what IsValid tests.
        /// </summary>
        private const string SessionKey = "oitsupport_login";

        public static string ValidateLogin(string Usr_login, string Usr_pwd, HttpSessionState Session)
        {
            // Removing the key first means any failed attempt, including one that throws, leaves
            // the session logged out.
            Session.Remove(SessionKey);
            // Logins are looked up in lower case, so " Admin " is matched as "admin"; a null login
            // throws here.
            Usr_login = Usr_login.Trim().ToLower();
            SqlConnection sqlConnection = OITDatabase.GetMasterConnectionForWindows();
            try
            {
                SqlCommand sqlCommand = new SqlCommand("SELECT cast(usr_pwd as varchar(255)) as usr_pwd FROM oit_master..usr_users WHERE (usr_login = @usr_login) AND (usr_type = 'SU')", sqlConnection);
                sqlCommand.Parameters.AddWithValue("@usr_login", Usr_login);
                // ExecuteScalar gives null when no row matches, so an unknown login and a login
                // that is not 'SU' both fail below.
                object usr_pwd = sqlCommand.ExecuteScalar();
                // A super user whose password is still empty gets the initial one at his first login.
                if (usr_pwd != null && usr_pwd.ToString() == "")
                {
                    TAdmUsr.ResetEmptyPassword(sqlConnection, null, Usr_login);
                    // The same command runs again to read the password ResetEmptyPassword wrote.
                    usr_pwd = sqlCommand.ExecuteScalar();
                }
                // The stored value must equal what GetEncryptedValue derives from the login and
                // the given password.
                if (usr_pwd == null || usr_pwd.ToString() != OITLicense.GetEncryptedValue(Usr_login, Usr_pwd, Usr_pwd))
                {
                    return "false";
                }
                Session[SessionKey] = Usr_login;
                return "true";
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        public static string IsValid(HttpSessionState Session, HttpContext Context)
        {
            return (Session[SessionKey] != null) ? "true" : "false";
        }

        /// <summary>
        /// The registered machines, name first.
        /// </summary>
        public static DataTable GetMachines(HttpSessionState Session, HttpContext Context)
        {
            DataTable dataTable = new DataTable("mac_machines");
            // A caller who is not logged in gets an empty table named mac_machines rather than an
            // error.
            if (IsValid(Session, Context) != "true")
            {
                return dataTable;
            }
            SqlConnection sqlConnection = OITDatabase.GetMasterConnectionForWindows();
            try
            {
                SqlDataAdapter dataAdapter = new SqlDataAdapter(new SqlCommand("SELECT mac_nm, mac_id FROM oit_master..mac_machines ORDER BY mac_nm", sqlConnection));
                dataAdapter.Fill(dataTable);
                return dataTable;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Unregisters a machine. The machines checksum kept under "LastError" loses the machine's
        /// characters, as OITLicense.RegisterMachine added them.
        /// </summary>
        public static string DeleteMachine(HttpSessionState Session, HttpContext Context, string Mac_nm)
        {
            if (IsValid(Session, Context) != "true")
            {
                return "false";
            }
            SqlConnection sqlConnection = OITDatabase.GetMasterConnectionForWindows();
            // Checksum read, delete and checksum write share this transaction, so they succeed or
            // fail together.
            SqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
            try
            {
                int lint_checkSum = OITLicense.GetAndCheckMachinesChecksum(sqlConnection, sqlTransaction);
                SqlCommand sqlCommand = new SqlCommand("DELETE FROM oit_master..mac_machines WHERE (mac_nm = @mac_nm)", sqlConnection, sqlTransaction);
                sqlCommand.Parameters.AddWithValue("@mac_nm", Mac_nm);
                int num = sqlCommand.ExecuteNonQuery();
                // No matching machine: rolling back leaves the stored checksum untouched and the
                // task reports false.
                if (num == 0)
                {
                    sqlTransaction.Rollback();
                    return "false";
                }
                foreach (char lchr in Mac_nm)
                {
                    // Each character code is subtracted once per deleted row; for "AB" with one
                    // row deleted, 65 + 66 = 131 comes off the checksum.
                    lint_checkSum -= lchr * num;
                }
                TAdmVar.SetProfileVariable(sqlConnection, sqlTransaction, null, "LastError", lint_checkSum.ToString());
                sqlTransaction.Commit();
                return "true";
            }
            catch
            {
                // The caller gets the exception rather than "false".
                sqlTransaction.Rollback();
                throw;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Gives the administrator (usr_id 1) back the initial password of TAdmUsr.ResetEmptyPassword.
        /// </summary>
        public static string ResetAdminPassword(HttpSessionState Session, HttpContext Context)
        {
            if (IsValid(Session, Context) != "true")
            {
                return "false";
            }
            SqlConnection sqlConnection = OITDatabase.GetMasterConnectionForWindows();
            SqlTransaction sqlTransaction = sqlConnection.BeginTransaction();
            try
            {
                // The login is read before the password is cleared, because ResetEmptyPassword
                // works by login.
                string Usr_login = TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, 1)[0].Usr_login;
                SqlCommand sqlCommand = new SqlCommand("UPDATE oit_master..usr_users SET usr_pwd = NULL WHERE (usr_id = 1)", sqlConnection, sqlTransaction);
                sqlCommand.ExecuteNonQuery();
                TAdmUsr.ResetEmptyPassword(sqlConnection, sqlTransaction, Usr_login);
                sqlTransaction.Commit();
                return "true";
            }
            catch
            {
                sqlTransaction.Rollback();
                throw;
            }
            finally
            {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }
    }
}
