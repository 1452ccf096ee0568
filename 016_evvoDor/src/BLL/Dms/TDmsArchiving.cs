using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using evvoDor.BLL.Msc;

namespace evvoDor.BLL.Dms
{
	/// <summary>
	/// Static archiving worker that moves files and folder trees of live companies into each
	/// company's archive database on a background thread.
	/// </summary>
	public class TDmsArchiving
	{
		/// <summary>
		/// Worker thread handle shared by StartArchiving and StopArchiving. It is null when no
		/// worker is tracked.
		/// </summary>
		public static Thread thread = null;

		/// <summary>
		/// Archives one file inside the caller's transaction and returns false on any failure so
		/// the caller can roll back. Every error entry goes through sqlConnectionNoTrans, which
		/// carries no transaction, so the log row survives that rollback. The three early checks
		/// run before any write. A file that is not live, is locked or is checked out therefore
		/// leaves nothing to undo.
		/// </summary>
		private static bool ArchiveFile(
			int Com_id_live, 
			int Com_id_archive, 
			string Com_db_archive, 
			int usr_id, 
			bool ruleBased, 
			int file_rec_id,
			SqlConnection sqlConnection,
			SqlTransaction sqlTransaction,
			SqlConnection sqlConnectionNoTrans)
		{
			SqlCommand sqlCommand = null;
			string sCommand = "";
			try
			{
				nordetraCompany.OIT_FileDataTable tabFile = 
					evvoDor.BLL.Dms.TDmsFile.GetDataByPk(Com_id_live, sqlConnection, sqlTransaction, file_rec_id);
				if(tabFile.Count == 0)
				{
					sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <({0})> because it is not live.')";
					sCommand = String.Format(sCommand, file_rec_id);
					sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
					sqlCommand.ExecuteNonQuery();
					return false;
				}
				if(tabFile[0].IsLocked == 1)
				{
					sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <{1} ({0})> because it is locked.')";
					sCommand = String.Format(sCommand, tabFile[0].Rec_Id, tabFile[0].File_Description.Replace("'", "''"));
					sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
					sqlCommand.ExecuteNonQuery();
					return false;
				}
				if(tabFile[0].IsCheckedOut)
				{
					sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <{1} ({0})> because it is checked out.')";
					sCommand = String.Format(sCommand, tabFile[0].Rec_Id, tabFile[0].File_Description.Replace("'", "''"));
					sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
					sqlCommand.ExecuteNonQuery();
					return false;
				}

				// The file content must be copied into the archive database before the update
				// below sets file_data to null. Swapping the two steps would leave nothing to
				// copy. Com_db_archive is spliced in as a three-part name with the default schema.
				sCommand = "insert into " + Com_db_archive + "..oit_FileArchive (FileID, SrNo, FileData) " + 
					"select Rec_Id, 1, File_Data from oit_file where (Rec_Id = " + tabFile[0].Rec_Id + ")";
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				sCommand = "insert into OIT_FileArchived (Rec_Id) values (" + tabFile[0].Rec_Id + ")";
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				// This read does not use the transaction. If the doctype row is missing,
				// tabDoctype[0] throws, which ends in the catch with the generic error entry.
				nordetraCompany.TDmsDoctypeDataTable tabDoctype = 
					evvoDor.BLL.Dms.TDmsDoctype.GetDataByPk(Com_id_live, null, null, tabFile[0].Doctype_id);

				sCommand = "select mt.keyword_Rec_id, mt.File_Rec_id, k.Keyword_Category_Rec_Id, k.Keyword, c.KeywordCategory from OIT_Folder_File_Keywords as mt inner join " + 
					"OIT_Keyword AS k ON mt.Keyword_Rec_ID = k.Rec_Id inner join OIT_KeywordCategory AS c ON k.Keyword_Category_Rec_Id = c.Rec_Id where file_rec_id = " + file_rec_id;
				SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				SqlDataAdapter tempDa = new SqlDataAdapter(tempCmd);
				DataSet tempDs = new DataSet();
				tempDa.Fill(tempDs);
				tempDa.Dispose();
				long archivedKeywordId;
				int tdsIndex;
				// Each keyword is matched to oit_Archived_Keyword by its category and keyword
				// text, not by id. A missing pair is inserted once and reused by later files and
				// folders. @@IDENTITY is read on the same connection and transaction straight
				// after that insert. Quotes are doubled because the text is placed inside SQL
				// string literals.
				for(tdsIndex = 0; tdsIndex < tempDs.Tables[0].Rows.Count; tdsIndex++)
				{
					sCommand = "select ArchivedKeywordID from oit_Archived_Keyword where (Category = '{0}')and(Keyword = '{1}')";
					sCommand = String.Format(sCommand, 
						tempDs.Tables[0].Rows[tdsIndex]["KeywordCategory"].ToString().Replace("'", "''"), 
						tempDs.Tables[0].Rows[tdsIndex]["Keyword"].ToString().Replace("'", "''"));
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					tempDa = new SqlDataAdapter(sqlCommand);
					DataSet tempDs1 = new DataSet();
					tempDa.Fill(tempDs1);
					tempDa.Dispose();
					if(tempDs1.Tables[0].Rows.Count == 0)
					{
						sCommand = "insert into oit_Archived_Keyword (Category, Keyword) values ('{0}', '{1}')";
						sCommand = String.Format(sCommand,
							tempDs.Tables[0].Rows[tdsIndex]["KeywordCategory"].ToString().Replace("'", "''"),
							tempDs.Tables[0].Rows[tdsIndex]["Keyword"].ToString().Replace("'", "''"));
						sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
						sqlCommand.ExecuteNonQuery();
						sqlCommand = new SqlCommand("select @@IDENTITY as ArchivedKeywordID", sqlConnection, sqlTransaction);
						archivedKeywordId = Convert.ToInt32(sqlCommand.ExecuteScalar().ToString());
					}
					else
					{
						archivedKeywordId = Convert.ToInt32(tempDs1.Tables[0].Rows[0]["ArchivedKeywordID"]);
					}
					sCommand = "update OIT_Folder_File_Keywords set ArchivedKeywordID = " + archivedKeywordId +
						" where (Keyword_Rec_ID = " + tempDs.Tables[0].Rows[tdsIndex]["keyword_rec_id"] +
						")and(File_rec_id = " + file_rec_id + ")";
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();
				}

				sCommand = "delete from OIT_FavouriteFile where Rec_ID = " + file_rec_id;
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				sCommand = "update tdmsdocatr set tdmsdocatr.atr_name = tdmsatr.atr_name " + 
					"from tdmsdocatr inner join tdmsatr on tdmsdocatr.atr_id = tdmsatr.atr_id " +
					"where tdmsdocatr.rec_id = " + file_rec_id;
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				// This is an optimistic concurrency check. The row changes only if its timestamp
				// still equals the one read at the start. Zero rows means the file was deleted or
				// edited since then. Returning false makes the caller roll back the archive copy
				// and keyword links already written.
				sCommand = "update oit_File set isarchived = 1, DocType_Name = '" + tabDoctype[0].Doctype_name.Replace("'", "''") + 
					"', archivedon = getdate(), archivedby = " + usr_id + ", archive_com_id = " + Com_id_archive + ", file_data = null where (Rec_id = " + file_rec_id +
					")and(timestamp = @p1)";
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.Parameters.AddWithValue("@p1", tabFile[0].TimeStamp);
				if(sqlCommand.ExecuteNonQuery() == 0)
				{
					sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <{1} ({0})> because it does not exist or is modified.')";
					sCommand = String.Format(sCommand, file_rec_id, tabFile[0].File_Description.Replace("'", "''"));
					sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
					sqlCommand.ExecuteNonQuery();
					return false;
				}

				// The queue row is removed in the same transaction as the archive. A rolled-back
				// file therefore stays queued and is tried again on the next pass.
				sCommand = "delete from oit_FileLive where Rec_id = " + file_rec_id;
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				sCommand = "delete from oit_FileForArchive where File_Rec_Id = " + file_rec_id;
				sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				sqlCommand.ExecuteNonQuery();

				SqlCommand audCommand = new SqlCommand("oit_master..sp_oit_auditfileaction1", sqlConnection, sqlTransaction);
				audCommand.CommandType = CommandType.StoredProcedure;
				audCommand.Parameters.AddWithValue("@usr_id_audit", 1);
				audCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(72));
				audCommand.Parameters.AddWithValue("@com_id", Convert.ToString(Com_id_live));
				audCommand.Parameters.AddWithValue("@file_rec_id1", Convert.ToString(file_rec_id));
				// The description is passed as a parameter, so the file name is not quote-escaped
				// here as it is in the error-log SQL. Rule-based runs come from Work with usr_id 1
				// and get wording that names no user.
				string auditDesc = null;
				if(!ruleBased)
				{
					nordetraMaster.Usr_UsersDataTable tabUser = 
						evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(null, null, usr_id);
					auditDesc = "System Archived the File <{0} ({1})> on behalf of User <{2} ({3})>. (Through Automated Process)";
					auditDesc = String.Format(auditDesc, tabFile[0].File_Description, file_rec_id, tabUser[0].Usr_login, usr_id);
				}
				else
				{
					auditDesc = "System Archived the File <{0} ({1})> based on the archiving rules. (Through Automated Process)";
					auditDesc = String.Format(auditDesc, tabFile[0].File_Description, file_rec_id);
				}
				audCommand.Parameters.AddWithValue("@aud_desc", auditDesc);
				audCommand.Parameters.AddWithValue("@aud_isauto", "1");
				audCommand.ExecuteNonQuery();
				audCommand.Dispose();
				audCommand = null;

				return true;
			}
			catch(Exception ex)
			{
				sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <({0})>.\n{1}')";
				sCommand = String.Format(sCommand, file_rec_id, ex.Message.Replace("'", "''"));
				sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
				sqlCommand.ExecuteNonQuery();
				return false;
			}
		}

