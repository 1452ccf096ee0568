namespace evvoDor.nordetraMasterTableAdapters {
    
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private int UpdateDeletedRows(global::evvoDor.nordetraMaster dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allChangedRows) {
            int result = 0;
            if ((this._grpFldOpr_GroupFolderOperationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFldOpr_GroupFolderOperation.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFldOpr_GroupFolderOperationTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._msg_MessageTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Msg_Message.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._msg_MessageTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._macProf_MacProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MacProf_MacProfile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._macProf_MacProfileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._db_databaseTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.db_database.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._db_databaseTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._comUsrProf_ComUsrProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComUsrProf_ComUsrProfile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comUsrProf_ComUsrProfileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._pshDtls_PushDetailsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PshDtls_PushDetails.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pshDtls_PushDetailsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._parOpr_ParentOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParOpr_ParentOperations.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._parOpr_ParentOperationsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infParamTypeLOV_ParameterTypeLOVTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfParamTypeLOV_ParameterTypeLOV.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infParamTypeLOV_ParameterTypeLOVTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infPshSrcDb_PushSourceDbTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfPshSrcDb_PushSourceDb.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infPshSrcDb_PushSourceDbTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infReactParam_ReactionParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactParam_ReactionParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactParam_ReactionParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infVELTEVIKFldrAlias_VELTEVIKFolderAliasTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfVELTEVIKFldrAlias_VELTEVIKFolderAlias.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infVELTEVIKFldrAlias_VELTEVIKFolderAliasTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._grpFldRol_GroupFolderRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFldRol_GroupFolderRoles.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFldRol_GroupFolderRolesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._grpUsr_GroupUsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpUsr_GroupUsers.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpUsr_GroupUsersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infAtrType_AttributeTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAtrType_AttributeType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAtrType_AttributeTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usrProf_UsrProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrProf_UsrProfile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrProf_UsrProfileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._appProf_AppProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AppProf_AppProfile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._appProf_AppProfileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usrFldOpr_UserFolderOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFldOpr_UserFolderOperations.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFldOpr_UserFolderOperationsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usrGrpMax_UserGroupMatrixTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrGrpMax_UserGroupMatrix.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrGrpMax_UserGroupMatrixTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usrFldRol_UserFolderRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFldRol_UserFolderRoles.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFldRol_UserFolderRolesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._appSess_AppSessionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AppSess_AppSession.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._appSess_AppSessionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._comProf_ComProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComProf_ComProfile.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comProf_ComProfileTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._slnApp_SolutionApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SlnApp_SolutionApplication.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._slnApp_SolutionApplicationTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._aud_AuditTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Aud_Audit.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aud_AuditTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._varVals_VariableValuesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.VarVals_VariableValues.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._varVals_VariableValuesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._app_ApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.App_Application.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._app_ApplicationTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._actty_ActionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Actty_ActionType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._actty_ActionTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._grpFld_GroupFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFld_GroupFolders.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFld_GroupFoldersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._comRol_CompanyRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComRol_CompanyRoles.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comRol_CompanyRolesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._winFld_WindowsFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WinFld_WindowsFolders.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._winFld_WindowsFoldersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infReact_ReactionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReact_Reaction.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReact_ReactionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._msgType_MessageTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MsgType_MessageType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._msgType_MessageTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._trdEty_TrdEntityTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdEty_TrdEntity.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdEty_TrdEntityTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._slnVer_SolutionVersionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SlnVer_SolutionVersion.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._slnVer_SolutionVersionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._mac_MachinesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Mac_Machines.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mac_MachinesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._rolOpr_RoleOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.RolOpr_RoleOperations.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rolOpr_RoleOperationsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infReactTypeParam_ReactionTypeParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactTypeParam_ReactionTypeParameter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactTypeParam_ReactionTypeParameterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usrFld_UserFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFld_UserFolders.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFld_UserFoldersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._var_VariablesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Var_Variables.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._var_VariablesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infSrcDb_SourceDbTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfSrcDb_SourceDb.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infSrcDb_SourceDbTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._trdPrtyDb_DbMappingsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdPrtyDb_DbMappings.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdPrtyDb_DbMappingsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._opr_OperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Opr_Operations.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._opr_OperationsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._rol_RolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Rol_Roles.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rol_RolesTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._trdApp_TrdApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdApp_TrdApplication.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdApp_TrdApplicationTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._comGrp_CompanyGroupsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComGrp_CompanyGroups.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comGrp_CompanyGroupsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._comUsr_CompanyUsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComUsr_CompanyUsers.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comUsr_CompanyUsersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._grp_GroupsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Grp_Groups.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grp_GroupsTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infAct_ActionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAct_Action.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAct_ActionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infParamType_ParameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfParamType_ParameterType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infParamType_ParameterTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infReactType_ReactionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactType_ReactionType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactType_ReactionTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infActType_ActionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfActType_ActionType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infActType_ActionTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infPsh_PushTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfPsh_Push.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infPsh_PushTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infEtyType_EntityTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfEtyType_EntityType.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infEtyType_EntityTypeTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infWinFldr_WindowsFolderTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfWinFldr_WindowsFolder.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infWinFldr_WindowsFolderTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._usr_UsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Usr_Users.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usr_UsersTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infXsl_ConverterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfXsl_Converter.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infXsl_ConverterTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._velteVik_FolderTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.VELTEVIK_Folder.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK__VELTEVIK_Folder__18EBB532"], true);
                    result = (result + this._velteVik_FolderTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._com_CompanyTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Com_Company.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._com_CompanyTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infAppVer_ApplicationVersionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAppVer_ApplicationVersion.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAppVer_ApplicationVersionTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            if ((this._infApp_ApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfApp_Application.Select(null, null, global::System.Data.DataViewRowState.Deleted);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infApp_ApplicationTableAdapter.Update(updatedRows));
                    allChangedRows.AddRange(updatedRows);
                }
            }
            return result;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Data.DataRow[] GetRealUpdatedRows(global::System.Data.DataRow[] updatedRows, global::System.Collections.Generic.List<global::System.Data.DataRow> allAddedRows) {
            if (((updatedRows == null) 
                        || (updatedRows.Length < 1))) {
                return updatedRows;
            }
            if (((allAddedRows == null) 
                        || (allAddedRows.Count < 1))) {
                return updatedRows;
            }
            global::System.Collections.Generic.List<global::System.Data.DataRow> realUpdatedRows = new global::System.Collections.Generic.List<global::System.Data.DataRow>();
            for (int i = 0; i < updatedRows.Length; i++) {
                global::System.Data.DataRow row = updatedRows[i];
                if ((allAddedRows.Contains(row) == false)) {
                    realUpdatedRows.Add(row);
                }
            }
            return realUpdatedRows.ToArray();
        }
    }
}
#pragma warning restore 1591
