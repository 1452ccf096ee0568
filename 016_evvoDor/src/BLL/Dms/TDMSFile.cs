/*
 * Stores local files in a per-company document database and tags stored files with attribute
 * values, categories and keywords. Each insert routine checks the company and user against the
 * master database, then checks the folder and the user's upload right. It reads the file into
 * memory and, in one company transaction, inserts an OIT_file row, reads its identity, writes the
 * bytes, adds two audit entries and commits. An insert that fails on a duplicate key is retried
 * with a timestamp added to the description. Failures are thrown as short code strings, and each
 * catch turns them into text starting with "Error:". Methods either open and close their own
 * connections or use a caller's connection and transaction, which they leave open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using evvoDor.BLL.Adm;
using evvoDor.nordetraCompanyTableAdapters;
using evvoDor.BLL.Msc;

namespace evvoDor.BLL.Dms
{
    /// <summary>
    /// Holds only static methods and no fields, so each call keeps its state in parameters and
    /// locals. The connections and transactions passed between methods are the only shared state,
    /// and each method closes only the connections it opened itself.
    /// </summary>
    public class TDmsFile
    {
        #region DataAvailMethods
        /// <summary>
        /// Reads the OIT_file rows whose key equals Doc_id through the typed table adapter. With no
        /// connection given, it opens one for Com_id and closes it in finally. With a connection
        /// given, it runs on that connection and transaction and leaves both open. That is how
        /// FileSetAttributeValue and FileAttachWithCategoryKeyword look up the file inside their
        /// own transaction. An empty table means no such file.
        /// </summary>
        public static nordetraCompany.OIT_FileDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doc_id)
        {
            SqlConnection sqlConLoc = null;
            SqlTransaction sqlTransLoc = sqlTransactionDef;
            try
            {
                if (sqlConnectionDef == null)
                {
                    // A company connection is obtained only for the null-connection case; the
                    // finally block uses the same null test to decide whether to close it.
                    sqlConLoc = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                else
                {
                    sqlConLoc = sqlConnectionDef;
                    // With a caller's connection, the caller's transaction is used as well, so
                    // this read sees rows the caller has written but not yet committed.
                    sqlTransLoc = sqlTransactionDef;
                }

                // The adapter is created on each call and given the chosen connection and
                // transaction before it queries. The read therefore joins whatever transaction the
                // caller is running.
                OIT_FileTableAdapter oit_FileTableAdapter = new OIT_FileTableAdapter();
                oit_FileTableAdapter.Connection = sqlConLoc;
                oit_FileTableAdapter.Transaction = sqlTransLoc;
                return oit_FileTableAdapter.GetDataByPk(Doc_id);
            }
            finally
            {
                // Only a connection opened in this method is closed. A caller's connection stays
                // open because the caller may still need it for the rest of its transaction.
                if (sqlConnectionDef == null && sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the OIT_file rows in folder Folder_rec_id whose description equals
        /// File_description. Connection ownership is the same as in GetDataByPk: with no connection
        /// passed, one is opened for Com_id and closed here; otherwise the caller's connection and
        /// transaction are used and left open.
        /// </summary>
        public static nordetraCompany.OIT_FileDataTable GetDataByParentAndName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Folder_rec_id, string File_description)
        {
            SqlConnection sqlConLoc = null;
            SqlTransaction sqlTransLoc = sqlTransactionDef;
            try
            {
                if (sqlConnectionDef == null)
                {
                    sqlConLoc = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                else
                {
                    sqlConLoc = sqlConnectionDef;
                    sqlTransLoc = sqlTransactionDef;
                }

                OIT_FileTableAdapter oit_FileTableAdapter = new OIT_FileTableAdapter();
                oit_FileTableAdapter.Connection = sqlConLoc;
                oit_FileTableAdapter.Transaction = sqlTransLoc;
                // The lookup matches on both the parent folder and the description, so the same
                // description in another folder returns no rows.
                return oit_FileTableAdapter.GetFilesByParentAndDescription(Folder_rec_id, File_description);
            }
            finally
            {
                // As in GetDataByPk, a caller-supplied connection is never closed here.
                if (sqlConnectionDef == null && sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the company name for Com_id, or an empty string when no company row is found.
        /// The error messages that call it therefore still build when the missing company is the
        /// very cause of the error. It passes no connection or transaction, so it does not depend
        /// on the caller's connections, which may already have been rolled back by then.
        /// </summary>
        private static string GetComName(int Com_id)
        {
            nordetraMaster.Com_CompanyDataTable ldtComNm = TAdmCom.GetDataByPk(null, null, Com_id);
            // Count zero gives an empty string rather than indexing an empty table.
            return ldtComNm.Count == 0 ? "" : ldtComNm[0].Com_nm;
        }

        /// <summary>
        /// Returns the login of user Usr_id, or an empty string when no user row is found. Like
        /// GetComName, it is called from catch blocks to add names to error text and takes no
        /// caller connection or transaction.
        /// </summary>
        private static string GetUsrLogin(int Usr_id)
        {
            var ldtUsrLogin = TAdmUsr.GetDataByPk(null, null, Usr_id);
            return ldtUsrLogin.Count == 0 ? "" : ldtUsrLogin[0].Usr_login;
        }
        #endregion DataAvailMethods

		/// <summary>
		/// This function inserts a new file record in the specified folder.
		/// Note: During insert the Original file is not checked.
		/// </summary>
		/// <returns>returns rec id of the new file on success else string begins with "Error:"</returns>
		public static string InsertFile(int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc,string DocType, bool IsAuto)
		{
            // lstrResult ends as either the new record id or the "Error:" text. sqlTransLoc stays
            // null until the first loop pass begins a transaction, which lets the catch skip the
            // rollback when an earlier check fails.
            string lstrResult = null;
            SqlTransaction sqlTransLoc = null;
            SqlConnection sqlConMaster = null;
            SqlConnection sqlConLoc = null;
            // lbolRetry drives the do-while loop and is set only when the insert hits a duplicate
            // key. lstrFileDesc_Actual keeps the full first-pass description, so a retry can cut
            // it to 235 characters before adding the 20-character timestamp.
            bool lbolRetry = false;
            string lstrFileDesc_Actual = null;

			try
			{
                // Open connection to Master company
                sqlConMaster = OITDatabase.GetMasterConnectionForWindows();

				// Step 0 :
				// Check whether company is active
                nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByPk(sqlConMaster, null, lintOITComId);

				// The company and user checks run on the master connection before any company
				// connection is opened. An unknown or inactive company therefore fails with code 3
				// without touching the company database. Com_isactive is read through
				// Convert.ToBoolean, and any value it turns into false counts as inactive.
				if (ldtCom.Count == 0 || Convert.ToBoolean(ldtCom[0].Com_isactive) == false)
				{
					throw new System.Exception("3");
				}

				// Check whether user exists and if yes then he should be allowed to access specified company
				if (ldtCom[0].IsAccessibleToUsr(loginusr_id) == false)
				{
					// IsAccessibleToUsr decides whether loginusr_id may use this company. A
					// refusal is code 1, whose message mentions both the company and the user.
					throw new System.Exception("1");
				}

				// Step 0 :
				string lstrUserLogin = TAdmUsr.GetDataByPk(sqlConMaster, null, loginusr_id)[0].Usr_login;

                // Get connection to specified company.
                sqlConLoc = OITDatabase.GetComConnectionForWindows(sqlConMaster, null, lintOITComId);

                // validate the document type through its name.
                nordetraCompany.TDmsDoctypeDataTable loDt = TDmsDoctype.GetDataByName(lintOITComId, sqlConLoc, sqlTransLoc, DocType);

                // The document type and folder lookups run on the company connection while
                // sqlTransLoc is still null, so they read outside any transaction. An unknown
                // DocType name is code 6.
                if (loDt.Count == 0)
                {
                    // Doc Type not present
                    throw new System.Exception("6");
                }

                // Only the first matching row is used. Its Doctype_id is written into the insert
                // statement for the new file row.
                int Doc_Id = Convert.ToInt32(loDt[0]["Doctype_id"]);

				// Check whether specified folder is of type 'Folder'
                nordetraCompany.OIT_FolderDataTable loDtFldr = TDmsFldr.GetDataByPk(lintOITComId, sqlConLoc, sqlTransLoc, lintOITRecId);

				// If Folder record id does not exist then raise exception with message '2'
				if (loDtFldr.Count == 0)
				{
					// An unknown folder id is code 2. A denied upload below uses the same code, so
					// one message covers both cases.
					throw new System.Exception("2");
				}


				// If folder record id exists but it does not represent 'Folder' then raise exception with message '4'
				if (loDtFldr[0].Folder_Type.ToLower() != "folder")
				{
					// Folder_Type is lowered before the comparison, so "Folder", "FOLDER" and
					// "folder" all pass. Any other type is code 4.
					throw new System.Exception("4");
				}

				// Permission chcking for upload file specific to user and folder only for other than MasterUser i.e. User id should not be 1.
				// For folder record id=1(Top Level root folder and its usr_id = 1), user Id = 1 should not come in this block.
				// He should be allowed to proceed bypassing access checks.
				if (loginusr_id != 1)
				{

					// User 1 skips this whole block. Every other user needs the entry "5" in the
					// comma-separated operation list for this folder, which this code treats as
					// the upload right.
					string lstrOperationList = TDmsFldr.GetOperationList(lintOITComId, loginusr_id, lintOITRecId);

					// Splitting on commas alone keeps any spaces around the entries, which matters
					// for the exact comparison below.
					string[] larrOperationList = lstrOperationList.Split(new char[] { ',' });

					bool lbolIsUploadAllowed = false;
					for (int i = 0; i < larrOperationList.Length; i++)
					{
						// Each piece of the split list is compared by exact string equality.
						// "1,3,5" splits into "1", "3" and "5" and passes on the third piece. "1,
						// 5" yields " 5" with a leading space, which does not match, so the upload
						// is refused.
						if (larrOperationList[i] == "5")
						{
							lbolIsUploadAllowed = true;
							break;
						}
					}

					// If user does not have permissions to upload file in the folder then raise exception with message '2'
					if (lbolIsUploadAllowed == false)
					{
						// A missing upload right is reported with code 2, the same text as an
						// unknown folder.
						throw new System.Exception("2");
					}
				}

				// Step 1: Read file as stream
				// Read the file as stream to retreive bytes to be stored in bytearray
                do
                {

                    // Begin Transaction for connection lconCompany
                    sqlTransLoc = sqlConLoc.BeginTransaction();

                    // The whole file is loaded into one array sized from the stream length. A
                    // missing or locked file throws here with a file-system message. That message
                    // matches none of the numeric codes, so the catch appends it as is.
                    FileStream fileStreamLoc = new FileStream(lstrFileNmPath, FileMode.Open, FileAccess.Read);
                    Byte[] fileByte = new Byte[fileStreamLoc.Length];
                    fileStreamLoc.Read(fileByte, 0, fileByte.Length);
                    // totalBytes is written to file_Totalbytes, and the array itself becomes the
                    // blob in the later update.
                    long totalBytes = fileStreamLoc.Length;
                    fileStreamLoc.Close();

                    FileInfo fileInfo = new FileInfo(lstrFileNmPath);
                    // The extension is checked only after the file has been read, so a file with
                    // no extension is rejected with code 5 only once it has opened successfully.
                    // The extension is needed later to build the stored file name.
                    if (fileInfo.Extension == "")
                    {
                        throw new System.Exception("5");
                    }


                    SqlCommand sqlCommandCompany = null;
                    // Step 2: Open file
                    if (!lbolRetry)
                    {
                        // Create default file description.
                        if (lstrFileDesc == null)
                        {
                            // The default description is the file name without its last extension.
                            // A name with no dot is kept whole.
                            string lstrFileDesign = null;
                            if (fileInfo.Name.IndexOf('.') == -1)
                            {
                                lstrFileDesign = fileInfo.Name;
                            }
                            else
                            {
                                string[] larrFiledesignparts = fileInfo.Name.Split(new char[1] { '.' });
                                // The loop stops before the last piece. "report.final.pdf" splits
                                // into "report", "final" and "pdf", and the loop joins the first
                                // two with a dot to give "report.final".
                                for (int Li = 0; Li < larrFiledesignparts.Length - 1; Li++)
                                {
                                    if (Li != 0) lstrFileDesign += ".";
                                    lstrFileDesign += larrFiledesignparts[Li];
                                }
                            }
                            lstrFileDesc_Actual = lstrFileDesign;
                        }
                        else
                        {
                            // A description supplied by the caller is used as given, with no
                            // trimming.
                            lstrFileDesc_Actual = lstrFileDesc;
                        }
                    }
                    //Trim the length to 255
                    if (!lbolRetry)
                    {
                        // On the first pass the description is cut to its first 255 characters; a
                        // 300-character text keeps characters 0 to 254.
                        lstrFileDesc = lstrFileDesc_Actual;
                        if (lstrFileDesc.Length > 255)
                        {
                            lstrFileDesc = lstrFileDesc.Substring(0, 255);
                        }
                    }
                    else
                    {
                        // On a retry pass, the full description kept from the first pass is cut to
                        // 235 characters. The 20-character timestamp added below then brings it
                        // back to at most 255.
                        if (lstrFileDesc_Actual.Length > 235)
                        {
                            lstrFileDesc = lstrFileDesc_Actual.Substring(0, 235);
                        }
                        else
                        {
                            lstrFileDesc = lstrFileDesc_Actual;
                        }

                        // The time comes from the database server's getdate(), read in the current
                        // transaction. The suffix therefore follows server time rather than the
                        // client clock, and it is read again on every retry.
                        string sqlPart = "select datepart(day,getdate()) as days ," +
                            "datepart(month,getdate()) as months ," +
                            "datepart(year,getdate()) as years, " +
                            "datepart(hour,getdate()) as hours," +
                            "datepart(minute,getdate()) as minutes," +
                            "datepart(second,getdate()) as seconds, " +
                            "datepart(millisecond,getdate()) as MilliSec";
                        sqlCommandCompany = new SqlCommand(sqlPart, sqlConLoc, sqlTransLoc);
                        DataSet dsTemp = new DataSet();
                        SqlDataAdapter dtaTemp = new SqlDataAdapter(sqlCommandCompany);
                        // The query returns one row with one column per date part. The code below
                        // reads row 0 of the first table by column alias.
                        dtaTemp.Fill(dsTemp);
                        dtaTemp.Dispose();
                        dtaTemp = null;
                        sqlCommandCompany.Dispose();
                        sqlCommandCompany = null;

                        // Builds " yyyyMMdd HHmmss.fff" from the date parts with zero padding:
                        // month 3 becomes "03", hour 9 becomes "09" and millisecond 45 becomes
                        // "045". The suffix is 1+8+1+6+1+3 = 20 characters, which is why the retry
                        // branch cuts to 235.
                        lstrFileDesc += " " + dsTemp.Tables[0].Rows[0]["years"].ToString().PadLeft(4, '0')
                            + dsTemp.Tables[0].Rows[0]["months"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["days"].ToString().PadLeft(2, '0')
                            + " " + dsTemp.Tables[0].Rows[0]["hours"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["minutes"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["seconds"].ToString().PadLeft(2, '0')
                            + "." + dsTemp.Tables[0].Rows[0]["MilliSec"].ToString().PadLeft(3, '0');

                    }

                    // Step 7: Insert row
                    try
                    {
                        // The insert stores the source path, the original file name, the
                        // description twice, the byte count, the server time, the user, the folder
                        // and the document type. IsAdmin 0 and IsPublic 1 are fixed. File_Data
                        // gets a short literal that the blob update after the identity read
                        // replaces with the file bytes.
                        string lstrInsertSql = "insert into OIT_file ";
                        lstrInsertSql += "(File_Path, File_Name, File_Description, File_Description_Middle, file_Totalbytes, ";
                        lstrInsertSql += " File_DateUploaded, File_UserUploaded, ";
                        lstrInsertSql += " Folder_Rec_ID, ";
                        lstrInsertSql += " File_Notes, File_searchWords, IsAdmin, IsPublic, Copy_of_File_Rec_ID, File_Data, Doctype_id) ";
                        lstrInsertSql += " VALUES ( ";
                        lstrInsertSql += " @File_Path, ";
                        lstrInsertSql += " @File_Name, ";
                        lstrInsertSql += " @File_Description, ";
                        lstrInsertSql += " @File_Description_Middle, ";
                        lstrInsertSql += totalBytes + ", ";
                        lstrInsertSql += "getDate(), ";
                        lstrInsertSql += loginusr_id + ", ";
                        lstrInsertSql += lintOITRecId + ", ";
                        lstrInsertSql += "null, null, 0, 1, null, 'AA', " + Doc_Id + ")";


                        // The command runs on the company connection inside sqlTransLoc. The file
                        // row, the blob update and the audit entries therefore commit or roll back
                        // together.
                        sqlCommandCompany = new SqlCommand(lstrInsertSql, sqlConLoc, sqlTransLoc);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Path", lstrFileNmPath);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Name", fileInfo.Name);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Description", lstrFileDesc);
                        // File_Description and File_Description_Middle receive the same value,
                        // including any timestamp suffix.
                        sqlCommandCompany.Parameters.AddWithValue("@File_Description_Middle", lstrFileDesc);
                        sqlCommandCompany.ExecuteNonQuery();
                        // Clearing the flag after a successful insert makes the do-while end once
                        // this pass commits.
                        lbolRetry = false;
                    }
                    catch (System.Exception lobjExp)
                    {
                        // The flag is cleared before the error is inspected, so any failure other
                        // than a duplicate key leaves it false and is rethrown to the outer catch.
                        // The exception is first unwrapped to its innermost cause, so a wrapped
                        // SqlException is still recognised.
                        lbolRetry = false;
                        while (lobjExp.InnerException != null)
                            lobjExp = lobjExp.InnerException;

                        if (lobjExp is SqlException)
                        {
                            SqlException SqlEx = lobjExp as SqlException;
                            // SQL Server raises 2627 for a unique-constraint violation and 2601
                            // for a duplicate key in a unique index. Error 50000 is a user-raised
                            // error, accepted only when its text starts with "Error 2627" or
                            // "Error 2601", compared case-insensitively. The Length > 10 test
                            // keeps Substring(0, 10) from throwing: "Error 2627: duplicate"
                            // passes, while a 9-character message is skipped.
                            if (SqlEx.Number == 2627
                                || SqlEx.Number == 2601
                                || (SqlEx.Number == 50000 && SqlEx.Message.Length > 10 &&
                                (SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2627").ToLower()
                                    || SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2601").ToLower())))
                            {
                                // The rollback discards this pass's transaction. continue first
                                // runs the finally block, which disposes the command. The while
                                // test then sees lbolRetry true and starts another pass with a
                                // timestamped description. The loop goes on for as long as inserts
                                // keep failing with a duplicate key.
                                if (sqlTransLoc != null && sqlTransLoc.Connection != null)
                                    sqlTransLoc.Rollback();
                                lbolRetry = true;
                                continue;
                            }
                            else { throw; }
                        }
                        else { throw; }                            
                    }
                    finally
                    {
                        // The command is disposed whether the insert succeeded, was retried or
                        // rethrew, and then nulled so the next step can reuse the variable.
                        if (sqlCommandCompany != null)
                            sqlCommandCompany.Dispose();
                        sqlCommandCompany = null; 
                    }

                    // Step 8: get rec_id
                    sqlCommandCompany = new SqlCommand("select @@IDENTITY as rec_id", sqlConLoc, sqlTransLoc);
                    // @@IDENTITY is read on the same connection and transaction right after the
                    // insert. The value becomes the method's result and the key for the blob
                    // update.
                    long RecId = Convert.ToInt32(sqlCommandCompany.ExecuteScalar().ToString());
                    lstrResult = RecId.ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Update binary data
                    sqlCommandCompany = new SqlCommand("update oit_file set file_data = @Blob, file_name = @File_Name where rec_id = " + RecId + "", sqlConLoc, sqlTransLoc);
                    // The blob parameter is typed VarBinary, with a size equal to the array length
                    // and the array as its value, so all bytes go in one command.
                    SqlParameter Blob = new SqlParameter("@Blob", SqlDbType.VarBinary, fileByte.Length,
                                                            ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, fileByte);
                    sqlCommandCompany.Parameters.Add(Blob);
                    sqlCommandCompany.Parameters.AddWithValue("@File_Name", RecId + fileInfo.Extension);
                    // A CommandTimeout of 0 removes the time limit, so a large blob write is not
                    // cut off by the default command timeout.
                    sqlCommandCompany.CommandTimeout = 0;
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Get user login in master database
                    sqlCommandCompany = new SqlCommand("select usr_login from usr_users where usr_id = " + loginusr_id, sqlConMaster, null);
                    // The login is read on the master connection with no transaction, because user
                    // data lives in the master database. It only feeds the audit text.
                    string lstrusr_login = sqlCommandCompany.ExecuteScalar().ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Get folder name in company database.
                    sqlCommandCompany = new SqlCommand("select mt.folder_name from OIT_FolderLive AS FolderLive INNER JOIN OIT_Folder AS mt ON FolderLive.Rec_ID = mt.Rec_ID where mt.rec_id = " + lintOITRecId, sqlConLoc, sqlTransLoc);
                    // The folder name is read through OIT_FolderLive joined to OIT_Folder, on the
                    // company connection inside the transaction. It only feeds the audit text.
                    string lstrfoldername = sqlCommandCompany.ExecuteScalar().ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Step 9: Audit
                    sqlCommandCompany = new SqlCommand("oit_master..sp_oit_auditfileaction2", sqlConLoc, sqlTransLoc);
                    // Both audit procedures run under sqlTransLoc, so they commit or roll back
                    // together with the file row. All their parameters, numbers included, are
                    // passed as strings.
                    sqlCommandCompany.CommandType = CommandType.StoredProcedure;
                    sqlCommandCompany.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@actty_id", Convert.ToString(31));
                    sqlCommandCompany.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    sqlCommandCompany.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    sqlCommandCompany.Parameters.AddWithValue("@folder_rec_id1", Convert.ToString(lintOITRecId));
                    // With description "Invoice", record 57, folder "Accounts" with id 12 and
                    // login "clerk", the text is "New Document < Invoice (57) > Inserted Under
                    // Folder < Accounts ( 12) > By User <clerk>.". An automated call appends "
                    // (Through Automated Process).".
                    string lstrAuditdesc = "New Document < " + lstrFileDesc + " (" + RecId + ") > Inserted Under Folder < " + lstrfoldername + " ( " + lintOITRecId + ") > By User <" + lstrusr_login + ">.";
                    if (IsAuto) lstrAuditdesc += " (Through Automated Process).";

                    sqlCommandCompany.Parameters.AddWithValue("@aud_desc", lstrAuditdesc);
                    // aud_isauto is sent as the string "1" or "0", following IsAuto.
                    if (IsAuto) sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "1");
                    else sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "0");
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;



                    // The second audit entry records property 1 with the final description,
                    // including any timestamp suffix, under the label "Document Description". It
                    // uses the same IsAuto flag as the first entry.
                    sqlCommandCompany = new SqlCommand("oit_master..sp_oit_auditmodifyfileproperty", sqlConLoc, sqlTransLoc);
                    sqlCommandCompany.CommandType = CommandType.StoredProcedure;
                    sqlCommandCompany.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@actty_id", Convert.ToString(37));
                    sqlCommandCompany.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    sqlCommandCompany.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    sqlCommandCompany.Parameters.AddWithValue("@property_id", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@property_val", lstrFileDesc);
                    sqlCommandCompany.Parameters.AddWithValue("@aud_desc", "Document Description");
                    if (IsAuto) sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "1");
                    else sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "0");
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Step 12: Success.

                    sqlTransLoc.Commit();
                } while (lbolRetry);

                // success: return rec id of newly created file
			}
			catch (System.Exception objException)
			{
				// Transaction rollback
				if (sqlTransLoc != null && sqlTransLoc.Connection != null)
					sqlTransLoc.Rollback();

				// Every failure result starts with this fixed prefix, so callers detect errors by
				// the leading "Error:". Codes 1 to 6 each get a sentence naming the file path and
				// the relevant ids; any other exception has its message appended unchanged.
				lstrResult = "Error:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFile>";
				// Exception 3
				if (objException.Message == "3")
				{
					// Code 3 comes only from the company check before the company connection was
					// opened.
					lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because company <" + lintOITComId + "> does-not exists or is inactive.\n";
				}

				// Exception 1
				else if (objException.Message == "1")
				{
					lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because company <" + lintOITComId + ">/user <" + loginusr_id + "> does not exist or access is denied.\n";
				}

				// Exception 2
				else if (objException.Message == "2")
				{
					// Code 2 covers both an unknown folder and a missing upload right, so the text
					// names both possibilities.
					lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because Folder <" + lintOITRecId + "> does-not exist or access is denied for user<" + loginusr_id + ">.\n";
				}

				// Exception 4
				else if (objException.Message == "4")
				{
					lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because Folder Record <" + lintOITRecId + "> is not of type <Folder>.\n";
				}

				// Exception 5
				else if (objException.Message == "5")
				{
					// Code 5 is raised after the file was read, so this message means the file
					// exists but its name has no extension.
					lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because it is without extension.\n";
				}
                else if (objException.Message == "6")
                {
                    lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because the given DocumentType <" + DocType + "> does not exist.\n";
                }
                else
                {
                    // File-system, SQL and other unexpected errors land here, with their message
                    // text after the prefix.
                    lstrResult += objException.Message;
                }
			}
			finally
			{
				// Cleanup runs on every path. The transaction is disposed and both connections are
				// closed, so nothing opened here outlives the call.
				if (sqlTransLoc != null)
					sqlTransLoc.Dispose();

				if (sqlConMaster != null)
				{
					sqlConMaster.Close();
					sqlConMaster.Dispose();
				}

				if (sqlConLoc != null)
				{
					sqlConLoc.Close();
					sqlConLoc.Dispose();
				}
			}

			// Failures are reported through this string rather than thrown: the result is the new
			// record id as text or the "Error:" text.
			return lstrResult;
		}

        /// <summary>
        /// Performs the same checks, insert, blob write, audit and commit as InsertFile, with four
        /// differences. The description is required; a missing source file is reported as code 8;
        /// the new id is also returned through FileRecId; and when Handle is given, a Handle/Id row
        /// is added to the first table of dsetOutput, which must already have those columns.
        /// </summary>
        public static string InsertFile2(int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, string DocType, bool IsAuto, DataSet dsetOutput, string Handle,ref int FileRecId)
        {
            string lstrResult = null;
            SqlTransaction sqlTransLoc = null;
            SqlConnection sqlConMaster = null;
            SqlConnection sqlConLoc = null;
            bool lbolRetry = false;
            string lstrFileDesc_Actual = null;
            // RecId is declared outside the loop, so the value from the committed pass is still
            // available afterwards for FileRecId and the output row.
            int RecId=0;

            try
            {
                // Open connection to Master company
                sqlConMaster = OITDatabase.GetMasterConnectionForWindows();

                // Step 0 :
                // Check whether company is active
                nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByPk(sqlConMaster, null, lintOITComId);

                // The company and access checks match InsertFile and use the same codes 3 and 1.
                if (ldtCom.Count == 0 || Convert.ToBoolean(ldtCom[0].Com_isactive) == false)
                {
                    throw new System.Exception("3");
                }

                // Check whether user exists and if yes then he should be allowed to access specified company
                if (ldtCom[0].IsAccessibleToUsr(loginusr_id) == false)
                {
                    throw new System.Exception("1");
                }

                // Step 0 :
                string lstrUserLogin = TAdmUsr.GetDataByPk(sqlConMaster, null, loginusr_id)[0].Usr_login;

                // Get connection to specified company.
                sqlConLoc = OITDatabase.GetComConnectionForWindows(sqlConMaster, null, lintOITComId);

                // validate the document type through its name.
                nordetraCompany.TDmsDoctypeDataTable loDt = TDmsDoctype.GetDataByName(lintOITComId, sqlConLoc, sqlTransLoc, DocType);

                if (loDt.Count == 0)
                {
                    // Doc Type not present
                    throw new System.Exception("6");
                }

                int Doc_Id = Convert.ToInt32(loDt[0]["Doctype_id"]);

                // Check whether specified folder is of type 'Folder'
                nordetraCompany.OIT_FolderDataTable loDtFldr = TDmsFldr.GetDataByPk(lintOITComId, sqlConLoc, sqlTransLoc, lintOITRecId);

                // If Folder record id does not exist then raise exception with message '2'
                if (loDtFldr.Count == 0)
                {
                    throw new System.Exception("2");
                }


                // If folder record id exists but it does not represent 'Folder' then raise exception with message '4'
                if (loDtFldr[0].Folder_Type.ToLower() != "folder")
                {
                    throw new System.Exception("4");
                }

                // Permission chcking for upload file specific to user and folder only for other than MasterUser i.e. User id should not be 1.
                // For folder record id=1(Top Level root folder and its usr_id = 1), user Id = 1 should not come in this block.
                // He should be allowed to proceed bypassing access checks.
                if (loginusr_id != 1)
                {

                    // The upload-right test is the same as in InsertFile: only an exact "5" entry
                    // in the list lets users other than 1 continue.
                    string lstrOperationList = TDmsFldr.GetOperationList(lintOITComId, loginusr_id, lintOITRecId);

                    string[] larrOperationList = lstrOperationList.Split(new char[] { ',' });

                    bool lbolIsUploadAllowed = false;
                    for (int i = 0; i < larrOperationList.Length; i++)
                    {
                        if (larrOperationList[i] == "5")
                        {
                            lbolIsUploadAllowed = true;
                            break;
                        }
                    }

                    // If user does not have permissions to upload file in the folder then raise exception with message '2'
                    if (lbolIsUploadAllowed == false)
                    {
                        throw new System.Exception("2");
                    }
                }

                // Step 1: Read file as stream
                // Read the file as stream to retreive bytes to be stored in bytearray
                do
                {

                    // Begin Transaction for connection lconCompany
                    sqlTransLoc = sqlConLoc.BeginTransaction();

                    // Checking existence first turns a missing file into code 8, with its own
                    // message, instead of a file-system exception text. The check runs after the
                    // transaction has begun, and the catch rolls that transaction back.
                    if (!System.IO.File.Exists(lstrFileNmPath))
                        throw new System.Exception("8");

                    FileStream fileStreamLoc = new FileStream(lstrFileNmPath, FileMode.Open, FileAccess.Read);
                    Byte[] fileByte = new Byte[fileStreamLoc.Length];
                    fileStreamLoc.Read(fileByte, 0, fileByte.Length);
                    long totalBytes = fileStreamLoc.Length;
                    fileStreamLoc.Close();

                    // As in InsertFile, a file name without an extension is code 5, checked after
                    // the bytes have been read.
                    FileInfo fileInfo = new FileInfo(lstrFileNmPath);
                    if (fileInfo.Extension == "")
                    {
                        throw new System.Exception("5");
                    }


                    SqlCommand sqlCommandCompany = null;
                    //Trim the length to 255
                    if (!lbolRetry)
                    {
                        // There is no default description here. lstrFileDesc must be non-null
                        // because its Length is read directly. The uncut text is kept in
                        // lstrFileDesc_Actual for a retry.
                        lstrFileDesc_Actual = lstrFileDesc;
                        if (lstrFileDesc.Length > 255)
                        {
                            lstrFileDesc = lstrFileDesc.Substring(0, 255);
                        }
                    }
                    else
                    {
                        // The same rule as InsertFile applies: on a retry the kept description is
                        // cut to 235 characters, so the 20-character timestamp keeps it within
                        // 255.
                        if (lstrFileDesc_Actual.Length > 235)
                        {
                            lstrFileDesc = lstrFileDesc_Actual.Substring(0, 235);
                        }
                        else
                        {
                            lstrFileDesc = lstrFileDesc_Actual;
                        }

                        string sqlPart = "select datepart(day,getdate()) as days ," +
                            "datepart(month,getdate()) as months ," +
                            "datepart(year,getdate()) as years, " +
                            "datepart(hour,getdate()) as hours," +
                            "datepart(minute,getdate()) as minutes," +
                            "datepart(second,getdate()) as seconds, " +
                            "datepart(millisecond,getdate()) as MilliSec";
                        sqlCommandCompany = new SqlCommand(sqlPart, sqlConLoc, sqlTransLoc);
                        DataSet dsTemp = new DataSet();
                        SqlDataAdapter dtaTemp = new SqlDataAdapter(sqlCommandCompany);
                        dtaTemp.Fill(dsTemp);
                        dtaTemp.Dispose();
                        dtaTemp = null;
                        sqlCommandCompany.Dispose();
                        sqlCommandCompany = null;

                        // The suffix has the " yyyyMMdd HHmmss.fff" shape, built from server date
                        // parts with zero padding.
                        lstrFileDesc += " " + dsTemp.Tables[0].Rows[0]["years"].ToString().PadLeft(4, '0')
                            + dsTemp.Tables[0].Rows[0]["months"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["days"].ToString().PadLeft(2, '0')
                            + " " + dsTemp.Tables[0].Rows[0]["hours"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["minutes"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["seconds"].ToString().PadLeft(2, '0')
                            + "." + dsTemp.Tables[0].Rows[0]["MilliSec"].ToString().PadLeft(3, '0');

                    }

                    // Step 7: Insert row
                    try
                    {
                        string lstrInsertSql = "insert into OIT_file ";
                        lstrInsertSql += "(File_Path, File_Name, File_Description, File_Description_Middle, file_Totalbytes, ";
                        lstrInsertSql += " File_DateUploaded, File_UserUploaded, ";
                        lstrInsertSql += " Folder_Rec_ID, ";
                        lstrInsertSql += " File_Notes, File_searchWords, IsAdmin, IsPublic, Copy_of_File_Rec_ID, File_Data, Doctype_id) ";
                        lstrInsertSql += " VALUES ( ";
                        lstrInsertSql += " @File_Path, ";
                        lstrInsertSql += " @File_Name, ";
                        lstrInsertSql += " @File_Description, ";
                        lstrInsertSql += " @File_Description_Middle, ";
                        lstrInsertSql += totalBytes + ", ";
                        lstrInsertSql += "getDate(), ";
                        lstrInsertSql += loginusr_id + ", ";
                        lstrInsertSql += lintOITRecId + ", ";
                        // Doc_Id from the name lookup is written as the document type, as in
                        // InsertFile.
                        lstrInsertSql += "null, null, 0, 1, null, 'AA', " + Doc_Id + ")";


                        sqlCommandCompany = new SqlCommand(lstrInsertSql, sqlConLoc, sqlTransLoc);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Path", lstrFileNmPath);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Name", fileInfo.Name);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Description", lstrFileDesc);
                        sqlCommandCompany.Parameters.AddWithValue("@File_Description_Middle", lstrFileDesc);
                        sqlCommandCompany.ExecuteNonQuery();
                        lbolRetry = false;
                    }
                    catch (System.Exception lobjExp)
                    {
                        lbolRetry = false;
                        while (lobjExp.InnerException != null)
                            lobjExp = lobjExp.InnerException;

                        if (lobjExp is SqlException)
                        {
                            SqlException SqlEx = lobjExp as SqlException;
                            // The duplicate-key test is the same as in InsertFile: error 2627,
                            // error 2601, or a user-raised 50000 whose text begins with either of
                            // those numbers.
                            if (SqlEx.Number == 2627
                                || SqlEx.Number == 2601
                                || (SqlEx.Number == 50000 && SqlEx.Message.Length > 10 &&
                                (SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2627").ToLower()
                                    || SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2601").ToLower())))
                            {
                                // The rollback plus continue starts a new pass with a new
                                // transaction and a timestamped description.
                                if (sqlTransLoc != null && sqlTransLoc.Connection != null)
                                    sqlTransLoc.Rollback();
                                lbolRetry = true;
                                continue;
                            }
                            else { throw; }
                        }
                        else { throw; }                            
                    }
                    finally
                    {
                        if (sqlCommandCompany != null)
                            sqlCommandCompany.Dispose();
                        sqlCommandCompany = null; 
                    }

                    // Step 8: get rec_id
                    sqlCommandCompany = new SqlCommand("select @@IDENTITY as rec_id", sqlConLoc, sqlTransLoc);
                    // The id is stored in the RecId declared before the loop rather than in a loop
                    // local, so it survives past the while test.
                    RecId = Convert.ToInt32(sqlCommandCompany.ExecuteScalar().ToString());
                    lstrResult = RecId.ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Update binary data
                    sqlCommandCompany = new SqlCommand("update oit_file set file_data = @Blob, file_name = @File_Name where rec_id = " + RecId + "", sqlConLoc, sqlTransLoc);
                    SqlParameter Blob = new SqlParameter("@Blob", SqlDbType.VarBinary, fileByte.Length,
                                                            ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, fileByte);
                    sqlCommandCompany.Parameters.Add(Blob);
                    // The stored file name becomes the record id plus the extension, the same
                    // renaming as in InsertFile.
                    sqlCommandCompany.Parameters.AddWithValue("@File_Name", RecId + fileInfo.Extension);
                    sqlCommandCompany.CommandTimeout = 0;
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Get user login in master database
                    sqlCommandCompany = new SqlCommand("select usr_login from usr_users where usr_id = " + loginusr_id, sqlConMaster, null);
                    string lstrusr_login = sqlCommandCompany.ExecuteScalar().ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Get folder name in company database.
                    sqlCommandCompany = new SqlCommand("select mt.folder_name from OIT_FolderLive AS FolderLive INNER JOIN OIT_Folder AS mt ON FolderLive.Rec_ID = mt.Rec_ID where mt.rec_id = " + lintOITRecId, sqlConLoc, sqlTransLoc);
                    // The folder name is read inside the transaction for the audit text only.
                    string lstrfoldername = sqlCommandCompany.ExecuteScalar().ToString();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Step 9: Audit
                    sqlCommandCompany = new SqlCommand("oit_master..sp_oit_auditfileaction2", sqlConLoc, sqlTransLoc);
                    sqlCommandCompany.CommandType = CommandType.StoredProcedure;
                    sqlCommandCompany.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@actty_id", Convert.ToString(31));
                    sqlCommandCompany.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    sqlCommandCompany.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    sqlCommandCompany.Parameters.AddWithValue("@folder_rec_id1", Convert.ToString(lintOITRecId));
                    string lstrAuditdesc = "New Document < " + lstrFileDesc + " (" + RecId + ") > Inserted Under Folder < " + lstrfoldername + " ( " + lintOITRecId + ") > By User <" + lstrusr_login + ">.";
                    if (IsAuto) lstrAuditdesc += " (Through Automated Process).";

                    sqlCommandCompany.Parameters.AddWithValue("@aud_desc", lstrAuditdesc);
                    if (IsAuto) sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "1");
                    else sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "0");
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;



                    // The property audit stores the final description, so a retried insert records
                    // the timestamped text.
                    sqlCommandCompany = new SqlCommand("oit_master..sp_oit_auditmodifyfileproperty", sqlConLoc, sqlTransLoc);
                    sqlCommandCompany.CommandType = CommandType.StoredProcedure;
                    sqlCommandCompany.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@actty_id", Convert.ToString(37));
                    sqlCommandCompany.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    sqlCommandCompany.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    sqlCommandCompany.Parameters.AddWithValue("@property_id", Convert.ToString(1));
                    sqlCommandCompany.Parameters.AddWithValue("@property_val", lstrFileDesc);
                    sqlCommandCompany.Parameters.AddWithValue("@aud_desc", "Document Description");
                    if (IsAuto) sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "1");
                    else sqlCommandCompany.Parameters.AddWithValue("@aud_isauto", "0");
                    sqlCommandCompany.ExecuteNonQuery();
                    sqlCommandCompany.Dispose();
                    sqlCommandCompany = null;

                    // Step 12: Success.

                    sqlTransLoc.Commit();
                } while (lbolRetry);

                // FileRecId is written only after the loop has committed. On any failure, the
                // caller's ref value is left as it was passed in.
                FileRecId = RecId;
                // Fill Output Data-Set
                if (Handle != null)
                {
                    // The row goes into the first table of dsetOutput, with Handle as given and Id
                    // as the record id text. Without a Handle nothing is added.
                    DataRow dr = dsetOutput.Tables[0].NewRow();
                    dr["Handle"] = Handle;
                    dr["Id"] = RecId.ToString();
                    dsetOutput.Tables[0].Rows.Add(dr);
                }

                // success: return rec id of newly created file
            }
            catch (System.Exception objException)
            {
                // Transaction rollback
                if (sqlTransLoc != null && sqlTransLoc.Connection != null)
                    sqlTransLoc.Rollback();

                // The prefix is the same as InsertFile's, so the result text alone does not show
                // which of the two produced it.
                lstrResult = "Error:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFile>";
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because company <" + lintOITComId + "> does-not exists or is inactive.\n";
                }

                // Exception 1
                else if (objException.Message == "1")
                {
                    lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because company <" + lintOITComId + ">/user <" + loginusr_id + "> does not exist or access is denied.\n";
                }

                // Exception 2
                else if (objException.Message == "2")
                {
                    lstrResult += ":Cannot process file <" + lstrFileNmPath + "> because Folder <" + lintOITRecId + "> does-not exist or access is denied for user<" + loginusr_id + ">.\n";
                }

                // Exception 4
                else if (objException.Message == "4")
                {
                    lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because Folder Record <" + lintOITRecId + "> is not of type <Folder>.\n";
                }

                // Exception 5
                else if (objException.Message == "5")
                {
                    lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because it is without extension.\n";
                }
                else if (objException.Message == "6")
                {
                    lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because the given DocumentType <" + DocType + "> does not exist.\n";
                }
                else if (objException.Message == "7")
                {
                    lstrResult += ":Cannot insert file <" + lstrFileNmPath + "> because the given Description <" + lstrFileDesc + "> already exist in the Folder.\n";
                }
                else if (objException.Message == "8")
                {
                    // Code 8 comes from the existence check that runs before the file is opened.
                    lstrResult += ":Cannot insert file because specified file <" + lstrFileNmPath + "> does not exist.\n";
                }
                else
                {
                    lstrResult += objException.Message;
                }
            }
            finally
            {
                if (sqlTransLoc != null)
                    sqlTransLoc.Dispose();

                if (sqlConMaster != null)
                {
                    sqlConMaster.Close();
                    sqlConMaster.Dispose();
                }

                if (sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }
            }

            // The result is the record id as text or the "Error:" string; on success the same id
            // is also in FileRecId.
            return lstrResult;
        }
        /// <summary>
        /// Method for OITIPai ProcessData
        /// </summary>
        public static string InsertFile(int loginusr_id, int PullId, int lintOITComId, string EntityId, string lstrAttributePath, string lstrEntityPath, string lstrFileNmPath, string lstrFileDescription, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto)
        {
            // Returns "true" on success and on the early exit when no folder id is produced, or
            // "Error:" text otherwise; unlike the other inserts, it does not return the new file's
            // id. It checks the company and user and confirms a FOLDER_NAME attribute row for
            // PullId and EntityId. It then creates the folder path and either uploads the file
            // through InsertFile or, with no file path, checks that a file with the given
            // description exists in that folder.
            string lstrResult = "true";
            SqlTransaction sqlTransLoc = null;
            SqlConnection sqlConMaster = null;
            SqlConnection sqlConLoc = null;

            try
            {
                // Open connection to Master company
                sqlConMaster = OITDatabase.GetMasterConnectionForWindows();

                // Step 0 :
                // Check whether company is active
                nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByPk(sqlConMaster, null, lintOITComId);

                if (ldtCom.Count == 0 || Convert.ToBoolean(ldtCom[0].Com_isactive) == false)
                {
                    throw new System.Exception("3");
                }

                // Check whether user exists and if yes then he should be allowed to access specified company
                if (ldtCom[0].IsAccessibleToUsr(loginusr_id) == false)
                {
                    // In this method an inaccessible company is code 4 and an unknown entity is
                    // code 1, unlike the other inserts. The catch below maps codes with these
                    // numbers.
                    throw new System.Exception("4");
                }

                // Step 0 :
                string lstrUserLogin = TAdmUsr.GetDataByPk(sqlConMaster, null, loginusr_id)[0].Usr_login;

                // Get connection to specified company.
                sqlConLoc = OITDatabase.GetComConnectionForWindows(sqlConMaster, null, lintOITComId);

                // Step 6: Create/Get Record ID of Folder passed in PullId & EntityId to use as lintOITRecId



                // Begin Transaction for connection lconCompany
                sqlTransLoc = sqlConLoc.BeginTransaction();

                // Check whether the source attribute and entity settings are correct
                string lstrSql = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})and(Att_type = 'FOLDER_NAME')and(Identity_col = @Identity_col)";
                // PullId is formatted into the statement text as an integer, while EntityId is
                // passed as the @Identity_col parameter.
                lstrSql = string.Format(lstrSql, PullId);

                SqlCommand lsqlCommandCompany = new SqlCommand(lstrSql, sqlConLoc, sqlTransLoc);
                lsqlCommandCompany.Parameters.AddWithValue("@Identity_col", EntityId.Replace("'", "'"));
                SqlDataReader lsqlReaderCompany = lsqlCommandCompany.ExecuteReader();
                // Without a row matching this pull, entity and FOLDER_NAME type, the method fails
                // with code 1. The reader is closed on both paths before any other command,
                // because a connection without multiple active result sets allows only one open
                // reader at a time.
                if (!lsqlReaderCompany.Read())
                {
                    lsqlReaderCompany.Close();
                    throw new System.Exception("1");
                }
                lsqlReaderCompany.Close();

                // CreatePathIfRequired runs inside this method's transaction and returns the
                // folder record id to use.
                int lintRecId = TDmsFldr.CreatePathIfRequired(loginusr_id, PullId, lintOITComId, EntityId, lstrAttributePath, lstrEntityPath, sqlConLoc, sqlTransLoc, IsAuto, lintFolderColor, lbolMarkAsKeyword);


                if (lintRecId == 0)
                {
                    // A folder id of 0 ends the method with "true" at once. The finally block then
                    // disposes the transaction without any Commit call.
                    return lstrResult;
                }

                // Step 7: If file path is specified (means EntityType is FILE) then upload file else
                // If file path is not specified (means EntityType is FOLDER) then get folder record id
                if (lstrFileNmPath != null)
                {
                    // Commit folder creation first, the upload below runs on its own connection
                    sqlTransLoc.Commit();
                    // InsertFile opens its own master and company connections, so the folder rows
                    // written here are committed first; otherwise that other connection could not
                    // see them and could wait on their locks. The file gets the document type
                    // "Unknown". After Commit, the transaction's Connection property is null,
                    // which the success step and the catch use to skip a second commit or a
                    // rollback.
                    string lstrInsertResult = InsertFile(loginusr_id, lintOITComId, lintRecId, lstrFileNmPath, lstrFileDescription, "Unknown", IsAuto);

                    // The Length > 5 test guarantees six characters for Substring(0, 6). An id
                    // such as "57" has length 2 and skips the comparison. A returned error is
                    // rethrown with its whole text as the message.
                    if (lstrInsertResult.Length > 5 && lstrInsertResult.Substring(0, 6) == "Error:")
                    {
                        // That text is not a numeric code, so the catch below only prefixes it,
                        // giving
                        // "Error:<TDmsFile.InsertFile>Error:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFile>:Cannot
                        // ...". The folder creation was already committed and stays in place.
                        throw new System.Exception(lstrInsertResult);
                    }

                    //  Convert the return value to integer
                    Convert.ToInt64(lstrInsertResult);
                }
                else
                {
                    // Retreive 'Rec_ID' from 'FILE_MT' table by file_description and Folder_rec_id, and optionally company_id and year
                    // where the specific file has been uploaded.
                    // If row does not exist then raise exception with message '2'
                    string lstrFolderSearchSql = "select mt.rec_id from OIT_FileLive AS FileLive INNER JOIN OIT_File AS mt ON FileLive.Rec_ID = mt.Rec_ID where ((mt.folder_rec_id = {0})and(mt.file_description = @File_Description))";
                    // With no file path, the folder id is used to look up a live file whose
                    // description equals lstrFileDescription, with null sent as an empty string.
                    // If no such file exists, the result is code 2.
                    lstrFolderSearchSql = string.Format(lstrFolderSearchSql, lintRecId);

                    lsqlCommandCompany = new SqlCommand(lstrFolderSearchSql, sqlConLoc, sqlTransLoc);
                    lsqlCommandCompany.Parameters.AddWithValue("@File_Description", lstrFileDescription ?? "");
                    lsqlReaderCompany = lsqlCommandCompany.ExecuteReader();
                    // The reader is closed before the throw and before the commit, following the
                    // same one-open-reader rule as above.
                    if (!lsqlReaderCompany.Read())
                    {
                        lsqlReaderCompany.Close();
                        throw new System.Exception("2");
                    }
                    int lintFileRecId = Convert.ToInt32(lsqlReaderCompany["rec_id"].ToString());
                    lsqlReaderCompany.Close();
                }

                // Step 9: Success
                if (sqlTransLoc.Connection != null)
                    sqlTransLoc.Commit();
            }
            catch (System.Exception objException)
            {
                // Transaction rollback
                if (sqlTransLoc != null && sqlTransLoc.Connection != null)
                    sqlTransLoc.Rollback();

                // The raw exception message always follows the prefix, so the result carries the
                // code digit, e.g. "Error:<TDmsFile.InsertFile>3" followed by the company
                // sentence. Plain if statements are used, but the codes are distinct, so at most
                // one sentence is added.
                lstrResult = "Error:<TDmsFile.InsertFile>" + objException.Message;
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrResult += "\nInsert File failed because company does-not exists or is inactive.\n";
                }

                // Exception 4
                if (objException.Message == "4")
                {
                    lstrResult += "\nInsert File failed because company is not accessible to user.\n";
                }

                // Exception 1
                if (objException.Message == "1")
                {
                    lstrResult += "\nInsert File failed because EntityId does-not exist.\n";
                    // For codes 1 and 2, the pull, company and entity ids are appended on separate
                    // lines to identify which import row failed.
                    lstrResult += "PullId:<" + PullId + ">\n";
                    lstrResult += "lintOITComId:<" + lintOITComId + ">\n";
                    lstrResult += "EntityId:<" + EntityId + ">\n";
                }

                // Exception 2
                if (objException.Message == "2")
                {
                    // Code 2 here means the file lookup by description found nothing. In the other
                    // insert methods, code 2 is about the folder.
                    lstrResult += "\nInsert File failed because File with given description does-not exist in the Folder.\n";
                    lstrResult += "PullId:<" + PullId + ">\n";
                    lstrResult += "lintOITComId:<" + lintOITComId + ">\n";
                    lstrResult += "EntityId:<" + EntityId + ">\n";
                    lstrResult += "FileDescription:<" + lstrFileDescription + ">\n";
                }

                // Returning from the catch still runs the finally block, which disposes the
                // transaction and closes both connections.
                return lstrResult;
            }
            finally
            {
                if (sqlTransLoc != null)
                    sqlTransLoc.Dispose();

                if (sqlConMaster != null)
                {
                    sqlConMaster.Close();
                    sqlConMaster.Dispose();
                }

                if (sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }
            }

            return lstrResult;
        }

        /// <summary>
        /// Set document attribute value for a file, optional parameter sqlConnection sets the associated connection to use.
        /// Note : Even if sqlConnection and sqlTransaction parameters specified, 
        /// sudo-relations are still validated. e.g. usr_id, foldId
        /// </summary>
        /// <param name="loginusr_id">specifies usr id for security checks</param>
        /// <param name="lintOITComId">company id container</param>
        /// <param name="lintFileRecId">file id for which attributes are to be set</param>
        /// <param name="Document_attribute">name of document attribute to set value for</param>
        /// <param name="Attribute_value">Value for the document attribute</param>
        /// <param name="IsAuto">Specifies automated process, Used in Audit Trail</param>
        /// <param name="lconCompany">optional parameter sqlConnection sets the associated connection to use</param>
        /// <param name="ltransCompany"> parameter sqlTransaction sets the associated transaction to work on</param>
        public static string FileSetAttributeValue(int loginusr_id, int lintOITComId, int lintFileRecId,
                                                   string Document_attribute, string Attribute_value, bool IsAuto, SqlConnection lconCompany, SqlTransaction ltransCompany)
        {
            // Returns "true" or "Error:" text. With lconCompany given, it works inside the
            // caller's transaction and neither commits, rolls back nor closes it. With null, it
            // opens a company connection and transaction, commits on success and rolls back on
            // failure. The master connection is opened and closed here in both cases.
            string lstrResult = "true";
            SqlTransaction sqlTransLoc = null;
            SqlConnection sqlConMaster = null;
            SqlConnection sqlConLoc = null;

            try
            {
                // company validation, company access validation, user validation etc
                // Open connection to Master company
                sqlConMaster = OITDatabase.GetMasterConnectionForWindows();

                // Step 0 :  
                nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByPk(sqlConMaster, null, lintOITComId);

                // Check whether company is active
                if (ldtCom.Count == 0 || Convert.ToBoolean(ldtCom[0].Com_isactive) == false)
                {
                    // The company check runs before a connection is chosen, so an inactive company
                    // fails even when the caller supplies a company connection.
                    throw new System.Exception("3");
                }

                // Ownership is decided by lconCompany alone. When it is set, ltransCompany is
                // taken as given, and every later null test on lconCompany keeps the caller's
                // objects out of commit, rollback and dispose.
                if (lconCompany != null)
                {
                    sqlConLoc = lconCompany;
                    sqlTransLoc = ltransCompany;
                }
                else
                {
                    // Get connection to specified company.
                    sqlConLoc = OITDatabase.GetComConnectionForWindows(sqlConMaster, null, lintOITComId);

                    // Start new Transaction
                    sqlTransLoc = sqlConLoc.BeginTransaction();
                }

                // Check whether user has access to the company ( This is also to prevent master user ( id=1) to insert category/keywords
                string lstrSql = "select count(*) from comusr_companyusers where (com_id = " + lintOITComId +
                                    ")and(usr_id = " + loginusr_id + ")and(Comusr_isactive = 1)";
                // The access test counts active rows linking this company and user in the master
                // database; zero rows is code 1. This applies to user 1 as well, unlike the folder
                // checks in the insert methods.
                SqlCommand lsqlCommandCompany = new SqlCommand(lstrSql, sqlConMaster, null);
                int lintTotalRows = Convert.ToInt32(lsqlCommandCompany.ExecuteScalar());
                if (lintTotalRows <= 0)
                {
                    lsqlCommandCompany.Dispose();
                    throw new System.Exception("1");
                }
                lsqlCommandCompany.Dispose();

                // Get file properties from server based on file rec id
                nordetraCompany.OIT_FileDataTable lobjFileMt = GetDataByPk(lintOITComId, sqlConLoc, sqlTransLoc, lintFileRecId);

                // Check whether specified file exists
                if (lobjFileMt.Count == 0)
                {
                    // A missing file is code 2. It is checked before the attribute arguments, so a
                    // call with an unknown file and an empty attribute name reports the file.
                    throw new System.Exception("2");
                }

                // Check whether document attribute and its value are specified
                if (Document_attribute == null || Document_attribute.Trim() == "")
                {
                    // A null, empty or whitespace-only attribute name is code 4. The same test on
                    // the value gives code 5.
                    throw new System.Exception("4");
                }

                if (Attribute_value == null || Attribute_value.Trim() == "")
                {
                    throw new System.Exception("5");
                }

                // The attribute must exist by name and be mapped to the file's document type,
                // taken from the file's Doctype_id. Either missing link is code 6.
                nordetraCompany.TDmsAtrDataTable lobjDmsAtr =
                    TDmsAtr.GetDataByName(lintOITComId, sqlConLoc, sqlTransLoc, Document_attribute);
                // Unmapped attribute
                if (lobjDmsAtr.Count == 0)
                {
                    throw new System.Exception("6");
                }

                nordetraCompany.TDmsDoctypeAtrDataTable lobjTDmsDoctypeAtr = TDmsDoctypeAtr.GetDataByDoctypeAtr(lintOITComId,
                    sqlConLoc, sqlTransLoc, lobjFileMt[0].Doctype_id, lobjDmsAtr[0].Atr_id);
                // Unmapped attribute
                if (lobjTDmsDoctypeAtr.Count == 0)
                {
                    throw new System.Exception("6");
                }

                // Check whether document attribute is already assigned to specified file
                nordetraCompany.TDmsDocAtrDataTable lobjDocAtr = TDmsDocAtr.GetDataByDocAtr(lintOITComId, sqlConLoc, sqlTransLoc, lintFileRecId, lobjDmsAtr[0].Atr_id);
                // If there is no TDmsDocAtr row for this file and attribute, a new row and a value
                // row are inserted. Otherwise only the existing value row is updated.
                if (lobjDocAtr.Count == 0)
                {
                    // add new document attribute
                    // Create document attribute for the specified file
                    string lstrCreateDocAtrSql = "insert into TDmsDocAtr (Rec_id, Atr_id) values ({0},{1})";
                    // Both ids are integers formatted into the statement text.
                    lstrCreateDocAtrSql = string.Format(lstrCreateDocAtrSql, lintFileRecId, lobjDmsAtr[0].Atr_id);

                    lsqlCommandCompany = new SqlCommand(lstrCreateDocAtrSql, sqlConLoc, sqlTransLoc);
                    lsqlCommandCompany.ExecuteNonQuery();
                    lsqlCommandCompany.Dispose();

                    // Get doc attr id
                    lsqlCommandCompany = new SqlCommand("select @@IDENTITY as rec_id", sqlConLoc, sqlTransLoc);
                    // The identity of the new TDmsDocAtr row becomes DocAtr_id in the value table.
                    // It is read right after that insert, on the same connection and transaction.
                    int lintDocAtrRecId = Convert.ToInt32(lsqlCommandCompany.ExecuteScalar().ToString());
                    lsqlCommandCompany.Dispose();

                    // Insert document attribute value
                    // string
                    if (lobjDmsAtr[0].Datatype_id == 2)
                    {
                        // Datatype_id selects the value table: 2 for string, 3 for numeric, 4 for
                        // char and 6 for date. Only these four ids write a value row. The value is
                        // always sent as a string parameter, so for numeric and date columns SQL
                        // Server converts it and rejects text it cannot convert. That rejection
                        // reaches the catch's last branch along with its stack trace.
                        lstrCreateDocAtrSql = "insert into TDmsDocAtrValStr (DocAtr_id, valString) values ({0},@Attribute_value)";
                        lstrCreateDocAtrSql = string.Format(lstrCreateDocAtrSql, lintDocAtrRecId);
                        lsqlCommandCompany = new SqlCommand(lstrCreateDocAtrSql, sqlConLoc, sqlTransLoc);
                        lsqlCommandCompany.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlCommandCompany.ExecuteNonQuery();
                        lsqlCommandCompany.Dispose();
                    }
                    // Numeric
                    else if (lobjDmsAtr[0].Datatype_id == 3)
                    {
                        // For a numeric attribute, text such as "12.5" is converted by the server
                        // into valNumeric.
                        lstrCreateDocAtrSql = "insert into TDmsDocAtrValNum (DocAtr_id, valNumeric) values ({0}, @Attribute_value)";
                        lstrCreateDocAtrSql = string.Format(lstrCreateDocAtrSql, lintDocAtrRecId);
                        lsqlCommandCompany = new SqlCommand(lstrCreateDocAtrSql, sqlConLoc, sqlTransLoc);
                        lsqlCommandCompany.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlCommandCompany.ExecuteNonQuery();
                        lsqlCommandCompany.Dispose();
                    }
                    // Char
                    else if (lobjDmsAtr[0].Datatype_id == 4)
                    {
                        lstrCreateDocAtrSql = "insert into TDmsDocAtrValChar (DocAtr_id, valChar) values ({0}, @Attribute_value)";
                        lstrCreateDocAtrSql = string.Format(lstrCreateDocAtrSql, lintDocAtrRecId);
                        lsqlCommandCompany = new SqlCommand(lstrCreateDocAtrSql, sqlConLoc, sqlTransLoc);
                        lsqlCommandCompany.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlCommandCompany.ExecuteNonQuery();
                        lsqlCommandCompany.Dispose();
                    }
                    // Date
                    else if (lobjDmsAtr[0].Datatype_id == 6)
                    {
                        // For a date attribute, the server parses the string into valDatetime, so
                        // its format must be one the server accepts.
                        lstrCreateDocAtrSql = "insert into TDmsDocAtrValDtti (DocAtr_id, valDatetime) values ({0}, @Attribute_value)";
                        lstrCreateDocAtrSql = string.Format(lstrCreateDocAtrSql, lintDocAtrRecId);
                        lsqlCommandCompany = new SqlCommand(lstrCreateDocAtrSql, sqlConLoc, sqlTransLoc);
                        lsqlCommandCompany.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlCommandCompany.ExecuteNonQuery();
                        lsqlCommandCompany.Dispose();
                    }
                }
                else
                {
                    // Modify value, attribute already exists
                    string lstrModifyDocAtrTableName = null;
                    SqlCommand lsqlModifyDocAtrCommand = null;

                    // string
                    if (lobjDmsAtr[0].Datatype_id == 2)
                    {
                        // Updates use the DocAtr_id found earlier and choose the value table by
                        // Datatype_id, as the insert path does.
                        lstrModifyDocAtrTableName = "update TDmsDocAtrValStr set valString = @Attribute_value where (DocAtr_id = {0})";
                        lstrModifyDocAtrTableName = string.Format(lstrModifyDocAtrTableName,
                                                            lobjDocAtr[0].DocAtr_id);
                        lsqlModifyDocAtrCommand = new SqlCommand(lstrModifyDocAtrTableName, sqlConLoc, sqlTransLoc);
                        lsqlModifyDocAtrCommand.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlModifyDocAtrCommand.ExecuteNonQuery();
                        lsqlModifyDocAtrCommand.Dispose();
                    }
                    // Numeric
                    else if (lobjDmsAtr[0].Datatype_id == 3)
                    {
                        lstrModifyDocAtrTableName = "update TDmsDocAtrValNum set valNumeric = @Attribute_value where (DocAtr_id = {0})";
                        lstrModifyDocAtrTableName = string.Format(lstrModifyDocAtrTableName,
                                                            lobjDocAtr[0].DocAtr_id);
                        lsqlModifyDocAtrCommand = new SqlCommand(lstrModifyDocAtrTableName, sqlConLoc, sqlTransLoc);
                        lsqlModifyDocAtrCommand.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlModifyDocAtrCommand.ExecuteNonQuery();
                        lsqlModifyDocAtrCommand.Dispose();
                    }
                    // Char
                    else if (lobjDmsAtr[0].Datatype_id == 4)
                    {
                        lstrModifyDocAtrTableName = "update TDmsDocAtrValChar set valChar = @Attribute_value where (DocAtr_id = {0})";
                        lstrModifyDocAtrTableName = string.Format(lstrModifyDocAtrTableName,
                                                            lobjDocAtr[0].DocAtr_id);
                        lsqlModifyDocAtrCommand = new SqlCommand(lstrModifyDocAtrTableName, sqlConLoc, sqlTransLoc);
                        lsqlModifyDocAtrCommand.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlModifyDocAtrCommand.ExecuteNonQuery();
                        lsqlModifyDocAtrCommand.Dispose();
                    }
                    // Date
                    else if (lobjDmsAtr[0].Datatype_id == 6)
                    {
                        lstrModifyDocAtrTableName = "update TDmsDocAtrValDtti set valDatetime = @Attribute_value where (DocAtr_id = {0})";
                        lstrModifyDocAtrTableName = string.Format(lstrModifyDocAtrTableName,
                                                            lobjDocAtr[0].DocAtr_id);
                        lsqlModifyDocAtrCommand = new SqlCommand(lstrModifyDocAtrTableName, sqlConLoc, sqlTransLoc);
                        lsqlModifyDocAtrCommand.Parameters.AddWithValue("@Attribute_value", Attribute_value);
                        lsqlModifyDocAtrCommand.ExecuteNonQuery();
                        lsqlModifyDocAtrCommand.Dispose();
                    }
                }

                // If transaction is for newly created transaction-
                // then only success and commit, otherwise another part of process is supposed to do it
                if (lconCompany == null)
                {
                    // Only a transaction begun here is committed. With a caller's connection, the
                    // caller decides when to commit.
                    sqlTransLoc.Commit();
                }
            }
            catch (System.Exception objException)
            {
                // Transaction rollback
                if (lconCompany == null && sqlTransLoc != null)
                    sqlTransLoc.Rollback();

                // For codes 3 and 1, GetComName and GetUsrLogin add names next to the ids. They
                // run their own queries after the rollback. Any other exception adds its message
                // and its stack trace.
                lstrResult = "Error:<TDmsFile.FileSetAttributeValue>";
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrResult += ":Cannot set attribute for a file because company <" +
                        GetComName(lintOITComId) + ", " + lintOITComId +
                        "> does-not exists or is inactive.\n";
                }

                // Exception 1
                else if (objException.Message == "1")
                {
                    lstrResult += ":Cannot set attribute for a file because company <" +
                        GetComName(lintOITComId) + ", " + lintOITComId +
                        ">/user <" + GetUsrLogin(loginusr_id) + ", " +
                        loginusr_id + "> does not exist or access is denied.\n";
                }

                // Exception 2
                else if (objException.Message == "2")
                {
                    lstrResult += ":Cannot set attribute for file <" + lintFileRecId + "> because file does-not exist or is deleted.\n";
                }
                // Exception 4
                else if (objException.Message == "4")
                {
                    lstrResult += ":Cannot set attribute of file <" + lintFileRecId + "> because specified Attribute is empty.\n";
                }
                // Exception 5
                else if (objException.Message == "5")
                {
                    lstrResult += ":Cannot set attribute of file <" + lintFileRecId + "> because Attribute Value for <" + Document_attribute + "> is empty.\n";
                }
                // Exception 6
                else if (objException.Message == "6")
                {
                    // Code 6 covers both an unknown attribute name and an attribute not linked to
                    // the file's document type.
                    lstrResult += ":Cannot set Attribute of file <" + lintFileRecId + "> because Attribute <" + Document_attribute + "> is not associated with its DocumentType.\n";
                }
                else
                    lstrResult += objException.Message + objException.StackTrace;

                return lstrResult;
            }
            finally
            {
                // The caller's transaction and connection are left untouched; only those created
                // here, plus the master connection, are released.
                if (lconCompany == null && sqlTransLoc != null)
                    sqlTransLoc.Dispose();

                if (lconCompany == null && sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }

                if (sqlConMaster != null)
                {
                    sqlConMaster.Close();
                    sqlConMaster.Dispose();
                }
            }

            return lstrResult;
        }

        /// <summary>
        /// This method is typically used to attach category and keyword for already inserted file. If category
        /// or keyword does not exist then they will be created.
        /// </summary>
        /// <param name="loginusr_id">Specifies the usr_id for c[ategory and keyword creation</param>
        /// <param name="lintOITComId">Specifies the Company container for category and keyword creation</param>
        /// <param name="lintFileRecId">Specifies the file for which the category and keyword are to be attached</param>
        /// <param name="Category">Specifies Category name to attach with file, If Category is not created/does not exist,
        /// then category will be created and attached to the file</param>
        /// <param name="Keyword">Specifies Keyword name to attach with file, if Keyword is not created /does not exist
        /// then Keyword will be created an attached to the file with specified Category</param>
        /// <param name="IsAuto">Specifies whether process is automated process, This is used for Audit trail</param>
        public static string FileAttachWithCategoryKeyword(int loginusr_id, int lintOITComId, int lintFileRecId,
                                                   string Category, string Keyword, bool IsAuto, SqlConnection lconCompany, SqlTransaction ltransCompany)
        {
            // Returns "true" or "Error:" text and follows the same connection ownership as
            // FileSetAttributeValue. After the company, access and file checks, it requires a
            // non-blank Category (code 5) and Keyword (code 6) and finds or creates both. It
            // attaches the keyword to the file only when it is not attached yet, so repeating a
            // call adds no second link.
            string lstrResult = "true";
            SqlTransaction sqlTransLoc = null;
            SqlConnection sqlConMaster = null;
            SqlConnection sqlConLoc = null;

            try
            {
                // company validation, company access validation, user validation etc
                // Open connection to Master company
                sqlConMaster = OITDatabase.GetMasterConnectionForWindows();

                // Step 0 :  
                nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByPk(sqlConMaster, null, lintOITComId);

                // Check whether company is active
                if (ldtCom.Count == 0 || Convert.ToBoolean(ldtCom[0].Com_isactive) == false)
                {
                    throw new System.Exception("3");
                }

                // Connection ownership follows FileSetAttributeValue: a caller's connection and
                // transaction are used as given and never committed or closed here.
                if (lconCompany != null)
                {
                    sqlConLoc = lconCompany;
                    sqlTransLoc = ltransCompany;
                }
                else
                {
                    // Get connection to specified company.
                    sqlConLoc = OITDatabase.GetComConnectionForWindows(sqlConMaster, null, lintOITComId);

                    // Start new Transaction
                    sqlTransLoc = sqlConLoc.BeginTransaction();
                }

                // Check whether user has access to the company ( This is also to prevent master user ( id=1) to insert category/keywords
                string lstrSql = "select count(*) from comusr_companyusers where (com_id = " + lintOITComId +
                                    ")and(usr_id = " + loginusr_id + ")and(Comusr_isactive = 1)";
                // Access is an active company-user row in the master database; zero rows is code
                // 1, for user 1 as well.
                SqlCommand lsqlCommandCompany = new SqlCommand(lstrSql, sqlConMaster, null);
                int lintTotalRows = Convert.ToInt32(lsqlCommandCompany.ExecuteScalar());
                if (lintTotalRows <= 0)
                {
                    lsqlCommandCompany.Dispose();
                    throw new System.Exception("1");
                }
                lsqlCommandCompany.Dispose();

                // Get file properties from server based on file rec id
                nordetraCompany.OIT_FileDataTable lobjFileMt = GetDataByPk(lintOITComId, sqlConLoc, sqlTransLoc, lintFileRecId);

                // Check whether specified file exists
                if (lobjFileMt.Count == 0)
                {
                    throw new System.Exception("2");
                }

                // Check whether category and keyword are specified
                if (Category == null || Category.Trim() == "")
                {
                    // Blank tests trim first, so "   " counts as empty, like null.
                    throw new System.Exception("5");
                }

                if (Keyword == null || Keyword.Trim() == "")
                {
                    throw new System.Exception("6");
                }

                //- Attach file to keyword, if keyword does not exist then create
                nordetraCompany.OIT_KeywordCategoryDataTable ldtCategory = TDmsCtg.GetDataByVal(lintOITComId, sqlConLoc, sqlTransLoc, Category);
                // A missing category is created with CreateCategory and read back by its new id,
                // so ldtCategory has a row either way before the keyword lookup.
                if (ldtCategory.Count == 0)
                {
                    // Category does not exist
                    // create category
                    int lintCategoryRecId = TDmsCtg.CreateCategory(lintOITComId, sqlConLoc, sqlTransLoc, Category, loginusr_id, IsAuto);
                    ldtCategory = TDmsCtg.GetDataByPk(lintOITComId, sqlConLoc, sqlTransLoc, lintCategoryRecId);
                }
                // The keyword is searched only within this category, so the same keyword text
                // under another category does not match.
                nordetraCompany.OIT_KeywordDataTable ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, sqlConLoc, sqlTransLoc, Keyword);
                // A missing keyword is created under the category and then looked up again by name
                // to get its row. The IsKeywordAttachedToFile test that follows prevents a
                // duplicate link.
                if (ldtKeyword.Count == 0)
                {
                    // Keyword does not exist
                    // Create keyword with given name
                    TDmsKey.CreateKeyword(lintOITComId, sqlConLoc, sqlTransLoc, ldtCategory[0].Rec_Id, Keyword, loginusr_id, IsAuto);

                    // Get Associated Keyword
                    ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, sqlConLoc, sqlTransLoc, Keyword);
                }

                //-- Check whether file is already attached with keyword
                if (TDmsKey.IsKeywordAttachedToFile(ldtKeyword[0].Rec_ID, lintFileRecId, sqlConLoc, sqlTransLoc) == false)
                {
                    // Attach keyword with file
                    TDmsKey.AttachKeywordToFile(ldtKeyword[0].Rec_ID, lintFileRecId, sqlConLoc, sqlTransLoc, loginusr_id, lintOITComId, IsAuto);
                }

                // If transaction is for newly created transaction-
                // then only success and commit, otherwise another part of process is supposed to do it
                if (lconCompany == null)
                {
                    sqlTransLoc.Commit();
                }
            }
            catch (System.Exception objException)
            {
                // Transaction rollback
                if (lconCompany == null && sqlTransLoc != null)
                    sqlTransLoc.Rollback();

                // Codes 3, 1, 2, 5 and 6 get their own sentences. Any other exception, including
                // failures from the category and keyword helpers, appends only its message.
                lstrResult = "Error:<TDMSFile.FileAttachWithCategoryKeyword>";
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrResult += ":Cannot attach keyword to the file because company <" +
                        GetComName(lintOITComId) + ", " + lintOITComId +
                        "> does-not exists or is inactive.\n";
                }

                // Exception 1
                else if (objException.Message == "1")
                {
                    lstrResult += ":Cannot attach keyword to the file because company <" +
                        GetComName(lintOITComId) + ", " + lintOITComId +
                        ">/user <" + GetUsrLogin(loginusr_id) + ", " +
                        loginusr_id + "> does not exist or access is denied.\n";
                }

                // Exception 2
                else if (objException.Message == "2")
                {
                    lstrResult += ":Cannot attach keyword to the file <" + lintFileRecId + "> because file does-not exist or is deleted>.\n";
                }

                // Exception 5
                else if (objException.Message == "5")
                {
                    lstrResult += ":Cannot attach keyword to the file <" + lintFileRecId + "> because Category <" + Category + "> is empty.\n";
                }

                // Exception 6
                else if (objException.Message == "6")
                {
                    lstrResult += ":Cannot attach keyword to the file <" + lintFileRecId + "> because Keyword <" + Keyword + "> is empty.\n";
                }

                else
                    lstrResult += objException.Message;

                return lstrResult;
            }
            finally
            {
                // As in FileSetAttributeValue, the caller's connection and transaction are neither
                // disposed nor closed.
                if (lconCompany == null && sqlTransLoc != null)
                    sqlTransLoc.Dispose();

                if (lconCompany == null && sqlConLoc != null)
                {
                    sqlConLoc.Close();
                    sqlConLoc.Dispose();
                }

                if (sqlConMaster != null)
                {
                    sqlConMaster.Close();
                    sqlConMaster.Dispose();
                }
            }

            return lstrResult;
        }

        /// <summary>
        /// This function inserts a new file record in the specified folder and attaches the given categories and keywords to it.
        /// Note: During insert the Original file is not checked.
        /// </summary>
        /// <param name="loginusr_id">Id of the user performing insert</param>
        /// <param name="lintOITComId">Id of the company in which file is to be inserted</param>
        /// <param name="lintOITRecId">Id of the Folder in which file is to be inserted</param>
        /// <param name="lstrFileNmPath">Source of file to insert (LocalPath)</param>
        /// <param name="lstrFileDesc">Specifies file description (limited to 255 chars), can be null;
        /// if it is null or empty, filename will be inserted as file description</param>
        /// <param name="IsAuto">Specifies whether process is automated process, This is used for Audit trail</param>
        public static string InsertFileWithCtgKwd(int loginusr_id, int lintOITComId, int lintOITRecId,
                                           string lstrFileNmPath, string lstrFileDesc,
                                           DataTable ldtCtgKwd, bool IsAuto, SqlConnection lconCompany, SqlTransaction ltransCompany, string delete)
        {
            // Returns the new record id or "Error:" text. It works like InsertFile, with these
            // differences: the access, folder and upload checks repeat in each loop pass; there is
            // no extension or document-type check, and document type 1 is written; and the default
            // description is the full file name. After the audits, each Category/Keyword row of
            // ldtCtgKwd is attached in the same transaction. After the commit, the source file is
            // deleted when delete is "1".
            string lstrRetVal = null;
            string lstrFileDesc_Actual = null;
            SqlConnection lsqlconCompany = null;
            SqlConnection lsqlconMaster = null;
            SqlTransaction lsqltransCompany = null;
            bool lbolRetry = false;
            string pstrKeywordName = null;
            string pstrCategoryName = null;


            try
            {
                // The company check runs once, before the loop, on the master connection. An
                // unknown or inactive company is code 3.
                lsqlconMaster = OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable loComData = TAdmCom.GetDataByPk(lsqlconMaster, null, lintOITComId);
                if (loComData.Count == 0 || Convert.ToBoolean(loComData[0].Com_isactive) == false)
                {
                    throw new System.Exception("3");
                }

                // Get connection to specified company.
                lsqlconCompany = OITDatabase.GetComConnectionForWindows(lsqlconMaster, null, lintOITComId);

                // Each pass begins its own company transaction and reruns the access, folder and
                // upload checks before reading the file again.
                do
                {
                    // Begin Transaction for the company connection
                    lsqltransCompany = lsqlconCompany.BeginTransaction();

            #region Security Logic Implementation 28/06/2012

                    // Check whether user has access to the company ( This is also to prevent master user ( id=1) to insert category/keywords
                    string lstrSql = "select count(*) from comusr_companyusers where (com_id = " + lintOITComId +
                                        ")and(usr_id = " + loginusr_id + ")and(Comusr_isactive = 1)";
                    // Access is an active company-user row in the master database. Zero rows is
                    // code 1, including for user 1.
                    SqlCommand lsqlCommandCompany = new SqlCommand(lstrSql, lsqlconMaster, null);
                    int lintTotalRows = Convert.ToInt32(lsqlCommandCompany.ExecuteScalar());
                    if (lintTotalRows <= 0)
                    {
                        lsqlCommandCompany.Dispose();
                        throw new System.Exception("1");
                    }
                    lsqlCommandCompany.Dispose();

            #endregion

                    // The folder is read inside the new transaction. An unknown id is code 2, and
                    // a non-folder record is code 4.
                    nordetraCompany.OIT_FolderDataTable ldtFolder = TDmsFldr.GetDataByPk(lintOITComId, lsqlconCompany, lsqltransCompany, lintOITRecId);
                    // If Folder record id does not exist then raise exception with message '2'
                    if (ldtFolder.Count == 0)
                    {
                        throw new System.Exception("2");
                    }


                    // If folder record id exists but it does not represent 'Folder' then raise exception with message '4'
                    if (ldtFolder[0].Folder_Type.ToLower() != "folder")
                    {
                        throw new System.Exception("4");
                    }

            #region Security Logic Implementation 28-06-2012

                    // Permission chcking for upload file specific to user and folder only for other than MasterUser i.e. User id should not be 1.
                    // For folder record id=1(Top Level root folder and its usr_id = 1), user Id = 1 should not come in this block.
                    // He should be allowed to proceed bypassing access checks.
                    if (loginusr_id != 1)
                    {
                        // As elsewhere, only an exact "5" entry in the folder's operation list
                        // lets users other than 1 upload.
                        string lstrOperationList = TDmsFldr.GetOperationList(lintOITComId, loginusr_id, lintOITRecId);

                        string[] larrOperationList = lstrOperationList.Split(new char[] { ',' });

                        bool lbolIsUploadAllowed = false;
                        for (int i = 0; i < larrOperationList.Length; i++)
                        {
                            if (larrOperationList[i] == "5")
                            {
                                lbolIsUploadAllowed = true;
                                break;
                            }
                        }

                        // If user does not have permissions to upload file in the folder then raise exception with message '2'
                        if (lbolIsUploadAllowed == false)
                        {
                            throw new System.Exception("2");
                        }
                    }

            #endregion

                    // Step 1: Read file as stream
                    // Read the file as stream to retreive bytes to be stored in bytearray

                    FileStream fileStreamLoc = new FileStream(lstrFileNmPath, FileMode.Open, FileAccess.Read);
                    // No extension check is made here. A file named "README" is stored and later
                    // renamed to the bare record id, e.g. "57".
                    Byte[] fileByte = new Byte[fileStreamLoc.Length];
                    fileStreamLoc.Read(fileByte, 0, fileByte.Length);
                    long totalBytes = fileStreamLoc.Length;
                    fileStreamLoc.Close();

                    FileInfo fileInfo = new FileInfo(lstrFileNmPath);

                    SqlCommand lsqlCompanyCommand = null;
                    // Determine the File Desc.
                    if (lstrFileDesc == null)
                    {
                        // A null description becomes the full file name with its extension, e.g.
                        // "report.pdf".
                        lstrFileDesc = fileInfo.Name;
                    }
                    else
                    {
                        // Clear Left from right
                        lstrFileDesc = lstrFileDesc.Trim();
                    }
                    // A description that is empty after trimming also falls back to the file name,
                    // so "   " becomes "report.pdf".
                    if (lstrFileDesc == null || lstrFileDesc == "")
                    {
                        lstrFileDesc = fileInfo.Name;
                    }
                    // Trim the length to 255
                    if (lbolRetry == false)
                    {
                        // The first pass keeps the uncut description for a retry and cuts the
                        // stored one to 255 characters.
                        lstrFileDesc_Actual = lstrFileDesc;
                        if (lstrFileDesc.Length > 255)
                        {
                            lstrFileDesc = lstrFileDesc.Substring(0, 255);
                        }
                    }
                    else
                    {
                        // On a retry, the kept description is cut to 235 characters and the
                        // 20-character server timestamp is added, as in InsertFile.
                        if (lstrFileDesc_Actual.Length > 235)
                        {
                            lstrFileDesc = lstrFileDesc_Actual.Substring(0, 235);
                        }
                        else
                        {
                            lstrFileDesc = lstrFileDesc_Actual;
                        }

                        string sqlPart = "select datepart(day,getdate()) as days ," +
                            "datepart(month,getdate()) as months ," +
                            "datepart(year,getdate()) as years, " +
                            "datepart(hour,getdate()) as hours," +
                            "datepart(minute,getdate()) as minutes," +
                            "datepart(second,getdate()) as seconds, " +
                            "datepart(millisecond,getdate()) as MilliSec";
                        lsqlCompanyCommand = new SqlCommand(sqlPart, lsqlconCompany, lsqltransCompany);
                        DataSet dsTemp = new DataSet();
                        SqlDataAdapter dtaTemp = new SqlDataAdapter(lsqlCompanyCommand);
                        dtaTemp.Fill(dsTemp);
                        dtaTemp.Dispose();
                        dtaTemp = null;
                        lsqlCompanyCommand.Dispose();
                        lsqlCompanyCommand = null;

                        lstrFileDesc += " " + dsTemp.Tables[0].Rows[0]["years"].ToString().PadLeft(4, '0')
                            + dsTemp.Tables[0].Rows[0]["months"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["days"].ToString().PadLeft(2, '0')
                            + " " + dsTemp.Tables[0].Rows[0]["hours"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["minutes"].ToString().PadLeft(2, '0')
                            + dsTemp.Tables[0].Rows[0]["seconds"].ToString().PadLeft(2, '0')
                            + "." + dsTemp.Tables[0].Rows[0]["MilliSec"].ToString().PadLeft(3, '0');
                    }

                    // Step 7: Insert row
                    try
                    {
                        string lstrInsertSql = "insert into OIT_file ";
                        lstrInsertSql += "(File_Path, File_Name, File_Description, File_Description_Middle, file_Totalbytes, ";
                        lstrInsertSql += " File_DateUploaded, File_UserUploaded, ";
                        lstrInsertSql += " Folder_Rec_ID, ";
                        lstrInsertSql += " File_Notes, File_searchWords, IsAdmin, IsPublic, Copy_of_File_Rec_ID, File_Data, Doctype_id) ";
                        lstrInsertSql += " VALUES ( ";
                        lstrInsertSql += " @File_Path, ";
                        lstrInsertSql += " @File_Name, ";
                        lstrInsertSql += " @File_Description, ";
                        lstrInsertSql += " @File_Description_Middle, ";
                        lstrInsertSql += totalBytes + ", ";
                        lstrInsertSql += "getDate(), ";
                        lstrInsertSql += loginusr_id + ", ";
                        lstrInsertSql += lintOITRecId + ", ";
                        // The document type is written as 1 here rather than looked up by name.
                        lstrInsertSql += "null, null, 0, 1, null, 'AA', 1)";

                        lsqlCompanyCommand = new SqlCommand(lstrInsertSql, lsqlconCompany, lsqltransCompany);
                        lsqlCompanyCommand.Parameters.AddWithValue("@File_Path", lstrFileNmPath);
                        lsqlCompanyCommand.Parameters.AddWithValue("@File_Name", fileInfo.Name);
                        lsqlCompanyCommand.Parameters.AddWithValue("@File_Description", lstrFileDesc);
                        lsqlCompanyCommand.Parameters.AddWithValue("@File_Description_Middle", lstrFileDesc);
                        lsqlCompanyCommand.ExecuteNonQuery();
                        lbolRetry = false;
                    }
                    catch (System.Exception lobjExp)
                    {
                        lbolRetry = false;
                        while (lobjExp.InnerException != null)
                            lobjExp = lobjExp.InnerException;

                        if (lobjExp is SqlException)
                        {
                            SqlException SqlEx = lobjExp as SqlException;
                            // The duplicate-key test and retry are the same as in InsertFile. The
                            // rollback and continue restart the whole pass, checks included.
                            if (SqlEx.Number == 2627
                                || SqlEx.Number == 2601
                                || (SqlEx.Number == 50000 && SqlEx.Message.Length > 10 &&
                                (SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2627").ToLower()
                                    || SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2601").ToLower())))
                            {
                                if (lsqltransCompany != null && lsqltransCompany.Connection != null)
                                    lsqltransCompany.Rollback();
                                lbolRetry = true;
                                continue;
                            }
                            else { throw; }
                        }
                        else { throw; }
                    }
                    finally
                    {
                        if (lsqlCompanyCommand != null)
                            lsqlCompanyCommand.Dispose();
                        lsqlCompanyCommand = null;
                    }

                    // Step 8: get rec_id
                    lsqlCompanyCommand = new SqlCommand("select @@IDENTITY as rec_id", lsqlconCompany, lsqltransCompany);
                    // @@IDENTITY is read within the transaction, and the id becomes the result and
                    // the key for the blob update and the keyword links.
                    int RecId = Convert.ToInt32(lsqlCompanyCommand.ExecuteScalar().ToString());
                    lstrRetVal = RecId.ToString();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    // Update binary data
                    lsqlCompanyCommand = new SqlCommand("update oit_file set file_data = @Blob, file_name = @File_Name where rec_id = " + RecId + "", lsqlconCompany, lsqltransCompany);
                    SqlParameter Blob = new SqlParameter("@Blob", SqlDbType.VarBinary, fileByte.Length,
                                                            ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, fileByte);
                    lsqlCompanyCommand.Parameters.Add(Blob);
                    // The stored name becomes the record id plus the extension, which is empty for
                    // a file without one.
                    lsqlCompanyCommand.Parameters.AddWithValue("@File_Name", RecId + fileInfo.Extension);
                    lsqlCompanyCommand.CommandTimeout = 0;
                    lsqlCompanyCommand.ExecuteNonQuery();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    // Get user login in master database
                    lsqlCompanyCommand = new SqlCommand("select usr_login from usr_users where usr_id = " + loginusr_id, lsqlconMaster, null);
                    string lstrusr_login = lsqlCompanyCommand.ExecuteScalar().ToString();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    // Get folder name in company database.
                    lsqlCompanyCommand = new SqlCommand("select mt.folder_name from OIT_FolderLive AS FolderLive INNER JOIN OIT_Folder AS mt ON FolderLive.Rec_ID = mt.Rec_ID where mt.rec_id = " + lintOITRecId, lsqlconCompany, lsqltransCompany);
                    string lstrfoldername = lsqlCompanyCommand.ExecuteScalar().ToString();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    // Step 9: Audit
                    lsqlCompanyCommand = new SqlCommand("oit_master..sp_oit_auditfileaction2", lsqlconCompany, lsqltransCompany);
                    lsqlCompanyCommand.CommandType = CommandType.StoredProcedure;
                    lsqlCompanyCommand.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    lsqlCompanyCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(31));
                    lsqlCompanyCommand.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    lsqlCompanyCommand.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    lsqlCompanyCommand.Parameters.AddWithValue("@folder_rec_id1", Convert.ToString(lintOITRecId));
                    // The audit text uses the final description, so a retried insert shows the
                    // timestamped text.
                    string lstrAuditdesc = "New Document < " + lstrFileDesc + " (" + RecId + ") > Inserted Under Folder < " + lstrfoldername + " ( " + lintOITRecId + ") > By User <" + lstrusr_login + ">.";
                    if (IsAuto) lstrAuditdesc += " (Through Automated Process).";

                    lsqlCompanyCommand.Parameters.AddWithValue("@aud_desc", lstrAuditdesc);
                    if (IsAuto) lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "1");
                    else lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "0");
                    lsqlCompanyCommand.ExecuteNonQuery();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;



                    lsqlCompanyCommand = new SqlCommand("oit_master..sp_oit_auditmodifyfileproperty", lsqlconCompany, lsqltransCompany);
                    lsqlCompanyCommand.CommandType = CommandType.StoredProcedure;
                    lsqlCompanyCommand.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                    lsqlCompanyCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(37));
                    lsqlCompanyCommand.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                    lsqlCompanyCommand.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                    lsqlCompanyCommand.Parameters.AddWithValue("@property_id", Convert.ToString(1));
                    lsqlCompanyCommand.Parameters.AddWithValue("@property_val", lstrFileDesc);
                    lsqlCompanyCommand.Parameters.AddWithValue("@aud_desc", "Document Description");
                    if (IsAuto) lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "1");
                    else lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "0");
                    lsqlCompanyCommand.ExecuteNonQuery();
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    // Step 11: Create and attach user category and keyword if specified
                    if (ldtCtgKwd != null)
                    {
                        // Rows are read by the column names Category and Keyword. A DBNull cell's
                        // ToString gives an empty string, so a null cell fails the blank checks
                        // below with code 5 or 6.
                        for (int i = 0; i < ldtCtgKwd.Rows.Count; i++)
                        {
                            pstrCategoryName = ldtCtgKwd.Rows[i]["Category"].ToString();
                            pstrKeywordName = ldtCtgKwd.Rows[i]["Keyword"].ToString();

                            // These failures happen after the file row and audits were written but
                            // before the commit, so the catch rolls back the file insert as well.
                            // The names read last stay in the method's variables for the error
                            // text.
                            if (pstrCategoryName == null || pstrCategoryName.Trim() == "")
                            {
                                throw new System.Exception("5");
                            }

                            if (pstrKeywordName == null || pstrKeywordName.Trim() == "")
                            {
                                throw new System.Exception("6");
                            }

                            //- Attach file to keyword, if keyword does not exist then create
                            nordetraCompany.OIT_KeywordCategoryDataTable ldtCategory = TDmsCtg.GetDataByVal(lintOITComId, lsqlconCompany, lsqltransCompany, pstrCategoryName);
                            // The find-or-create logic matches FileAttachWithCategoryKeyword, run
                            // on this transaction with the new RecId as the file.
                            if (ldtCategory.Count == 0)
                            {
                                // Category does not exist
                                // create category
                                int lintCategoryRecId = TDmsCtg.CreateCategory(lintOITComId, lsqlconCompany, lsqltransCompany, pstrCategoryName, loginusr_id, IsAuto);
                                ldtCategory = TDmsCtg.GetDataByPk(lintOITComId, lsqlconCompany, lsqltransCompany, lintCategoryRecId);
                            }
                            // The keyword is searched only under the category just found or
                            // created.
                            nordetraCompany.OIT_KeywordDataTable ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, lsqlconCompany, lsqltransCompany, pstrKeywordName);
                            if (ldtKeyword.Count == 0)
                            {
                                // Keyword does not exist
                                // Create keyword with given name
                                TDmsKey.CreateKeyword(lintOITComId, lsqlconCompany, lsqltransCompany, ldtCategory[0].Rec_Id, pstrKeywordName, loginusr_id, IsAuto);

                                // Get Associated Keyword
                                ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, lsqlconCompany, lsqltransCompany, pstrKeywordName);
                            }

                            //-- Check whether file is already attached with keyword
                            if (TDmsKey.IsKeywordAttachedToFile(ldtKeyword[0].Rec_ID, RecId, lsqlconCompany, lsqltransCompany) == false)
                            {
                                // Attach keyword with file
                                TDmsKey.AttachKeywordToFile(ldtKeyword[0].Rec_ID, RecId, lsqlconCompany, lsqltransCompany, loginusr_id, lintOITComId, IsAuto);
                            }


                        }
                    }
                    // Step 12: Success.

                    lsqltransCompany.Commit();

                    // Deletion follows the commit and happens only for the exact string "1". If
                    // File.Delete throws, the row is already committed, and the rollback is
                    // skipped because a finished transaction has no Connection. The method then
                    // returns "Error:" text.
                    if (delete == "1")
                    {
                        //Only delete it
                        File.Delete(lstrFileNmPath);
                    }
                } while (lbolRetry);

                // success: return rec id of newly created file
            }
            catch (System.Exception objException)
            {
                // Transaction rollback
                if (lsqltransCompany != null && lsqltransCompany.Connection != null)
                    lsqltransCompany.Rollback();

                lstrRetVal = "Error:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFileWithCtgKwd>";
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because company <" +
                                GetComName(lintOITComId) + ", " + lintOITComId +
                                "> does-not exists or is inactive.\n";
                }

                // Exception 1
                else if (objException.Message == "1")
                {
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because company <" + 
                                GetComName(lintOITComId) + ", " + lintOITComId +
                                ">/user <" + GetUsrLogin(loginusr_id) + ", " +
                                loginusr_id + "> does not exist or access is denied.\n";
                }

                // Exception 2
                else if (objException.Message == "2")
                {
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because Folder <" + lintOITRecId +
                                "> does-not exist or access is denied for user<" + TAdmUsr.GetDataByPk(null, null, loginusr_id)[0].Usr_login + ", " +
                                loginusr_id + ">.\n";
                }

                // Exception 4
                else if (objException.Message == "4")
                {
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Folder Record <" + lintOITRecId + "> is not of type <Folder>.\n";
                }

                // Exception 5
                else if (objException.Message == "5")
                {
                    // The category and keyword names shown come from the last row read, which is
                    // the one that failed the blank check.
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Category <" + pstrCategoryName + "> is empty.\n";
                }

                // Exception 6
                else if (objException.Message == "6")
                {
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Keyword <" + pstrKeywordName + "> is empty.\n";
                }

                else
                {
                    lstrRetVal += objException.Message;
                }
            }
            finally
            {
                // Everything opened here is released: the transaction and both connections.
                if (lsqltransCompany != null)
                    lsqltransCompany.Dispose();

                if (lsqlconMaster != null)
                {
                    lsqlconMaster.Close();
                    lsqlconMaster.Dispose();
                }
                if (lsqlconCompany != null)
                {
                    lsqlconCompany.Close();
                    lsqlconCompany.Dispose();
                }
            }

            return lstrRetVal;
        }

        /// <summary>
        /// Makes one insert attempt, entirely on the caller's connection and transaction, and never
        /// commits or rolls back. The company and access checks and the login read use a master
        /// connection opened here. A duplicate-key insert returns "Retry:", and calling again with
        /// retry true adds the timestamp suffix. Success returns the record id; other failures
        /// return "Error:" text and leave the caller's transaction for the caller to end.
        /// </summary>
        public static string InsertFileWithCtgKwd(int loginusr_id, int lintOITComId, int lintOITRecId,
                                   string lstrFileNmPath, string lstrFileDesc,
                                   DataTable ldtCtgKwd, bool IsAuto, SqlConnection lconCompany, SqlTransaction ltransCompany, string delete, bool retry)
        {
            string lstrRetVal = null;
            SqlConnection lsqlconCompany = null;
            string callCategory = null;
            string callKeyword = null;

            try
            {
                // lsqlconCompany holds the master connection here. It is the only connection this
                // overload opens and closes.
                lsqlconCompany = OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable loComData = TAdmCom.GetDataByPk(lsqlconCompany, null, lintOITComId);
                if (loComData.Count == 0 || Convert.ToBoolean(loComData[0].Com_isactive) == false)
                {
                    throw new System.Exception("3");
                }

            #region Security Logic Implementation 28/06/2012

                // Check whether user has access to the company ( This is also to prevent master user ( id=1) to insert category/keywords
                string lstrSql = "select count(*) from comusr_companyusers where (com_id = " + lintOITComId +
                                    ")and(usr_id = " + loginusr_id + ")and(Comusr_isactive = 1)";
                // Access is checked against the master database, as in the other overload; zero
                // active rows is code 1.
                SqlCommand lsqlCommandCompany = new SqlCommand(lstrSql, lsqlconCompany, null);
                int lintTotalRows = Convert.ToInt32(lsqlCommandCompany.ExecuteScalar());
                if (lintTotalRows <= 0)
                {
                    lsqlCommandCompany.Dispose();
                    throw new System.Exception("1");
                }
                lsqlCommandCompany.Dispose();

            #endregion

                // The folder lookup uses the caller's lconCompany and ltransCompany, so it sees
                // rows written earlier in the caller's transaction.
                nordetraCompany.OIT_FolderDataTable ldtFolder = TDmsFldr.GetDataByPk(lintOITComId, lconCompany, ltransCompany, lintOITRecId);
                // If Folder record id does not exist then raise exception with message '2'
                if (ldtFolder.Count == 0)
                {
                    throw new System.Exception("2");
                }


                // If folder record id exists but it does not represent 'Folder' then raise exception with message '4'
                if (ldtFolder[0].Folder_Type.ToLower() != "folder")
                {
                    throw new System.Exception("4");
                }

            #region Security Logic Implementation 28/06/2012

                // Permission chcking for upload file specific to user and folder only for other than MasterUser i.e. User id should not be 1.
                // For folder record id=1(Top Level root folder and its usr_id = 1), user Id = 1 should not come in this block.
                // He should be allowed to proceed bypassing access checks.
                if (loginusr_id != 1)
                {
                    // Users other than 1 need an exact "5" entry in the folder's operation list,
                    // or the method fails with code 2.
                    string lstrOperationList = TDmsFldr.GetOperationList(lintOITComId, loginusr_id, lintOITRecId);

                    string[] larrOperationList = lstrOperationList.Split(new char[] { ',' });

                    bool lbolIsUploadAllowed = false;
                    for (int i = 0; i < larrOperationList.Length; i++)
                    {
                        if (larrOperationList[i] == "5")
                        {
                            lbolIsUploadAllowed = true;
                            break;
                        }
                    }

                    // If user does not have permissions to upload file in the folder then raise exception with message '2'
                    if (lbolIsUploadAllowed == false)
                    {
                        throw new System.Exception("2");
                    }
                }

            #endregion

                // Step 1: Read file as stream
                // Read the file as stream to retreive bytes to be stored in bytearray
                
                FileStream fileStreamLoc = new FileStream(lstrFileNmPath, FileMode.Open, FileAccess.Read);
                // The file is read whole into memory with no extension check, as in the other
                // overload.
                Byte[] fileByte = new Byte[fileStreamLoc.Length];
                fileStreamLoc.Read(fileByte, 0, fileByte.Length);
                long totalBytes = fileStreamLoc.Length;
                fileStreamLoc.Close();

                FileInfo fileInfo = new FileInfo(lstrFileNmPath);

                SqlCommand lsqlCompanyCommand = null;
                // Determine the File Desc.
                if (lstrFileDesc == null)
                {
                    // A null or blank description falls back to the full file name; a given one is
                    // trimmed.
                    lstrFileDesc = fileInfo.Name;
                }
                else
                {
                    // Clear Left from right
                    lstrFileDesc = lstrFileDesc.Trim();
                }
                if (lstrFileDesc == null || lstrFileDesc == "")
                {
                    lstrFileDesc = fileInfo.Name;
                }
                // Trim the length to 255
                if (retry == false)
                {
                    
                    // retry comes from the caller. With false, the description is cut to 255
                    // characters.
                    if (lstrFileDesc.Length > 255)
                    {
                        lstrFileDesc = lstrFileDesc.Substring(0, 255);
                    }
                }
                else
                {
                    // With retry true, the current description is cut to 235 characters and the
                    // 20-character server timestamp is added. No uncut copy is saved, so the cut
                    // applies to the description as trimmed above: a 240-character text becomes
                    // 235 characters plus the suffix, 255 in total.
                    if (lstrFileDesc.Length > 235)
                    {
                        lstrFileDesc = lstrFileDesc.Substring(0, 235);
                    }

                    string sqlPart = "select datepart(day,getdate()) as days ," +
                        "datepart(month,getdate()) as months ," +
                        "datepart(year,getdate()) as years, " +
                        "datepart(hour,getdate()) as hours," +
                        "datepart(minute,getdate()) as minutes," +
                        "datepart(second,getdate()) as seconds, " +
                        "datepart(millisecond,getdate()) as MilliSec";
                    // The timestamp is read on the caller's connection and transaction.
                    lsqlCompanyCommand = new SqlCommand(sqlPart, lconCompany, ltransCompany);
                    DataSet dsTemp = new DataSet();
                    SqlDataAdapter dtaTemp = new SqlDataAdapter(lsqlCompanyCommand);
                    dtaTemp.Fill(dsTemp);
                    dtaTemp.Dispose();
                    dtaTemp = null;
                    lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;

                    lstrFileDesc += " " + dsTemp.Tables[0].Rows[0]["years"].ToString().PadLeft(4, '0')
                        + dsTemp.Tables[0].Rows[0]["months"].ToString().PadLeft(2, '0')
                        + dsTemp.Tables[0].Rows[0]["days"].ToString().PadLeft(2, '0')
                        + " " + dsTemp.Tables[0].Rows[0]["hours"].ToString().PadLeft(2, '0')
                        + dsTemp.Tables[0].Rows[0]["minutes"].ToString().PadLeft(2, '0')
                        + dsTemp.Tables[0].Rows[0]["seconds"].ToString().PadLeft(2, '0')
                        + "." + dsTemp.Tables[0].Rows[0]["MilliSec"].ToString().PadLeft(3, '0');
                }

                // Step 7: Insert row
                try
                {
                    string lstrInsertSql = "insert into OIT_file ";
                    lstrInsertSql += "(File_Path, File_Name, File_Description, File_Description_Middle, file_Totalbytes, ";
                    lstrInsertSql += " File_DateUploaded, File_UserUploaded, ";
                    lstrInsertSql += " Folder_Rec_ID, ";
                    lstrInsertSql += " File_Notes, File_searchWords, IsAdmin, IsPublic, Copy_of_File_Rec_ID, File_Data, Doctype_id) ";
                    lstrInsertSql += " VALUES ( ";
                    lstrInsertSql += " @File_Path, ";
                    lstrInsertSql += " @File_Name, ";
                    lstrInsertSql += " @File_Description, ";
                    lstrInsertSql += " @File_Description_Middle, ";
                    lstrInsertSql += totalBytes + ", ";
                    lstrInsertSql += "getDate(), ";
                    lstrInsertSql += loginusr_id + ", ";
                    lstrInsertSql += lintOITRecId + ", ";
                    // The document type is written as 1, as in the other overload.
                    lstrInsertSql += "null, null, 0, 1, null, 'AA', 1)";

                    lsqlCompanyCommand = new SqlCommand(lstrInsertSql, lconCompany, ltransCompany);
                    lsqlCompanyCommand.Parameters.AddWithValue("@File_Path", lstrFileNmPath);
                    lsqlCompanyCommand.Parameters.AddWithValue("@File_Name", fileInfo.Name);
                    lsqlCompanyCommand.Parameters.AddWithValue("@File_Description", lstrFileDesc);
                    lsqlCompanyCommand.Parameters.AddWithValue("@File_Description_Middle", lstrFileDesc);
                    lsqlCompanyCommand.ExecuteNonQuery();
                    retry = false;
                }
                catch (System.Exception lobjExp)
                {
                    while (lobjExp.InnerException != null)
                        lobjExp = lobjExp.InnerException;

                    if (lobjExp is SqlException)
                    {
                        SqlException SqlEx = lobjExp as SqlException;
                        // On a duplicate key, this returns "Retry:" at once without rolling back.
                        // The inner finally disposes the command and the outer finally closes the
                        // master connection. The caller's transaction is left to the caller, which
                        // can call again with retry true.
                        if (SqlEx.Number == 2627
                            || SqlEx.Number == 2601
                            || (SqlEx.Number == 50000 && SqlEx.Message.Length > 10 &&
                            (SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2627").ToLower()
                                || SqlEx.Message.Substring(0, 10).ToLower() == ("Error 2601").ToLower())))
                        {
                            lstrRetVal = "Retry:";
                            return lstrRetVal;
                        }
                        else { throw; }
                    }
                    else { throw; }
                }
                finally
                {
                    if (lsqlCompanyCommand != null)
                        lsqlCompanyCommand.Dispose();
                    lsqlCompanyCommand = null;
                }

                // Step 8: get rec_id
                lsqlCompanyCommand = new SqlCommand("select @@IDENTITY as rec_id", lconCompany, ltransCompany);
                // The identity is read on the caller's connection and becomes the result and the
                // key for the updates and links.
                int RecId = Convert.ToInt32(lsqlCompanyCommand.ExecuteScalar().ToString());
                lstrRetVal = RecId.ToString();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;
                
                // Update binary data
                lsqlCompanyCommand = new SqlCommand("update oit_file set file_data = @Blob, file_name = @File_Name where rec_id = " + RecId + "", lconCompany, ltransCompany);
                SqlParameter Blob = new SqlParameter("@Blob", SqlDbType.VarBinary, fileByte.Length,
                                                        ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, fileByte);
                lsqlCompanyCommand.Parameters.Add(Blob);
                lsqlCompanyCommand.Parameters.AddWithValue("@File_Name", RecId + fileInfo.Extension);
                // A CommandTimeout of 0 lets the blob write run without a time limit.
                lsqlCompanyCommand.CommandTimeout = 0;
                lsqlCompanyCommand.ExecuteNonQuery();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;

                // Get user login in master database
                lsqlCompanyCommand = new SqlCommand("select usr_login from usr_users where usr_id = " + loginusr_id, lsqlconCompany, null);
                // The login is read on the master connection held in lsqlconCompany, not on the
                // caller's connection.
                string lstrusr_login = lsqlCompanyCommand.ExecuteScalar().ToString();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;

                // Get folder name in company database.
                lsqlCompanyCommand = new SqlCommand("select mt.folder_name from OIT_FolderLive AS FolderLive INNER JOIN OIT_Folder AS mt ON FolderLive.Rec_ID = mt.Rec_ID where mt.rec_id = " + lintOITRecId, lconCompany, ltransCompany);
                string lstrfoldername = lsqlCompanyCommand.ExecuteScalar().ToString();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;

                // Step 9: Audit
                lsqlCompanyCommand = new SqlCommand("oit_master..sp_oit_auditfileaction2", lconCompany, ltransCompany);
                // The audit procedures run under the caller's transaction, so they follow the
                // caller's commit or rollback.
                lsqlCompanyCommand.CommandType = CommandType.StoredProcedure;
                lsqlCompanyCommand.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                lsqlCompanyCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(31));
                lsqlCompanyCommand.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                lsqlCompanyCommand.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                lsqlCompanyCommand.Parameters.AddWithValue("@folder_rec_id1", Convert.ToString(lintOITRecId));
                string lstrAuditdesc = "New Document < " + lstrFileDesc + " (" + RecId + ") > Inserted Under Folder < " + lstrfoldername + " ( " + lintOITRecId + ") > By User <" + lstrusr_login + ">.";
                if (IsAuto) lstrAuditdesc += " (Through Automated Process).";

                lsqlCompanyCommand.Parameters.AddWithValue("@aud_desc", lstrAuditdesc);
                if (IsAuto) lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "1");
                else lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "0");
                lsqlCompanyCommand.ExecuteNonQuery();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;



                lsqlCompanyCommand = new SqlCommand("oit_master..sp_oit_auditmodifyfileproperty", lconCompany, ltransCompany);
                lsqlCompanyCommand.CommandType = CommandType.StoredProcedure;
                lsqlCompanyCommand.Parameters.AddWithValue("@usr_id_audit", Convert.ToString(1));
                lsqlCompanyCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(37));
                lsqlCompanyCommand.Parameters.AddWithValue("@com_id", Convert.ToString(lintOITComId));
                lsqlCompanyCommand.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(RecId));
                lsqlCompanyCommand.Parameters.AddWithValue("@property_id", Convert.ToString(1));
                lsqlCompanyCommand.Parameters.AddWithValue("@property_val", lstrFileDesc);
                lsqlCompanyCommand.Parameters.AddWithValue("@aud_desc", "Document Description");
                if (IsAuto) lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "1");
                else lsqlCompanyCommand.Parameters.AddWithValue("@aud_isauto", "0");
                lsqlCompanyCommand.ExecuteNonQuery();
                lsqlCompanyCommand.Dispose();
                lsqlCompanyCommand = null;

                // Step 11: Create and attach user category and keyword if specified
                if (ldtCtgKwd != null)
                {
                    // Pairs are attached as in the other overload. A blank value throws code 5 or
                    // 6 after the file row and audits were written in the caller's transaction.
                    // This method does not undo them; rolling back is left to the caller.
                    for (int i = 0; i < ldtCtgKwd.Rows.Count; i++)
                    {
                        callCategory = ldtCtgKwd.Rows[i]["Category"].ToString();
                        callKeyword = ldtCtgKwd.Rows[i]["Keyword"].ToString();

                        if (callCategory == null || callCategory.Trim() == "")
                        {
                            throw new System.Exception("5");
                        }

                        if (callKeyword == null || callKeyword.Trim() == "")
                        {
                            throw new System.Exception("6");
                        }

                        //- Attach file to keyword, if keyword does not exist then create
                        nordetraCompany.OIT_KeywordCategoryDataTable ldtCategory = TDmsCtg.GetDataByVal(lintOITComId, lconCompany, ltransCompany, callCategory);
                        if (ldtCategory.Count == 0)
                        {
                            // Category does not exist
                            // create category
                            int lintCategoryRecId = TDmsCtg.CreateCategory(lintOITComId, lconCompany, ltransCompany, callCategory, loginusr_id, IsAuto);
                            ldtCategory = TDmsCtg.GetDataByPk(lintOITComId, lconCompany, ltransCompany, lintCategoryRecId);
                        }
                        nordetraCompany.OIT_KeywordDataTable ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, lconCompany, ltransCompany, callKeyword);
                        if (ldtKeyword.Count == 0)
                        {
                            // Keyword does not exist
                            // Create keyword with given name
                            TDmsKey.CreateKeyword(lintOITComId, lconCompany, ltransCompany, ldtCategory[0].Rec_Id, callKeyword, loginusr_id, IsAuto);

                            // Get Associated Keyword
                            ldtKeyword = ldtCategory[0].GetKeyByKeyVal(lintOITComId, lconCompany, ltransCompany, callKeyword);
                        }

                        //-- Check whether file is already attached with keyword
                        if (TDmsKey.IsKeywordAttachedToFile(ldtKeyword[0].Rec_ID, RecId, lconCompany, ltransCompany) == false)
                        {
                            // Attach keyword with file
                            TDmsKey.AttachKeywordToFile(ldtKeyword[0].Rec_ID, RecId, lconCompany, ltransCompany, loginusr_id, lintOITComId, IsAuto);
                        }
                    }
                }

                // success: return rec id of newly created file
            }
            catch (System.Exception objException)
            {
                // No rollback happens here; the caller's transaction stays as it is, and only the
                // error text is built.
                lstrRetVal = "Error:<OITWeb.OITSecurity.OITObjects.OITFile.InsertFileWithCtgKwd>";
                // Exception 3
                if (objException.Message == "3")
                {
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because company <" + 
                                GetComName(lintOITComId) + ", " + lintOITComId +
                                "> does-not exists or is inactive.\n";
                }

                // Exception 1
                else if (objException.Message == "1")
                {
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because company <" +
                                GetComName(lintOITComId) + ", " + lintOITComId +
                                ">/user <" + GetUsrLogin(loginusr_id) + ", " +
                                loginusr_id + "> does not exist or access is denied.\n";
                }

                // Exception 2
                else if (objException.Message == "2")
                {
                    // For code 2 the login is looked up again by user id to name the user in the
                    // text.
                    lstrRetVal += ":Cannot process file <" + lstrFileNmPath + "> because Folder <" + lintOITRecId +
                                "> does-not exist or access is denied for user<" + TAdmUsr.GetDataByPk(null, null, loginusr_id)[0].Usr_login + ", " +
                                loginusr_id + ">.\n";
                }

                // Exception 4
                else if (objException.Message == "4")
                {
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Folder Record <" + lintOITRecId + "> is not of type <Folder>.\n";
                }

                // Exception 5
                else if (objException.Message == "5")
                {
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Category <" + callCategory + "> is empty.\n";
                }

                // Exception 6
                else if (objException.Message == "6")
                {
                    lstrRetVal += ":Cannot insert file <" + lstrFileNmPath + "> because Keyword <" + callKeyword + "> is empty.\n";
                }

                else
                {
                    lstrRetVal += objException.Message;
                }
            }
            finally
            {
                // Only the master connection is closed; lconCompany and ltransCompany stay open
                // for the caller.
                if (lsqlconCompany != null)
                {
                    lsqlconCompany.Close();
                    lsqlconCompany.Dispose();
                }
            }

            // The result is the record id, "Retry:", or "Error:" text.
            return lstrRetVal;
        }
    }
}
