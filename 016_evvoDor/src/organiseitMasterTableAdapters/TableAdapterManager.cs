/*
 * Passes the newly added rows of the organiseitMaster dataset to per-table adapter objects, one
 * table at a time, in a fixed sequence. UpdateInsertedRows walks that sequence. For each table
 * whose adapter field is set, it selects the rows still in the Added state, hands them to that
 * adapter's Update, sums the counts Update returns, and appends the rows to a list the caller
 * supplies. The adapter fields are the only state the method reads. An unset field silently drops
 * that table from the pass. The block order decides which table's inserts reach Update first, and
 * OIT_Folder rows are additionally run through SortSelfReferenceRows before their Update.
 */
namespace evvoDor.organiseitMasterTableAdapters {
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
        /// <summary>
        /// Each private field below holds the adapter for one dataset table, and UpdateInsertedRows
        /// skips any table whose field is null. Declaration order has no bearing on write order:
        /// _actty_ActionTypeTableAdapter is declared first, but its table is written late, after
        /// GrpFld_GroupFolders.
        /// </summary>
        private Actty_ActionTypeTableAdapter _actty_ActionTypeTableAdapter;

        /// <summary>
        /// WinFld_WindowsFolders is a different table from InfWinFldr_WindowsFolder. Its rows are
        /// written after InfReact_Reaction, while InfWinFldr_WindowsFolder rows go out much
        /// earlier, right after Usr_Users.
        /// </summary>
        private WinFld_WindowsFoldersTableAdapter _winFld_WindowsFoldersTableAdapter;

        /// <summary>
        /// App_Application is distinct from InfApp_Application. InfApp_Application is written first
        /// of all, while App_Application is written late, after Actty_ActionType and before
        /// AppSess_AppSession and AppProf_AppProfile.
        /// </summary>
        private App_ApplicationTableAdapter _app_ApplicationTableAdapter;

        private AppProf_AppProfileTableAdapter _appProf_AppProfileTableAdapter;

        private AppSess_AppSessionTableAdapter _appSess_AppSessionTableAdapter;

        private Aud_AuditTableAdapter _aud_AuditTableAdapter;

        /// <summary>
        /// Com_Company rows are written third. Every company-prefixed table handled later, such as
        /// ComUsr_CompanyUsers, ComGrp_CompanyGroups, ComRol_CompanyRoles and ComProf_ComProfile,
        /// therefore has its inserts passed to Update after the company inserts.
        /// </summary>
        private Com_CompanyTableAdapter _com_CompanyTableAdapter;

        private ComGrp_CompanyGroupsTableAdapter _comGrp_CompanyGroupsTableAdapter;

        private ComProf_ComProfileTableAdapter _comProf_ComProfileTableAdapter;

        private ComRol_CompanyRolesTableAdapter _comRol_CompanyRolesTableAdapter;

        private ComUsr_CompanyUsersTableAdapter _comUsr_CompanyUsersTableAdapter;

        private ComUsrProf_ComUsrProfileTableAdapter _comUsrProf_ComUsrProfileTableAdapter;

        private db_databaseTableAdapter _db_databaseTableAdapter;

        private Grp_GroupsTableAdapter _grp_GroupsTableAdapter;

        private GrpFld_GroupFoldersTableAdapter _grpFld_GroupFoldersTableAdapter;

        private GrpFldOpr_GroupFolderOperationTableAdapter _grpFldOpr_GroupFolderOperationTableAdapter;

        private GrpFldRol_GroupFolderRolesTableAdapter _grpFldRol_GroupFolderRolesTableAdapter;

        private GrpUsr_GroupUsersTableAdapter _grpUsr_GroupUsersTableAdapter;

        /// <summary>
        /// InfAct_Action is written after InfActType_ActionType, not next to Actty_ActionType,
        /// which is a separate table written much later.
        /// </summary>
        private InfAct_ActionTableAdapter _infAct_ActionTableAdapter;

