namespace evvoDor.nordetraMasterTableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.IDbConnection Connection {
            get {
                if ((this._connection != null)) {
                    return this._connection;
                }
                if (((this._actty_ActionTypeTableAdapter != null) 
                            && (this._actty_ActionTypeTableAdapter.Connection != null))) {
                    return this._actty_ActionTypeTableAdapter.Connection;
                }
                if (((this._winFld_WindowsFoldersTableAdapter != null) 
                            && (this._winFld_WindowsFoldersTableAdapter.Connection != null))) {
                    return this._winFld_WindowsFoldersTableAdapter.Connection;
                }
                if (((this._app_ApplicationTableAdapter != null) 
                            && (this._app_ApplicationTableAdapter.Connection != null))) {
                    return this._app_ApplicationTableAdapter.Connection;
                }
                if (((this._appProf_AppProfileTableAdapter != null) 
                            && (this._appProf_AppProfileTableAdapter.Connection != null))) {
                    return this._appProf_AppProfileTableAdapter.Connection;
                }
                if (((this._appSess_AppSessionTableAdapter != null) 
                            && (this._appSess_AppSessionTableAdapter.Connection != null))) {
                    return this._appSess_AppSessionTableAdapter.Connection;
                }
                if (((this._aud_AuditTableAdapter != null) 
                            && (this._aud_AuditTableAdapter.Connection != null))) {
                    return this._aud_AuditTableAdapter.Connection;
                }
                if (((this._com_CompanyTableAdapter != null) 
                            && (this._com_CompanyTableAdapter.Connection != null))) {
                    return this._com_CompanyTableAdapter.Connection;
                }
                if (((this._comGrp_CompanyGroupsTableAdapter != null) 
                            && (this._comGrp_CompanyGroupsTableAdapter.Connection != null))) {
                    return this._comGrp_CompanyGroupsTableAdapter.Connection;
                }
                if (((this._comProf_ComProfileTableAdapter != null) 
                            && (this._comProf_ComProfileTableAdapter.Connection != null))) {
                    return this._comProf_ComProfileTableAdapter.Connection;
                }
                if (((this._comRol_CompanyRolesTableAdapter != null) 
                            && (this._comRol_CompanyRolesTableAdapter.Connection != null))) {
                    return this._comRol_CompanyRolesTableAdapter.Connection;
                }
                if (((this._comUsr_CompanyUsersTableAdapter != null) 
                            && (this._comUsr_CompanyUsersTableAdapter.Connection != null))) {
                    return this._comUsr_CompanyUsersTableAdapter.Connection;
                }
                if (((this._comUsrProf_ComUsrProfileTableAdapter != null) 
                            && (this._comUsrProf_ComUsrProfileTableAdapter.Connection != null))) {
                    return this._comUsrProf_ComUsrProfileTableAdapter.Connection;
                }
                if (((this._db_databaseTableAdapter != null) 
                            && (this._db_databaseTableAdapter.Connection != null))) {
                    return this._db_databaseTableAdapter.Connection;
                }
                if (((this._grp_GroupsTableAdapter != null) 
                            && (this._grp_GroupsTableAdapter.Connection != null))) {
                    return this._grp_GroupsTableAdapter.Connection;
                }
                if (((this._grpFld_GroupFoldersTableAdapter != null) 
                            && (this._grpFld_GroupFoldersTableAdapter.Connection != null))) {
                    return this._grpFld_GroupFoldersTableAdapter.Connection;
                }
                if (((this._grpFldOpr_GroupFolderOperationTableAdapter != null) 
                            && (this._grpFldOpr_GroupFolderOperationTableAdapter.Connection != null))) {
                    return this._grpFldOpr_GroupFolderOperationTableAdapter.Connection;
                }
                if (((this._grpFldRol_GroupFolderRolesTableAdapter != null) 
                            && (this._grpFldRol_GroupFolderRolesTableAdapter.Connection != null))) {
                    return this._grpFldRol_GroupFolderRolesTableAdapter.Connection;
                }
                if (((this._grpUsr_GroupUsersTableAdapter != null) 
                            && (this._grpUsr_GroupUsersTableAdapter.Connection != null))) {
                    return this._grpUsr_GroupUsersTableAdapter.Connection;
                }
                if (((this._infAct_ActionTableAdapter != null) 
                            && (this._infAct_ActionTableAdapter.Connection != null))) {
                    return this._infAct_ActionTableAdapter.Connection;
                }
                if (((this._infActType_ActionTypeTableAdapter != null) 
                            && (this._infActType_ActionTypeTableAdapter.Connection != null))) {
                    return this._infActType_ActionTypeTableAdapter.Connection;
                }
                if (((this._infApp_ApplicationTableAdapter != null) 
                            && (this._infApp_ApplicationTableAdapter.Connection != null))) {
                    return this._infApp_ApplicationTableAdapter.Connection;
                }
                if (((this._infAppVer_ApplicationVersionTableAdapter != null) 
                            && (this._infAppVer_ApplicationVersionTableAdapter.Connection != null))) {
                    return this._infAppVer_ApplicationVersionTableAdapter.Connection;
                }
                if (((this._infAtrType_AttributeTypeTableAdapter != null) 
                            && (this._infAtrType_AttributeTypeTableAdapter.Connection != null))) {
                    return this._infAtrType_AttributeTypeTableAdapter.Connection;
                }
                if (((this._infEtyType_EntityTypeTableAdapter != null) 
                            && (this._infEtyType_EntityTypeTableAdapter.Connection != null))) {
                    return this._infEtyType_EntityTypeTableAdapter.Connection;
                }
                if (((this._infOITFldrAlias_OITFolderAliasTableAdapter != null) 
                            && (this._infOITFldrAlias_OITFolderAliasTableAdapter.Connection != null))) {
                    return this._infOITFldrAlias_OITFolderAliasTableAdapter.Connection;
                }
                if (((this._infParamType_ParameterTypeTableAdapter != null) 
                            && (this._infParamType_ParameterTypeTableAdapter.Connection != null))) {
                    return this._infParamType_ParameterTypeTableAdapter.Connection;
                }
                if (((this._infParamTypeLOV_ParameterTypeLOVTableAdapter != null) 
                            && (this._infParamTypeLOV_ParameterTypeLOVTableAdapter.Connection != null))) {
                    return this._infParamTypeLOV_ParameterTypeLOVTableAdapter.Connection;
                }
                if (((this._infPsh_PushTableAdapter != null) 
                            && (this._infPsh_PushTableAdapter.Connection != null))) {
                    return this._infPsh_PushTableAdapter.Connection;
                }
                if (((this._infPshSrcDb_PushSourceDbTableAdapter != null) 
                            && (this._infPshSrcDb_PushSourceDbTableAdapter.Connection != null))) {
                    return this._infPshSrcDb_PushSourceDbTableAdapter.Connection;
                }
                if (((this._infReact_ReactionTableAdapter != null) 
                            && (this._infReact_ReactionTableAdapter.Connection != null))) {
                    return this._infReact_ReactionTableAdapter.Connection;
                }
                if (((this._infReactParam_ReactionParameterTableAdapter != null) 
                            && (this._infReactParam_ReactionParameterTableAdapter.Connection != null))) {
                    return this._infReactParam_ReactionParameterTableAdapter.Connection;
                }
                if (((this._infReactType_ReactionTypeTableAdapter != null) 
                            && (this._infReactType_ReactionTypeTableAdapter.Connection != null))) {
                    return this._infReactType_ReactionTypeTableAdapter.Connection;
                }
                if (((this._infReactTypeParam_ReactionTypeParameterTableAdapter != null) 
                            && (this._infReactTypeParam_ReactionTypeParameterTableAdapter.Connection != null))) {
                    return this._infReactTypeParam_ReactionTypeParameterTableAdapter.Connection;
                }
                if (((this._infSrcDb_SourceDbTableAdapter != null) 
                            && (this._infSrcDb_SourceDbTableAdapter.Connection != null))) {
                    return this._infSrcDb_SourceDbTableAdapter.Connection;
                }
                if (((this._infWinFldr_WindowsFolderTableAdapter != null) 
                            && (this._infWinFldr_WindowsFolderTableAdapter.Connection != null))) {
                    return this._infWinFldr_WindowsFolderTableAdapter.Connection;
                }
                if (((this._infXsl_ConverterTableAdapter != null) 
                            && (this._infXsl_ConverterTableAdapter.Connection != null))) {
                    return this._infXsl_ConverterTableAdapter.Connection;
                }
                if (((this._mac_MachinesTableAdapter != null) 
                            && (this._mac_MachinesTableAdapter.Connection != null))) {
                    return this._mac_MachinesTableAdapter.Connection;
                }
                if (((this._macProf_MacProfileTableAdapter != null) 
                            && (this._macProf_MacProfileTableAdapter.Connection != null))) {
                    return this._macProf_MacProfileTableAdapter.Connection;
                }
                if (((this._msg_MessageTableAdapter != null) 
                            && (this._msg_MessageTableAdapter.Connection != null))) {
                    return this._msg_MessageTableAdapter.Connection;
                }
                if (((this._msgType_MessageTypeTableAdapter != null) 
                            && (this._msgType_MessageTypeTableAdapter.Connection != null))) {
                    return this._msgType_MessageTypeTableAdapter.Connection;
                }
                if (((this._oIT_FolderTableAdapter != null) 
                            && (this._oIT_FolderTableAdapter.Connection != null))) {
                    return this._oIT_FolderTableAdapter.Connection;
                }
                if (((this._opr_OperationsTableAdapter != null) 
                            && (this._opr_OperationsTableAdapter.Connection != null))) {
                    return this._opr_OperationsTableAdapter.Connection;
                }
                if (((this._parOpr_ParentOperationsTableAdapter != null) 
                            && (this._parOpr_ParentOperationsTableAdapter.Connection != null))) {
                    return this._parOpr_ParentOperationsTableAdapter.Connection;
                }
                if (((this._pshDtls_PushDetailsTableAdapter != null) 
                            && (this._pshDtls_PushDetailsTableAdapter.Connection != null))) {
                    return this._pshDtls_PushDetailsTableAdapter.Connection;
                }
                if (((this._rol_RolesTableAdapter != null) 
                            && (this._rol_RolesTableAdapter.Connection != null))) {
                    return this._rol_RolesTableAdapter.Connection;
                }
                if (((this._rolOpr_RoleOperationsTableAdapter != null) 
                            && (this._rolOpr_RoleOperationsTableAdapter.Connection != null))) {
                    return this._rolOpr_RoleOperationsTableAdapter.Connection;
                }
                if (((this._slnApp_SolutionApplicationTableAdapter != null) 
                            && (this._slnApp_SolutionApplicationTableAdapter.Connection != null))) {
                    return this._slnApp_SolutionApplicationTableAdapter.Connection;
                }
                if (((this._slnVer_SolutionVersionTableAdapter != null) 
                            && (this._slnVer_SolutionVersionTableAdapter.Connection != null))) {
                    return this._slnVer_SolutionVersionTableAdapter.Connection;
                }
                if (((this._trdApp_TrdApplicationTableAdapter != null) 
                            && (this._trdApp_TrdApplicationTableAdapter.Connection != null))) {
                    return this._trdApp_TrdApplicationTableAdapter.Connection;
                }
                if (((this._trdEty_TrdEntityTableAdapter != null) 
                            && (this._trdEty_TrdEntityTableAdapter.Connection != null))) {
                    return this._trdEty_TrdEntityTableAdapter.Connection;
                }
                if (((this._trdPrtyDb_DbMappingsTableAdapter != null) 
                            && (this._trdPrtyDb_DbMappingsTableAdapter.Connection != null))) {
                    return this._trdPrtyDb_DbMappingsTableAdapter.Connection;
                }
                if (((this._usr_UsersTableAdapter != null) 
                            && (this._usr_UsersTableAdapter.Connection != null))) {
                    return this._usr_UsersTableAdapter.Connection;
                }
                if (((this._usrFld_UserFoldersTableAdapter != null) 
                            && (this._usrFld_UserFoldersTableAdapter.Connection != null))) {
                    return this._usrFld_UserFoldersTableAdapter.Connection;
                }
                if (((this._usrFldOpr_UserFolderOperationsTableAdapter != null) 
                            && (this._usrFldOpr_UserFolderOperationsTableAdapter.Connection != null))) {
                    return this._usrFldOpr_UserFolderOperationsTableAdapter.Connection;
                }
                if (((this._usrFldRol_UserFolderRolesTableAdapter != null) 
                            && (this._usrFldRol_UserFolderRolesTableAdapter.Connection != null))) {
                    return this._usrFldRol_UserFolderRolesTableAdapter.Connection;
                }
                if (((this._usrGrpMax_UserGroupMatrixTableAdapter != null) 
                            && (this._usrGrpMax_UserGroupMatrixTableAdapter.Connection != null))) {
                    return this._usrGrpMax_UserGroupMatrixTableAdapter.Connection;
                }
                if (((this._usrProf_UsrProfileTableAdapter != null) 
                            && (this._usrProf_UsrProfileTableAdapter.Connection != null))) {
                    return this._usrProf_UsrProfileTableAdapter.Connection;
                }
                if (((this._var_VariablesTableAdapter != null) 
                            && (this._var_VariablesTableAdapter.Connection != null))) {
                    return this._var_VariablesTableAdapter.Connection;
                }
                if (((this._varVals_VariableValuesTableAdapter != null) 
                            && (this._varVals_VariableValuesTableAdapter.Connection != null))) {
                    return this._varVals_VariableValuesTableAdapter.Connection;
                }
                return null;
            }
            set {
                this._connection = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        public int TableAdapterInstanceCount {
            get {
                int count = 0;
                if ((this._actty_ActionTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._winFld_WindowsFoldersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._app_ApplicationTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._appProf_AppProfileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._appSess_AppSessionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._aud_AuditTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._com_CompanyTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._comGrp_CompanyGroupsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._comProf_ComProfileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._comRol_CompanyRolesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._comUsr_CompanyUsersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._comUsrProf_ComUsrProfileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._db_databaseTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._grp_GroupsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._grpFld_GroupFoldersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._grpFldOpr_GroupFolderOperationTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._grpFldRol_GroupFolderRolesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._grpUsr_GroupUsersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infAct_ActionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infActType_ActionTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infApp_ApplicationTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infAppVer_ApplicationVersionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infAtrType_AttributeTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infEtyType_EntityTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infOITFldrAlias_OITFolderAliasTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infParamType_ParameterTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infParamTypeLOV_ParameterTypeLOVTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infPsh_PushTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infPshSrcDb_PushSourceDbTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infReact_ReactionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infReactParam_ReactionParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infReactType_ReactionTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infReactTypeParam_ReactionTypeParameterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infSrcDb_SourceDbTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infWinFldr_WindowsFolderTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._infXsl_ConverterTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._mac_MachinesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._macProf_MacProfileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._msg_MessageTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._msgType_MessageTypeTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._oIT_FolderTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._opr_OperationsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._parOpr_ParentOperationsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._pshDtls_PushDetailsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rol_RolesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._rolOpr_RoleOperationsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._slnApp_SolutionApplicationTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._slnVer_SolutionVersionTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._trdApp_TrdApplicationTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._trdEty_TrdEntityTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._trdPrtyDb_DbMappingsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usr_UsersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usrFld_UserFoldersTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usrFldOpr_UserFolderOperationsTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usrFldRol_UserFolderRolesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usrGrpMax_UserGroupMatrixTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._usrProf_UsrProfileTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._var_VariablesTableAdapter != null)) {
                    count = (count + 1);
                }
                if ((this._varVals_VariableValuesTableAdapter != null)) {
                    count = (count + 1);
                }
                return count;
            }
        }
    }
}
#pragma warning restore 1591
