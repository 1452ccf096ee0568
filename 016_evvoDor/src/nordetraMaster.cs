/*
 * Builds the whole in-memory schema of a typed DataSet in one method. It sets the set's name, XML
 * namespace, constraint checking and serialization mode. It then creates one typed DataTable per
 * entity and adds each to the Tables collection. Last, it links those tables with named
 * DataRelations, each joining one or more parent key columns to child columns of equal count,
 * including composite keys of up to five columns and one folder table related to itself. Every
 * relation is created without constraints and EnforceConstraints is off, so the links serve row
 * navigation rather than validation. Tables must be in the set before any relation naming their
 * columns is added, which fixes the order of the two blocks.
 */
namespace evvoDor {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("nordetraMaster")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class nordetraMaster : global::System.Data.DataSet {
        /// <summary>
        /// Fills this DataSet with its tables and relations in a fixed order. Each table is stored
        /// in its typed field before any relation reads a column through that field, so a relation
        /// line placed above its tables' creation would hit a null field. Because every table and
        /// relation is added with Add, running this twice on the same instance would throw on the
        /// duplicate names. The attribute makes the debugger step over the method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            // DataSetName is the name the set carries when written or read as XML. It matches the
            // class name here, so XML produced by WriteXml has a root element of that name.
            this.DataSetName = "nordetraMaster";
            this.Prefix = "";
            // Sets the XML namespace applied to the set and its schema. XML read back with ReadXml
            // must carry this same namespace for its elements to map onto these tables, so
            // changing it breaks loading of XML written before the change.
            this.Namespace = "http://datasets.example/nordetraMaster.xsd";
            // With EnforceConstraints false, the set does not check unique or foreign-key
            // constraints while rows are added, changed, loaded or merged, so no
            // ConstraintException is raised during those steps. The relations below also create no
            // constraints of their own. Any unique keys the typed tables define are likewise left
            // unchecked until EnforceConstraints is set to true, which makes the DataSet check
            // them all at that moment.
            this.EnforceConstraints = false;
            // IncludeSchema makes the serialized form carry the full schema of tables, columns and
            // relations. The receiving side can then rebuild the structure from the data alone.
            // With ExcludeSchema the receiver would instead need this same typed class to rebuild
            // it.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table is created new, kept in its typed field, then added to the collection.
            // Tables.Add throws if a table of the same name is already present or if the table
            // already belongs to another DataSet, so every table here must be a fresh instance
            // with a distinct name. The order of the Add calls sets each table's index in Tables.
            this.tableActty_ActionType = new Actty_ActionTypeDataTable();
            base.Tables.Add(this.tableActty_ActionType);
            // WinFld_WindowsFolders is a child in four relations below: one to the company, one to
            // the third-party application, one to the folder and one to the company user. Its
            // Com_id column takes part in three of these, so a single value ties a row to all
            // three parents at once.
            this.tableWinFld_WindowsFolders = new WinFld_WindowsFoldersDataTable();
            base.Tables.Add(this.tableWinFld_WindowsFolders);
            // App_Application is the parent in one relation, keyed on its AppExeNm column rather
            // than an id column.
            this.tableApp_Application = new App_ApplicationDataTable();
            base.Tables.Add(this.tableApp_Application);
            this.tableAppProf_AppProfile = new AppProf_AppProfileDataTable();
            base.Tables.Add(this.tableAppProf_AppProfile);
            // AppSess_AppSession takes part in no relation set up in this method. Its rows are
            // reachable only through the table itself.
            this.tableAppSess_AppSession = new AppSess_AppSessionDataTable();
            base.Tables.Add(this.tableAppSess_AppSession);
            // Aud_Audit is linked only to Actty_ActionType, as a child through Actty_id.
            this.tableAud_Audit = new Aud_AuditDataTable();
            base.Tables.Add(this.tableAud_Audit);
            // Com_Company is the parent in more relations here than any other table. Its Com_id
            // feeds WinFld, ComGrp, ComProf, ComRol, ComUsr, OIT_Folder, InfPsh and InfWinFldr, so
            // GetChildRows on a company row can reach any of those tables through the matching
            // relation.
            this.tableCom_Company = new Com_CompanyDataTable();
            base.Tables.Add(this.tableCom_Company);
            // ComGrp_CompanyGroups is a child of Com_Company, Grp_Groups and ComUsr_CompanyUsers.
            // Its (Com_id, Grp_id) pair is in turn the parent key for GrpFld_GroupFolders and
            // GrpUsr_GroupUsers.
            this.tableComGrp_CompanyGroups = new ComGrp_CompanyGroupsDataTable();
            base.Tables.Add(this.tableComGrp_CompanyGroups);
            this.tableComProf_ComProfile = new ComProf_ComProfileDataTable();
            base.Tables.Add(this.tableComProf_ComProfile);
            // ComRol_CompanyRoles is a child of Com_Company and Rol_Roles. Its (Com_id, Rol_id)
            // pair is the parent key for both GrpFldRol_GroupFolderRoles and
            // UsrFldRol_UserFolderRoles.
            this.tableComRol_CompanyRoles = new ComRol_CompanyRolesDataTable();
            base.Tables.Add(this.tableComRol_CompanyRoles);
            // ComUsr_CompanyUsers is a child of Com_Company and Usr_Users. Its (Com_id, Usr_id)
            // pair is the parent key for WinFld, ComGrp, ComUsrProf, GrpUsr and UsrFld, which
            // makes it the hub between companies and per-user data.
            this.tableComUsr_CompanyUsers = new ComUsr_CompanyUsersDataTable();
            base.Tables.Add(this.tableComUsr_CompanyUsers);
            this.tableComUsrProf_ComUsrProfile = new ComUsrProf_ComUsrProfileDataTable();
            base.Tables.Add(this.tableComUsrProf_ComUsrProfile);
            // db_database takes part in no relation built in this method, so none of its rows is
            // linked to another table here.
            this.tabledb_database = new db_databaseDataTable();
            base.Tables.Add(this.tabledb_database);
            this.tableGrp_Groups = new Grp_GroupsDataTable();
            base.Tables.Add(this.tableGrp_Groups);
            // GrpFld_GroupFolders is a child of OIT_Folder through (Com_id, Rec_ID) and of
            // ComGrp_CompanyGroups through (Com_id, Grp_id). Its four-column key is the parent key
            // for GrpFldOpr and GrpFldRol.
            this.tableGrpFld_GroupFolders = new GrpFld_GroupFoldersDataTable();
            base.Tables.Add(this.tableGrpFld_GroupFolders);
            // GrpFldOpr_GroupFolderOperation has three parents: Opr_Operations,
            // RolOpr_RoleOperations and GrpFld_GroupFolders. Its Opr_id column sits in two of
            // those keys.
            this.tableGrpFldOpr_GroupFolderOperation = new GrpFldOpr_GroupFolderOperationDataTable();
            base.Tables.Add(this.tableGrpFldOpr_GroupFolderOperation);
            this.tableGrpFldRol_GroupFolderRoles = new GrpFldRol_GroupFolderRolesDataTable();
            base.Tables.Add(this.tableGrpFldRol_GroupFolderRoles);
            this.tableGrpUsr_GroupUsers = new GrpUsr_GroupUsersDataTable();
            base.Tables.Add(this.tableGrpUsr_GroupUsers);
            this.tableInfAct_Action = new InfAct_ActionDataTable();
            base.Tables.Add(this.tableInfAct_Action);
            this.tableInfActType_ActionType = new InfActType_ActionTypeDataTable();
            base.Tables.Add(this.tableInfActType_ActionType);
            this.tableInfApp_Application = new InfApp_ApplicationDataTable();
            base.Tables.Add(this.tableInfApp_Application);
            this.tableInfAppVer_ApplicationVersion = new InfAppVer_ApplicationVersionDataTable();
            base.Tables.Add(this.tableInfAppVer_ApplicationVersion);
            this.tableInfAtrType_AttributeType = new InfAtrType_AttributeTypeDataTable();
            base.Tables.Add(this.tableInfAtrType_AttributeType);
            this.tableInfEtyType_EntityType = new InfEtyType_EntityTypeDataTable();
            base.Tables.Add(this.tableInfEtyType_EntityType);
            // InfOITFldrAlias_OITFolderAlias is a child of OIT_Folder, with its OIT_Folder column
            // playing the part of Rec_ID. It is also a child of InfPsh_Push.
            this.tableInfOITFldrAlias_OITFolderAlias = new InfOITFldrAlias_OITFolderAliasDataTable();
            base.Tables.Add(this.tableInfOITFldrAlias_OITFolderAlias);
            this.tableInfParamType_ParameterType = new InfParamType_ParameterTypeDataTable();
            base.Tables.Add(this.tableInfParamType_ParameterType);
            this.tableInfParamTypeLOV_ParameterTypeLOV = new InfParamTypeLOV_ParameterTypeLOVDataTable();
            base.Tables.Add(this.tableInfParamTypeLOV_ParameterTypeLOV);
            // InfPsh_Push is a child of Com_Company and InfWinFldr_WindowsFolder. It is the parent
            // of InfAct_Action, InfOITFldrAlias_OITFolderAlias and InfPshSrcDb_PushSourceDb, all
            // through Psh_id.
            this.tableInfPsh_Push = new InfPsh_PushDataTable();
            base.Tables.Add(this.tableInfPsh_Push);
            this.tableInfPshSrcDb_PushSourceDb = new InfPshSrcDb_PushSourceDbDataTable();
            base.Tables.Add(this.tableInfPshSrcDb_PushSourceDb);
            this.tableInfReact_Reaction = new InfReact_ReactionDataTable();
            base.Tables.Add(this.tableInfReact_Reaction);
            this.tableInfReactParam_ReactionParameter = new InfReactParam_ReactionParameterDataTable();
            base.Tables.Add(this.tableInfReactParam_ReactionParameter);
            this.tableInfReactType_ReactionType = new InfReactType_ReactionTypeDataTable();
            base.Tables.Add(this.tableInfReactType_ReactionType);
            this.tableInfReactTypeParam_ReactionTypeParameter = new InfReactTypeParam_ReactionTypeParameterDataTable();
            base.Tables.Add(this.tableInfReactTypeParam_ReactionTypeParameter);
            this.tableInfSrcDb_SourceDb = new InfSrcDb_SourceDbDataTable();
            base.Tables.Add(this.tableInfSrcDb_SourceDb);
            // InfWinFldr_WindowsFolder has five parents: InfApp, Com_Company, OIT_Folder,
            // Usr_Users and InfXsl_Converter. It is itself the parent of InfPsh_Push and
            // InfPshSrcDb_PushSourceDb through WinFldr_id.
            this.tableInfWinFldr_WindowsFolder = new InfWinFldr_WindowsFolderDataTable();
            base.Tables.Add(this.tableInfWinFldr_WindowsFolder);
            this.tableInfXsl_Converter = new InfXsl_ConverterDataTable();
            base.Tables.Add(this.tableInfXsl_Converter);
            this.tableMac_Machines = new Mac_MachinesDataTable();
            base.Tables.Add(this.tableMac_Machines);
            this.tableMacProf_MacProfile = new MacProf_MacProfileDataTable();
            base.Tables.Add(this.tableMacProf_MacProfile);
            this.tableMsg_Message = new Msg_MessageDataTable();
            base.Tables.Add(this.tableMsg_Message);
            this.tableMsgType_MessageType = new MsgType_MessageTypeDataTable();
            base.Tables.Add(this.tableMsgType_MessageType);
            // OIT_Folder is both a child of Com_Company and a parent of itself. Its (Com_id,
            // Rec_ID) pair is also the parent key for WinFld, GrpFld, UsrFld, PshDtls,
            // InfOITFldrAlias and InfWinFldr.
            this.tableOIT_Folder = new OIT_FolderDataTable();
            base.Tables.Add(this.tableOIT_Folder);
            this.tableOpr_Operations = new Opr_OperationsDataTable();
            base.Tables.Add(this.tableOpr_Operations);
            // ParOpr_ParentOperations has two relations, both from Opr_Operations.Opr_id, one to
            // its Opr_id column and one to its Opr_id_p column.
            this.tableParOpr_ParentOperations = new ParOpr_ParentOperationsDataTable();
            base.Tables.Add(this.tableParOpr_ParentOperations);
            this.tablePshDtls_PushDetails = new PshDtls_PushDetailsDataTable();
            base.Tables.Add(this.tablePshDtls_PushDetails);
            this.tableRol_Roles = new Rol_RolesDataTable();
            base.Tables.Add(this.tableRol_Roles);
            this.tableRolOpr_RoleOperations = new RolOpr_RoleOperationsDataTable();
            base.Tables.Add(this.tableRolOpr_RoleOperations);
            this.tableSlnApp_SolutionApplication = new SlnApp_SolutionApplicationDataTable();
            base.Tables.Add(this.tableSlnApp_SolutionApplication);
            this.tableSlnVer_SolutionVersion = new SlnVer_SolutionVersionDataTable();
            base.Tables.Add(this.tableSlnVer_SolutionVersion);
            this.tableTrdApp_TrdApplication = new TrdApp_TrdApplicationDataTable();
            base.Tables.Add(this.tableTrdApp_TrdApplication);
            this.tableTrdEty_TrdEntity = new TrdEty_TrdEntityDataTable();
            base.Tables.Add(this.tableTrdEty_TrdEntity);
            this.tableTrdPrtyDb_DbMappings = new TrdPrtyDb_DbMappingsDataTable();
            base.Tables.Add(this.tableTrdPrtyDb_DbMappings);
            this.tableUsr_Users = new Usr_UsersDataTable();
            base.Tables.Add(this.tableUsr_Users);
            this.tableUsrFld_UserFolders = new UsrFld_UserFoldersDataTable();
            base.Tables.Add(this.tableUsrFld_UserFolders);
            this.tableUsrFldOpr_UserFolderOperations = new UsrFldOpr_UserFolderOperationsDataTable();
            base.Tables.Add(this.tableUsrFldOpr_UserFolderOperations);
            this.tableUsrFldRol_UserFolderRoles = new UsrFldRol_UserFolderRolesDataTable();
            base.Tables.Add(this.tableUsrFldRol_UserFolderRoles);
            // UsrGrpMax_UserGroupMatrix is in no relation here, even though several folder tables
            // carry a usrgrpmax_thread_id column. That column is matched only between folder
            // tables.
            this.tableUsrGrpMax_UserGroupMatrix = new UsrGrpMax_UserGroupMatrixDataTable();
            base.Tables.Add(this.tableUsrGrpMax_UserGroupMatrix);
            this.tableUsrProf_UsrProfile = new UsrProf_UsrProfileDataTable();
            base.Tables.Add(this.tableUsrProf_UsrProfile);
            this.tableVar_Variables = new Var_VariablesDataTable();
            base.Tables.Add(this.tableVar_Variables);
            this.tableVarVals_VariableValues = new VarVals_VariableValuesDataTable();
            base.Tables.Add(this.tableVarVals_VariableValues);
            // The constructor takes the relation name, the parent columns, the child columns and a
            // createConstraints flag. The first array is always the parent side. Passing false
            // adds no UniqueConstraint to the parent and no ForeignKeyConstraint to the child. A
            // WinFld row whose Com_id matches no company is therefore kept, and GetParentRow
            // through this relation returns null for it. The constructor throws if the two arrays
            // differ in length or their column types do not match.
            this.relationFK__WinFld_Wi__Com_i__01142BA1 = new global::System.Data.DataRelation("FK__WinFld_Wi__Com_i__01142BA1", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableWinFld_WindowsFolders.Com_idColumn}, false);
            // Adding the relation registers it under its name; a second relation with the same
            // name would make Add throw. Add also requires both tables to belong to this DataSet,
            // which the table block above guarantees.
            this.Relations.Add(this.relationFK__WinFld_Wi__Com_i__01142BA1);
            // Links each WinFld row to its third-party application by TrdApp_id. A row with no
            // matching TrdApp row simply has no parent through this relation.
            this.relationFK__WinFld_Wi__TrdAp__02084FDA = new global::System.Data.DataRelation("FK__WinFld_Wi__TrdAp__02084FDA", new global::System.Data.DataColumn[] {
                        this.tableTrdApp_TrdApplication.TrdApp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableWinFld_WindowsFolders.TrdApp_idColumn}, false);
            this.Relations.Add(this.relationFK__WinFld_Wi__TrdAp__02084FDA);
            // Columns pair up by position: OIT_Folder.Com_id to WinFld.Com_id and
            // OIT_Folder.Rec_ID to WinFld.Rec_ID. For example, a folder row with Com_id 3 and
            // Rec_ID 10 is the parent of a WinFld row with 3 and 10, but not of one with 4 and 10,
            // because both values must match.
            this.relationFK__WinFld_WindowsFo__00200768 = new global::System.Data.DataRelation("FK__WinFld_WindowsFo__00200768", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableWinFld_WindowsFolders.Com_idColumn,
                        this.tableWinFld_WindowsFolders.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__WinFld_WindowsFo__00200768);
            // The parent here is a company user, keyed on (Com_id, Usr_id). Since WinFld shares
            // its Com_id across this, the company and the folder relation, changing that value
            // moves the row under different parents in all three at once.
            this.relationFK__WinFld_WindowsFo__7F2BE32F = new global::System.Data.DataRelation("FK__WinFld_WindowsFo__7F2BE32F", new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn,
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableWinFld_WindowsFolders.Com_idColumn,
                        this.tableWinFld_WindowsFolders.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__WinFld_WindowsFo__7F2BE32F);
            // Links AppProf_AppProfile rows to Var_Variables through Var_id. Var_Variables is the
            // parent in five more relations below.
            this.relationFK__AppProf_A__Var_i__0B91BA14 = new global::System.Data.DataRelation("FK__AppProf_A__Var_i__0B91BA14", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableAppProf_AppProfile.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__AppProf_A__Var_i__0B91BA14);
            // Audit rows point to their action type through Actty_id.
            this.relationFK__Aud_Audit__Actty__06CD04F7 = new global::System.Data.DataRelation("FK__Aud_Audit__Actty__06CD04F7", new global::System.Data.DataColumn[] {
                        this.tableActty_ActionType.Actty_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableAud_Audit.Actty_idColumn}, false);
            this.Relations.Add(this.relationFK__Aud_Audit__Actty__06CD04F7);
            // ComGrp_CompanyGroups gets three parents in a row: this company link, the group link
            // and the company-user link.
            this.relationFK__ComGrp_Co__Com_i__160F4887 = new global::System.Data.DataRelation("FK__ComGrp_Co__Com_i__160F4887", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComGrp_CompanyGroups.Com_idColumn}, false);
            this.Relations.Add(this.relationFK__ComGrp_Co__Com_i__160F4887);
            this.relationFK__ComGrp_Co__Grp_i__151B244E = new global::System.Data.DataRelation("FK__ComGrp_Co__Grp_i__151B244E", new global::System.Data.DataColumn[] {
                        this.tableGrp_Groups.Grp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComGrp_CompanyGroups.Grp_idColumn}, false);
            this.Relations.Add(this.relationFK__ComGrp_Co__Grp_i__151B244E);
            // The child key here is (Com_id, Usr_id_p), not Usr_id. Column names need not match
            // across a relation; only the position and type of each pair do. The parent is ComUsr
            // (Com_id, Usr_id), so Usr_id_p is compared against Usr_id.
            this.relationFK__ComGrp_CompanyGr__14270015 = new global::System.Data.DataRelation("FK__ComGrp_CompanyGr__14270015", new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn,
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComGrp_CompanyGroups.Com_idColumn,
                        this.tableComGrp_CompanyGroups.Usr_id_pColumn}, false);
            this.Relations.Add(this.relationFK__ComGrp_CompanyGr__14270015);
            // ComProf_ComProfile is a child of both the company and the variable tables. A profile
            // row therefore joins a company to a variable.
            this.relationFK__ComProf_C__Com_i__0C85DE4D = new global::System.Data.DataRelation("FK__ComProf_C__Com_i__0C85DE4D", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComProf_ComProfile.Com_idColumn}, false);
            this.Relations.Add(this.relationFK__ComProf_C__Com_i__0C85DE4D);
            this.relationFK__ComProf_C__Var_i__0D7A0286 = new global::System.Data.DataRelation("FK__ComProf_C__Var_i__0D7A0286", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComProf_ComProfile.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__ComProf_C__Var_i__0D7A0286);
            // ComRol_CompanyRoles is linked to its company here and to its role on the next
            // relation.
            this.relationFK__ComRol_Co__Com_i__0F624AF8 = new global::System.Data.DataRelation("FK__ComRol_Co__Com_i__0F624AF8", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComRol_CompanyRoles.Com_idColumn}, false);
            this.Relations.Add(this.relationFK__ComRol_Co__Com_i__0F624AF8);
            this.relationFK__ComRol_Co__Rol_i__0E6E26BF = new global::System.Data.DataRelation("FK__ComRol_Co__Rol_i__0E6E26BF", new global::System.Data.DataColumn[] {
                        this.tableRol_Roles.Rol_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComRol_CompanyRoles.Rol_idColumn}, false);
            this.Relations.Add(this.relationFK__ComRol_Co__Rol_i__0E6E26BF);
            // ComUsr_CompanyUsers is linked to its company here and to its user next. This pairs
            // each (Com_id, Usr_id) with its two parent rows.
            this.relationFK__ComUsr_Co__Com_i__08B54D69 = new global::System.Data.DataRelation("FK__ComUsr_Co__Com_i__08B54D69", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn}, false);
            this.Relations.Add(this.relationFK__ComUsr_Co__Com_i__08B54D69);
            this.relationFK__ComUsr_Co__Usr_i__07C12930 = new global::System.Data.DataRelation("FK__ComUsr_Co__Usr_i__07C12930", new global::System.Data.DataColumn[] {
                        this.tableUsr_Users.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__ComUsr_Co__Usr_i__07C12930);
            // ComUsrProf_ComUsrProfile is a child of Var_Variables here and of ComUsr through
            // (Com_id, Usr_id) next.
            this.relationFK__ComUsrPro__Var_i__09A971A2 = new global::System.Data.DataRelation("FK__ComUsrPro__Var_i__09A971A2", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComUsrProf_ComUsrProfile.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__ComUsrPro__Var_i__09A971A2);
            this.relationFK__ComUsrProf_ComUs__0A9D95DB = new global::System.Data.DataRelation("FK__ComUsrProf_ComUs__0A9D95DB", new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn,
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableComUsrProf_ComUsrProfile.Com_idColumn,
                        this.tableComUsrProf_ComUsrProfile.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__ComUsrProf_ComUs__0A9D95DB);
            // GrpFld_GroupFolders gets its folder through (Com_id, Rec_ID) here and its company
            // group through (Com_id, Grp_id) next. Both share Com_id, so both parents must belong
            // to the same company value.
            this.relationFK__GrpFld_GroupFold__1AD3FDA4 = new global::System.Data.DataRelation("FK__GrpFld_GroupFold__1AD3FDA4", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFld_GroupFolders.Com_idColumn,
                        this.tableGrpFld_GroupFolders.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__GrpFld_GroupFold__1AD3FDA4);
            this.relationFK__GrpFld_GroupFold__1BC821DD = new global::System.Data.DataRelation("FK__GrpFld_GroupFold__1BC821DD", new global::System.Data.DataColumn[] {
                        this.tableComGrp_CompanyGroups.Com_idColumn,
                        this.tableComGrp_CompanyGroups.Grp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFld_GroupFolders.Com_idColumn,
                        this.tableGrpFld_GroupFolders.Grp_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFld_GroupFold__1BC821DD);
            // GrpFldOpr rows point to an operation by Opr_id here. The next relation uses the same
            // Opr_id again, paired with Rol_id.
            this.relationFK__GrpFldOpr__Opr_i__236943A5 = new global::System.Data.DataRelation("FK__GrpFldOpr__Opr_i__236943A5", new global::System.Data.DataColumn[] {
                        this.tableOpr_Operations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFldOpr_GroupFolderOperation.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFldOpr__Opr_i__236943A5);
            // The parent is a role-operation pair in RolOpr_RoleOperations. A GrpFldOpr row with
            // Rol_id 2 and Opr_id 7 finds its parent only if RolOpr holds a row with exactly those
            // two values.
            this.relationFK__GrpFldOpr_GroupF__22751F6C = new global::System.Data.DataRelation("FK__GrpFldOpr_GroupF__22751F6C", new global::System.Data.DataColumn[] {
                        this.tableRolOpr_RoleOperations.Rol_idColumn,
                        this.tableRolOpr_RoleOperations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFldOpr_GroupFolderOperation.Rol_idColumn,
                        this.tableGrpFldOpr_GroupFolderOperation.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFldOpr_GroupF__22751F6C);
            // A four-column key (Com_id, Grp_id, Rec_ID, usrgrpmax_thread_id) ties each operation
            // row to one group-folder row. All four values must be equal for GetParentRow to find
            // the parent.
            this.relationFK__GrpFldOpr_GroupF__245D67DE = new global::System.Data.DataRelation("FK__GrpFldOpr_GroupF__245D67DE", new global::System.Data.DataColumn[] {
                        this.tableGrpFld_GroupFolders.Com_idColumn,
                        this.tableGrpFld_GroupFolders.Grp_idColumn,
                        this.tableGrpFld_GroupFolders.Rec_IDColumn,
                        this.tableGrpFld_GroupFolders.usrgrpmax_thread_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFldOpr_GroupFolderOperation.Com_idColumn,
                        this.tableGrpFldOpr_GroupFolderOperation.Grp_idColumn,
                        this.tableGrpFldOpr_GroupFolderOperation.Rec_IDColumn,
                        this.tableGrpFldOpr_GroupFolderOperation.usrgrpmax_thread_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFldOpr_GroupF__245D67DE);
            // GrpFldRol is a child of a company role through (Com_id, Rol_id) here and of a
            // group-folder row through the four-column key next.
            this.relationFK__GrpFldRol_GroupF__1CBC4616 = new global::System.Data.DataRelation("FK__GrpFldRol_GroupF__1CBC4616", new global::System.Data.DataColumn[] {
                        this.tableComRol_CompanyRoles.Com_idColumn,
                        this.tableComRol_CompanyRoles.Rol_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFldRol_GroupFolderRoles.Com_idColumn,
                        this.tableGrpFldRol_GroupFolderRoles.Rol_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFldRol_GroupF__1CBC4616);
            this.relationFK__GrpFldRol_GroupF__1DB06A4F = new global::System.Data.DataRelation("FK__GrpFldRol_GroupF__1DB06A4F", new global::System.Data.DataColumn[] {
                        this.tableGrpFld_GroupFolders.Com_idColumn,
                        this.tableGrpFld_GroupFolders.Grp_idColumn,
                        this.tableGrpFld_GroupFolders.Rec_IDColumn,
                        this.tableGrpFld_GroupFolders.usrgrpmax_thread_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpFldRol_GroupFolderRoles.Com_idColumn,
                        this.tableGrpFldRol_GroupFolderRoles.Grp_idColumn,
                        this.tableGrpFldRol_GroupFolderRoles.Rec_IDColumn,
                        this.tableGrpFldRol_GroupFolderRoles.usrgrpmax_thread_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpFldRol_GroupF__1DB06A4F);
            // GrpUsr_GroupUsers is linked to a company user here and to a company group next. Both
            // keys lead with Com_id.
            this.relationFK__GrpUsr_GroupUser__17036CC0 = new global::System.Data.DataRelation("FK__GrpUsr_GroupUser__17036CC0", new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn,
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpUsr_GroupUsers.Com_idColumn,
                        this.tableGrpUsr_GroupUsers.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpUsr_GroupUser__17036CC0);
            this.relationFK__GrpUsr_GroupUser__17F790F9 = new global::System.Data.DataRelation("FK__GrpUsr_GroupUser__17F790F9", new global::System.Data.DataColumn[] {
                        this.tableComGrp_CompanyGroups.Com_idColumn,
                        this.tableComGrp_CompanyGroups.Grp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableGrpUsr_GroupUsers.Com_idColumn,
                        this.tableGrpUsr_GroupUsers.Grp_idColumn}, false);
            this.Relations.Add(this.relationFK__GrpUsr_GroupUser__17F790F9);
            // The relations from here on name the parent table first and end in FK1. The parent is
            // still set by the first column array, not by the name.
            this.relationInfActType_ActionType_InfAct_Action_FK1 = new global::System.Data.DataRelation("InfActType_ActionType_InfAct_Action_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfActType_ActionType.ActType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfAct_Action.ActType_idColumn}, false);
            this.Relations.Add(this.relationInfActType_ActionType_InfAct_Action_FK1);
            // An action row points to its push by Psh_id. InfPsh_Push is parent in two more
            // relations below by the same column.
            this.relationInfPsh_Push_InfAct_Action_FK1 = new global::System.Data.DataRelation("InfPsh_Push_InfAct_Action_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfPsh_Push.Psh_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfAct_Action.Psh_idColumn}, false);
            this.Relations.Add(this.relationInfPsh_Push_InfAct_Action_FK1);
            // The action-type row points to its entity type. Entity types in turn point to an
            // application version further below.
            this.relationInfEtyType_EntityType_InfActType_ActionType_FK1 = new global::System.Data.DataRelation("InfEtyType_EntityType_InfActType_ActionType_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfEtyType_EntityType.EtyType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfActType_ActionType.EtyType_idColumn}, false);
            this.Relations.Add(this.relationInfEtyType_EntityType_InfActType_ActionType_FK1);
            // Application versions are children of InfApp_Application through App_id. The version
            // table's (Version, App_id) pair then serves as the parent key in two relations below.
            this.relationInfApp_Application_InfAppVer_ApplicationVersion_FK1 = new global::System.Data.DataRelation("InfApp_Application_InfAppVer_ApplicationVersion_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfApp_Application.App_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfAppVer_ApplicationVersion.App_idColumn}, false);
            this.Relations.Add(this.relationInfApp_Application_InfAppVer_ApplicationVersion_FK1);
            // Attribute types hang off action types through ActType_id, the same parent column
            // used for InfAct_Action above.
            this.relationInfActType_ActionType_InfAtrType_AttributeType_FK1 = new global::System.Data.DataRelation("InfActType_ActionType_InfAtrType_AttributeType_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfActType_ActionType.ActType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfAtrType_AttributeType.ActType_idColumn}, false);
            this.Relations.Add(this.relationInfActType_ActionType_InfAtrType_AttributeType_FK1);
            // A composite key with Version first and App_id second. An entity-type row with
            // Version 2 and App_id 5 matches only the version row holding 2 and 5; a row with the
            // same Version under another App_id is not its parent.
            this.relationInfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1 = new global::System.Data.DataRelation("InfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfAppVer_ApplicationVersion.VersionColumn,
                        this.tableInfAppVer_ApplicationVersion.App_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfEtyType_EntityType.VersionColumn,
                        this.tableInfEtyType_EntityType.App_idColumn}, false);
            this.Relations.Add(this.relationInfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1);
            // The child column OIT_Folder, not Rec_ID, is paired with the folder table's Rec_ID.
            // Only the position in the array links them.
            this.relationInfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1 = new global::System.Data.DataRelation("InfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfOITFldrAlias_OITFolderAlias.Com_idColumn,
                        this.tableInfOITFldrAlias_OITFolderAlias.OIT_FolderColumn}, false);
            this.Relations.Add(this.relationInfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1);
            // Folder aliases are also children of a push through Psh_id. An alias row therefore
            // has a folder parent and a push parent at once.
            this.relationInfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1 = new global::System.Data.DataRelation("InfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfPsh_Push.Psh_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfOITFldrAlias_OITFolderAlias.Psh_idColumn}, false);
            this.Relations.Add(this.relationInfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1);
            // List-of-values rows for a parameter type are its children through ParamType_id.
            this.relationInfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1 = new global::System.Data.DataRelation("InfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfParamType_ParameterType.ParamType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfParamTypeLOV_ParameterTypeLOV.ParamType_idColumn}, false);
            this.Relations.Add(this.relationInfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1);
            // Although the name begins with InfPsh_Push, the first column array belongs to
            // Com_Company. The company is the parent and the push row is the child.
            this.relationInfPsh_Push_Com_Company_FK1 = new global::System.Data.DataRelation("InfPsh_Push_Com_Company_FK1", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfPsh_Push.Com_idColumn}, false);
            this.Relations.Add(this.relationInfPsh_Push_Com_Company_FK1);
            // A push row points to its Windows folder row by WinFldr_id. This makes InfPsh_Push a
            // child of both a company and a folder.
            this.relationInfWinFldr_WindowsFolder_InfPsh_Push_FK1 = new global::System.Data.DataRelation("InfWinFldr_WindowsFolder_InfPsh_Push_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.WinFldr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfPsh_Push.WinFldr_idColumn}, false);
            this.Relations.Add(this.relationInfWinFldr_WindowsFolder_InfPsh_Push_FK1);
            // InfPshSrcDb_PushSourceDb gets three parents from here on: push, source database and
            // Windows folder.
            this.relationInfPsh_Push_InfPshSrcDb_PushSourceDb_FK1 = new global::System.Data.DataRelation("InfPsh_Push_InfPshSrcDb_PushSourceDb_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfPsh_Push.Psh_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfPshSrcDb_PushSourceDb.Psh_idColumn}, false);
            this.Relations.Add(this.relationInfPsh_Push_InfPshSrcDb_PushSourceDb_FK1);
            // Links each push source row to its source database by SrcDb_id.
            this.relationInfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1 = new global::System.Data.DataRelation("InfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfSrcDb_SourceDb.SrcDb_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfPshSrcDb_PushSourceDb.SrcDb_idColumn}, false);
            this.Relations.Add(this.relationInfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1);
            // Links each push source row to its Windows folder by WinFldr_id, the same parent
            // column used for InfPsh_Push.
            this.relationInfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1 = new global::System.Data.DataRelation("InfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.WinFldr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfPshSrcDb_PushSourceDb.WinFldr_idColumn}, false);
            this.Relations.Add(this.relationInfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1);
            // Reactions are children of actions through Act_id and of reaction types on the next
            // relation. A reaction row therefore sits under one action and one type.
            this.relationInfAct_Action_InfReact_Reaction_FK1 = new global::System.Data.DataRelation("InfAct_Action_InfReact_Reaction_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfAct_Action.Act_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReact_Reaction.Act_idColumn}, false);
            this.Relations.Add(this.relationInfAct_Action_InfReact_Reaction_FK1);
            this.relationInfReactType_ReactionType_InfReact_Reaction_FK1 = new global::System.Data.DataRelation("InfReactType_ReactionType_InfReact_Reaction_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfReactType_ReactionType.ReactType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReact_Reaction.ReactType_idColumn}, false);
            this.Relations.Add(this.relationInfReactType_ReactionType_InfReact_Reaction_FK1);
            // Reaction parameters are children of a reaction here and of a reaction-type parameter
            // next, through two separate id columns.
            this.relationInfReact_Reaction_InfReactParam_ReactionParameter_FK1 = new global::System.Data.DataRelation("InfReact_Reaction_InfReactParam_ReactionParameter_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfReact_Reaction.React_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReactParam_ReactionParameter.React_idColumn}, false);
            this.Relations.Add(this.relationInfReact_Reaction_InfReactParam_ReactionParameter_FK1);
            this.relationInfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1 = new global::System.Data.DataRelation("InfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfReactTypeParam_ReactionTypeParameter.ReactTypeParam_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReactParam_ReactionParameter.ReactTypeParam_idColumn}, false);
            this.Relations.Add(this.relationInfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1);
            // Reaction-type parameters have two parents: the parameter type here and the reaction
            // type next.
            this.relationInfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1 = new global::System.Data.DataRelation("InfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfParamType_ParameterType.ParamType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReactTypeParam_ReactionTypeParameter.ParamType_idColumn}, false);
            this.Relations.Add(this.relationInfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1);
            this.relationInfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1 = new global::System.Data.DataRelation("InfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfReactType_ReactionType.ReactType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfReactTypeParam_ReactionTypeParameter.ReactType_idColumn}, false);
            this.Relations.Add(this.relationInfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1);
            // InfApp_Application is also the parent of source databases and of Windows folders
            // through the same App_id column.
            this.relationInfApp_Application_InfSrcDb_SourceDb_FK1 = new global::System.Data.DataRelation("InfApp_Application_InfSrcDb_SourceDb_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfApp_Application.App_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfSrcDb_SourceDb.App_idColumn}, false);
            this.Relations.Add(this.relationInfApp_Application_InfSrcDb_SourceDb_FK1);
            this.relationInfApp_Application_InfWinFldr_WindowsFolder_FK1 = new global::System.Data.DataRelation("InfApp_Application_InfWinFldr_WindowsFolder_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfApp_Application.App_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.App_idColumn}, false);
            this.Relations.Add(this.relationInfApp_Application_InfWinFldr_WindowsFolder_FK1);
            // The parent is Com_Company even though the name starts with the child table. This is
            // one of five parents InfWinFldr_WindowsFolder gets in a row.
            this.relationInfWinFldr_WindowsFolder_Com_Company_FK1 = new global::System.Data.DataRelation("InfWinFldr_WindowsFolder_Com_Company_FK1", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.Com_idColumn}, false);
            this.Relations.Add(this.relationInfWinFldr_WindowsFolder_Com_Company_FK1);
            // As with the alias table, the child column named OIT_Folder stands in for Rec_ID in
            // the pairing.
            this.relationInfWinFldr_WindowsFolder_OIT_Folder_FK1 = new global::System.Data.DataRelation("InfWinFldr_WindowsFolder_OIT_Folder_FK1", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.Com_idColumn,
                        this.tableInfWinFldr_WindowsFolder.OIT_FolderColumn}, false);
            this.Relations.Add(this.relationInfWinFldr_WindowsFolder_OIT_Folder_FK1);
            // Links each Windows folder row to a user by Usr_id alone, without Com_id, unlike the
            // WinFld relations above.
            this.relationInfWinFldr_WindowsFolder_Usr_Users_FK1 = new global::System.Data.DataRelation("InfWinFldr_WindowsFolder_Usr_Users_FK1", new global::System.Data.DataColumn[] {
                        this.tableUsr_Users.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.Usr_idColumn}, false);
            this.Relations.Add(this.relationInfWinFldr_WindowsFolder_Usr_Users_FK1);
            // A Windows folder row names its converter through Xsl_id.
            this.relationInfXsl_Converter_InfWinFldr_WindowsFolder_FK1 = new global::System.Data.DataRelation("InfXsl_Converter_InfWinFldr_WindowsFolder_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfXsl_Converter.Xsl_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfWinFldr_WindowsFolder.Xsl_idColumn}, false);
            this.Relations.Add(this.relationInfXsl_Converter_InfWinFldr_WindowsFolder_FK1);
            // Converters are children of an application version through the same (Version, App_id)
            // pair used for entity types.
            this.relationInfAppVer_ApplicationVersion_InfXsl_Converter_FK1 = new global::System.Data.DataRelation("InfAppVer_ApplicationVersion_InfXsl_Converter_FK1", new global::System.Data.DataColumn[] {
                        this.tableInfAppVer_ApplicationVersion.VersionColumn,
                        this.tableInfAppVer_ApplicationVersion.App_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableInfXsl_Converter.VersionColumn,
                        this.tableInfXsl_Converter.App_idColumn}, false);
            this.Relations.Add(this.relationInfAppVer_ApplicationVersion_InfXsl_Converter_FK1);
            // MacProf_MacProfile joins a machine and a variable: it is a child of Mac_Machines
            // here and of Var_Variables next.
            this.relationFK__MacProf_M__Mac_i__2B0A656D = new global::System.Data.DataRelation("FK__MacProf_M__Mac_i__2B0A656D", new global::System.Data.DataColumn[] {
                        this.tableMac_Machines.Mac_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableMacProf_MacProfile.Mac_idColumn}, false);
            this.Relations.Add(this.relationFK__MacProf_M__Mac_i__2B0A656D);
            this.relationFK__MacProf_M__Var_i__2BFE89A6 = new global::System.Data.DataRelation("FK__MacProf_M__Var_i__2BFE89A6", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableMacProf_MacProfile.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__MacProf_M__Var_i__2BFE89A6);
            // Messages point to their message type by MsgType_id.
            this.relationMsgType_MessageType_Msg_Message_FK1 = new global::System.Data.DataRelation("MsgType_MessageType_Msg_Message_FK1", new global::System.Data.DataColumn[] {
                        this.tableMsgType_MessageType.MsgType_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableMsg_Message.MsgType_idColumn}, false);
            this.Relations.Add(this.relationMsgType_MessageType_Msg_Message_FK1);
            // Folders belong to a company through Com_id. The self-relation next reuses that same
            // column on both sides.
            this.relationFK__OIT_Folde__Com_i__19DFD96B = new global::System.Data.DataRelation("FK__OIT_Folde__Com_i__19DFD96B", new global::System.Data.DataColumn[] {
                        this.tableCom_Company.Com_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Com_i__19DFD96B);
            // Parent and child are both OIT_Folder, which forms a tree. A row with Com_id 3 and
            // Folder_Parent 4 has as parent the row with Com_id 3 and Rec_ID 4, and GetChildRows
            // on that row returns it. A row whose Folder_Parent is null has no parent through this
            // relation. Because Com_id is on both sides, a parent is never found under another
            // company value.
            this.relationFK__OIT_Folder__18EBB532 = new global::System.Data.DataRelation("FK__OIT_Folder__18EBB532", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Folder_ParentColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folder__18EBB532);
            // Both ParOpr relations start from Opr_Operations.Opr_id, one to the child's Opr_id
            // and one to Opr_id_p. A single operation row can be parent through either. Callers
            // must pick the relation by name to tell the two links apart.
            this.relationFK__ParOpr_Pa__Opr_i__123EB7A3 = new global::System.Data.DataRelation("FK__ParOpr_Pa__Opr_i__123EB7A3", new global::System.Data.DataColumn[] {
                        this.tableOpr_Operations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableParOpr_ParentOperations.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__ParOpr_Pa__Opr_i__123EB7A3);
            this.relationFK__ParOpr_Pa__Opr_i__1332DBDC = new global::System.Data.DataRelation("FK__ParOpr_Pa__Opr_i__1332DBDC", new global::System.Data.DataColumn[] {
                        this.tableOpr_Operations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableParOpr_ParentOperations.Opr_id_pColumn}, false);
            this.Relations.Add(this.relationFK__ParOpr_Pa__Opr_i__1332DBDC);
            // PshDtls_PushDetails gets four parents from here on: third-party entity, Windows
            // folder, database mapping and folder.
            this.relationFK__PshDtls_P__TrdEt__03F0984C = new global::System.Data.DataRelation("FK__PshDtls_P__TrdEt__03F0984C", new global::System.Data.DataColumn[] {
                        this.tableTrdEty_TrdEntity.TrdEty_idColumn}, new global::System.Data.DataColumn[] {
                        this.tablePshDtls_PushDetails.TrdEty_idColumn}, false);
            this.Relations.Add(this.relationFK__PshDtls_P__TrdEt__03F0984C);
            this.relationFK__PshDtls_P__WinFl__05D8E0BE = new global::System.Data.DataRelation("FK__PshDtls_P__WinFl__05D8E0BE", new global::System.Data.DataColumn[] {
                        this.tableWinFld_WindowsFolders.WinFld_idColumn}, new global::System.Data.DataColumn[] {
                        this.tablePshDtls_PushDetails.WinFld_idColumn}, false);
            this.Relations.Add(this.relationFK__PshDtls_P__WinFl__05D8E0BE);
            // The parent key is the mapping table's (TrdApp_id, TrdPrtyDb_id). Both values must
            // match for a push-detail row to find its mapping.
            this.relationFK__PshDtls_PushDeta__02FC7413 = new global::System.Data.DataRelation("FK__PshDtls_PushDeta__02FC7413", new global::System.Data.DataColumn[] {
                        this.tableTrdPrtyDb_DbMappings.TrdApp_idColumn,
                        this.tableTrdPrtyDb_DbMappings.TrdPrtyDb_idColumn}, new global::System.Data.DataColumn[] {
                        this.tablePshDtls_PushDetails.TrdApp_idColumn,
                        this.tablePshDtls_PushDetails.TrdPrtyDb_idColumn}, false);
            this.Relations.Add(this.relationFK__PshDtls_PushDeta__02FC7413);
            // Push details also point to a folder through (Com_id, Rec_ID), the key shared by
            // every folder-linked table.
            this.relationFK__PshDtls_PushDeta__04E4BC85 = new global::System.Data.DataRelation("FK__PshDtls_PushDeta__04E4BC85", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePshDtls_PushDetails.Com_idColumn,
                        this.tablePshDtls_PushDetails.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__PshDtls_PushDeta__04E4BC85);
            // RolOpr_RoleOperations joins roles to operations. Its (Rol_id, Opr_id) pair is then
            // the parent key for both folder-operation tables.
            this.relationFK__RolOpr_Ro__Opr_i__114A936A = new global::System.Data.DataRelation("FK__RolOpr_Ro__Opr_i__114A936A", new global::System.Data.DataColumn[] {
                        this.tableOpr_Operations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableRolOpr_RoleOperations.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__RolOpr_Ro__Opr_i__114A936A);
            this.relationFK__RolOpr_Ro__Rol_i__10566F31 = new global::System.Data.DataRelation("FK__RolOpr_Ro__Rol_i__10566F31", new global::System.Data.DataColumn[] {
                        this.tableRol_Roles.Rol_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableRolOpr_RoleOperations.Rol_idColumn}, false);
            this.Relations.Add(this.relationFK__RolOpr_Ro__Rol_i__10566F31);
            // The match is on AppExeNm values, not on an id. Each child row pairs with the
            // application row holding an equal AppExeNm, and both columns must share one type for
            // the constructor to accept them.
            this.relationFK__SlnApp_So__AppEx__7C4F7684 = new global::System.Data.DataRelation("FK__SlnApp_So__AppEx__7C4F7684", new global::System.Data.DataColumn[] {
                        this.tableApp_Application.AppExeNmColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlnApp_SolutionApplication.AppExeNmColumn}, false);
            this.Relations.Add(this.relationFK__SlnApp_So__AppEx__7C4F7684);
            // Solution application rows point to a solution version by SlnVer_num.
            this.relationFK__SlnApp_So__SlnVe__7B5B524B = new global::System.Data.DataRelation("FK__SlnApp_So__SlnVe__7B5B524B", new global::System.Data.DataColumn[] {
                        this.tableSlnVer_SolutionVersion.SlnVer_numColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlnApp_SolutionApplication.SlnVer_numColumn}, false);
            this.Relations.Add(this.relationFK__SlnApp_So__SlnVe__7B5B524B);
            // TrdApp_TrdApplication is the parent of entities here, of database mappings next and
            // of WinFld earlier, always through TrdApp_id.
            this.relationFK__TrdEty_Tr__TrdAp__7D439ABD = new global::System.Data.DataRelation("FK__TrdEty_Tr__TrdAp__7D439ABD", new global::System.Data.DataColumn[] {
                        this.tableTrdApp_TrdApplication.TrdApp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrdEty_TrdEntity.TrdApp_idColumn}, false);
            this.Relations.Add(this.relationFK__TrdEty_Tr__TrdAp__7D439ABD);
            this.relationFK__TrdPrtyDb__TrdAp__7E37BEF6 = new global::System.Data.DataRelation("FK__TrdPrtyDb__TrdAp__7E37BEF6", new global::System.Data.DataColumn[] {
                        this.tableTrdApp_TrdApplication.TrdApp_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrdPrtyDb_DbMappings.TrdApp_idColumn}, false);
            this.Relations.Add(this.relationFK__TrdPrtyDb__TrdAp__7E37BEF6);
            // UsrFld_UserFolders is a child of a company user through (Com_id, Usr_id) and of a
            // folder through (Com_id, Rec_ID) next.
            this.relationFK__UsrFld_UserFolde__1EA48E88 = new global::System.Data.DataRelation("FK__UsrFld_UserFolde__1EA48E88", new global::System.Data.DataColumn[] {
                        this.tableComUsr_CompanyUsers.Com_idColumn,
                        this.tableComUsr_CompanyUsers.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFld_UserFolders.Com_idColumn,
                        this.tableUsrFld_UserFolders.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFld_UserFolde__1EA48E88);
            this.relationFK__UsrFld_UserFolde__1F98B2C1 = new global::System.Data.DataRelation("FK__UsrFld_UserFolde__1F98B2C1", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Com_idColumn,
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFld_UserFolders.Com_idColumn,
                        this.tableUsrFld_UserFolders.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__UsrFld_UserFolde__1F98B2C1);
            // UsrFldOpr has three parents: the operation here, the role-operation pair next and
            // the user-folder row after.
            this.relationFK__UsrFldOpr__Opr_i__2645B050 = new global::System.Data.DataRelation("FK__UsrFldOpr__Opr_i__2645B050", new global::System.Data.DataColumn[] {
                        this.tableOpr_Operations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFldOpr_UserFolderOperations.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFldOpr__Opr_i__2645B050);
            this.relationFK__UsrFldOpr_UserFo__25518C17 = new global::System.Data.DataRelation("FK__UsrFldOpr_UserFo__25518C17", new global::System.Data.DataColumn[] {
                        this.tableRolOpr_RoleOperations.Rol_idColumn,
                        this.tableRolOpr_RoleOperations.Opr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFldOpr_UserFolderOperations.Rol_idColumn,
                        this.tableUsrFldOpr_UserFolderOperations.Opr_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFldOpr_UserFo__25518C17);
            // The widest key here, with five columns: Com_id, Grp_id, Usr_id, Rec_ID and
            // usrgrpmax_thread_id. Each value must be equal on both sides, in this order of
            // pairing, for a user-folder operation row to find its user-folder parent.
            this.relationFK__UsrFldOpr_UserFo__2739D489 = new global::System.Data.DataRelation("FK__UsrFldOpr_UserFo__2739D489", new global::System.Data.DataColumn[] {
                        this.tableUsrFld_UserFolders.Com_idColumn,
                        this.tableUsrFld_UserFolders.Grp_idColumn,
                        this.tableUsrFld_UserFolders.Usr_idColumn,
                        this.tableUsrFld_UserFolders.Rec_IDColumn,
                        this.tableUsrFld_UserFolders.usrgrpmax_thread_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFldOpr_UserFolderOperations.Com_idColumn,
                        this.tableUsrFldOpr_UserFolderOperations.Grp_idColumn,
                        this.tableUsrFldOpr_UserFolderOperations.Usr_idColumn,
                        this.tableUsrFldOpr_UserFolderOperations.Rec_IDColumn,
                        this.tableUsrFldOpr_UserFolderOperations.usrgrpmax_thread_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFldOpr_UserFo__2739D489);
            // UsrFldRol is a child of a company role through (Com_id, Rol_id) and of a user-folder
            // row through the five-column key next.
            this.relationFK__UsrFldRol_UserFo__208CD6FA = new global::System.Data.DataRelation("FK__UsrFldRol_UserFo__208CD6FA", new global::System.Data.DataColumn[] {
                        this.tableComRol_CompanyRoles.Com_idColumn,
                        this.tableComRol_CompanyRoles.Rol_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFldRol_UserFolderRoles.Com_idColumn,
                        this.tableUsrFldRol_UserFolderRoles.Rol_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFldRol_UserFo__208CD6FA);
            this.relationFK__UsrFldRol_UserFo__2180FB33 = new global::System.Data.DataRelation("FK__UsrFldRol_UserFo__2180FB33", new global::System.Data.DataColumn[] {
                        this.tableUsrFld_UserFolders.Com_idColumn,
                        this.tableUsrFld_UserFolders.Grp_idColumn,
                        this.tableUsrFld_UserFolders.Usr_idColumn,
                        this.tableUsrFld_UserFolders.Rec_IDColumn,
                        this.tableUsrFld_UserFolders.usrgrpmax_thread_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrFldRol_UserFolderRoles.Com_idColumn,
                        this.tableUsrFldRol_UserFolderRoles.Grp_idColumn,
                        this.tableUsrFldRol_UserFolderRoles.Usr_idColumn,
                        this.tableUsrFldRol_UserFolderRoles.Rec_IDColumn,
                        this.tableUsrFldRol_UserFolderRoles.usrgrpmax_thread_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrFldRol_UserFo__2180FB33);
            // UsrProf_UsrProfile joins a user and a variable, through Usr_id here and Var_id next.
            this.relationFK__UsrProf_U__Usr_i__29221CFB = new global::System.Data.DataRelation("FK__UsrProf_U__Usr_i__29221CFB", new global::System.Data.DataColumn[] {
                        this.tableUsr_Users.Usr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrProf_UsrProfile.Usr_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrProf_U__Usr_i__29221CFB);
            this.relationFK__UsrProf_U__Var_i__2A164134 = new global::System.Data.DataRelation("FK__UsrProf_U__Var_i__2A164134", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableUsrProf_UsrProfile.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__UsrProf_U__Var_i__2A164134);
            // Variable values are children of Var_Variables by Var_id. This is the last relation
            // added, after which the set's schema is complete.
            this.relationFK__VarVals_V__Var_i__282DF8C2 = new global::System.Data.DataRelation("FK__VarVals_V__Var_i__282DF8C2", new global::System.Data.DataColumn[] {
                        this.tableVar_Variables.Var_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableVarVals_VariableValues.Var_idColumn}, false);
            this.Relations.Add(this.relationFK__VarVals_V__Var_i__282DF8C2);
        }
    }
}
#pragma warning restore 1591
