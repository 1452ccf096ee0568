namespace evvoDor {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class nordetraMaster : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            nordetraMaster cln = ((nordetraMaster)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Actty_ActionType"] != null)) {
                    base.Tables.Add(new Actty_ActionTypeDataTable(ds.Tables["Actty_ActionType"]));
                }
                if ((ds.Tables["WinFld_WindowsFolders"] != null)) {
                    base.Tables.Add(new WinFld_WindowsFoldersDataTable(ds.Tables["WinFld_WindowsFolders"]));
                }
                if ((ds.Tables["App_Application"] != null)) {
                    base.Tables.Add(new App_ApplicationDataTable(ds.Tables["App_Application"]));
                }
                if ((ds.Tables["AppProf_AppProfile"] != null)) {
                    base.Tables.Add(new AppProf_AppProfileDataTable(ds.Tables["AppProf_AppProfile"]));
                }
                if ((ds.Tables["AppSess_AppSession"] != null)) {
                    base.Tables.Add(new AppSess_AppSessionDataTable(ds.Tables["AppSess_AppSession"]));
                }
                if ((ds.Tables["Aud_Audit"] != null)) {
                    base.Tables.Add(new Aud_AuditDataTable(ds.Tables["Aud_Audit"]));
                }
                if ((ds.Tables["Com_Company"] != null)) {
                    base.Tables.Add(new Com_CompanyDataTable(ds.Tables["Com_Company"]));
                }
                if ((ds.Tables["ComGrp_CompanyGroups"] != null)) {
                    base.Tables.Add(new ComGrp_CompanyGroupsDataTable(ds.Tables["ComGrp_CompanyGroups"]));
                }
                if ((ds.Tables["ComProf_ComProfile"] != null)) {
                    base.Tables.Add(new ComProf_ComProfileDataTable(ds.Tables["ComProf_ComProfile"]));
                }
                if ((ds.Tables["ComRol_CompanyRoles"] != null)) {
                    base.Tables.Add(new ComRol_CompanyRolesDataTable(ds.Tables["ComRol_CompanyRoles"]));
                }
                if ((ds.Tables["ComUsr_CompanyUsers"] != null)) {
                    base.Tables.Add(new ComUsr_CompanyUsersDataTable(ds.Tables["ComUsr_CompanyUsers"]));
                }
                if ((ds.Tables["ComUsrProf_ComUsrProfile"] != null)) {
                    base.Tables.Add(new ComUsrProf_ComUsrProfileDataTable(ds.Tables["ComUsrProf_ComUsrProfile"]));
                }
                if ((ds.Tables["db_database"] != null)) {
                    base.Tables.Add(new db_databaseDataTable(ds.Tables["db_database"]));
                }
                if ((ds.Tables["Grp_Groups"] != null)) {
                    base.Tables.Add(new Grp_GroupsDataTable(ds.Tables["Grp_Groups"]));
                }
                if ((ds.Tables["GrpFld_GroupFolders"] != null)) {
                    base.Tables.Add(new GrpFld_GroupFoldersDataTable(ds.Tables["GrpFld_GroupFolders"]));
                }
                if ((ds.Tables["GrpFldOpr_GroupFolderOperation"] != null)) {
                    base.Tables.Add(new GrpFldOpr_GroupFolderOperationDataTable(ds.Tables["GrpFldOpr_GroupFolderOperation"]));
                }
                if ((ds.Tables["GrpFldRol_GroupFolderRoles"] != null)) {
                    base.Tables.Add(new GrpFldRol_GroupFolderRolesDataTable(ds.Tables["GrpFldRol_GroupFolderRoles"]));
                }
                if ((ds.Tables["GrpUsr_GroupUsers"] != null)) {
                    base.Tables.Add(new GrpUsr_GroupUsersDataTable(ds.Tables["GrpUsr_GroupUsers"]));
                }
                if ((ds.Tables["InfAct_Action"] != null)) {
                    base.Tables.Add(new InfAct_ActionDataTable(ds.Tables["InfAct_Action"]));
                }
                if ((ds.Tables["InfActType_ActionType"] != null)) {
                    base.Tables.Add(new InfActType_ActionTypeDataTable(ds.Tables["InfActType_ActionType"]));
                }
                if ((ds.Tables["InfApp_Application"] != null)) {
                    base.Tables.Add(new InfApp_ApplicationDataTable(ds.Tables["InfApp_Application"]));
                }
                if ((ds.Tables["InfAppVer_ApplicationVersion"] != null)) {
                    base.Tables.Add(new InfAppVer_ApplicationVersionDataTable(ds.Tables["InfAppVer_ApplicationVersion"]));
                }
                if ((ds.Tables["InfAtrType_AttributeType"] != null)) {
                    base.Tables.Add(new InfAtrType_AttributeTypeDataTable(ds.Tables["InfAtrType_AttributeType"]));
                }
                if ((ds.Tables["InfEtyType_EntityType"] != null)) {
                    base.Tables.Add(new InfEtyType_EntityTypeDataTable(ds.Tables["InfEtyType_EntityType"]));
                }
                if ((ds.Tables["InfOITFldrAlias_OITFolderAlias"] != null)) {
                    base.Tables.Add(new InfOITFldrAlias_OITFolderAliasDataTable(ds.Tables["InfOITFldrAlias_OITFolderAlias"]));
                }
                if ((ds.Tables["InfParamType_ParameterType"] != null)) {
                    base.Tables.Add(new InfParamType_ParameterTypeDataTable(ds.Tables["InfParamType_ParameterType"]));
                }
                if ((ds.Tables["InfParamTypeLOV_ParameterTypeLOV"] != null)) {
                    base.Tables.Add(new InfParamTypeLOV_ParameterTypeLOVDataTable(ds.Tables["InfParamTypeLOV_ParameterTypeLOV"]));
                }
                if ((ds.Tables["InfPsh_Push"] != null)) {
                    base.Tables.Add(new InfPsh_PushDataTable(ds.Tables["InfPsh_Push"]));
                }
                if ((ds.Tables["InfPshSrcDb_PushSourceDb"] != null)) {
                    base.Tables.Add(new InfPshSrcDb_PushSourceDbDataTable(ds.Tables["InfPshSrcDb_PushSourceDb"]));
                }
                if ((ds.Tables["InfReact_Reaction"] != null)) {
                    base.Tables.Add(new InfReact_ReactionDataTable(ds.Tables["InfReact_Reaction"]));
                }
                if ((ds.Tables["InfReactParam_ReactionParameter"] != null)) {
                    base.Tables.Add(new InfReactParam_ReactionParameterDataTable(ds.Tables["InfReactParam_ReactionParameter"]));
                }
                if ((ds.Tables["InfReactType_ReactionType"] != null)) {
                    base.Tables.Add(new InfReactType_ReactionTypeDataTable(ds.Tables["InfReactType_ReactionType"]));
                }
                if ((ds.Tables["InfReactTypeParam_ReactionTypeParameter"] != null)) {
                    base.Tables.Add(new InfReactTypeParam_ReactionTypeParameterDataTable(ds.Tables["InfReactTypeParam_ReactionTypeParameter"]));
                }
                if ((ds.Tables["InfSrcDb_SourceDb"] != null)) {
                    base.Tables.Add(new InfSrcDb_SourceDbDataTable(ds.Tables["InfSrcDb_SourceDb"]));
                }
                if ((ds.Tables["InfWinFldr_WindowsFolder"] != null)) {
                    base.Tables.Add(new InfWinFldr_WindowsFolderDataTable(ds.Tables["InfWinFldr_WindowsFolder"]));
                }
                if ((ds.Tables["InfXsl_Converter"] != null)) {
                    base.Tables.Add(new InfXsl_ConverterDataTable(ds.Tables["InfXsl_Converter"]));
                }
                if ((ds.Tables["Mac_Machines"] != null)) {
                    base.Tables.Add(new Mac_MachinesDataTable(ds.Tables["Mac_Machines"]));
                }
                if ((ds.Tables["MacProf_MacProfile"] != null)) {
                    base.Tables.Add(new MacProf_MacProfileDataTable(ds.Tables["MacProf_MacProfile"]));
                }
                if ((ds.Tables["Msg_Message"] != null)) {
                    base.Tables.Add(new Msg_MessageDataTable(ds.Tables["Msg_Message"]));
                }
                if ((ds.Tables["MsgType_MessageType"] != null)) {
                    base.Tables.Add(new MsgType_MessageTypeDataTable(ds.Tables["MsgType_MessageType"]));
                }
                if ((ds.Tables["OIT_Folder"] != null)) {
                    base.Tables.Add(new OIT_FolderDataTable(ds.Tables["OIT_Folder"]));
                }
                if ((ds.Tables["Opr_Operations"] != null)) {
                    base.Tables.Add(new Opr_OperationsDataTable(ds.Tables["Opr_Operations"]));
                }
                if ((ds.Tables["ParOpr_ParentOperations"] != null)) {
                    base.Tables.Add(new ParOpr_ParentOperationsDataTable(ds.Tables["ParOpr_ParentOperations"]));
                }
                if ((ds.Tables["PshDtls_PushDetails"] != null)) {
                    base.Tables.Add(new PshDtls_PushDetailsDataTable(ds.Tables["PshDtls_PushDetails"]));
                }
                if ((ds.Tables["Rol_Roles"] != null)) {
                    base.Tables.Add(new Rol_RolesDataTable(ds.Tables["Rol_Roles"]));
                }
                if ((ds.Tables["RolOpr_RoleOperations"] != null)) {
                    base.Tables.Add(new RolOpr_RoleOperationsDataTable(ds.Tables["RolOpr_RoleOperations"]));
                }
                if ((ds.Tables["SlnApp_SolutionApplication"] != null)) {
                    base.Tables.Add(new SlnApp_SolutionApplicationDataTable(ds.Tables["SlnApp_SolutionApplication"]));
                }
                if ((ds.Tables["SlnVer_SolutionVersion"] != null)) {
                    base.Tables.Add(new SlnVer_SolutionVersionDataTable(ds.Tables["SlnVer_SolutionVersion"]));
                }
                if ((ds.Tables["TrdApp_TrdApplication"] != null)) {
                    base.Tables.Add(new TrdApp_TrdApplicationDataTable(ds.Tables["TrdApp_TrdApplication"]));
                }
                if ((ds.Tables["TrdEty_TrdEntity"] != null)) {
                    base.Tables.Add(new TrdEty_TrdEntityDataTable(ds.Tables["TrdEty_TrdEntity"]));
                }
                if ((ds.Tables["TrdPrtyDb_DbMappings"] != null)) {
                    base.Tables.Add(new TrdPrtyDb_DbMappingsDataTable(ds.Tables["TrdPrtyDb_DbMappings"]));
                }
                if ((ds.Tables["Usr_Users"] != null)) {
                    base.Tables.Add(new Usr_UsersDataTable(ds.Tables["Usr_Users"]));
                }
                if ((ds.Tables["UsrFld_UserFolders"] != null)) {
                    base.Tables.Add(new UsrFld_UserFoldersDataTable(ds.Tables["UsrFld_UserFolders"]));
                }
                if ((ds.Tables["UsrFldOpr_UserFolderOperations"] != null)) {
                    base.Tables.Add(new UsrFldOpr_UserFolderOperationsDataTable(ds.Tables["UsrFldOpr_UserFolderOperations"]));
                }
                if ((ds.Tables["UsrFldRol_UserFolderRoles"] != null)) {
                    base.Tables.Add(new UsrFldRol_UserFolderRolesDataTable(ds.Tables["UsrFldRol_UserFolderRoles"]));
                }
                if ((ds.Tables["UsrGrpMax_UserGroupMatrix"] != null)) {
                    base.Tables.Add(new UsrGrpMax_UserGroupMatrixDataTable(ds.Tables["UsrGrpMax_UserGroupMatrix"]));
                }
                if ((ds.Tables["UsrProf_UsrProfile"] != null)) {
                    base.Tables.Add(new UsrProf_UsrProfileDataTable(ds.Tables["UsrProf_UsrProfile"]));
                }
                if ((ds.Tables["Var_Variables"] != null)) {
                    base.Tables.Add(new Var_VariablesDataTable(ds.Tables["Var_Variables"]));
                }
                if ((ds.Tables["VarVals_VariableValues"] != null)) {
                    base.Tables.Add(new VarVals_VariableValuesDataTable(ds.Tables["VarVals_VariableValues"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
    }
}

#pragma warning restore 1591
