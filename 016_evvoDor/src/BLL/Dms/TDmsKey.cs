/*
 * Handles keywords: reads one by key, creates one under a category with an audit entry, tests
 * whether a keyword is linked to a file or folder, and links it through stored procedures. Only
 * GetDataByPk opens its own connection when none is given. Every other method runs on the caller's
 * connection and transaction, so a create followed by attach calls can be committed or rolled back
 * as one unit. The attach methods first confirm the target exists and report any failure as a
 * plain Exception, with a method tag prefixed to the message.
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
    class TDmsKey
    {
        #region methodsforexecution
        /// <summary>
            /// GetDataByPk(Int32 Key_id )
            /// </summary>
            /// <param name="Key_id">Property = Key_id Type = System.Int32</param>
            /// <returns>OIT_KeywordDataTable</returns>
                    public static nordetraCompany.OIT_KeywordDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Key_id)
            {
                // Follows the same ownership rule as the other readers: a connection opened here
                // for Com_id is closed in finally, while a caller's connection is left open.
                SqlConnection dlocSqlConnection = sqlConnectionDef;
                SqlTransaction dlocSqlTransaction = sqlTransactionDef;
                try
                {
                    if (dlocSqlConnection == null)
                    {
                        dlocSqlConnection = OITDatabase.GetComConnectionForWindows(null,null,Com_id);
                    }
                    OIT_KeywordTableAdapter ladminOIT_KeywordTableAdapter = new OIT_KeywordTableAdapter();
                    ladminOIT_KeywordTableAdapter.Connection = dlocSqlConnection;
                    ladminOIT_KeywordTableAdapter.Transaction = dlocSqlTransaction;
                    return ladminOIT_KeywordTableAdapter.GetDataByPk(Key_id);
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
        /// Inserts the keyword under CategoryRecId and returns its new identity value. lcon must be
        /// open, and the insert, the identity read and the audit call all share ltrans.
        /// </summary>
        public static int CreateKeyword(int Com_id, SqlConnection lcon,SqlTransaction ltrans, int CategoryRecId, string KeywordValue, int loginusr_id, bool IsAuto)
        {
            // Null, empty and whitespace-only keywords are rejected before any SQL runs.
            if (KeywordValue == null || KeywordValue.Trim() == "")
            {
                throw new Exception("Error:<OITWebSupport.OITObjects.OITCtgKwd.CreateKeyword>" +
                    "CategoryValue <" + KeywordValue + "> cannot be empty");
            }
            string lstrSql = "insert into OIT_Keyword (Keyword_Category_Rec_Id, Keyword) values(@CategoryRecId, @Keyword)";
            
            SqlCommand lsqlCmd = new SqlCommand(lstrSql, lcon, ltrans);
            lsqlCmd.Parameters.AddWithValue("@CategoryRecId", CategoryRecId);
            lsqlCmd.Parameters.AddWithValue("@Keyword", KeywordValue);
            lsqlCmd.ExecuteNonQuery();
            lsqlCmd.Dispose(); lsqlCmd = null;
            // Must follow the insert on the same connection to read the identity that insert
            // generated.
            lsqlCmd = new SqlCommand("select @@IDENTITY as rec_id",lcon,ltrans);
            int key_rec_id = Convert.ToInt32(lsqlCmd.ExecuteScalar().ToString());
           
            
            lsqlCmd.Dispose(); lsqlCmd = null;
            SqlCommand lcmdAudit;
            // The audit goes through the same stored procedure as category creation. Add_Keyword
            // as @actty_id tells the two apart, and the keyword id travels in
            // @keyword_category_id.
            lcmdAudit = new SqlCommand("oit_master..sp_oit_auditaddmodifykeywordcategory", lcon, ltrans);
            lcmdAudit.CommandType = System.Data.CommandType.StoredProcedure;
            lcmdAudit.Parameters.AddWithValue("@usr_id_audit", loginusr_id);
            lcmdAudit.Parameters.AddWithValue("@actty_id", (int) OITAuditAction.Add_Keyword);
            lcmdAudit.Parameters.AddWithValue("@com_id", Convert.ToString(Com_id));
            lcmdAudit.Parameters.AddWithValue("@keyword_category_id", Convert.ToString(key_rec_id));
            // Example: keyword Invoice added by login admin with IsAuto true gives "Keyword
            // <Invoice> Added By User <admin> (Through Automated Process).". The user lookup reads
            // row 0, so an unknown loginusr_id throws after the insert has run.
            string adesc = "Keyword <" + KeywordValue + "> Added By User <" +
                TAdmUsr.GetDataByPk(lcon, ltrans, loginusr_id)[0].Usr_login + ">";
            
            
            if (IsAuto)
            {
                lcmdAudit.Parameters.AddWithValue("@aud_isauto", "1");
                adesc += " (Through Automated Process).";
            }
            else
            {
                lcmdAudit.Parameters.AddWithValue("@aud_isauto", "0");
            }
          
            lcmdAudit.Parameters.AddWithValue("@aud_desc", adesc);
            lcmdAudit.ExecuteNonQuery();
            lcmdAudit.Dispose(); lcmdAudit = null;

            return key_rec_id;
        }

        public static bool IsKeywordAttachedToFile(int lintKeywordRecId, long lintFileRecId, 
            SqlConnection lcon, SqlTransaction ltrans)
        {
            // Counts the link rows for the keyword and file pair; any count above zero, duplicates
            // included, returns true.
            string strSql = "select count(*) from oit_Folder_File_Keywords where (Keyword_Rec_Id = @KeywordRecId" +
                        ")and(File_Rec_Id = @FileRecId)";
            SqlCommand lcmd = new SqlCommand(strSql, lcon, ltrans);
            lcmd.Parameters.AddWithValue("@KeywordRecId", lintKeywordRecId);
            lcmd.Parameters.AddWithValue("@FileRecId", lintFileRecId);
            int intFoundRecords = Convert.ToInt32(lcmd.ExecuteScalar().ToString());
            lcmd.Dispose();
            if (intFoundRecords == 0)
            {
                return false;
            }
            return true;
        }
         public static bool IsKeywordAttachedToFolder(int lintKeywordRecId,int lintFolderRecId,
            SqlConnection lcon, SqlTransaction ltrans)
        {
            // Same test against Folder_Rec_Id; a folder with no link rows gives 0 and returns
            // false.
            string strSql = "select count(*) from oit_Folder_File_Keywords where (Keyword_Rec_Id = @KeywordRecId" +
                        ")and(Folder_Rec_Id = @FolderRecId)";
            SqlCommand lcmd = new SqlCommand(strSql, lcon, ltrans);
            lcmd.Parameters.AddWithValue("@KeywordRecId", lintKeywordRecId);
            lcmd.Parameters.AddWithValue("@FolderRecId", lintFolderRecId);
            int intFoundRecords = Convert.ToInt32(lcmd.ExecuteScalar().ToString());
            lcmd.Dispose();
            if (intFoundRecords == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Links a keyword to a folder through a stored procedure after checking that the folder
        /// exists. Only the folder is checked here; KeywordRecId goes to the procedure as given.
        /// </summary>
        public static void AttachKeywordToFolder(int KeywordRecId, int FolderRecId,
            SqlConnection lcon, SqlTransaction ltrans, int loginusr_id, int Com_id, string KeyWord, bool IsAuto)
        {
            try
            {

                if (TDmsFldr.GetDataByPk(Com_id, lcon, ltrans, FolderRecId).Count == 0)
                {
                    // The literal "2" is a marker, caught just below to add a readable reason.
                    throw new Exception("2");
                }
                SqlCommand lcmd = new SqlCommand("oit_sp_FolderAttachKeyword", lcon, ltrans);
                lcmd.CommandType = System.Data.CommandType.StoredProcedure;
                lcmd.Parameters.AddWithValue("@ComId", Com_id);
                lcmd.Parameters.AddWithValue("@LoginId", loginusr_id);
                if (!IsAuto)
                {
                    lcmd.Parameters.AddWithValue("@IsAuto", "0");
                }
                else
                {
                    lcmd.Parameters.AddWithValue("@IsAuto", "1");
                }

                lcmd.Parameters.AddWithValue("@FolderRecId", FolderRecId);
                lcmd.Parameters.AddWithValue("@KeywordRecId", KeywordRecId);
                lcmd.ExecuteNonQuery();
                lcmd.Dispose(); lcmd = null;

            }
            catch (Exception lexp)
            {
                
                // Every failure, including SQL errors from the procedure, is rethrown as a new
                // Exception whose message is the method tag followed by the original message. The
                // original exception is not kept as an inner exception.
                string strMess ="Error:<OITWeb.OITSecurity.OITObjects.OITCtgKwd.AttachKeywordToFolder>" + lexp.Message;
                
                // Example: a missing folder yields the tag, then "2", then the line saying the
                // folder does not exist.
                if (lexp.Message == "2")
                {
                    strMess +="\nKeyword cannot be attached because Folder does not exist\n";
                }
                throw new Exception(strMess);
            }
            return;
        }
        /// <summary>
        /// Mirrors AttachKeywordToFolder for files: checks TDmsFile for FileRecId, then calls the
        /// file stored procedure with the same parameters.
        /// </summary>
        public static void AttachKeywordToFile(int KeywordRecId, int FileRecId,
            SqlConnection lcon, SqlTransaction ltrans, int loginusr_id, int Com_id, bool IsAuto)
        {
            try
            {
                if (TDmsFile.GetDataByPk(Com_id,lcon, ltrans, FileRecId).Count == 0)
                {
                    throw new Exception("2");
                }
                SqlCommand lcmd = new SqlCommand("oit_sp_FileAttachKeyword", lcon, ltrans);
                lcmd.CommandType = System.Data.CommandType.StoredProcedure;
                lcmd.Parameters.AddWithValue("@ComId", Com_id);
                lcmd.Parameters.AddWithValue("@LoginId", loginusr_id);
                if (!IsAuto)
                {
                    lcmd.Parameters.AddWithValue("@IsAuto", "0");
                }
                else
                {
                    lcmd.Parameters.AddWithValue("@IsAuto", "1");
                }
                lcmd.Parameters.AddWithValue("@FileRecId", FileRecId);
                lcmd.Parameters.AddWithValue("@KeywordRecId", KeywordRecId);
                lcmd.ExecuteNonQuery();
                lcmd.Dispose(); lcmd = null;

            }
            catch (Exception lexp)
            {
                // Same wrapping as the folder variant; the "2" marker adds the missing-file
                // explanation.
                string strMess = "Error:<OITWeb.OITSecurity.OITObjects.OITCtgKwd.AttachKeywordToFile>" + lexp.Message;
                
                if (lexp.Message == "2")
                {
                    strMess += "\nKeyword cannot be attached because File does not exist\n";
                }
                throw new Exception(strMess);
            }
            return;
        }
        #endregion
    }

}
