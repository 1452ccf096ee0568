/*
 * Keeps folders and keywords in a company's document store in step with imported entities, keyed
 * by a pull id and an entity id. The links are stored as rows in oit_imp_fld_other_attribute
 * (att_type FOLDER_NAME for an entity's folder, FOLDER_NAME_1 for an attribute sub-folder) and
 * oit_imp_keyword. Every public method first checks the company in the master database: it must
 * exist, be active and be accessible to the user. It then opens a company connection and
 * transaction, does its work, and commits, or rolls back on any exception. Each method returns
 * "true" on success, or an "Error:<...>" string built from the exception message, where the short
 * codes "1" to "5" add explanatory lines.
 */
using System;

namespace evvoDor.BLL.Xml
{
    /// <summary>
    /// Holds only static methods and no fields. All state lives in the two databases, and each call
    /// opens and releases its own connections. AddKeywordToDomain is the exception: it can borrow a
    /// caller's connection.
    /// </summary>
    public class XMLType1
    {
        /// <summary>
        /// Retires an entity's folder by moving it into a "_Deleted Clients" folder under
        /// lintParentRecId. It then deletes every attribute and keyword mapping row of that entity
        /// for PullId. If the mapping row names a folder that no longer exists, only the rows are
        /// deleted. Code "5" means no FOLDER_NAME row was found.
        /// </summary>
        public static string DeleteFolder_For_Entity(int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, 
            string EntityId, bool IsAuto)
        {
            // Stays "true" unless the catch block replaces it with an error string, so callers
            // test for the exact text "true".
            string ret = "true";
            int lintEntityFolderRecId = 0;
            System.Data.SqlClient.SqlConnection lconMas = null;
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconCom = null;

            try
            {
                // The master connection serves only the company and user lookups, which run with a
                // null transaction. It is closed in the finally block after the company
                // connection.
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom = 
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                // The existence and active check comes before the access check. A missing or
                // inactive company therefore reports code "3", even for a user who could not
                // access it anyway.
                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                // Code "2" is raised only for an existing, active company that IsAccessibleToUsr
                // rejects for loginusr_id.
                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }
                
                // Indexing row 0 assumes the user exists. If it does not, indexing throws, and the
                // catch returns the prefix plus the library's message, since that message matches
                // none of the codes.
                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;
                
                // The company connection is looked up through the master connection. Every later
                // command and folder call takes ltransCom, so a rollback undoes the folder move
                // and the row deletes together.
                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                // Selects the entity's folder mapping: the FOLDER_NAME row for this pull and
                // entity. Only its folder_rec_id and att_value are used.
                string lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                // PullId is an int and is inserted as is. Each apostrophe in EntityId is doubled
                // to keep it inside the quoted literal, so O'Neil becomes 'O''Neil' in the SQL.
                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                System.Data.SqlClient.SqlDataReader ldrTmp = lcomTmp.ExecuteReader();

                string lstrEntityFolderName = null;
                // Only the first matching row is read. Any further FOLDER_NAME rows for the same
                // entity are ignored here but removed by the deletes below.
                if (ldrTmp.Read())
                {
                    // A null folder_rec_id would make Convert.ToInt32 throw, and the catch would
                    // report it as an uncoded error.
                    lintEntityFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                    lstrEntityFolderName = ldrTmp["Att_value"].ToString();
                    // The reader is closed before any other command runs on lconCom. A connection
                    // without multiple active result sets cannot execute a new command while a
                    // reader is open on it.
                    ldrTmp.Close();

                    nordetraCompany.OIT_FolderDataTable ltblFldrEntity = 
                        BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintEntityFolderRecId);
                    // A row count of zero means the mapping points at a folder that has since been
                    // removed. In that case the move is skipped and only the mapping rows are
                    // cleaned up.
                    if (ltblFldrEntity.Count != 0)
                    {
                        // The "_Deleted Clients" folder is looked up among the children of
                        // lintParentRecId, where a newly created one is placed too.
                        nordetraCompany.OIT_FolderDataTable ltblFldrDeletedClient = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintParentRecId)[0].GetChildFoldersByName(
                            lintOITComId, lconCom, ltransCom, "_Deleted Clients");
                        // The -1 is always replaced, either by the id of a newly created folder or
                        // by the id of an existing one.
                        int lintDeletedClientFldrRecId = -1;
                        if (ltblFldrDeletedClient.Count == 0)
                        {
                            // A new "_Deleted Clients" folder is created under lintParentRecId.
                            // Its name and colour "7" are then set through ChangeFolderProperty,
                            // in the same order used wherever this class creates a folder.
                            lintDeletedClientFldrRecId = BLL.Dms.TDmsFldr.CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id,
                                lintParentRecId, "_Deleted Clients", false, IsAuto, -1, null);
                            BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintDeletedClientFldrRecId,
                                Dms.TDmsFldr.propId.Name, "_Deleted Clients", IsAuto, false, true);
                            BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintDeletedClientFldrRecId,
                                Dms.TDmsFldr.propId.Color, "7", IsAuto, false, true);
                        }
                        else
                        {
                            // When the folder already exists, an entity folder of the same name
                            // may already sit inside it from an earlier deletion. That folder is
                            // found next.
                            lintDeletedClientFldrRecId = ltblFldrDeletedClient[0].Rec_ID;

                            nordetraCompany.OIT_FolderDataTable ltblFldrEntity2 = ltblFldrDeletedClient[0].GetChildFoldersByName(
                                lintOITComId, lconCom, ltransCom, lstrEntityFolderName);
                            if (ltblFldrEntity2.Count != 0)
                            {
                                // The older same-named folder is renamed by appending a space and
                                // a timestamp in the form yyyy MM dd HH mm ss fff. "Smith" becomes
                                // "Smith" followed by that stamp, which frees the plain name for
                                // the folder being moved in.
                                BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, ltblFldrEntity2[0].Rec_ID,
                                    Dms.TDmsFldr.propId.Name, lstrEntityFolderName + " " +
                                        System.DateTime.Now.ToString("yyyy MM dd HH mm ss fff"), IsAuto, false, false);
                            }
                        }

                        // Moves the entity folder under the "_Deleted Clients" folder with its
                        // current name. loginusr_id is passed both as the acting user and as the
                        // last argument.
                        BLL.Dms.TDmsFldr.MoveFolder(lintOITComId, lconCom, ltransCom, loginusr_id, lintDeletedClientFldrRecId,
                            lintEntityFolderRecId, lstrEntityFolderName, IsAuto, loginusr_id);
                        
                        // No att_type filter here, so both the FOLDER_NAME row and all
                        // FOLDER_NAME_1 attribute rows of this entity in this pull are removed.
                        lstrSqlStmnt = "delete from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                            "and(Identity_col = '{1}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                        lcomTmp = new System.Data.SqlClient.SqlCommand(
                            lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp.ExecuteNonQuery();

                        // Removes every keyword mapping of the entity for this pull, both
                        // entity-level rows (null att_id) and attribute rows.
                        lstrSqlStmnt = "delete from oit_imp_keyword where (imp_rec_id = {0})" +
                            "and(Identity_col = '{1}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                        lcomTmp = new System.Data.SqlClient.SqlCommand(
                            lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp.ExecuteNonQuery();
                    }
                    else
                    {
                        // Same two deletes as above, for the case where the entity folder is
                        // already gone. No folder work is done.
                        lstrSqlStmnt = "delete from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                            "and(Identity_col = '{1}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                        lcomTmp = new System.Data.SqlClient.SqlCommand(
                            lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp.ExecuteNonQuery();

                        lstrSqlStmnt = "delete from oit_imp_keyword where (imp_rec_id = {0})" +
                            "and(Identity_col = '{1}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                        lcomTmp = new System.Data.SqlClient.SqlCommand(
                            lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The reader is closed before throwing, so the connection is left free for the
                    // rollback in the catch block.
                    ldrTmp.Close();

                    System.Exception lex = new System.Exception("5");
                    throw lex;
                }

                // Reached only if every step succeeded. Nothing in the company database is saved
                // before this point.
                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                // ltransCom is still null if the failure came before BeginTransaction, for example
                // on a code "2" or "3" check. Then there is nothing to roll back.
                if (ltransCom != null) 
                {
                    ltransCom.Rollback();
                }
                // The method name and the raw message are always included. For code "3" the result
                // reads "Error:<...DeleteFolder_For_Entity>3", then the reason, then PullId,
                // ComId, UsrId and EntityId each on its own line.
                ret = "Error:<OITWeb.OITSecurity.OITObjects.OITFolder.DeleteFolder_For_Entity>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nFolder representing Entity cannot be deleted because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId+ ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nFolder representing Entity cannot be deleted because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                if (ex.Message == "5")
                {
                    ret += "\nFolder representing Entity cannot be deleted because Entity does-not exist.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                // Returning from the catch still runs the finally block, so the connections are
                // released on the error path too.
                return ret;
            }
            finally
            {
                // The transaction is disposed first, then the company connection, then the master
                // connection from which the company connection was obtained.
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null) 
                { 
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null) 
                { 
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            // Only reached after a successful commit, so ret is still "true".
            return ret;
        }

        /// <summary>
        /// Makes sure the entity has a folder named lstrFolderName, placed in a one-letter group
        /// folder (the name's first character) under lintParentRecId, and records it in the
        /// FOLDER_NAME row. If the row and folder exist, the folder is renamed, or moved when its
        /// first letter changes. Otherwise a folder is found or created, from TemplateId when it is
        /// non-zero, and the mapping row is inserted or repointed.
        /// </summary>
        public static string CreateModifyFolder_For_Entity(int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, 
            string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto)
        {
            string ret = "true";
            int lintEntityFolderRecId = 0;
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            System.Data.SqlClient.SqlConnection lconCom = null;

            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom = 
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;
                
                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                string lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                System.Data.SqlClient.SqlDataReader ldrTmp = lcomTmp.ExecuteReader();

                // lbolExistsEntity means a FOLDER_NAME row was found. lbolEntityFolderMissing
                // means that row names a folder id that no longer exists. Both are needed to
                // choose between the modify branch and the create branch.
                bool lbolExistsEntity = false;
                bool lbolEntityFolderMissing = false;
                string lstrEntityFolderName = null;
                // Only the first FOLDER_NAME row is considered, as in the other methods of this
                // class.
                if (ldrTmp.Read())
                {
                    lbolExistsEntity = true;
                    lintEntityFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                    lstrEntityFolderName = ldrTmp["Att_value"].ToString();
                    // Closed before GetDataByPk issues its own command on the same connection and
                    // transaction.
                    ldrTmp.Close();

                    nordetraCompany.OIT_FolderDataTable ltblFldrEntity = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, lconCom,
                        ltransCom, lintEntityFolderRecId);
                    if (ltblFldrEntity.Count != 0)
                    {
                        lbolEntityFolderMissing = false;
                    }
                    else
                    {
                        lbolEntityFolderMissing = true;
                    }
                }
                else
                {
                    ldrTmp.Close();
                    lbolExistsEntity = false;
                }
                
                // The modify branch runs only when both the mapping row and its folder exist. Any
                // other combination falls to the create branch below, which also repairs a row
                // whose folder is missing.
                if (lbolExistsEntity && !lbolEntityFolderMissing)
                {
                    // An unchanged name needs no work. The method then just commits and returns
                    // "true".
                    if (lstrFolderName != lstrEntityFolderName)
                    {
                        // Compares the first characters, case-sensitively, to decide whether the
                        // folder can stay in its group folder. An empty name on either side makes
                        // the indexer throw, which ends as an uncoded error string.
                        if (lstrFolderName[0] == lstrEntityFolderName[0])
                        {
                            // Same first letter: a rename in place is enough. "Adams" to "Allen"
                            // stays under "A".
                            BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId,
                                Dms.TDmsFldr.propId.Name, lstrFolderName, IsAuto, true, false);
                        }
                        else
                        {
                            // Different first letter: the folder has to move to another group
                            // folder. "Adams" to "Baker" goes under "B", which is looked up among
                            // the children of lintParentRecId.
                            nordetraCompany.OIT_FolderDataTable ltblFldrParent = BLL.Dms.TDmsFldr.GetDataByPk(
                                lintOITComId, lconCom, ltransCom, lintParentRecId);
                            nordetraCompany.OIT_FolderDataTable ltblFldrChild = ltblFldrParent[0].GetChildFoldersByName(
                                lintOITComId, lconCom, ltransCom, lstrFolderName[0].ToString());


                            int lintCurFolderRecId = -1;
                            // A missing group folder is created, named with the single character
                            // and given colour "1".
                            if (ltblFldrChild.Count == 0)
                            {
                                lintCurFolderRecId = BLL.Dms.TDmsFldr.CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id,
                                    lintParentRecId, lstrFolderName[0].ToString(), false, IsAuto, -1, null);
                                BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintCurFolderRecId,
                                    Dms.TDmsFldr.propId.Name, lstrFolderName[0].ToString(), IsAuto, false, true);
                                BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintCurFolderRecId,
                                    Dms.TDmsFldr.propId.Color, "1", IsAuto, false, true);
                                // The group folder is reloaded so that ltblFldrChild[0] is valid
                                // for the child lookup that follows, whichever branch was taken.
                                ltblFldrChild = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintCurFolderRecId);
                            }
                            else
                            {
                                lintCurFolderRecId = ltblFldrChild[0].Rec_ID;
                            }


                            // Looks for a folder inside the target group folder that already has
                            // the new name.
                            nordetraCompany.OIT_FolderDataTable ltblFldrEntity = ltblFldrChild[0].GetChildFoldersByName(
                                lintOITComId, lconCom, ltransCom, lstrFolderName);
                            if (ltblFldrEntity.Count != 0)
                            {
                                // The existing folder is renamed with the timestamp suffix, so the
                                // moved folder can take the plain name without a clash.
                                BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, ltblFldrEntity[0].Rec_ID,
                                    Dms.TDmsFldr.propId.Name, lstrFolderName + " " + 
                                    System.DateTime.Now.ToString("yyyy MM dd HH mm ss fff"), IsAuto, false, false);
                            }
                            
                            // Moves the entity folder into the group folder and gives it
                            // lstrFolderName as it arrives.
                            BLL.Dms.TDmsFldr.MoveFolder(lintOITComId, lconCom, ltransCom, loginusr_id, lintCurFolderRecId,
                                lintEntityFolderRecId, lstrFolderName, IsAuto, loginusr_id);
                        }
                    }
                }
                else
                {
                    ldrTmp.Close();


                    // Create branch: the group folder is found or created exactly as in the move
                    // case above. lstrFolderName must be non-empty for the first-character lookup.
                    nordetraCompany.OIT_FolderDataTable ltblFldrParent = BLL.Dms.TDmsFldr.GetDataByPk(
                        lintOITComId, lconCom, ltransCom, lintParentRecId);
                    nordetraCompany.OIT_FolderDataTable ltblFldrChild = ltblFldrParent[0].GetChildFoldersByName(
                        lintOITComId, lconCom, ltransCom, lstrFolderName[0].ToString());


                    int lintCurFolderRecId = -1;
                    if (ltblFldrChild.Count == 0)
                    {
                        lintCurFolderRecId = BLL.Dms.TDmsFldr.CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id,
                            lintParentRecId, lstrFolderName[0].ToString(), false, IsAuto, -1, null);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintCurFolderRecId,
                            Dms.TDmsFldr.propId.Name, lstrFolderName[0].ToString(), IsAuto, false, true);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintCurFolderRecId,
                            Dms.TDmsFldr.propId.Color, "1", IsAuto, false, true);
                        ltblFldrChild = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, lconCom, ltransCom, lintCurFolderRecId);
                    }
                    else
                    {
                        lintCurFolderRecId = ltblFldrChild[0].Rec_ID;
                    }


                    // TemplateId 0 means a plain folder. Any other value builds the entity folder
                    // from that template through InsertTemplate, which also takes the user's login
                    // name.
                    if (TemplateId == 0)
                    {
                        // Unlike the move case, an existing folder with the same name here is
                        // reused as the entity folder rather than renamed aside.
                        nordetraCompany.OIT_FolderDataTable ltblFldrEntity = ltblFldrChild[0].GetChildFoldersByName(
                            lintOITComId, lconCom, ltransCom, lstrFolderName);
                        if (ltblFldrEntity.Count == 0)
                        {
                            // A new folder receives lbolMarkAsKeyword at creation, then its name
                            // and the caller's lintFolderColor through ChangeFolderProperty.
                            lintEntityFolderRecId = BLL.Dms.TDmsFldr.CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id,
                                lintCurFolderRecId, lstrFolderName, lbolMarkAsKeyword, IsAuto, -1, null);
                            BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId, 
                                BLL.Dms.TDmsFldr.propId.Name, lstrFolderName, IsAuto, false, true);
                            BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId, 
                                BLL.Dms.TDmsFldr.propId.Color,  lintFolderColor.ToString(), IsAuto, false, true);
                        }
                        else
                        {
                            lintEntityFolderRecId = ltblFldrEntity[0].Rec_ID;
                        }
                    }
                    else
                    {
                        lintEntityFolderRecId =  BLL.Dms.TDmsFldr.InsertTemplate(lintOITComId, lconCom, ltransCom, loginusr_id, 
                            lstrUsrLogin, lintCurFolderRecId, TemplateId, lstrFolderName, IsAuto, lbolMarkAsKeyword, -1, null);
                    }


                    // No mapping row existed, so one is inserted. Otherwise the row existed but
                    // its folder was missing, and the row is repointed at the folder found or
                    // created above.
                    if (!lbolExistsEntity)
                    {
                        lstrSqlStmnt = "insert into oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type, att_value, " +
                            "folder_rec_id) values ({0}, '{1}', '{2}', '{3}', {4})";
                        // Both the entity id and the folder name have their apostrophes doubled.
                        // The folder id is an int and is inserted unquoted.
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), "FOLDER_NAME",
                            lstrFolderName.Replace("'", "''"), lintEntityFolderRecId);
                        System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt,
                            lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                    }
                    else
                    {
                        // The update matches on pull, entity and att_type FOLDER_NAME. It
                        // therefore rewrites every such row of the entity, not only the first one
                        // read.
                        lstrSqlStmnt = "update oit_imp_fld_other_attribute set att_value = '{0}', folder_rec_id = {1} where " +
                            "(imp_rec_id = {2})and(identity_col = '{3}')and(att_type = '{4}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, lstrFolderName.Replace("'", "''"), lintEntityFolderRecId,
                            PullId, EntityId.Replace("'", "''"), "FOLDER_NAME");
                        System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                    }

                }

                // Commits the folder changes and the mapping row together.
                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null) 
                {
                    ltransCom.Rollback();
                }
                // This method raises only codes "2" and "3" itself. Any other failure is reported
                // by the prefix plus its raw message.
                ret = "Error:<OITWeb.OITSecurity.OITObjects.OITFolder.CreateModifyFolder_For_Entity>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nFolder representing Entity cannot be created or modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nFolder representing Entity cannot be created or modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                // The finally block still closes both connections before this value reaches the
                // caller.
                return ret;
            }
            finally
            {
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null) 
                { 
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null) 
                { 
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            // Reached only after a successful commit, with ret still "true".
            return ret;
        }

        /// <summary>
        /// Creates or renames a sub-folder for one attribute inside the entity's folder. The
        /// entity's FOLDER_NAME row and its folder must exist, or the method fails with code "4".
        /// With an attribute id, the sub-folder is tracked in a FOLDER_NAME_1 row keyed by that id.
        /// With a null id, it is only found or created by name and no row is written.
        /// </summary>
        public static string CreateModifyFolder_For_Attribute(int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, 
            string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, 
            bool IsAuto)
        {
            string ret = "true";
            // This variable starts as the entity folder id. It is later reused for the attribute
            // sub-folder's id once that folder is created or chosen.
            int lintEntityFolderRecId = 0;
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            System.Data.SqlClient.SqlConnection lconCom = null;

            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                string lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                System.Data.SqlClient.SqlDataReader ldrTmp = lcomTmp.ExecuteReader();

                bool lbolExistsEntity = false;
                bool lbolEntityFolderMissing = false;
                string lstrEntityFolderName = null;
                // Declared outside the if block so that the null-attribute branch further down can
                // reach the entity folder row without another lookup.
                nordetraCompany.OIT_FolderDataTable ltblFldrEntity = null;
                if (ldrTmp.Read())
                {
                    lbolExistsEntity = true;
                    lintEntityFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                    lstrEntityFolderName = ldrTmp["Att_value"].ToString();
                    ldrTmp.Close();

                    ltblFldrEntity = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId, 
                        lconCom, ltransCom, lintEntityFolderRecId);
                    if (ltblFldrEntity.Count != 0)
                    {
                        lbolEntityFolderMissing = false;
                    }
                    else
                    {
                        lbolEntityFolderMissing = true;
                    }
                }
                else
                {
                    ldrTmp.Close();
                    lbolExistsEntity = false;
                }

                // The empty branch is the success case. Past this point the entity mapping and its
                // folder are known to exist, and ltblFldrEntity holds one row.
                if (lbolExistsEntity && !lbolEntityFolderMissing)
                {
                }
                else
                {
                    System.Exception lex = new System.Exception("4");
                    throw lex;
                }

                // The template keeps {2} for att_id. It is only formatted when an attribute id is
                // given; in the null case this string goes unused.
                lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Identity_col = '{1}')and(Att_type = 'FOLDER_NAME_1')and(Att_id = '{2}')";
                // With an attribute id, the sub-folder is tracked through a FOLDER_NAME_1 row
                // keyed by pull, entity and att_id.
                if (lstrAttributeIdPath != null)
                {   
                    lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), 
                        lstrAttributeIdPath.Replace("'", "''"));
                    lcomTmp = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                    ldrTmp = lcomTmp.ExecuteReader();

                    int lintAttributeFolderRecId = 0;
                    bool lbolExistsAttrRec = false;
                    bool lbolAttrFolderMissing = false;
                    // The same two-flag scheme as for the entity: whether the row exists, and
                    // whether the folder it names still exists.
                    if (ldrTmp.Read())
                    {
                        lbolExistsAttrRec = true;
                        lintAttributeFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                        ldrTmp.Close();

                        nordetraCompany.OIT_FolderDataTable ltblFldrAttribute = BLL.Dms.TDmsFldr.GetDataByPk(lintOITComId,
                            lconCom, ltransCom, lintAttributeFolderRecId);
                        if (ltblFldrAttribute.Count != 0)
                        {
                            lbolAttrFolderMissing = false;
                        }
                        else
                        {
                            lbolAttrFolderMissing = true;
                        }
                    }
                    else
                    {
                        ldrTmp.Close();
                        lbolExistsAttrRec = false;
                    }

                    // The closed reader is dropped here, so no later code reads from it by
                    // mistake.
                    ldrTmp = null;

                    // A missing row and a missing folder both lead to a fresh sub-folder. They
                    // differ only in whether the row is inserted or updated afterwards.
                    if (!lbolExistsAttrRec || lbolAttrFolderMissing)
                    {
                        // The old value of lintEntityFolderRecId, the entity folder, is passed as
                        // the parent before the same variable receives the new sub-folder's id.
                        // Swapping the order would nest the folder in the wrong place.
                        lintEntityFolderRecId = BLL.Dms.TDmsFldr.CreateFolder(lintOITComId, lconCom, ltransCom, loginusr_id,
                            lintEntityFolderRecId, lstrAttributeValuePath, lbolMarkAsKeyword, IsAuto, -1, null);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId,
                            BLL.Dms.TDmsFldr.propId.Name, lstrAttributeValuePath, IsAuto, false, true);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId,
                            BLL.Dms.TDmsFldr.propId.Color, lintFolderColor.ToString(), IsAuto, false, true);

                        // The insert stores the value path as att_value, the new folder id, and
                        // the attribute id as att_id. All three strings have their apostrophes
                        // doubled.
                        if (!lbolExistsAttrRec)
                        {
                            lstrSqlStmnt = "insert into oit_imp_fld_other_attribute (imp_rec_id, identity_col, att_type, att_value, " +
                                "folder_rec_id, att_id) values ({0}, '{1}', '{2}', '{3}', {4}, '{5}')";
                            lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), "FOLDER_NAME_1",
                                lstrAttributeValuePath.Replace("'", "''"), lintEntityFolderRecId, 
                                lstrAttributeIdPath.Replace("'", "''"));
                            System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                            lcomTmp2.ExecuteNonQuery();
                            lcomTmp2.Dispose();
                        }
                        else
                        {
                            // The update repoints the existing FOLDER_NAME_1 row, matched by the
                            // same four keys used in the lookup, at the new folder and the new
                            // value.
                            lstrSqlStmnt = "update oit_imp_fld_other_attribute set att_value = '{0}', folder_rec_id = {1} where " +
                            "(imp_rec_id = {2})and(identity_col = '{3}')and(att_type = '{4}')and(att_id = '{5}')";
                            lstrSqlStmnt = String.Format(lstrSqlStmnt, lstrAttributeValuePath.Replace("'", "''"), 
                                lintEntityFolderRecId, PullId, EntityId.Replace("'", "''"), "FOLDER_NAME_1", 
                                lstrAttributeIdPath.Replace("'", "''"));
                            System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(
                                lstrSqlStmnt, lconCom, ltransCom);
                            lcomTmp2.ExecuteNonQuery();
                            lcomTmp2.Dispose();
                        }
                    }
                    else
                    {
                        // Row and folder both exist, so the sub-folder keeps its place and is only
                        // renamed to lstrAttributeValuePath.
                        lintEntityFolderRecId = lintAttributeFolderRecId;
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId,
                            BLL.Dms.TDmsFldr.propId.Name, lstrAttributeValuePath, IsAuto, true, false);
                    }
                }
                else
                {
                    // Null attribute id: a child of the entity folder with exactly that name is
                    // reused. Otherwise one is created with false for the keyword flag and colour
                    // "1". No mapping row is written in this case.
                    nordetraCompany.OIT_FolderDataTable ltblFldrChild = ltblFldrEntity[0].GetChildFoldersByName(
                        lintOITComId, lconCom, ltransCom, lstrAttributeValuePath);
                    if (ltblFldrChild.Count != 0)
                    {
                        lintEntityFolderRecId = ltblFldrChild[0].Rec_ID;
                    }
                    else
                    {
                        lintEntityFolderRecId = BLL.Dms.TDmsFldr.CreateFolder(
                            lintOITComId, lconCom, ltransCom, loginusr_id,
                            lintEntityFolderRecId, lstrAttributeValuePath, false, IsAuto, -1, null);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(
                            lintOITComId, lconCom, ltransCom, loginusr_id, lintEntityFolderRecId,
                            BLL.Dms.TDmsFldr.propId.Name, lstrAttributeValuePath, IsAuto, false, true);
                        BLL.Dms.TDmsFldr.ChangeFolderProperty(lintOITComId, lconCom,
                            ltransCom, loginusr_id, lintEntityFolderRecId,
                            BLL.Dms.TDmsFldr.propId.Color, "1", IsAuto, false, true);
                    }
                }

                // Both the try and the catch return, so this method has no return statement after
                // the finally block.
                ltransCom.Commit();
                return "true";
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // Adds code "4" on top of "2" and "3" for a missing entity mapping or entity
                // folder. The lines after each message list the identifiers involved.
                ret = "Error:<OITWeb.OITSecurity.OITObjects.OITFolder.CreateModifyFolder_For_Attribute>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nFolder representing entity's attribute cannot be created or modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nFolder representing entity's attribute cannot be created or modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                if (ex.Message == "4")
                {
                    ret += "\nFolder representing entity's attribute cannot be created or modified because parent folder representing entity does-not exist.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                return ret;
            }
            finally
            {
                // The same release order as the other methods: transaction, then company
                // connection, then master connection.
                if (ltransCom != null) ltransCom.Dispose();
                
                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
        }

        /// <summary>
        /// Makes sure a keyword category lstrCategoryValue and a keyword lstrKeywordValue exist,
        /// then records them for the entity in oit_imp_keyword. It can join a caller's transaction
        /// through lconComTmp and ltransComTmp. In that case it never commits, rolls back, or
        /// closes them, and leaves that to the caller. Code "1" means the entity has no FOLDER_NAME
        /// row.
        /// </summary>
        public static string AddKeywordToDomain(int PullId, int lintOITComId, int loginusr_id, 
            string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, 
            bool IsAuto, System.Data.SqlClient.SqlConnection lconComTmp, System.Data.SqlClient.SqlTransaction ltransComTmp)
        {
            string ret = "true";

            // Starts from the caller's objects. They are replaced only when no connection was
            // passed in, and only then are they owned and released here.
            System.Data.SqlClient.SqlTransaction ltransCom = ltransComTmp;
            System.Data.SqlClient.SqlConnection lconCom = lconComTmp;

            System.Data.SqlClient.SqlConnection lconMas = null;
            try
            {
                // A master connection of its own is always opened, even when a company connection
                // was passed in. It is always closed in the finally block.
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                // Whether lconComTmp is null decides ownership for the rest of the method: commit,
                // rollback and dispose all test it again.
                if (lconCom == null)
                {
                    lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                    ltransCom = lconCom.BeginTransaction();
                }

                string lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                System.Data.SqlClient.SqlDataReader ldrTmp = lcomTmp.ExecuteReader();
                // Only the existence of the entity mapping is checked here. Its folder id is not
                // needed unless a keyword is replaced below.
                if (!ldrTmp.Read())
                {
                    ldrTmp.Close();

                    System.Exception lex = new System.Exception("1");
                    throw lex;
                }
                ldrTmp.Close();

                // A missing category is created and then read again by value, so that
                // ltblCategory[0] and its Rec_Id are available afterwards.
                nordetraCompany.OIT_KeywordCategoryDataTable ltblCategory = evvoDor.BLL.Dms.TDmsCtg.GetDataByVal(
                    lintOITComId, lconCom, ltransCom, lstrCategoryValue);
                if (ltblCategory.Count == 0)
                {
                    evvoDor.BLL.Dms.TDmsCtg.CreateCategory(lintOITComId, lconCom, ltransCom, lstrCategoryValue, loginusr_id, IsAuto);
                    ltblCategory = evvoDor.BLL.Dms.TDmsCtg.GetDataByVal(lintOITComId, lconCom,
                            ltransCom, lstrCategoryValue);
                }


                // The keyword is looked up by value within the category. CreateKeyword returns the
                // new record id when it has to add one.
                nordetraCompany.OIT_KeywordDataTable ltblKeyword = ltblCategory[0].GetKeyByKeyVal(lintOITComId, lconCom, 
                    ltransCom, lstrKeywordValue);
                int lintKeywordRecId = -1;
                if (ltblKeyword.Count == 0)
                {
                    lintKeywordRecId = evvoDor.BLL.Dms.TDmsKey.CreateKeyword(lintOITComId, lconCom, ltransCom,
                        ltblCategory[0].Rec_Id, lstrKeywordValue, loginusr_id, IsAuto);
                }
                else
                {
                    lintKeywordRecId = ltblKeyword[0].Rec_ID;
                }

                // A null attribute id stands for an entity-level keyword. Its row is identified by
                // category and keyword value, and its att_id is stored as SQL null.
                if (lstrAttributeId == null)
                {
                    lstrSqlStmnt = "select IsNull(keyword_rec_id, 0) from oit_imp_keyword where (imp_rec_id = {0})" +
                        "and(identity_col = '{1}')and(category = '{2}')and(keyword = '{3}')";
                    lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"),
                        lstrCategoryValue.Replace("'", "''"), lstrKeywordValue.Replace("'", "''"));
                    System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                    object lobjKwdRecId = lcomTmp2.ExecuteScalar();
                    // ExecuteScalar yields null when no row matches, and IsNull turns a null
                    // keyword_rec_id into 0. In both cases the result is 0, so a row with a null
                    // id is treated like no row.
                    int lintKwdRecId = lobjKwdRecId == null ? 0 : System.Convert.ToInt32(lobjKwdRecId.ToString());
                    lcomTmp2.Dispose();

                    if (lintKwdRecId == 0)
                    {
                        // {6} sits unquoted in the template, so the string "null" becomes a SQL
                        // null rather than the text 'null'.
                        lstrSqlStmnt = "insert into oit_imp_keyword  (imp_rec_id, identity_col, category, keyword, " +
                            "keyword_rec_id, cat_rec_id, att_id) values ({0}, '{1}', '{2}', '{3}', {4}, {5}, {6})";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"),
                            lstrCategoryValue.Replace("'", "''"), lstrKeywordValue.Replace("'", "''"), lintKeywordRecId,
                            ltblCategory[0].Rec_Id, "null");
                        lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                        lcomTmp2 = null;
                    }

                }
                else
                {
                    // An attribute keyword row is identified by category and att_id, not by
                    // keyword value, so each attribute holds one keyword per category. The SQL is
                    // built by concatenation with the same apostrophe doubling.
                    lstrSqlStmnt = "select imp_rec_id, identity_col, category, keyword, keyword_rec_id, cat_rec_id, att_id from " + 
                        "oit_imp_keyword where (imp_rec_id = " + PullId + ")and(identity_col = '" + EntityId.Replace("'", "''") + 
                        "')and(category = '" + lstrCategoryValue.Replace("'", "''") + "')and(att_id = '" + 
                        lstrAttributeId.Replace("'", "''") + "')";
                    lcomTmp = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                    ldrTmp = lcomTmp.ExecuteReader();
                    // An existing row may point at a different keyword than the one just resolved,
                    // which means the attribute's value has changed.
                    if (ldrTmp.Read())
                    {
                        int lintKwdRecId = System.Convert.ToInt32(ldrTmp["keyword_rec_id"]);
                        ldrTmp.Close();

                        lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                            "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                            "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                        lcomTmp = new System.Data.SqlClient.SqlCommand(
                            lstrSqlStmnt, lconCom, ltransCom);
                        ldrTmp = lcomTmp.ExecuteReader();
                        // Read's result is not tested. The FOLDER_NAME row was already found at
                        // the start of this call, on the same transaction.
                        ldrTmp.Read();
                        int lintEntityFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                        ldrTmp.Close();

                        // Only a changed keyword triggers work. If the stored id equals
                        // lintKeywordRecId, the row is left as it is.
                        if (lintKwdRecId != lintKeywordRecId)
                        {
                            // Passes the entity folder and the old and new keyword ids to the
                            // stored procedure oit_sp_AttachKeyword. For example, old 12 and new
                            // 15 when the attribute moved from one keyword to another.
                            System.Data.SqlClient.SqlCommand lcomTmp4 = new System.Data.SqlClient.SqlCommand("oit_sp_AttachKeyword", 
                                lconCom, ltransCom);
                            lcomTmp4.CommandType = System.Data.CommandType.StoredProcedure;
                            lcomTmp4.Parameters.AddWithValue("@ComId", lintOITComId);
                            lcomTmp4.Parameters.AddWithValue("@LoginId", loginusr_id);
                            // The procedure receives IsAuto as the string "1" or "0" rather than
                            // as a bit value.
                            if (IsAuto) lcomTmp4.Parameters.AddWithValue("@IsAuto", "1");
                            else lcomTmp4.Parameters.AddWithValue("@IsAuto", "0");
                            lcomTmp4.Parameters.AddWithValue("@FolderRecId", lintEntityFolderRecId);
                            lcomTmp4.Parameters.AddWithValue("@KeywordRecIdOld", lintKwdRecId);
                            lcomTmp4.Parameters.AddWithValue("@KeywordRecIdNew", lintKeywordRecId);
                            lcomTmp4.ExecuteNonQuery();
                            lcomTmp4.Dispose();
                            lcomTmp4 = null;

                            // After the procedure runs, the mapping row is rewritten to the new
                            // keyword text and id, so a later call sees the two ids as equal and
                            // does nothing.
                            lstrSqlStmnt = "update oit_imp_keyword set keyword = '" + lstrKeywordValue.Replace("'", "''") + "', keyword_rec_id = "
                                + lintKeywordRecId + " where (imp_rec_id = " + PullId + ")" +
                                "and(identity_col = '" + EntityId.Replace("'", "''") + "')" +
                                "and(category = '" + lstrCategoryValue.Replace("'", "''") + "')" +
                                "and(att_id = '" + lstrAttributeId.Replace("'", "''") + "')";
                            System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                            lcomTmp2.ExecuteNonQuery();
                            lcomTmp2.Dispose();
                            lcomTmp2 = null;

                        }
                    }
                    else
                    {
                        // No row yet for this attribute and category: one is inserted with the
                        // attribute id quoted as att_id.
                        ldrTmp.Close();

                        lstrSqlStmnt = "insert into oit_imp_keyword  (imp_rec_id, identity_col, category, keyword, keyword_rec_id, cat_rec_id, att_id) " +
                            "values ({0}, '{1}', '{2}', '{3}', {4}, {5}, '{6}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), lstrCategoryValue.Replace("'", "''"),
                            lstrKeywordValue.Replace("'", "''"), lintKeywordRecId, ltblCategory[0].Rec_Id, 
                            lstrAttributeId.Replace("'", "''"));
                        System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                        lcomTmp2 = null;

                    }
                }

                // Only a transaction opened by this method is committed here. A borrowed one is
                // left open for the caller to finish.
                if (lconComTmp == null)
                {
                    ltransCom.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // On a borrowed transaction nothing is rolled back here. The caller receives the
                // error string and must roll back itself.
                if (lconComTmp == null && ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // These messages carry no identifier lines. The codes are "1" (no entity mapping),
                // "2" and "3".
                ret = "Error:<OITWeb.OITSecurity.OITObjects.OITCtgKwd.AddKeywordToDomain>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nKeyword cannot be added to domain because company is not accessible to User.\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nKeyword cannot be added to domain because company does-not exists or is inactive.\n";
                }
                if (ex.Message == "1")
                {
                    ret += "\nKeyword cannot be added to the domain because EntityId does-not exist.\n";
                }
                return ret;
            }
            finally
            {
                // The borrowed transaction and connection stay open for the caller. Only the ones
                // created by this method are released.
                if (lconComTmp == null && ltransCom != null) ltransCom.Dispose();

                if (lconComTmp == null && lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            // Success path, where ret is still "true". A caller-owned transaction at this point
            // holds the keyword changes uncommitted.
            return ret;
        }

        /// <summary>
        /// Like AddKeywordToDomain, it resolves or creates the category and keyword and records
        /// them in oit_imp_keyword, with lstrKeywordId taking the att_id role. It also attaches the
        /// keyword to the entity's folder through TDmsKey. It always runs in its own transaction.
        /// </summary>
        public static string AttachModifyKeyword(int PullId, int lintOITComId, int loginusr_id,
            string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto)
        {
            string ret = "true";
            
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            System.Data.SqlClient.SqlConnection lconCom = null;
            // Holds the entity folder id from the FOLDER_NAME row. It is needed for every
            // attachment check below.
            int lintEntityFolderRecId = 0;
            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                string lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " + 
                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                System.Data.SqlClient.SqlDataReader ldrTmp = lcomTmp.ExecuteReader();

                if (!ldrTmp.Read())
                {
                    ldrTmp.Close();

                    System.Exception lex = new System.Exception("1");
                    throw lex;
                }

                // Read only after Read succeeded. A null folder_rec_id would throw and be reported
                // as an uncoded error.
                lintEntityFolderRecId = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                ldrTmp.Close();

                nordetraCompany.OIT_KeywordCategoryDataTable ltblCategory = evvoDor.BLL.Dms.TDmsCtg.GetDataByVal(
                    lintOITComId, lconCom, ltransCom, lstrCategoryValue);
                if (ltblCategory.Count == 0)
                {
                    evvoDor.BLL.Dms.TDmsCtg.CreateCategory(lintOITComId, lconCom, ltransCom, lstrCategoryValue, loginusr_id, IsAuto);
                    ltblCategory = evvoDor.BLL.Dms.TDmsCtg.GetDataByVal(lintOITComId, lconCom,
                            ltransCom, lstrCategoryValue);
                }


                nordetraCompany.OIT_KeywordDataTable ltblKeyword = ltblCategory[0].GetKeyByKeyVal(lintOITComId, lconCom,
                    ltransCom, lstrKeywordValue);
                int lintKeywordRecId = -1;
                if (ltblKeyword.Count == 0)
                {
                    lintKeywordRecId = evvoDor.BLL.Dms.TDmsKey.CreateKeyword(lintOITComId, lconCom, ltransCom,
                        ltblCategory[0].Rec_Id, lstrKeywordValue, loginusr_id, IsAuto);
                }
                else
                {
                    lintKeywordRecId = ltblKeyword[0].Rec_ID;
                }

                
                // Null keyword id: the entity-level row is inserted if missing. Then the keyword
                // is attached to the folder unless it already is, even when the row was already
                // there.
                if (lstrKeywordId == null)
                {
                    lstrSqlStmnt = "select IsNull(keyword_rec_id, 0) from oit_imp_keyword where (imp_rec_id = {0})" +
                        "and(identity_col = '{1}')and(category = '{2}')and(keyword = '{3}')";
                    lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), 
                        lstrCategoryValue.Replace("'", "''"), lstrKeywordValue.Replace("'", "''"));
                    System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                    object lobjKwdRecId = lcomTmp2.ExecuteScalar();
                    int lintKwdRecId = lobjKwdRecId == null ? 0 : System.Convert.ToInt32(lobjKwdRecId.ToString());
                    lcomTmp2.Dispose();

                    if (lintKwdRecId == 0)
                    {
                        lstrSqlStmnt = "insert into oit_imp_keyword  (imp_rec_id, identity_col, category, keyword, " +
                            "keyword_rec_id, cat_rec_id, att_id) values ({0}, '{1}', '{2}', '{3}', {4}, {5}, {6})";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"),
                            lstrCategoryValue.Replace("'", "''"), lstrKeywordValue.Replace("'", "''"), lintKeywordRecId,
                            ltblCategory[0].Rec_Id, "null");
                        lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                        lcomTmp2 = null;
                    }

                    // The attachment check runs after the row insert, so a row that already
                    // existed still gets its missing attachment repaired.
                    bool lbolRet = evvoDor.BLL.Dms.TDmsKey.IsKeywordAttachedToFolder(lintKeywordRecId,
                        lintEntityFolderRecId, lconCom, ltransCom);
                    if (!lbolRet)
                    {
                        evvoDor.BLL.Dms.TDmsKey.AttachKeywordToFolder(lintKeywordRecId, lintEntityFolderRecId, 
                            lconCom, ltransCom, loginusr_id, lintOITComId, lstrKeywordValue, IsAuto);
                    }
                }
                else
                {
                    lstrSqlStmnt = "select imp_rec_id, identity_col, category, keyword, keyword_rec_id, cat_rec_id, att_id from " +
                        "oit_imp_keyword where (imp_rec_id = " + PullId + ")and(identity_col = '" + EntityId.Replace("'", "''") +
                        "')and(category = '" + lstrCategoryValue.Replace("'", "''") + "')and(att_id = '" +
                        lstrKeywordId.Replace("'", "''") + "')";
                    lcomTmp = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                    ldrTmp = lcomTmp.ExecuteReader();
                    // An existing row for this category and att_id may hold an old keyword id, or
                    // the right one without the folder attachment.
                    if (ldrTmp.Read())
                    {
                        int lintKwdRecId = System.Convert.ToInt32(ldrTmp["keyword_rec_id"]);
                        ldrTmp.Close();

                        bool lbolRet = evvoDor.BLL.Dms.TDmsKey.IsKeywordAttachedToFolder(lintKeywordRecId,
                            lintEntityFolderRecId, lconCom, ltransCom);
                        // Worked cases: row holds 12, current keyword 15 → procedure swap and row
                        // update. Row holds 15, current 15, not attached → AttachKeywordToFolder.
                        // Row holds 15, current 15, attached → nothing.
                        if (lintKwdRecId != lintKeywordRecId || !lbolRet)
                        {
                            if (lintKwdRecId != lintKeywordRecId)
                            {
                                // Runs the FOLDER_NAME lookup again and passes its folder id to
                                // the stored procedure.
                                lstrSqlStmnt = "select imp_rec_id, identity_col, att_type, att_value, folder_rec_id, " +
                                    "imp_datetime, imp_flg, att_id from oit_imp_fld_other_attribute where (imp_rec_id = {0})" +
                                    "and(Att_type = 'FOLDER_NAME')and(Identity_col = '{1}')";
                                lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"));
                                lcomTmp = new System.Data.SqlClient.SqlCommand(
                                    lstrSqlStmnt, lconCom, ltransCom);
                                ldrTmp = lcomTmp.ExecuteReader();
                                ldrTmp.Read();
                                int lintEntityFolderRecId2 = System.Convert.ToInt32(ldrTmp["Folder_rec_id"]);
                                ldrTmp.Close();

                                System.Data.SqlClient.SqlCommand lcomTmp4 = new System.Data.SqlClient.SqlCommand("oit_sp_AttachKeyword",
                                lconCom, ltransCom);
                                lcomTmp4.CommandType = System.Data.CommandType.StoredProcedure;
                                lcomTmp4.Parameters.AddWithValue("@ComId", lintOITComId);
                                lcomTmp4.Parameters.AddWithValue("@LoginId", loginusr_id);
                                // Same mapping as in AddKeywordToDomain, with the test written the
                                // other way round: false gives "0", true gives "1".
                                if (!IsAuto) lcomTmp4.Parameters.AddWithValue("@IsAuto", "0");
                                else lcomTmp4.Parameters.AddWithValue("@IsAuto", "1");
                                lcomTmp4.Parameters.AddWithValue("@FolderRecId", lintEntityFolderRecId2);
                                lcomTmp4.Parameters.AddWithValue("@KeywordRecIdOld", lintKwdRecId);
                                lcomTmp4.Parameters.AddWithValue("@KeywordRecIdNew", lintKeywordRecId);
                                lcomTmp4.ExecuteNonQuery();
                                lcomTmp4.Dispose();
                                lcomTmp4 = null;

                                // Stores the new keyword text and id in the row, so the next call
                                // finds the ids equal.
                                lstrSqlStmnt = "update oit_imp_keyword set keyword = '" +
                                    lstrKeywordValue.Replace("'", "''") +
                                    "', keyword_rec_id = " + lintKeywordRecId + 
                                    "  where (imp_rec_id = " +
                                    PullId + ")and(identity_col = '" + EntityId.Replace("'", "''") + 
                                    "')and(category = '" + lstrCategoryValue.Replace("'", "''") +
                                    "')and(att_id = '" + lstrKeywordId.Replace("'", "''") + "')";
                                System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt,
                                    lconCom, ltransCom);
                                lcomTmp2.ExecuteNonQuery();
                                lcomTmp2.Dispose();
                                lcomTmp2 = null;
                            }
                            else
                            {
                                // Ids already match, so only the missing attachment is added.
                                evvoDor.BLL.Dms.TDmsKey.AttachKeywordToFolder(lintKeywordRecId, lintEntityFolderRecId,
                                    lconCom, ltransCom, loginusr_id, lintOITComId, lstrKeywordValue, IsAuto);
                            }
                        }
                    }
                    else
                    {
                        // No row for this attribute and category: one is inserted, then the
                        // keyword is attached to the folder if needed.
                        ldrTmp.Close();

                        lstrSqlStmnt = "insert into oit_imp_keyword  (imp_rec_id, identity_col, category, keyword, keyword_rec_id, cat_rec_id, att_id) " +
                            "values ({0}, '{1}', '{2}', '{3}', {4}, {5}, '{6}')";
                        lstrSqlStmnt = String.Format(lstrSqlStmnt, PullId, EntityId.Replace("'", "''"), lstrCategoryValue.Replace("'", "''"),
                            lstrKeywordValue.Replace("'", "''"), lintKeywordRecId, ltblCategory[0].Rec_Id, 
                            lstrKeywordId.Replace("'", "''"));
                        System.Data.SqlClient.SqlCommand lcomTmp2 = new System.Data.SqlClient.SqlCommand(lstrSqlStmnt, lconCom, ltransCom);
                        lcomTmp2.ExecuteNonQuery();
                        lcomTmp2.Dispose();
                        lcomTmp2 = null;

                        bool lbolRet = evvoDor.BLL.Dms.TDmsKey.IsKeywordAttachedToFolder(lintKeywordRecId,
                            lintEntityFolderRecId, lconCom, ltransCom);
                        if (!lbolRet)
                        {
                            evvoDor.BLL.Dms.TDmsKey.AttachKeywordToFolder(lintKeywordRecId, lintEntityFolderRecId,
                                lconCom, ltransCom, loginusr_id, lintOITComId, lstrKeywordValue, IsAuto);
                        }
                    }
                }

                // Commits the category, the keyword, the rows and the attachments as one unit.
                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // Code "1" adds the pull, company and entity ids, but not the user id as the other
                // coded messages in this file do.
                ret = "Error:<OITWeb.OITSecurity.OITObjects.OITCtgKwd.AttachModifyKeyword>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nKeyword cannot be attached or modified because company is not accessible to User.\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nKeyword cannot be attached or modified because company does-not exists or is inactive.\n";
                }
                if (ex.Message == "1")
                {
                    ret += "\nKeyword cannot be attached because EntityId does-not exist.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                }
                return ret;
            }
            finally
            {
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Renames an entity id within one pull in both mapping tables. Folders and keywords are
        /// not touched. If no row matches EntityIdOld, the updates simply change nothing and the
        /// result is still "true".
        /// </summary>
        public static string ChangeEntityId(int PullId, int lintOITComId, int loginusr_id,
            string EntityIdOld, string EntityIdNew, bool IsAuto)
        {
            string ret = "true";

            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                // Rows already stored under EntityIdNew are not checked. After the update, they
                // and the renamed rows share that id.
                string lstrSqlStmnt = "update oit_imp_fld_other_attribute set identity_col = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')";
                // The new id comes first in the format arguments because the template puts the SET
                // value at {0}, ahead of the WHERE keys.
                lstrSqlStmnt = String.Format(lstrSqlStmnt, EntityIdNew.Replace("'", "''"), PullId, EntityIdOld.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                // The keyword rows are renamed in the same transaction, so both tables change
                // together or not at all.
                lstrSqlStmnt = "update oit_imp_keyword set identity_col = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, EntityIdNew.Replace("'", "''"), PullId, EntityIdOld.Replace("'", "''"));
                lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // Only codes "2" and "3" get explanatory lines. Any SQL failure is reported as the
                // prefix plus its raw message.
                ret = "Error:<OITWeb.OITSecurity.ChangeEntityId>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nEntity Id cannot be modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityIdOld:<" + EntityIdOld + ">\n";
                    ret += "EntityIdNew:<" + EntityIdNew + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nEntity Id cannot be modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityIdOld:<" + EntityIdOld + ">\n";
                    ret += "EntityIdNew:<" + EntityIdNew + ">\n";
                }
                return ret;
            }
            finally
            {
                if (ltransCom != null) ltransCom.Dispose();
                
                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Renames the att_id of one attribute sub-folder row (FOLDER_NAME_1) for an entity in a
        /// pull. Keyword rows and folders are not touched.
        /// </summary>
        public static string ChangeSubFolderAttributeId(int PullId, int lintOITComId, int loginusr_id,
            string EntityId, string AttributeIdOld, string AttributeIdNew)
        {
            string ret = "true";

            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                // Both the att_type filter and the old att_id are required, so the entity's
                // FOLDER_NAME row and other attributes' rows stay unchanged.
                string lstrSqlStmnt = "update oit_imp_fld_other_attribute set att_id = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')and(att_type='FOLDER_NAME_1')and(att_id='{3}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, AttributeIdNew.Replace("'", "''"), PullId, EntityId.Replace("'", "''"),
                    AttributeIdOld.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // The failure text lists both the old and the new attribute id to identify the row
                // being renamed.
                ret = "Error:<OITWeb.OITSecurity.ChangeSubFolderAttributeId>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nAttribute Id of a sub-folder of an Entity cannot be modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nAttribute Id of a sub-folder of an Entity cannot be modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                return ret;
            }
            finally
            {
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Renames an attribute id in both the sub-folder rows and, for one category only, the
        /// keyword rows of the entity, all in one transaction.
        /// </summary>
        public static string ChangeAttributeId(int PullId, int lintOITComId, int loginusr_id,
            string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto)
        {
            string ret = "true";
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                string lstrSqlStmnt = "update oit_imp_fld_other_attribute set att_id = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')and(att_type='FOLDER_NAME_1')and(att_id='{3}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, AttributeIdNew.Replace("'", "''"), PullId, EntityId.Replace("'", "''"),
                    AttributeIdOld.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                // The keyword update adds a category filter. A keyword row of the same att_id in
                // another category keeps the old id.
                lstrSqlStmnt = "update oit_imp_keyword set att_id = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')and(category='{3}')and(att_id='{4}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, AttributeIdNew.Replace("'", "''"), PullId, EntityId.Replace("'", "''"), 
                    Category.Replace("'", "''"), AttributeIdOld.Replace("'", "''"));
                lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                ltransCom.Commit();
            }
            catch (System.Exception ex)
            {
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                // Codes "2" and "3" list every identifier, including Category.
                ret = "Error:<OITWeb.OITSecurity.ChangeAttributeId>" + ex.Message;
                if (ex.Message == "2")
                {
                    ret += "\nAttribute Id of Keyword of an Entity cannot be modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "Category:<" + Category + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nAttribute Id of Keyword of an Entity cannot be modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "Category:<" + Category + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                return ret;
            }
            finally
            {
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        /// Performs the same two att_id renames as ChangeAttributeId, then calls AddKeywordToDomain
        /// on the same connection and transaction. The renames and the keyword change are therefore
        /// committed together or rolled back together.
        /// </summary>
        public static string ChangeAttributeIdAndAddKeywordToDomain(int PullId, int lintOITComId, int loginusr_id,
            string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto)
        {
            string ret = "true";
            System.Data.SqlClient.SqlTransaction ltransCom = null;
            System.Data.SqlClient.SqlConnection lconCom = null;
            System.Data.SqlClient.SqlConnection lconMas = null;
            try
            {
                lconMas = BLL.Msc.OITDatabase.GetMasterConnectionForWindows();

                nordetraMaster.Com_CompanyDataTable ltblCom =
                    evvoDor.BLL.Adm.TAdmCom.GetDataByPk(lconMas, null, lintOITComId);

                if (ltblCom.Count == 0 || !ltblCom[0].Com_isactive)
                {
                    System.Exception lex = new System.Exception("3");
                    throw lex;
                }

                if (!ltblCom[0].IsAccessibleToUsr(loginusr_id))
                {
                    System.Exception lex = new System.Exception("2");
                    throw lex;
                }

                nordetraMaster.Usr_UsersDataTable ltblUsr = evvoDor.BLL.Adm.TAdmUsr.GetDataByPk(
                        lconMas, null, loginusr_id);
                string lstrUsrLogin = ltblUsr[0].Usr_login;

                lconCom = BLL.Msc.OITDatabase.GetComConnectionForWindows(lconMas, null, lintOITComId);
                ltransCom = lconCom.BeginTransaction();

                // Runs first, so the FOLDER_NAME_1 and keyword rows already carry AttributeIdNew
                // when AddKeywordToDomain looks them up.
                string lstrSqlStmnt = "update oit_imp_fld_other_attribute set att_id = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')and(att_type='FOLDER_NAME_1')and(att_id='{3}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, AttributeIdNew.Replace("'", "''"), PullId, EntityId.Replace("'", "''"),
                    AttributeIdOld.Replace("'", "''"));
                System.Data.SqlClient.SqlCommand lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                lstrSqlStmnt = "update oit_imp_keyword set att_id = '{0}' where (imp_rec_id = {1})" +
                            "and(identity_col = '{2}')and(category='{3}')and(att_id='{4}')";
                lstrSqlStmnt = String.Format(lstrSqlStmnt, AttributeIdNew.Replace("'", "''"), PullId, EntityId.Replace("'", "''"),
                    Category.Replace("'", "''"), AttributeIdOld.Replace("'", "''"));
                lcomTmp = new System.Data.SqlClient.SqlCommand(
                    lstrSqlStmnt, lconCom, ltransCom);
                lcomTmp.ExecuteNonQuery();
                lcomTmp.Dispose();
                lcomTmp = null;

                // Passing lconCom and ltransCom makes AddKeywordToDomain join this transaction. It
                // then neither commits, rolls back nor closes them, so those steps stay here. It
                // still opens its own master connection and repeats the company checks.
                ret = AddKeywordToDomain(PullId, lintOITComId, loginusr_id,
                    EntityId, AttributeIdNew, Category, Keyword, IsAuto, lconCom, ltransCom);
                // Anything other than "true" is turned into an exception so that the catch rolls
                // back the renames as well.
                if (ret == "true")
                {
                    ltransCom.Commit();
                }
                else
                {
                    // The message is the full inner error string. The outer result therefore nests
                    // both prefixes, for example
                    // "Error:<...ChangeAttributeIdAndAddKeywordToDomain>Error:<...AddKeywordToDomain>3"
                    // followed by the inner reason.
                    System.Exception lex = new System.Exception(ret);
                    throw lex;
                }

            }
            catch (System.Exception ex)
            {
                // Because a nested error's message is the whole inner string rather than a bare
                // code, the "2" and "3" checks below only match this method's own checks, not
                // those repeated inside AddKeywordToDomain.
                ret = "Error:<OITWeb.OITSecurity.ChangeAttributeIdAndAddKeywordToDomain>" + ex.Message;
                if (ltransCom != null)
                {
                    ltransCom.Rollback();
                }
                if (ex.Message == "2")
                {
                    ret += "\nAttribute Id of Keyword of an Entity cannot be modified because company is not accessible to User.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "Category:<" + Category + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                if (ex.Message == "3")
                {
                    ret += "\nAttribute Id of Keyword of an Entity cannot be modified because company does-not exists or is inactive.\n";
                    ret += "PullId:<" + PullId + ">\n";
                    ret += "ComId:<" + lintOITComId + ">\n";
                    ret += "UsrId:<" + loginusr_id + ">\n";
                    ret += "EntityId:<" + EntityId + ">\n";
                    ret += "Category:<" + Category + ">\n";
                    ret += "AttributeIdOld:<" + AttributeIdOld + ">\n";
                    ret += "AttributeIdNew:<" + AttributeIdNew + ">\n";
                }
                return ret;
            }
            finally
            {
                // This method created the company connection and transaction, so it releases them
                // after AddKeywordToDomain has returned.
                if (ltransCom != null) ltransCom.Dispose();

                if (lconCom != null)
                {
                    lconCom.Close();
                    lconCom.Dispose();
                }
                if (lconMas != null)
                {
                    lconMas.Close();
                    lconMas.Dispose();
                }
            }
            return ret;
        }
    }
}