		/// <summary>
		/// Whether the date an archiving rule made on MineNor's screen gives a file has come. The
		/// rule is telteRo's document formula over the file's class attributes ($name, valued as
		/// oit_sp_Get_Attributes reads them, dates as yyyyMMdd). A rule that gives the file no date
		/// throws, so the caller logs it against the file.
		/// </summary>
		private static bool RuleDateHasCome(string ruleExpr, int doctype_id, int file_rec_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction)
		{
			SqlCommand sqlCommand = new SqlCommand("oit_sp_Get_Attributes", sqlConnection, sqlTransaction);
			sqlCommand.CommandType = CommandType.StoredProcedure;
			sqlCommand.Parameters.AddWithValue("@DocType_id", doctype_id);
			sqlCommand.Parameters.AddWithValue("@File_Rec_Id", file_rec_id);
			DataTable tabAtr = new DataTable();
			SqlDataAdapter tempDa = new SqlDataAdapter(sqlCommand);
			tempDa.Fill(tabAtr);
			tempDa.Dispose();
			string xml = "<document expression=\"" + SecurityElement.Escape(ruleExpr) + "\" newvalue=\"\" processed=\"0\"><attributes>";
			foreach (DataRow row in tabAtr.Rows)
				xml += "<attribute attributename=\"" + SecurityElement.Escape(row["Atr_Name"].ToString()) + "\" expression=\"\" currentvalue=\"" +
					SecurityElement.Escape(row["Atr_Value"].ToString()) + "\" newvalue=\"\" processed=\"0\" />";
			DataSet tempDs = new DataSet();
			tempDs.ReadXml(new StringReader(new telteRo.veltevikParser().Evaluate(xml + "</attributes><error message=\"\" /></document>")));
			string ruleDate = tempDs.Tables["document"].Rows[0]["newvalue"].ToString();
			if (ruleDate == "" || tempDs.Tables["error"].Rows[0]["message"].ToString() != "")
				throw new Exception("The archiving rule <" + ruleExpr + "> gives the file no date." + tempDs.Tables["error"].Rows[0]["message"]);
			return DateTime.ParseExact(ruleDate, "yyyyMMdd", CultureInfo.InvariantCulture) <= DateTime.Today;
		}

