using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Xml;
using System.Globalization;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Dms;
using static evvoDor.nordetraCompany;
using static evvoDor.nordetraMaster;
using OIT_FolderDataTable = evvoDor.nordetraCompany.OIT_FolderDataTable;
using telteRo;

namespace evvoDor.BLL.Old
{
    #region ServiceClass
    /// <summary>
    /// Holds only static methods and no fields, so no state is shared between calls; the two public
    /// entry points are OITProcessXml and OITProcessNativeXml, and every other method is reached
    /// through them.
    /// </summary>
    public class DraraRa
    {
        /// <summary>
        /// Has nothing to set up, since the class keeps no instance state and all of its work is
        /// done by static methods.
        /// </summary>
        public DraraRa()
        {
        }
        /// <summary>
        /// Creates or updates one attribute of push Psh_id in infAtrMap_AttributeMap and keeps
        /// infAtr_Attribute and the attribute matrix in step. A null Atr_id_old means a plain value
        /// update; a non-null one renames the attribute from Atr_id_old to Atr_id and carries its
        /// linked folder along. When the update matches no row, a map row, an attribute row if none
        /// exists yet and an 'I' matrix call are added for Atr_id. All statements share one
        /// transaction; on success it returns "true", on failure it rolls back and throws an
        /// exception naming this method.
        /// </summary>
        private static string InfImportAttribute(int Psh_id, int Com_id, string AtrType_name, string Atr_purpose, string Atr_value, string Atr_id, string Atr_id_p, string AtrType_name_p, string Atr_id_old)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            string strSql = null;
            string strRet = "true";
            SqlDataReader drdrPoiter = null;
            int intFolderRecId, intRecordsAffectedTemp;

            try
            {
                #region Get Company Connection
                // Both arguments are still null here; the returned connection has to be open,
                // because BeginTransaction on the next step throws on a closed connection.
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion


                #region Start Transaction

                // Every command below is created with this transaction, which SqlClient requires
                // on a connection that has a pending local transaction; committing at the end
                // makes the map, folder and attribute changes take effect together.
                trnComUpdate = cnCom.BeginTransaction();

                #endregion

                #region Process Attribute

                // Plain update: only Atr_value changes, and the row is matched by push, type,
                // purpose and the current Atr_id. If no row matches, the affected count of 0 sends
                // control to the insert path below.
                if (Atr_id_old == null)
                {
                    strSql = "update infAtrMap_AttributeMap set Atr_value = '" + Atr_value.Replace("'", "''") + "'" +
                    " where ((Psh_id = " + Psh_id + ")" +
                    "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                    "and(Atr_purpose = '" + Atr_purpose.Replace("'", "''") + "')" +
                    "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";
                }
                else
                {
                    // Rename path: the linked folder is found and relinked first, then the map row
                    // is updated from the old id to the new one.
                    if (Atr_id_old != null)
                    {
                        // Looks up the folder linked to the old id; the purpose is fixed to Folder
                        // here, whatever Atr_purpose was passed, so a rename always carries the
                        // folder link of the attribute's Folder-purpose row.
                        strSql = "select folder_rec_id, atr_value from infAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                     "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                    "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                     "and(Atr_id = '" + Atr_id_old.Replace("'", "''") + "'))";

                        SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                        drdrPoiter = SqlComm.ExecuteReader();
                        // -1 marks that no linked folder was found, either because no row matched
                        // or because its folder_rec_id is null.
                        intFolderRecId = -1;

                        // Ordinal 0 is folder_rec_id in the select above, so a row whose folder
                        // link is null leaves intFolderRecId at -1.
                        if ((drdrPoiter.Read()) && (!drdrPoiter.IsDBNull(0)))
                            intFolderRecId = System.Convert.ToInt32(drdrPoiter["folder_rec_id"].ToString());
                        // The reader is closed before the next command runs, because a connection
                        // without multiple active result sets allows only one open reader at a
                        // time.
                        drdrPoiter.Close();
                        drdrPoiter = null;

                        if (intFolderRecId != -1)
                        {
                            // Points the folder record at the new Atr_id so that later lookups by
                            // push and attribute id still find it after the rename.
                            strSql = "update oit_folder set Psh_id = " + Psh_id + ", Atr_id = '" + Atr_id.Replace("'", "''") + "' where (Rec_id = " + intFolderRecId + ")";
                            SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                            SqlComm.ExecuteNonQuery();
                        }

                        // Renames the map row for the given purpose and sets its value in one
                        // statement; it matches on Atr_id_old, so with an unknown old id no row
                        // changes and the insert path below runs with the new id.
                        strSql = "update infAtrMap_AttributeMap set Atr_value = '" + Atr_value.Replace("'", "''") + "', Atr_id = '" + Atr_id.Replace("'", "''") + "'" +
                        " where ((Psh_id = " + Psh_id + ")" +
                        "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                        "and(Atr_purpose = '" + Atr_purpose.Replace("'", "''") + "')" +
                        "and(Atr_id = '" + Atr_id_old.Replace("'", "''") + "'))";
                    }
                }

                // Runs whichever update was built above; its affected-row count decides between
                // the insert path and the rename bookkeeping.
                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                intRecordsAffectedTemp = SqlComm.ExecuteNonQuery();

                // No row was updated, so the attribute is new for this push, type and purpose: the
                // map row is inserted with Atr_id and, when needed, a matching infAtr_Attribute
                // row.
                if (intRecordsAffectedTemp == 0)
                {
                    strSql = "insert into infAtrMap_AttributeMap (Psh_id, Atr_id, AtrType_name, Atr_purpose, Atr_value) values (" +
                    Psh_id + ", '" +
                    Atr_id.Replace("'", "''") + "', '" +
                    AtrType_name.Replace("'", "''") + "', '" +
                    Atr_purpose.Replace("'", "''") + "', '" +
                    Atr_value.Replace("'", "''") + "')";

                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    SqlComm.ExecuteNonQuery();

                    // The attribute row is matched by push, id and type only, without purpose, so
                    // an attribute that already has a map row for another purpose keeps its
                    // existing attribute row and no second one is inserted.
                    strSql = "select count(*) as count from InfAtr_Attribute where (Psh_id = {0}) and (Atr_id = '{1}') and (AtrType_name = '{2}')";
                    strSql = string.Format(strSql, Psh_id, Atr_id.Replace("'", "''"), AtrType_name.Replace("'", "''"));
                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    int intRecordsAffected = System.Convert.ToInt32(SqlComm.ExecuteScalar());
                    if (intRecordsAffected == 0)
                    {
                        // With a parent id both parent columns are written; without one, the
                        // parent columns are left out of the insert.
                        if (Atr_id_p != null)
                        {
                            strSql = "insert into infAtr_Attribute (Psh_id, Atr_id, AtrType_name, Atr_id_p, AtrType_name_p) values (" +
                                Psh_id + ", '" +
                                Atr_id.Replace("'", "''") + "', '" +
                                AtrType_name.Replace("'", "''") + "', '" +
                                Atr_id_p.Replace("'", "''") + "', '" +
                                AtrType_name_p.Replace("'", "''") + "')";
                            SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                            SqlComm.ExecuteNonQuery();
                        }
                        else
                        {
                            strSql = "insert into infAtr_Attribute (Psh_id, Atr_id, AtrType_name) values (" +
                                Psh_id + ", '" +
                                Atr_id.Replace("'", "''") + "', '" +
                                AtrType_name.Replace("'", "''") + "')";
                            SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                            SqlComm.ExecuteNonQuery();
                        }
                    }

                    // The matrix procedure is called with flag 'I' for the new id each time a map
                    // row is inserted, even when the infAtr_Attribute row already existed.
                    SqlCommand objSqlCommUpdateAttributeMatrix = new SqlCommand("oit_sp_update_attribute_matrix", cnCom, trnComUpdate);
                    objSqlCommUpdateAttributeMatrix.CommandType = CommandType.StoredProcedure;
                    objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@Psh_Id", Psh_id);
                    objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atr_id", Atr_id);
                    objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atrtype_name", AtrType_name);
                    objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@action_flg", 'I');
                    objSqlCommUpdateAttributeMatrix.ExecuteNonQuery();
                    objSqlCommUpdateAttributeMatrix.Dispose();
                    objSqlCommUpdateAttributeMatrix = null;
                }
                else
                {
                    // An update matched and an old id was given, so this was a rename: the
                    // attribute row under the new id is inserted, the old one removed, and the
                    // matrix procedure is told about both. With no old id, a matched update needs
                    // no further work.
                    if (Atr_id_old != null)
                    {
                        // Null parents are written as the SQL literal null instead of a quoted
                        // string, e.g. a null Atr_id_p with AtrType_name_p "Region" gives values
                        // (..., null, 'Region').
                        strSql = "insert into infAtr_Attribute (Psh_id, Atr_id, AtrType_name, Atr_id_p, AtrType_name_p) values (" +
                            Psh_id + ", '" +
                            Atr_id.Replace("'", "''") + "', '" +
                            AtrType_name.Replace("'", "''") + "', " +
                            (Atr_id_p == null ? "null" : "'" + Atr_id_p.Replace("'", "''") + "'") + ", " +
                            (AtrType_name_p == null ? "null" : "'" + AtrType_name_p.Replace("'", "''") + "'") + ")";
                        SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                        SqlComm.ExecuteNonQuery();

                        // The 'D' call for the old id comes before its attribute row is deleted
                        // below, and the 'I' call for the new id comes after; the new attribute
                        // row is already inserted before either call.
                        SqlCommand objSqlCommUpdateAttributeMatrix = new SqlCommand("oit_sp_update_attribute_matrix", cnCom, trnComUpdate);
                        objSqlCommUpdateAttributeMatrix.CommandType = CommandType.StoredProcedure;
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@Psh_Id", Psh_id);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atr_id", Atr_id_old);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atrtype_name", AtrType_name);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@action_flg", 'D');
                        objSqlCommUpdateAttributeMatrix.ExecuteNonQuery();
                        objSqlCommUpdateAttributeMatrix.Dispose();
                        objSqlCommUpdateAttributeMatrix = null;

                        // Deletes the old attribute row only when its parent columns match the
                        // ones passed in; a null parent is matched with is null, because an
                        // equality test against null never matches in SQL.
                        strSql = "delete infAtr_Attribute where ((Psh_id = " + Psh_id + ")" +
                            "and(Atr_id = '" + Atr_id_old.Replace("'", "''") + "')" +
                            "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                            (Atr_id_p == null ? "and(Atr_id_p is null)" : "and(Atr_id_p = '" + Atr_id_p.Replace("'", "''") + "')") +
                            (AtrType_name_p == null ? "and(AtrType_name_p is null))" : "and(AtrType_name_p = '" + AtrType_name_p.Replace("'", "''") + "'))");
                        SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                        SqlComm.ExecuteNonQuery();

                        // Registers the new id with flag 'I' once the old row is gone, so the
                        // matrix ends up holding Atr_id in place of Atr_id_old.
                        objSqlCommUpdateAttributeMatrix = new SqlCommand("oit_sp_update_attribute_matrix", cnCom, trnComUpdate);
                        objSqlCommUpdateAttributeMatrix.CommandType = CommandType.StoredProcedure;
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@Psh_Id", Psh_id);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atr_id", Atr_id);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atrtype_name", AtrType_name);
                        objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@action_flg", 'I');
                        objSqlCommUpdateAttributeMatrix.ExecuteNonQuery();
                        objSqlCommUpdateAttributeMatrix.Dispose();
                        objSqlCommUpdateAttributeMatrix = null;
                    }
                }
                #endregion

                #region Commit
                // Commit happens only after every statement above succeeded; any exception before
                // this point reaches the catch and undoes them all.
                trnComUpdate.Commit();
                #endregion
                return (strRet);
            }
            catch (Exception objException)
            {
                #region Exception

                // The null check covers failures in getting the connection or starting the
                // transaction, when there is nothing to roll back.
                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                // The new exception carries only the method name and the caught exception's
                // message; the caught exception is not attached as InnerException, so the stack
                // trace of the failing statement is not passed on.
                String strMyMessage = "Error:<" + "DraraRa" + ".InfImportAttribute>" + "\n" + objException.Message;
                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                // Runs after commit, after rollback, or after a failure before the transaction
                // existed; the connection is closed here in every case, since it was opened for
                // this call alone.
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }
        }
        /// <summary>
        /// Removes attribute Atr_id of type AtrType_name from push Psh_id together with the
        /// attributes listed below it in infAtrMax_AttributeMatrix. A folder linked to the
        /// attribute is first moved into a _Deleted folder under Fldr_start, created when missing.
        /// Map rows of the descendants and of the attribute are then archived, when the procedure
        /// reports archived objects under the moved folder, and deleted. Finally the matrix
        /// procedure is called with 'D' and the attribute rows are removed, child links first, all
        /// in one transaction that returns "true" or throws.
        /// </summary>
        private static string InfDeleteAttribute(int Psh_id, int Com_id, string AtrType_name, string Atr_id, int Fldr_start)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRet = "true", strNewFolderName;
            int intFolderRecId, intNewParentFldRecId;
            OIT_FolderDataTable tdmsDeletedFLDR;
            int intRowNo;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                #region Start Transaction
                trnComUpdate = cnCom.BeginTransaction();
                #endregion


                #region Process Attribute

                // Reads the Folder-purpose map row: folder_rec_id is the linked folder and
                // atr_value is the name used for it when it is moved.
                strSql = "select folder_rec_id, atr_value from infAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                // The folder name is read before the folder id is tested, so it is set even when
                // the row has no linked folder; with no row at all it stays null and nothing is
                // moved.
                bool blnRowFound = drdrPointer.Read();
                strNewFolderName = blnRowFound ? drdrPointer["atr_value"].ToString() : null;
                // 0 means no folder was moved; the value is later replaced by the moved folder's
                // id, and only a non-zero value leads to the archive check.
                intNewParentFldRecId = 0;

                if (blnRowFound && !drdrPointer.IsDBNull(0))
                {
                    intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());

                    drdrPointer.Close();
                    drdrPointer = null;


