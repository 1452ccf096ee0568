namespace evvoDor {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class nordetraMaster : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableActty_ActionType = ((Actty_ActionTypeDataTable)(base.Tables["Actty_ActionType"]));
            if ((initTable == true)) {
                if ((this.tableActty_ActionType != null)) {
                    this.tableActty_ActionType.InitVars();
                }
            }
            this.tableWinFld_WindowsFolders = ((WinFld_WindowsFoldersDataTable)(base.Tables["WinFld_WindowsFolders"]));
            if ((initTable == true)) {
                if ((this.tableWinFld_WindowsFolders != null)) {
                    this.tableWinFld_WindowsFolders.InitVars();
                }
            }
            this.tableApp_Application = ((App_ApplicationDataTable)(base.Tables["App_Application"]));
            if ((initTable == true)) {
                if ((this.tableApp_Application != null)) {
                    this.tableApp_Application.InitVars();
                }
            }
            this.tableAppProf_AppProfile = ((AppProf_AppProfileDataTable)(base.Tables["AppProf_AppProfile"]));
            if ((initTable == true)) {
                if ((this.tableAppProf_AppProfile != null)) {
                    this.tableAppProf_AppProfile.InitVars();
                }
            }
            this.tableAppSess_AppSession = ((AppSess_AppSessionDataTable)(base.Tables["AppSess_AppSession"]));
            if ((initTable == true)) {
                if ((this.tableAppSess_AppSession != null)) {
                    this.tableAppSess_AppSession.InitVars();
                }
            }
            this.tableAud_Audit = ((Aud_AuditDataTable)(base.Tables["Aud_Audit"]));
            if ((initTable == true)) {
                if ((this.tableAud_Audit != null)) {
                    this.tableAud_Audit.InitVars();
                }
            }
            this.tableCom_Company = ((Com_CompanyDataTable)(base.Tables["Com_Company"]));
            if ((initTable == true)) {
                if ((this.tableCom_Company != null)) {
                    this.tableCom_Company.InitVars();
                }
            }
            this.tableComGrp_CompanyGroups = ((ComGrp_CompanyGroupsDataTable)(base.Tables["ComGrp_CompanyGroups"]));
            if ((initTable == true)) {
                if ((this.tableComGrp_CompanyGroups != null)) {
                    this.tableComGrp_CompanyGroups.InitVars();
                }
            }
            this.tableComProf_ComProfile = ((ComProf_ComProfileDataTable)(base.Tables["ComProf_ComProfile"]));
            if ((initTable == true)) {
                if ((this.tableComProf_ComProfile != null)) {
                    this.tableComProf_ComProfile.InitVars();
                }
            }
            this.tableComRol_CompanyRoles = ((ComRol_CompanyRolesDataTable)(base.Tables["ComRol_CompanyRoles"]));
            if ((initTable == true)) {
                if ((this.tableComRol_CompanyRoles != null)) {
                    this.tableComRol_CompanyRoles.InitVars();
                }
            }
            this.tableComUsr_CompanyUsers = ((ComUsr_CompanyUsersDataTable)(base.Tables["ComUsr_CompanyUsers"]));
            if ((initTable == true)) {
                if ((this.tableComUsr_CompanyUsers != null)) {
                    this.tableComUsr_CompanyUsers.InitVars();
                }
            }
            this.tableComUsrProf_ComUsrProfile = ((ComUsrProf_ComUsrProfileDataTable)(base.Tables["ComUsrProf_ComUsrProfile"]));
            if ((initTable == true)) {
                if ((this.tableComUsrProf_ComUsrProfile != null)) {
                    this.tableComUsrProf_ComUsrProfile.InitVars();
                }
            }
            this.tabledb_database = ((db_databaseDataTable)(base.Tables["db_database"]));
            if ((initTable == true)) {
                if ((this.tabledb_database != null)) {
                    this.tabledb_database.InitVars();
                }
            }
            this.tableGrp_Groups = ((Grp_GroupsDataTable)(base.Tables["Grp_Groups"]));
            if ((initTable == true)) {
                if ((this.tableGrp_Groups != null)) {
                    this.tableGrp_Groups.InitVars();
                }
            }
            this.tableGrpFld_GroupFolders = ((GrpFld_GroupFoldersDataTable)(base.Tables["GrpFld_GroupFolders"]));
            if ((initTable == true)) {
                if ((this.tableGrpFld_GroupFolders != null)) {
                    this.tableGrpFld_GroupFolders.InitVars();
                }
            }
            this.tableGrpFldOpr_GroupFolderOperation = ((GrpFldOpr_GroupFolderOperationDataTable)(base.Tables["GrpFldOpr_GroupFolderOperation"]));
            if ((initTable == true)) {
                if ((this.tableGrpFldOpr_GroupFolderOperation != null)) {
                    this.tableGrpFldOpr_GroupFolderOperation.InitVars();
                }
            }
            this.tableGrpFldRol_GroupFolderRoles = ((GrpFldRol_GroupFolderRolesDataTable)(base.Tables["GrpFldRol_GroupFolderRoles"]));
            if ((initTable == true)) {
                if ((this.tableGrpFldRol_GroupFolderRoles != null)) {
                    this.tableGrpFldRol_GroupFolderRoles.InitVars();
                }
            }
            this.tableGrpUsr_GroupUsers = ((GrpUsr_GroupUsersDataTable)(base.Tables["GrpUsr_GroupUsers"]));
            if ((initTable == true)) {
                if ((this.tableGrpUsr_GroupUsers != null)) {
                    this.tableGrpUsr_GroupUsers.InitVars();
                }
            }
            this.tableInfAct_Action = ((InfAct_ActionDataTable)(base.Tables["InfAct_Action"]));
            if ((initTable == true)) {
                if ((this.tableInfAct_Action != null)) {
                    this.tableInfAct_Action.InitVars();
                }
            }
            this.tableInfActType_ActionType = ((InfActType_ActionTypeDataTable)(base.Tables["InfActType_ActionType"]));
            if ((initTable == true)) {
                if ((this.tableInfActType_ActionType != null)) {
                    this.tableInfActType_ActionType.InitVars();
                }
            }
            this.tableInfApp_Application = ((InfApp_ApplicationDataTable)(base.Tables["InfApp_Application"]));
            if ((initTable == true)) {
                if ((this.tableInfApp_Application != null)) {
                    this.tableInfApp_Application.InitVars();
                }
            }
            this.tableInfAppVer_ApplicationVersion = ((InfAppVer_ApplicationVersionDataTable)(base.Tables["InfAppVer_ApplicationVersion"]));
            if ((initTable == true)) {
                if ((this.tableInfAppVer_ApplicationVersion != null)) {
                    this.tableInfAppVer_ApplicationVersion.InitVars();
                }
            }
            this.tableInfAtrType_AttributeType = ((InfAtrType_AttributeTypeDataTable)(base.Tables["InfAtrType_AttributeType"]));
            if ((initTable == true)) {
                if ((this.tableInfAtrType_AttributeType != null)) {
                    this.tableInfAtrType_AttributeType.InitVars();
                }
            }
            this.tableInfEtyType_EntityType = ((InfEtyType_EntityTypeDataTable)(base.Tables["InfEtyType_EntityType"]));
            if ((initTable == true)) {
                if ((this.tableInfEtyType_EntityType != null)) {
                    this.tableInfEtyType_EntityType.InitVars();
                }
            }
            this.tableInfOITFldrAlias_OITFolderAlias = ((InfOITFldrAlias_OITFolderAliasDataTable)(base.Tables["InfOITFldrAlias_OITFolderAlias"]));
            if ((initTable == true)) {
                if ((this.tableInfOITFldrAlias_OITFolderAlias != null)) {
                    this.tableInfOITFldrAlias_OITFolderAlias.InitVars();
                }
            }
            this.tableInfParamType_ParameterType = ((InfParamType_ParameterTypeDataTable)(base.Tables["InfParamType_ParameterType"]));
            if ((initTable == true)) {
                if ((this.tableInfParamType_ParameterType != null)) {
                    this.tableInfParamType_ParameterType.InitVars();
                }
            }
            this.tableInfParamTypeLOV_ParameterTypeLOV = ((InfParamTypeLOV_ParameterTypeLOVDataTable)(base.Tables["InfParamTypeLOV_ParameterTypeLOV"]));
            if ((initTable == true)) {
                if ((this.tableInfParamTypeLOV_ParameterTypeLOV != null)) {
                    this.tableInfParamTypeLOV_ParameterTypeLOV.InitVars();
                }
            }
            this.tableInfPsh_Push = ((InfPsh_PushDataTable)(base.Tables["InfPsh_Push"]));
            if ((initTable == true)) {
                if ((this.tableInfPsh_Push != null)) {
                    this.tableInfPsh_Push.InitVars();
                }
            }
            this.tableInfPshSrcDb_PushSourceDb = ((InfPshSrcDb_PushSourceDbDataTable)(base.Tables["InfPshSrcDb_PushSourceDb"]));
            if ((initTable == true)) {
                if ((this.tableInfPshSrcDb_PushSourceDb != null)) {
                    this.tableInfPshSrcDb_PushSourceDb.InitVars();
                }
            }
            this.tableInfReact_Reaction = ((InfReact_ReactionDataTable)(base.Tables["InfReact_Reaction"]));
            if ((initTable == true)) {
                if ((this.tableInfReact_Reaction != null)) {
                    this.tableInfReact_Reaction.InitVars();
                }
            }
            this.tableInfReactParam_ReactionParameter = ((InfReactParam_ReactionParameterDataTable)(base.Tables["InfReactParam_ReactionParameter"]));
            if ((initTable == true)) {
                if ((this.tableInfReactParam_ReactionParameter != null)) {
                    this.tableInfReactParam_ReactionParameter.InitVars();
                }
            }
            this.tableInfReactType_ReactionType = ((InfReactType_ReactionTypeDataTable)(base.Tables["InfReactType_ReactionType"]));
            if ((initTable == true)) {
                if ((this.tableInfReactType_ReactionType != null)) {
                    this.tableInfReactType_ReactionType.InitVars();
                }
            }
            this.tableInfReactTypeParam_ReactionTypeParameter = ((InfReactTypeParam_ReactionTypeParameterDataTable)(base.Tables["InfReactTypeParam_ReactionTypeParameter"]));
            if ((initTable == true)) {
                if ((this.tableInfReactTypeParam_ReactionTypeParameter != null)) {
                    this.tableInfReactTypeParam_ReactionTypeParameter.InitVars();
                }
            }
            this.tableInfSrcDb_SourceDb = ((InfSrcDb_SourceDbDataTable)(base.Tables["InfSrcDb_SourceDb"]));
            if ((initTable == true)) {
                if ((this.tableInfSrcDb_SourceDb != null)) {
                    this.tableInfSrcDb_SourceDb.InitVars();
                }
            }
            this.tableInfWinFldr_WindowsFolder = ((InfWinFldr_WindowsFolderDataTable)(base.Tables["InfWinFldr_WindowsFolder"]));
            if ((initTable == true)) {
                if ((this.tableInfWinFldr_WindowsFolder != null)) {
                    this.tableInfWinFldr_WindowsFolder.InitVars();
                }
            }
            this.tableInfXsl_Converter = ((InfXsl_ConverterDataTable)(base.Tables["InfXsl_Converter"]));
            if ((initTable == true)) {
                if ((this.tableInfXsl_Converter != null)) {
                    this.tableInfXsl_Converter.InitVars();
                }
            }
            this.tableMac_Machines = ((Mac_MachinesDataTable)(base.Tables["Mac_Machines"]));
            if ((initTable == true)) {
                if ((this.tableMac_Machines != null)) {
                    this.tableMac_Machines.InitVars();
                }
            }
            this.tableMacProf_MacProfile = ((MacProf_MacProfileDataTable)(base.Tables["MacProf_MacProfile"]));
            if ((initTable == true)) {
                if ((this.tableMacProf_MacProfile != null)) {
                    this.tableMacProf_MacProfile.InitVars();
                }
            }
            this.tableMsg_Message = ((Msg_MessageDataTable)(base.Tables["Msg_Message"]));
            if ((initTable == true)) {
                if ((this.tableMsg_Message != null)) {
                    this.tableMsg_Message.InitVars();
                }
            }
            this.tableMsgType_MessageType = ((MsgType_MessageTypeDataTable)(base.Tables["MsgType_MessageType"]));
            if ((initTable == true)) {
                if ((this.tableMsgType_MessageType != null)) {
                    this.tableMsgType_MessageType.InitVars();
                }
            }
            this.tableOIT_Folder = ((OIT_FolderDataTable)(base.Tables["OIT_Folder"]));
            if ((initTable == true)) {
                if ((this.tableOIT_Folder != null)) {
                    this.tableOIT_Folder.InitVars();
                }
            }
            this.tableOpr_Operations = ((Opr_OperationsDataTable)(base.Tables["Opr_Operations"]));
            if ((initTable == true)) {
                if ((this.tableOpr_Operations != null)) {
                    this.tableOpr_Operations.InitVars();
                }
            }
            this.tableParOpr_ParentOperations = ((ParOpr_ParentOperationsDataTable)(base.Tables["ParOpr_ParentOperations"]));
            if ((initTable == true)) {
                if ((this.tableParOpr_ParentOperations != null)) {
                    this.tableParOpr_ParentOperations.InitVars();
                }
            }
            this.tablePshDtls_PushDetails = ((PshDtls_PushDetailsDataTable)(base.Tables["PshDtls_PushDetails"]));
            if ((initTable == true)) {
                if ((this.tablePshDtls_PushDetails != null)) {
                    this.tablePshDtls_PushDetails.InitVars();
                }
            }
            this.tableRol_Roles = ((Rol_RolesDataTable)(base.Tables["Rol_Roles"]));
            if ((initTable == true)) {
                if ((this.tableRol_Roles != null)) {
                    this.tableRol_Roles.InitVars();
                }
            }
            this.tableRolOpr_RoleOperations = ((RolOpr_RoleOperationsDataTable)(base.Tables["RolOpr_RoleOperations"]));
            if ((initTable == true)) {
                if ((this.tableRolOpr_RoleOperations != null)) {
                    this.tableRolOpr_RoleOperations.InitVars();
                }
            }
            this.tableSlnApp_SolutionApplication = ((SlnApp_SolutionApplicationDataTable)(base.Tables["SlnApp_SolutionApplication"]));
            if ((initTable == true)) {
                if ((this.tableSlnApp_SolutionApplication != null)) {
                    this.tableSlnApp_SolutionApplication.InitVars();
                }
            }
            this.tableSlnVer_SolutionVersion = ((SlnVer_SolutionVersionDataTable)(base.Tables["SlnVer_SolutionVersion"]));
            if ((initTable == true)) {
                if ((this.tableSlnVer_SolutionVersion != null)) {
                    this.tableSlnVer_SolutionVersion.InitVars();
                }
            }
            this.tableTrdApp_TrdApplication = ((TrdApp_TrdApplicationDataTable)(base.Tables["TrdApp_TrdApplication"]));
            if ((initTable == true)) {
                if ((this.tableTrdApp_TrdApplication != null)) {
                    this.tableTrdApp_TrdApplication.InitVars();
                }
            }
            this.tableTrdEty_TrdEntity = ((TrdEty_TrdEntityDataTable)(base.Tables["TrdEty_TrdEntity"]));
            if ((initTable == true)) {
                if ((this.tableTrdEty_TrdEntity != null)) {
                    this.tableTrdEty_TrdEntity.InitVars();
                }
            }
            this.tableTrdPrtyDb_DbMappings = ((TrdPrtyDb_DbMappingsDataTable)(base.Tables["TrdPrtyDb_DbMappings"]));
            if ((initTable == true)) {
                if ((this.tableTrdPrtyDb_DbMappings != null)) {
                    this.tableTrdPrtyDb_DbMappings.InitVars();
                }
            }
            this.tableUsr_Users = ((Usr_UsersDataTable)(base.Tables["Usr_Users"]));
            if ((initTable == true)) {
                if ((this.tableUsr_Users != null)) {
                    this.tableUsr_Users.InitVars();
                }
            }
            this.tableUsrFld_UserFolders = ((UsrFld_UserFoldersDataTable)(base.Tables["UsrFld_UserFolders"]));
            if ((initTable == true)) {
                if ((this.tableUsrFld_UserFolders != null)) {
                    this.tableUsrFld_UserFolders.InitVars();
                }
            }
            this.tableUsrFldOpr_UserFolderOperations = ((UsrFldOpr_UserFolderOperationsDataTable)(base.Tables["UsrFldOpr_UserFolderOperations"]));
            if ((initTable == true)) {
                if ((this.tableUsrFldOpr_UserFolderOperations != null)) {
                    this.tableUsrFldOpr_UserFolderOperations.InitVars();
                }
            }
            this.tableUsrFldRol_UserFolderRoles = ((UsrFldRol_UserFolderRolesDataTable)(base.Tables["UsrFldRol_UserFolderRoles"]));
            if ((initTable == true)) {
                if ((this.tableUsrFldRol_UserFolderRoles != null)) {
                    this.tableUsrFldRol_UserFolderRoles.InitVars();
                }
            }
            this.tableUsrGrpMax_UserGroupMatrix = ((UsrGrpMax_UserGroupMatrixDataTable)(base.Tables["UsrGrpMax_UserGroupMatrix"]));
            if ((initTable == true)) {
                if ((this.tableUsrGrpMax_UserGroupMatrix != null)) {
                    this.tableUsrGrpMax_UserGroupMatrix.InitVars();
                }
            }
            this.tableUsrProf_UsrProfile = ((UsrProf_UsrProfileDataTable)(base.Tables["UsrProf_UsrProfile"]));
            if ((initTable == true)) {
                if ((this.tableUsrProf_UsrProfile != null)) {
                    this.tableUsrProf_UsrProfile.InitVars();
                }
            }
            this.tableVar_Variables = ((Var_VariablesDataTable)(base.Tables["Var_Variables"]));
            if ((initTable == true)) {
                if ((this.tableVar_Variables != null)) {
                    this.tableVar_Variables.InitVars();
                }
            }
            this.tableVarVals_VariableValues = ((VarVals_VariableValuesDataTable)(base.Tables["VarVals_VariableValues"]));
            if ((initTable == true)) {
                if ((this.tableVarVals_VariableValues != null)) {
                    this.tableVarVals_VariableValues.InitVars();
                }
            }
            this.relationFK__WinFld_Wi__Com_i__01142BA1 = base.Relations["FK__WinFld_Wi__Com_i__01142BA1"];
            this.relationFK__WinFld_Wi__TrdAp__02084FDA = base.Relations["FK__WinFld_Wi__TrdAp__02084FDA"];
            this.relationFK__WinFld_WindowsFo__00200768 = base.Relations["FK__WinFld_WindowsFo__00200768"];
            this.relationFK__WinFld_WindowsFo__7F2BE32F = base.Relations["FK__WinFld_WindowsFo__7F2BE32F"];
            this.relationFK__AppProf_A__Var_i__0B91BA14 = base.Relations["FK__AppProf_A__Var_i__0B91BA14"];
            this.relationFK__Aud_Audit__Actty__06CD04F7 = base.Relations["FK__Aud_Audit__Actty__06CD04F7"];
            this.relationFK__ComGrp_Co__Com_i__160F4887 = base.Relations["FK__ComGrp_Co__Com_i__160F4887"];
            this.relationFK__ComGrp_Co__Grp_i__151B244E = base.Relations["FK__ComGrp_Co__Grp_i__151B244E"];
            this.relationFK__ComGrp_CompanyGr__14270015 = base.Relations["FK__ComGrp_CompanyGr__14270015"];
            this.relationFK__ComProf_C__Com_i__0C85DE4D = base.Relations["FK__ComProf_C__Com_i__0C85DE4D"];
            this.relationFK__ComProf_C__Var_i__0D7A0286 = base.Relations["FK__ComProf_C__Var_i__0D7A0286"];
            this.relationFK__ComRol_Co__Com_i__0F624AF8 = base.Relations["FK__ComRol_Co__Com_i__0F624AF8"];
            this.relationFK__ComRol_Co__Rol_i__0E6E26BF = base.Relations["FK__ComRol_Co__Rol_i__0E6E26BF"];
            this.relationFK__ComUsr_Co__Com_i__08B54D69 = base.Relations["FK__ComUsr_Co__Com_i__08B54D69"];
            this.relationFK__ComUsr_Co__Usr_i__07C12930 = base.Relations["FK__ComUsr_Co__Usr_i__07C12930"];
            this.relationFK__ComUsrPro__Var_i__09A971A2 = base.Relations["FK__ComUsrPro__Var_i__09A971A2"];
            this.relationFK__ComUsrProf_ComUs__0A9D95DB = base.Relations["FK__ComUsrProf_ComUs__0A9D95DB"];
            this.relationFK__GrpFld_GroupFold__1AD3FDA4 = base.Relations["FK__GrpFld_GroupFold__1AD3FDA4"];
            this.relationFK__GrpFld_GroupFold__1BC821DD = base.Relations["FK__GrpFld_GroupFold__1BC821DD"];
            this.relationFK__GrpFldOpr__Opr_i__236943A5 = base.Relations["FK__GrpFldOpr__Opr_i__236943A5"];
            this.relationFK__GrpFldOpr_GroupF__22751F6C = base.Relations["FK__GrpFldOpr_GroupF__22751F6C"];
            this.relationFK__GrpFldOpr_GroupF__245D67DE = base.Relations["FK__GrpFldOpr_GroupF__245D67DE"];
            this.relationFK__GrpFldRol_GroupF__1CBC4616 = base.Relations["FK__GrpFldRol_GroupF__1CBC4616"];
            this.relationFK__GrpFldRol_GroupF__1DB06A4F = base.Relations["FK__GrpFldRol_GroupF__1DB06A4F"];
            this.relationFK__GrpUsr_GroupUser__17036CC0 = base.Relations["FK__GrpUsr_GroupUser__17036CC0"];
            this.relationFK__GrpUsr_GroupUser__17F790F9 = base.Relations["FK__GrpUsr_GroupUser__17F790F9"];
            this.relationInfActType_ActionType_InfAct_Action_FK1 = base.Relations["InfActType_ActionType_InfAct_Action_FK1"];
            this.relationInfPsh_Push_InfAct_Action_FK1 = base.Relations["InfPsh_Push_InfAct_Action_FK1"];
            this.relationInfEtyType_EntityType_InfActType_ActionType_FK1 = base.Relations["InfEtyType_EntityType_InfActType_ActionType_FK1"];
            this.relationInfApp_Application_InfAppVer_ApplicationVersion_FK1 = base.Relations["InfApp_Application_InfAppVer_ApplicationVersion_FK1"];
            this.relationInfActType_ActionType_InfAtrType_AttributeType_FK1 = base.Relations["InfActType_ActionType_InfAtrType_AttributeType_FK1"];
            this.relationInfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1 = base.Relations["InfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1"];
            this.relationInfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1 = base.Relations["InfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1"];
            this.relationInfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1 = base.Relations["InfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1"];
            this.relationInfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1 = base.Relations["InfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1"];
            this.relationInfPsh_Push_Com_Company_FK1 = base.Relations["InfPsh_Push_Com_Company_FK1"];
            this.relationInfWinFldr_WindowsFolder_InfPsh_Push_FK1 = base.Relations["InfWinFldr_WindowsFolder_InfPsh_Push_FK1"];
            this.relationInfPsh_Push_InfPshSrcDb_PushSourceDb_FK1 = base.Relations["InfPsh_Push_InfPshSrcDb_PushSourceDb_FK1"];
            this.relationInfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1 = base.Relations["InfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1"];
            this.relationInfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1 = base.Relations["InfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1"];
            this.relationInfAct_Action_InfReact_Reaction_FK1 = base.Relations["InfAct_Action_InfReact_Reaction_FK1"];
            this.relationInfReactType_ReactionType_InfReact_Reaction_FK1 = base.Relations["InfReactType_ReactionType_InfReact_Reaction_FK1"];
            this.relationInfReact_Reaction_InfReactParam_ReactionParameter_FK1 = base.Relations["InfReact_Reaction_InfReactParam_ReactionParameter_FK1"];
            this.relationInfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1 = base.Relations["InfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1"];
            this.relationInfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1 = base.Relations["InfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1"];
            this.relationInfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1 = base.Relations["InfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1"];
            this.relationInfApp_Application_InfSrcDb_SourceDb_FK1 = base.Relations["InfApp_Application_InfSrcDb_SourceDb_FK1"];
            this.relationInfApp_Application_InfWinFldr_WindowsFolder_FK1 = base.Relations["InfApp_Application_InfWinFldr_WindowsFolder_FK1"];
            this.relationInfWinFldr_WindowsFolder_Com_Company_FK1 = base.Relations["InfWinFldr_WindowsFolder_Com_Company_FK1"];
            this.relationInfWinFldr_WindowsFolder_OIT_Folder_FK1 = base.Relations["InfWinFldr_WindowsFolder_OIT_Folder_FK1"];
            this.relationInfWinFldr_WindowsFolder_Usr_Users_FK1 = base.Relations["InfWinFldr_WindowsFolder_Usr_Users_FK1"];
            this.relationInfXsl_Converter_InfWinFldr_WindowsFolder_FK1 = base.Relations["InfXsl_Converter_InfWinFldr_WindowsFolder_FK1"];
            this.relationInfAppVer_ApplicationVersion_InfXsl_Converter_FK1 = base.Relations["InfAppVer_ApplicationVersion_InfXsl_Converter_FK1"];
            this.relationFK__MacProf_M__Mac_i__2B0A656D = base.Relations["FK__MacProf_M__Mac_i__2B0A656D"];
            this.relationFK__MacProf_M__Var_i__2BFE89A6 = base.Relations["FK__MacProf_M__Var_i__2BFE89A6"];
            this.relationMsgType_MessageType_Msg_Message_FK1 = base.Relations["MsgType_MessageType_Msg_Message_FK1"];
            this.relationFK__OIT_Folde__Com_i__19DFD96B = base.Relations["FK__OIT_Folde__Com_i__19DFD96B"];
            this.relationFK__OIT_Folder__18EBB532 = base.Relations["FK__OIT_Folder__18EBB532"];
            this.relationFK__ParOpr_Pa__Opr_i__123EB7A3 = base.Relations["FK__ParOpr_Pa__Opr_i__123EB7A3"];
            this.relationFK__ParOpr_Pa__Opr_i__1332DBDC = base.Relations["FK__ParOpr_Pa__Opr_i__1332DBDC"];
            this.relationFK__PshDtls_P__TrdEt__03F0984C = base.Relations["FK__PshDtls_P__TrdEt__03F0984C"];
            this.relationFK__PshDtls_P__WinFl__05D8E0BE = base.Relations["FK__PshDtls_P__WinFl__05D8E0BE"];
            this.relationFK__PshDtls_PushDeta__02FC7413 = base.Relations["FK__PshDtls_PushDeta__02FC7413"];
            this.relationFK__PshDtls_PushDeta__04E4BC85 = base.Relations["FK__PshDtls_PushDeta__04E4BC85"];
            this.relationFK__RolOpr_Ro__Opr_i__114A936A = base.Relations["FK__RolOpr_Ro__Opr_i__114A936A"];
            this.relationFK__RolOpr_Ro__Rol_i__10566F31 = base.Relations["FK__RolOpr_Ro__Rol_i__10566F31"];
            this.relationFK__SlnApp_So__AppEx__7C4F7684 = base.Relations["FK__SlnApp_So__AppEx__7C4F7684"];
            this.relationFK__SlnApp_So__SlnVe__7B5B524B = base.Relations["FK__SlnApp_So__SlnVe__7B5B524B"];
            this.relationFK__TrdEty_Tr__TrdAp__7D439ABD = base.Relations["FK__TrdEty_Tr__TrdAp__7D439ABD"];
            this.relationFK__TrdPrtyDb__TrdAp__7E37BEF6 = base.Relations["FK__TrdPrtyDb__TrdAp__7E37BEF6"];
            this.relationFK__UsrFld_UserFolde__1EA48E88 = base.Relations["FK__UsrFld_UserFolde__1EA48E88"];
            this.relationFK__UsrFld_UserFolde__1F98B2C1 = base.Relations["FK__UsrFld_UserFolde__1F98B2C1"];
            this.relationFK__UsrFldOpr__Opr_i__2645B050 = base.Relations["FK__UsrFldOpr__Opr_i__2645B050"];
            this.relationFK__UsrFldOpr_UserFo__25518C17 = base.Relations["FK__UsrFldOpr_UserFo__25518C17"];
            this.relationFK__UsrFldOpr_UserFo__2739D489 = base.Relations["FK__UsrFldOpr_UserFo__2739D489"];
            this.relationFK__UsrFldRol_UserFo__208CD6FA = base.Relations["FK__UsrFldRol_UserFo__208CD6FA"];
            this.relationFK__UsrFldRol_UserFo__2180FB33 = base.Relations["FK__UsrFldRol_UserFo__2180FB33"];
            this.relationFK__UsrProf_U__Usr_i__29221CFB = base.Relations["FK__UsrProf_U__Usr_i__29221CFB"];
            this.relationFK__UsrProf_U__Var_i__2A164134 = base.Relations["FK__UsrProf_U__Var_i__2A164134"];
            this.relationFK__VarVals_V__Var_i__282DF8C2 = base.Relations["FK__VarVals_V__Var_i__282DF8C2"];
        }
    }
}

#pragma warning restore 1591
