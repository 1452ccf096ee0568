/*
 * Reads, checks and changes folder records in a company database and their mirror rows in the
 * shared oit_master database, all through static methods. Read and permission methods take an
 * optional connection and transaction: given none, they open a company connection and close it in
 * finally, and otherwise the caller's connection stays open. Permission checks match active rows
 * in usrfldopr_userfolderoperations against the folder and the ancestors that oit_folder_matrix
 * lists for it. Create, rename, move and template methods work on the caller's connection and
 * transaction, refresh the matrix and path procedures, and call an audit procedure at the end.
 * Before reparenting, MoveFolder revokes grants from a delimited list that OITFolderMoved2 builds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using evvoDor.nordetraCompanyTableAdapters;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Adm;

namespace evvoDor.BLL.Dms
{
    using OIT_FolderDataTable = nordetraCompany.OIT_FolderDataTable;

    /// <summary>
    /// Holds no state. Every member is static or a nested enum, so calls share only the connection
    /// and transaction passed from one to the next.
    /// </summary>
    public class TDmsFldr
    {
        
        #region GetDataBy Methods

        /// <summary>
        /// Fetches the folder row with this rec id as a typed table, empty when no row matches.
        /// Most read methods below repeat this connection pattern. The finally block tests the
        /// sqlConnectionDef argument, not the local, so only a connection opened here is closed,
        /// and a connection passed in stays open for its caller.
        /// </summary>
        public static OIT_FolderDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Fldr_id)
        {
            // The locals start as the caller's objects and are replaced only when no connection
            // was given.
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                OIT_FolderTableAdapter ta = new OIT_FolderTableAdapter();
                ta.Connection = globalSqlConnection;
                // A caller's connection may carry a pending transaction. SqlClient rejects a
                // command on such a connection unless its Transaction property names that
                // transaction, so the transaction is passed through even for a plain read.
                ta.Transaction = globalSqlTransaction;
                // ChangeFolderProperty, CreateFolder and MoveFolder index row 0 of this table
                // directly, so they need the id to exist or they throw.
                return ta.GetDataByPk(Fldr_id);
            }
            finally
            {
                // Only a connection this method opened is closed, and the same test guards every
                // finally block of this shape below.
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Same connection handling as GetDataByPk. The rows come from the adapter's
        /// GetDataByPshAndAtr query for the given Psh_id and Atr_id, so the result can hold several
        /// rows or none.
        /// </summary>
        public static OIT_FolderDataTable GetDataByPshAndAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Psh_id, string Atr_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                OIT_FolderTableAdapter ta = new OIT_FolderTableAdapter();
                ta.Connection = globalSqlConnection;
                ta.Transaction = globalSqlTransaction;
                return ta.GetDataByPshAndAtr(Psh_id, Atr_id);
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Same connection handling as GetDataByPk. It returns whatever the adapter's
        /// GetDataByActiveSiteCabFldrName query yields for the name, which may be several rows or
        /// none.
        /// </summary>
        public static OIT_FolderDataTable GetDataByActiveSiteCabFldrName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Fldr_name)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                OIT_FolderTableAdapter ta = new OIT_FolderTableAdapter();
                ta.Connection = globalSqlConnection;
                ta.Transaction = globalSqlTransaction;
                return ta.GetDataByActiveSiteCabFldrName(Fldr_name);
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored path text for the rec id. When no row matches, ExecuteScalar gives
        /// null and so does this method. When the row holds NULL, the DBNull value converts to an
        /// empty string.
        /// </summary>
        public static string GetFolderPath(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, long Rec_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                // The path is read from oit_folder_name_path, which CreateFolder and
                // ChangeFolderProperty refresh through sp_set_folder_path.
                string lstrSql = @"SELECT Folder_Path FROM oit_folder_name_path " +
                              "WHERE Rec_id = {0}";
                // Rec_id is a long and is written into the text as plain digits, so 42 gives WHERE
                // Rec_id = 42.
                lstrSql = string.Format(lstrSql, Rec_id);
                SqlCommand command = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);
                object ret = command.ExecuteScalar();
                if (ret == null)
                {
                    return null;
                }
                else
                {
                    return ret.ToString();
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns false if the name contains a backslash, slash, colon, asterisk, question mark,
        /// double quote, angle bracket, pipe, line feed or carriage return. The checks do not stop
        /// at the first hit, but the result is the same. An empty string returns true and a null
        /// throws. For example, "Q1/Q2" gives false.
        /// </summary>
        public static bool IsFolderNameValid(string lstrTmp)
        {
            bool lbolRet;

            lbolRet = true;
            if (lstrTmp.IndexOf('\\') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('/') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf(':') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('*') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('?') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('"') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('<') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('>') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('|') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('\n') > -1)
            {
                lbolRet = false;
            }

            if (lstrTmp.IndexOf('\r') > -1)
            {
                lbolRet = false;
            }
            return lbolRet;
        }

        /// <summary>
        /// Replaces each character that IsFolderNameValid rejects with a space, one for one, so the
        /// length is kept and nothing is trimmed: "Q1: Report?" becomes "Q1  Report ". CreateFolder
        /// and ChangeFolderProperty trim the result only to test for a name made wholly of spaces,
        /// which they reject.
        /// </summary>
        public static string ReturnValidFileFolderName(string lstrTmp)
        {
            string lstrRet;

            lstrRet = lstrTmp;
            lstrRet = lstrRet.Replace('\\', ' ');
            lstrRet = lstrRet.Replace('/', ' ');
            lstrRet = lstrRet.Replace(':', ' ');
            lstrRet = lstrRet.Replace('*', ' ');
            lstrRet = lstrRet.Replace('?', ' ');
            lstrRet = lstrRet.Replace('"', ' ');
            lstrRet = lstrRet.Replace('<', ' ');
            lstrRet = lstrRet.Replace('>', ' ');
            lstrRet = lstrRet.Replace('|', ' ');
            lstrRet = lstrRet.Replace('\n', ' ');
            lstrRet = lstrRet.Replace('\r', ' ');
            return lstrRet;
        }

        /// <summary>
        /// Returns true when GetDataByPk finds at least one row for the id, and false for an empty
        /// table.
        /// </summary>
        public static bool FolderExists(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Rec_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                OIT_FolderDataTable ldt;

                // The resolved connection is passed down, so GetDataByPk never closes it. Only
                // this method's finally block closes a connection it opened itself.
                ldt = TDmsFldr.GetDataByPk(Com_id, globalSqlConnection, globalSqlTransaction, Rec_id);
                if (ldt.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a comma list of the operation ids the user holds actively on the folder, directly
        /// or through any ancestor, then adds the ids implied by id 3. UNION removes duplicates.
        /// With no ORDER BY, the order of the ids follows the server. When no rows come back, the
        /// result is an empty string.
        /// </summary>
        public static string GetAllowedOperationList(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, long Rec_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                string lstrSql;
                SqlCommand lcom;
                SqlDataReader lrdr;
                string lstrRet;
                bool hasRec;
                bool lbol6;
                bool lbol13;
                bool lbol5;
                bool lbol3;

                // The first select covers grants on the folder itself. The second joins the
                // oit_folder_matrix rows whose child is the folder to the grants on each
                // parent_rec_id, so inherited grants count too.
                lstrSql = "select opr_id " +
                          "from oit_master..usrfldopr_userfolderoperations " +
                          "where " +
                            "(com_id = {0}) and " +
                            "(usr_id = {1}) and " +
                            "(rec_id = {2}) and " +
                            "(usrfldopr_isactive = 1) " +
                          "UNION " +
                          "select opr_id " +
                          "from oit_master..usrfldopr_userfolderoperations a, oit_folder_matrix b " +
                          "where " +
                          "( " +
                            "(a.com_id = {0}) and " +
                            "(a.usr_id = {1}) and " +
                            "(a.usrfldopr_isactive = 1) and " +
                            "(b.child_rec_id = {2}) and " +
                            "(a.rec_id = b.parent_rec_id) " +
                          ")";
                // The ids are numeric and are formatted straight into the text in the order
                // company, user, folder, matching {0}, {1} and {2}.
                lstrSql = string.Format(lstrSql, Com_id, Usr_id, Rec_id);

                lcom = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);
                lrdr = lcom.ExecuteReader();
                lstrRet = "";
                hasRec = false;
                lbol3 = false;
                lbol5 = false;
                lbol6 = false;
                lbol13 = false;
                // hasRec puts a comma before every id except the first, so no leading or trailing
                // comma appears.
                while (lrdr.Read())
                {
                    if (hasRec)
                    {
                        lstrRet += ",";
                    }
                    hasRec = true;
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 5)
                    {
                        lbol5 = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 13)
                    {
                        lbol13 = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 6)
                    {
                        lbol6 = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 3)
                    {
                        lbol3 = true;
                    }
                    lstrRet += Convert.ToInt32(lrdr["opr_id"].ToString());
                }
                // The reader is closed before the implied ids are appended. The string alone
                // carries the result from here.
                lrdr.Close();
                // When 3 is held, 13 is appended unless it is already there, and 6 is appended
                // when 5 is held and 6 is not. For example, rows 3 and 5 give "3,5" and then
                // "3,5,13,6", while rows 3, 13 and 6 stay "3,13,6". Without 3 the list is returned
                // unchanged, so an empty list stays empty.
                if (lbol3)
                {
                    if (!lbol13)
                    {
                        lstrRet += ",";
                        lstrRet += "13";
                        if (lbol5 && !lbol6)
                        {
                            lstrRet += ",";
                            lstrRet += "6";
                        }
                    }
                    else
                    {
                        if (lbol5 && !lbol6)
                        {
                            lstrRet += ",";
                            lstrRet += "6";
                        }
                    }
                }
                return lstrRet;
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetAllowedOperationList but returns only the ids actually granted, with no
        /// implied additions. DISTINCT removes repeats across the folder and its ancestors, and no
        /// rows give an empty string.
        /// </summary>
        public static string GetActualOperationList(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int Rec_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                string lstrSql;
                SqlCommand lcom;
                SqlDataReader lrdr;
                string lstrRet;
                bool hasRec;

                // The IN list is the folder's own id plus each parent_rec_id that the matrix lists
                // for it as child. UNION ALL is enough here because the DISTINCT in the outer
                // select removes repeats.
                lstrSql = "select DISTINCT opr_id " +
                          "from oit_master..usrfldopr_userfolderoperations " +
                          "where " +
                          "( " +
                            "(com_id = {0}) and " +
                            "(usr_id = {1}) and " +
                            "(usrfldopr_isactive = 1) and " +
                            "( " +
                              "rec_id IN " +
                              "( " +
                                "select {2} " +
                                "UNION ALL " +
                                "select mt.parent_rec_id " +
                                "from oit_folder_matrix mt " +
                                "where ((mt.child_rec_id = {2})) " +
                              ")" +
                            ")" +
                          ") ";
                // Rec_id fills both {2} slots: the folder itself and the matrix filter.
                lstrSql = string.Format(lstrSql, Com_id, Usr_id, Rec_id);

                lcom = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);
                lrdr = lcom.ExecuteReader();
                lstrRet = "";
                hasRec = false;
                while (lrdr.Read())
                {
                    if (hasRec)
                    {
                        lstrRet += ",";
                    }
                    hasRec = true;
                    lstrRet += lrdr["opr_id"].ToString();
                }
                lrdr.Close();
                return lstrRet;
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether Opr_id appears in GetActualOperationList. Matching is on whole
        /// comma-separated items, so 3 does not match "13". An empty list splits into one empty
        /// item and yields false. For example, the list "3,13" and Opr_id 13 give true.
        /// </summary>
        public static bool IsActualOperationEnabled(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int Rec_id, int Opr_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                string lstrRet;

                // The list comes from the same connection and transaction, so the nested call
                // leaves the connection open.
                lstrRet = TDmsFldr.GetActualOperationList(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, Rec_id);
                string[] larrTmp;

                larrTmp = lstrRet.Split(',');
                int lintCount;
                bool lboStop;

                lboStop = false;
                // The break alone ends the loop. lboStop also carries the result out of it.
                for (lintCount = 0; lintCount < larrTmp.Length && !lboStop; lintCount++)
                {
                    if (larrTmp[lintCount] == Convert.ToString(Opr_id))
                    {
                        lboStop = true;
                        break;
                    }
                }
                if (lboStop)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same test as IsActualOperationEnabled, but against GetAllowedOperationList. Ids
        /// 13 and 6 that are only implied by 3 therefore count as enabled here. For example, a user
        /// granted only 3 gets true for 13.
        /// </summary>
        public static bool IsOperationEnabled(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int Rec_id, int Opr_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                string lstrRet;

                // Passing the resolved connection down keeps GetAllowedOperationList from opening
                // or closing one of its own.
                lstrRet = TDmsFldr.GetAllowedOperationList(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, Rec_id);
                string[] larrTmp;

                larrTmp = lstrRet.Split(',');
                int lintCount;
                bool lboStop;

                lboStop = false;
                for (lintCount = 0; lintCount < larrTmp.Length && !lboStop; lintCount++)
                {
                    if (larrTmp[lintCount] == Convert.ToString(Opr_id))
                    {
                        lboStop = true;
                        break;
                    }
                }
                if (lboStop)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the user holds an active grant of Opr_id on the folder or an ancestor.
        /// Unlike IsOperationEnabled, it looks only at real grant rows and not at the ids implied
        /// by 3.
        /// </summary>
        private static bool ValidateOperation(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int Rec_id, int Opr_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                string lstrSql;
                SqlCommand lcom;
                int lintCount;

                lstrSql = "select count(*) " +
                          "from oit_master..opr_operations " +
                          "where " +
                          "( " +
                            "(opr_id = {0}) " +
                          ")";

                // The first query checks only that the operation id exists, whatever the user.
                lstrSql = string.Format(lstrSql, Opr_id);
                lcom = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);
                lintCount = Convert.ToInt32(lcom.ExecuteScalar());
                // An id missing from oit_master..opr_operations is an error, not a false answer:
                // an OITException is thrown carrying the id.
                if (lintCount == 0)
                {
                    OITException lexc = new OITException("00013", Opr_id);
                    throw lexc;
                }

                lstrSql = "select '1' " +
                         "from oit_master..usrfldopr_userfolderoperations " +
                         "where " +
                         "( " +
                           "(com_id = {0}) and " +
                           "(usr_id = {1}) and " +
                           "(opr_id = {2}) and " +
                           "(usrfldopr_isactive = 1) and " +
                           "rec_id IN " +
                           "( " +
                             "select {3} " +
                             "UNION ALL " +
                             "select mt.parent_rec_id " +
                             "from oit_folder_matrix mt " +
                             "where ((mt.child_rec_id = {3})) " +
                           ") " +
                         ")";

                lstrSql = string.Format(lstrSql, Com_id, Usr_id, Opr_id, Rec_id);
                lcom = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);

                object lobj;
                // The select returns '1' per matching row. ExecuteScalar gives null when there are
                // none, which means no grant.
                lobj = lcom.ExecuteScalar();
                if (lobj == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Allows a move when the user holds 6 on the target and 13 on the current folder. Each is
        /// checked with ValidateOperation, so only real grants count. Either check may throw if its
        /// id is unknown to opr_operations.
        /// </summary>
        private static bool IsGenericMove(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int current_recid, int target_recid)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                bool lbolTest1;

                lbolTest1 = TDmsFldr.ValidateOperation(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, target_recid, 6);
                if (lbolTest1)
                {
                    // This check runs only after the target check has passed, so a failed target
                    // test skips the query on the current folder.
                    lbolTest1 = TDmsFldr.ValidateOperation(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, current_recid, 13);
                    if (lbolTest1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rec_id of a folder where the user holds Opr_id actively, either the given
        /// folder or an ancestor, or -1 when there is none. ExecuteScalar takes only the first row,
        /// and the query has no ORDER BY. When grants exist at several levels, the level returned
        /// follows the server's row order.
        /// </summary>
        private static int GetIntroducersRecId(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int Rec_id, int Opr_id)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                int lintRet;
                string lstrSql;
                SqlCommand lcom;


                lintRet = -1;
                lstrSql = "select rec_id " +
                         "from oit_master..usrfldopr_userfolderoperations " +
                         "where " +
                         "( " +
                           "(opr_id = {0}) and " +
                           "(com_id = {1}) and " +
                           "(usr_id = {2}) and " +
                           "(usrfldopr_isactive = 1) and " +
                           "(rec_id IN " +
                             "( " +
                             "select {3} " +
                             "UNION ALL " +
                             "select mt.parent_rec_id " +
                             "from oit_folder_matrix mt " +
                             "where ((mt.child_rec_id = {3})) " +
                             ") " +
                           ")" +
                         ") ";
                lstrSql = string.Format(lstrSql, Opr_id, Com_id, Usr_id, Rec_id);
                lcom = new SqlCommand(lstrSql, globalSqlConnection, globalSqlTransaction);
                object lobj;
                // ExecuteScalar yields null when no grant row qualifies, which maps to -1 below.
                lobj = lcom.ExecuteScalar();
                if (lobj == null)
                {
                    lintRet = -1;
                }
                else
                {
                    lintRet = Convert.ToInt32(lobj);
                }
                return lintRet;
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the user may move current_recid under target_recid. A 0 for either id
        /// denies at once. The rule in IsGenericMove is tried first. Failing that, the user needs 5
        /// on the target, and the folders whose op-3 grants cover the target and the current folder
        /// must resolve to the same rec id.
        /// </summary>
        public static bool AllowMoveOperation(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Usr_id, int current_recid, int target_recid)
        {
            SqlConnection globalSqlConnection = sqlConnectionDef;
            SqlTransaction globalSqlTransaction = sqlTransactionDef;

            try
            {
                if (globalSqlConnection == null)
                {
                    globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                // This return comes before any query but after a connection may have been opened,
                // which the finally block closes.
                if (current_recid == 0 || target_recid == 0)
                {
                    return false;
                }
                if (TDmsFldr.IsGenericMove(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, current_recid, target_recid))
                {
                    return true;
                }
                bool lbolTest1;
                // Holding 5 on the target is the entry condition for the op-3 comparison. Without
                // it the answer is false.
                lbolTest1 = TDmsFldr.ValidateOperation(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, target_recid, 5);
                int lintTest1;
                int lintTest2;
                if (lbolTest1)
                {
                    // For example, the user holds 3 only on folder 10, and both target 12 and
                    // current 15 lie under 10, so both lookups give 10 and the move is allowed. If
                    // the target has no op-3 grant anywhere up its path, the -1 result denies.
                    lintTest1 = TDmsFldr.GetIntroducersRecId(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, target_recid, 3);
                    if (lintTest1 == -1)
                    {
                        return false;
                    }
                    // When the current folder has no op-3 grant, lintTest2 is -1. lintTest1 is
                    // already known not to be -1, so the equality test below returns false.
                    lintTest2 = TDmsFldr.GetIntroducersRecId(Com_id, globalSqlConnection, globalSqlTransaction, Usr_id, current_recid, 3);
                    if (lintTest1 == -1)
                    {
                        return false;
                    }
                    // The test compares the folder ids where the grants sit, not the grants
                    // themselves. Two separate op-3 grants at different levels give different ids
                    // and deny the move.
                    if (lintTest1 == lintTest2)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (sqlConnectionDef == null)
                {
                    if (globalSqlConnection != null)
                    {
                        globalSqlConnection.Close();
                        globalSqlConnection.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The ordinals serve as column positions in the DataTable that OITFolderMoved2 builds and
        /// FillForRemove2 fills. Assignments write by position, not by column name. Reordering the
        /// members changes which column each value lands in and, after serialisation, which
        /// procedure parameter MoveFolder reads it as.
        /// </summary>
        public enum OITEntities
        {
            sp_name,
            com_id,
            grp_id,
            usr_id,
            rec_id,
            rol_id,
            opr_id,
            usr_id_p,
            GrpFld_isactive,
            UsrFld_isactive,
            GrpFldRol_isactive,
            GrpFldOpr_isactive,
            UsrFldRol_isactive,
            UsrFldOpr_isactive,
            GrpUsr_type,
            usr_id_audit,
            IsValidated,
        }

        /// <summary>
        /// Selects a branch of ChangeFolderProperty. The audit records it as property_id "1" for
        /// Name, "5" for Color, and "6" or "7" for MarkAsKeyword set or cleared.
        /// </summary>
        public enum propId
        {
            Name,
            Color,
            MarkAsKeyword
        }

        /// <summary>
        /// Changes one folder property on the caller's connection and transaction, which must be
        /// usable as given because there is no fallback connection here. The audit command is built
        /// first with the shared parameters. Each branch adds its own parameters and runs it after
        /// its updates. CheckBeforeChange is read only by the Name branch, and FirstEntry only
        /// picks the Name audit wording.
        /// </summary>
        public static void ChangeFolderProperty(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int LoginUsr_id, int RecId, propId PropertyId, string PropertyValue, bool IsAuto, bool CheckBeforeChange, bool FirstEntry)
        {
            string lstrSql;
            SqlCommand lcom;

            string lstrTmp;
            string lstrTemp;

            OIT_FolderDataTable ldt;
            OIT_FolderDataTable ldt2;
            int lint1;

            // declare and initialise Insert Audit SP
            lstrSql = "oit_master..sp_oit_auditmodifyfolderproperty";
            SqlCommand comAudit = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
            comAudit.CommandType = CommandType.StoredProcedure;
            // These parameters are common to all three branches, so they are added once before the
            // switch.
            comAudit.Parameters.AddWithValue("@usr_id_audit", LoginUsr_id);
            comAudit.Parameters.AddWithValue("@actty_id", 36);
            comAudit.Parameters.AddWithValue("@com_id", Com_id);
            comAudit.Parameters.AddWithValue("@folder_rec_id1", RecId);
            // aud_isauto is sent as the text "1" or "0", not as a bit.
            if (IsAuto)
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "1");
            }
            else
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "0");
            }


            switch (PropertyId)
            {
                case propId.Name:
                    // The value is sanitised before anything else, so "a/b" is stored and compared
                    // as "a b".
                    PropertyValue = TDmsFldr.ReturnValidFileFolderName(PropertyValue);
                    if (PropertyValue.Trim() == "")
                    {
                        System.Exception lexc1 = new System.Exception("Error:<OITWebSupport.OITObjects.OITFolder.ChangeFolderProperty>FolderName <" + PropertyValue + "> results into empty spaces");
                        throw lexc1;
                    }


                    ldt = TDmsFldr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, RecId);
                    // With CheckBeforeChange, an unchanged name returns before any write and no
                    // audit is logged. The comparison is ordinal and case-sensitive, so a change
                    // of case still proceeds.
                    if (CheckBeforeChange)
                    {
                        if (ldt[0].Folder_Name == PropertyValue)
                        {
                            return;
                        }
                    }
                    // Every import attribute row linked to this folder gets the new name, whatever
                    // its att_type. Single quotes are doubled for the SQL literal, so O'Neil is
                    // written as O''Neil.
                    lstrSql = "update oit_imp_fld_other_attribute set att_value = '{0}' where (folder_rec_id = {1})";
                    lstrSql = string.Format(lstrSql, PropertyValue.Replace("'", "''"), RecId);
                    lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                    lcom.ExecuteNonQuery();
                    lcom.Dispose();
                    lcom = null;

                    lstrSql = "update oit_folder set folder_name = '{0}' where rec_id = " + RecId;

                    lstrSql = string.Format(lstrSql, PropertyValue.Replace("'", "''"));
                    lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                    lcom.ExecuteNonQuery();
                    lcom.Dispose();
                    lcom = null;

                    // The keyword table is renamed only when the flag is 1 for a folder that is
                    // also present in OIT_FolderLive. With no such row, ExecuteScalar returns
                    // null, which Convert.ToInt32 turns into 0, so the keyword copy is left alone.
                    lstrSql = "select mt.IsFolderName_Keyword from OIT_FolderLive AS FolderLive INNER JOIN OIT_Folder AS mt ON FolderLive.Rec_ID = mt.Rec_ID where mt.rec_id = " + RecId;
                    lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                    lint1 = Convert.ToInt32(lcom.ExecuteScalar());
                    lcom.Dispose();
                    lcom = null;
                    if (lint1 == 1)
                    {
                        lstrSql = "update oit_folder_keyword set folder_name = '{0}' where rec_id = " + RecId;
                        lstrSql = string.Format(lstrSql, PropertyValue.Replace("'", "''"));
                        lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                        lcom.ExecuteNonQuery();
                        lcom.Dispose();
                        lcom = null;

                    }


                    // The path procedure runs after the name update so that it sees the new name.
                    // Its unqualified name resolves in the database the connection is using.
                    lcom = new SqlCommand("sp_set_folder_path", sqlConnection, sqlTransaction);
                    lcom.CommandType = CommandType.StoredProcedure;
                    lcom.Parameters.AddWithValue("@rec_id", RecId);
                    lcom.ExecuteNonQuery();
                    lcom.Dispose();
                    lcom = null;


                    if (FirstEntry)
                    {
                        // Row 0 of TAdmUsr is indexed directly, so LoginUsr_id must exist.
                        // Otherwise this throws after the updates above have already run inside
                        // the transaction.
                        lstrTemp = "Folder Description Set by User <" + TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, LoginUsr_id)[0].Usr_login + ">.";
                        if (IsAuto)
                        {
                            lstrTemp += " (Through Automated Process).";
                        }
                        comAudit.Parameters.AddWithValue("@aud_desc", lstrTemp);
                    }
                    else
                    {
                        lstrTemp = "Folder Description Changed By User <" + TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, LoginUsr_id)[0].Usr_login + ">.";
                        if (IsAuto)
                        {
                            lstrTemp += " (Through Automated Process).";
                        }
                        comAudit.Parameters.AddWithValue("@aud_desc", lstrTemp);
                    }
                    // The sanitised value, not the caller's original text, is what the audit
                    // records.
                    comAudit.Parameters.AddWithValue("@property_id", Convert.ToString(1));
                    comAudit.Parameters.AddWithValue("@property_val", PropertyValue);
                    // The audit runs last, inside the same transaction as the updates, so it
                    // commits or rolls back with them.
                    comAudit.ExecuteNonQuery();
                    comAudit.Dispose();
                    comAudit = null;
                    break;
                case propId.Color:
                    // PropertyValue carries an icon rec id as text. When the folder's icon is set
                    // and its text equals the value, such as icon 4 and "4", the method returns
                    // without writing or auditing. A NULL icon always proceeds.
                    ldt = TDmsFldr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, RecId);
                    if (!ldt[0].IsIcon_Rec_idNull())
                    {
                        if (ldt[0].Icon_Rec_id.ToString() == PropertyValue)
                        {
                            return;
                        }
                    }
                    // Unlike the other branches, this description names no user.
                    lstrTemp = "Folder Colour";
                    if (IsAuto)
                    {
                        lstrTemp += " (Through Automated Process).";
                    }
                    comAudit.Parameters.AddWithValue("@aud_desc", lstrTemp);
                    comAudit.Parameters.AddWithValue("@property_id", Convert.ToString(5));
                    // The audit logs the icon's name rather than its id, so the icon must exist in
                    // TDmsIcon. A non-numeric value throws in Convert.ToInt32 before any update.
                    comAudit.Parameters.AddWithValue("@property_val", TDmsIcon.GetDataByPk(Com_id, sqlConnection, sqlTransaction, Convert.ToInt32(PropertyValue))[0].icon_name);

                    lstrSql = "update oit_folder set icon_rec_id = @icon_rec_id where rec_id = " + RecId;
                    lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                    // Here the icon id goes in as a parameter rather than as text in the SQL.
                    lcom.Parameters.AddWithValue("@icon_rec_id", Convert.ToInt32(PropertyValue));
                    lcom.ExecuteNonQuery();
                    lcom.Dispose();

                    // The audit runs only after the icon update has succeeded.
                    comAudit.ExecuteNonQuery();
                    comAudit.Dispose();
                    comAudit = null;
                    break;
                case propId.MarkAsKeyword:
                    // Convert.ToBoolean accepts "True" or "False" in any case, which is what
                    // bool.ToString gives the callers in this class. Any other text throws a
                    // FormatException.
                    bool lbolMarkAsKeyword = Convert.ToBoolean(PropertyValue);
                    if (lbolMarkAsKeyword)
                    {
                        // The flag is set first. The name is then read back from the table so that
                        // the keyword row matches what is stored.
                        lstrSql = "update oit_folder set isfoldername_keyword = 1 where rec_id = " + RecId;
                        lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                        lcom.ExecuteNonQuery();
                        lcom.Dispose();
                        ldt2 = TDmsFldr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, RecId);
                        lstrTmp = ldt2[0].Folder_Name;
                        // The lookup is on both rec id and name, so a keyword row left under an
                        // older name does not count as a match.
                        lstrSql = "select count(*) as mycount from oit_folder_keyword where(rec_id = {0})and(folder_name='{1}')";
                        lstrSql = string.Format(lstrSql, RecId, lstrTmp.Replace("'", "''"));
                        lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                        lint1 = Convert.ToInt32(lcom.ExecuteScalar());
                        // If a keyword row for this rec id and name already exists, the method
                        // returns here with the flag set and no audit written.
                        if (lint1 != 0)
                        {
                            return;
                        }
                        lcom.Dispose();
                        lstrSql = "insert into oit_folder_keyword (rec_id, folder_name) values({0}, '{1}')";
                        lstrSql = string.Format(lstrSql, RecId, lstrTmp.Replace("'", "''"));
                        lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                        lcom.ExecuteNonQuery();
                        lcom.Dispose();


                        // The audit is written only after a new keyword row has been inserted.
                        lstrTemp = "Folder Name Marked as Keyword by User <" + TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, LoginUsr_id)[0].Usr_login + ">.";
                        if (IsAuto)
                        {
                            lstrTemp += " (Through Automated Process).";
                        }
                        comAudit.Parameters.AddWithValue("@aud_desc", lstrTemp);
                        comAudit.Parameters.AddWithValue("@property_id", Convert.ToString(6));
                        comAudit.Parameters.AddWithValue("@property_val", "True");
                        comAudit.ExecuteNonQuery();
                        comAudit.Dispose();
                        comAudit = null;
                    }
                    else
                    {
                        // Clearing removes every keyword row for the rec id, whatever name it
                        // holds.
                        lstrSql = "delete from oit_folder_keyword where rec_id = " + RecId;
                        lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
                        lcom.ExecuteNonQuery();

                        lstrTemp = "Folder Name Marked as Keyword by User <" + TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, LoginUsr_id)[0].Usr_login + ">.";
                        if (IsAuto)
                        {
                            lstrTemp += " (Through Automated Process).";
                        }
                        comAudit.Parameters.AddWithValue("@aud_desc", lstrTemp);
                        comAudit.Parameters.AddWithValue("@property_id", Convert.ToString(7));
                        comAudit.Parameters.AddWithValue("@property_val", "False");
                        comAudit.ExecuteNonQuery();
                        comAudit.Dispose();
                        comAudit = null;

                        lcom.Dispose();
                    }
                    break;
            }
        }



        /// <summary>
        /// Inserts a child under lintRecId and returns the new rec id. The type follows the parent:
        /// rec id 1 gives SITE, a site parent gives CABINET, and a cabinet or folder parent gives
        /// FOLDER. The new row is mirrored into oit_master..OIT_Folder, the matrix and path
        /// procedures run for it, and an audit is logged. Folders then get the keyword property.
        /// Everything runs on the caller's connection and transaction.
        /// </summary>
        public static int CreateFolder(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int loginusr_id, int lintRecId, string FolderName, bool lbolMarkAsKeyword, bool IsAuto, int Psh_id, string Atr_id)
        {
            int lintRet;
            string lstrSql;
            SqlCommand lcom;
            OIT_FolderDataTable ldt;
            string lstrAction;
            string lstrT1;
            string lstrT2;

            // The login is fetched before any write, so an unknown user id throws with nothing
            // changed.
            string lstrLogin = TAdmUsr.GetDataByPk(sqlConnection, sqlTransaction, loginusr_id)[0].Usr_login;

            // The name is sanitised and checked before the parent is read. A name of only
            // forbidden characters, such as "??", becomes blanks and throws.
            FolderName = ReturnValidFileFolderName(FolderName);
            if (FolderName.Trim() == "")
            {
                System.Exception lexc1 = new System.Exception("Error:<OITWebSupport.OITObjects.OITFolder.CreateFolder>FolderName <" + FolderName + "> results into empty spaces");
                throw lexc1;
            }

            string lstrType;
            // Row 0 is indexed below, so the parent must exist, rec id 1 included.
            ldt = TDmsFldr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, lintRecId);
            lstrT1 = null;
            lstrT2 = null;
            lstrType = null;
            lstrAction = null;
            lstrSql = null;
            // After this block, the type checks below still test rec 1's own Folder_Type, and a
            // match there replaces the SITE statement, so for the root the root's type decides. A
            // parent whose type matches none of the cases leaves lstrSql null, and executing the
            // command then throws.
            if (lintRecId == 1)
            {
                lstrType = "site";
                // With no Atr_id, Psh_id and Atr_id stay unset. With one, Psh_id is written as a
                // number and Atr_id as a quoted literal.
                if (Atr_id == null)
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type) values('{0}', {1}, getdate(), 'SITE')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId);
                }
                else
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type, Psh_id, Atr_id) values('{0}', {1}, getdate(), 'SITE', {2}, '{3}')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId, Psh_id, Atr_id.Replace("'", "''"));
                }
                lstrT1 = "New Site <";
                lstrT2 = ")> Created Under nordetra <";
            }

            // The type comparison is lower-cased, so "Site", "SITE" and "site" all match.
            if (ldt[0].Folder_Type.ToLower() == "site")
            {
                lstrType = "cabinet";
                if (Atr_id == null)
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type) values('{0}', {1}, getdate(), 'CABINET')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId);
                }
                else
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type, Psh_id, Atr_id) values('{0}', {1}, getdate(), 'CABINET', {2}, '{3}')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId, Psh_id, Atr_id.Replace("'", "''"));
                }
                lstrT1 = "New Cabinet <";
                lstrT2 = ")> Created Under Site <";
            }
            else if (ldt[0].Folder_Type.ToLower() == "cabinet")
            {
                lstrType = "folder";
                if (Atr_id == null)
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type) values('{0}', {1}, getdate(), 'FOLDER')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId);
                }
                else
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type, Psh_id, Atr_id) values('{0}', {1}, getdate(), 'FOLDER', {2}, '{3}')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId, Psh_id, Atr_id.Replace("'", "''"));
                }
                lstrT1 = "New Folder <";
                lstrT2 = ")> Created Under Cabinet <";
            }
            else if (ldt[0].Folder_Type.ToLower() == "folder")
            {
                lstrType = "folder";
                if (Atr_id == null)
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type) values('{0}', {1}, getdate(), 'FOLDER')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId);
                }
                else
                {
                    lstrSql = "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_CreationDate, Folder_Type, Psh_id, Atr_id) values('{0}', {1}, getdate(), 'FOLDER', {2}, '{3}')";
                    lstrSql = string.Format(lstrSql, FolderName.Replace("'", "''"), lintRecId, Psh_id, Atr_id.Replace("'", "''"));
                }
                lstrT1 = "New Folder <";
                lstrT2 = ")> Created Under Folder <";
            }
            lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;
            // @@IDENTITY is read on the same connection and transaction right after the insert,
            // giving the rec id the new OIT_Folder row received.
            lcom = new SqlCommand("select @@IDENTITY as rec_id", sqlConnection, sqlTransaction);
            lintRet = Convert.ToInt32(lcom.ExecuteScalar().ToString());
            lcom.Dispose();
            lcom = null;
            // The master table gets a row with the company, the new rec id and its parent.
            // MoveFolder later updates the parent in that same row.
            lstrSql = "insert into oit_master..OIT_Folder (Com_id, Rec_id, Folder_Parent) values({0}, {1}, {2})";
            lstrSql = string.Format(lstrSql, Com_id, lintRet, lintRecId);

            lcom = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;
            // The matrix procedure runs before the path procedure and before any permission query
            // on the new folder, because the methods above resolve ancestors only through
            // oit_folder_matrix.
            lcom = new SqlCommand("sp_oit_update_folder_matrix", sqlConnection, sqlTransaction);
            lcom.CommandType = CommandType.StoredProcedure;
            lcom.Parameters.AddWithValue("@rec_id", lintRet);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;
            // The path is set last, once the row and its matrix entries exist.
            lcom = new SqlCommand("sp_set_folder_path", sqlConnection, sqlTransaction);
            lcom.CommandType = CommandType.StoredProcedure;
            lcom.Parameters.AddWithValue("@rec_id", lintRet);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;

            // declare and initialise Insert Audit SP
            lstrSql = "oit_master..sp_oit_auditfolderaction2";
            // This audit call takes both the new folder and its parent.
            SqlCommand comAudit = new SqlCommand(lstrSql, sqlConnection, sqlTransaction);
            comAudit.CommandType = CommandType.StoredProcedure;
            comAudit.Parameters.AddWithValue("@usr_id_audit", loginusr_id);
            comAudit.Parameters.AddWithValue("@actty_id", Convert.ToString(24));
            comAudit.Parameters.AddWithValue("@com_id", Com_id);
            comAudit.Parameters.AddWithValue("@folder_rec_id1", lintRet);
            comAudit.Parameters.AddWithValue("@folder_rec_id2", lintRecId);

            // For example, a cabinet "Sales" created as 57 under site "North" (12) by login u1
            // gives "New Cabinet <Sales(57)> Created Under Site <North(12)> By User <u1>.".
            lstrAction = lstrT1 + FolderName + "(" + lintRet + lstrT2 + ldt[0].Folder_Name + "(" + lintRecId + ")> By User <" + lstrLogin + ">.";
            if (IsAuto)
            {
                lstrAction += " (Through Automated Process).";
            }
            comAudit.Parameters.AddWithValue("@aud_desc", lstrAction);
            // The flag repeats the IsAuto choice already reflected in the description suffix.
            if (IsAuto)
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "1");
            }
            else
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "0");
            }
            comAudit.ExecuteNonQuery();
            comAudit.Dispose();
            comAudit = null;
            // Only folders, not sites or cabinets, get the keyword property, with
            // CheckBeforeChange false and FirstEntry true.
            if (lstrType == "folder")
            {
                ChangeFolderProperty(Com_id, sqlConnection, sqlTransaction, loginusr_id, lintRet, propId.MarkAsKeyword, lbolMarkAsKeyword.ToString(), IsAuto, false, true);
            }
            return lintRet;
        }

        /// <summary>
        /// Reads the source row of the thread from usrgrpmax_usergroupmatrix on its own master
        /// connection, outside any transaction, and returns its usrgrpmax_p. When there is no such
        /// row, Read returns false and reading the column throws. When there are several, the first
        /// row read wins.
        /// </summary>
        public static int GetParentOfSourceThread(int com_id, int ThreadId)
        {
            SqlConnection lconn = null;
            SqlDataReader lrdr = null;
            try
            {
                lconn = OITDatabase.GetMasterConnectionForWindows();
                // Only rows with usrgrpmax_issource = 1 qualify.
                string lstrSql = "select com_id, usrgrpmax_thread_id, usrgrpmax_p, usrgrpmax_ptype, usrgrpmax_c, usrgrpmax_ctype, usrgrpmax_thread_id_p, usrgrpmax_issource, usrgrpmax_level from usrgrpmax_usergroupmatrix where ((com_id = {0}) and (usrgrpmax_thread_id = {1}) and (usrgrpmax_issource = 1))";
                lstrSql = string.Format(lstrSql, com_id, ThreadId);
                SqlCommand lcom = new SqlCommand(lstrSql, lconn, null);
                lrdr = lcom.ExecuteReader();
                // The result of Read is not tested, so an empty result fails at the column access
                // that follows.
                lrdr.Read();
                return Convert.ToInt32(lrdr["usrgrpmax_p"].ToString());
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (lrdr != null)
                {
                    lrdr.Close();
                }
                if(lconn != null)
                {
                    lconn.Close();
                    lconn.Dispose();
                }
            }
        }

        /// <summary>
        /// Appends to ldt one row per revoke call for Current_recid, using the positions from
        /// OITEntities, so ldt needs at least as many columns as the enum has members. Four queries
        /// run on a master connection: user and group operation grants on the folder or its
        /// descendants, then user and group role rows on the folder only. Any failure is rethrown
        /// as a plain Exception whose message starts with "Error:".
        /// </summary>
        public static void FillForRemove2(DataTable ldt, int Current_recid, int usr_id, int com_id)
        {
            SqlConnection lconn = null;
            DataRow ldr = null;
            try
            {
                lconn = OITDatabase.GetMasterConnectionForWindows();
                // Com_db names the company database. It becomes the prefix of oit_folder_matrix
                // because these queries run on the master connection.
                string lstrDbAdmn = TAdmCom.GetDataByPk(lconn, null, com_id)[0].Com_db;
                string lstrSql;
                // Here the matrix is read from parent to child, so grants on the folder's
                // descendants are included, whereas the permission checks above read it from child
                // to parent. Only groups and roles of type 'DE' qualify.
                lstrSql = "select " +
                          " DISTINCT UsrFldOpr_UserFolderOperations.com_id, " +
                          " UsrFldOpr_UserFolderOperations.usr_id " +
                          " from UsrFldOpr_UserFolderOperations, grp_groups, Rol_Roles " +
                          " where (  " +
                          "(usrfldopr_userfolderoperations.com_id = {0}) and  " +
                          "(grp_groups.grp_type = 'DE') and  " +
                          "(usrfldopr_userfolderoperations.grp_id = grp_groups.grp_id) and " +
                          "(rol_roles.rol_type = 'DE') and " +
                          "(usrfldopr_userfolderoperations.rol_id = rol_roles.rol_id) and " +
                          "( " +
                          " usrfldopr_userfolderoperations.rec_id in " +
                          " ( " +
                          " SELECT {1} " +
                          " UNION " +
                          " SELECT mt.child_rec_id " +
                          " FROM {2}..oit_folder_matrix mt " +
                          " WHERE ((mt.parent_rec_id = {1})) " +
                          " )" +
                          " )" +
                          " ) ";
                lstrSql = string.Format(lstrSql, com_id, Current_recid, lstrDbAdmn);

                DataSet ltem = new DataSet();
                SqlCommand lcom = new SqlCommand(lstrSql, lconn);
                SqlDataAdapter ltest = new SqlDataAdapter(lcom);
                // Fill opens and closes the command's connection state as needed, and the first
                // table of the DataSet holds the rows.
                ltest.Fill(ltem);
                DataTable ldt2 = ltem.Tables[0];
                int count;

                for (count = 0; count < ldt2.Rows.Count; count++)
                {
                    DataRow ldr2 = ldt2.Rows[count];

                    ldr = ldt.NewRow();
                    ldr[(int)TDmsFldr.OITEntities.sp_name] = "oit_master.dbo.sp_oit_RevokeOpr";
                    ldr[(int)TDmsFldr.OITEntities.com_id] = ldr2["com_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.grp_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.usr_id] = ldr2["usr_id"].ToString();
                    // Each row names Current_recid, not the descendant where the grant was found,
                    // and revokes operation 1.
                    ldr[(int)TDmsFldr.OITEntities.rec_id] = Current_recid;
                    ldr[(int)TDmsFldr.OITEntities.opr_id] = 1;
                    ldr[(int)TDmsFldr.OITEntities.rol_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_p] = 1;
                    ldr[(int)TDmsFldr.OITEntities.GrpFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpUsr_type] = "U";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_audit] = usr_id;
                    ldr[(int)TDmsFldr.OITEntities.IsValidated] = "1";

                    ldt.Rows.Add(ldr);
                }
                ldt2.Dispose();

                // Group grants filter only on role type 'DE'. There is no group-type join, unlike
                // the user query.
                lstrSql = "select " +
                          " DISTINCT GrpFldOpr_GroupFolderOperation.com_id, " +
                          " grpFldOpr_GroupFolderOperation.grp_id " +
                          " from GrpFldOpr_GroupFolderOperation, Rol_Roles " +
                          " where (  " +
                          "(grpfldopr_groupfolderoperation.com_id = {0}) and  " +
                          "(rol_roles.rol_type = 'DE') and " +
                          "(grpfldopr_groupfolderoperation.rol_id = rol_roles.rol_id) and " +
                          "( " +
                          " grpfldopr_groupfolderoperation.rec_id in " +
                          " ( " +
                          " SELECT {1} " +
                          " UNION " +
                          " SELECT mt.child_rec_id " +
                          " FROM {2}..oit_folder_matrix mt " +
                          " WHERE ((mt.parent_rec_id = {1})) " +
                          " )" +
                          " )" +
                          " ) ";
                lstrSql = string.Format(lstrSql, com_id, Current_recid, lstrDbAdmn);

                lcom = new SqlCommand(lstrSql, lconn);
                ltest = new SqlDataAdapter(lcom);
                ltem = new DataSet();
                ltest.Fill(ltem);
                DataTable ldt7 = ltem.Tables[0];

                for (count = 0; count < ldt7.Rows.Count; count++)
                {
                    DataRow ldr8 = ldt7.Rows[count];

                    ldr = ldt.NewRow();
                    ldr[(int)TDmsFldr.OITEntities.sp_name] = "oit_master.dbo.sp_oit_RevokeOpr";
                    ldr[(int)TDmsFldr.OITEntities.com_id] = ldr8["com_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.grp_id] = ldr8["grp_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.usr_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.rec_id] = Current_recid;
                    ldr[(int)TDmsFldr.OITEntities.opr_id] = 1;
                    ldr[(int)TDmsFldr.OITEntities.rol_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_p] = 1;
                    ldr[(int)TDmsFldr.OITEntities.GrpFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpUsr_type] = "G";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_audit] = usr_id;
                    ldr[(int)TDmsFldr.OITEntities.IsValidated] = "1";

                    ldt.Rows.Add(ldr);

                }
                ldt7.Dispose();

                // User role rows match only the folder itself, for groups of type 'DE'. Every
                // column is selected because usrgrpmax_thread_id is needed below.
                lstrSql = "select usrfldrol_userfolderroles.* from usrfldrol_userfolderroles, grp_groups where " +
                          "( " +
                          "(com_id = {0}) and " +
                          "(grp_groups.grp_type = 'DE') and " +
                          "(usrfldrol_userfolderroles.grp_id = grp_groups.grp_id) and " +
                          "(rec_id = {1}) " +
                          ")";

                lstrSql = string.Format(lstrSql, com_id, Current_recid);
                lcom = new SqlCommand(lstrSql, lconn);
                ltest = new SqlDataAdapter(lcom);
                ltem = new DataSet();
                ltest.Fill(ltem);
                DataTable ldt9 = ltem.Tables[0];

                for (count = 0; count < ldt9.Rows.Count; count++)
                {
                    DataRow ldr2 = ldt9.Rows[count];

                    ldr = ldt.NewRow();
                    ldr[(int)TDmsFldr.OITEntities.sp_name] = "oit_master.dbo.sp_oit_RevokeRol";
                    ldr[(int)TDmsFldr.OITEntities.com_id] = ldr2["com_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.grp_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.usr_id] = ldr2["usr_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.rec_id] = Current_recid;
                    ldr[(int)TDmsFldr.OITEntities.opr_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.rol_id] = ldr2["rol_id"].ToString();
                    // Each role row costs a GetParentOfSourceThread call, which opens and closes
                    // another master connection.
                    ldr[(int)TDmsFldr.OITEntities.usr_id_p] = GetParentOfSourceThread(
                        Convert.ToInt32(ldr2["com_id"].ToString()), Convert.ToInt32(ldr2["usrgrpmax_thread_id"].ToString()));
                    ldr[(int)TDmsFldr.OITEntities.GrpFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpUsr_type] = "U";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_audit] = usr_id;
                    ldr[(int)TDmsFldr.OITEntities.IsValidated] = "$";

                    ldt.Rows.Add(ldr);
                }
                ldt9.Dispose();

                // These are group role rows for the folder, without the 'DE' filters of the other
                // queries.
                lstrSql = "select com_id, grp_id, rec_id, rol_id, usrgrpmax_thread_id, grpfldrol_isactive from GrpFldRol_GroupFolderRoles " +
                          " where ((com_id = {0})" +
                          " and(rec_id = {1})" +
                          ")";
                lstrSql = string.Format(lstrSql, com_id, Current_recid);
                lcom = new SqlCommand(lstrSql, lconn);
                ltest = new SqlDataAdapter(lcom);
                ltem = new DataSet();
                ltest.Fill(ltem);
                DataTable ldt10 = ltem.Tables[0];

                for(count = 0; count < ldt10.Rows.Count; count++)
                {
                    DataRow ldr2 = ldt10.Rows[count];
                    
                    ldr = ldt.NewRow();
                    ldr[(int)TDmsFldr.OITEntities.sp_name] = "oit_master.dbo.sp_oit_RevokeRol";
                    ldr[(int)TDmsFldr.OITEntities.com_id] = ldr2["com_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.grp_id] = ldr2["grp_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.usr_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.rec_id] = Current_recid;
                    ldr[(int)TDmsFldr.OITEntities.opr_id] = "$";
                    ldr[(int)TDmsFldr.OITEntities.rol_id] = ldr2["rol_id"].ToString();
                    ldr[(int)TDmsFldr.OITEntities.usr_id_p] = GetParentOfSourceThread(
                        Convert.ToInt32(ldr2["com_id"].ToString()), Convert.ToInt32(ldr2["usrgrpmax_thread_id"].ToString()));
                    ldr[(int)TDmsFldr.OITEntities.GrpFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFld_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldRol_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.UsrFldOpr_isactive] = "$";
                    ldr[(int)TDmsFldr.OITEntities.GrpUsr_type] = "G";
                    ldr[(int)TDmsFldr.OITEntities.usr_id_audit] = usr_id;
                    ldr[(int)TDmsFldr.OITEntities.IsValidated] = "$";

                    ldt.Rows.Add(ldr);
                }
                ldt10.Dispose();

            }
            catch (System.Exception exc)
            {
                string lstrTemp;
                lstrTemp = "Error:" + exc.Message;
                System.Exception exc2 = new System.Exception(lstrTemp);
                throw exc2;
            }
            finally
            {
                if (lconn != null)
                {
                    lconn.Close();
                    lconn.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the revoke list for a move and serialises it: fields are joined by '@', each row
        /// ends with '#', and the whole string ends with '%'. Two rows give
        /// "a0@...@a16#b0@...@b16#%", and no rows give "%". Any exception, including one that
        /// FillForRemove2 wraps, is returned as text starting with "Error:" instead of being
        /// thrown.
        /// </summary>
        public static string OITFolderMoved2(int com_id, int Current_recid, int Target_recid, int usr_id)
        {
            string lstrRet;
            lstrRet = "";
            try
            {
                // This creates seventeen untyped string columns, one per OITEntities member.
                // FillForRemove2 fills them by position.
                DataTable ldt = new DataTable("result");
                ldt.Columns.Add("sp_name");
                ldt.Columns.Add("com_id");
                ldt.Columns.Add("grp_id");
                ldt.Columns.Add("usr_id");
                ldt.Columns.Add("rec_id");
                ldt.Columns.Add("opr_id");
                ldt.Columns.Add("rol_id");
                ldt.Columns.Add("usr_id_p");
                ldt.Columns.Add("GrpFld_isactive");
                ldt.Columns.Add("UsrFld_isactive");
                ldt.Columns.Add("GrpFldRol_isactive");
                ldt.Columns.Add("GrpFldOpr_isactive");
                ldt.Columns.Add("UsrFldRol_isactive");
                ldt.Columns.Add("UsrFldOpr_isactive");
                ldt.Columns.Add("GrpUsr_Type");
                ldt.Columns.Add("usr_id_audit");
                ldt.Columns.Add("IsValidated");

                FillForRemove2(ldt, Current_recid, usr_id, com_id);
                DataRow ldr = null;
                int i, j;
                for (i = 0; i < ldt.Rows.Count; i++)
                {
                    ldr = ldt.Rows[i];
                    for (j = 0; j < ldt.Columns.Count; j++)
                    {
                        lstrRet += ldr[j].ToString();
                        if (j != ldt.Columns.Count - 1)
                        {
                            lstrRet += "@";
                        }
                    }
                    lstrRet += "#";
                }
                ldt.Rows.Clear();
                lstrRet += "%";
                ldt.Dispose();

            }
            catch (System.Exception exc)
            {
                // lstrRet is replaced, discarding any partial text, so the result is either the
                // full list or an "Error:" message.
                lstrRet = "Error:" + exc.Message;
            }
            return lstrRet;
        }

        /// <summary>
        /// Moves lintRecId under lintNewParentRecId on the caller's connection and transaction. The
        /// steps run in order: read the old parent and name, run the revocations, update the parent
        /// and optionally the name, refresh the matrix, update the master mirror, apply the rename
        /// through ChangeFolderProperty, and audit. A null lstrFolderName keeps the current name.
        /// </summary>
        public static void MoveFolder(int lintOITComId, SqlConnection lconCom, SqlTransaction ltransCom, int loginusr_id, int lintNewParentRecId, int lintRecId, string lstrFolderName, bool IsAuto, int usr_id)
        {
            OIT_FolderDataTable ldt;
            // Row 0 must exist. The old parent goes into the audit, and the old name decides
            // whether a rename is applied.
            ldt = TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintRecId);
            int lintOldParentRecId;
            string lstrOldFolderName;
            lintOldParentRecId = ldt[0].Folder_Parent;
            lstrOldFolderName = ldt[0].Folder_Name;
            string lstrTemp;

            // OITFolderMoved2 reads through its own master connection, outside ltransCom, so it
            // sees only committed grant rows.
            lstrTemp = OITFolderMoved2(lintOITComId, lintRecId, lintNewParentRecId, usr_id);
            // The error text from OITFolderMoved2 is turned back into an exception before any
            // write in this method.
            if (lstrTemp.StartsWith("Error:"))
            {
                throw new System.Exception(lstrTemp);
            }

            // Fields a row kind does not set hold "$" and are dropped, so a RevokeOpr row keeps
            // the procedure's parameters in order, from company to IsValidated.
            lstrTemp = lstrTemp.Replace("@$", "");
            string lstrTmp2;
            string[] larrTmp;
            string lstrTmp;
            string[] larrTmp2;
            int lintCounter;

            // Any text after the '%' terminator is dropped. Splitting on '#' then leaves an empty
            // last item whose name is "", which matches no case below.
            larrTmp = lstrTemp.Split('%');
            lstrTmp = larrTmp[0];
            larrTmp = lstrTmp.Split('#');
            for (lintCounter = 0; lintCounter < larrTmp.Length; lintCounter++)
            {
                lstrTmp2 = larrTmp[lintCounter];
                // For example, a user row "...RevokeOpr@7@$@42@15@$@1@1@$@$@$@$@$@$@U@9@1" splits
                // into name, 7, 42, 15, 1, 1, U, 9, 1 at positions 0 to 8.
                larrTmp2 = lstrTmp2.Split('@');
                string lstrVal;
                lstrVal = larrTmp2[(int)TDmsFldr.OITEntities.sp_name];
                switch (lstrVal)
                {
                    // Only rows naming sp_oit_RevokeOpr are executed here. Other names fall
                    // through the switch.
                    case "oit_master.dbo.sp_oit_RevokeOpr":
                    SqlCommand lcom3;
                    lcom3 = new SqlCommand("oit_master..sp_oit_RevokeOpr", lconCom, ltransCom);
                    lcom3.CommandType = CommandType.StoredProcedure;
                    // For a group row, position 2 holds the group id instead, because that row's
                    // usr_id field is "$".
                    lcom3.Parameters.AddWithValue("@Com_id", larrTmp2[1]);
                    lcom3.Parameters.AddWithValue("@GrpUsr_id", larrTmp2[2]);
                    lcom3.Parameters.AddWithValue("@Rec_id", larrTmp2[3]);
                    lcom3.Parameters.AddWithValue("@Opr_id", larrTmp2[4]);
                    lcom3.Parameters.AddWithValue("@Usr_id_p", larrTmp2[5]);
                    lcom3.Parameters.AddWithValue("@GrpUsr_type", larrTmp2[6]);
                    lcom3.Parameters.AddWithValue("@Usr_id_Audit", larrTmp2[7]);
                    lcom3.Parameters.AddWithValue("@isValidated", larrTmp2[8]);
                    // aud_isauto is passed as the text "1" or "0", as in the audit calls.
                    lcom3.Parameters.AddWithValue("@aud_isauto", IsAuto ? "1" : "0");
                    lcom3.ExecuteNonQuery();
                    lcom3.Dispose();
                    break;
                }
            }

            // declare and initialise Insert Audit SP
            SqlCommand comAudit;

            lstrTemp = "";
            string lstrSql;
            string lstrAction;
            SqlCommand lcom;
            lcom = null;
            // A supplied name is written together with the new parent here. When the name differs
            // from the old one, ChangeFolderProperty below still runs its own name update,
            // attribute and keyword renames, and path refresh.
            if (lstrFolderName != null)
            {
                lstrTemp = "update oit_folder set folder_parent = " + lintNewParentRecId + ", folder_name = '" + lstrFolderName.Replace("'", "''") + "' where rec_id = " + lintRecId;
                lcom = new SqlCommand(lstrTemp, lconCom, ltransCom);
                lcom.ExecuteNonQuery();
                lcom.Dispose();
                lcom = null;
            }
            else
            {
                lstrTemp = "update oit_folder set folder_parent = " + lintNewParentRecId + " where rec_id = " + lintRecId;
                lcom = new SqlCommand(lstrTemp, lconCom, ltransCom);
                lcom.ExecuteNonQuery();
                lcom.Dispose();
                lcom = null;
            }
            // The matrix is refreshed after the parent changes, so the ancestor lookups used by
            // the permission checks follow the new location.
            lcom = new SqlCommand("sp_oit_update_folder_matrix", lconCom, ltransCom);
            lcom.CommandType = CommandType.StoredProcedure;
            lcom.Parameters.AddWithValue("@rec_id", lintRecId);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;

            // This keeps Folder_Parent in the master row in step with the company table, in the
            // row that CreateFolder inserted.
            lstrTemp = "update oit_master..OIT_Folder set Folder_Parent = " + lintNewParentRecId + " where (com_id = " + lintOITComId + ")and(rec_id = " + lintRecId + ")";
            lcom = new SqlCommand(lstrTemp, lconCom, ltransCom);
            lcom.ExecuteNonQuery();
            lcom.Dispose();
            lcom = null;

            if (lstrFolderName != null)
            {
                if (lstrOldFolderName != lstrFolderName)
                {
                    // CheckBeforeChange is false because oit_folder already holds the new name
                    // from the update above, so a check would return early.
                    ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Name, lstrFolderName, IsAuto, false, false);
                }
            }





            // The audit runs last, after the move and any rename, in the same transaction.
            lstrSql = "oit_master..sp_oit_auditfolderaction3";
            comAudit = new SqlCommand(lstrSql, lconCom, ltransCom);
            comAudit.CommandType = CommandType.StoredProcedure;
            comAudit.Parameters.AddWithValue("@usr_id_audit", loginusr_id);
            comAudit.Parameters.AddWithValue("@actty_id", Convert.ToString(25));
            comAudit.Parameters.AddWithValue("@com_id", lintOITComId);
            comAudit.Parameters.AddWithValue("@folder_rec_id1", lintRecId);
            comAudit.Parameters.AddWithValue("@folder_rec_id2", lintNewParentRecId);
            comAudit.Parameters.AddWithValue("@folder_rec_id3", lintOldParentRecId);

            // The names are read after the updates, so a renamed folder appears under its new
            // name. For example, folder "Q3" (40) moved under "Archive" (8) by login u1 gives
            // "Folder <Q3> (40) Moved to <Archive(8)> By User <u1>.".
            lstrAction = "Folder <" + GetDataByPk(lintOITComId, lconCom, ltransCom, lintRecId)[0].Folder_Name
                                            + "> (" + lintRecId + ") Moved to <" +
                GetDataByPk(lintOITComId, lconCom, ltransCom, lintNewParentRecId)[0].Folder_Name
                        + "(" + lintNewParentRecId + ")> By User <" +
                        TAdmUsr.GetDataByPk(lconCom, ltransCom, loginusr_id)[0].Usr_login + ">.";
            if (IsAuto)
            {
                lstrAction += " (Through Automated Process).";
            }
            comAudit.Parameters.AddWithValue("@aud_desc", lstrAction);
            if (IsAuto)
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "1");
            }
            else
            {
                comAudit.Parameters.AddWithValue("@aud_isauto", "0");
            }
            comAudit.ExecuteNonQuery();
            comAudit.Dispose();
            comAudit = null;
        }

        /// <summary>
        /// Creates a folder from a template through oit_sp_InsertTemplate under lintRecId and
        /// returns its rec id. It then optionally stores Psh_id and Atr_id and applies the name and
        /// keyword properties, all inside the caller's transaction.
        /// </summary>
        public static int InsertTemplate(int lintCom_id, SqlConnection lconCom, SqlTransaction ltransCom, int loginusr_id, string login, int lintRecId, int lintTemplateId, string lstrFolderName, bool IsAuto, bool lbolMarkAsKeyword, int Psh_id, string Atr_id)
        {
            int NewFolderId;
            // The procedure name is unqualified, so it resolves in the database of lconCom.
            SqlCommand lstrCom = new SqlCommand("oit_sp_InsertTemplate", lconCom, ltransCom);
            lstrCom.CommandType = CommandType.StoredProcedure;
            lstrCom.Parameters.AddWithValue("@Templat_ID", lintTemplateId);
            lstrCom.Parameters.AddWithValue("@Fld_Rec_id", lintRecId);
            lstrCom.Parameters.AddWithValue("@Com_id", lintCom_id);
            lstrCom.Parameters.AddWithValue("@User_id", loginusr_id);
            lstrCom.Parameters.AddWithValue("@usr_login", login);
            if (IsAuto)
            {
                lstrCom.Parameters.AddWithValue("@IsAuto", 1);
            }
            else
            {
                lstrCom.Parameters.AddWithValue("@IsAuto", 0);
            }

            lstrCom.Parameters.AddWithValue("@InsertTemplate", 'G');

            // AddWithValue with -1 makes the parameter an int. After ExecuteNonQuery its Value
            // holds what the procedure set, and a NULL there makes Convert.ToInt32 throw.
            lstrCom.Parameters.AddWithValue("@New_Folder_Id", -1);
            lstrCom.Parameters["@New_Folder_Id"].Direction = ParameterDirection.Output;
            lstrCom.ExecuteNonQuery();
            NewFolderId = Convert.ToInt32(lstrCom.Parameters["@New_Folder_Id"].Value);

            // Psh_id and Atr_id are written only when Atr_id is given, as in CreateFolder.
            if (Atr_id != null)
            {
                string lstrSql;
                lstrSql = "update oit_folder set Psh_id = " + Psh_id + ", Atr_id = '" + Atr_id.Replace("'", "''") + "' where (Rec_id = " + NewFolderId + ")";
                lstrCom = new SqlCommand(lstrSql, lconCom, ltransCom);
                lstrCom.ExecuteNonQuery();
            }

            // The name is applied with CheckBeforeChange true. If the template already gave the
            // folder this exact name, nothing is written or audited for it.
            TDmsFldr.ChangeFolderProperty(lintCom_id, lconCom, ltransCom, loginusr_id, NewFolderId, propId.Name, lstrFolderName, IsAuto, true, true);
            TDmsFldr.ChangeFolderProperty(lintCom_id, lconCom, ltransCom, loginusr_id, NewFolderId, propId.MarkAsKeyword, lbolMarkAsKeyword.ToString(),
                    IsAuto, false, true);

            return NewFolderId;
        }

        /// <summary>
        /// Gives the same list as GetAllowedOperationList, including the ids implied by 3, but
        /// queries through a new master connection and reaches the company's oit_folder_matrix by
        /// the database name from TAdmCom. Failures come back as text beginning with "Error:"
        /// instead of an exception, so callers must test that prefix.
        /// </summary>
        public static string GetOperationList(int lint_comid, int lint_usrid, long record_id)
        {
            SqlConnection lconn = null;
            SqlDataReader lrdr = null;
            string lstrSql2;

            string lstrRet;
            lstrRet = "";
            try
            {
                lstrSql2 = "select opr_id " +
                           "FROM usrfldopr_userfolderoperations " +
                           "WHERE " +
                             "(usrfldopr_userfolderoperations.com_id = {0}) AND " +
                             "(usrfldopr_userfolderoperations.usr_id = {1}) AND " +
                             "(usrfldopr_userfolderoperations.rec_id = {2}) AND " +
                             "(usrfldopr_userfolderoperations.usrfldopr_isactive = 1) " +
                           " UNION " +
                           "select opr_id " +
                           "from usrfldopr_userfolderoperations a, {3}..oit_folder_matrix b " +
                           "where " +
                           "( " +
                             "(a.com_id = {0}) and " +
                             "(a.usr_id = {1}) and " +
                             "(a.usrfldopr_isactive = 1) and " +
                             "(b.child_rec_id = {2}) and " +
                             "(a.rec_id = b.parent_rec_id) " +
                           ")";
                lconn = OITDatabase.GetMasterConnectionForWindows();
                // The company row is read on the same master connection before the command is
                // built, so an unknown company id fails here and is returned as error text.
                lstrSql2 = string.Format(lstrSql2, lint_comid, lint_usrid, record_id, TAdmCom.GetDataByPk(lconn, null, lint_comid)[0].Com_db);

                SqlCommand lcomVal = new SqlCommand(lstrSql2, lconn, null);
                lrdr = lcomVal.ExecuteReader();
                lstrRet = "";
                bool lbol;
                bool lboEdit;
                bool lboMove;
                bool lboDelete;
                bool lboCreate;
                lbol = false;
                lboCreate = false;
                lboEdit = false;
                lboMove = false;
                lboDelete = false;
                while (lrdr.Read())
                {
                    if (lbol)
                    {
                        lstrRet += ",";
                    }
                    lbol = true;
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 5)
                    {
                        lboMove = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 13)
                    {
                        lboEdit = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 6)
                    {
                        lboDelete = true;
                    }
                    if (Convert.ToInt32(lrdr["opr_id"].ToString()) == 3)
                    {
                        lboCreate = true;
                    }
                    lstrRet += Convert.ToInt32(lrdr["opr_id"].ToString());
                }
                lrdr.Close();
                // The same rule as in GetAllowedOperationList applies. For example, rows 3 and 5
                // give "3,5,13,6".
                if (lboCreate)
                {
                    if (!lboEdit)
                    {
                        lstrRet += ",";
                        lstrRet += "13";
                        if (lboMove && !lboDelete)
                        {
                            lstrRet += ",";
                            lstrRet += "6";
                        }
                    }
                    else
                    {
                        if (lboMove && !lboDelete)
                        {
                            lstrRet += ",";
                            lstrRet += "6";
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                lstrRet = "Error:" + exc.Message;
            }
            finally
            {
                // The reader may already be closed, and closing it again has no effect.
                if (lrdr != null)
                {
                    lrdr.Close();
                }
                if (lconn != null)
                {
                    lconn.Close();
                    lconn.Dispose();
                }
            }
            return lstrRet;
        }

        /// <summary>
        /// Runs oit_sp_QuickFind on a connection it opens and always closes, and returns every
        /// result set the procedure produces in one DataSet.
        /// </summary>
        public static DataSet QuickFind(int Com_id, int Usr_id, string Param_foldername, int Param_isAdmin)
        {
            SqlConnection globalSqlConnection = null;

            try
            {
                globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);

                SqlCommand lstrCommand = new SqlCommand();
                lstrCommand.CommandType = CommandType.StoredProcedure;
                lstrCommand.Connection = globalSqlConnection;
                lstrCommand.CommandText = "oit_sp_QuickFind";

                // All four inputs go in as parameters. Param_isAdmin is an int, unlike Search's
                // string isAdmin.
                lstrCommand.Parameters.AddWithValue("@Param_foldername", Param_foldername);
                lstrCommand.Parameters.AddWithValue("@Param_userID", Usr_id);
                lstrCommand.Parameters.AddWithValue("@Param_CompID", Com_id);
                lstrCommand.Parameters.AddWithValue("@Param_isAdmin", Param_isAdmin);

                DataSet ldsOITData = new DataSet();

                SqlDataAdapter lstrAdapter = new SqlDataAdapter(lstrCommand);
                lstrAdapter.Fill(ldsOITData);

                return ldsOITData;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (globalSqlConnection != null)
                {
                    globalSqlConnection.Close();
                    globalSqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs oit_sp_Search in its own transaction. When SearchWithin is "Y", the rows of the
        /// first table of oldSearchResults are loaded for SessionID first: rows whose icon_rec_id
        /// is "0" count as files and the rest as folders, filtered by Search_For. On success the
        /// temporary rows are cleared and the transaction committed. Any failure rolls back, the
        /// loads included.
        /// </summary>
        public static DataSet Search(string Search_For, string Having, string Having_Operator, string Keyword_Value, string Name_Value, string From_Date, string To_Date
    , string Document_Class, string Document_Class_Criteria, int Document_Class_ID, int Attribute_ID, int Attribute_DataType, string Attribute_Operator, string Attribute_FromValue, string Attribute_ToValue
    , string Extension, string Extension_Value, int Created_By, string Empty_Folder, int Com_ID, string SessionID, int User_ID, string isAdmin, int LookInFolder_Rec_Id, string SearchWithin, string LookInArchive, DataSet oldSearchResults)
        {
            SqlConnection globalSqlConnection = null;
            SqlTransaction globalSqlTransaction = null;

            try
            {
                // This method always opens its own connection and transaction and never takes them
                // from a caller.
                globalSqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_ID);
                globalSqlTransaction = globalSqlConnection.BeginTransaction();

                // oldSearchResults must be non-null, with a first table holding icon_rec_id and
                // Rec_id columns, whenever SearchWithin is "Y" and Search_For is FILES, FOLDERS or
                // BOTH. Other Search_For values load nothing.
                if (SearchWithin == "Y")
                {
                    if (Search_For == "FILES")
                    {
                        for (int i = 0; i < oldSearchResults.Tables[0].Rows.Count; i++)
                        {
                            //this adds only the files
                            if (oldSearchResults.Tables[0].Rows[i]["icon_rec_id"].ToString() == "0")
                            {
                                SqlCommand lstrComm1 = new SqlCommand("oit_sp_SearchWithin_LoadTmpTable_File");
                                lstrComm1.CommandType = CommandType.StoredProcedure;
                                lstrComm1.Connection = globalSqlConnection;
                                lstrComm1.Transaction = globalSqlTransaction;
                                lstrComm1.Parameters.AddWithValue("@Param_Session_Id", SessionID);
                                lstrComm1.Parameters.AddWithValue("@Param_Rec_ID", oldSearchResults.Tables[0].Rows[i]["Rec_id"].ToString());
                                lstrComm1.Parameters.AddWithValue("@Param_Flag", "FILE");
                                lstrComm1.ExecuteNonQuery();
                            }
                        }
                    }
                    else if (Search_For == "FOLDERS")
                    {
                        for (int i = 0; i < oldSearchResults.Tables[0].Rows.Count; i++)
                        {
                            //this adds only the folders
                            if (oldSearchResults.Tables[0].Rows[i]["icon_rec_id"].ToString() != "0")
                            {
                                SqlCommand lstrComm1 = new SqlCommand("oit_sp_SearchWithin_LoadTmpTable_Folder");
                                lstrComm1.CommandType = CommandType.StoredProcedure;
                                lstrComm1.Connection = globalSqlConnection;
                                lstrComm1.Transaction = globalSqlTransaction;
                                lstrComm1.Parameters.AddWithValue("@Param_Session_Id", SessionID);
                                lstrComm1.Parameters.AddWithValue("@Param_Rec_ID", oldSearchResults.Tables[0].Rows[i]["Rec_id"].ToString());
                                lstrComm1.Parameters.AddWithValue("@Param_Flag", "FOLDER");
                                lstrComm1.ExecuteNonQuery();
                            }
                        }
                    }
                    else if (Search_For == "BOTH")
                    {
                        for (int i = 0; i < oldSearchResults.Tables[0].Rows.Count; i++)
                        {
                            //this adds the files
                            if (oldSearchResults.Tables[0].Rows[i]["icon_rec_id"].ToString() == "0")
                            {
                                SqlCommand lstrComm1 = new SqlCommand("oit_sp_SearchWithin_LoadTmpTable_File");
                                lstrComm1.CommandType = CommandType.StoredProcedure;
                                lstrComm1.Connection = globalSqlConnection;
                                lstrComm1.Transaction = globalSqlTransaction;
                                lstrComm1.Parameters.AddWithValue("@Param_Session_Id", SessionID);
                                lstrComm1.Parameters.AddWithValue("@Param_Rec_ID", oldSearchResults.Tables[0].Rows[i]["Rec_id"].ToString());
                                lstrComm1.Parameters.AddWithValue("@Param_Flag", "FILE");
                                lstrComm1.ExecuteNonQuery();
                            }
                            //this adds the folders
                            else if (oldSearchResults.Tables[0].Rows[i]["icon_rec_id"].ToString() != "0")
                            {
                                SqlCommand lstrComm2 = new SqlCommand("oit_sp_SearchWithin_LoadTmpTable_Folder");
                                lstrComm2.CommandType = CommandType.StoredProcedure;
                                lstrComm2.Connection = globalSqlConnection;
                                lstrComm2.Transaction = globalSqlTransaction;
                                lstrComm2.Parameters.AddWithValue("@Param_Session_Id", SessionID);
                                lstrComm2.Parameters.AddWithValue("@Param_Rec_ID", oldSearchResults.Tables[0].Rows[i]["Rec_id"].ToString());
                                lstrComm2.Parameters.AddWithValue("@Param_Flag", "FOLDER");
                                lstrComm2.ExecuteNonQuery();
                            }
                        }
                    }

                }

                SqlCommand lstrCommand = new SqlCommand("oit_sp_Search");
                lstrCommand.Connection = globalSqlConnection;
                lstrCommand.CommandType = CommandType.StoredProcedure;
                lstrCommand.Transaction = globalSqlTransaction;

                lstrCommand.Parameters.AddWithValue("@Search_For", Search_For);
                lstrCommand.Parameters.AddWithValue("@Having", Having);
                lstrCommand.Parameters.AddWithValue("@HavingOperator", Having_Operator);
                lstrCommand.Parameters.AddWithValue("@KeywordValue", Keyword_Value);
                lstrCommand.Parameters.AddWithValue("@NameValue", Name_Value);
                lstrCommand.Parameters.AddWithValue("@FromDate", From_Date);
                lstrCommand.Parameters.AddWithValue("@ToDate", To_Date);
                lstrCommand.Parameters.AddWithValue("@DocumentClass", Document_Class);
                lstrCommand.Parameters.AddWithValue("@DocClassCriteria", Document_Class_Criteria);
                lstrCommand.Parameters.AddWithValue("@DocID", Document_Class_ID);
                lstrCommand.Parameters.AddWithValue("@AttributeID", Attribute_ID);
                lstrCommand.Parameters.AddWithValue("@AttributeDataType", Attribute_DataType);
                lstrCommand.Parameters.AddWithValue("@AttributeOperator", Attribute_Operator);
                lstrCommand.Parameters.AddWithValue("@AttributeFromValue", Attribute_FromValue);
                lstrCommand.Parameters.AddWithValue("@AttributeToValue", Attribute_ToValue);
                lstrCommand.Parameters.AddWithValue("@Extension", Extension);
                lstrCommand.Parameters.AddWithValue("@ExtensionValue", Extension_Value);
                lstrCommand.Parameters.AddWithValue("@CreatedBy", Created_By);
                lstrCommand.Parameters.AddWithValue("@EmptyFolder", Empty_Folder);
                lstrCommand.Parameters.AddWithValue("@ComID", Com_ID);
                lstrCommand.Parameters.AddWithValue("@SessionID", SessionID);
                lstrCommand.Parameters.AddWithValue("@UserID", User_ID);
                lstrCommand.Parameters.AddWithValue("@isAdmin", isAdmin);
                lstrCommand.Parameters.AddWithValue("@LookIn", LookInFolder_Rec_Id);
                lstrCommand.Parameters.AddWithValue("@SearchWithin", SearchWithin);
                lstrCommand.Parameters.AddWithValue("@LookInArchive", LookInArchive);

                // The procedure's return value is read through a ReturnValue parameter.
                SqlParameter retValue = new SqlParameter();
                retValue.ParameterName = "@return_value";
                retValue.SqlDbType = SqlDbType.Int;
                retValue.Direction = ParameterDirection.ReturnValue;

                lstrCommand.Parameters.Add(retValue);

                DataSet ldsOITData = new DataSet();

                SqlDataAdapter lstrAdapter = new SqlDataAdapter(lstrCommand);
                lstrAdapter.Fill(ldsOITData);

                // The value is read after Fill because SqlClient sets return values only once the
                // result reader is closed, which Fill does. A -1 throws OITException "00198",
                // which sends control to the rollback.
                if (Convert.ToInt32(lstrCommand.Parameters["@return_value"].Value) == -1)
                {
                    OITException lexc1 = new OITException("00198");
                    throw lexc1;
                }

                // The temporary rows are cleared only on success. On failure the rollback undoes
                // their insertion instead.
                if (SearchWithin == "Y")
                {
                    //Search was done successfully 
                    //so clear the Temp table
                    SqlCommand lstrComm2 = new SqlCommand("oit_sp_SearchWithin_ClearTmpTable");
                    lstrComm2.CommandType = CommandType.StoredProcedure;
                    lstrComm2.Connection = globalSqlConnection;
                    lstrComm2.Transaction = globalSqlTransaction;
                    lstrComm2.Parameters.AddWithValue("@Param_SessionID", SessionID);
                    lstrComm2.ExecuteNonQuery();
                }
                // Commit comes after the clear, so the loads and the clear become permanent
                // together.
                globalSqlTransaction.Commit();
                return ldsOITData;
            }
            catch
            {
                // The rollback covers the temporary loads and the clear. The exception is rethrown
                // unchanged.
                if (globalSqlTransaction != null)
                {
                    globalSqlTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (globalSqlTransaction != null)
                {
                    globalSqlTransaction.Dispose();
                }

                if (globalSqlConnection != null)
                {
                    globalSqlConnection.Close();
                    globalSqlConnection.Dispose();
                }
            }
        }






        /// <summary>
        /// Finds the entity folder recorded for PullId and EntityId and, when a value path is
        /// given, finds or creates one child under it, returning the deepest rec id reached.
        /// Without a value path, the entity folder's id is returned. Failures are rethrown as plain
        /// exceptions with a location prefix, and the messages "1" and "2" get extra detail.
        /// </summary>
        public static int CreatePathIfRequired(int loginusr_id, int PullId, int lintOITComId, string EntityId, string lstrAttributeValuePath, string lstrAttributeIdPath, SqlConnection lconCom, SqlTransaction ltransCom, bool IsAuto, int lintFolderColor, bool lbolMarkAsKeyword)
        {
            int lintRecId;
            string lstrSql;
            SqlCommand lcom;
            SqlDataReader lrdr;
            int lintTemp;
            try
            {
                lintRecId = 0;

                // The entity's folder comes from its FOLDER_NAME import row. Only the first row
                // read is used.
                lstrSql = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                lstrSql = string.Format(lstrSql, PullId, EntityId.Replace("'", "''"));
                lcom = new SqlCommand(lstrSql, lconCom, ltransCom);
                lrdr = lcom.ExecuteReader();
                // With no FOLDER_NAME row, the method throws "1", which the catch below expands.
                if (!lrdr.Read())
                {
                    lrdr.Close();
                    System.Exception lexc1 = new System.Exception("1");
                    throw lexc1;
                }
                lintRecId = Convert.ToInt32(lrdr["Folder_rec_id"]);
                lrdr.Close();
                // A mapping row whose folder is gone throws "2".
                if (!FolderExists(lintOITComId, lconCom, ltransCom, lintRecId))
                {
                    System.Exception lexc2 = new System.Exception("2");
                    throw lexc2;
                }

                int lintTemp2;
                string[] larrAtt1;
                string[] larrAttId1;
                string lstrChildFolderName;
                bool lboTemp2;

                lintTemp2 = -1;
                larrAtt1 = null;
                // Each path becomes a one-item array, so at most one child level is handled.
                // lintTemp steps through the id array in step with the hard-coded entries,
                // starting at -1 so that the first increment gives 0.
                if (lstrAttributeValuePath != null)
                {
                    larrAtt1 = new string[1];
                    larrAtt1[0] = lstrAttributeValuePath;
                }
                lintTemp = -1;
                larrAttId1 = null;
                if (lstrAttributeIdPath != null)
                {
                    larrAttId1 = new string[1];
                    larrAttId1[0] = lstrAttributeIdPath;
                }
                if (lstrAttributeValuePath != null)
                {
                    for (lintTemp2 = 0; lintTemp2 < larrAtt1.Length; lintTemp2++)
                    {
                        lstrChildFolderName = larrAtt1[lintTemp2];

                        //check if lstrChildFolderName is HardCoded
                        if ((lstrChildFolderName.Length > 2) && (lstrChildFolderName[0] == '`') && (lstrChildFolderName[lstrChildFolderName.Length - 1] == '`'))
                        {
                            lstrChildFolderName = lstrChildFolderName.Substring(1, lstrChildFolderName.Length - 2);

                            //if folder was hard coded
                            //we manually insert an attribute to differentiate it from 
                            //request of other organisations, incase they are using the) same pull-id
                            lintTemp++;
                            lstrSql = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})and(Identity_col = '{1}')and(Att_type = 'FOLDER_NAME_1')and(Att_id = '{2}')";
                            // larrAttId1 is indexed here, so a hard-coded value also needs
                            // lstrAttributeIdPath, or this throws.
                            lstrSql = string.Format(lstrSql, PullId, EntityId.Replace("'", "''"), larrAttId1[lintTemp].Replace("'", "''"));

                            lcom = new SqlCommand(lstrSql, lconCom, ltransCom);
                            lrdr = lcom.ExecuteReader();
                            bool lboInsert;
                            int lintRecordValue;
                            lboInsert = false;
                            lintRecordValue = 0;
                            if (lrdr.Read())
                            {
                                lboTemp2 = true;
                                lintRecordValue = Convert.ToInt32(lrdr["Folder_rec_id"]);
                                lrdr.Close();
                                // A mapping row whose folder no longer exists triggers recreation
                                // rather than reuse.
                                if (FolderExists(lintOITComId, lconCom, ltransCom, lintRecordValue))
                                {
                                    lboInsert = false;
                                }
                                else
                                {
                                    lboInsert = true;
                                }
                            }
                            else
                            {
                                lrdr.Close();
                                lboTemp2 = false;
                            }
                            lrdr = null;

                            // There are three outcomes. With no FOLDER_NAME_1 row, a folder is
                            // created and the row inserted. With a row whose folder is gone, a
                            // folder is created and the row updated. With a row whose folder is
                            // live, that folder is reused and renamed only when its name differs.
                            if (!lboTemp2 || lboInsert)
                            {
                                // CreateFolder already applies the keyword property. The Name call
                                // after it writes the same name again and logs the first-entry
                                // audit, and the Color call uses lintFolderColor.
                                lintRecId = CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, lstrChildFolderName, lbolMarkAsKeyword, IsAuto, -1, null);

                                ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Name, lstrChildFolderName, IsAuto, false, true);
                                ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Color, lintFolderColor.ToString(), IsAuto, false, true);

                                //hard coded folder name is inserted in the request for the purpose of deduction of type of  folder_name
                                //an id
                                if (!lboTemp2)
                                {
                                    // The mapping row stores the new folder's id under att_type
                                    // FOLDER_NAME_1 and the given att_id, so later runs with the
                                    // same PullId find it.
                                    lstrSql = "insert into oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type, att_value, folder_rec_id, att_id) values ({0}, '{1}', '{2}', '{3}', {4}, '{5}')";
                                    lstrSql = string.Format(lstrSql, PullId, EntityId.Replace("'", "''"), "FOLDER_NAME_1", lstrChildFolderName.Replace("'", "''"), lintRecId, larrAttId1[lintTemp].Replace("'", "''"));
                                    lcom = new SqlCommand(lstrSql, lconCom, ltransCom);
                                    lcom.ExecuteNonQuery();
                                    lcom.Dispose();
                                }
                                else
                                {
                                    // Updating rather than inserting keeps a single mapping row
                                    // per PullId, entity and att_id.
                                    lstrSql = "update oit_imp_fld_other_attribute set att_value = '{0}', folder_rec_id = {1} where (imp_rec_id = {2})and(identity_col = '{3}')and(att_type = '{4}')and(att_id = '{5}')";
                                    lstrSql = string.Format(lstrSql, lstrChildFolderName.Replace("'", "''"), lintRecId, PullId, EntityId.Replace("'", "''"), "FOLDER_NAME_1", larrAttId1[lintTemp].Replace("'", "''"));
                                    lcom = new SqlCommand(lstrSql, lconCom, ltransCom);
                                    lcom.ExecuteNonQuery();
                                    lcom.Dispose();
                                }
                            }
                            else
                            {
                                lintRecId = lintRecordValue;
                                // CheckBeforeChange true makes this call write nothing when the
                                // stored name already matches.
                                ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Name, lstrChildFolderName, IsAuto, true, false);
                            }
                        }
                        else
                        {
                            //Folder is not hardcoded
                            OIT_FolderDataTable ldt9 = TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintRecId);
                            // GetChildFoldersByName is called on the current folder's row. A
                            // non-empty result reuses the Rec_ID of its first row, and otherwise a
                            // child is created without the keyword mark and with colour "1".
                            ldt9 = ldt9[0].GetChildFoldersByName(lintOITComId, lconCom, ltransCom, larrAtt1[lintTemp2]);

                            if (ldt9.Count != 0)
                            {
                                lintRecId = ldt9[0].Rec_ID;
                            }
                            else
                            {
                                lintRecId = CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, larrAtt1[lintTemp2], false, IsAuto, -1, null);
                                ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Name, larrAtt1[lintTemp2], IsAuto, false, true);
                                ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintRecId, propId.Color, "1", IsAuto, false, true);
                            }
                        }
                    }
                }
                // When no value path was given, this is still the entity folder's id.
                return lintRecId;
            }
            catch (System.Exception exc)
            {
                string lstrErr = "Error:<OITWeb.OITSecurity.OITObjects.OITFolder.CreatePathIfRequired>" + exc.Message;
                // Every exception ends up here, including the "1" and "2" thrown above. The
                // rethrown exception carries only text, not the original type.
                if (exc.Message == "1")
                {
                    lstrErr += "\nSubfolders of Entity cannot be created because Entity does not exist\n";
                    lstrErr += "PullId:<" + PullId + ">\n";
                    lstrErr += "lintOITComId:<" + lintOITComId + ">\n";
                    lstrErr = lstrErr + "EntityId:<" + EntityId + ">\n";
                }
                if (exc.Message == "2")
                {
                    lstrErr += "\nSubfolders of Entity cannot be created because Folder representing Entity does not exist\n";
                    lstrErr += "PullId:<" + PullId + ">\n";
                    lstrErr += "lintOITComId:<" + lintOITComId + ">\n";
                    lstrErr = lstrErr + "EntityId:<" + EntityId + ">\n";
                }
                System.Exception exc2 = new System.Exception(lstrErr);
                throw exc2;
            }
        }
    }


}