                    // A folder id that points at a missing or deleted folder is skipped, so the
                    // attribute is still removed but nothing is moved.
                    if (TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                    {
                        //Get _Deleted folder under the start folder.
                        tdmsDeletedFLDR = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, Fldr_start)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, "_Deleted");
                        // When Fldr_start has no child named _Deleted, one is created and its name
                        // and color are set through ChangeFolderProperty; otherwise the first
                        // match is used.
                        if (tdmsDeletedFLDR.Count == 0)
                        {
                            intNewParentFldRecId = TDmsFldr.CreateFolder(Com_id, cnCom, trnComUpdate, 1, Fldr_start, "_Deleted", false, true, -1, null);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intNewParentFldRecId, TDmsFldr.propId.Name, "_Deleted", true, false, true);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intNewParentFldRecId, TDmsFldr.propId.Color, "7", true, false, true);
                        }
                        else
                        {
                            intNewParentFldRecId = tdmsDeletedFLDR[0].Rec_ID;
                        }

                        //Search for the folder having folder name as the value for the attribute
                        tdmsDeletedFLDR = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intNewParentFldRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strNewFolderName);
                        // The folder keeps its attribute value as its name inside _Deleted unless
                        // a folder of that name is already there.
                        string strMoveFolderName = strNewFolderName;
                        if (tdmsDeletedFLDR.Count != 0)
                        {
                            // Appends a space and the local time in the pattern yyyy MM dd HH mm
                            // ss fff, so a second deleted folder called Acme is named Acme
                            // followed by year, month, day, hour, minute, second and milliseconds
                            // separated by spaces.
                            strMoveFolderName = strNewFolderName + " " + DateTime.Now.ToString("yyyy MM dd HH mm ss fff");
                        }
                        // MoveFolder gets the _Deleted folder as the new parent, the linked folder
                        // as the one to move, and the chosen name.
                        TDmsFldr.MoveFolder(Com_id, cnCom, trnComUpdate, 1, intNewParentFldRecId, intFolderRecId, strMoveFolderName, true, 1);
                        // From here the variable holds the moved folder's own id, which the
                        // archive procedure below receives as the current folder.
                        intNewParentFldRecId = intFolderRecId;
                    }
                }
                else
                {
                    // No row or a null folder link: the reader is just closed and the method goes
                    // on to remove the map and attribute rows.
                    drdrPointer.Close();
                    drdrPointer = null;
                }

                #endregion


                #region Archive Files before deleting the attribute map
                // Lists the descendants of this attribute from the matrix, leaving out rows at
                // relative level 0; the child columns are renamed Atr_id and AtrType_name so that
                // this same text can be reused as the derived table t1 in the archive insert and
                // the delete that follow.
                strSql = "select a.Psh_id, a.Atr_id_c as Atr_id, a.AtrType_name_c as AtrType_name " +
                    " from infAtrMax_AttributeMatrix a where ((a.Psh_id = " + Psh_id + ") and(a.Atr_id_p = '" + Atr_id.Replace("'", "''") +
                    "')and(a.AtrType_name_p = '" + AtrType_name.Replace("'", "''") + "')and(a.Relative_level_no <> 0))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                SqlDataAdapter sqldap = new SqlDataAdapter(SqlComm);

                DataSet dstTemp = new DataSet();
                // The descendant list is loaded now, before the map rows are deleted and the
                // matrix procedure runs, so the loop at the end still works from the list as it
                // was at the start.
                sqldap.Fill(dstTemp);

                // Stays 0 when no folder was moved, which skips both archive inserts.
                int intFileToBeArchived = 0;
                if (intNewParentFldRecId != 0)
                {
                    SqlComm = new SqlCommand("oit_sp_Check_AnyObj_Archived");
                    SqlComm.Connection = cnCom;
                    SqlComm.CommandType = CommandType.StoredProcedure;
                    SqlComm.Transaction = trnComUpdate;
                    SqlComm.Parameters.AddWithValue("@Current_Folder_ID", intNewParentFldRecId);
                    // The procedure's RETURN value is read through a ReturnValue parameter; only
                    // the value 1 leads to archiving.
                    SqlParameter myObjRetParm = new SqlParameter("returnVal", SqlDbType.Int);
                    myObjRetParm.Direction = ParameterDirection.ReturnValue;
                    SqlComm.Parameters.Add(myObjRetParm);
                    SqlComm.ExecuteNonQuery();
                    intFileToBeArchived = System.Convert.ToInt32(myObjRetParm.Value);

                    if (intFileToBeArchived == 1)
                    {

                        // Copies the map rows of every descendant into Archived_AttributeMap by
                        // joining the map table with the descendant query on push, id and type;
                        // this has to run before the delete below removes those rows.
                        string strArchiveSql = "insert into Archived_AttributeMap (Psh_Id, Atr_Id, AtrType_Name, Atr_Purpose, Atr_Value, Psh_datetime, folder_rec_id, keyword_rec_id) select mt.Psh_Id, mt.Atr_Id, mt.AtrType_Name, mt.Atr_Purpose, mt.Atr_Value, mt.Psh_datetime, mt.folder_rec_id, mt.keyword_rec_id from InfAtrMap_AttributeMap as mt, (" + strSql + ") as t1 where ((mt.psh_id = t1.psh_id) and (mt.atr_id = t1.atr_id) and(mt.atrtype_name = t1.atrtype_name))";
                        SqlComm = new SqlCommand(strArchiveSql, cnCom, trnComUpdate);
                        SqlComm.ExecuteNonQuery();
                    }
                }

                #endregion

                // Deletes the descendants' map rows with the T-SQL delete-from-join form, using
                // the same descendant query as t1.
                strSql = "delete InfAtrMap_AttributeMap from (" + strSql + ") as t1 where ((infatrmap_AttributeMap.psh_id = t1.psh_id) and (infatrmap_attributemap.atr_id = t1.atr_id) and(infatrmap_attributemap.atrtype_name = t1.atrtype_name))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                SqlComm.ExecuteNonQuery();

                #region Archive Attribute
                // Archives the attribute's own map rows under the same condition as its
                // descendants, again before they are deleted.
                if (intFileToBeArchived == 1)
                {

                    strSql = "insert into Archived_AttributeMap (mt.Psh_Id, mt.Atr_Id, mt.AtrType_Name, mt.Atr_Purpose, mt.Atr_Value, mt.Psh_datetime, mt.folder_rec_id, mt.keyword_rec_id) select Psh_Id, Atr_Id, AtrType_Name, Atr_Purpose, Atr_Value, Psh_datetime, folder_rec_id, keyword_rec_id from InfAtrMap_AttributeMap as mt where ((mt.Psh_id = " + Psh_id + ") and (mt.Atr_id = '" + Atr_id.Replace("'", "''") + "') and (mt.AtrType_name = '" + AtrType_name.Replace("'", "''") + "'))";
                    SqlCommand SqlComm1 = new SqlCommand(strSql, cnCom, trnComUpdate);
                    SqlComm1.ExecuteNonQuery();
                }

                // Removes the attribute's map rows for every purpose, since the match is on push,
                // id and type only.
                strSql = "delete InfAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ") and (Atr_id = '" + Atr_id.Replace("'", "''") + "') and (AtrType_name = '" + AtrType_name.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                SqlComm.ExecuteNonQuery();

                // The 'D' matrix call runs after the map rows are gone but before any attribute
                // row is deleted.
                SqlCommand objSqlCommUpdateAttributeMatrix = new SqlCommand("oit_sp_update_attribute_matrix", cnCom, trnComUpdate);
                objSqlCommUpdateAttributeMatrix.CommandType = CommandType.StoredProcedure;
                objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@Psh_Id", Psh_id);
                objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atr_id", Atr_id);
                objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@atrtype_name", AtrType_name);
                objSqlCommUpdateAttributeMatrix.Parameters.AddWithValue("@action_flg", 'D');
                objSqlCommUpdateAttributeMatrix.ExecuteNonQuery();
                objSqlCommUpdateAttributeMatrix.Dispose();
                objSqlCommUpdateAttributeMatrix = null;


                // For each descendant, rows that name it as parent are first detached by setting
                // their parent columns to null, then its own attribute row is deleted; e.g. with
                // descendants B and C below A, links to B are cleared and B is deleted, then the
                // same is done for C.
                for (intRowNo = 0; intRowNo < dstTemp.Tables[0].Rows.Count; intRowNo++)
                {
                    DataRow tempDrow = dstTemp.Tables[0].Rows[intRowNo];

                    strSql = "update InfAtr_Attribute set Atr_id_p = null, AtrType_name_p = null where ((Psh_id = " + Psh_id + ") and (Atr_id_p = '" + tempDrow["Atr_id"].ToString().Replace("'", "''") + "') and (AtrType_name_p = '" + tempDrow["AtrType_name"].ToString().Replace("'", "''") + "'))";

                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    SqlComm.ExecuteNonQuery();

                    strSql = "delete InfAtr_Attribute where ((Psh_id = " + Psh_id + ") and (Atr_id = '" + tempDrow["Atr_id"].ToString().Replace("'", "''") + "') and (AtrType_name = '" + tempDrow["AtrType_name"].ToString().Replace("'", "''") + "'))";

                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    SqlComm.ExecuteNonQuery();
                }

                // The attribute's own row goes last, after all its descendants.
                strSql = "delete InfAtr_Attribute where ((Psh_id = " + Psh_id + ") and (Atr_id = '" + Atr_id.Replace("'", "''") + "') and (AtrType_name = '" + AtrType_name.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                SqlComm.ExecuteNonQuery();
                #endregion

                #region Commit
                // Commit covers the folder move, the archive copies and every delete, so a failure
                // at any step leaves all of them undone.
                trnComUpdate.Commit();
                #endregion
                return (strRet);
            }
            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfDeleteAttribute>" + "\n" + objException.Message;
                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                // The reader is closed here because an exception can leave it open between
                // ExecuteReader and the explicit Close calls above.
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }
        }
        /// <summary>
        /// Inserts a file from disk into the folder linked to an attribute, optionally under a
        /// backslash-separated subpath that is created as needed. The linked folder comes from the
        /// attribute's Folder-purpose map row; codes 1, 2 and 3 mean no row, no folder link and a
        /// missing folder. TDmsFile.InsertFile2 does the insert and receives FileRecId by
        /// reference, which OITProcessData shares with later reactions of the same data node. The
        /// source file is deleted after commit and the numeric string from the insert is returned.
        /// </summary>
        private static string InfInsertFileForEntity(int Psh_id, int Com_id, string AtrType_name, string Atr_id, string Fldr_location, string FileNamePath, string FileDescription, string DocType, DataSet dsetOutput, string Handle, ref int FileRecId)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            int intFolderRecId;
            int intNextFolderRecId;
            string[] strTemp;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                #region Start Transaction
                trnComUpdate = cnCom.BeginTransaction();
                #endregion

                // Only the Folder-purpose row counts; the file goes into the folder that row
                // points to.
                strSql = "select folder_rec_id from InfAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                // No map row: code "1", turned into "Attribute is missing." by the catch.
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("1");
                    throw ExError;
                }

                // Row found but folder_rec_id is null: code "2", meaning the attribute has no
                // folder.
                if (drdrPointer.IsDBNull(0))
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("2");
                    throw ExError;
                }


                intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());
                drdrPointer.Close();


                // The linked id must still name an existing folder; otherwise code "3".
                if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                {
                    Exception ExError = new Exception("3");
                    throw ExError;
                }

                intNextFolderRecId = intFolderRecId;
                // Walks the subpath one segment at a time below the linked folder, reusing the
                // first child with that name or creating it with color "1"; e.g. Invoices\Scans
                // under folder 10 finds or creates Invoices under 10, then Scans under Invoices. A
                // doubled or trailing backslash yields an empty segment, which is looked up and
                // created like any other name.
                if (Fldr_location != null)
                {
                    strTemp = Fldr_location.Split('\\');
                    for (int i = 0; i < strTemp.Length; i++)
                    {
                        OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intNextFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strTemp[i]);

                        if (tdmsTempFldr.Count != 0)
                            intNextFolderRecId = tdmsTempFldr[0].Rec_ID;
                        else
                        {
                            intNextFolderRecId = TDmsFldr.CreateFolder(Com_id, cnCom, trnComUpdate, 1, intNextFolderRecId, strTemp[i], false, true, -1, null);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intNextFolderRecId, TDmsFldr.propId.Name, strTemp[i], true, false, true);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intNextFolderRecId, TDmsFldr.propId.Color, "1", true, false, true);
                        }
                    }
                }

                // The file goes into the last folder of the walk, or the linked folder when no
                // subpath was given. The call is not handed the connection or transaction opened
                // here; it receives dsetOutput, the output set that OITProcessXml writes out at
                // the end, the Handle, and FileRecId by reference.
                strRetmsg = TDmsFile.InsertFile2(1, Com_id, intNextFolderRecId, FileNamePath, FileDescription, DocType, true, dsetOutput, Handle, ref FileRecId);

                int val;
                // A result that parses as an integer is success; any other text is taken as the
                // error message and thrown, which rolls back the folders created above.
                if (!int.TryParse(strRetmsg, out val))
                {
                    Exception ExError = new Exception(strRetmsg);
                    throw ExError;
                }

                #region Commit
                // The source file is deleted only after the commit, so a failure anywhere before
                // leaves it in place.
                trnComUpdate.Commit();
                #endregion
                System.IO.File.Delete(FileNamePath);

                // Returns the numeric result of the insert rather than "true"; OITSynchronize does
                // not look at it.
                return (strRetmsg);

            }
            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfInsertFileForEntity>";
                // Codes "1" to "3" thrown above become readable texts; anything else keeps its own
                // message.
                if (objException.Message == "1")
                {
                    strMyMessage += "\nAttribute is missing.";
                }
                else if (objException.Message == "2")
                {
                    strMyMessage += "\nAttribute is not associated with the Folder.";
                }
                else if (objException.Message == "3")
                {
                    strMyMessage += "\nFolder associated with the Attribute does not exist or is deleted.";
                }
                else
                {
                    strMyMessage += "\n" + objException.Message;
                }

                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }
        }
        /// <summary>
        /// Recomputes a file's attribute values and description from the expressions of its
        /// document type. After the same attribute, folder, path and file checks as the attach
        /// methods (codes 1 to 5), it builds an XML document with the naming expression, each
        /// attribute's expression and current value and two system variables, and hands it to
        /// veltevikParser.Evaluate. Attributes whose new value differs are written, and a non-empty
        /// document value becomes the new description. When that update hits a duplicate key, the
        /// whole pass is rolled back and repeated with a server time stamp in the description.
        /// </summary>
        private static string InfCalculateAttributeValues(int Psh_id, int Com_id, string AtrType_name, string Atr_id, string Fldr_location, string FileDescription, ref int FileRecId)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            // False on the first pass; set to true only by a duplicate-key failure of the
            // description update, which makes the loop run again with a time-stamped description.
            bool blnRetry = false;
            // Kept outside the loop so that the catch can append the parser output to any error
            // message; it stays null, which appends nothing, when the failure comes before
            // evaluation.
            string expoutput = null;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                // Each pass starts its own transaction on the same connection; a pass that ends
                // with a retry has already rolled its transaction back, so all its attribute
                // changes are made again on the next pass.
                do
                {
                    #region Start Transaction
                    trnComUpdate = cnCom.BeginTransaction();
                    #endregion

                    strSql = "select folder_rec_id from InfAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                    "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                    "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                     "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    drdrPointer = SqlComm.ExecuteReader();
                    if (!drdrPointer.Read())
                    {
                        drdrPointer.Close();
                        drdrPointer = null;
                        SqlComm.Dispose();
                        SqlComm = null;
                        Exception ExError = new Exception("1");
                        throw ExError;
                    }

                    if (drdrPointer.IsDBNull(0))
                    {
                        drdrPointer.Close();
                        drdrPointer = null;
                        SqlComm.Dispose();
                        SqlComm = null;
                        Exception ExError = new Exception("2");
                        throw ExError;
                    }

                    int intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());
                    drdrPointer.Close();
                    drdrPointer = null;


                    if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                    {
                        Exception ExError = new Exception("3");
                        throw ExError;
                    }

                    int intNextFolderRecId = intFolderRecId;
                    // Unlike the file insert, this walk creates nothing: every segment must
                    // already exist under the linked folder, or code "4" is thrown.
                    if (Fldr_location != null)
                    {
                        string[] Arystrings = Fldr_location.Split('\\');
                        for (int i = 0; i < Arystrings.Length; i++)
                        {
                            OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intNextFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, Arystrings[i]);

                            if (tdmsTempFldr.Count != 0)
                                intNextFolderRecId = tdmsTempFldr[0].Rec_ID;
                            else
                            {
                                Exception ExError = new Exception("4");
                                throw ExError;
                            }
                        }
                    }


                    // FileRecId is the file chosen by the caller, which OITProcessData shares
                    // between the reactions of one data node; no such file gives code "5".
                    OIT_FileDataTable tdmsfleTemp = TDmsFile.GetDataByPk(Com_id, cnCom, trnComUpdate, FileRecId);
                    if (tdmsfleTemp.Rows.Count == 0)
                    {
                        Exception exError = new Exception("5");
                        throw exError;
                    }

                    // The document type supplies the naming expression and attach type, and its
                    // attribute list supplies the data type of each attribute in the loop below.
                    TDmsDoctypeDataTable tdmsdocTemp = TDmsDoctype.GetDataByPk(Com_id, cnCom, trnComUpdate, tdmsfleTemp[0].Doctype_id);
                    TDmsDoctypeAtrDataTable tdmsdata = tdmsdocTemp[0].GetDoctypeAtr(Com_id, cnCom, trnComUpdate);
                    tdmsfleTemp[0].GetAtrs(Com_id, cnCom, trnComUpdate);

                    XmlDocument tempDoc = new XmlDocument();

                    // Builds a document element with expression, currentvalue, newvalue and
                    // processed attributes, holding an attributes list, a systemvariables list and
                    // an error element; the code below reads newvalue and the error message back
                    // from the parser's output.
                    XmlElement tempDocElement = tempDoc.CreateElement("document");
                    tempDoc.AppendChild(tempDocElement);


                    XmlAttribute tempDocAttr = tempDoc.CreateAttribute("expression");
                    // The file's current description goes in as currentvalue; newvalue starts
                    // empty and processed starts at "0".
                    tempDocAttr.Value = tdmsdocTemp[0].namingExpr;
                    tempDocElement.Attributes.Append(tempDocAttr);

                    tempDocAttr = tempDoc.CreateAttribute("currentvalue");
                    tempDocAttr.Value = tdmsfleTemp[0].File_Description;
                    tempDocElement.Attributes.Append(tempDocAttr);

                    tempDocAttr = tempDoc.CreateAttribute("newvalue");
                    tempDocAttr.Value = "";
                    tempDocElement.Attributes.Append(tempDocAttr);

                    tempDocAttr = tempDoc.CreateAttribute("processed");
                    tempDocAttr.Value = "0";
                    tempDocElement.Attributes.Append(tempDocAttr);

                    XmlElement tempDocAttrList = tempDoc.CreateElement("attributes");
                    tempDocElement.AppendChild(tempDocAttrList);

                    // oit_sp_Get_Attributes returns one row per attribute with Atr_Name, ValExpr
                    // and Atr_Value for this document type and file.
                    SqlCommand sqlAtrComm = new SqlCommand("oit_sp_Get_Attributes");
                    sqlAtrComm.Connection = cnCom;
                    sqlAtrComm.CommandType = CommandType.StoredProcedure;
                    sqlAtrComm.Transaction = trnComUpdate;
                    sqlAtrComm.Parameters.AddWithValue("@DocType_id", tdmsdocTemp[0].Doctype_id);
                    sqlAtrComm.Parameters.AddWithValue("@File_Rec_Id", tdmsfleTemp[0].Rec_Id);
                    DataSet dstAttributes = new DataSet();
                    SqlDataAdapter sqldapAttributes = new SqlDataAdapter(sqlAtrComm);
                    sqldapAttributes.Fill(dstAttributes);

                    // Each procedure row becomes one attribute element.
                    if (dstAttributes.Tables[0].Rows.Count != 0)
                    {
                        for (int intAtrNo = 0; intAtrNo < dstAttributes.Tables[0].Rows.Count; intAtrNo++)
                        {
                            DataRow drowAttribute = dstAttributes.Tables[0].Rows[intAtrNo];

                            XmlElement tempAtrElement = tempDoc.CreateElement("attribute");
                            tempDocAttrList.AppendChild(tempAtrElement);

                            tempDocAttr = tempDoc.CreateAttribute("attributename");
                            tempDocAttr.Value = drowAttribute["Atr_Name"].ToString();
                            tempAtrElement.Attributes.Append(tempDocAttr);

                            string strDataType = null;
                            // Takes the data type from the document type's attribute list at the
                            // same position as the procedure row, so both must list attributes in
                            // the same order and the list must be at least as long. Ids 2, 3, 4
                            // and 6 map to String, Numeric, Character and Date; any other id
                            // leaves the datatype attribute off.
                            if (tdmsdata[intAtrNo].Datatype_id == 2)
                                strDataType = "String";
                            else if (tdmsdata[intAtrNo].Datatype_id == 3)
                                strDataType = "Numeric";
                            else if (tdmsdata[intAtrNo].Datatype_id == 4)
                                strDataType = "Character";
                            else if (tdmsdata[intAtrNo].Datatype_id == 6)
                                strDataType = "Date";

                            if (strDataType != null)
                            {
                                tempDocAttr = tempDoc.CreateAttribute("datatype");
                                tempDocAttr.Value = strDataType;
                                tempAtrElement.Attributes.Append(tempDocAttr);
                            }

                            tempDocAttr = tempDoc.CreateAttribute("expression");
                            // A null expression or value is written as an empty string so that
                            // every attribute element carries the same set of XML attributes.
                            if (drowAttribute.IsNull("ValExpr"))
                                tempDocAttr.Value = "";
                            else
                                tempDocAttr.Value = drowAttribute["ValExpr"].ToString();
                            tempAtrElement.Attributes.Append(tempDocAttr);

                            tempDocAttr = tempDoc.CreateAttribute("currentvalue");
                            if (drowAttribute.IsNull("Atr_Value"))
                                tempDocAttr.Value = "";
                            else
                                tempDocAttr.Value = drowAttribute["Atr_Value"].ToString();
                            tempAtrElement.Attributes.Append(tempDocAttr);

                            tempDocAttr = tempDoc.CreateAttribute("newvalue");
                            tempDocAttr.Value = "";
                            tempAtrElement.Attributes.Append(tempDocAttr);

                            tempDocAttr = tempDoc.CreateAttribute("processed");
                            tempDocAttr.Value = "0";
                            tempAtrElement.Attributes.Append(tempDocAttr);
                        }
                    }
                    else
                    {
                        // With no attributes a single placeholder with all values empty is added;
                        // its empty name makes the result loop below skip it.
                        XmlElement tempAtrElement = tempDoc.CreateElement("attribute");
                        tempDocAttrList.AppendChild(tempAtrElement);

                        tempDocAttr = tempDoc.CreateAttribute("attributename");
                        tempDocAttr.Value = "";
                        tempAtrElement.Attributes.Append(tempDocAttr);

                        tempDocAttr = tempDoc.CreateAttribute("datatype");
                        tempDocAttr.Value = "";
                        tempAtrElement.Attributes.Append(tempDocAttr);

                        tempDocAttr = tempDoc.CreateAttribute("expression");
                        tempDocAttr.Value = "";
                        tempAtrElement.Attributes.Append(tempDocAttr);

                        tempDocAttr = tempDoc.CreateAttribute("currentvalue");
                        tempDocAttr.Value = "";
                        tempAtrElement.Attributes.Append(tempDocAttr);

                        tempDocAttr = tempDoc.CreateAttribute("newvalue");
                        tempDocAttr.Value = "";
                        tempAtrElement.Attributes.Append(tempDocAttr);

                        tempDocAttr = tempDoc.CreateAttribute("processed");
                        tempDocAttr.Value = "0";
                        tempAtrElement.Attributes.Append(tempDocAttr);
                    }

                    XmlElement tempSysVarList = tempDoc.CreateElement("systemvariables");
                    tempDocElement.AppendChild(tempSysVarList);

                    // CreationDate is today's local date as yyyyMMdd in the invariant culture, and
                    // CreatedBy is the fixed text admin.
                    XmlElement tempSysVar = tempDoc.CreateElement("systemvariable");
                    tempSysVarList.AppendChild(tempSysVar);
                    tempDocAttr = tempDoc.CreateAttribute("variablename");
                    tempDocAttr.Value = "CreationDate";
                    tempSysVar.Attributes.Append(tempDocAttr);
                    tempDocAttr = tempDoc.CreateAttribute("value");
                    tempDocAttr.Value = DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    tempSysVar.Attributes.Append(tempDocAttr);

                    tempSysVar = tempDoc.CreateElement("systemvariable");
                    tempSysVarList.AppendChild(tempSysVar);
                    tempDocAttr = tempDoc.CreateAttribute("variablename");
                    tempDocAttr.Value = "CreatedBy";
                    tempSysVar.Attributes.Append(tempDocAttr);
                    tempDocAttr = tempDoc.CreateAttribute("value");
                    tempDocAttr.Value = "admin";
                    tempSysVar.Attributes.Append(tempDocAttr);

                    // The error element starts with an empty message; a non-empty message in the
                    // parser output makes the pass fail.
                    XmlElement tempError = tempDoc.CreateElement("error");
                    tempDocElement.AppendChild(tempError);
                    tempDocAttr = tempDoc.CreateAttribute("message");
                    tempDocAttr.Value = "";
                    tempError.Attributes.Append(tempDocAttr);

                    #region Evaluate Expressions
                    veltevikParser objParser = new veltevikParser();
                    // Evaluate takes the document as an XML string and returns XML text, which is
                    // loaded into a DataSet below.
                    expoutput = objParser.Evaluate(tempDoc.InnerXml);

                    DataSet dstResult = new DataSet();
                    XmlTextReader xtrResult = new XmlTextReader(new StringReader(expoutput));
                    // A null resolver keeps the reader from resolving external DTDs or entities
                    // named in the parser output.
                    xtrResult.XmlResolver = null;
                    // ReadXml infers one table per element name, such as document, attribute and
                    // error, with each element's XML attributes as columns, which is how the
                    // tables and columns below are addressed.
                    dstResult.ReadXml(xtrResult);

                    // The message becomes the exception text and reaches the outer catch, which
                    // adds the parser output after it.
                    if (!dstResult.Tables["error"].Rows[0].IsNull("Message") && dstResult.Tables["error"].Rows[0]["Message"].ToString() != "")
                    {
                        Exception exError = new Exception(dstResult.Tables["error"].Rows[0]["Message"].ToString());
                        throw exError;
                    }
                    #endregion

                    #region Set Attribute Values
                    // Rows with an empty attribute name, including the placeholder, are skipped.
                    for (int intResultNo = 0; intResultNo < dstResult.Tables["attribute"].Rows.Count; intResultNo++)
                    {
                        DataRow drowResult = dstResult.Tables["attribute"].Rows[intResultNo];
                        if (!drowResult.IsNull("attributename") && drowResult["attributename"].ToString() != "")
                        {
                            string strNewValue = null;
                            string strCurrentValue = null;
                            string strAttributeName = drowResult["attributename"].ToString();

                            // Empty strings are turned into null on both sides, so an empty new
                            // value and an empty current value count as equal; e.g. current "5"
                            // and new "5" are skipped, while current "5" and new "" call
                            // FileSetAttributeValue with null.
                            if (!drowResult.IsNull("newvalue") && drowResult["newvalue"].ToString() != "")
                                strNewValue = drowResult["newvalue"].ToString();
                            if (!drowResult.IsNull("currentvalue") && drowResult["currentvalue"].ToString() != "")
                                strCurrentValue = drowResult["currentvalue"].ToString();

                            if (strNewValue != strCurrentValue)
                            {
                                strRetmsg = TDmsFile.FileSetAttributeValue(1, Com_id, tdmsfleTemp[0].Rec_Id, strAttributeName, strNewValue, true, cnCom, trnComUpdate);
                                // FileSetAttributeValue returns "true" on success; any other text
                                // is thrown as the error and ends the pass.
                                if (strRetmsg != "true")
                                {
                                    Exception exError = new Exception(strRetmsg);
                                    throw exError;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Set Document Description
                    // The description is changed only when the document's newvalue is not empty;
                    // otherwise the pass goes straight to commit.
                    if (!dstResult.Tables["document"].Rows[0].IsNull("newvalue") && dstResult.Tables["document"].Rows[0]["newvalue"].ToString() != "")
                    {
                        string strExprValue = "";
                        string strMiddle = "";
                        // The stored middle part of the description is kept and the expression
                        // value is joined to it.
                        if (!tdmsfleTemp[0].IsNull("file_description_middle"))
                            strMiddle = tdmsfleTemp[0]["file_description_middle"].ToString();

                        strExprValue = dstResult.Tables["document"].Rows[0]["newvalue"].ToString();

                        string strPre = "";
                        string strPost = "";
                        string strNewDesc = "";
                        // The attach type, compared without regard to case, decides how the
                        // description is assembled: Prefix gives expression plus middle, Suffix
                        // gives middle plus expression, FullAuto gives the expression alone, and
                        // any other value uses the FileDescription passed in. E.g. middle "Report"
                        // and expression "INV-7" give "INV-7Report" for Prefix and "ReportINV-7"
                        // for Suffix, with no separator added.
                        if (tdmsdocTemp[0].exprAttachType.ToLower() == "Prefix".ToLower())
                        {
                            strPre = strExprValue;
                            strNewDesc = strExprValue + strMiddle;
                        }
                        else if (tdmsdocTemp[0].exprAttachType.ToLower() == "Suffix".ToLower())
                        {
                            strPost = strExprValue;
                            strNewDesc = strMiddle + strExprValue;
                        }
                        else if (tdmsdocTemp[0].exprAttachType.ToLower() == "FullAuto".ToLower())
                        {
                            strNewDesc = strExprValue;
                        }
                        else
                        {
                            strNewDesc = FileDescription;
                        }

                        // The first pass cuts the description to 255 characters. A retry cuts it
                        // to 235 and adds a space, an 8-digit date, a space, a 6-digit time, a dot
                        // and 3 millisecond digits, 20 characters in all, so the result again fits
                        // in 255.
                        if (!blnRetry)
                        {
                            if (strNewDesc.Length > 255)
                                strNewDesc = strNewDesc.Substring(0, 255);
                        }
                        else
                        {
                            //Make the description unique with the server time
                            if (strNewDesc.Length > 235)
                                strNewDesc = strNewDesc.Substring(0, 235);

                            // The time stamp comes from the database server's getdate rather than
                            // the local clock, split into parts so that each can be padded.
                            strSql = "select datepart(day,getdate()) as days ,datepart(month,getdate()) as months ,datepart(year,getdate()) as years, datepart(hour,getdate()) as hours,datepart(minute,getdate()) as minutes,datepart(second,getdate()) as seconds, datepart(millisecond,getdate()) as MilliSec";
                            SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                            DataSet dstDate = new DataSet();
                            SqlDataAdapter sqldapDate = new SqlDataAdapter(SqlComm);
                            sqldapDate.Fill(dstDate);
                            sqldapDate.Dispose();
                            sqldapDate = null;
                            SqlComm.Dispose();
                            SqlComm = null;

                            DataRow drowDate = dstDate.Tables[0].Rows[0];
                            // Each part is left-padded with zeros, so month 3 becomes 03 and
                            // millisecond 7 becomes 007.
                            strNewDesc = strNewDesc + " " +
                                drowDate["years"].ToString().PadLeft(4, '0') +
                                drowDate["months"].ToString().PadLeft(2, '0') +
                                drowDate["days"].ToString().PadLeft(2, '0') + " " +
                                drowDate["hours"].ToString().PadLeft(2, '0') +
                                drowDate["minutes"].ToString().PadLeft(2, '0') +
                                drowDate["seconds"].ToString().PadLeft(2, '0') + "." +
                                drowDate["MilliSec"].ToString().PadLeft(3, '0');
                        }

                        try
                        {
                            try
                            {
                                // Prefix stores the expression as pre and sets post to NULL;
                                // Suffix stores it as post and sets pre to NULL; every other
                                // attach type stores the whole new description as middle and sets
                                // both pre and post to NULL. In all cases the full description
                                // goes into file_description.
                                if (tdmsdocTemp[0].exprAttachType.ToLower() == "Prefix".ToLower())
                                {
                                    strSql = "update oit_file set file_description = '" + strNewDesc.Replace("'", "''") +
                                        "', file_description_pre = '" + strPre.Replace("'", "''") +
                                        "', file_description_middle = '" + strMiddle.Replace("'", "''") +
                                        "', file_description_post = NULL  where (rec_id = " + tdmsfleTemp[0].Rec_Id + ")";
                                }
                                else if (tdmsdocTemp[0].exprAttachType.ToLower() == "Suffix".ToLower())
                                {
                                    strSql = "update oit_file set file_description = '" + strNewDesc.Replace("'", "''") +
                                        "', file_description_post = '" + strPost.Replace("'", "''") +
                                        "', file_description_middle = '" + strMiddle.Replace("'", "''") +
                                        "', file_description_pre = NULL  where (rec_id = " + tdmsfleTemp[0].Rec_Id + ")";
                                }
                                else
                                {
                                    strSql = "update oit_file set file_description = '" + strNewDesc.Replace("'", "''") +
                                        "', file_description_post = NULL, file_description_middle = '" + strNewDesc.Replace("'", "''") +
                                        "', file_description_pre = NULL  where (rec_id = " + tdmsfleTemp[0].Rec_Id + ")";
                                }
                                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                                // A timeout of 0 lets the update wait without limit.
                                SqlComm.CommandTimeout = 0;
                                SqlComm.ExecuteNonQuery();
                                SqlComm.Dispose();
                                SqlComm = null;

                                // Cleared on success so that the loop ends after this pass
                                // commits.
                                blnRetry = false;
                            }
                            catch (Exception objUpdateException)
                            {
                                // Unwraps to the innermost exception so that a SqlException is
                                // found even when it arrives wrapped in other exceptions.
                                blnRetry = false;
                                Exception objInnerException = objUpdateException;
                                while (objInnerException.InnerException != null)
                                    objInnerException = objInnerException.InnerException;

                                SqlException objSqlException = objInnerException as SqlException;
                                if (objSqlException != null)
                                {
                                    //Unique key violation: retry with a time stamped description
                                    if ((objSqlException.Number == 2627) || (objSqlException.Number == 2601) ||
                                        ((objSqlException.Number == 50000) && (objSqlException.Message.Length > 10) &&
                                        ((objSqlException.Message.Substring(0, 10).ToLower() == "Error 2627".ToLower()) || (objSqlException.Message.Substring(0, 10).ToLower() == "Error 2601".ToLower()))))
                                    {
                                        // Numbers 2627 and 2601 count, as does 50000 when its
                                        // message is longer than 10 characters, which Substring(0,
                                        // 10) needs, and starts with Error 2627 or Error 2601 in
                                        // any case. The transaction is rolled back unless its
                                        // Connection is already null, and continue jumps to the
                                        // loop condition, which is now true, so the whole pass
                                        // runs again.
                                        if (trnComUpdate != null && trnComUpdate.Connection != null)
                                            trnComUpdate.Rollback();
                                        blnRetry = true;
                                        continue;
                                    }
                                    // Any other SQL error, and any non-SQL error, is rethrown to
                                    // the outer catch, which rolls back and wraps it.
                                    throw;
                                }
                                throw;
                            }
                        }
                        finally
                        {
                            // Disposes the command whether the update succeeded, was retried or
                            // failed.
                            if (SqlComm != null)
                                SqlComm.Dispose();
                            SqlComm = null;
                        }

                        // Records the description change through a procedure in the oit_master
                        // database, named with a database prefix so it can run on this company
                        // connection inside the same transaction; all parameters are passed as
                        // strings.
                        SqlComm = new SqlCommand("oit_master..sp_oit_auditmodifyfileproperty", cnCom, trnComUpdate);
                        SqlComm.CommandType = CommandType.StoredProcedure;
                        SqlComm.Parameters.AddWithValue("@usr_id_audit", System.Convert.ToString("1"));
                        SqlComm.Parameters.AddWithValue("@actty_id", System.Convert.ToString(37));
                        SqlComm.Parameters.AddWithValue("@com_id", System.Convert.ToString(Com_id));
                        SqlComm.Parameters.AddWithValue("@file_rec_id1", System.Convert.ToString(tdmsfleTemp[0].Rec_Id));
                        SqlComm.Parameters.AddWithValue("@property_id", System.Convert.ToString(1));
                        SqlComm.Parameters.AddWithValue("@property_val", strNewDesc);
                        SqlComm.Parameters.AddWithValue("@aud_desc", "Document Description Changed By User <admin>");
                        SqlComm.Parameters.AddWithValue("@aud_isauto", "1");
                        SqlComm.CommandTimeout = 0;
                        SqlComm.ExecuteNonQuery();
                        SqlComm.Dispose();
                        SqlComm = null;
                    }
                    #endregion

                    #region Commit
                    // Commits the attribute and description changes of the pass; after a
                    // successful pass blnRetry is false and the loop ends.
                    trnComUpdate.Commit();
                    #endregion
                } while (blnRetry);

                // strRetmsg can only hold "true" here, since any other result of
                // FileSetAttributeValue was thrown.
                return (strRetmsg);
            }
            catch (Exception objException)
            {
                #region Exception

                // Skips the rollback when the transaction is already finished, which
                // SqlTransaction signals with a null Connection, since rolling back a finished
                // transaction throws.
                if (trnComUpdate != null && trnComUpdate.Connection != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfCalculateAttributeValues>";
                if (objException.Message == "1")
                {
                    strMyMessage += "\nAttribute is missing.";
                }
                else if (objException.Message == "2")
                {
                    strMyMessage += "\nAttribute is not associated with the Folder.";
                }
                else if (objException.Message == "3")
                {
                    strMyMessage += "\nFolder associated with the Attribute does not exist or is deleted.";
                }
                else if (objException.Message == "4")
                {
                    strMyMessage += "\nFolder specified in the path does not exist.";
                }
                else if (objException.Message == "5")
                {
                    strMyMessage += "\nSpecified File does not exist.";
                }
                else
                {
                    // Unknown failures get the stack trace appended, and every failure gets the
                    // parser output after it.
                    strMyMessage += "\n" + objException.Message + objException.StackTrace;
                }
                strMyMessage += expoutput;
                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }

        }
        /// <summary>
        /// Sets one named document attribute of file FileRecId to Attribute_value. Before that it
        /// checks, in one transaction, that the attribute has a map row (code 1) with a folder link
        /// (2) to an existing folder (3), that every segment of Fldr_location already exists below
        /// it (4) and that the file exists (5); none of these checks create anything. Returns
        /// "true" or throws with the text for the code.
        /// </summary>
        private static string InfFileAttachDocumentAttribute(int Psh_id, int Com_id, string AtrType_name, string Atr_id, string Fldr_location, string FileDescription, string Document_attribute, string Attribute_value, ref int FileRecId)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            int intFolderRecId;
            int intNextFolderRecId;
            string[] strTemp;
            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                #region Start Transaction
                trnComUpdate = cnCom.BeginTransaction();
                #endregion
                // Same Folder-purpose lookup as the other file methods; the attribute must be
                // mapped to a folder before a file can be reached through it.
                strSql = "select folder_rec_id from InfAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("1");
                    throw ExError;
                }

                if (drdrPointer.IsDBNull(0))
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("2");
                    throw ExError;
                }

                intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());
                drdrPointer.Close();


                if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                {
                    Exception ExError = new Exception("3");
                    throw ExError;
                }

                intNextFolderRecId = intFolderRecId;
                // Only checks the subpath; a missing segment throws code "4" instead of creating a
                // folder.
                if (Fldr_location != null)
                {
                    strTemp = Fldr_location.Split('\\');
                    for (int i = 0; i < strTemp.Length; i++)
                    {
                        OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intNextFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strTemp[i]);

                        if (tdmsTempFldr.Count != 0)
                            intNextFolderRecId = tdmsTempFldr[0].Rec_ID;
                        else
                        {
                            Exception ExError = new Exception("4");
                            throw ExError;
                        }
                    }
                }

                // The file is looked up by FileRecId within the same transaction; an empty result
                // is code "5".
                OIT_FileDataTable tdmsfleTemp = TDmsFile.GetDataByPk(Com_id, cnCom, trnComUpdate, FileRecId);
                if (tdmsfleTemp.Rows.Count == 0)
                {
                    Exception exError = new Exception("5");
                    throw exError;
                }

                // FileSetAttributeValue receives this connection and transaction, so the attribute
                // change commits or rolls back together with the checks; any result other than
                // "true" is thrown.
                strRetmsg = TDmsFile.FileSetAttributeValue(1, Com_id, tdmsfleTemp[0].Rec_Id, Document_attribute, Attribute_value, true, cnCom, trnComUpdate);
                if (strRetmsg != "true")
                {
                    Exception exError = new Exception(strRetmsg);
                    throw exError;
                }
                #region Commit
                trnComUpdate.Commit();
                #endregion
                return (strRetmsg);
            }
            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfFileAttachDocumentAttribute>";
                if (objException.Message == "1")
                {
                    strMyMessage += "\nAttribute is missing.";
                }
                else if (objException.Message == "2")
                {
                    strMyMessage += "\nAttribute is not associated with the Folder.";
                }
                else if (objException.Message == "3")
                {
                    strMyMessage += "\nFolder associated with the Attribute does not exist or is deleted.";
                }
                else if (objException.Message == "4")
                {
                    strMyMessage += "\nFolder specified in the path does not exist.";
                }
                else if (objException.Message == "5")
                {
                    strMyMessage += "\nSpecified File does not exist.";
                }
                else
                {
                    // Unlisted failures keep their message and get the stack trace appended.
                    strMyMessage += "\n" + objException.Message + objException.StackTrace;
                }

                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }

        }
        /// <summary>
        /// Attaches a category and keyword to file FileRecId after the same checks as the document
        /// attribute method: map row (code 1), folder link (2), existing folder (3), existing
        /// subpath (4) and existing file (5). The attach runs through
        /// TDmsFile.FileAttachWithCategoryKeyword on this transaction, and any result other than
        /// "true" is thrown.
        /// </summary>
        private static string InfFileAttachCategoryKeyword(int Psh_id, int Com_id, string AtrType_name, string Atr_id, string Fldr_location, string FileDescription, string Category, string Keyword, ref int FileRecId)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            int intFolderRecId;
            int intNextFolderRecId;
            string[] strTemp;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion
                #region Start Transaction

                trnComUpdate = cnCom.BeginTransaction();

                #endregion

                strSql = "select folder_rec_id from InfAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("1");
                    throw ExError;
                }

                if (drdrPointer.IsDBNull(0))
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("2");
                    throw ExError;

                }

                intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());
                drdrPointer.Close();


                if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                {
                    Exception ExError = new Exception("3");
                    throw ExError;
                }

                intNextFolderRecId = intFolderRecId;
                if (Fldr_location != null)
                {
                    // Segments are only looked up here; a missing one throws code "4".
                    strTemp = Fldr_location.Split('\\');
                    for (int i = 0; i < strTemp.Length; i++)
                    {
                        OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intNextFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strTemp[i]);

                        if (tdmsTempFldr.Count != 0)
                            intNextFolderRecId = tdmsTempFldr[0].Rec_ID;
                        else
                        {
                            Exception ExError = new Exception("4");
                            throw ExError;
                        }
                    }
                }

                OIT_FileDataTable tdmsfleTemp = TDmsFile.GetDataByPk(Com_id, cnCom, trnComUpdate, FileRecId);
                if (tdmsfleTemp.Rows.Count == 0)
                {
                    Exception exError = new Exception("5");
                    throw exError;
                }

                // Category and Keyword are passed as given, possibly null when the reaction
                // parameter was empty.
                strRetmsg = TDmsFile.FileAttachWithCategoryKeyword(1, Com_id, tdmsfleTemp[0].Rec_Id, Category, Keyword, true, cnCom, trnComUpdate);
                if (strRetmsg != "true")
                {
                    Exception ExError = new Exception(strRetmsg);
                    throw ExError;
                }


                #region Commit
                trnComUpdate.Commit();
                #endregion

                return (strRetmsg);
            }

            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                // Errors from this method are labelled InfFileAttachCtgKey, a shorter name than
                // the method's own, and unlisted failures carry only their message, without a
                // stack trace.
                String strMyMessage = "Error:<" + "DraraRa" + ".InfFileAttachCtgKey>";
                if (objException.Message == "1")
                {
                    strMyMessage += "\nAttribute is missing.";
                }
                else if (objException.Message == "2")
                {
                    strMyMessage += "\nAttribute is not associated with the Folder.";
                }
                else if (objException.Message == "3")
                {
                    strMyMessage += "\nFolder associated with the Attribute does not exist or is deleted.";
                }
                else if (objException.Message == "4")
                {
                    strMyMessage += "\nFolder specified in the path does not exist.";
                }
                else if (objException.Message == "5")
                {
                    strMyMessage += "\nSpecified File does not exist.";
                }
                else
                {
                    strMyMessage += "\n" + objException.Message;
                }

                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }

        }
        /// <summary>
        /// Makes sure the attribute's folder exists under the right parent and is linked to the
        /// attribute. The parent is Fldr_start, which must exist (code 1), followed by the
        /// Fldr_location segments, created with color "1" where missing. The folder is the one in
        /// the map row when it still exists, else the folder linked by push and attribute id, else
        /// an unlinked child of the parent named after the attribute value, else a new folder or
        /// one from template Tplt_id. It is moved under the parent when needed and, when not the
        /// map row's own, written back to the map row.
        /// </summary>
        private static string InfSynchronizeFolder(int Psh_id, int Com_id, string AtrType_name, string Atr_id, int Fldr_start, string Fldr_location, int Fldr_color, int Tplt_id, int MarkAsKeyword)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            int intCurFolderRecId, intFolderRecId;
            string strFolderName;
            string[] arrFldrNameTemp;
            bool blnFolderExist;
            OIT_FolderDataTable tdmsFolders, tdmsFldrTemp;
            bool blnEntryFound;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                #region Start Transaction
                trnComUpdate = cnCom.BeginTransaction();
                #endregion

                // The start folder is checked before anything is created under it; a missing one
                // is code "1".
                if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, Fldr_start))
                {
                    Exception exError = new Exception("1");
                    throw exError;
                }

                // intCurFolderRecId ends as the parent under which the attribute's folder has to
                // sit.
                intCurFolderRecId = Fldr_start;
                if (Fldr_location != null)
                {

                    arrFldrNameTemp = Fldr_location.Split('\\');
                    // Same get-or-create walk as the file insert: each segment reuses the first
                    // child of that name or creates one named after it.
                    for (int intTemp = 0; intTemp < arrFldrNameTemp.Length; intTemp++)
                    {
                        OIT_FolderDataTable tempStrCount = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intCurFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, arrFldrNameTemp[intTemp]);
                        if (tempStrCount.Count != 0)
                        {
                            intCurFolderRecId = tempStrCount[0].Rec_ID;
                        }
                        else
                        {
                            intCurFolderRecId = TDmsFldr.CreateFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, arrFldrNameTemp[intTemp], false, true, -1, null);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, TDmsFldr.propId.Name, arrFldrNameTemp[intTemp], true, false, true);
                            TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, TDmsFldr.propId.Color, "1", true, false, true);
                        }
                    }
                }

                // -1 means no usable linked folder; it is also set when the linked id names a
                // folder that no longer exists.
                intFolderRecId = -1;
                strSql = "select Atr_value, folder_rec_id from infAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                // The map row is expected to exist; if Read finds none, reading Atr_value throws
                // and the method fails through its catch. The value is the folder name used for
                // searching, creating and moving.
                drdrPointer.Read();
                strFolderName = drdrPointer["Atr_value"].ToString();
                // Ordinal 1 is folder_rec_id in this select, which lists Atr_value first.
                if (!drdrPointer.IsDBNull(1))
                {
                    intFolderRecId = System.Convert.ToInt32(drdrPointer["folder_rec_id"].ToString());
                    drdrPointer.Close();
                    drdrPointer = null;
                    if (!TDmsFldr.FolderExists(Com_id, cnCom, trnComUpdate, intFolderRecId))
                        intFolderRecId = -1;
                }
                else
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }

                // No usable link in the map row: a folder carrying this push and attribute id is
                // looked for before falling back to a same-named or new folder.
                if (intFolderRecId == -1)
                {
                    blnFolderExist = false;
                    // Only the first folder linked by push and attribute id is used.
                    tdmsFolders = TDmsFldr.GetDataByPshAndAtr(Com_id, cnCom, trnComUpdate, Psh_id, Atr_id);
                    if (tdmsFolders.Rows.Count != 0)
                    {
                        blnFolderExist = true;
                        intFolderRecId = tdmsFolders[0].Rec_ID;
                    }

                    if (!blnFolderExist)
                    {
                        tdmsFldrTemp = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intCurFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strFolderName);

                        blnEntryFound = false;
                        // Takes the first same-named child of the parent whose Psh_id and Atr_id
                        // are both null, so a folder already linked to another attribute is never
                        // claimed.
                        for (int intIndex = 0; !blnEntryFound && intIndex < tdmsFldrTemp.Rows.Count; intIndex++)
                        {
                            if ((tdmsFldrTemp[intIndex].IsNull("Psh_id")) && (tdmsFldrTemp[intIndex].IsNull("Atr_id")))
                            {
                                intFolderRecId = tdmsFldrTemp[intIndex].Rec_ID;
                                blnEntryFound = true;
                            }
                        }

                        if (!blnEntryFound)
                        {
                            // Tplt_id -1, the dispatcher's value when no template was given,
                            // creates a plain folder with the attribute link, keyword flag and
                            // Fldr_color; any other id creates the folder from that template.
                            if (Tplt_id == -1)
                            {
                                // Convert.ToBoolean on the integer gives true for any non-zero
                                // MarkAsKeyword.
                                intFolderRecId = TDmsFldr.CreateFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, strFolderName, System.Convert.ToBoolean(MarkAsKeyword), true, Psh_id, Atr_id);
                                TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intFolderRecId, TDmsFldr.propId.Name, strFolderName, true, false, true);
                                TDmsFldr.ChangeFolderProperty(Com_id, cnCom, trnComUpdate, 1, intFolderRecId, TDmsFldr.propId.Color, Fldr_color.ToString(), true, false, true);
                            }
                            else
                            {
                                intFolderRecId = TDmsFldr.InsertTemplate(Com_id, cnCom, trnComUpdate, 1, "admin", intCurFolderRecId, Tplt_id, strFolderName, true, System.Convert.ToBoolean(MarkAsKeyword), Psh_id, Atr_id);
                            }
                        }
                        else
                        {
                            // A found unlinked folder is claimed by writing the push and attribute
                            // id into it.
                            strSql = "update oit_folder set Psh_id = " + Psh_id + ", Atr_id = '" + Atr_id.Replace("'", "''") + "' where (Rec_id = " + intFolderRecId + ")";
                            SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                            SqlComm.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // An existing folder linked by push and attribute is moved under the
                        // parent with the attribute value as its name unless it already is the
                        // first child of that name.
                        tdmsFldrTemp = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intCurFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strFolderName);
                        if (tdmsFldrTemp.Count == 0)
                        {
                            TDmsFldr.MoveFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, intFolderRecId, strFolderName, true, 1);
                        }
                        else if (tdmsFldrTemp[0].Rec_ID != intFolderRecId)
                        {
                            TDmsFldr.MoveFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, intFolderRecId, strFolderName, true, 1);
                        }
                    }

                    // Stores the chosen folder id in the Folder-purpose map row, so the next run
                    // finds it directly.
                    strSql = "update infAtrMap_AttributeMap set folder_rec_id = " + intFolderRecId + " where ((Psh_id = " + Psh_id + ")" +
                     "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                     "and(Atr_purpose = '" + "Folder".Replace("'", "''") + "')" +
                     "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    SqlComm.ExecuteNonQuery();
                }
                else
                {
                    // The map row's folder still exists: it is moved only when the parent has no
                    // child of that name or its first such child is a different folder, e.g. after
                    // the attribute value or Fldr_location changed.
                    tdmsFldrTemp = TDmsFldr.GetDataByPk(Com_id, cnCom, trnComUpdate, intCurFolderRecId)[0].GetChildFoldersByName(Com_id, cnCom, trnComUpdate, strFolderName);
                    if (tdmsFldrTemp.Count == 0)
                    {
                        TDmsFldr.MoveFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, intFolderRecId, strFolderName, true, 1);
                    }
                    else if (tdmsFldrTemp[0].Rec_ID != intFolderRecId)
                    {
                        TDmsFldr.MoveFolder(Com_id, cnCom, trnComUpdate, 1, intCurFolderRecId, intFolderRecId, strFolderName, true, 1);
                    }
                }


                #region Commit
                trnComUpdate.Commit();
                #endregion
                return (strRetmsg);

            }
            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfSynchronizeFolder>";
                // Code "1" is the missing start folder; other messages pass through.
                if (objException.Message == "1")
                {
                    strMyMessage += "\nStart Folder is missing or deleted.";
                }
                else
                {
                    strMyMessage += "\n" + objException.Message;
                }

                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }

        }

        /// <summary>
        /// Keeps a keyword for the attribute's Keyword-purpose map row in category Category. The
        /// keyword text is the row's Atr_value; the category is found by value or created, the
        /// keyword is found in it or created, and its id is stored in the map row. When the id
        /// differs from the one stored before, the highest-level parent of the attribute in the
        /// matrix is found and, if it has a linked folder, oit_sp_AttachKeyword is called with that
        /// folder and the old and new keyword ids. Returns "true" or throws.
        /// </summary>
        private static string InfAddKeywordToDomain(int Psh_id, int Com_id, string AtrType_name, string Atr_id, string Category)
        {
            SqlConnection cnCom = null;
            SqlTransaction trnComUpdate = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            string strSql = null;
            string strRetmsg = "true";
            int intOldKeywordRecId;
            string strOldKeyword;
            int intCatId;
            int intNewKeywordRecId;
            int intFolderRecIdNew;
            OIT_KeywordCategoryDataTable tdmsKeyCatData;
            OIT_KeywordDataTable tdmsKeywordData;

            try
            {
                #region Get Company Connection
                cnCom = OITDatabase.GetComConnectionForWindows(cnCom, trnComUpdate, Com_id);
                #endregion

                #region Start Transaction
                trnComUpdate = cnCom.BeginTransaction();
                #endregion

                // -1 stands for no keyword linked before; it is what oit_sp_AttachKeyword receives
                // as the old id in that case.
                intOldKeywordRecId = -1;
                strSql = "select Atr_value, keyword_rec_id from infAtrMap_AttributeMap where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Keyword".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                drdrPointer = SqlComm.ExecuteReader();
                // The map row is expected to exist; if Read finds none, reading Atr_value throws
                // and the call fails through the catch.
                drdrPointer.Read();
                strOldKeyword = drdrPointer["Atr_value"].ToString();

                // Ordinal 1 is keyword_rec_id; a null leaves the old id at -1.
                if (!drdrPointer.IsDBNull(1))
                {
                    intOldKeywordRecId = System.Convert.ToInt32(drdrPointer["keyword_rec_id"].ToString());

                    drdrPointer.Close();
                    drdrPointer = null;

                    string strCurrentKeyword = TDmsKey.GetDataByPk(Com_id, cnCom, trnComUpdate, intOldKeywordRecId)[0].Keyword;
                }
                else
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }

                // The category is matched by its value; when none matches it is created and
                // reloaded by its new id so that tdmsKeyCatData[0] is valid below.
                tdmsKeyCatData = TDmsCtg.GetDataByVal(Com_id, cnCom, trnComUpdate, Category);
                if (tdmsKeyCatData.Count == 0)
                {
                    intCatId = TDmsCtg.CreateCategory(Com_id, cnCom, trnComUpdate, Category, 1, true);
                    tdmsKeyCatData = TDmsCtg.GetDataByPk(Com_id, cnCom, trnComUpdate, intCatId);
                }
                else
                {
                    intCatId = tdmsKeyCatData[0].Rec_Id;
                }
                // The keyword is searched only within that category, so the same text in another
                // category is not reused.
                tdmsKeywordData = tdmsKeyCatData[0].GetKeyByKeyVal(Com_id, cnCom, trnComUpdate, strOldKeyword);
                if (tdmsKeywordData.Count == 0)
                {
                    intNewKeywordRecId = TDmsKey.CreateKeyword(Com_id, cnCom, trnComUpdate, intCatId, strOldKeyword, 1, true);
                }
                else
                {
                    intNewKeywordRecId = tdmsKeywordData[0].Rec_ID;
                }

                // Written every time, even when the id is unchanged.
                strSql = "update infAtrMap_AttributeMap set keyword_rec_id = " + intNewKeywordRecId + " where ((Psh_id = " + Psh_id + ")" +
                "and(AtrType_name = '" + AtrType_name.Replace("'", "''") + "')" +
                "and(Atr_purpose = '" + "Keyword".Replace("'", "''") + "')" +
                 "and(Atr_id = '" + Atr_id.Replace("'", "''") + "'))";

                SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                SqlComm.ExecuteNonQuery();

                // Folder keyword links are only touched when the keyword id changed; with no
                // previous keyword, -1 always differs from the new id.
                if (intOldKeywordRecId != intNewKeywordRecId)
                {
                    // Ordering by Relative_Level_No descending puts the ancestor at the highest
                    // level first, and only that first row is read.
                    strSql = "select Atr_id_p, AtrType_name_p from InfAtrMax_AttributeMatrix where ((Psh_id = {0})and(Atr_id_c = '{1}')and(AtrType_name_c = '{2}')) order by Relative_Level_No desc";
                    strSql = string.Format(strSql, Psh_id, Atr_id.Replace("'", "''"), AtrType_name.Replace("'", "''"));
                    SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                    drdrPointer = SqlComm.ExecuteReader();

                    drdrPointer.Read();

                    // Ordinal 0 is Atr_id_p; a null parent leaves folder keywords unchanged.
                    if (!drdrPointer.IsDBNull(0))
                    {
                        string strAtrIdParent, strAtrTypeNameParent;
                        strAtrIdParent = drdrPointer["Atr_id_p"].ToString();
                        strAtrTypeNameParent = drdrPointer["AtrType_name_p"].ToString();

                        drdrPointer.Close();
                        drdrPointer = null;

                        // The ancestor's Folder-purpose map row gives the folder to which the
                        // keyword change applies.
                        strSql = "select folder_rec_id from InfAtrMap_AttributeMap where ((Psh_id = {0})and(Atr_id = '{1}')and(AtrType_name = '{2}')and(Atr_purpose = 'Folder'))";
                        strSql = string.Format(strSql, Psh_id, strAtrIdParent.Replace("'", "''"), strAtrTypeNameParent.Replace("'", "''"));

                        SqlComm = new SqlCommand(strSql, cnCom, trnComUpdate);
                        drdrPointer = SqlComm.ExecuteReader();

                        if (drdrPointer.Read())
                        {
                            if (!drdrPointer.IsDBNull(0))
                            {

                                intFolderRecIdNew = System.Convert.ToInt32(drdrPointer[0].ToString());
                                drdrPointer.Close();
                                drdrPointer = null;
                                // Called with login 1 and IsAuto "1", the ancestor's folder, and
                                // the old and new keyword ids.
                                SqlCommand sqlParentObjComm = new SqlCommand("oit_sp_AttachKeyword", cnCom, trnComUpdate);
                                sqlParentObjComm.CommandType = CommandType.StoredProcedure;
                                sqlParentObjComm.Parameters.AddWithValue("@ComId", Com_id);
                                sqlParentObjComm.Parameters.AddWithValue("@LoginId", 1);
                                sqlParentObjComm.Parameters.AddWithValue("@IsAuto", "1");
                                sqlParentObjComm.Parameters.AddWithValue("@FolderRecId", intFolderRecIdNew);

                                sqlParentObjComm.Parameters.AddWithValue("@KeywordRecIdOld", intOldKeywordRecId);
                                sqlParentObjComm.Parameters.AddWithValue("@KeywordRecIdNew", intNewKeywordRecId);
                                sqlParentObjComm.ExecuteNonQuery();
                                sqlParentObjComm.Dispose();
                                sqlParentObjComm = null;
                            }
                            else
                            {
                                drdrPointer.Close();
                                drdrPointer = null;
                            }
                        }
                        else
                        {
                            drdrPointer.Close();
                            drdrPointer = null;
                        }


                    }
                    else
                    {
                        drdrPointer.Close();
                        drdrPointer = null;
                    }
                }

                #region Commit
                trnComUpdate.Commit();
                #endregion
                return (strRetmsg);

            }
            catch (Exception objException)
            {
                #region Exception

                if (trnComUpdate != null)
                    trnComUpdate.Rollback();

                String strMyMessage = "Error:<" + "DraraRa" + ".InfAddKeywordToDomain>" + "\n" + objException.Message;
                Exception objNewException = new Exception(strMyMessage);
                throw objNewException;

                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                if (trnComUpdate != null)
                    trnComUpdate.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
            }

        }


        /// <summary>
        /// Dispatches one reaction by name, compared without regard to case, to the matching Inf*
        /// method, unpacking its parameters by position from alParamValue starting at index 1. Null
        /// entries stand for empty parameter expressions; optional ones stay null and required ones
        /// throw when read. Ids are trimmed and names and descriptions are passed through
        /// TDmsFldr.ReturnValidFileFolderName. The called method's own return value is ignored:
        /// success returns "true", and any exception comes back as an error string listing every
        /// parameter name and value.
        /// </summary>
        private static string OITSynchronize(int Psh_id, string ReactType_name, ArrayList alParamName, ArrayList alParamValue, string WinFldrNamePath, DataSet dsetOutput, ref int FileRecId)
        {
            string strRetmsg;
            strRetmsg = "true";
            try
            {
                // Index 1 is the company id in every branch; index 0 is not read here.
                if (ReactType_name.ToLower() == "InfImportAttribute".ToLower())
                {
                    int Com_id = Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_purpose = alParamValue[3].ToString();
                    string Atr_value = alParamValue[4].ToString().Trim();
                    string Atr_id = alParamValue[5].ToString().Trim();
                    string Atr_id_p = null;
                    string AtrType_name_p = null;
                    string Atr_id_old = null;

                    // Positions 6 to 8 are optional; only non-null entries are trimmed, and a null
                    // Atr_id_old selects the plain update in InfImportAttribute.
                    if (alParamValue[6] != null)
                    {
                        Atr_id_p = alParamValue[6].ToString().Trim();
                    }
                    if (alParamValue[7] != null)
                    {
                        AtrType_name_p = alParamValue[7].ToString().Trim();
                    }
                    if (alParamValue[8] != null)
                    {
                        Atr_id_old = alParamValue[8].ToString().Trim();
                    }

                    // Only Folder-purpose values are cleaned with ReturnValidFileFolderName,
                    // because they become folder names.
                    if (Atr_purpose.ToLower() == "Folder".ToLower())
                        Atr_value = TDmsFldr.ReturnValidFileFolderName(Atr_value);


                    InfImportAttribute(Psh_id, Com_id, AtrType_name, Atr_purpose, Atr_value, Atr_id, Atr_id_p, AtrType_name_p, Atr_id_old);
                }
                else if (ReactType_name.ToLower() == "InfDeleteAttribute".ToLower())
                {
                    int Com_id = Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    int Fldr_start = Convert.ToInt32(alParamValue[4].ToString());

                    InfDeleteAttribute(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_start);
                }
                else if (ReactType_name.ToLower() == "InfSynchronizeFolder".ToLower())
                {
                    int Com_id = Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    int Fldr_start = Convert.ToInt32(alParamValue[4].ToString());
                    string Fldr_location = null;
                    if (alParamValue[5] != null)
                    {
                        Fldr_location = alParamValue[5].ToString();
                    }
                    int Fldr_color = 1;
                    // Position 6 is read without a null check, so an empty color expression makes
                    // ToString throw and the call return an error; the same holds for position 8.
                    Fldr_color = Convert.ToInt32(alParamValue[6].ToString());
                    int Tplt_id = -1;
                    // A null template position leaves Tplt_id at -1, which InfSynchronizeFolder
                    // treats as no template.
                    if (alParamValue[7] != null)
                    {
                        Tplt_id = Convert.ToInt32(alParamValue[7].ToString());
                    }
                    int MarkAsKeyword = Convert.ToInt32(alParamValue[8].ToString());
                    InfSynchronizeFolder(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_start, Fldr_location, Fldr_color, Tplt_id, MarkAsKeyword);
                }
                else if (ReactType_name.ToLower() == "InfAddKeywordToDomain".ToLower())
                {
                    int Com_id = Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    string Category = null;
                    Category = alParamValue[4].ToString();

                    InfAddKeywordToDomain(Psh_id, Com_id, AtrType_name, Atr_id, Category);
                }
                else if (ReactType_name.ToLower() == "InfInsertFileForEntity".ToLower())
                {
                    int Com_id = Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    string Fldr_location = null;
                    if (alParamValue[4] != null)
                    {
                        Fldr_location = alParamValue[4].ToString();
                    }
                    string FileNamePath = null;
                    if (alParamValue[5] != null)
                    {
                        FileNamePath = alParamValue[5].ToString();
                        // A relative file path is taken relative to WinFldrNamePath, the Location
                        // of the monitored folder passed down from OITProcessXml; e.g. scan.pdf
                        // becomes Location\scan.pdf.
                        if (!Path.IsPathRooted(FileNamePath))
                        {
                            FileNamePath = Path.Combine(WinFldrNamePath, FileNamePath);
                        }
                    }
                    string FileDescription = null;
                    if (alParamValue[6] != null)
                    {
                        FileDescription = alParamValue[6].ToString();
                    }
                    // The description is cleaned even when it is null; the other file branches
                    // below do the same.
                    FileDescription = TDmsFldr.ReturnValidFileFolderName(FileDescription);
                    string DocType = null;
                    if (alParamValue[7] != null)
                    {
                        DocType = alParamValue[7].ToString();
                    }
                    string Handle = null;
                    if (alParamValue[8] != null)
                    {
                        Handle = alParamValue[8].ToString();
                    }

                    InfInsertFileForEntity(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_location, FileNamePath, FileDescription, DocType, dsetOutput, Handle, ref FileRecId);
                }
                else if (ReactType_name.ToLower() == "InfFileAttachCategoryKeyword".ToLower())
                {
                    int Com_id = System.Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    string Fldr_location = null;
                    if (alParamValue[4] != null)
                    {
                        Fldr_location = alParamValue[4].ToString();
                    }
                    string FileDescription = null;
                    if (alParamValue[5] != null)
                    {
                        FileDescription = alParamValue[5].ToString();
                    }
                    FileDescription = TDmsFldr.ReturnValidFileFolderName(FileDescription);
                    string Category = null;
                    if (alParamValue[6] != null)
                    {
                        Category = alParamValue[6].ToString();
                    }
                    string Keyword = null;
                    if (alParamValue[7] != null)
                    {
                        Keyword = alParamValue[7].ToString();
                    }

                    InfFileAttachCategoryKeyword(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_location, FileDescription, Category, Keyword, ref FileRecId);

                }
                else if (ReactType_name.ToLower() == "InfFileAttachDocumentAttribute".ToLower())
                {
                    int Com_id = System.Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    string Fldr_location = null;
                    if (alParamValue[4] != null)
                    {
                        Fldr_location = alParamValue[4].ToString();
                    }
                    string FileDescription = null;
                    if (alParamValue[5] != null)
                    {
                        FileDescription = alParamValue[5].ToString();
                    }
                    FileDescription = TDmsFldr.ReturnValidFileFolderName(FileDescription);
                    string Document_attribute = null;
                    if (alParamValue[6] != null)
                    {
                        Document_attribute = alParamValue[6].ToString();
                    }
                    string Attribute_value = null;
                    if (alParamValue[7] != null)
                    {
                        Attribute_value = alParamValue[7].ToString();
                    }
                    InfFileAttachDocumentAttribute(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_location, FileDescription, Document_attribute, Attribute_value, ref FileRecId);

                }
                else if (ReactType_name.ToLower() == "InfCalculateAttributeValues".ToLower())
                {
                    int Com_id = System.Convert.ToInt32(alParamValue[1].ToString());
                    string AtrType_name = alParamValue[2].ToString();
                    string Atr_id = alParamValue[3].ToString().Trim();
                    string Fldr_location = null;
                    if (alParamValue[4] != null)
                    {
                        Fldr_location = alParamValue[4].ToString();
                    }
                    string FileDescription = null;
                    if (alParamValue[5] != null)
                    {
                        FileDescription = alParamValue[5].ToString();
                    }
                    FileDescription = TDmsFldr.ReturnValidFileFolderName(FileDescription);

                    InfCalculateAttributeValues(Psh_id, Com_id, AtrType_name, Atr_id, Fldr_location, FileDescription, ref FileRecId);
                }
                else
                {
                    //Invalid function
                    Exception ExError = new Exception("1");
                    throw ExError;
                }
                return (strRetmsg);
            }
            catch (Exception objException)
            {
                #region Exception
                // Code "1" is an unknown reaction name; any other failure keeps its message and
                // stack trace.
                string strMyMessage = "Error:<" + "DraraRa" + ".OITSynchronize>";
                if (objException.Message == "1")
                    strMyMessage += "\nInvalid call to the function.";
                else
                    strMyMessage += "\n" + objException.Message + objException.StackTrace;

                strMyMessage += "\nFailed to synchronize nordetra Database...\nFollowing function failed...\nFunction: " + ReactType_name + "\nParameters: ";
                // Lists each parameter on its own line as name, two tabs and value, or null;
                // alParamName and alParamValue are filled together in OITProcessData, so they have
                // the same length.
                for (int intTemp = 0; intTemp < alParamValue.Count; intTemp++)
                {
                    strMyMessage += "\n" + alParamName[intTemp].ToString() + ":\t\t";
                    if (alParamValue[intTemp] == null)
                        strMyMessage += "null";
                    else
                        strMyMessage += alParamValue[intTemp].ToString();
                }

                // The error is returned, not thrown, so OITProcessData can decide from
                // ProceedOnFailure whether to go on.
                strRetmsg = strMyMessage;
                #endregion
                return (strRetmsg);
            }
        }
        /// <summary>
        /// Inserts one file described by a file node into a company database. The node's source
        /// table gives the path, description and delete flag, destination gives the company and
        /// folder, and categorykeyword is handed to the insert. The company is the monitored
        /// folder's Com_id or, when that is null, the active company named by targetdb; the target
        /// folder is resolved from starttype and location, and missing subfolders are created. A
        /// Retry: result from the insert rolls back and repeats the pass, and failures come back as
        /// error strings ending in the node's XML.
        /// </summary>
        private static string OITProcessNativeData(int WinFldr_id, DataSet dstXml, string strXml)
        {
            string strRetmsg = "true";
            SqlConnection cnMaster = null;
            DataTable dtblSource = null;
            DataTable dtblDestination = null;
            DataTable dtblCategKwd = null;
            SqlConnection cnCom = null;
            SqlTransaction sqltran = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            bool blnRetry = false;
            int intComId = -1;
            int intFldrId = -1;
            string[] strTemp = null;
            int intCurPathPos = 0;
            try
            {
                #region CheckInfo

                dtblSource = dstXml.Tables["source"];
                dtblDestination = dstXml.Tables["destination"];
                dtblCategKwd = dstXml.Tables["categorykeyword"];

                //Get Connection
                cnMaster = OITDatabase.GetMasterConnectionForWindows();

                //Check Whether Job is Not Null or 0 bytes
                if (!File.Exists(dtblSource.Rows[0]["namepath"].ToString()))
                {
                    // A missing file is reported with code "1", the same code as a zero-length
                    // file.
                    Exception ExError = new Exception("1");
                    throw ExError;
                }

                FileInfo objFileInfo = new FileInfo(dtblSource.Rows[0]["namepath"].ToString());

                // Empty files are rejected with code "1" and files without an extension with code
                // "7"; a blank description is replaced by the file name with its extension.
                if (objFileInfo.Length == 0)
                {
                    Exception ExError = new Exception("1");
                    throw ExError;
                }
                else if ((objFileInfo.Extension == null) || (objFileInfo.Extension == ""))
                {
                    Exception ExError = new Exception("7");
                    throw ExError;
                }
                else if (dtblSource.Rows[0]["description"] == null || dtblSource.Rows[0]["description"].ToString().Trim() == "")
                {
                    dtblSource.Rows[0]["description"] = objFileInfo.Name;
                }


                //Check Whether Target Company is Specified or Not
                string strKeyVal = dtblDestination.Rows[0]["starttype"].ToString();
                // Location is split on backslashes; the first segment is read according to
                // starttype, and segments from the second on are subfolders. E.g. recid with
                // 42\Inbox\Scans starts at folder 42 and goes to Inbox, then to Scans.
                string strLocation = dtblDestination.Rows[0]["location"].ToString();
                strTemp = strLocation.Split('\\');


                // A company set on the monitored folder wins over targetdb in the XML; targetdb is
                // consulted only when Com_id is null.
                string strSql = "select Com_id from InfWinFldr_WindowsFolder where (WinFldr_id = {0})";
                strSql = string.Format(strSql, WinFldr_id);
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();
                drdrPointer.Read();
                if (!drdrPointer.IsDBNull(drdrPointer.GetOrdinal("Com_id")))
                {
                    intComId = Convert.ToInt32(drdrPointer["Com_id"]);
                    drdrPointer.Close();
                    drdrPointer = null;
                }
                else
                {
                    drdrPointer.Close();
                    drdrPointer = null;


                    // Without a company on the folder, an empty targetdb is code "2".
                    if (dtblDestination.Rows[0]["targetdb"].ToString() == "")
                    {
                        Exception ExError = new Exception("2");
                        throw ExError;
                    }

                    string destDb = dtblDestination.Rows[0]["targetdb"].ToString();
                    // Only an active, online company of type 'L' with that database name is
                    // accepted; no match is code "3".
                    strSql = "select Com_id from Com_Company where (Com_db = '{0}') and (Com_isactive = 1) and (IsOffline = 0) and (Com_type = 'L')";
                    strSql = string.Format(strSql, destDb.Replace("'", "''"));
                    SqlComm = new SqlCommand(strSql, cnMaster);

                    drdrPointer = SqlComm.ExecuteReader();

                    if (drdrPointer.Read())
                    {
                        intComId = Convert.ToInt32(drdrPointer["Com_id"]);
                        drdrPointer.Close();
                        drdrPointer = null;
                    }
                    else
                    {
                        drdrPointer.Close();
                        drdrPointer = null;
                        Exception ExError = new Exception("3");
                        throw ExError;
                    }
                }


                // The company is checked again by id, so a Com_id taken from the folder row must
                // also name an existing, active company, else code "3".
                Com_CompanyDataTable tdmsComData = TAdmCom.GetDataByPk(cnMaster, null, intComId);
                if ((tdmsComData.Count == 0) || (!tdmsComData[0].Com_isactive))
                {
                    Exception ExError = new Exception("3");
                    throw ExError;
                }


                //Check Whether Target Folder is valid and Active is Specified or Not
                cnCom = OITDatabase.GetComConnectionForWindows(cnMaster, null, intComId);
                #endregion

                // Each pass opens a new transaction on the same company connection, so a retried
                // pass rebuilds the folder path and the insert from scratch.
                do
                {
                    #region Start Transaction

                    sqltran = cnCom.BeginTransaction();

                    #endregion

                    #region Switch
                    //Switch Case - Start - Third Step is to Get Destination Folder	
                    if (strKeyVal.ToLower() == "absolutepath")
                    {
                        // absolutepath starts at folder record 1 and ignores the first segment of
                        // the location.
                        intFldrId = 1;
                    }
                    else if (strKeyVal.ToLower() == "recid")
                    {
                        // recid reads the first segment as a folder id; a non-numeric segment
                        // throws a conversion error, and an id with no folder is code "4".
                        intFldrId = Convert.ToInt32(strTemp[0]);
                        OIT_FolderDataTable tdmsFldrEx = TDmsFldr.GetDataByPk(intComId, cnCom, sqltran, Convert.ToInt32(intFldrId));
                        if (tdmsFldrEx.Count == 0)
                        {
                            Exception ExError = new Exception("4");
                            throw ExError;
                        }
                    }
                    else if (strKeyVal.ToLower() == "foldername")
                    {
                        // foldername cleans the first segment and looks it up with
                        // GetDataByActiveSiteCabFldrName; blank after cleaning is code "6", no
                        // match is code "5".
                        strTemp[0] = TDmsFldr.ReturnValidFileFolderName(strTemp[0]);
                        if (strTemp[0].Trim() == "")
                        {
                            Exception ExError = new Exception("6");
                            throw ExError;
                        }

                        OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByActiveSiteCabFldrName(intComId, cnCom, sqltran, strTemp[0]);

                        if (tdmsTempFldr.Count == 0)
                        {
                            Exception ExError = new Exception("5");
                            throw ExError;
                        }

                        intFldrId = tdmsTempFldr[0].Rec_ID;
                    }

                    //Fourth Step is to Get/Insert Destination Path
                    for (intCurPathPos = 1; intCurPathPos < strTemp.Length; intCurPathPos++)
                    {
                        // Each later segment is cleaned and must not be blank, so a doubled or
                        // trailing backslash fails with code "6" here; existing children are
                        // reused and missing ones created with color "1".
                        strTemp[intCurPathPos] = TDmsFldr.ReturnValidFileFolderName(strTemp[intCurPathPos]);

                        if (strTemp[intCurPathPos].Trim() == "")
                        {
                            Exception ExError = new Exception("6");
                            throw ExError;
                        }

                        OIT_FolderDataTable tdmsTempFldr = TDmsFldr.GetDataByPk(intComId, cnCom, sqltran, intFldrId)[0].GetChildFoldersByName(intComId, cnCom, sqltran, strTemp[intCurPathPos]);
                        if (tdmsTempFldr.Count == 0)
                        {
                            intFldrId = TDmsFldr.CreateFolder(intComId, cnCom, sqltran, 1, intFldrId, strTemp[intCurPathPos], false, true, -1, null);
                            TDmsFldr.ChangeFolderProperty(intComId, cnCom, sqltran, 1, intFldrId, TDmsFldr.propId.Name, strTemp[intCurPathPos], true, false, true);
                            TDmsFldr.ChangeFolderProperty(intComId, cnCom, sqltran, 1, intFldrId, TDmsFldr.propId.Color, "1", true, false, true);
                        }
                        else
                        {
                            intFldrId = tdmsTempFldr[0].Rec_ID;
                        }
                    }
                    #endregion

                    // InsertFileWithCtgKwd receives this connection and transaction, the delete
                    // flag, and blnRetry, which is true on a repeated pass.
                    string strRetVal;
                    //Insert File
                    strRetVal = TDmsFile.InsertFileWithCtgKwd(1, intComId, intFldrId, dtblSource.Rows[0]["namepath"].ToString(), dtblSource.Rows[0]["description"].ToString(), dtblCategKwd, true, cnCom, sqltran, dtblSource.Rows[0]["delete"].ToString(), blnRetry);

                    // Cleared right after the call so that only a new Retry: result can start
                    // another pass.
                    blnRetry = false;
                    // The length test guards Substring(0, 6); a result of six characters or more
                    // is classified by its first six, e.g. "true" is too short and counts as
                    // success, "Retry: ..." repeats the pass and "Error: ..." is thrown.
                    if (strRetVal.Length > 5)
                    {
                        if (strRetVal.Substring(0, 6) == "Retry:")
                        {
                            // Rolls back everything of this pass, including folders it created,
                            // before continue jumps to the loop condition.
                            if (sqltran != null && sqltran.Connection != null)
                                sqltran.Rollback();

                            blnRetry = true;
                            continue;
                        }

                        if (strRetVal.Substring(0, 6) == "Error:")
                        {
                            Exception ExError = new Exception(strRetVal);
                            throw ExError;
                        }
                    }

                    // Any result that is neither Retry: nor Error: is treated as success and
                    // committed.
                    sqltran.Commit();

                    // The source file is deleted only when the node's delete value is "1", and
                    // only after the commit.
                    if (dtblSource.Rows[0]["delete"].ToString() == "1")
                    {
                        System.IO.File.Delete(dtblSource.Rows[0]["namepath"].ToString());
                    }

                } while (blnRetry);

                return (strRetmsg);

            }
            catch (Exception objException)
            {
                #region Rollback
                // Rolls back only a transaction that is still active; SqlTransaction sets
                // Connection to null once it has been committed or rolled back.
                if (sqltran != null && sqltran.Connection != null)
                    sqltran.Rollback();
                #endregion

                #region Exception

                // Each code gets its own text, and every message ends with the node's XML so the
                // failing file can be identified.
                if (objException.Message == "1")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    strRetmsg += "\nFile Not Found or size 0 bytes <" + dtblSource.Rows[0]["namepath"] + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "2")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    strRetmsg += "\nTarget Company is not specified.";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "3")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    // intComId is still -1 when the targetdb lookup found nothing.
                    strRetmsg += "\nTarget Company specified is inactive or does not exists. <" + intComId + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "4")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    strRetmsg += "\nTarget Folder specified is inactive or is deleted. <" + intFldrId + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "5")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    strRetmsg += "\nTarget Folder specified is inactive or is deleted. <" + strTemp[0].ToString() + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "6")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    // intCurPathPos is 0 when the foldername segment was blank and the failing
                    // index when a later segment was, so the message names the segment that
                    // failed.
                    strRetmsg += "\nTarget Folder specified results into empty spaces. <" + strTemp[intCurPathPos].ToString() + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else if (objException.Message == "7")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>";
                    strRetmsg += "\nUnable to insert file without extension. <" + dtblSource.Rows[0]["namepath"] + ">";
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                else
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessNativeData>" + "\n" + objException.Message + "\n\n\n" + objException.StackTrace;
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }

                // The error goes back as a string; OITProcessNativeXml turns any result other than
                // "true" into an exception.
                return (strRetmsg);
                #endregion
            }
            finally
            {
                // All three objects are released here on every path, whether the pass committed,
                // retried or failed.
                if (sqltran != null)
                    sqltran.Dispose();
                if (cnCom != null)
                {
                    cnCom.Close();
                    cnCom.Dispose();
                }
                if (cnMaster != null)
                {
                    cnMaster.Close();
                    cnMaster.Dispose();
                }
            }
        }
        /// <summary>
        /// Runs the reactions configured for one /OIT/data node. From the master database it
        /// resolves the source database of the node's application element (code 1), the push that
        /// ties it to the monitored folder (2), the entity type, where an unknown type ends the
        /// call with "true" and nothing run, and the action's Act_id (4). Reactions run in
        /// OrderOfExecution; a PreExecute expression evaluating to "0" skips one, and parameter
        /// expressions are evaluated with OITParser against the attribute table. Errors are
        /// collected in errormsg and stop the run unless ProceedOnFailure is set.
        /// </summary>
        private static string OITProcessData(int App_id, int Xsl_id, string Location, int WinFldr_id, DataSet dstXml, string strXml, out string errormsg, DataSet dsetOutput, ref int startFrom, ref int currentOpr)
        {
            string strRetmsg = "true";
            SqlConnection cnMaster = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            DataTable dtblApplication, dtblEntity, dtblAttribute;
            string srcDb = null;
            int iSrcDbId = -1;
            int iPush_id = -1;
            string strEntityType = null;
            string strAction = null;
            int iEtyType_Id = -1;
            int iAct_id = -1;

            // errormsg starts empty and grows with each failing reaction, so OITProcessXml can
            // tell that something failed even when the last reaction succeeded.
            errormsg = "";
            try
            {
                #region CheckInfo

                dtblApplication = dstXml.Tables["application"];
                dtblEntity = dstXml.Tables["entity"];
                dtblAttribute = dstXml.Tables["attribute"];

                //Get Connection
                cnMaster = OITDatabase.GetMasterConnectionForWindows();

                srcDb = dtblApplication.Rows[0]["database"].ToString();

                //Check Whether Valid Source Db is Specified or Not
                string strSql = "select SrcDb_id from InfSrcDb_SourceDb where ((App_id = {0}) and (SrcDb_name = '{1}') and (IsActive = 1))";
                strSql = string.Format(strSql, App_id, srcDb.Replace("'", "''"));
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();

                // No active source database with that name for App_id: code "1".
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("1");
                    throw ExError;
                }


                // The source database id is what links the application's database to a push.
                iSrcDbId = Convert.ToInt32(drdrPointer["SrcDb_id"]);

                drdrPointer.Close();
                drdrPointer = null;

                strSql = "select Psh_id from InfPshSrcDb_PushSourceDb where ((WinFldr_id = {0}) and (SrcDb_id = {1}))";
                strSql = string.Format(strSql, WinFldr_id, iSrcDbId);
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();

                // The source database must be linked to this monitored folder through a push;
                // otherwise code "2".
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("2");
                    throw ExError;
                }

                // The push id is used to find the action and is passed to every expression
                // evaluation and every reaction.
                iPush_id = Convert.ToInt32(drdrPointer["Psh_id"]);

                drdrPointer.Close();
                drdrPointer = null;

                strEntityType = dtblEntity.Rows[0]["type"].ToString();
                strAction = dtblEntity.Rows[0]["action"].ToString();

                strSql = "select EtyType_id from InfEtyType_EntityType where ((App_id = {0})and(EtyType_name = '{1}'))";
                strSql = string.Format(strSql, App_id, strEntityType.Replace("'", "''"));
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();

                // An entity type not configured for the application is not an error: the call
                // returns "true" and runs no reactions.
                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    return (strRetmsg);
                }


                iEtyType_Id = Convert.ToInt32(drdrPointer["EtyType_id"]);

                drdrPointer.Close();
                drdrPointer = null;


                // The subselect picks the push's action for the action type named by the entity's
                // action; no matching action type row is code "4".
                strSql = "select (select Act_id from InfAct_Action where ((InfAct_Action.Psh_id = {0})and(InfAct_Action.ActType_id = InfActType_ActionType.ActType_id))) as Act_id from InfActType_ActionType where ((EtyType_id = {1})and(ActType_name = '{2}'))";

                strSql = string.Format(strSql, iPush_id, iEtyType_Id, strAction.Replace("'", "''"));
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();

                if (!drdrPointer.Read())
                {
                    drdrPointer.Close();
                    drdrPointer = null;
                    Exception ExError = new Exception("4");
                    throw ExError;
                }


                iAct_id = Convert.ToInt32(drdrPointer["Act_id"]);

                drdrPointer.Close();
                drdrPointer = null;
                DataSet dstReactions;
                SqlDataAdapter da;
                #endregion

                // Loads the action's reactions in execution order, with each reaction's type name,
                // ProceedOnFailure flag and optional PreExecute expression.
                strSql = "select React_id, ReactType_id, OrderOfExecution, ProceedOnFailure, PreExecute, (select ReactType_name from InfReactType_ReactionType where (InfReactType_ReactionType.ReactType_id = InfReact_Reaction.ReactType_id)) as ReactType_name from InfReact_Reaction where (Act_id = {0}) order by OrderOfExecution";
                strSql = string.Format(strSql, iAct_id);

                SqlComm = new SqlCommand(strSql, cnMaster);
                da = new SqlDataAdapter(SqlComm);

                dstReactions = new DataSet();
                da.Fill(dstReactions);

                // Shared by all reactions of this node and passed by reference, so a file id set
                // by one reaction is seen by the next; it starts at 0 for each node.
                int intFileRecId = 0;
                // DefaultView has no sort or filter set, so rows are visited in the order the
                // query returned them.
                for (int iReactionCount = 0; iReactionCount < dstReactions.Tables[0].DefaultView.Count; iReactionCount++)
                {
                    DataRow drowReaction = dstReactions.Tables[0].DefaultView[iReactionCount].Row;

                    // A reaction skipped here does not advance currentOpr, so operation numbers
                    // count only reactions whose condition passed or which have none.
                    if (!drowReaction.IsNull("PreExecute"))
                    {
                        #region Evaluate Pre Execute
                        //Evaluate Expression
                        OITParser objParser = new OITParser();
                        // Calculate evaluates the expression for this push against the node's
                        // attribute table; only the exact result "0" skips the reaction.
                        string strPreExecute = objParser.Calculate(iPush_id, dtblAttribute, drowReaction["PreExecute"].ToString());
                        if (strPreExecute == "0")
                            continue;
                        #endregion
                    }

                    int intRact_id = Convert.ToInt32(drowReaction["React_id"].ToString());
                    int intReactType_id = Convert.ToInt32(drowReaction["ReactType_id"].ToString());
                    string strReactType_name = drowReaction["ReactType_name"].ToString();

                    // Parameters come in OrderOfParam order, which is the position OITSynchronize
                    // reads them by.
                    strSql = "select ReactParam_id, ParamExpr, (select ReactTypeParam_name from InfReactTypeParam_ReactionTypeParameter where (InfReactTypeParam_ReactionTypeParameter.ReactTypeParam_id = InfReactParam_ReactionParameter.ReactTypeParam_id)) as ReactTypeParam_name from InfReactParam_ReactionParameter where (React_id = {0}) order by OrderOfParam";
                    strSql = string.Format(strSql, intRact_id);

                    SqlComm = new SqlCommand(strSql, cnMaster);
                    da = new SqlDataAdapter(SqlComm);

                    DataSet dstReactionParam = new DataSet();
                    da.Fill(dstReactionParam);

                    ArrayList arrParamName = new ArrayList();
                    ArrayList arrParamValue = new ArrayList();

                    for (int intReactionParamCount = 0; intReactionParamCount < dstReactionParam.Tables[0].DefaultView.Count; intReactionParamCount++)
                    {
                        DataRow drowReactionParam = dstReactionParam.Tables[0].DefaultView[intReactionParamCount].Row;

                        //Process Reaction Param
                        #region Evaluate Reaction Param
                        //Evaluate Expression
                        OITParser objParser = new OITParser();
                        string strParamValue = objParser.Calculate(iPush_id, dtblAttribute, drowReactionParam["ParamExpr"].ToString());
                        // An expression that evaluates to an empty string is passed on as null,
                        // which OITSynchronize treats as a missing optional parameter.
                        if (strParamValue == "")
                            strParamValue = null;
                        #endregion

                        arrParamName.Add(drowReactionParam["ReactTypeParam_name"].ToString());
                        arrParamValue.Add(strParamValue);

                    }

                    #region Execute Reaction
                    //Execute Reaction
                    if (currentOpr < startFrom)
                    {
                        // Operations numbered below startFrom are only counted, not run; e.g. with
                        // startFrom 3 and currentOpr starting at 1, the first two reactions are
                        // skipped and the third runs.
                        currentOpr = currentOpr + 1;
                    }
                    else
                    {
                        // Location is passed as the base for relative file paths, and dsetOutput
                        // collects output rows for the whole XML document.
                        strRetmsg = OITSynchronize(iPush_id, strReactType_name, arrParamName, arrParamValue, Location, dsetOutput, ref intFileRecId);

                        // On success both counters advance together, keeping currentOpr equal to
                        // startFrom for the next reaction; a failure advances neither.
                        if (strRetmsg == "true")
                        {
                            //Increment the count of operations processed.
                            startFrom = startFrom + 1;
                            currentOpr = currentOpr + 1;
                        }
                        else if (strRetmsg != "true")
                        {
                            // The failing operation's number is added to the message before it
                            // joins errormsg; with ProceedOnFailure false the run stops here and
                            // returns this message.
                            strRetmsg += "\nError while processing Operation number " + currentOpr + ".";
                            errormsg += strRetmsg;
                            if (!Convert.ToBoolean(drowReaction["ProceedOnFailure"]))
                                return strRetmsg;
                        }
                    }
                    #endregion
                }

                // Returns the last reaction's result, which can be "true" even after an earlier
                // failure that was allowed to proceed; errormsg holds those failures.
                return (strRetmsg);

            }
            catch (Exception objException)
            {
                #region Exception

                // Codes become texts naming the monitored location and the values involved;
                // unlisted failures get the stack trace and the node's XML.
                if (objException.Message == "1")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessData>";
                    strRetmsg += "\nSpecified source database is inactive or it's entry is missing in table InfSrcDb_SourceDb." + "\nWindows Folder:" + Location + "\nSource Database:" + srcDb;
                }
                else if (objException.Message == "2")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessData>";
                    strRetmsg += "\nSpecified source database is not associated with the WindowsFolder being Monitored." + "\nWindows Folder:" + Location + "\nSource Database:" + srcDb;
                }
                else if (objException.Message == "3")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessData>";
                    strRetmsg += "\nSpecified Entity Type is not configured for the Application associated with the WindowsFolder being Monitored." + "\nWindows Folder:" + Location + "\nEntity Type:" + strEntityType;
                }
                else if (objException.Message == "4")
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessData>";
                    strRetmsg += "\nSpecified Action is not configured for the EntityType associated with the Push." + "\nWindows Folder:" + Location + "\nPushId:" + iPush_id + "\nEntity Type:" + strEntityType + "\nAction:" + strAction;
                }
                else
                {
                    strRetmsg = "Error:<" + "DraraRa" + ".OITProcessData>" + "\n" + objException.Message + objException.StackTrace;
                    strRetmsg = strRetmsg + "\nError processing node...\nXml:\n" + strXml;
                }
                // Exceptions are copied to errormsg as well, so the caller sees them among its
                // collected errors.
                errormsg = strRetmsg;
                return (strRetmsg);
                #endregion
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                }
                if (cnMaster != null)
                {
                    cnMaster.Close();
                    cnMaster.Dispose();
                }
            }
        }
        /// <summary>
        /// Processes every /listoffiles/file node of a native XML document through
        /// OITProcessNativeData and stops at the first one that does not return "true", returning
        /// its message prefixed with this method's name. Each file commits in its own transaction,
        /// so files handled before the failing one stay inserted.
        /// </summary>
        public static string OITProcessNativeXml(int WinFldr_id, string strXml)
        {
            string strRetmsg = "true";
            try
            {
                XmlDocument xmlTemp = new XmlDocument();
                // A null resolver keeps LoadXml from fetching external DTDs or entities.
                xmlTemp.XmlResolver = null;
                xmlTemp.LoadXml(strXml);

                XmlNodeList xnNodeLists = xmlTemp.SelectNodes("/listoffiles/file");
                foreach (XmlNode xnNode in xnNodeLists)
                {
                    // Each node's own XML is read into a fresh DataSet, giving tables such as
                    // source, destination and categorykeyword named after the node's child
                    // elements.
                    StringReader srTemp = new StringReader(xnNode.OuterXml);
                    //-
                    DataSet dstXmlData = new DataSet();
                    dstXmlData.ReadXml(srTemp);
                    //-

                    strRetmsg = OITProcessNativeData(WinFldr_id, dstXmlData, xnNode.OuterXml);

                    if (strRetmsg != "true")
                    {
                        // Throwing here ends the loop and lets the catch add this method's prefix
                        // to the file's error text.
                        Exception ExError = new Exception(strRetmsg);
                        throw ExError;
                    }
                }

                return (strRetmsg);

            }
            catch (Exception objException)
            {
                string strRetmsg2 = "Error:<" + "DraraRa" + ".OITProcessNativeXml>" + "\n" + objException.Message;

                #region Exception
                strRetmsg = strRetmsg2;
                return (strRetmsg);
                #endregion
            }
        }
        /// <summary>
        /// Processes every /OIT/data node of a pushed XML document for monitored folder WinFldr_id.
        /// It reads the folder's application, style sheet id and location once, then calls
        /// OITProcessData per node with counters that let operations numbered below startFrom be
        /// skipped. Errors of all nodes are joined into the return value, "true" if there were
        /// none, and processing stops after the first node that returns anything else. Rows
        /// collected in the output set are written to an output folder under the location, even
        /// when processing failed.
        /// </summary>
        public static string OITProcessXml(int WinFldr_id, string strXml, string XmlFileName, int startFrom)
        {
            string strRetmsg = "true";

            // Output set Files with table File and columns Handle and Id, shared by every reaction
            // of every node and written out in the finally block.
            DataSet dsetOutput = new DataSet("Files");
            DataTable dtblFolders = new DataTable("File");
            dtblFolders.Columns.Add("Handle");
            dtblFolders.Columns.Add("Id");
            dsetOutput.Tables.Add(dtblFolders);

            SqlConnection cnMaster = null;
            SqlCommand SqlComm = null;
            SqlDataReader drdrPointer = null;
            int iApp_id = -1;
            int iXsl_id = -1;
            string strLocation = null;
            string strSql;

            try
            {
                cnMaster = OITDatabase.GetMasterConnectionForWindows();

                //Get the settings of the monitored Windows folder
                strSql = "select App_id, Xsl_id, Location from InfWinFldr_WindowsFolder where (WinFldr_id = {0})";
                strSql = string.Format(strSql, WinFldr_id);
                SqlComm = new SqlCommand(strSql, cnMaster);

                drdrPointer = SqlComm.ExecuteReader();
                // The monitored folder row is expected to exist; without it the reads below throw
                // and the catch returns an error.
                drdrPointer.Read();

                iApp_id = Convert.ToInt32(drdrPointer["App_id"].ToString());
                iXsl_id = Convert.ToInt32(drdrPointer["Xsl_id"].ToString());
                strLocation = drdrPointer["Location"].ToString();

                drdrPointer.Close();
                drdrPointer = null;

                // The master connection is closed before processing starts, since each data node
                // opens its own; setting it to null keeps the finally from closing it again.
                cnMaster.Close();
                cnMaster.Dispose();
                cnMaster = null;

                // Operation numbering starts at 1 and continues across all data nodes, so
                // startFrom counts operations over the whole document.
                int intCallCount = 1;
                XmlDocument xmlTemp = new XmlDocument();
                xmlTemp.XmlResolver = null;
                xmlTemp.LoadXml(strXml);

                XmlNodeList xnNodeLists = xmlTemp.SelectNodes("/OIT/data");
                string strTempPushErrors;
                string strPushErrors = "";
                foreach (XmlNode xnNode in xnNodeLists)
                {
                    StringReader srTemp = new StringReader(xnNode.OuterXml);
                    //-
                    DataSet dstXmlData = new DataSet();
                    // Each node's XML is read into its own DataSet, yielding the application,
                    // entity and attribute tables that OITProcessData reads.
                    dstXmlData.ReadXml(srTemp);
                    strTempPushErrors = "";
                    //-

                    strRetmsg = OITProcessData(iApp_id, iXsl_id, strLocation, WinFldr_id, dstXmlData, xnNode.OuterXml, out strTempPushErrors, dsetOutput, ref startFrom, ref intCallCount);
                    strPushErrors += strTempPushErrors;

                    // A result other than "true" means a lookup failed or a reaction failed
                    // without ProceedOnFailure, so later nodes are not processed.
                    if (strRetmsg != "true")
                    {
                        break;
                    }
                }
                // The collected errors decide the result, so a node that went on after failures
                // still reports them.
                if (strPushErrors != "")
                {
                    strRetmsg = strPushErrors;
                }
                else
                {
                    strRetmsg = "true";
                }
                return (strRetmsg);

            }
            catch (Exception objException)
            {
                string strRetmsg2 = "Error:<" + "DraraRa" + ".OITProcessXml>" + "\n" + objException.Message;
                strRetmsg = strRetmsg2;
                return (strRetmsg);
            }
            finally
            {
                if (drdrPointer != null)
                {
                    drdrPointer.Close();
                }
                if (cnMaster != null)
                {
                    cnMaster.Close();
                    cnMaster.Dispose();
                }
                // Runs whether processing succeeded or not, so rows collected before a failure are
                // still written.
                if (dsetOutput.Tables[0].Rows.Count > 0)
                {
                    string strFileName = null;
                    strFileName = System.IO.Path.Combine(strLocation, "output");
                    if (!Directory.Exists(strFileName))
                    {
                        Directory.CreateDirectory(strFileName);
                    }
                    // The output file name is XmlFileName without its last seven characters, e.g.
                    // orders.xml.in becomes orders, written into Location\output, which is created
                    // when missing; the name must be at least seven characters long or Substring
                    // throws.
                    XmlFileName = XmlFileName.Substring(0, XmlFileName.Length - 7);
                    strFileName = System.IO.Path.Combine(strFileName, XmlFileName);
                    dsetOutput.WriteXml(strFileName);
                }
            }

        }
    }
    #endregion
}