        private InfActType_ActionTypeTableAdapter _infActType_ActionTypeTableAdapter;

        private InfApp_ApplicationTableAdapter _infApp_ApplicationTableAdapter;

        private InfAppVer_ApplicationVersionTableAdapter _infAppVer_ApplicationVersionTableAdapter;

        private InfAtrType_AttributeTypeTableAdapter _infAtrType_AttributeTypeTableAdapter;

        private InfEtyType_EntityTypeTableAdapter _infEtyType_EntityTypeTableAdapter;

        private InfOITFldrAlias_OITFolderAliasTableAdapter _infOITFldrAlias_OITFolderAliasTableAdapter;

        private InfParamType_ParameterTypeTableAdapter _infParamType_ParameterTypeTableAdapter;

        private InfParamTypeLOV_ParameterTypeLOVTableAdapter _infParamTypeLOV_ParameterTypeLOVTableAdapter;

        private InfPsh_PushTableAdapter _infPsh_PushTableAdapter;

        private InfPshSrcDb_PushSourceDbTableAdapter _infPshSrcDb_PushSourceDbTableAdapter;

        private InfReact_ReactionTableAdapter _infReact_ReactionTableAdapter;

        private InfReactParam_ReactionParameterTableAdapter _infReactParam_ReactionParameterTableAdapter;

        private InfReactType_ReactionTypeTableAdapter _infReactType_ReactionTypeTableAdapter;

        private InfReactTypeParam_ReactionTypeParameterTableAdapter _infReactTypeParam_ReactionTypeParameterTableAdapter;

        private InfSrcDb_SourceDbTableAdapter _infSrcDb_SourceDbTableAdapter;

        private InfWinFldr_WindowsFolderTableAdapter _infWinFldr_WindowsFolderTableAdapter;

        private InfXsl_ConverterTableAdapter _infXsl_ConverterTableAdapter;

        private Mac_MachinesTableAdapter _mac_MachinesTableAdapter;

        private MacProf_MacProfileTableAdapter _macProf_MacProfileTableAdapter;

        private Msg_MessageTableAdapter _msg_MessageTableAdapter;

        private MsgType_MessageTypeTableAdapter _msgType_MessageTypeTableAdapter;

        /// <summary>
        /// OIT_Folder is the one table in UpdateInsertedRows whose added rows go through
        /// SortSelfReferenceRows before being passed to Update.
        /// </summary>
        private OIT_FolderTableAdapter _oIT_FolderTableAdapter;

        private Opr_OperationsTableAdapter _opr_OperationsTableAdapter;

        private ParOpr_ParentOperationsTableAdapter _parOpr_ParentOperationsTableAdapter;

        private PshDtls_PushDetailsTableAdapter _pshDtls_PushDetailsTableAdapter;

        private Rol_RolesTableAdapter _rol_RolesTableAdapter;

        private RolOpr_RoleOperationsTableAdapter _rolOpr_RoleOperationsTableAdapter;

        private SlnApp_SolutionApplicationTableAdapter _slnApp_SolutionApplicationTableAdapter;

        private SlnVer_SolutionVersionTableAdapter _slnVer_SolutionVersionTableAdapter;

        private TrdApp_TrdApplicationTableAdapter _trdApp_TrdApplicationTableAdapter;

        private TrdEty_TrdEntityTableAdapter _trdEty_TrdEntityTableAdapter;

        private TrdPrtyDb_DbMappingsTableAdapter _trdPrtyDb_DbMappingsTableAdapter;

        /// <summary>
        /// Usr_Users rows are written sixth. User-related tables such as ComUsr_CompanyUsers,
        /// UsrFld_UserFolders, GrpUsr_GroupUsers and UsrProf_UsrProfile are written after it.
        /// </summary>
        private Usr_UsersTableAdapter _usr_UsersTableAdapter;

        private UsrFld_UserFoldersTableAdapter _usrFld_UserFoldersTableAdapter;

