// Hand-written members of the company DataSet rows: queries on related rows, the reference
// checks made before a change or a delete, and the export of a row to another company.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using evvoDor.BLL.Dms;
using evvoDor.BLL.Msc;

namespace evvoDor
{
    public partial class nordetraCompany
    {
        #region Helpers
        // A null connection makes the helper open its own company connection and close it again.
        internal static TTable FillByCommand<TTable>(TTable dataTable, int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string sqlString, params object[] nameValues) where TTable : DataTable
        {
            // The caller's connection is kept in sqlConnectionDef so the finally block can tell
            // whether this call opened the connection, and so whether it must close it.
            SqlConnection sqlConnection = sqlConnectionDef;
            try
            {
                // Without a caller's connection, the query runs on a company connection for Com_id
                // that lives only for this call.
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                // The caller's transaction is used only with the caller's connection; a connection
                // opened here runs the command with no transaction.
                SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConnection, (sqlConnectionDef == null) ? null : sqlTransactionDef);
                // nameValues holds name/value pairs: even positions are parameter names, odd
                // positions their values. For example, "@Rec_ID", 5 adds one parameter. A null
                // value becomes DBNull.Value so the parameter goes to SQL as NULL rather than
                // being left out.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                }
                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
                // Fill adds the result rows to the table passed in, which is then returned.
                // Callers pass a fresh typed table, so the result holds only this query's rows.
                dataAdapter.Fill(dataTable);
                return dataTable;
            }
            finally
            {
                // The connection is closed only when this call opened it; a caller's connection
                // stays open for the caller's further work.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row as an int. It is used with queries that always
        /// return one row with a value: COUNT(*) and ISNULL(MAX(...), 0).
        /// </summary>
        internal static int ExecuteCount(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string sqlString, params object[] nameValues)
        {
            DataTable dataTable = FillByCommand(new DataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, sqlString, nameValues);
            // A result with no rows would throw here, and so would a NULL in the first cell; the
            // queries passed in are written so that neither happens.
            return Convert.ToInt32(dataTable.Rows[0][0]);
        }

        /// <summary>
        /// Runs one statement and returns the number of affected rows. With a caller's connection,
        /// the statement joins the caller's transaction and the caller commits or rolls back. With
        /// no connection, the statement runs in its own connection and transaction, committed here.
        /// </summary>
        internal static int ExecuteNonQuery(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string sqlString, params object[] nameValues)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    // The own transaction makes the statement commit or roll back as a unit within
                    // this call.
                    sqlTransaction = sqlConnection.BeginTransaction();
                }
                SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConnection, sqlTransaction);
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                }
                int num = sqlCommand.ExecuteNonQuery();
                // The commit happens only for the transaction started here; a caller's transaction
                // is left open.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
                return num;
            }
            catch
            {
                // The null check covers a failure that happens before BeginTransaction could run.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                // A bare throw passes the original exception on, with its stack trace, after the
                // rollback.
                throw;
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

        // A where-condition as the clients write it ("(isActive = 1)and(Atr_name like 'In%')": columns of
        // dataTable compared with =, <>, <, >, <=, >= or like to numbers or quoted strings, joined by and/or,
        // in parentheses) with its values as parameters; nameValues gets their name/value pairs.
        internal static string WhereWithParameters(string whereCondition, DataTable dataTable, out object[] nameValues)
        {
            // values collects the name/value pairs in order, so the name of the n-th literal is
            // "@where" + n.
            List<object> values = new List<object>();
            string where = "";
            int position = 0;
            // Each match is one token with its surrounding whitespace: a quoted string ('' inside
            // stands for one quote), an integer, a word, or a comparison sign or parenthesis. For
            // example, "(isActive = 1)and(Atr_name like 'In%')" becomes " ( isActive = @where0 )
            // and ( Atr_name like @where1 )". nameValues then holds "@where0", 1, "@where1",
            // "In%".
            foreach (System.Text.RegularExpressions.Match token in System.Text.RegularExpressions.Regex.Matches(whereCondition,
                @"\s*(?:'(?<text>(?:[^']|'')*)'|(?<number>-?\d+)\b|(?<word>[A-Za-z_]\w*)|(?<sign><>|<=|>=|[()=<>]))\s*"))
            {
                // A match that does not start where the previous one ended means characters in
                // between fit no token, so parsing stops. The check at the end then throws.
                if (token.Index != position)
                {
                    break;
                }
                string word = token.Groups["word"].Value;
                if (token.Groups["text"].Success || token.Groups["number"].Success)
                {
                    // values.Count / 2 is the number of literals already seen. The first literal
                    // gets @where0 and the second @where1, because each adds two entries.
                    values.Add("@where" + values.Count / 2);
                    // A string's doubled quotes are turned back into single quotes. A number is
                    // parsed as an int, so a number outside the int range makes int.Parse throw.
                    values.Add(token.Groups["text"].Success ? (object)token.Groups["text"].Value.Replace("''", "'") : int.Parse(token.Groups["number"].Value));
                    where += " " + values[values.Count - 2];
                }
                else if (token.Groups["sign"].Success || Array.IndexOf(new string[] { "and", "or", "like" }, word.ToLower()) >= 0 || dataTable.Columns.Contains(word))
                {
                    where += " " + token.Value.Trim();
                }
                else
                {
                    // A word that is not and, or, like or a column of dataTable ends parsing,
                    // which leads to the exception below.
                    break;
                }
                // position counts the characters consumed, whitespace included. It must reach the
                // end of the condition for the condition to be accepted.
                position += token.Length;
            }
            // An empty condition yields no tokens, so position 0 equals the length 0. An empty
            // where and an empty nameValues are returned.
            if (position != whereCondition.Length)
            {
                throw new ArgumentException("The condition is not one of columns compared with values: " + whereCondition);
            }
            nameValues = values.ToArray();
            return where;
        }

        /// <summary>
        /// The inner join with OIT_FolderLive limits every folder query to folders that have a row
        /// there. The trailing space lets a WHERE clause be appended directly. Conditions refer to
        /// the folder as mt.
        /// </summary>
        internal const string FolderSelect = "SELECT mt.Rec_ID, mt.Folder_Name, mt.Folder_Parent, mt.Folder_Type, mt.Icon_Rec_id, mt.Folder_CreationDate, mt.IsFolderName_Keyword, mt.Old_Parent_Folder, mt.Psh_id, mt.Atr_id, mt.TimeStamp "
                                            + "FROM OIT_Folder AS mt INNER JOIN OIT_FolderLive AS FolderLive ON FolderLive.Rec_ID = mt.Rec_ID ";
        /// <summary>
        /// Like AtrSelect below, it ends with a space and aliases the table as mt, so callers can
        /// append a join or WHERE text.
        /// </summary>
        internal const string DoctypeSelect = "SELECT mt.Doctype_id, mt.Doctype_name, mt.namingExpr, mt.exprAttachType, mt.isNameModifiable, mt.isActive, mt.ts FROM TDmsDoctype AS mt ";
        internal const string AtrSelect = "SELECT mt.Atr_id, mt.Atr_name, mt.Dmn_id, mt.Datatype_id, mt.regExpr, mt.Atr_hint, mt.isActive, mt.ts FROM TDmsAtr AS mt ";
        // A user sees a folder when an active grant exists on it or on one of its ancestors.
        internal const string FolderForUsrCondition = "AND EXISTS (SELECT a.opr_id FROM oit_master..usrfldopr_userfolderoperations AS a WHERE (a.com_id = @Com_id) AND (a.usr_id = @Usr_id) AND (a.usrfldopr_isactive = 1) "
                                            + "AND ((a.rec_id = mt.Rec_ID) OR a.rec_id IN (SELECT b.parent_rec_id FROM oit_folder_matrix AS b WHERE b.child_rec_id = mt.Rec_ID))) ";
        #endregion

        public partial class OIT_FolderRow
        {
            /// <summary>
            /// Only children of this folder whose name is exactly Folder_Name, and which appear in
            /// OIT_FolderLive. The result is empty when there are none.
            /// </summary>
            public OIT_FolderDataTable GetChildFoldersByName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Folder_Name)
            {
                return FillByCommand(new OIT_FolderDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    FolderSelect + "WHERE (mt.Folder_Parent = @Rec_ID) AND (mt.Folder_Name = @Folder_Name)", "@Rec_ID", this.Rec_ID, "@Folder_Name", Folder_Name);
            }

            /// <summary>
            /// Looks the parent folder up by this row's Folder_Parent.
            /// </summary>
            public OIT_FolderDataTable GetParent(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return BLL.Dms.TDmsFldr.GetDataByPk(Com_id, sqlConnectionDef, sqlTransactionDef, this.Folder_Parent);
            }

            public OIT_FolderDataTable GetActiveChildrenByParentForUsr(int Com_id, int Usr_id, string columnNameForSorting, char orderForSorting, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // The sort column can only be one of the table's columns; anything else sorts by name.
                string orderBy = this.tableOIT_Folder.Columns.Contains(columnNameForSorting) ? this.tableOIT_Folder.Columns[columnNameForSorting].ColumnName : "Folder_Name";
                // Only 'd' or 'D' sorts descending; any other character sorts ascending.
                orderBy += (Char.ToUpper(orderForSorting) == 'D') ? " DESC" : " ASC";
                // The ORDER BY text is appended to the SQL rather than passed as a parameter. It
                // holds only a column name taken from the table's own column collection plus a
                // fixed direction. FolderForUsrCondition needs the @Com_id and @Usr_id parameters
                // passed here.
                return FillByCommand(new OIT_FolderDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    FolderSelect + "WHERE (mt.Folder_Parent = @Rec_ID) " + FolderForUsrCondition + "ORDER BY mt." + orderBy, "@Rec_ID", this.Rec_ID, "@Com_id", Com_id, "@Usr_id", Usr_id);
            }

            /// <summary>
            /// Like GetActiveChildrenByParentForUsr, but only children of type site, cabinet or
            /// folder, always sorted by name.
            /// </summary>
            public OIT_FolderDataTable GetActiveSiteCabFldrByParentForUsr(int Com_id, int Usr_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new OIT_FolderDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    FolderSelect + "WHERE (mt.Folder_Parent = @Rec_ID) AND (mt.Folder_Type IN ('site', 'cabinet', 'folder')) " + FolderForUsrCondition + "ORDER BY mt.Folder_Name",
                    "@Rec_ID", this.Rec_ID, "@Com_id", Com_id, "@Usr_id", Usr_id);
            }

            /// <summary>
            /// All document types linked to this folder through TDmsFldrDoctype, inactive ones
            /// included, sorted by name.
            /// </summary>
            public TDmsDoctypeDataTable GetAssociatedDoctypes(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new TDmsDoctypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    DoctypeSelect + "INNER JOIN TDmsFldrDoctype AS fd ON fd.Doctype_id = mt.Doctype_id WHERE (fd.Rec_id = @Rec_ID) ORDER BY mt.Doctype_name", "@Rec_ID", this.Rec_ID);
            }

            // The document types not yet associated with this folder.
            public TDmsDoctypeDataTable GetFldrProspect(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // Only active document types are offered, sorted by name.
                return FillByCommand(new TDmsDoctypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    DoctypeSelect + "WHERE (mt.isActive = 1) AND mt.Doctype_id NOT IN (SELECT fd.Doctype_id FROM TDmsFldrDoctype AS fd WHERE fd.Rec_id = @Rec_ID) ORDER BY mt.Doctype_name", "@Rec_ID", this.Rec_ID);
            }

            public void AssociateDoctypes(int Com_id, List<int> listDoctype_id)
            {
                // This method always opens its own connection. All inserts share one transaction,
                // so either every association is added or none is.
                SqlConnection sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                // The transaction starts as null so the catch block rolls back only one that was
                // actually begun.
                SqlTransaction sqlTransaction = null;
                try
                {
                    sqlTransaction = sqlConnection.BeginTransaction();
                    // Each insert goes through ExecuteNonQuery with this connection and
                    // transaction, so none commits on its own.
                    for (int i = 0; i < listDoctype_id.Count; i++)
                    {
                        // The SELECT from TDmsDoctype inserts nothing for an id that has no
                        // document type. NOT EXISTS skips a pair that is already linked. A
                        // duplicate id in the list is skipped too, since the first insert is
                        // visible inside the same transaction. An empty list commits an empty
                        // transaction.
                        ExecuteNonQuery(Com_id, sqlConnection, sqlTransaction,
                            "INSERT INTO TDmsFldrDoctype (Rec_id, Doctype_id) SELECT @Rec_ID, @Doctype_id FROM TDmsDoctype WHERE (Doctype_id = @Doctype_id) "
                            + "AND NOT EXISTS (SELECT fd.Doctype_id FROM TDmsFldrDoctype AS fd WHERE (fd.Rec_id = @Rec_ID) AND (fd.Doctype_id = @Doctype_id))",
                            "@Rec_ID", this.Rec_ID, "@Doctype_id", listDoctype_id[i]);
                    }
                    sqlTransaction.Commit();
                }
                catch
                {
                    if (sqlTransaction != null)
                    {
                        sqlTransaction.Rollback();
                    }
                    throw;
                }
                finally
                {
                    // Closing happens whether the commit succeeded or not.
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }

            /// <summary>
            /// An id that is not linked to this folder deletes nothing. With a null connection,
            /// each delete commits on its own connection, so a failure partway leaves the earlier
            /// deletes in place. With a caller's connection and transaction, all deletes stay in
            /// the caller's transaction.
            /// </summary>
            public void DisassociateDoctypes(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, List<int> listDoctype_id)
            {
                for (int i = 0; i < listDoctype_id.Count; i++)
                {
                    ExecuteNonQuery(Com_id, sqlConnectionDef, sqlTransactionDef, "DELETE FROM TDmsFldrDoctype WHERE (Rec_id = @Rec_ID) AND (Doctype_id = @Doctype_id)",
                        "@Rec_ID", this.Rec_ID, "@Doctype_id", listDoctype_id[i]);
                }
            }
        }

        public partial class OIT_FileRow
        {
            /// <summary>
            /// The attribute values of this file, looked up by its Rec_Id.
            /// </summary>
            public TDmsDocAtrDataTable GetAtrs(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return BLL.Dms.TDmsDocAtr.GetDataByDoc(Com_id, sqlConnectionDef, sqlTransactionDef, this.Rec_Id);
            }
        }

        public partial class OIT_KeywordCategoryRow
        {
            /// <summary>
            /// The keywords of this category whose text equals Keyword. The result is empty when
            /// there is none.
            /// </summary>
            public OIT_KeywordDataTable GetKeyByKeyVal(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Keyword)
            {
                return FillByCommand(new OIT_KeywordDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT mt.Rec_ID, mt.Keyword, mt.Keyword_Category_Rec_Id FROM OIT_Keyword AS mt WHERE (mt.Keyword_Category_Rec_Id = @Rec_Id) AND (mt.Keyword = @Keyword)",
                    "@Rec_Id", this.Rec_Id, "@Keyword", Keyword);
            }
        }

        public partial class TDmsAtrRow
        {
            /// <summary>
            /// The datatype whose id this attribute holds. The table is empty when there is no such
            /// row.
            /// </summary>
            public TCmnDatatypeDataTable GetDatatype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new TCmnDatatypeDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT Datatype_id, Datatype_name FROM TCmnDatatype WHERE (Datatype_id = @Datatype_id)", "@Datatype_id", this.Datatype_id);
            }

            /// <summary>
            /// The domain whose id this attribute holds. The table is empty when no domain row
            /// matches, which Export below relies on.
            /// </summary>
            public TCmnDmnDataTable GetDomain(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new TCmnDmnDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT Dmn_id, Dmn_name, Datatype_id, ts FROM TCmnDmn WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", this.Dmn_id);
            }

            /// <summary>
            /// True when any document stores a value for this attribute.
            /// </summary>
            public bool IsReferredByAnyDoc(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDocAtr WHERE (Atr_id = @Atr_id)", "@Atr_id", this.Atr_id) > 0;
            }

            /// <summary>
            /// True when any document type includes this attribute.
            /// </summary>
            public bool IsReferredByAnyDoctype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDoctypeAtr WHERE (Atr_id = @Atr_id)", "@Atr_id", this.Atr_id) > 0;
            }

            // Archiving rules name the attribute in their SQL text.
            public bool IsReferredByAnyArchExpr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // The test is a substring match. For example, an attribute named Date also counts
                // as referred by an SQLQuery that only mentions DueDate.
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDoctypeArch WHERE (SQLQuery LIKE @Atr_name)", "@Atr_name", "%" + this.Atr_name + "%") > 0;
            }

            /// <summary>
            /// Removes this attribute from every document type at once, not just one.
            /// </summary>
            public void UnMapWithAllExistingDoctypes(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                ExecuteNonQuery(Com_id, sqlConnectionDef, sqlTransactionDef, "DELETE FROM TDmsDoctypeAtr WHERE (Atr_id = @Atr_id)", "@Atr_id", this.Atr_id);
            }

            /// <summary>
            /// Copies this attribute of company Com_id_from into company Com_id: an attribute of
            /// the same name there is updated, else one is added. The domain is matched by name (copied first where Com_id lacks it).
            /// Returns the attribute's id in Com_id.
            /// </summary>
            public int Export(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int Com_id_from, SqlConnection sqlConnectionFrom)
            {
                // The source row's domain is read over the source connection without a
                // transaction.
                TCmnDmnDataTable dmnFrom = this.GetDomain(Com_id_from, sqlConnectionFrom, null);
                TCmnDmnDataTable dmnTo = new TCmnDmnDataTable();
                // A source attribute whose domain row is missing leaves dmnTo empty, and Dmn_id
                // falls back to the source id below.
                if (dmnFrom.Count != 0)
                {
                    // Domains are matched across companies by name, since ids differ between
                    // company databases.
                    dmnTo = BLL.Cmn.TCmnDmn.GetDataByName(Com_id, sqlConnection, sqlTransaction, dmnFrom[0].Dmn_name);
                    if (dmnTo.Count == 0)
                    {
                        // A domain the other company lacks goes with the attribute.
                        BLL.Cmn.TCmnDmn.Export(Com_id, sqlConnection, sqlTransaction, Com_id_from, new List<int> { dmnFrom[0].Dmn_id });
                        // The read is repeated after the export to get the id the domain received
                        // in Com_id.
                        dmnTo = BLL.Cmn.TCmnDmn.GetDataByName(Com_id, sqlConnection, sqlTransaction, dmnFrom[0].Dmn_name);
                    }
                }
                // A matching name makes the existing attribute in Com_id be overwritten. Otherwise
                // a new empty row is added and then filled.
                TDmsAtrDataTable dataTableAtr = BLL.Dms.TDmsAtr.GetDataByName(Com_id, sqlConnection, sqlTransaction, this.Atr_name);
                if (dataTableAtr.Count == 0)
                {
                    dataTableAtr.AddTDmsAtrRow(dataTableAtr.NewTDmsAtrRow());
                }
                TDmsAtrRow rowAtr = dataTableAtr[0];
                rowAtr.Atr_name = this.Atr_name;
                // The target domain's id is used when one was found; otherwise the source's Dmn_id
                // is kept as it is.
                rowAtr.Dmn_id = (dmnTo.Count != 0) ? dmnTo[0].Dmn_id : this.Dmn_id;
                rowAtr.Datatype_id = this.Datatype_id;
                // These columns are copied through the indexer, so DBNull values carry over as
                // they are. The target row is indexed by column name because it belongs to a
                // different table instance than this row's column objects.
                rowAtr[this.tableTDmsAtr.regExprColumn.ColumnName] = this[this.tableTDmsAtr.regExprColumn];
                rowAtr[this.tableTDmsAtr.Atr_hintColumn.ColumnName] = this[this.tableTDmsAtr.Atr_hintColumn];
                rowAtr[this.tableTDmsAtr.isActiveColumn.ColumnName] = this[this.tableTDmsAtr.isActiveColumn];
                BLL.Dms.TDmsAtr.InsertUpdateRecord(Com_id, sqlConnection, sqlTransaction, dataTableAtr, false);
                // The id returned is the one in the row after the save in Com_id, not this row's
                // id from Com_id_from.
                return dataTableAtr[0].Atr_id;
            }
        }

        public partial class TDmsDoctypeRow
        {
            public TDmsDoctypeAtrDataTable GetDoctypeAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new TDmsDoctypeAtrDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT mt.DoctypeAtr_id, mt.Doctype_id, mt.Atr_id, atr.Atr_name, atr.Datatype_id, mt.orderNumber, mt.valExpr, mt.valGeneric, mt.valInputType, mt.DoctypeAtr_hint, mt.ts "
                    + "FROM TDmsDoctypeAtr AS mt INNER JOIN TDmsAtr AS atr ON atr.Atr_id = mt.Atr_id WHERE (mt.Doctype_id = @Doctype_id) ORDER BY mt.orderNumber", "@Doctype_id", this.Doctype_id);
            }

            public TDmsDoctypeArchDataTable GetDoctypeArch(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return BLL.Dms.TDmsDoctypeArch.GetDataByDoctype(Com_id, sqlConnectionDef, sqlTransactionDef, this.Doctype_id);
            }

            // The active attributes not yet part of this document type.
            public TDmsAtrDataTable GetDoctypeProspect(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return FillByCommand(new TDmsAtrDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    AtrSelect + "WHERE (mt.isActive = 1) AND mt.Atr_id NOT IN (SELECT da.Atr_id FROM TDmsDoctypeAtr AS da WHERE da.Doctype_id = @Doctype_id) ORDER BY mt.Atr_name", "@Doctype_id", this.Doctype_id);
            }

            public int GetLastOrderNumber(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT ISNULL(MAX(orderNumber), 0) FROM TDmsDoctypeAtr WHERE (Doctype_id = @Doctype_id)", "@Doctype_id", this.Doctype_id);
            }

            public bool IsReferredByAnyDoc(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM OIT_File WHERE (Doctype_id = @Doctype_id)", "@Doctype_id", this.Doctype_id) > 0;
            }

            public bool IsReferredByAnyFldr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsFldrDoctype WHERE (Doctype_id = @Doctype_id)", "@Doctype_id", this.Doctype_id) > 0;
            }

            /// <summary>
            /// Copies this document type of company Com_id_from, with its attributes, into company
            /// Com_id. Document types and attributes are matched by name; matches are updated.
            /// </summary>
            public void Export(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int Com_id_from, SqlConnection sqlConnectionFrom)
            {
                // Document types are matched across companies by name; with no match, a new row is
                // added and filled.
                TDmsDoctypeDataTable dataTableDoctype = BLL.Dms.TDmsDoctype.GetDataByName(Com_id, sqlConnection, sqlTransaction, this.Doctype_name);
                if (dataTableDoctype.Count == 0)
                {
                    dataTableDoctype.AddTDmsDoctypeRow(dataTableDoctype.NewTDmsDoctypeRow());
                }
                // Every column present in both tables is copied, except the key Doctype_id and ts.
                // The target keeps its own id and timestamp this way.
                for (int i = 0; i < this.Table.Columns.Count; i++)
                {
                    string columnName = this.Table.Columns[i].ColumnName;
                    if (columnName != "Doctype_id" && columnName != "ts" && dataTableDoctype.Columns.Contains(columnName))
                    {
                        dataTableDoctype[0][columnName] = this[i];
                    }
                }
                BLL.Dms.TDmsDoctype.InsertUpdateRecord(Com_id, sqlConnection, sqlTransaction, dataTableDoctype);
                // The id is read back by name, so it is correct both for a newly inserted document
                // type and for an updated one.
                int Doctype_id = BLL.Dms.TDmsDoctype.GetDataByName(Com_id, sqlConnection, sqlTransaction, this.Doctype_name)[0].Doctype_id;

                // The attribute links are read from the source company over its own connection,
                // without a transaction.
                TDmsDoctypeAtrDataTable doctypeAtrFrom = this.GetDoctypeAtr(Com_id_from, sqlConnectionFrom, null);
                for (int i = 0; i < doctypeAtrFrom.Count; i++)
                {
                    // Each linked attribute is exported first, which may export its domain too.
                    // The call gives the attribute's id in Com_id, which the link must use.
                    int Atr_id = BLL.Dms.TDmsAtr.GetDataByPk(Com_id_from, sqlConnectionFrom, null, doctypeAtrFrom[i].Atr_id)[0].Export(Com_id, sqlConnection, sqlTransaction, Com_id_from, sqlConnectionFrom);
                    // An existing link for the same document type and attribute in Com_id is
                    // updated; otherwise a new one is added. Links that exist only in Com_id are
                    // left as they are.
                    TDmsDoctypeAtrDataTable dataTableDoctypeAtr = BLL.Dms.TDmsDoctypeAtr.GetDataByDoctypeAtr(Com_id, sqlConnection, sqlTransaction, Doctype_id, Atr_id);
                    if (dataTableDoctypeAtr.Count == 0)
                    {
                        dataTableDoctypeAtr.AddTDmsDoctypeAtrRow(dataTableDoctypeAtr.NewTDmsDoctypeAtrRow());
                    }
                    foreach (string columnName in new string[] { "orderNumber", "valExpr", "valGeneric", "valInputType", "DoctypeAtr_hint" })
                    {
                        // Only these five settings are copied. The key and ts of an existing
                        // target link stay unchanged.
                        dataTableDoctypeAtr[0][columnName] = doctypeAtrFrom[i][columnName];
                    }
                    // The ids are set to the target company's ids, since the source ids don't
                    // apply there.
                    dataTableDoctypeAtr[0].Doctype_id = Doctype_id;
                    dataTableDoctypeAtr[0].Atr_id = Atr_id;
                    BLL.Dms.TDmsDoctypeAtr.InsertUpdateRecord(Com_id, sqlConnection, sqlTransaction, dataTableDoctypeAtr);
                }
            }
        }

        public partial class TDmsDoctypeAtrRow
        {
            public TDmsDoctypeDataTable GetDoctype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return BLL.Dms.TDmsDoctype.GetDataByPk(Com_id, sqlConnectionDef, sqlTransactionDef, this.Doctype_id);
            }

            public TDmsAtrDataTable GetAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return BLL.Dms.TDmsAtr.GetDataByPk(Com_id, sqlConnectionDef, sqlTransactionDef, this.Atr_id);
            }

            /// <summary>
            /// Counts attribute values only on files of this link's document type, not on files of
            /// other types.
            /// </summary>
            public bool IsReferredByAnyDoc(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT COUNT(*) FROM TDmsDocAtr AS da INNER JOIN OIT_File AS f ON f.Rec_Id = da.Rec_id WHERE (da.Atr_id = @Atr_id) AND (f.Doctype_id = @Doctype_id)",
                    "@Atr_id", this.Atr_id, "@Doctype_id", this.Doctype_id) > 0;
            }

            // Expressions name an attribute as $name.
            public bool IsReferredByNamingExpr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // Naming expressions write attributes as $name. For example, Atr_name "Date" gives
                // the pattern "%$Date%", which also matches $DateSent.
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDoctype WHERE (Doctype_id = @Doctype_id) AND (namingExpr LIKE @Atr_name)",
                    "@Doctype_id", this.Doctype_id, "@Atr_name", "%$" + this.Atr_name + "%") > 0;
            }

            /// <summary>
            /// Only the other attributes of the same document type are checked; this link's own
            /// valExpr is excluded by DoctypeAtr_id.
            /// </summary>
            public bool IsReferredByValExpr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDoctypeAtr WHERE (Doctype_id = @Doctype_id) AND (DoctypeAtr_id <> @DoctypeAtr_id) AND (valExpr LIKE @Atr_name)",
                    "@Doctype_id", this.Doctype_id, "@DoctypeAtr_id", this.DoctypeAtr_id, "@Atr_name", "%$" + this.Atr_name + "%") > 0;
            }

            /// <summary>
            /// The name is searched without the $ prefix, and only in this document type's
            /// archiving rules.
            /// </summary>
            public bool IsReferredByArchExpr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsDoctypeArch WHERE (Doctype_id = @Doctype_id) AND (SQLQuery LIKE @Atr_name)",
                    "@Doctype_id", this.Doctype_id, "@Atr_name", "%" + this.Atr_name + "%") > 0;
            }
        }

        public partial class TDmsDoctypeArchRow
        {
            public TDmsDoctypeAtrDataTable GetDoctypeAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // This needs the document type to exist; indexing [0] throws when GetDataByPk
                // returns no row.
                return BLL.Dms.TDmsDoctype.GetDataByPk(Com_id, sqlConnectionDef, sqlTransactionDef, this.Doctype_id)[0].GetDoctypeAtr(Com_id, sqlConnectionDef, sqlTransactionDef);
            }
        }

        public partial class TCmnDmnRow
        {
            public TCmnDmnvalDataTable GetDmnval(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // The values are returned in id order.
                return FillByCommand(new TCmnDmnvalDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT Dmnval_id, Dmn_id, Datatype_id, valGeneric, ts FROM TCmnDmnval WHERE (Dmn_id = @Dmn_id) ORDER BY Dmnval_id", "@Dmn_id", this.Dmn_id);
            }

            /// <summary>
            /// True when the domain has any value, so a domain with values counts as referred.
            /// </summary>
            public bool IsReferredByAnyDmnval(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TCmnDmnval WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", this.Dmn_id) > 0;
            }

            /// <summary>
            /// True when any attribute uses this domain, whether or not a document type includes
            /// it.
            /// </summary>
            public bool IsReferredByAnyAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TDmsAtr WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", this.Dmn_id) > 0;
            }

            // Mandatory attributes: the domain's attributes that a document type uses.
            public bool IsReferredByAnyMandAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
            {
                // The join keeps only attributes of this domain that appear in TDmsDoctypeAtr.
                return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef,
                    "SELECT COUNT(*) FROM TDmsDoctypeAtr AS da INNER JOIN TDmsAtr AS atr ON atr.Atr_id = da.Atr_id WHERE (atr.Dmn_id = @Dmn_id)", "@Dmn_id", this.Dmn_id) > 0;
            }
        }
    }
}
