using System;
using System.Data;
using System.Data.SqlClient;
using evvoDor.BLL.Msc;

namespace evvoDor.BLL.Old
{
    /// <summary>
    /// The application session behind an AppSessionId. Each session keeps its variables as rows
    /// of oit_master..appsess_appsession (appsess_id, appsess_var, appsess_val, appsess_dt):
    /// usr_login and usr_islicensed from NewSession; usr_id, usr_type and license_used once the
    /// login is validated; com_id and com_db while a company is open. appsess_dt is the time of
    /// the session's last use; a session unused for SessionTimeoutMinutes has expired.
    /// A null connection makes a method open its own master connection and close it again.
    /// </summary>
    public class OITSession
    {
        public const int SessionTimeoutMinutes = 720;

        #region Helpers
        private static object Execute(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, bool scalar, string sqlString, params object[] nameValues)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetMasterConnectionForWindows();
                    sqlTransaction = null;
                }
                SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConnection, sqlTransaction);
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                }
                if (scalar)
                {
                    return sqlCommand.ExecuteScalar();
                }
                return sqlCommand.ExecuteNonQuery();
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

        private static bool IsActive(SqlConnection sqlConnection, SqlTransaction sqlTransaction, string AppSessionId)
        {
            if (AppSessionId == null)
            {
                return false;
            }
            int count = Convert.ToInt32(Execute(sqlConnection, sqlTransaction, true,
                "SELECT COUNT(*) FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id) AND (appsess_dt >= @appsess_dt)",
                "@appsess_id", AppSessionId, "@appsess_dt", DateTime.Now.AddMinutes(-SessionTimeoutMinutes)));
            if (count == 0)
            {
                return false;
            }
            Execute(sqlConnection, sqlTransaction, false, "UPDATE oit_master..appsess_appsession SET appsess_dt = @appsess_dt WHERE (appsess_id = @appsess_id)",
                "@appsess_id", AppSessionId, "@appsess_dt", DateTime.Now);
            return true;
        }
        #endregion

        /// <summary>
        /// Opens a session for Usr_login, not yet logged in, and returns its id.
        /// </summary>
        public static string NewSession(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Usr_login, bool Licensed, string ClientIP)
        {
            string AppSessionId = Guid.NewGuid().ToString();
            SetSessionVariableValue(sqlConnectionDef, sqlTransactionDef, AppSessionId, "usr_login", Usr_login);
            SetSessionVariableValue(sqlConnectionDef, sqlTransactionDef, AppSessionId, "usr_islicensed", Licensed ? "true" : "false");
            SetSessionVariableValue(sqlConnectionDef, sqlTransactionDef, AppSessionId, "client_ip", ClientIP);
            return AppSessionId;
        }

        /// <summary>
        /// True while the session is alive and its login has been validated (usr_id is set).
        /// </summary>
        public static bool HasUserLoggedIn(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId)
        {
            if (!IsActive(sqlConnectionDef, sqlTransactionDef, AppSessionId))
            {
                return false;
            }
            return Execute(sqlConnectionDef, sqlTransactionDef, true,
                "SELECT appsess_val FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id) AND (appsess_var = 'usr_id')", "@appsess_id", AppSessionId) != null;
        }

        /// <summary>
        /// As HasUserLoggedIn, and the session's user may use company Com_id (the company open in
        /// the session, or another one, as the clients' import and export read and write two).
        /// </summary>
        public static bool HasUserLoggedInNew(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, int Com_id)
        {
            if (!HasUserLoggedIn(sqlConnectionDef, sqlTransactionDef, AppSessionId))
            {
                return false;
            }
            return Convert.ToInt32(Execute(sqlConnectionDef, sqlTransactionDef, true,
                "SELECT COUNT(*) FROM oit_master..comusr_companyusers cu JOIN oit_master..com_company c ON (c.com_id = cu.com_id) WHERE (cu.com_id = @com_id) AND (cu.comusr_isactive = 1) AND (c.com_isactive = 1) AND cu.usr_id = (SELECT appsess_val FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id) AND (appsess_var = 'usr_id'))",
                "@com_id", Com_id, "@appsess_id", AppSessionId)) > 0;
        }

        /// <summary>
        /// Throws OITException "00004" when the session has no such variable.
        /// </summary>
        public static string GetSessionVariableValue(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string VariableName)
        {
            object value = Execute(sqlConnectionDef, sqlTransactionDef, true,
                "SELECT appsess_val FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id) AND (appsess_var = @appsess_var)",
                "@appsess_id", AppSessionId, "@appsess_var", VariableName);
            if (value == null)
            {
                throw new OITException("00004", VariableName);
            }
            return (value == DBNull.Value) ? null : value.ToString();
        }

        public static void SetSessionVariableValue(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string VariableName, string VariableValue)
        {
            int num = Convert.ToInt32(Execute(sqlConnectionDef, sqlTransactionDef, false,
                "UPDATE oit_master..appsess_appsession SET appsess_val = @appsess_val, appsess_dt = @appsess_dt WHERE (appsess_id = @appsess_id) AND (appsess_var = @appsess_var)",
                "@appsess_id", AppSessionId, "@appsess_var", VariableName, "@appsess_val", VariableValue, "@appsess_dt", DateTime.Now));
            if (num == 0)
            {
                Execute(sqlConnectionDef, sqlTransactionDef, false,
                    "INSERT INTO oit_master..appsess_appsession (appsess_id, appsess_var, appsess_val, appsess_dt) VALUES (@appsess_id, @appsess_var, @appsess_val, @appsess_dt)",
                    "@appsess_id", AppSessionId, "@appsess_var", VariableName, "@appsess_val", VariableValue, "@appsess_dt", DateTime.Now);
            }
        }

        public static void RemoveSessionVariable(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string VariableName)
        {
            Execute(sqlConnectionDef, sqlTransactionDef, false, "DELETE FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id) AND (appsess_var = @appsess_var)",
                "@appsess_id", AppSessionId, "@appsess_var", VariableName);
        }

        /// <summary>
        /// Removes every session, other than AppSessionId, that has not been used for
        /// SessionTimeoutMinutes.
        /// </summary>
        public static void RemoveExpiredSessions(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId)
        {
            Execute(sqlConnectionDef, sqlTransactionDef, false,
                "DELETE FROM oit_master..appsess_appsession WHERE (appsess_id <> @appsess_id) AND appsess_id IN (SELECT s.appsess_id FROM (SELECT appsess_id, MAX(appsess_dt) AS appsess_dt FROM oit_master..appsess_appsession GROUP BY appsess_id) AS s WHERE s.appsess_dt < @appsess_dt)",
                "@appsess_id", AppSessionId ?? "", "@appsess_dt", DateTime.Now.AddMinutes(-SessionTimeoutMinutes));
        }

        public static void Logout(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId)
        {
            Execute(sqlConnectionDef, sqlTransactionDef, false, "DELETE FROM oit_master..appsess_appsession WHERE (appsess_id = @appsess_id)", "@appsess_id", AppSessionId);
        }

        /// <summary>
        /// Ends session KillAppSessionId on behalf of the logged-in session AppSessionId; only the
        /// sessions of the same login can be ended this way.
        /// </summary>
        public static void KillSession(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string AppSessionId, string KillAppSessionId)
        {
            Execute(sqlConnectionDef, sqlTransactionDef, false,
                "DELETE FROM oit_master..appsess_appsession WHERE (appsess_id = @kill_id) AND EXISTS (SELECT k.appsess_id FROM oit_master..appsess_appsession AS k, oit_master..appsess_appsession AS s "
                + "WHERE (k.appsess_id = @kill_id) AND (k.appsess_var = 'usr_login') AND (s.appsess_id = @appsess_id) AND (s.appsess_var = 'usr_login') AND (k.appsess_val = s.appsess_val))",
                "@kill_id", KillAppSessionId, "@appsess_id", AppSessionId);
        }

        /// <summary>
        /// True when Usr_login is logged in (usr_id set) in a session that has not expired.
        /// </summary>
        public static bool AnyOtherSessions(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Usr_login)
        {
            return Convert.ToInt32(Execute(sqlConnectionDef, sqlTransactionDef, true,
                "SELECT COUNT(*) FROM oit_master..appsess_appsession AS l INNER JOIN oit_master..appsess_appsession AS u ON (u.appsess_id = l.appsess_id) AND (u.appsess_var = 'usr_id') "
                + "WHERE (l.appsess_var = 'usr_login') AND (l.appsess_val = @usr_login) AND (u.appsess_dt >= @appsess_dt)",
                "@usr_login", Usr_login, "@appsess_dt", DateTime.Now.AddMinutes(-SessionTimeoutMinutes))) > 0;
        }
    }
}