        private UsrFldOpr_UserFolderOperationsTableAdapter _usrFldOpr_UserFolderOperationsTableAdapter;

        private UsrFldRol_UserFolderRolesTableAdapter _usrFldRol_UserFolderRolesTableAdapter;

        private UsrGrpMax_UserGroupMatrixTableAdapter _usrGrpMax_UserGroupMatrixTableAdapter;

        private UsrProf_UsrProfileTableAdapter _usrProf_UsrProfileTableAdapter;

        private Var_VariablesTableAdapter _var_VariablesTableAdapter;

        /// <summary>
        /// VarVals_VariableValues is written well after Var_Variables; other tables' blocks sit
        /// between the two in UpdateInsertedRows.
        /// </summary>
        private VarVals_VariableValuesTableAdapter _varVals_VariableValuesTableAdapter;

        /// <summary>
        /// Sends every pending insert, table by table, and returns the sum of the counts returned
        /// by each adapter's Update. allAddedRows must be a non-null list owned by the caller. The
        /// method only appends to it, after each table's Update returns, so the list ends up
        /// holding the sent rows grouped by table in block order. An exception from any Update
        /// stops the method: rows of earlier tables stay in the list, that table's and later
        /// tables' rows are not added, and no total is returned. DebuggerNonUserCode makes the
        /// debugger treat this as non-user code, so Just My Code steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private int UpdateInsertedRows(organiseitMaster dataSet, global::System.Collections.Generic.List<global::System.Data.DataRow> allAddedRows) {
            // The result starts at 0 and stays 0, with allAddedRows unchanged, when no adapter
            // field is set or no table holds added rows. Example: 3 new InfApp_Application rows
            // and 2 new Com_Company rows, with Update returning 3 and 2, give a result of 5. Five
            // rows are appended, the InfApp_Application ones first.
            int result = 0;
            // Every block has this shape. A null adapter field skips the table outright, even if
            // it holds new rows, and this method leaves those rows untouched in the Added state.
            if ((this._infApp_ApplicationTableAdapter != null)) {
                // Select with a null filter and a null sort returns only the rows whose state is
                // Added. Modified and Deleted rows are not picked up here, so this method deals
                // with inserts only.
                global::System.Data.DataRow[] updatedRows = dataSet.InfApp_Application.Select(null, null, global::System.Data.DataViewRowState.Added);
                // The guard skips both the Update call and the append when nothing is pending, so
                // a table with no new rows contributes 0 and nothing to allAddedRows.
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // Update receives just the selected added rows, not the whole table, and its
                    // return value is added to the running total.
                    result = (result + this._infApp_ApplicationTableAdapter.Update(updatedRows));
                    // The append happens only after Update returns. If Update throws, this table's
                    // rows never reach allAddedRows.
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfAppVer_ApplicationVersion comes directly after InfApp_Application, so new
            // application rows are already handed to Update when the version rows are. Moving this
            // block above the previous one would reverse that.
            if ((this._infAppVer_ApplicationVersionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAppVer_ApplicationVersion.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAppVer_ApplicationVersionTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Com_Company is third in the sequence, ahead of every other company-prefixed table
            // below.
            if ((this._com_CompanyTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Com_Company.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._com_CompanyTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // OIT_Folder is fourth, and InfOITFldrAlias_OITFolderAlias is written much later, near
            // the end of the sequence.
            if ((this._oIT_FolderTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.OIT_Folder.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    // The relation is fetched by name from dataSet.Relations and passed with the
                    // added rows. Update on the next line receives this same array object, so any
                    // in-place reordering done by this call sets the order in which these folder
                    // inserts are sent, and the order in which they are appended.
                    this.SortSelfReferenceRows(updatedRows, dataSet.Relations["FK__OIT_Folder__18EBB532"], false);
                    result = (result + this._oIT_FolderTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfXsl_Converter follows OIT_Folder and comes before Usr_Users.
            if ((this._infXsl_ConverterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfXsl_Converter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infXsl_ConverterTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Usr_Users rows go out here, before the user folder, group membership and profile
            // tables further down.
            if ((this._usr_UsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Usr_Users.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usr_UsersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfWinFldr_WindowsFolder follows Usr_Users directly.
            if ((this._infWinFldr_WindowsFolderTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfWinFldr_WindowsFolder.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infWinFldr_WindowsFolderTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfEtyType_EntityType is written here, before InfPsh_Push and the action and
            // reaction type tables.
            if ((this._infEtyType_EntityTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfEtyType_EntityType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infEtyType_EntityTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfPsh_Push rows go out before InfPshSrcDb_PushSourceDb and PshDtls_PushDetails,
            // both of which are written near the end.
            if ((this._infPsh_PushTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfPsh_Push.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infPsh_PushTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfActType_ActionType is written three blocks before InfAct_Action, so action-type
            // inserts are passed to Update first.
            if ((this._infActType_ActionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfActType_ActionType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infActType_ActionTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfReactType_ReactionType precedes InfReactTypeParam_ReactionTypeParameter,
            // InfReact_Reaction and InfReactParam_ReactionParameter, which are written later in
            // that order.
            if ((this._infReactType_ReactionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactType_ReactionType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactType_ReactionTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfParamType_ParameterType comes before both InfReactTypeParam_ReactionTypeParameter
            // and InfParamTypeLOV_ParameterTypeLOV.
            if ((this._infParamType_ParameterTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfParamType_ParameterType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infParamType_ParameterTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfAct_Action is written after InfActType_ActionType and InfParamType_ParameterType.
            if ((this._infAct_ActionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAct_Action.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAct_ActionTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Grp_Groups precedes ComGrp_CompanyGroups, GrpFld_GroupFolders, GrpUsr_GroupUsers and
            // the group folder role and operation tables.
            if ((this._grp_GroupsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Grp_Groups.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grp_GroupsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ComUsr_CompanyUsers runs after both Com_Company and Usr_Users have been handled.
            if ((this._comUsr_CompanyUsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComUsr_CompanyUsers.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comUsr_CompanyUsersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ComGrp_CompanyGroups runs after both Com_Company and Grp_Groups have been handled.
            if ((this._comGrp_CompanyGroupsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComGrp_CompanyGroups.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comGrp_CompanyGroupsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TrdApp_TrdApplication comes before TrdPrtyDb_DbMappings and TrdEty_TrdEntity.
            if ((this._trdApp_TrdApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdApp_TrdApplication.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdApp_TrdApplicationTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Rol_Roles comes before RolOpr_RoleOperations, ComRol_CompanyRoles,
            // UsrFldRol_UserFolderRoles and GrpFldRol_GroupFolderRoles.
            if ((this._rol_RolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Rol_Roles.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rol_RolesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Opr_Operations comes before RolOpr_RoleOperations, UsrFldOpr_UserFolderOperations,
            // ParOpr_ParentOperations and GrpFldOpr_GroupFolderOperation.
            if ((this._opr_OperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Opr_Operations.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._opr_OperationsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TrdPrtyDb_DbMappings follows TrdApp_TrdApplication but precedes TrdEty_TrdEntity.
            if ((this._trdPrtyDb_DbMappingsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdPrtyDb_DbMappings.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdPrtyDb_DbMappingsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfSrcDb_SourceDb is written here, well before InfPshSrcDb_PushSourceDb.
            if ((this._infSrcDb_SourceDbTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfSrcDb_SourceDb.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infSrcDb_SourceDbTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Var_Variables rows go out here, long before VarVals_VariableValues.
            if ((this._var_VariablesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Var_Variables.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._var_VariablesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // UsrFld_UserFolders follows Usr_Users and precedes UsrFldRol_UserFolderRoles and
            // UsrFldOpr_UserFolderOperations.
            if ((this._usrFld_UserFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFld_UserFolders.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFld_UserFoldersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfReactTypeParam_ReactionTypeParameter runs after both InfReactType_ReactionType
            // and InfParamType_ParameterType.
            if ((this._infReactTypeParam_ReactionTypeParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactTypeParam_ReactionTypeParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactTypeParam_ReactionTypeParameterTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // RolOpr_RoleOperations runs after both Rol_Roles and Opr_Operations.
            if ((this._rolOpr_RoleOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.RolOpr_RoleOperations.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._rolOpr_RoleOperationsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Mac_Machines is written here, before MacProf_MacProfile near the end.
            if ((this._mac_MachinesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Mac_Machines.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._mac_MachinesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // SlnVer_SolutionVersion is written before SlnApp_SolutionApplication.
            if ((this._slnVer_SolutionVersionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SlnVer_SolutionVersion.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._slnVer_SolutionVersionTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // TrdEty_TrdEntity comes after TrdApp_TrdApplication and TrdPrtyDb_DbMappings.
            if ((this._trdEty_TrdEntityTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.TrdEty_TrdEntity.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._trdEty_TrdEntityTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // MsgType_MessageType precedes Msg_Message, which is one of the last tables written.
            if ((this._msgType_MessageTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MsgType_MessageType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._msgType_MessageTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfReact_Reaction follows InfReactType_ReactionType and precedes
            // InfReactParam_ReactionParameter.
            if ((this._infReact_ReactionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReact_Reaction.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReact_ReactionTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // WinFld_WindowsFolders is written here, long after the similarly named
            // InfWinFldr_WindowsFolder.
            if ((this._winFld_WindowsFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.WinFld_WindowsFolders.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._winFld_WindowsFoldersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ComRol_CompanyRoles runs after both Com_Company and Rol_Roles.
            if ((this._comRol_CompanyRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComRol_CompanyRoles.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comRol_CompanyRolesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // GrpFld_GroupFolders follows Grp_Groups and precedes GrpFldRol_GroupFolderRoles and
            // GrpFldOpr_GroupFolderOperation.
            if ((this._grpFld_GroupFoldersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFld_GroupFolders.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFld_GroupFoldersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Actty_ActionType is handled here, separate from and later than
            // InfActType_ActionType.
            if ((this._actty_ActionTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Actty_ActionType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._actty_ActionTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // App_Application precedes AppSess_AppSession and AppProf_AppProfile.
            if ((this._app_ApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.App_Application.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._app_ApplicationTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // VarVals_VariableValues comes after Var_Variables.
            if ((this._varVals_VariableValuesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.VarVals_VariableValues.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._varVals_VariableValuesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Aud_Audit rows are written here, after most of the core tables above.
            if ((this._aud_AuditTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Aud_Audit.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._aud_AuditTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // SlnApp_SolutionApplication comes after SlnVer_SolutionVersion.
            if ((this._slnApp_SolutionApplicationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.SlnApp_SolutionApplication.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._slnApp_SolutionApplicationTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ComProf_ComProfile comes after Com_Company.
            if ((this._comProf_ComProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComProf_ComProfile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comProf_ComProfileTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // AppSess_AppSession comes after App_Application.
            if ((this._appSess_AppSessionTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AppSess_AppSession.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._appSess_AppSessionTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // UsrFldRol_UserFolderRoles runs after UsrFld_UserFolders and Rol_Roles.
            if ((this._usrFldRol_UserFolderRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFldRol_UserFolderRoles.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFldRol_UserFolderRolesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // UsrGrpMax_UserGroupMatrix is written here, after Usr_Users and Grp_Groups.
            if ((this._usrGrpMax_UserGroupMatrixTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrGrpMax_UserGroupMatrix.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrGrpMax_UserGroupMatrixTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // UsrFldOpr_UserFolderOperations runs after UsrFld_UserFolders and Opr_Operations.
            if ((this._usrFldOpr_UserFolderOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrFldOpr_UserFolderOperations.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrFldOpr_UserFolderOperationsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // AppProf_AppProfile comes after App_Application.
            if ((this._appProf_AppProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.AppProf_AppProfile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._appProf_AppProfileTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // UsrProf_UsrProfile comes after Usr_Users.
            if ((this._usrProf_UsrProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.UsrProf_UsrProfile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._usrProf_UsrProfileTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfAtrType_AttributeType is written here, well after InfEtyType_EntityType.
            if ((this._infAtrType_AttributeTypeTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfAtrType_AttributeType.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infAtrType_AttributeTypeTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // GrpUsr_GroupUsers runs after both Grp_Groups and Usr_Users.
            if ((this._grpUsr_GroupUsersTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpUsr_GroupUsers.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpUsr_GroupUsersTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // GrpFldRol_GroupFolderRoles runs after GrpFld_GroupFolders and Rol_Roles.
            if ((this._grpFldRol_GroupFolderRolesTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFldRol_GroupFolderRoles.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFldRol_GroupFolderRolesTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfOITFldrAlias_OITFolderAlias comes long after OIT_Folder, whose rows were sorted
            // before their Update.
            if ((this._infOITFldrAlias_OITFolderAliasTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfOITFldrAlias_OITFolderAlias.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infOITFldrAlias_OITFolderAliasTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfReactParam_ReactionParameter comes after InfReact_Reaction and
            // InfReactTypeParam_ReactionTypeParameter.
            if ((this._infReactParam_ReactionParameterTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfReactParam_ReactionParameter.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infReactParam_ReactionParameterTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfPshSrcDb_PushSourceDb runs after both InfPsh_Push and InfSrcDb_SourceDb.
            if ((this._infPshSrcDb_PushSourceDbTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfPshSrcDb_PushSourceDb.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infPshSrcDb_PushSourceDbTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // InfParamTypeLOV_ParameterTypeLOV comes after InfParamType_ParameterType.
            if ((this._infParamTypeLOV_ParameterTypeLOVTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.InfParamTypeLOV_ParameterTypeLOV.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._infParamTypeLOV_ParameterTypeLOVTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ParOpr_ParentOperations comes after Opr_Operations.
            if ((this._parOpr_ParentOperationsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ParOpr_ParentOperations.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._parOpr_ParentOperationsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // PshDtls_PushDetails is written near the end, after InfPsh_Push.
            if ((this._pshDtls_PushDetailsTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.PshDtls_PushDetails.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._pshDtls_PushDetailsTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // ComUsrProf_ComUsrProfile comes after ComUsr_CompanyUsers and ComProf_ComProfile.
            if ((this._comUsrProf_ComUsrProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.ComUsrProf_ComUsrProfile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._comUsrProf_ComUsrProfileTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // db_database rows are written here, after almost every other table.
            if ((this._db_databaseTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.db_database.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._db_databaseTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // MacProf_MacProfile comes after Mac_Machines.
            if ((this._macProf_MacProfileTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.MacProf_MacProfile.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._macProf_MacProfileTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // Msg_Message comes after MsgType_MessageType.
            if ((this._msg_MessageTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.Msg_Message.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._msg_MessageTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // GrpFldOpr_GroupFolderOperation is the last block, after GrpFld_GroupFolders and
            // Opr_Operations. A new table added below it would have its inserts sent after all of
            // these.
            if ((this._grpFldOpr_GroupFolderOperationTableAdapter != null)) {
                global::System.Data.DataRow[] updatedRows = dataSet.GrpFldOpr_GroupFolderOperation.Select(null, null, global::System.Data.DataViewRowState.Added);
                if (((updatedRows != null) 
                            && (0 < updatedRows.Length))) {
                    result = (result + this._grpFldOpr_GroupFolderOperationTableAdapter.Update(updatedRows));
                    allAddedRows.AddRange(updatedRows);
                }
            }
            // The returned total is the sum of Update results, not a count of tables, and it is 0
            // when nothing was pending.
            return result;
        }
    }
}