		/// <summary>
		/// Handles one folder without its contents. A return of 1 from oit_sp_Check_AnyObj_Archived
		/// takes the archive branch. Any other value takes the recycle-bin branch, whose audit text
		/// calls the folder empty. In both branches, a 0 from the stored procedures called
		/// afterwards counts as failure.
		/// </summary>
		private static bool ArchiveJustFolder(
			int Com_id_live, 
			int Com_id_archive, 
			string Com_db_archive, 
			int usr_id, 
			int folder_rec_id,
			SqlConnection sqlConnection,
			SqlTransaction sqlTransaction,
			SqlConnection sqlConnectionNoTrans)
		{
			SqlCommand sqlCommand = null;
			string sCommand = "";
			try
			{
				nordetraCompany.OIT_FolderDataTable tabFolder = 
					evvoDor.BLL.Dms.TDmsFldr.GetDataByPk(Com_id_live, sqlConnection, sqlTransaction, folder_rec_id);
				if(tabFolder.Count == 0)
				{
					sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})> because it is not live.')";
					sCommand = String.Format(sCommand, folder_rec_id);
					sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
					sqlCommand.ExecuteNonQuery();
					return false;
				}

				sqlCommand = new SqlCommand("oit_sp_Check_AnyObj_Archived", sqlConnection, sqlTransaction);
				sqlCommand.CommandType = CommandType.StoredProcedure;
				sqlCommand.Parameters.AddWithValue("@Current_Folder_ID", folder_rec_id);
				SqlParameter myIntReturnValueParameter = new SqlParameter("returnVal", SqlDbType.Int);
				myIntReturnValueParameter.Direction = ParameterDirection.ReturnValue;
				sqlCommand.Parameters.Add(myIntReturnValueParameter);
				sqlCommand.ExecuteNonQuery();
				int returnValue = Convert.ToInt32(myIntReturnValueParameter.Value);
				if(returnValue == 1)
				{
					sCommand = "insert into OIT_FolderArchived (Rec_Id) values (" + tabFolder[0].Rec_ID + ")";
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					sqlCommand = new SqlCommand("oit_sp_del_push_data1", sqlConnection, sqlTransaction);
					sqlCommand.CommandType = CommandType.StoredProcedure;
					sqlCommand.Parameters.AddWithValue("@folder_rec_id", folder_rec_id);
					// A new SqlParameter is needed because one already added to another command's
					// collection cannot be added again.
					myIntReturnValueParameter = new SqlParameter("returnVal", SqlDbType.Int);
					myIntReturnValueParameter.Direction = ParameterDirection.ReturnValue;
					sqlCommand.Parameters.Add(myIntReturnValueParameter);
					sqlCommand.ExecuteNonQuery();
					int returnValue1 = Convert.ToInt32(myIntReturnValueParameter.Value);

					if(returnValue1 == 0)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <{1} ({0})>.\n{2}')";
						sCommand = String.Format(sCommand, folder_rec_id, tabFolder[0].Folder_Name.Replace("'", "''"), "oit_sp_del_push_data1 returned " + returnValue1);
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return false;
					}

					sCommand = "select mt.keyword_Rec_id, mt.Folder_Rec_id, k.Keyword_Category_Rec_Id, k.Keyword, c.KeywordCategory from OIT_Folder_File_Keywords as mt inner join " + 
						"OIT_Keyword AS k ON mt.Keyword_Rec_ID = k.Rec_Id inner join OIT_KeywordCategory AS c ON k.Keyword_Category_Rec_Id = c.Rec_Id where folder_rec_id = " + folder_rec_id;
					SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					SqlDataAdapter tempDa = new SqlDataAdapter(tempCmd);
					DataSet tempDs = new DataSet();
					tempDa.Fill(tempDs);
					tempDa.Dispose();
					long archivedKeywordId;
					int tdsIndex;
					for(tdsIndex = 0; tdsIndex < tempDs.Tables[0].Rows.Count; tdsIndex++)
					{
						sCommand = "select ArchivedKeywordID from oit_Archived_Keyword where (Category = '{0}')and(Keyword = '{1}')";
						sCommand = String.Format(sCommand, 
							tempDs.Tables[0].Rows[tdsIndex]["KeywordCategory"].ToString().Replace("'", "''"), 
							tempDs.Tables[0].Rows[tdsIndex]["Keyword"].ToString().Replace("'", "''"));
						sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
						tempDa = new SqlDataAdapter(sqlCommand);
						DataSet tempDs1 = new DataSet();
						tempDa.Fill(tempDs1);
						tempDa.Dispose();
						if(tempDs1.Tables[0].Rows.Count == 0)
						{
							sCommand = "insert into oit_Archived_Keyword (Category, Keyword) values ('{0}', '{1}')";
							sCommand = String.Format(sCommand,
								tempDs.Tables[0].Rows[tdsIndex]["KeywordCategory"].ToString().Replace("'", "''"),
								tempDs.Tables[0].Rows[tdsIndex]["Keyword"].ToString().Replace("'", "''"));
							sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
							sqlCommand.ExecuteNonQuery();
							sqlCommand = new SqlCommand("select @@IDENTITY as ArchivedKeywordID", sqlConnection, sqlTransaction);
							archivedKeywordId = Convert.ToInt32(sqlCommand.ExecuteScalar().ToString());
						}
						else
						{
							archivedKeywordId = Convert.ToInt32(tempDs1.Tables[0].Rows[0]["ArchivedKeywordID"]);
						}
						sCommand = "update OIT_Folder_File_Keywords set ArchivedKeywordID = " + archivedKeywordId +
							" where (Keyword_Rec_ID = " + tempDs.Tables[0].Rows[tdsIndex]["keyword_rec_id"] +
							")and(Folder_rec_id = " + folder_rec_id + ")";
						sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
						sqlCommand.ExecuteNonQuery();
					}

					// This is the same timestamp guard as for files. Zero rows means the folder is
					// gone or changed since it was read, and returning false lets the caller roll
					// back the whole tree.
					sCommand = "update oit_Folder set isarchived = 1, archivedon = getdate(), archivedby = " + usr_id + 
						" where (Rec_id = " + folder_rec_id + ")and(timestamp = @p1)";
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.Parameters.AddWithValue("@p1", tabFolder[0].TimeStamp);
					if(sqlCommand.ExecuteNonQuery() == 0)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <{1} ({0})> because it does not exist or is modified.')";
						sCommand = String.Format(sCommand, folder_rec_id, tabFolder[0].Folder_Name.Replace("'", "''"));
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return false;
					}

					sCommand = "delete from OIT_FavouriteFolder where Rec_ID = " + folder_rec_id;
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					sCommand = "delete from oit_FolderLive where Rec_id = " + folder_rec_id;
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					sCommand = "delete from oit_FolderForArchive where Folder_Rec_Id = " + folder_rec_id;
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					SqlCommand audCommand = new SqlCommand("oit_master..sp_oit_auditfolderaction1", sqlConnection, sqlTransaction);
					audCommand.CommandType = CommandType.StoredProcedure;
					audCommand.Parameters.AddWithValue("@usr_id_audit", 1);
					audCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(72));
					audCommand.Parameters.AddWithValue("@com_id", Convert.ToString(Com_id_live));
					audCommand.Parameters.AddWithValue("@folder_rec_id1", Convert.ToString(folder_rec_id));
					nordetraMaster.Usr_UsersDataTable tabUser = 
						evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(null, null, usr_id);
					string auditDesc = "System Archived the Folder <{0} ({1})> on behalf of User <{2} ({3})>. (Through Automated Process)";
					auditDesc = String.Format(auditDesc, tabFolder[0].Folder_Name, folder_rec_id, tabUser[0].Usr_login, usr_id);
					audCommand.Parameters.AddWithValue("@aud_desc", auditDesc);
					audCommand.Parameters.AddWithValue("@aud_isauto", "1");
					audCommand.ExecuteNonQuery();
					audCommand.Dispose();
					audCommand = null;
				}
				else
				{
					sqlCommand = new SqlCommand("oit_master..sp_oit_RevokeAllOprFromSubTree", sqlConnection, sqlTransaction);
					sqlCommand.CommandType = CommandType.StoredProcedure;
					sqlCommand.Parameters.AddWithValue("@Com_id", Com_id_live);
					sqlCommand.Parameters.AddWithValue("@Rec_id", folder_rec_id);
					sqlCommand.Parameters.AddWithValue("@Usr_id_Audit", 1);
					sqlCommand.Parameters.AddWithValue("@aud_isauto", 1);
					myIntReturnValueParameter = new SqlParameter("returnVal", SqlDbType.Int);
					myIntReturnValueParameter.Direction = ParameterDirection.ReturnValue;
					sqlCommand.Parameters.Add(myIntReturnValueParameter);
					sqlCommand.ExecuteNonQuery();
					returnValue = Convert.ToInt32(myIntReturnValueParameter.Value);
					if(returnValue == 0)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <{1} ({0})>.\n{2}')";
						sCommand = String.Format(sCommand, folder_rec_id, tabFolder[0].Folder_Name.Replace("'", "''"), "sp_oit_RevokeAllOprFromSubTree returned " + returnValue);
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return false;
					}

					sqlCommand = new SqlCommand("oit_sp_del_push_data1", sqlConnection, sqlTransaction);
					sqlCommand.CommandType = CommandType.StoredProcedure;
					sqlCommand.Parameters.AddWithValue("@folder_rec_id", folder_rec_id);
					myIntReturnValueParameter = new SqlParameter("returnVal", SqlDbType.Int);
					myIntReturnValueParameter.Direction = ParameterDirection.ReturnValue;
					sqlCommand.Parameters.Add(myIntReturnValueParameter);
					sqlCommand.ExecuteNonQuery();
					returnValue = Convert.ToInt32(myIntReturnValueParameter.Value);

					if(returnValue == 0)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <{1} ({0})>.\n{2}')";
						sCommand = String.Format(sCommand, folder_rec_id, tabFolder[0].Folder_Name.Replace("'", "''"), "oit_sp_del_push_data1 returned " + returnValue);
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return false;
					}

					sCommand = "delete from oit_FolderForArchive where Folder_Rec_Id = " + folder_rec_id;
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					sCommand = "delete from OIT_FavouriteFolder where Rec_ID = " + folder_rec_id;
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.ExecuteNonQuery();

					// The recycle-bin branch marks the folder for deletion instead of archiving
					// it, again only if its timestamp is unchanged. Deleted_By is fixed at 1.
					sCommand = "update oit_Folder set Mark_For_Delete = 1, Deleted_DateTime = getdate(), Deleted_By = " + 1 +
						" where (Rec_id = " + folder_rec_id +
						")and(timestamp = @p1)";
					sqlCommand = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
					sqlCommand.Parameters.AddWithValue("@p1", tabFolder[0].TimeStamp);
					if(sqlCommand.ExecuteNonQuery() == 0)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error deleting the folder <{1} ({0})> because it does not exist or is modified.')";
						sCommand = String.Format(sCommand, folder_rec_id, tabFolder[0].Folder_Name.Replace("'", "''"));
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return false;
					}

					SqlCommand audCommand = new SqlCommand("oit_master..sp_oit_auditfolderaction3", sqlConnection, sqlTransaction);
					audCommand.CommandType = CommandType.StoredProcedure;
					audCommand.Parameters.AddWithValue("@usr_id_audit", 1);
					audCommand.Parameters.AddWithValue("@actty_id", Convert.ToString(26));
					audCommand.Parameters.AddWithValue("@com_id", Com_id_live);
					audCommand.Parameters.AddWithValue("@folder_rec_id1", folder_rec_id);
					audCommand.Parameters.AddWithValue("@folder_rec_id2", 3);
					audCommand.Parameters.AddWithValue("@folder_rec_id3", tabFolder[0].Folder_Parent);
					nordetraMaster.Usr_UsersDataTable tabUser = 
						evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(null, null, usr_id);
					string auditDesc = "System Moved Empty Folder <{0} ({1})> to Recycle Bin while Archiving on behalf of User <{2} ({3})>. (Through Automated Process)";
					auditDesc = String.Format(auditDesc, tabFolder[0].Folder_Name, folder_rec_id, tabUser[0].Usr_login, usr_id);
					audCommand.Parameters.AddWithValue("@aud_desc", auditDesc);
					audCommand.Parameters.AddWithValue("@aud_isauto", "1");
					audCommand.ExecuteNonQuery();
					audCommand.Dispose();
					audCommand = null;
				}
				return true;
			}
			catch(Exception ex)
			{
				sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})>.\n{1}')";
				sCommand = String.Format(sCommand, folder_rec_id, ex.Message.Replace("'", "''"));
				sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
				sqlCommand.ExecuteNonQuery();
				return false;
			}
		}

		/// <summary>
		/// Archives a whole folder tree inside one caller transaction, all files first and then the
		/// folders. The first file or folder that fails stops the walk and returns false, so the
		/// caller rolls back everything done for the tree. The nested call has already logged its
		/// own entry, and this method adds one for the root folder.
		/// </summary>
		private static bool ArchiveFolder(
			int Com_id_live, 
			int Com_id_archive, 
			string Com_db_archive, 
			int usr_id, 
			int folder_rec_id,
			SqlConnection sqlConnection,
			SqlTransaction sqlTransaction,
			SqlConnection sqlConnectionNoTrans)
		{
			SqlCommand sqlCommand = null;
			string sCommand = "";
			try
			{
				// Selects the files directly in the folder plus the files in every descendant
				// folder listed under it in oit_folder_matrix.
				sCommand = "select rec_id from oit_filelive where folder_rec_id = {0} " + 
					"union all select oit_filelive.rec_id from oit_filelive inner join oit_folder_matrix on oit_filelive.folder_rec_id = oit_folder_matrix.child_rec_id where oit_folder_matrix.parent_rec_id = {0}";
				sCommand = String.Format(sCommand, folder_rec_id);
				SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				SqlDataAdapter tempDa = new SqlDataAdapter(tempCmd);
				DataSet tempDs = new DataSet();
				tempDa.Fill(tempDs);
				int tdsIndex;
				bool retVal;
				for(tdsIndex = 0; tdsIndex < tempDs.Tables[0].Rows.Count; tdsIndex++)
				{
					retVal = ArchiveFile(
						Com_id_live, 
						Com_id_archive, 
						Com_db_archive, 
						usr_id, 
						false,
						Convert.ToInt32(tempDs.Tables[0].Rows[tdsIndex]["rec_id"]),
						sqlConnection,
						sqlTransaction,
						sqlConnectionNoTrans);
					if(retVal == false)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})> because atleast one of its files could not be archived.')";
						sCommand = String.Format(sCommand, folder_rec_id);
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return retVal;
					}
					// The 100 ms pause applies to each item. A tree with 50 files adds about 5
					// seconds while its transaction stays open.
					Thread.Sleep(100);
				}

				// The root has level 0 and each descendant carries its relative level. Sorting by
				// level_no descending therefore handles the deepest folders first and the root
				// last. Joining OIT_FolderLive limits the list to folders that are still live.
				sCommand = "select a.rec_id, a.folder_name, a.folder_parent, b. level_no FROM OIT_FolderLive a, " + 
					"( select rec_id rec_id, 0 level_no FROM oit_folder WHERE rec_id = {0} " + 
					"union all select child_rec_id rec_id, relative_level_no level_no FROM oit_folder_matrix WHERE parent_rec_id = {0} ) b " + 
					"where a.rec_id = b.rec_id order by b.level_no desc";
				sCommand = String.Format(sCommand, folder_rec_id);
				tempCmd = new SqlCommand(sCommand, sqlConnection, sqlTransaction);
				tempDa = new SqlDataAdapter(tempCmd);
				tempDs = new DataSet();
				tempDa.Fill(tempDs);
				for(tdsIndex = 0; tdsIndex < tempDs.Tables[0].Rows.Count; tdsIndex++)
				{
					retVal = ArchiveJustFolder(
						Com_id_live, 
						Com_id_archive, 
						Com_db_archive, 
						usr_id, 
						Convert.ToInt32(tempDs.Tables[0].Rows[tdsIndex]["rec_id"]),
						sqlConnection,
						sqlTransaction,
						sqlConnectionNoTrans);
					if(retVal == false)
					{
						sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})> because atleast one of its folders could not be archived.')";
						sCommand = String.Format(sCommand, folder_rec_id);
						sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
						sqlCommand.ExecuteNonQuery();
						return retVal;
					}
					Thread.Sleep(100);
				}
				return true;
			}
			catch(Exception ex)
			{
				sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})>.\n{1}')";
				sCommand = String.Format(sCommand, folder_rec_id, ex.Message.Replace("'", "''"));
				sqlCommand = new SqlCommand(sCommand, sqlConnectionNoTrans);
				sqlCommand.ExecuteNonQuery();
				return false;
			}
		}

		/// <summary>
		/// Aborts any worker already held in thread before starting a new one, so the static field
		/// tracks at most one worker. Event log failures are swallowed so that logging cannot stop
		/// the start.
		/// </summary>
		public static void StartArchiving()
		{
			try
			{
				if(thread != null)
				{
					thread.Abort();
					thread = null;
				}
			}
			catch(Exception ex)
			{
				thread = null;
				try
				{
					EventLog myLog = new EventLog("oitEventLog");
					myLog.Source = "oitEventLog";
					myLog.WriteEntry("Error while Aborting Archival:" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
					myLog = null;
				}
				catch
				{
				}
			}

			try
			{
				thread = new Thread(new ThreadStart(Work));
				thread.Start();
			}
			catch(Exception ex)
			{
				thread = null;
				try
				{
					EventLog myLog = new EventLog("oitEventLog");
					myLog.Source = "oitEventLog";
					myLog.WriteEntry("Error while Starting Archival:" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
					myLog = null;
				}
				catch
				{
				}
			}
		}

		public static void StopArchiving()
		{
			try
			{
				if(thread != null)
				{
					thread.Abort();
					thread = null;
				}
			}
			catch(Exception ex)
			{
				thread = null;
				try
				{
					EventLog myLog = new EventLog("oitEventLog");
					myLog.Source = "oitEventLog";
					myLog.WriteEntry("Error while Aborting Archival:" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
					myLog = null;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Each pass reads every company from the master database. For each online, active company
		/// of type "L" that has an archive company, it archives queued files, queued folders and
		/// rule-selected files, each in its own transaction.
		/// </summary>
		public static void Work()
		{
			SqlConnection masterSqlConnection = null;
			SqlTransaction masterSqlTransaction = null;
			SqlConnection sqlConnection = null;
			SqlTransaction sqlTransaction = null;
			SqlConnection sqlConnectionNoTrans = null;
			bool done = false;
            bool ret;
			
			try
			{
				EventLog myLog = new EventLog("oitEventLog");
				myLog.Source = "oitEventLog";
				myLog.WriteEntry("Archiving Thread Started.", EventLogEntryType.Information, 1, 1);
				myLog = null;
			}
			catch
			{
			}

			string continuousRun = "yes";
			// The loop repeats only while the registry value ConsiderStartTime is something other
			// than "yes", compared case-insensitively. A missing key, a missing value or a read
			// error sets "yes", so Work makes a single pass over the companies and returns. If an
			// exception escapes before the registry read, continuousRun keeps its previous value,
			// and on the first pass that value is "yes".
			do
			{
				try
				{
					masterSqlConnection = evvoDor.BLL.Msc.OITDatabase.GetMasterConnectionForWindows();
					masterSqlTransaction = null;
					nordetraMaster.Com_CompanyDataTable tabCompany = 
						evvoDor.BLL.Adm.TAdmCom.GetData(masterSqlConnection, masterSqlTransaction);
					for(int tabCompanyIndex = 0; tabCompanyIndex < tabCompany.Count; tabCompanyIndex++)
					{
						// done is reset for each company and set only when a queued file commits.
						// Folder and rule-based archiving never set it, so DBCC CLEANTABLE runs
						// only after at least one queued file was archived.
						done = false;
						try
						{
							if(tabCompany[tabCompanyIndex].IsOffLine == true) continue;
							if(tabCompany[tabCompanyIndex].Com_type != "L")
								continue;
							if(tabCompany[tabCompanyIndex].Com_isactive != true)
								continue;

							try
							{
								// Two connections to the company database are opened.
								// sqlConnection carries the per-item transactions.
								// sqlConnectionNoTrans writes error rows that must persist when
								// those transactions roll back.
								sqlConnection = 
									evvoDor.BLL.Msc.OITDatabase.GetComConnectionForWindows(
									masterSqlConnection, 
									masterSqlTransaction, 
									tabCompany[tabCompanyIndex].Com_id);
								sqlConnectionNoTrans =  
									evvoDor.BLL.Msc.OITDatabase.GetComConnectionForWindows(
									masterSqlConnection, 
									masterSqlTransaction, 
									tabCompany[tabCompanyIndex].Com_id);
							}
							catch(Exception ex)
							{
								try
								{
									EventLog myLog = new EventLog("oitEventLog");
									myLog.Source = "oitEventLog";
									myLog.WriteEntry("Error while Archiving Company (" + tabCompany[tabCompanyIndex].Com_nm + "):" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
									myLog = null;
								}
								catch
								{
								}
								// A continue inside the try still runs the finally below, which
								// closes whichever connection was opened.
								continue;
							}

							if(tabCompany[tabCompanyIndex].IsArchive_Com_IDNull())
							{
								try
								{
									string sCommand = "insert into oit_archiveerrorlog (Error_datetime, Error_description) values (GetDate(), 'Error archiving the company <{0}> because no archive database specified.')";
									sCommand = String.Format(sCommand, tabCompany[tabCompanyIndex].Com_nm.Replace("'", "''"));
									SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnectionNoTrans, null);
									tempCmd.ExecuteNonQuery();
								}
								catch(Exception ex)
								{
									EventLog myLog = new EventLog("oitEventLog");
									myLog.Source = "oitEventLog";
									myLog.WriteEntry("Error while Archiving the Company (" + tabCompany[tabCompanyIndex].Com_nm + "):" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
									myLog = null;
								}
								continue;
							}
							nordetraMaster.Com_CompanyDataTable tempTab = 
								evvoDor.BLL.Adm.TAdmCom.GetDataByPk(masterSqlConnection, masterSqlTransaction, tabCompany[tabCompanyIndex].Archive_Com_ID);
							// An Archive_Com_ID that points to no company row is skipped without a
							// log entry.
							if(tempTab.Count == 0)
								continue;

							string myToday = System.DateTime.Now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
							evvoDor.nordetraCompanyTableAdapters.oit_FileForArchiveTableAdapter myAdapter = 
								new evvoDor.nordetraCompanyTableAdapters.oit_FileForArchiveTableAdapter();
							myAdapter.Connection = sqlConnection;
							myAdapter.Transaction = sqlTransaction;
							nordetraCompany.oit_FileForArchiveDataTable tabFile = myAdapter.GetDataByArchiveDateTime();
							myAdapter.Dispose();
							for(int tabFileIndex = 0; tabFileIndex < tabFile.Count; tabFileIndex++)
							{
								try
								{
									// Each file gets its own transaction. Success commits that
									// file alone, and failure rolls it back before the loop moves
									// on.
									sqlTransaction = sqlConnection.BeginTransaction();
									ret = ArchiveFile(
										tabCompany[tabCompanyIndex].Com_id,
										tabCompany[tabCompanyIndex].Archive_Com_ID,
										tempTab[0].Com_db,
										tabFile[tabFileIndex].Usr_ID,
										false,
										tabFile[tabFileIndex].File_Rec_Id,
										sqlConnection,
										sqlTransaction,
										sqlConnectionNoTrans);
									if(ret == true)
									{
										done = true;
										sqlTransaction.Commit();
									}
									else
									{
										sqlTransaction.Rollback();
									}
								}
								catch(Exception ex)
								{
									// This path covers exceptions that escape ArchiveFile's own
									// handling, such as from BeginTransaction, Commit or
									// ArchiveFile's error logging. The error row is written before
									// the rollback.
									string sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <({0})>.\n{1}')";
									sCommand = String.Format(sCommand, tabFile[tabFileIndex].File_Rec_Id, ex.Message.Replace("'", "''"));
									SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnectionNoTrans);
									tempCmd.ExecuteNonQuery();
									sqlTransaction.Rollback();
								}
								Thread.Sleep(100);
							}

							evvoDor.nordetraCompanyTableAdapters.oit_FolderForArchiveTableAdapter folderForArchiveAdapter = 
								new evvoDor.nordetraCompanyTableAdapters.oit_FolderForArchiveTableAdapter();
							folderForArchiveAdapter.Connection = sqlConnection;
							folderForArchiveAdapter.Transaction = sqlTransaction;
							nordetraCompany.oit_FolderForArchiveDataTable tabFolder = folderForArchiveAdapter.GetDataByArchiveDateTime();
							folderForArchiveAdapter.Dispose();
							for(int folderIndex = 0; folderIndex < tabFolder.Count; folderIndex++)
							{
								try
								{
									// Each folder tree gets one transaction, so a partly archived
									// tree is never committed.
									sqlTransaction = sqlConnection.BeginTransaction();
									ret = ArchiveFolder(
										tabCompany[tabCompanyIndex].Com_id,
										tabCompany[tabCompanyIndex].Archive_Com_ID,
										tempTab[0].Com_db,
										tabFolder[folderIndex].Usr_ID,
										tabFolder[folderIndex].Folder_Rec_ID,
										sqlConnection,
										sqlTransaction,
										sqlConnectionNoTrans);
									if(ret == true)
									{
										sqlTransaction.Commit();
									}
									else
									{
										sqlTransaction.Rollback();
									}
								}
								catch(Exception ex)
								{
									string sCommand = "insert into oit_archiveerrorlog (Error_datetime, Folder_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the folder <({0})>.\n{1}')";
									sCommand = String.Format(sCommand, tabFolder[folderIndex].Folder_Rec_ID, ex.Message.Replace("'", "''"));
									SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnectionNoTrans);
									tempCmd.ExecuteNonQuery();
									sqlTransaction.Rollback();
								}
								Thread.Sleep(100);
							}

							evvoDor.nordetraCompanyTableAdapters.TDmsDoctypeArchTableAdapter doctypeArchAdapter = 
								new evvoDor.nordetraCompanyTableAdapters.TDmsDoctypeArchTableAdapter();
							doctypeArchAdapter.Connection = sqlConnection;
							doctypeArchAdapter.Transaction = sqlTransaction;
							nordetraCompany.TDmsDoctypeArchDataTable tabDoctypeArch = doctypeArchAdapter.GetData();
							for(int tabDoctypeArchIndex = 0; tabDoctypeArchIndex < tabDoctypeArch.Count; tabDoctypeArchIndex++)
							{
								if(tabDoctypeArch[tabDoctypeArchIndex].IsNull("SQLQuery") == false)
								{
									try
									{
										// SQLQuery is stored text and runs as-is against the
										// company database. Its result must have a Rec_Id column.
										// Each returned file is archived in its own transaction
										// under user 1 with rule-based audit wording. A rule made
										// on MineNor's screen is an expression instead (a function
										// call or a variable, e.g. AddDays($Due, 30)): its query
										// gives the class's live files, each archived once the
										// date the rule gives it has come.
										string sqlQuery = tabDoctypeArch[tabDoctypeArchIndex].SQLQuery;
										SqlCommand tempCmd = new SqlCommand(sqlQuery, sqlConnection, sqlTransaction);
										string ruleExpr = null;
										if (Regex.IsMatch(sqlQuery, @"^\s*([$#]|\w+\s*\()"))
										{
											ruleExpr = sqlQuery;
											tempCmd.CommandText = "select f.Rec_Id from oit_File as f inner join oit_FileLive as l on l.Rec_Id = f.Rec_Id where f.Doctype_id = @Doctype_id order by f.Rec_Id";
											tempCmd.Parameters.AddWithValue("@Doctype_id", tabDoctypeArch[tabDoctypeArchIndex].Doctype_id);
										}
										SqlDataAdapter tempDa = new SqlDataAdapter(tempCmd);
										DataSet tempDs = new DataSet();
										tempDa.Fill(tempDs);
										tempDa.Dispose();
										for(int tempDsIndex = 0; tempDsIndex < tempDs.Tables[0].Rows.Count; tempDsIndex++)
										{
											try
											{
												sqlTransaction = sqlConnection.BeginTransaction();
												ret = (ruleExpr == null || RuleDateHasCome(ruleExpr, tabDoctypeArch[tabDoctypeArchIndex].Doctype_id,
													Convert.ToInt32(tempDs.Tables[0].Rows[tempDsIndex]["Rec_Id"].ToString()), sqlConnection, sqlTransaction)) && ArchiveFile(
													tabCompany[tabCompanyIndex].Com_id,
													tabCompany[tabCompanyIndex].Archive_Com_ID,
													tempTab[0].Com_db,
													1,
													true,
													Convert.ToInt32(tempDs.Tables[0].Rows[tempDsIndex]["Rec_Id"].ToString()),
													sqlConnection,
													sqlTransaction,
													sqlConnectionNoTrans);
												if(ret == true)
												{
													sqlTransaction.Commit();
												}
												else
												{
													sqlTransaction.Rollback();
												}
											}
											catch(Exception ex)
											{
												string sCommand = "insert into oit_archiveerrorlog (Error_datetime, File_Rec_id, Error_description) values (GetDate(), {0}, 'Error archiving the file <({0})>.\n{1}')";
												sCommand = String.Format(sCommand, Convert.ToInt32(tempDs.Tables[0].Rows[tempDsIndex]["Rec_Id"].ToString()), ex.Message.Replace("'", "''"));
												SqlCommand tempCmd1 = new SqlCommand(sCommand, sqlConnectionNoTrans);
												tempCmd1.ExecuteNonQuery();
												sqlTransaction.Rollback();
											}
											Thread.Sleep(100);
										}
									}
									catch(Exception ex)
									{
										try
										{
											// Errors from this Rollback are ignored because the
											// transaction held here may already be committed or
											// rolled back. The rule's error is logged against
											// DoctypeArch_id, and the next rule still runs.
											if(sqlTransaction != null)
											{
												sqlTransaction.Rollback();
											}
										}
										catch
										{
										}
										string sCommand = "insert into oit_archiveerrorlog (Error_datetime, Error_description) values (GetDate(), 'Error archiving the files for SQLQuery specified against DoctypeArch_id <({0})>.\n{1}')";
										sCommand = String.Format(sCommand, tabDoctypeArch[tabDoctypeArchIndex].DoctypeArch_id, ex.Message.Replace("'", "''"));
										SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnectionNoTrans);
										tempCmd.ExecuteNonQuery();
									}
									Thread.Sleep(100);
								}
							}

							if(done)
							{
								try
								{
									// The third argument, 10, is the batch size, meaning the
									// number of rows DBCC CLEANTABLE handles per transaction. It
									// runs against the live company's database named by Com_db,
									// outside any transaction.
									string sqlQuery = "DBCC CLEANTABLE('" + tabCompany[tabCompanyIndex].Com_db.Replace("'", "''") + 
										"', \"oit_file\", 10)";
									SqlCommand tempCmd = new SqlCommand(sqlQuery, sqlConnectionNoTrans);
									tempCmd.ExecuteNonQuery();
								}
								catch(Exception ex)
								{
									string sCommand = "insert into oit_archiveerrorlog (Error_datetime, Error_description) values (GetDate(), 'Error occured while releasing database space for company <{0}>.\n{1}')";
									sCommand = String.Format(sCommand, tabCompany[tabCompanyIndex].Com_nm.Replace("'", "''"), ex.Message.Replace("'", "''"));
									SqlCommand tempCmd = new SqlCommand(sCommand, sqlConnectionNoTrans);
									tempCmd.ExecuteNonQuery();
								}
							}
						}
						finally                      
						{
							// Runs for every company, including after continue, so each company's
							// two connections are closed before the next company opens its own.
							if(sqlConnection != null)
							{
								sqlConnection.Close();
								sqlConnection.Dispose();
								sqlConnection = null;
							}
							if(sqlConnectionNoTrans != null)
							{
								sqlConnectionNoTrans.Close();
								sqlConnectionNoTrans.Dispose();
								sqlConnectionNoTrans = null;
							}
						}
					}

					RegistryKey hkcu = null;
					try
					{
						// On 64-bit Windows, a 32-bit process (IntPtr.Size 4) that reads
						// software\nordetra is redirected to the WOW6432Node view. The 64-bit
						// branch names WOW6432Node explicitly, so both builds read the same key.
						if(IntPtr.Size == 4)
						{
							hkcu = Registry.LocalMachine.OpenSubKey("software\\nordetra\\nordetra", false);
							if(hkcu == null)
							{
								continuousRun = "yes";
							}
							else
							{
								Object o = hkcu.GetValue("ConsiderStartTime");
								if(o == null)
								{
									continuousRun = "yes";
								}
								else
								{	
									continuousRun = o.ToString();
								}
								hkcu.Close();
							}
						}
						else
						{
							hkcu = Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\nordetra\\nordetra", false);
							if(hkcu == null)
							{
								continuousRun = "yes";
							}
							else
							{
								Object o = hkcu.GetValue("ConsiderStartTime");
								if(o == null)
								{
									continuousRun = "yes";
								}
								else
								{	
									continuousRun = o.ToString();
								}
								hkcu.Close();
							}
						}
					}
					catch
					{
						continuousRun = "yes";
					}
					// With repetition on, each pass ends with a 5000 ms pause before the company
					// list is read again.
					if(continuousRun.ToLower() != "yes".ToLower())
					{
						Thread.Sleep(5000);
					}
				}
				catch(Exception ex)
				{
					try
					{
						EventLog myLog = new EventLog("oitEventLog");
						myLog.Source = "oitEventLog";
						myLog.WriteEntry("Error while Archiving:" + System.Environment.NewLine + ex.Message, EventLogEntryType.Information, 1, 1);
						myLog = null;
					}
					catch
					{
					}
				}
				finally
				{
					if(masterSqlTransaction != null)
					{
						masterSqlTransaction.Dispose();
						masterSqlTransaction = null;
					}
					if(masterSqlConnection != null)
					{
						masterSqlConnection.Close();
						masterSqlConnection.Dispose();
						masterSqlConnection = null;
					}
				}
			}
			while(continuousRun.ToLower() != "yes".ToLower());
		}
	}
}
