namespace evvoDor {
    using System;
    using System.Data;
    using System.Xml.Schema;
    using System.ComponentModel;

    public partial class nordetraMaster : DataSet {
        private Actty_ActionTypeDataTable tableActty_ActionType;
        private WinFld_WindowsFoldersDataTable tableWinFld_WindowsFolders;
        private App_ApplicationDataTable tableApp_Application;
        private AppProf_AppProfileDataTable tableAppProf_AppProfile;
        private AppSess_AppSessionDataTable tableAppSess_AppSession;
        private Aud_AuditDataTable tableAud_Audit;
        private Com_CompanyDataTable tableCom_Company;
        private ComGrp_CompanyGroupsDataTable tableComGrp_CompanyGroups;
        private ComProf_ComProfileDataTable tableComProf_ComProfile;
        private ComRol_CompanyRolesDataTable tableComRol_CompanyRoles;
        private ComUsr_CompanyUsersDataTable tableComUsr_CompanyUsers;
        private ComUsrProf_ComUsrProfileDataTable tableComUsrProf_ComUsrProfile;
        private db_databaseDataTable tabledb_database;
        private Grp_GroupsDataTable tableGrp_Groups;
        private GrpFld_GroupFoldersDataTable tableGrpFld_GroupFolders;
        private GrpFldOpr_GroupFolderOperationDataTable tableGrpFldOpr_GroupFolderOperation;
        private GrpFldRol_GroupFolderRolesDataTable tableGrpFldRol_GroupFolderRoles;
        private GrpUsr_GroupUsersDataTable tableGrpUsr_GroupUsers;
        private InfAct_ActionDataTable tableInfAct_Action;
        private InfActType_ActionTypeDataTable tableInfActType_ActionType;
        private InfApp_ApplicationDataTable tableInfApp_Application;
        private InfAppVer_ApplicationVersionDataTable tableInfAppVer_ApplicationVersion;
        private InfAtrType_AttributeTypeDataTable tableInfAtrType_AttributeType;
        private InfEtyType_EntityTypeDataTable tableInfEtyType_EntityType;
        private InfOITFldrAlias_OITFolderAliasDataTable tableInfOITFldrAlias_OITFolderAlias;
        private InfParamType_ParameterTypeDataTable tableInfParamType_ParameterType;
        private InfParamTypeLOV_ParameterTypeLOVDataTable tableInfParamTypeLOV_ParameterTypeLOV;
        private InfPsh_PushDataTable tableInfPsh_Push;
        private InfPshSrcDb_PushSourceDbDataTable tableInfPshSrcDb_PushSourceDb;
        private InfReact_ReactionDataTable tableInfReact_Reaction;
        private InfReactParam_ReactionParameterDataTable tableInfReactParam_ReactionParameter;
        private InfReactType_ReactionTypeDataTable tableInfReactType_ReactionType;
        private InfReactTypeParam_ReactionTypeParameterDataTable tableInfReactTypeParam_ReactionTypeParameter;
        private InfSrcDb_SourceDbDataTable tableInfSrcDb_SourceDb;
        private InfWinFldr_WindowsFolderDataTable tableInfWinFldr_WindowsFolder;
        private InfXsl_ConverterDataTable tableInfXsl_Converter;
        private Mac_MachinesDataTable tableMac_Machines;
        private MacProf_MacProfileDataTable tableMacProf_MacProfile;
        private Msg_MessageDataTable tableMsg_Message;
        private MsgType_MessageTypeDataTable tableMsgType_MessageType;
        private OIT_FolderDataTable tableOIT_Folder;
        private Opr_OperationsDataTable tableOpr_Operations;
        private ParOpr_ParentOperationsDataTable tableParOpr_ParentOperations;
        private PshDtls_PushDetailsDataTable tablePshDtls_PushDetails;
        private Rol_RolesDataTable tableRol_Roles;
        private RolOpr_RoleOperationsDataTable tableRolOpr_RoleOperations;
        private SlnApp_SolutionApplicationDataTable tableSlnApp_SolutionApplication;
        private SlnVer_SolutionVersionDataTable tableSlnVer_SolutionVersion;
        private TrdApp_TrdApplicationDataTable tableTrdApp_TrdApplication;
        private TrdEty_TrdEntityDataTable tableTrdEty_TrdEntity;
        private TrdPrtyDb_DbMappingsDataTable tableTrdPrtyDb_DbMappings;
        private Usr_UsersDataTable tableUsr_Users;
        private UsrFld_UserFoldersDataTable tableUsrFld_UserFolders;
        private UsrFldOpr_UserFolderOperationsDataTable tableUsrFldOpr_UserFolderOperations;
        private UsrFldRol_UserFolderRolesDataTable tableUsrFldRol_UserFolderRoles;
        private UsrGrpMax_UserGroupMatrixDataTable tableUsrGrpMax_UserGroupMatrix;
        private UsrProf_UsrProfileDataTable tableUsrProf_UsrProfile;
        private Var_VariablesDataTable tableVar_Variables;
        private VarVals_VariableValuesDataTable tableVarVals_VariableValues;
        private DataRelation relationFK__WinFld_Wi__Com_i__01142BA1;
        private DataRelation relationFK__WinFld_Wi__TrdAp__02084FDA;
        private DataRelation relationFK__WinFld_WindowsFo__00200768;
        private DataRelation relationFK__WinFld_WindowsFo__7F2BE32F;
        private DataRelation relationFK__AppProf_A__Var_i__0B91BA14;
        private DataRelation relationFK__Aud_Audit__Actty__06CD04F7;
        private DataRelation relationFK__ComGrp_Co__Com_i__160F4887;
        private DataRelation relationFK__ComGrp_Co__Grp_i__151B244E;
        private DataRelation relationFK__ComGrp_CompanyGr__14270015;
        private DataRelation relationFK__ComProf_C__Com_i__0C85DE4D;
        private DataRelation relationFK__ComProf_C__Var_i__0D7A0286;
        private DataRelation relationFK__ComRol_Co__Com_i__0F624AF8;
        private DataRelation relationFK__ComRol_Co__Rol_i__0E6E26BF;
        private DataRelation relationFK__ComUsr_Co__Com_i__08B54D69;
        private DataRelation relationFK__ComUsr_Co__Usr_i__07C12930;
        private DataRelation relationFK__ComUsrPro__Var_i__09A971A2;
        private DataRelation relationFK__ComUsrProf_ComUs__0A9D95DB;
        private DataRelation relationFK__GrpFld_GroupFold__1AD3FDA4;
        private DataRelation relationFK__GrpFld_GroupFold__1BC821DD;
        private DataRelation relationFK__GrpFldOpr__Opr_i__236943A5;
        private DataRelation relationFK__GrpFldOpr_GroupF__22751F6C;
        private DataRelation relationFK__GrpFldOpr_GroupF__245D67DE;
        private DataRelation relationFK__GrpFldRol_GroupF__1CBC4616;
        private DataRelation relationFK__GrpFldRol_GroupF__1DB06A4F;
        private DataRelation relationFK__GrpUsr_GroupUser__17036CC0;
        private DataRelation relationFK__GrpUsr_GroupUser__17F790F9;
        private DataRelation relationInfActType_ActionType_InfAct_Action_FK1;
        private DataRelation relationInfPsh_Push_InfAct_Action_FK1;
        private DataRelation relationInfEtyType_EntityType_InfActType_ActionType_FK1;
        private DataRelation relationInfApp_Application_InfAppVer_ApplicationVersion_FK1;
        private DataRelation relationInfActType_ActionType_InfAtrType_AttributeType_FK1;
        private DataRelation relationInfAppVer_ApplicationVersion_InfEtyType_EntityType_FK1;
        private DataRelation relationInfOITFldrAlias_OITFolderAlias_OIT_Folder_FK1;
        private DataRelation relationInfPsh_Push_InfOITFldrAlias_OITFolderAlias_FK1;
        private DataRelation relationInfParamType_ParameterType_InfParamTypeLOV_ParameterTypeLOV_FK1;
        private DataRelation relationInfPsh_Push_Com_Company_FK1;
        private DataRelation relationInfWinFldr_WindowsFolder_InfPsh_Push_FK1;
        private DataRelation relationInfPsh_Push_InfPshSrcDb_PushSourceDb_FK1;
        private DataRelation relationInfSrcDb_SourceDb_InfPshSrcDb_PushSourceDb_FK1;
        private DataRelation relationInfWinFldr_WindowsFolder_InfPshSrcDb_PushSourceDb_FK1;
        private DataRelation relationInfAct_Action_InfReact_Reaction_FK1;
        private DataRelation relationInfReactType_ReactionType_InfReact_Reaction_FK1;
        private DataRelation relationInfReact_Reaction_InfReactParam_ReactionParameter_FK1;
        private DataRelation relationInfReactTypeParam_ReactionTypeParameter_InfReactParam_ReactionParameter_FK1;
        private DataRelation relationInfParamType_ParameterType_InfReactTypeParam_ReactionTypeParameter_FK1;
        private DataRelation relationInfReactType_ReactionType_InfReactTypeParam_ReactionTypeParameter_FK1;
        private DataRelation relationInfApp_Application_InfSrcDb_SourceDb_FK1;
        private DataRelation relationInfApp_Application_InfWinFldr_WindowsFolder_FK1;
        private DataRelation relationInfWinFldr_WindowsFolder_Com_Company_FK1;
        private DataRelation relationInfWinFldr_WindowsFolder_OIT_Folder_FK1;
        private DataRelation relationInfWinFldr_WindowsFolder_Usr_Users_FK1;
        private DataRelation relationInfXsl_Converter_InfWinFldr_WindowsFolder_FK1;
        private DataRelation relationInfAppVer_ApplicationVersion_InfXsl_Converter_FK1;
        private DataRelation relationFK__MacProf_M__Mac_i__2B0A656D;
        private DataRelation relationFK__MacProf_M__Var_i__2BFE89A6;
        private DataRelation relationMsgType_MessageType_Msg_Message_FK1;
        private DataRelation relationFK__OIT_Folde__Com_i__19DFD96B;
        private DataRelation relationFK__OIT_Folder__18EBB532;
        private DataRelation relationFK__ParOpr_Pa__Opr_i__123EB7A3;
        private DataRelation relationFK__ParOpr_Pa__Opr_i__1332DBDC;
        private DataRelation relationFK__PshDtls_P__TrdEt__03F0984C;
        private DataRelation relationFK__PshDtls_P__WinFl__05D8E0BE;
        private DataRelation relationFK__PshDtls_PushDeta__02FC7413;
        private DataRelation relationFK__PshDtls_PushDeta__04E4BC85;
        private DataRelation relationFK__RolOpr_Ro__Opr_i__114A936A;
        private DataRelation relationFK__RolOpr_Ro__Rol_i__10566F31;
        private DataRelation relationFK__SlnApp_So__AppEx__7C4F7684;
        private DataRelation relationFK__SlnApp_So__SlnVe__7B5B524B;
        private DataRelation relationFK__TrdEty_Tr__TrdAp__7D439ABD;
        private DataRelation relationFK__TrdPrtyDb__TrdAp__7E37BEF6;
        private DataRelation relationFK__UsrFld_UserFolde__1EA48E88;
        private DataRelation relationFK__UsrFld_UserFolde__1F98B2C1;
        private DataRelation relationFK__UsrFldOpr__Opr_i__2645B050;
        private DataRelation relationFK__UsrFldOpr_UserFo__25518C17;
        private DataRelation relationFK__UsrFldOpr_UserFo__2739D489;
        private DataRelation relationFK__UsrFldRol_UserFo__208CD6FA;
        private DataRelation relationFK__UsrFldRol_UserFo__2180FB33;
        private DataRelation relationFK__UsrProf_U__Usr_i__29221CFB;
        private DataRelation relationFK__UsrProf_U__Var_i__2A164134;
        private DataRelation relationFK__VarVals_V__Var_i__282DF8C2;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        public nordetraMaster() {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        public Actty_ActionTypeDataTable Actty_ActionType { get { return this.tableActty_ActionType; } }
        public WinFld_WindowsFoldersDataTable WinFld_WindowsFolders { get { return this.tableWinFld_WindowsFolders; } }
        public App_ApplicationDataTable App_Application { get { return this.tableApp_Application; } }
        public AppProf_AppProfileDataTable AppProf_AppProfile { get { return this.tableAppProf_AppProfile; } }
        public AppSess_AppSessionDataTable AppSess_AppSession { get { return this.tableAppSess_AppSession; } }
        public Aud_AuditDataTable Aud_Audit { get { return this.tableAud_Audit; } }
        public Com_CompanyDataTable Com_Company { get { return this.tableCom_Company; } }
        public ComGrp_CompanyGroupsDataTable ComGrp_CompanyGroups { get { return this.tableComGrp_CompanyGroups; } }
        public ComProf_ComProfileDataTable ComProf_ComProfile { get { return this.tableComProf_ComProfile; } }
        public ComRol_CompanyRolesDataTable ComRol_CompanyRoles { get { return this.tableComRol_CompanyRoles; } }
        public ComUsr_CompanyUsersDataTable ComUsr_CompanyUsers { get { return this.tableComUsr_CompanyUsers; } }
        public ComUsrProf_ComUsrProfileDataTable ComUsrProf_ComUsrProfile { get { return this.tableComUsrProf_ComUsrProfile; } }
        public db_databaseDataTable db_database { get { return this.tabledb_database; } }
        public Grp_GroupsDataTable Grp_Groups { get { return this.tableGrp_Groups; } }
        public GrpFld_GroupFoldersDataTable GrpFld_GroupFolders { get { return this.tableGrpFld_GroupFolders; } }
        public GrpFldOpr_GroupFolderOperationDataTable GrpFldOpr_GroupFolderOperation { get { return this.tableGrpFldOpr_GroupFolderOperation; } }
        public GrpFldRol_GroupFolderRolesDataTable GrpFldRol_GroupFolderRoles { get { return this.tableGrpFldRol_GroupFolderRoles; } }
        public GrpUsr_GroupUsersDataTable GrpUsr_GroupUsers { get { return this.tableGrpUsr_GroupUsers; } }
        public InfAct_ActionDataTable InfAct_Action { get { return this.tableInfAct_Action; } }
        public InfActType_ActionTypeDataTable InfActType_ActionType { get { return this.tableInfActType_ActionType; } }
        public InfApp_ApplicationDataTable InfApp_Application { get { return this.tableInfApp_Application; } }
        public InfAppVer_ApplicationVersionDataTable InfAppVer_ApplicationVersion { get { return this.tableInfAppVer_ApplicationVersion; } }
        public InfAtrType_AttributeTypeDataTable InfAtrType_AttributeType { get { return this.tableInfAtrType_AttributeType; } }
        public InfEtyType_EntityTypeDataTable InfEtyType_EntityType { get { return this.tableInfEtyType_EntityType; } }
        public InfOITFldrAlias_OITFolderAliasDataTable InfOITFldrAlias_OITFolderAlias { get { return this.tableInfOITFldrAlias_OITFolderAlias; } }
        public InfParamType_ParameterTypeDataTable InfParamType_ParameterType { get { return this.tableInfParamType_ParameterType; } }
        public InfParamTypeLOV_ParameterTypeLOVDataTable InfParamTypeLOV_ParameterTypeLOV { get { return this.tableInfParamTypeLOV_ParameterTypeLOV; } }
        public InfPsh_PushDataTable InfPsh_Push { get { return this.tableInfPsh_Push; } }
        public InfPshSrcDb_PushSourceDbDataTable InfPshSrcDb_PushSourceDb { get { return this.tableInfPshSrcDb_PushSourceDb; } }
        public InfReact_ReactionDataTable InfReact_Reaction { get { return this.tableInfReact_Reaction; } }
        public InfReactParam_ReactionParameterDataTable InfReactParam_ReactionParameter { get { return this.tableInfReactParam_ReactionParameter; } }
        public InfReactType_ReactionTypeDataTable InfReactType_ReactionType { get { return this.tableInfReactType_ReactionType; } }
        public InfReactTypeParam_ReactionTypeParameterDataTable InfReactTypeParam_ReactionTypeParameter { get { return this.tableInfReactTypeParam_ReactionTypeParameter; } }
        public InfSrcDb_SourceDbDataTable InfSrcDb_SourceDb { get { return this.tableInfSrcDb_SourceDb; } }
        public InfWinFldr_WindowsFolderDataTable InfWinFldr_WindowsFolder { get { return this.tableInfWinFldr_WindowsFolder; } }
        public InfXsl_ConverterDataTable InfXsl_Converter { get { return this.tableInfXsl_Converter; } }
        public Mac_MachinesDataTable Mac_Machines { get { return this.tableMac_Machines; } }
        public MacProf_MacProfileDataTable MacProf_MacProfile { get { return this.tableMacProf_MacProfile; } }
        public Msg_MessageDataTable Msg_Message { get { return this.tableMsg_Message; } }
        public MsgType_MessageTypeDataTable MsgType_MessageType { get { return this.tableMsgType_MessageType; } }
        public OIT_FolderDataTable OIT_Folder { get { return this.tableOIT_Folder; } }
        public Opr_OperationsDataTable Opr_Operations { get { return this.tableOpr_Operations; } }
        public ParOpr_ParentOperationsDataTable ParOpr_ParentOperations { get { return this.tableParOpr_ParentOperations; } }
        public PshDtls_PushDetailsDataTable PshDtls_PushDetails { get { return this.tablePshDtls_PushDetails; } }
        public Rol_RolesDataTable Rol_Roles { get { return this.tableRol_Roles; } }
        public RolOpr_RoleOperationsDataTable RolOpr_RoleOperations { get { return this.tableRolOpr_RoleOperations; } }
        public SlnApp_SolutionApplicationDataTable SlnApp_SolutionApplication { get { return this.tableSlnApp_SolutionApplication; } }
        public SlnVer_SolutionVersionDataTable SlnVer_SolutionVersion { get { return this.tableSlnVer_SolutionVersion; } }
        public TrdApp_TrdApplicationDataTable TrdApp_TrdApplication { get { return this.tableTrdApp_TrdApplication; } }
        public TrdEty_TrdEntityDataTable TrdEty_TrdEntity { get { return this.tableTrdEty_TrdEntity; } }
        public TrdPrtyDb_DbMappingsDataTable TrdPrtyDb_DbMappings { get { return this.tableTrdPrtyDb_DbMappings; } }
        public Usr_UsersDataTable Usr_Users { get { return this.tableUsr_Users; } }
        public UsrFld_UserFoldersDataTable UsrFld_UserFolders { get { return this.tableUsrFld_UserFolders; } }
        public UsrFldOpr_UserFolderOperationsDataTable UsrFldOpr_UserFolderOperations { get { return this.tableUsrFldOpr_UserFolderOperations; } }
        public UsrFldRol_UserFolderRolesDataTable UsrFldRol_UserFolderRoles { get { return this.tableUsrFldRol_UserFolderRoles; } }
        public UsrGrpMax_UserGroupMatrixDataTable UsrGrpMax_UserGroupMatrix { get { return this.tableUsrGrpMax_UserGroupMatrix; } }
        public UsrProf_UsrProfileDataTable UsrProf_UsrProfile { get { return this.tableUsrProf_UsrProfile; } }
        public Var_VariablesDataTable Var_Variables { get { return this.tableVar_Variables; } }
        public VarVals_VariableValuesDataTable VarVals_VariableValues { get { return this.tableVarVals_VariableValues; } }
        public override SchemaSerializationMode SchemaSerializationMode { get { return this._schemaSerializationMode; } set { this._schemaSerializationMode = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables { get { return base.Tables; } }
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == CollectionChangeAction.Remove)) { this.InitVars(); }
        }
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            nordetraMaster ds = new nordetraMaster();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return AddSchema(xs, type, ds.GetSchemaSerializable());
        }
        internal static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs, string tableTypeName) {
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            nordetraMaster ds = new nordetraMaster();
            XmlSchemaAny any1 = new XmlSchemaAny();
            any1.Namespace = "http://www.w3.org/2001/XMLSchema";
            any1.MinOccurs = new decimal(0);
            any1.MaxOccurs = decimal.MaxValue;
            any1.ProcessContents = XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any1);
            XmlSchemaAny any2 = new XmlSchemaAny();
            any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
            any2.MinOccurs = new decimal(1);
            any2.ProcessContents = XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any2);
            XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
            attribute1.Name = "namespace";
            attribute1.FixedValue = ds.Namespace;
            type.Attributes.Add(attribute1);
            XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
            attribute2.Name = "tableTypeName";
            attribute2.FixedValue = tableTypeName;
            type.Attributes.Add(attribute2);
            type.Particle = sequence;
            return AddSchema(xs, type, ds.GetSchemaSerializable());
        }
        private static XmlSchemaComplexType AddSchema(XmlSchemaSet xs, XmlSchemaComplexType type, XmlSchema dsSchema) {
            if (xs.Contains(dsSchema.TargetNamespace)) {
                System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                try {
                    dsSchema.Write(s1);
                    foreach (XmlSchema schema in xs.Schemas(dsSchema.TargetNamespace)) {
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            while (((s1.Position != s1.Length) && (s1.ReadByte() == s2.ReadByte()))) {
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    s1.Close();
                    s2.Close();
                }
            }
            xs.Add(dsSchema);
            return type;
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Actty_ActionTypeDataTable : OITDataTable<Actty_ActionTypeRow> {
            private DataColumn columnActty_id;
            public Actty_ActionTypeDataTable() : base("Actty_ActionType") { }
            internal Actty_ActionTypeDataTable(DataTable table) : base(table) { }
            protected Actty_ActionTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Actty_idColumn { get { return this.columnActty_id; } }
            protected override DataTable CreateInstance() { return new Actty_ActionTypeDataTable(); }
            internal override void InitVars() {
                this.columnActty_id = base.Columns["Actty_id"];
            }
            protected override void InitClass() {
                this.columnActty_id = this.AddColumn("Actty_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Actty_ActionTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Actty_ActionTypeDataTable"); }
        }

        public partial class Actty_ActionTypeRow : OITDataRow {
            private Actty_ActionTypeDataTable tableActty_ActionType;
            internal Actty_ActionTypeRow(DataRowBuilder rb) : base(rb) { this.tableActty_ActionType = ((Actty_ActionTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class WinFld_WindowsFoldersDataTable : OITDataTable<WinFld_WindowsFoldersRow> {
            private DataColumn columnCom_id;
            private DataColumn columnTrdApp_id;
            private DataColumn columnRec_ID;
            private DataColumn columnUsr_id;
            private DataColumn columnWinFld_id;
            public WinFld_WindowsFoldersDataTable() : base("WinFld_WindowsFolders") { }
            internal WinFld_WindowsFoldersDataTable(DataTable table) : base(table) { }
            protected WinFld_WindowsFoldersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn TrdApp_idColumn { get { return this.columnTrdApp_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn WinFld_idColumn { get { return this.columnWinFld_id; } }
            protected override DataTable CreateInstance() { return new WinFld_WindowsFoldersDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnTrdApp_id = base.Columns["TrdApp_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnWinFld_id = base.Columns["WinFld_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnTrdApp_id = this.AddColumn("TrdApp_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnWinFld_id = this.AddColumn("WinFld_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WinFld_WindowsFoldersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "WinFld_WindowsFoldersDataTable"); }
        }

        public partial class WinFld_WindowsFoldersRow : OITDataRow {
            private WinFld_WindowsFoldersDataTable tableWinFld_WindowsFolders;
            internal WinFld_WindowsFoldersRow(DataRowBuilder rb) : base(rb) { this.tableWinFld_WindowsFolders = ((WinFld_WindowsFoldersDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class App_ApplicationDataTable : OITDataTable<App_ApplicationRow> {
            private DataColumn columnAppExeNm;
            public App_ApplicationDataTable() : base("App_Application") { }
            internal App_ApplicationDataTable(DataTable table) : base(table) { }
            protected App_ApplicationDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn AppExeNmColumn { get { return this.columnAppExeNm; } }
            protected override DataTable CreateInstance() { return new App_ApplicationDataTable(); }
            internal override void InitVars() {
                this.columnAppExeNm = base.Columns["AppExeNm"];
            }
            protected override void InitClass() {
                this.columnAppExeNm = this.AddColumn("AppExeNm", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new App_ApplicationRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "App_ApplicationDataTable"); }
        }

        public partial class App_ApplicationRow : OITDataRow {
            private App_ApplicationDataTable tableApp_Application;
            internal App_ApplicationRow(DataRowBuilder rb) : base(rb) { this.tableApp_Application = ((App_ApplicationDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AppProf_AppProfileDataTable : OITDataTable<AppProf_AppProfileRow> {
            private DataColumn columnVar_id;
            public AppProf_AppProfileDataTable() : base("AppProf_AppProfile") { }
            internal AppProf_AppProfileDataTable(DataTable table) : base(table) { }
            protected AppProf_AppProfileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            protected override DataTable CreateInstance() { return new AppProf_AppProfileDataTable(); }
            internal override void InitVars() {
                this.columnVar_id = base.Columns["Var_id"];
            }
            protected override void InitClass() {
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AppProf_AppProfileRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "AppProf_AppProfileDataTable"); }
        }

        public partial class AppProf_AppProfileRow : OITDataRow {
            private AppProf_AppProfileDataTable tableAppProf_AppProfile;
            internal AppProf_AppProfileRow(DataRowBuilder rb) : base(rb) { this.tableAppProf_AppProfile = ((AppProf_AppProfileDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AppSess_AppSessionDataTable : OITDataTable<AppSess_AppSessionRow> {
            public AppSess_AppSessionDataTable() : base("AppSess_AppSession") { }
            internal AppSess_AppSessionDataTable(DataTable table) : base(table) { }
            protected AppSess_AppSessionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            protected override DataTable CreateInstance() { return new AppSess_AppSessionDataTable(); }
            internal override void InitVars() {
            }
            protected override void InitClass() {
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AppSess_AppSessionRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "AppSess_AppSessionDataTable"); }
        }

        public partial class AppSess_AppSessionRow : OITDataRow {
            private AppSess_AppSessionDataTable tableAppSess_AppSession;
            internal AppSess_AppSessionRow(DataRowBuilder rb) : base(rb) { this.tableAppSess_AppSession = ((AppSess_AppSessionDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Aud_AuditDataTable : OITDataTable<Aud_AuditRow> {
            private DataColumn columnActty_id;
            public Aud_AuditDataTable() : base("Aud_Audit") { }
            internal Aud_AuditDataTable(DataTable table) : base(table) { }
            protected Aud_AuditDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Actty_idColumn { get { return this.columnActty_id; } }
            protected override DataTable CreateInstance() { return new Aud_AuditDataTable(); }
            internal override void InitVars() {
                this.columnActty_id = base.Columns["Actty_id"];
            }
            protected override void InitClass() {
                this.columnActty_id = this.AddColumn("Actty_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Aud_AuditRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Aud_AuditDataTable"); }
        }

        public partial class Aud_AuditRow : OITDataRow {
            private Aud_AuditDataTable tableAud_Audit;
            internal Aud_AuditRow(DataRowBuilder rb) : base(rb) { this.tableAud_Audit = ((Aud_AuditDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Com_CompanyDataTable : OITDataTable<Com_CompanyRow> {
            private DataColumn columnCom_id;
            private DataColumn columnCom_nm;
            private DataColumn columnCom_db;
            private DataColumn columnCom_guid;
            private DataColumn columnCom_isactive;
            private DataColumn columnCom_type;
            private DataColumn columnIsOffLine;
            private DataColumn columnArchive_Com_ID;
            public Com_CompanyDataTable() : base("Com_Company") { }
            internal Com_CompanyDataTable(DataTable table) : base(table) { }
            protected Com_CompanyDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Com_nmColumn { get { return this.columnCom_nm; } }
            public DataColumn Com_dbColumn { get { return this.columnCom_db; } }
            public DataColumn Com_guidColumn { get { return this.columnCom_guid; } }
            public DataColumn Com_isactiveColumn { get { return this.columnCom_isactive; } }
            public DataColumn Com_typeColumn { get { return this.columnCom_type; } }
            public DataColumn IsOffLineColumn { get { return this.columnIsOffLine; } }
            public DataColumn Archive_Com_IDColumn { get { return this.columnArchive_Com_ID; } }
            public void AddCom_CompanyRow(Com_CompanyRow row) { this.Rows.Add(row); }
            public Com_CompanyRow NewCom_CompanyRow() { return ((Com_CompanyRow)(this.NewRow())); }
            public void RemoveCom_CompanyRow(Com_CompanyRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new Com_CompanyDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnCom_nm = base.Columns["Com_nm"];
                this.columnCom_db = base.Columns["Com_db"];
                this.columnCom_guid = base.Columns["Com_guid"];
                this.columnCom_isactive = base.Columns["Com_isactive"];
                this.columnCom_type = base.Columns["Com_type"];
                this.columnIsOffLine = base.Columns["IsOffLine"];
                this.columnArchive_Com_ID = base.Columns["Archive_Com_ID"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnCom_nm = this.AddColumn("Com_nm", typeof(string));
                this.columnCom_db = this.AddColumn("Com_db", typeof(string));
                this.columnCom_guid = this.AddColumn("Com_guid", typeof(System.Guid));
                this.columnCom_isactive = this.AddColumn("Com_isactive", typeof(bool));
                this.columnCom_type = this.AddColumn("Com_type", typeof(string));
                this.columnIsOffLine = this.AddColumn("IsOffLine", typeof(bool));
                this.columnArchive_Com_ID = this.AddColumn("Archive_Com_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Com_CompanyRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Com_CompanyDataTable"); }
        }

        public partial class Com_CompanyRow : OITDataRow {
            private Com_CompanyDataTable tableCom_Company;
            internal Com_CompanyRow(DataRowBuilder rb) : base(rb) { this.tableCom_Company = ((Com_CompanyDataTable)(this.Table)); }
            public int Com_id { get { return this.GetColumnValue<int>(this.tableCom_Company.Com_idColumn); } set { this[this.tableCom_Company.Com_idColumn] = value; } }
            public bool IsCom_idNull() { return this.IsNull(this.tableCom_Company.Com_idColumn); }
            public void SetCom_idNull() { this[this.tableCom_Company.Com_idColumn] = System.Convert.DBNull; }
            public string Com_nm { get { return this.GetColumnValue<string>(this.tableCom_Company.Com_nmColumn); } set { this[this.tableCom_Company.Com_nmColumn] = value; } }
            public bool IsCom_nmNull() { return this.IsNull(this.tableCom_Company.Com_nmColumn); }
            public void SetCom_nmNull() { this[this.tableCom_Company.Com_nmColumn] = System.Convert.DBNull; }
            public string Com_db { get { return this.GetColumnValue<string>(this.tableCom_Company.Com_dbColumn); } set { this[this.tableCom_Company.Com_dbColumn] = value; } }
            public bool IsCom_dbNull() { return this.IsNull(this.tableCom_Company.Com_dbColumn); }
            public void SetCom_dbNull() { this[this.tableCom_Company.Com_dbColumn] = System.Convert.DBNull; }
            public System.Guid Com_guid { get { return this.GetColumnValue<System.Guid>(this.tableCom_Company.Com_guidColumn); } set { this[this.tableCom_Company.Com_guidColumn] = value; } }
            public bool IsCom_guidNull() { return this.IsNull(this.tableCom_Company.Com_guidColumn); }
            public void SetCom_guidNull() { this[this.tableCom_Company.Com_guidColumn] = System.Convert.DBNull; }
            public bool Com_isactive { get { return this.GetColumnValue<bool>(this.tableCom_Company.Com_isactiveColumn); } set { this[this.tableCom_Company.Com_isactiveColumn] = value; } }
            public bool IsCom_isactiveNull() { return this.IsNull(this.tableCom_Company.Com_isactiveColumn); }
            public void SetCom_isactiveNull() { this[this.tableCom_Company.Com_isactiveColumn] = System.Convert.DBNull; }
            public string Com_type { get { return this.GetColumnValue<string>(this.tableCom_Company.Com_typeColumn); } set { this[this.tableCom_Company.Com_typeColumn] = value; } }
            public bool IsCom_typeNull() { return this.IsNull(this.tableCom_Company.Com_typeColumn); }
            public void SetCom_typeNull() { this[this.tableCom_Company.Com_typeColumn] = System.Convert.DBNull; }
            public bool IsOffLine { get { return this.GetColumnValue<bool>(this.tableCom_Company.IsOffLineColumn); } set { this[this.tableCom_Company.IsOffLineColumn] = value; } }
            public bool IsIsOffLineNull() { return this.IsNull(this.tableCom_Company.IsOffLineColumn); }
            public void SetIsOffLineNull() { this[this.tableCom_Company.IsOffLineColumn] = System.Convert.DBNull; }
            public int Archive_Com_ID { get { return this.GetColumnValue<int>(this.tableCom_Company.Archive_Com_IDColumn); } set { this[this.tableCom_Company.Archive_Com_IDColumn] = value; } }
            public bool IsArchive_Com_IDNull() { return this.IsNull(this.tableCom_Company.Archive_Com_IDColumn); }
            public void SetArchive_Com_IDNull() { this[this.tableCom_Company.Archive_Com_IDColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ComGrp_CompanyGroupsDataTable : OITDataTable<ComGrp_CompanyGroupsRow> {
            private DataColumn columnCom_id;
            private DataColumn columnGrp_id;
            private DataColumn columnUsr_id_p;
            public ComGrp_CompanyGroupsDataTable() : base("ComGrp_CompanyGroups") { }
            internal ComGrp_CompanyGroupsDataTable(DataTable table) : base(table) { }
            protected ComGrp_CompanyGroupsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn Usr_id_pColumn { get { return this.columnUsr_id_p; } }
            protected override DataTable CreateInstance() { return new ComGrp_CompanyGroupsDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnUsr_id_p = base.Columns["Usr_id_p"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnUsr_id_p = this.AddColumn("Usr_id_p", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ComGrp_CompanyGroupsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "ComGrp_CompanyGroupsDataTable"); }
        }

        public partial class ComGrp_CompanyGroupsRow : OITDataRow {
            private ComGrp_CompanyGroupsDataTable tableComGrp_CompanyGroups;
            internal ComGrp_CompanyGroupsRow(DataRowBuilder rb) : base(rb) { this.tableComGrp_CompanyGroups = ((ComGrp_CompanyGroupsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ComProf_ComProfileDataTable : OITDataTable<ComProf_ComProfileRow> {
            private DataColumn columnCom_id;
            private DataColumn columnVar_id;
            public ComProf_ComProfileDataTable() : base("ComProf_ComProfile") { }
            internal ComProf_ComProfileDataTable(DataTable table) : base(table) { }
            protected ComProf_ComProfileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            protected override DataTable CreateInstance() { return new ComProf_ComProfileDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnVar_id = base.Columns["Var_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ComProf_ComProfileRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "ComProf_ComProfileDataTable"); }
        }

        public partial class ComProf_ComProfileRow : OITDataRow {
            private ComProf_ComProfileDataTable tableComProf_ComProfile;
            internal ComProf_ComProfileRow(DataRowBuilder rb) : base(rb) { this.tableComProf_ComProfile = ((ComProf_ComProfileDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ComRol_CompanyRolesDataTable : OITDataTable<ComRol_CompanyRolesRow> {
            private DataColumn columnCom_id;
            private DataColumn columnRol_id;
            public ComRol_CompanyRolesDataTable() : base("ComRol_CompanyRoles") { }
            internal ComRol_CompanyRolesDataTable(DataTable table) : base(table) { }
            protected ComRol_CompanyRolesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            protected override DataTable CreateInstance() { return new ComRol_CompanyRolesDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRol_id = base.Columns["Rol_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ComRol_CompanyRolesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "ComRol_CompanyRolesDataTable"); }
        }

        public partial class ComRol_CompanyRolesRow : OITDataRow {
            private ComRol_CompanyRolesDataTable tableComRol_CompanyRoles;
            internal ComRol_CompanyRolesRow(DataRowBuilder rb) : base(rb) { this.tableComRol_CompanyRoles = ((ComRol_CompanyRolesDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ComUsr_CompanyUsersDataTable : OITDataTable<ComUsr_CompanyUsersRow> {
            private DataColumn columnCom_id;
            private DataColumn columnUsr_id;
            private DataColumn columncomusr_isactive;
            private DataColumn columncom_nm;
            public ComUsr_CompanyUsersDataTable() : base("ComUsr_CompanyUsers") { }
            internal ComUsr_CompanyUsersDataTable(DataTable table) : base(table) { }
            protected ComUsr_CompanyUsersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn comusr_isactiveColumn { get { return this.columncomusr_isactive; } }
            public DataColumn com_nmColumn { get { return this.columncom_nm; } }
            public void AddComUsr_CompanyUsersRow(ComUsr_CompanyUsersRow row) { this.Rows.Add(row); }
            public ComUsr_CompanyUsersRow NewComUsr_CompanyUsersRow() { return ((ComUsr_CompanyUsersRow)(this.NewRow())); }
            public void RemoveComUsr_CompanyUsersRow(ComUsr_CompanyUsersRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new ComUsr_CompanyUsersDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columncomusr_isactive = base.Columns["comusr_isactive"];
                this.columncom_nm = base.Columns["com_nm"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columncomusr_isactive = this.AddColumn("comusr_isactive", typeof(bool));
                this.columncom_nm = this.AddColumn("com_nm", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ComUsr_CompanyUsersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "ComUsr_CompanyUsersDataTable"); }
        }

        public partial class ComUsr_CompanyUsersRow : OITDataRow {
            private ComUsr_CompanyUsersDataTable tableComUsr_CompanyUsers;
            internal ComUsr_CompanyUsersRow(DataRowBuilder rb) : base(rb) { this.tableComUsr_CompanyUsers = ((ComUsr_CompanyUsersDataTable)(this.Table)); }
            public int Com_id { get { return this.GetColumnValue<int>(this.tableComUsr_CompanyUsers.Com_idColumn); } set { this[this.tableComUsr_CompanyUsers.Com_idColumn] = value; } }
            public bool IsCom_idNull() { return this.IsNull(this.tableComUsr_CompanyUsers.Com_idColumn); }
            public void SetCom_idNull() { this[this.tableComUsr_CompanyUsers.Com_idColumn] = System.Convert.DBNull; }
            public int Usr_id { get { return this.GetColumnValue<int>(this.tableComUsr_CompanyUsers.Usr_idColumn); } set { this[this.tableComUsr_CompanyUsers.Usr_idColumn] = value; } }
            public bool IsUsr_idNull() { return this.IsNull(this.tableComUsr_CompanyUsers.Usr_idColumn); }
            public void SetUsr_idNull() { this[this.tableComUsr_CompanyUsers.Usr_idColumn] = System.Convert.DBNull; }
            public bool comusr_isactive { get { return this.GetColumnValue<bool>(this.tableComUsr_CompanyUsers.comusr_isactiveColumn); } set { this[this.tableComUsr_CompanyUsers.comusr_isactiveColumn] = value; } }
            public bool Iscomusr_isactiveNull() { return this.IsNull(this.tableComUsr_CompanyUsers.comusr_isactiveColumn); }
            public void Setcomusr_isactiveNull() { this[this.tableComUsr_CompanyUsers.comusr_isactiveColumn] = System.Convert.DBNull; }
            public string com_nm { get { return this.GetColumnValue<string>(this.tableComUsr_CompanyUsers.com_nmColumn); } set { this[this.tableComUsr_CompanyUsers.com_nmColumn] = value; } }
            public bool Iscom_nmNull() { return this.IsNull(this.tableComUsr_CompanyUsers.com_nmColumn); }
            public void Setcom_nmNull() { this[this.tableComUsr_CompanyUsers.com_nmColumn] = System.Convert.DBNull; }
        }

        public delegate void ComUsrProf_ComUsrProfileRowChangeEventHandler(object sender, ComUsrProf_ComUsrProfileRowChangeEvent e);

        public partial class ComUsrProf_ComUsrProfileDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnCom_id;
            private DataColumn columnUsr_id;
            private DataColumn columnVar_id;
            private DataColumn columnComUsrProf_val;
            private DataColumn columnTimestamp;
            public event ComUsrProf_ComUsrProfileRowChangeEventHandler ComUsrProf_ComUsrProfileRowChanging;
            public event ComUsrProf_ComUsrProfileRowChangeEventHandler ComUsrProf_ComUsrProfileRowChanged;
            public event ComUsrProf_ComUsrProfileRowChangeEventHandler ComUsrProf_ComUsrProfileRowDeleting;
            public event ComUsrProf_ComUsrProfileRowChangeEventHandler ComUsrProf_ComUsrProfileRowDeleted;
            public ComUsrProf_ComUsrProfileDataTable() { this.TableName = "ComUsrProf_ComUsrProfile"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal ComUsrProf_ComUsrProfileDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) { this.CaseSensitive = table.CaseSensitive; }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) { this.Locale = table.Locale; }
                if ((table.Namespace != table.DataSet.Namespace)) { this.Namespace = table.Namespace; }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            protected ComUsrProf_ComUsrProfileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { this.InitVars(); }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            public DataColumn ComUsrProf_valColumn { get { return this.columnComUsrProf_val; } }
            public DataColumn TimestampColumn { get { return this.columnTimestamp; } }
            [Browsable(false)]
            public int Count { get { return this.Rows.Count; } }
            public ComUsrProf_ComUsrProfileRow this[int index] { get { return ((ComUsrProf_ComUsrProfileRow)(this.Rows[index])); } }
        }

        public partial class ComUsrProf_ComUsrProfileRow : OITDataRow {
            private ComUsrProf_ComUsrProfileDataTable tableComUsrProf_ComUsrProfile;
            internal ComUsrProf_ComUsrProfileRow(DataRowBuilder rb) : base(rb) { this.tableComUsrProf_ComUsrProfile = ((ComUsrProf_ComUsrProfileDataTable)(this.Table)); }
            public int Com_id { get { return this.GetColumnValue<int>(this.tableComUsrProf_ComUsrProfile.Com_idColumn); } set { this[this.tableComUsrProf_ComUsrProfile.Com_idColumn] = value; } }
            public bool IsCom_idNull() { return this.IsNull(this.tableComUsrProf_ComUsrProfile.Com_idColumn); }
            public void SetCom_idNull() { this[this.tableComUsrProf_ComUsrProfile.Com_idColumn] = System.Convert.DBNull; }
            public int Usr_id { get { return this.GetColumnValue<int>(this.tableComUsrProf_ComUsrProfile.Usr_idColumn); } set { this[this.tableComUsrProf_ComUsrProfile.Usr_idColumn] = value; } }
            public bool IsUsr_idNull() { return this.IsNull(this.tableComUsrProf_ComUsrProfile.Usr_idColumn); }
            public void SetUsr_idNull() { this[this.tableComUsrProf_ComUsrProfile.Usr_idColumn] = System.Convert.DBNull; }
            public int Var_id { get { return this.GetColumnValue<int>(this.tableComUsrProf_ComUsrProfile.Var_idColumn); } set { this[this.tableComUsrProf_ComUsrProfile.Var_idColumn] = value; } }
            public bool IsVar_idNull() { return this.IsNull(this.tableComUsrProf_ComUsrProfile.Var_idColumn); }
            public void SetVar_idNull() { this[this.tableComUsrProf_ComUsrProfile.Var_idColumn] = System.Convert.DBNull; }
            public byte[] ComUsrProf_val { get { return this.GetColumnValue<byte[]>(this.tableComUsrProf_ComUsrProfile.ComUsrProf_valColumn); } set { this[this.tableComUsrProf_ComUsrProfile.ComUsrProf_valColumn] = value; } }
            public bool IsComUsrProf_valNull() { return this.IsNull(this.tableComUsrProf_ComUsrProfile.ComUsrProf_valColumn); }
            public void SetComUsrProf_valNull() { this[this.tableComUsrProf_ComUsrProfile.ComUsrProf_valColumn] = System.Convert.DBNull; }
            public byte[] Timestamp { get { return this.GetColumnValue<byte[]>(this.tableComUsrProf_ComUsrProfile.TimestampColumn); } set { this[this.tableComUsrProf_ComUsrProfile.TimestampColumn] = value; } }
            public bool IsTimestampNull() { return this.IsNull(this.tableComUsrProf_ComUsrProfile.TimestampColumn); }
            public void SetTimestampNull() { this[this.tableComUsrProf_ComUsrProfile.TimestampColumn] = System.Convert.DBNull; }
        }

        public class ComUsrProf_ComUsrProfileRowChangeEvent : System.EventArgs {
            private ComUsrProf_ComUsrProfileRow eventRow;
            private DataRowAction eventAction;
            public ComUsrProf_ComUsrProfileRowChangeEvent(ComUsrProf_ComUsrProfileRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public ComUsrProf_ComUsrProfileRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void db_databaseRowChangeEventHandler(object sender, db_databaseRowChangeEvent e);

        public partial class db_databaseDataTable {
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "db_databaseDataTable"); }
        }

        public partial class db_databaseRow : OITDataRow {
            private db_databaseDataTable tabledb_database;
            internal db_databaseRow(DataRowBuilder rb) : base(rb) { this.tabledb_database = ((db_databaseDataTable)(this.Table)); }
            public int db_seq { get { return this.GetColumnValue<int>(this.tabledb_database.db_seqColumn); } set { this[this.tabledb_database.db_seqColumn] = value; } }
            public bool Isdb_seqNull() { return this.IsNull(this.tabledb_database.db_seqColumn); }
            public void Setdb_seqNull() { this[this.tabledb_database.db_seqColumn] = System.Convert.DBNull; }
            public string db_script { get { return this.GetColumnValue<string>(this.tabledb_database.db_scriptColumn); } set { this[this.tabledb_database.db_scriptColumn] = value; } }
            public bool Isdb_scriptNull() { return this.IsNull(this.tabledb_database.db_scriptColumn); }
            public void Setdb_scriptNull() { this[this.tabledb_database.db_scriptColumn] = System.Convert.DBNull; }
        }

        public class db_databaseRowChangeEvent : System.EventArgs {
            private db_databaseRow eventRow;
            private DataRowAction eventAction;
            public db_databaseRowChangeEvent(db_databaseRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; }
            public db_databaseRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Grp_GroupsDataTable : OITDataTable<Grp_GroupsRow> {
            private DataColumn columnGrp_id;
            public Grp_GroupsDataTable() : base("Grp_Groups") { }
            internal Grp_GroupsDataTable(DataTable table) : base(table) { }
            protected Grp_GroupsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            protected override DataTable CreateInstance() { return new Grp_GroupsDataTable(); }
            internal override void InitVars() {
                this.columnGrp_id = base.Columns["Grp_id"];
            }
            protected override void InitClass() {
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Grp_GroupsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Grp_GroupsDataTable"); }
        }

        public partial class Grp_GroupsRow : OITDataRow {
            private Grp_GroupsDataTable tableGrp_Groups;
            internal Grp_GroupsRow(DataRowBuilder rb) : base(rb) { this.tableGrp_Groups = ((Grp_GroupsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GrpFld_GroupFoldersDataTable : OITDataTable<GrpFld_GroupFoldersRow> {
            private DataColumn columnCom_id;
            private DataColumn columnRec_ID;
            private DataColumn columnGrp_id;
            private DataColumn columnusrgrpmax_thread_id;
            public GrpFld_GroupFoldersDataTable() : base("GrpFld_GroupFolders") { }
            internal GrpFld_GroupFoldersDataTable(DataTable table) : base(table) { }
            protected GrpFld_GroupFoldersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new GrpFld_GroupFoldersDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GrpFld_GroupFoldersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "GrpFld_GroupFoldersDataTable"); }
        }

        public partial class GrpFld_GroupFoldersRow : OITDataRow {
            private GrpFld_GroupFoldersDataTable tableGrpFld_GroupFolders;
            internal GrpFld_GroupFoldersRow(DataRowBuilder rb) : base(rb) { this.tableGrpFld_GroupFolders = ((GrpFld_GroupFoldersDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GrpFldOpr_GroupFolderOperationDataTable : OITDataTable<GrpFldOpr_GroupFolderOperationRow> {
            private DataColumn columnOpr_id;
            private DataColumn columnRol_id;
            private DataColumn columnCom_id;
            private DataColumn columnGrp_id;
            private DataColumn columnRec_ID;
            private DataColumn columnusrgrpmax_thread_id;
            public GrpFldOpr_GroupFolderOperationDataTable() : base("GrpFldOpr_GroupFolderOperation") { }
            internal GrpFldOpr_GroupFolderOperationDataTable(DataTable table) : base(table) { }
            protected GrpFldOpr_GroupFolderOperationDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Opr_idColumn { get { return this.columnOpr_id; } }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new GrpFldOpr_GroupFolderOperationDataTable(); }
            internal override void InitVars() {
                this.columnOpr_id = base.Columns["Opr_id"];
                this.columnRol_id = base.Columns["Rol_id"];
                this.columnCom_id = base.Columns["Com_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnOpr_id = this.AddColumn("Opr_id", typeof(int));
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GrpFldOpr_GroupFolderOperationRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "GrpFldOpr_GroupFolderOperationDataTable"); }
        }

        public partial class GrpFldOpr_GroupFolderOperationRow : OITDataRow {
            private GrpFldOpr_GroupFolderOperationDataTable tableGrpFldOpr_GroupFolderOperation;
            internal GrpFldOpr_GroupFolderOperationRow(DataRowBuilder rb) : base(rb) { this.tableGrpFldOpr_GroupFolderOperation = ((GrpFldOpr_GroupFolderOperationDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GrpFldRol_GroupFolderRolesDataTable : OITDataTable<GrpFldRol_GroupFolderRolesRow> {
            private DataColumn columnCom_id;
            private DataColumn columnRol_id;
            private DataColumn columnGrp_id;
            private DataColumn columnRec_ID;
            private DataColumn columnusrgrpmax_thread_id;
            public GrpFldRol_GroupFolderRolesDataTable() : base("GrpFldRol_GroupFolderRoles") { }
            internal GrpFldRol_GroupFolderRolesDataTable(DataTable table) : base(table) { }
            protected GrpFldRol_GroupFolderRolesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new GrpFldRol_GroupFolderRolesDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRol_id = base.Columns["Rol_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GrpFldRol_GroupFolderRolesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "GrpFldRol_GroupFolderRolesDataTable"); }
        }

        public partial class GrpFldRol_GroupFolderRolesRow : OITDataRow {
            private GrpFldRol_GroupFolderRolesDataTable tableGrpFldRol_GroupFolderRoles;
            internal GrpFldRol_GroupFolderRolesRow(DataRowBuilder rb) : base(rb) { this.tableGrpFldRol_GroupFolderRoles = ((GrpFldRol_GroupFolderRolesDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GrpUsr_GroupUsersDataTable : OITDataTable<GrpUsr_GroupUsersRow> {
            private DataColumn columnCom_id;
            private DataColumn columnUsr_id;
            private DataColumn columnGrp_id;
            public GrpUsr_GroupUsersDataTable() : base("GrpUsr_GroupUsers") { }
            internal GrpUsr_GroupUsersDataTable(DataTable table) : base(table) { }
            protected GrpUsr_GroupUsersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            protected override DataTable CreateInstance() { return new GrpUsr_GroupUsersDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GrpUsr_GroupUsersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "GrpUsr_GroupUsersDataTable"); }
        }

        public partial class GrpUsr_GroupUsersRow : OITDataRow {
            private GrpUsr_GroupUsersDataTable tableGrpUsr_GroupUsers;
            internal GrpUsr_GroupUsersRow(DataRowBuilder rb) : base(rb) { this.tableGrpUsr_GroupUsers = ((GrpUsr_GroupUsersDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfAct_ActionDataTable : OITDataTable<InfAct_ActionRow> {
            private DataColumn columnActType_id;
            private DataColumn columnPsh_id;
            private DataColumn columnAct_id;
            public InfAct_ActionDataTable() : base("InfAct_Action") { }
            internal InfAct_ActionDataTable(DataTable table) : base(table) { }
            protected InfAct_ActionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ActType_idColumn { get { return this.columnActType_id; } }
            public DataColumn Psh_idColumn { get { return this.columnPsh_id; } }
            public DataColumn Act_idColumn { get { return this.columnAct_id; } }
            protected override DataTable CreateInstance() { return new InfAct_ActionDataTable(); }
            internal override void InitVars() {
                this.columnActType_id = base.Columns["ActType_id"];
                this.columnPsh_id = base.Columns["Psh_id"];
                this.columnAct_id = base.Columns["Act_id"];
            }
            protected override void InitClass() {
                this.columnActType_id = this.AddColumn("ActType_id", typeof(int));
                this.columnPsh_id = this.AddColumn("Psh_id", typeof(int));
                this.columnAct_id = this.AddColumn("Act_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfAct_ActionRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfAct_ActionDataTable"); }
        }

        public partial class InfAct_ActionRow : OITDataRow {
            private InfAct_ActionDataTable tableInfAct_Action;
            internal InfAct_ActionRow(DataRowBuilder rb) : base(rb) { this.tableInfAct_Action = ((InfAct_ActionDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfActType_ActionTypeDataTable : OITDataTable<InfActType_ActionTypeRow> {
            private DataColumn columnActType_id;
            private DataColumn columnEtyType_id;
            public InfActType_ActionTypeDataTable() : base("InfActType_ActionType") { }
            internal InfActType_ActionTypeDataTable(DataTable table) : base(table) { }
            protected InfActType_ActionTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ActType_idColumn { get { return this.columnActType_id; } }
            public DataColumn EtyType_idColumn { get { return this.columnEtyType_id; } }
            protected override DataTable CreateInstance() { return new InfActType_ActionTypeDataTable(); }
            internal override void InitVars() {
                this.columnActType_id = base.Columns["ActType_id"];
                this.columnEtyType_id = base.Columns["EtyType_id"];
            }
            protected override void InitClass() {
                this.columnActType_id = this.AddColumn("ActType_id", typeof(int));
                this.columnEtyType_id = this.AddColumn("EtyType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfActType_ActionTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfActType_ActionTypeDataTable"); }
        }

        public partial class InfActType_ActionTypeRow : OITDataRow {
            private InfActType_ActionTypeDataTable tableInfActType_ActionType;
            internal InfActType_ActionTypeRow(DataRowBuilder rb) : base(rb) { this.tableInfActType_ActionType = ((InfActType_ActionTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfApp_ApplicationDataTable : OITDataTable<InfApp_ApplicationRow> {
            private DataColumn columnApp_id;
            public InfApp_ApplicationDataTable() : base("InfApp_Application") { }
            internal InfApp_ApplicationDataTable(DataTable table) : base(table) { }
            protected InfApp_ApplicationDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            protected override DataTable CreateInstance() { return new InfApp_ApplicationDataTable(); }
            internal override void InitVars() {
                this.columnApp_id = base.Columns["App_id"];
            }
            protected override void InitClass() {
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfApp_ApplicationRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfApp_ApplicationDataTable"); }
        }

        public partial class InfApp_ApplicationRow : OITDataRow {
            private InfApp_ApplicationDataTable tableInfApp_Application;
            internal InfApp_ApplicationRow(DataRowBuilder rb) : base(rb) { this.tableInfApp_Application = ((InfApp_ApplicationDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfAppVer_ApplicationVersionDataTable : OITDataTable<InfAppVer_ApplicationVersionRow> {
            private DataColumn columnApp_id;
            private DataColumn columnVersion;
            public InfAppVer_ApplicationVersionDataTable() : base("InfAppVer_ApplicationVersion") { }
            internal InfAppVer_ApplicationVersionDataTable(DataTable table) : base(table) { }
            protected InfAppVer_ApplicationVersionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            protected override DataTable CreateInstance() { return new InfAppVer_ApplicationVersionDataTable(); }
            internal override void InitVars() {
                this.columnApp_id = base.Columns["App_id"];
                this.columnVersion = base.Columns["Version"];
            }
            protected override void InitClass() {
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
                this.columnVersion = this.AddColumn("Version", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfAppVer_ApplicationVersionRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfAppVer_ApplicationVersionDataTable"); }
        }

        public partial class InfAppVer_ApplicationVersionRow : OITDataRow {
            private InfAppVer_ApplicationVersionDataTable tableInfAppVer_ApplicationVersion;
            internal InfAppVer_ApplicationVersionRow(DataRowBuilder rb) : base(rb) { this.tableInfAppVer_ApplicationVersion = ((InfAppVer_ApplicationVersionDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfAtrType_AttributeTypeDataTable : OITDataTable<InfAtrType_AttributeTypeRow> {
            private DataColumn columnActType_id;
            public InfAtrType_AttributeTypeDataTable() : base("InfAtrType_AttributeType") { }
            internal InfAtrType_AttributeTypeDataTable(DataTable table) : base(table) { }
            protected InfAtrType_AttributeTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ActType_idColumn { get { return this.columnActType_id; } }
            protected override DataTable CreateInstance() { return new InfAtrType_AttributeTypeDataTable(); }
            internal override void InitVars() {
                this.columnActType_id = base.Columns["ActType_id"];
            }
            protected override void InitClass() {
                this.columnActType_id = this.AddColumn("ActType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfAtrType_AttributeTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfAtrType_AttributeTypeDataTable"); }
        }

        public partial class InfAtrType_AttributeTypeRow : OITDataRow {
            private InfAtrType_AttributeTypeDataTable tableInfAtrType_AttributeType;
            internal InfAtrType_AttributeTypeRow(DataRowBuilder rb) : base(rb) { this.tableInfAtrType_AttributeType = ((InfAtrType_AttributeTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfEtyType_EntityTypeDataTable : OITDataTable<InfEtyType_EntityTypeRow> {
            private DataColumn columnEtyType_id;
            private DataColumn columnVersion;
            private DataColumn columnApp_id;
            public InfEtyType_EntityTypeDataTable() : base("InfEtyType_EntityType") { }
            internal InfEtyType_EntityTypeDataTable(DataTable table) : base(table) { }
            protected InfEtyType_EntityTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn EtyType_idColumn { get { return this.columnEtyType_id; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            protected override DataTable CreateInstance() { return new InfEtyType_EntityTypeDataTable(); }
            internal override void InitVars() {
                this.columnEtyType_id = base.Columns["EtyType_id"];
                this.columnVersion = base.Columns["Version"];
                this.columnApp_id = base.Columns["App_id"];
            }
            protected override void InitClass() {
                this.columnEtyType_id = this.AddColumn("EtyType_id", typeof(int));
                this.columnVersion = this.AddColumn("Version", typeof(string));
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfEtyType_EntityTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfEtyType_EntityTypeDataTable"); }
        }

        public partial class InfEtyType_EntityTypeRow : OITDataRow {
            private InfEtyType_EntityTypeDataTable tableInfEtyType_EntityType;
            internal InfEtyType_EntityTypeRow(DataRowBuilder rb) : base(rb) { this.tableInfEtyType_EntityType = ((InfEtyType_EntityTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfOITFldrAlias_OITFolderAliasDataTable : OITDataTable<InfOITFldrAlias_OITFolderAliasRow> {
            private DataColumn columnCom_id;
            private DataColumn columnOIT_Folder;
            private DataColumn columnPsh_id;
            public InfOITFldrAlias_OITFolderAliasDataTable() : base("InfOITFldrAlias_OITFolderAlias") { }
            internal InfOITFldrAlias_OITFolderAliasDataTable(DataTable table) : base(table) { }
            protected InfOITFldrAlias_OITFolderAliasDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn OIT_FolderColumn { get { return this.columnOIT_Folder; } }
            public DataColumn Psh_idColumn { get { return this.columnPsh_id; } }
            protected override DataTable CreateInstance() { return new InfOITFldrAlias_OITFolderAliasDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnOIT_Folder = base.Columns["OIT_Folder"];
                this.columnPsh_id = base.Columns["Psh_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnOIT_Folder = this.AddColumn("OIT_Folder", typeof(int));
                this.columnPsh_id = this.AddColumn("Psh_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfOITFldrAlias_OITFolderAliasRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfOITFldrAlias_OITFolderAliasDataTable"); }
        }

        public partial class InfOITFldrAlias_OITFolderAliasRow : OITDataRow {
            private InfOITFldrAlias_OITFolderAliasDataTable tableInfOITFldrAlias_OITFolderAlias;
            internal InfOITFldrAlias_OITFolderAliasRow(DataRowBuilder rb) : base(rb) { this.tableInfOITFldrAlias_OITFolderAlias = ((InfOITFldrAlias_OITFolderAliasDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfParamType_ParameterTypeDataTable : OITDataTable<InfParamType_ParameterTypeRow> {
            private DataColumn columnParamType_id;
            public InfParamType_ParameterTypeDataTable() : base("InfParamType_ParameterType") { }
            internal InfParamType_ParameterTypeDataTable(DataTable table) : base(table) { }
            protected InfParamType_ParameterTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ParamType_idColumn { get { return this.columnParamType_id; } }
            protected override DataTable CreateInstance() { return new InfParamType_ParameterTypeDataTable(); }
            internal override void InitVars() {
                this.columnParamType_id = base.Columns["ParamType_id"];
            }
            protected override void InitClass() {
                this.columnParamType_id = this.AddColumn("ParamType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfParamType_ParameterTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfParamType_ParameterTypeDataTable"); }
        }

        public partial class InfParamType_ParameterTypeRow : OITDataRow {
            private InfParamType_ParameterTypeDataTable tableInfParamType_ParameterType;
            internal InfParamType_ParameterTypeRow(DataRowBuilder rb) : base(rb) { this.tableInfParamType_ParameterType = ((InfParamType_ParameterTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfParamTypeLOV_ParameterTypeLOVDataTable : OITDataTable<InfParamTypeLOV_ParameterTypeLOVRow> {
            private DataColumn columnParamType_id;
            public InfParamTypeLOV_ParameterTypeLOVDataTable() : base("InfParamTypeLOV_ParameterTypeLOV") { }
            internal InfParamTypeLOV_ParameterTypeLOVDataTable(DataTable table) : base(table) { }
            protected InfParamTypeLOV_ParameterTypeLOVDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ParamType_idColumn { get { return this.columnParamType_id; } }
            protected override DataTable CreateInstance() { return new InfParamTypeLOV_ParameterTypeLOVDataTable(); }
            internal override void InitVars() {
                this.columnParamType_id = base.Columns["ParamType_id"];
            }
            protected override void InitClass() {
                this.columnParamType_id = this.AddColumn("ParamType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfParamTypeLOV_ParameterTypeLOVRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfParamTypeLOV_ParameterTypeLOVDataTable"); }
        }

        public partial class InfParamTypeLOV_ParameterTypeLOVRow : OITDataRow {
            private InfParamTypeLOV_ParameterTypeLOVDataTable tableInfParamTypeLOV_ParameterTypeLOV;
            internal InfParamTypeLOV_ParameterTypeLOVRow(DataRowBuilder rb) : base(rb) { this.tableInfParamTypeLOV_ParameterTypeLOV = ((InfParamTypeLOV_ParameterTypeLOVDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfPsh_PushDataTable : OITDataTable<InfPsh_PushRow> {
            private DataColumn columnPsh_id;
            private DataColumn columnCom_id;
            private DataColumn columnWinFldr_id;
            public InfPsh_PushDataTable() : base("InfPsh_Push") { }
            internal InfPsh_PushDataTable(DataTable table) : base(table) { }
            protected InfPsh_PushDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Psh_idColumn { get { return this.columnPsh_id; } }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn WinFldr_idColumn { get { return this.columnWinFldr_id; } }
            protected override DataTable CreateInstance() { return new InfPsh_PushDataTable(); }
            internal override void InitVars() {
                this.columnPsh_id = base.Columns["Psh_id"];
                this.columnCom_id = base.Columns["Com_id"];
                this.columnWinFldr_id = base.Columns["WinFldr_id"];
            }
            protected override void InitClass() {
                this.columnPsh_id = this.AddColumn("Psh_id", typeof(int));
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnWinFldr_id = this.AddColumn("WinFldr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfPsh_PushRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfPsh_PushDataTable"); }
        }

        public partial class InfPsh_PushRow : OITDataRow {
            private InfPsh_PushDataTable tableInfPsh_Push;
            internal InfPsh_PushRow(DataRowBuilder rb) : base(rb) { this.tableInfPsh_Push = ((InfPsh_PushDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfPshSrcDb_PushSourceDbDataTable : OITDataTable<InfPshSrcDb_PushSourceDbRow> {
            private DataColumn columnPsh_id;
            private DataColumn columnSrcDb_id;
            private DataColumn columnWinFldr_id;
            public InfPshSrcDb_PushSourceDbDataTable() : base("InfPshSrcDb_PushSourceDb") { }
            internal InfPshSrcDb_PushSourceDbDataTable(DataTable table) : base(table) { }
            protected InfPshSrcDb_PushSourceDbDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Psh_idColumn { get { return this.columnPsh_id; } }
            public DataColumn SrcDb_idColumn { get { return this.columnSrcDb_id; } }
            public DataColumn WinFldr_idColumn { get { return this.columnWinFldr_id; } }
            protected override DataTable CreateInstance() { return new InfPshSrcDb_PushSourceDbDataTable(); }
            internal override void InitVars() {
                this.columnPsh_id = base.Columns["Psh_id"];
                this.columnSrcDb_id = base.Columns["SrcDb_id"];
                this.columnWinFldr_id = base.Columns["WinFldr_id"];
            }
            protected override void InitClass() {
                this.columnPsh_id = this.AddColumn("Psh_id", typeof(int));
                this.columnSrcDb_id = this.AddColumn("SrcDb_id", typeof(int));
                this.columnWinFldr_id = this.AddColumn("WinFldr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfPshSrcDb_PushSourceDbRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfPshSrcDb_PushSourceDbDataTable"); }
        }

        public partial class InfPshSrcDb_PushSourceDbRow : OITDataRow {
            private InfPshSrcDb_PushSourceDbDataTable tableInfPshSrcDb_PushSourceDb;
            internal InfPshSrcDb_PushSourceDbRow(DataRowBuilder rb) : base(rb) { this.tableInfPshSrcDb_PushSourceDb = ((InfPshSrcDb_PushSourceDbDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfReact_ReactionDataTable : OITDataTable<InfReact_ReactionRow> {
            private DataColumn columnAct_id;
            private DataColumn columnReactType_id;
            private DataColumn columnReact_id;
            public InfReact_ReactionDataTable() : base("InfReact_Reaction") { }
            internal InfReact_ReactionDataTable(DataTable table) : base(table) { }
            protected InfReact_ReactionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Act_idColumn { get { return this.columnAct_id; } }
            public DataColumn ReactType_idColumn { get { return this.columnReactType_id; } }
            public DataColumn React_idColumn { get { return this.columnReact_id; } }
            protected override DataTable CreateInstance() { return new InfReact_ReactionDataTable(); }
            internal override void InitVars() {
                this.columnAct_id = base.Columns["Act_id"];
                this.columnReactType_id = base.Columns["ReactType_id"];
                this.columnReact_id = base.Columns["React_id"];
            }
            protected override void InitClass() {
                this.columnAct_id = this.AddColumn("Act_id", typeof(int));
                this.columnReactType_id = this.AddColumn("ReactType_id", typeof(int));
                this.columnReact_id = this.AddColumn("React_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfReact_ReactionRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfReact_ReactionDataTable"); }
        }

        public partial class InfReact_ReactionRow : OITDataRow {
            private InfReact_ReactionDataTable tableInfReact_Reaction;
            internal InfReact_ReactionRow(DataRowBuilder rb) : base(rb) { this.tableInfReact_Reaction = ((InfReact_ReactionDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfReactParam_ReactionParameterDataTable : OITDataTable<InfReactParam_ReactionParameterRow> {
            private DataColumn columnReact_id;
            private DataColumn columnReactTypeParam_id;
            public InfReactParam_ReactionParameterDataTable() : base("InfReactParam_ReactionParameter") { }
            internal InfReactParam_ReactionParameterDataTable(DataTable table) : base(table) { }
            protected InfReactParam_ReactionParameterDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn React_idColumn { get { return this.columnReact_id; } }
            public DataColumn ReactTypeParam_idColumn { get { return this.columnReactTypeParam_id; } }
            protected override DataTable CreateInstance() { return new InfReactParam_ReactionParameterDataTable(); }
            internal override void InitVars() {
                this.columnReact_id = base.Columns["React_id"];
                this.columnReactTypeParam_id = base.Columns["ReactTypeParam_id"];
            }
            protected override void InitClass() {
                this.columnReact_id = this.AddColumn("React_id", typeof(int));
                this.columnReactTypeParam_id = this.AddColumn("ReactTypeParam_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfReactParam_ReactionParameterRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfReactParam_ReactionParameterDataTable"); }
        }

        public partial class InfReactParam_ReactionParameterRow : OITDataRow {
            private InfReactParam_ReactionParameterDataTable tableInfReactParam_ReactionParameter;
            internal InfReactParam_ReactionParameterRow(DataRowBuilder rb) : base(rb) { this.tableInfReactParam_ReactionParameter = ((InfReactParam_ReactionParameterDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfReactType_ReactionTypeDataTable : OITDataTable<InfReactType_ReactionTypeRow> {
            private DataColumn columnReactType_id;
            public InfReactType_ReactionTypeDataTable() : base("InfReactType_ReactionType") { }
            internal InfReactType_ReactionTypeDataTable(DataTable table) : base(table) { }
            protected InfReactType_ReactionTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ReactType_idColumn { get { return this.columnReactType_id; } }
            protected override DataTable CreateInstance() { return new InfReactType_ReactionTypeDataTable(); }
            internal override void InitVars() {
                this.columnReactType_id = base.Columns["ReactType_id"];
            }
            protected override void InitClass() {
                this.columnReactType_id = this.AddColumn("ReactType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfReactType_ReactionTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfReactType_ReactionTypeDataTable"); }
        }

        public partial class InfReactType_ReactionTypeRow : OITDataRow {
            private InfReactType_ReactionTypeDataTable tableInfReactType_ReactionType;
            internal InfReactType_ReactionTypeRow(DataRowBuilder rb) : base(rb) { this.tableInfReactType_ReactionType = ((InfReactType_ReactionTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfReactTypeParam_ReactionTypeParameterDataTable : OITDataTable<InfReactTypeParam_ReactionTypeParameterRow> {
            private DataColumn columnReactTypeParam_id;
            private DataColumn columnParamType_id;
            private DataColumn columnReactType_id;
            public InfReactTypeParam_ReactionTypeParameterDataTable() : base("InfReactTypeParam_ReactionTypeParameter") { }
            internal InfReactTypeParam_ReactionTypeParameterDataTable(DataTable table) : base(table) { }
            protected InfReactTypeParam_ReactionTypeParameterDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn ReactTypeParam_idColumn { get { return this.columnReactTypeParam_id; } }
            public DataColumn ParamType_idColumn { get { return this.columnParamType_id; } }
            public DataColumn ReactType_idColumn { get { return this.columnReactType_id; } }
            protected override DataTable CreateInstance() { return new InfReactTypeParam_ReactionTypeParameterDataTable(); }
            internal override void InitVars() {
                this.columnReactTypeParam_id = base.Columns["ReactTypeParam_id"];
                this.columnParamType_id = base.Columns["ParamType_id"];
                this.columnReactType_id = base.Columns["ReactType_id"];
            }
            protected override void InitClass() {
                this.columnReactTypeParam_id = this.AddColumn("ReactTypeParam_id", typeof(int));
                this.columnParamType_id = this.AddColumn("ParamType_id", typeof(int));
                this.columnReactType_id = this.AddColumn("ReactType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfReactTypeParam_ReactionTypeParameterRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfReactTypeParam_ReactionTypeParameterDataTable"); }
        }

        public partial class InfReactTypeParam_ReactionTypeParameterRow : OITDataRow {
            private InfReactTypeParam_ReactionTypeParameterDataTable tableInfReactTypeParam_ReactionTypeParameter;
            internal InfReactTypeParam_ReactionTypeParameterRow(DataRowBuilder rb) : base(rb) { this.tableInfReactTypeParam_ReactionTypeParameter = ((InfReactTypeParam_ReactionTypeParameterDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfSrcDb_SourceDbDataTable : OITDataTable<InfSrcDb_SourceDbRow> {
            private DataColumn columnSrcDb_id;
            private DataColumn columnApp_id;
            public InfSrcDb_SourceDbDataTable() : base("InfSrcDb_SourceDb") { }
            internal InfSrcDb_SourceDbDataTable(DataTable table) : base(table) { }
            protected InfSrcDb_SourceDbDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn SrcDb_idColumn { get { return this.columnSrcDb_id; } }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            protected override DataTable CreateInstance() { return new InfSrcDb_SourceDbDataTable(); }
            internal override void InitVars() {
                this.columnSrcDb_id = base.Columns["SrcDb_id"];
                this.columnApp_id = base.Columns["App_id"];
            }
            protected override void InitClass() {
                this.columnSrcDb_id = this.AddColumn("SrcDb_id", typeof(int));
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfSrcDb_SourceDbRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfSrcDb_SourceDbDataTable"); }
        }

        public partial class InfSrcDb_SourceDbRow : OITDataRow {
            private InfSrcDb_SourceDbDataTable tableInfSrcDb_SourceDb;
            internal InfSrcDb_SourceDbRow(DataRowBuilder rb) : base(rb) { this.tableInfSrcDb_SourceDb = ((InfSrcDb_SourceDbDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfWinFldr_WindowsFolderDataTable : OITDataTable<InfWinFldr_WindowsFolderRow> {
            private DataColumn columnWinFldr_id;
            private DataColumn columnApp_id;
            private DataColumn columnCom_id;
            private DataColumn columnOIT_Folder;
            private DataColumn columnUsr_id;
            private DataColumn columnXsl_id;
            public InfWinFldr_WindowsFolderDataTable() : base("InfWinFldr_WindowsFolder") { }
            internal InfWinFldr_WindowsFolderDataTable(DataTable table) : base(table) { }
            protected InfWinFldr_WindowsFolderDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn WinFldr_idColumn { get { return this.columnWinFldr_id; } }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn OIT_FolderColumn { get { return this.columnOIT_Folder; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Xsl_idColumn { get { return this.columnXsl_id; } }
            protected override DataTable CreateInstance() { return new InfWinFldr_WindowsFolderDataTable(); }
            internal override void InitVars() {
                this.columnWinFldr_id = base.Columns["WinFldr_id"];
                this.columnApp_id = base.Columns["App_id"];
                this.columnCom_id = base.Columns["Com_id"];
                this.columnOIT_Folder = base.Columns["OIT_Folder"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnXsl_id = base.Columns["Xsl_id"];
            }
            protected override void InitClass() {
                this.columnWinFldr_id = this.AddColumn("WinFldr_id", typeof(int));
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnOIT_Folder = this.AddColumn("OIT_Folder", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnXsl_id = this.AddColumn("Xsl_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfWinFldr_WindowsFolderRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfWinFldr_WindowsFolderDataTable"); }
        }

        public partial class InfWinFldr_WindowsFolderRow : OITDataRow {
            private InfWinFldr_WindowsFolderDataTable tableInfWinFldr_WindowsFolder;
            internal InfWinFldr_WindowsFolderRow(DataRowBuilder rb) : base(rb) { this.tableInfWinFldr_WindowsFolder = ((InfWinFldr_WindowsFolderDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class InfXsl_ConverterDataTable : OITDataTable<InfXsl_ConverterRow> {
            private DataColumn columnXsl_id;
            private DataColumn columnVersion;
            private DataColumn columnApp_id;
            public InfXsl_ConverterDataTable() : base("InfXsl_Converter") { }
            internal InfXsl_ConverterDataTable(DataTable table) : base(table) { }
            protected InfXsl_ConverterDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Xsl_idColumn { get { return this.columnXsl_id; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            public DataColumn App_idColumn { get { return this.columnApp_id; } }
            protected override DataTable CreateInstance() { return new InfXsl_ConverterDataTable(); }
            internal override void InitVars() {
                this.columnXsl_id = base.Columns["Xsl_id"];
                this.columnVersion = base.Columns["Version"];
                this.columnApp_id = base.Columns["App_id"];
            }
            protected override void InitClass() {
                this.columnXsl_id = this.AddColumn("Xsl_id", typeof(int));
                this.columnVersion = this.AddColumn("Version", typeof(string));
                this.columnApp_id = this.AddColumn("App_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InfXsl_ConverterRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "InfXsl_ConverterDataTable"); }
        }

        public partial class InfXsl_ConverterRow : OITDataRow {
            private InfXsl_ConverterDataTable tableInfXsl_Converter;
            internal InfXsl_ConverterRow(DataRowBuilder rb) : base(rb) { this.tableInfXsl_Converter = ((InfXsl_ConverterDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Mac_MachinesDataTable : OITDataTable<Mac_MachinesRow> {
            private DataColumn columnMac_id;
            public Mac_MachinesDataTable() : base("Mac_Machines") { }
            internal Mac_MachinesDataTable(DataTable table) : base(table) { }
            protected Mac_MachinesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Mac_idColumn { get { return this.columnMac_id; } }
            protected override DataTable CreateInstance() { return new Mac_MachinesDataTable(); }
            internal override void InitVars() {
                this.columnMac_id = base.Columns["Mac_id"];
            }
            protected override void InitClass() {
                this.columnMac_id = this.AddColumn("Mac_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Mac_MachinesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Mac_MachinesDataTable"); }
        }

        public partial class Mac_MachinesRow : OITDataRow {
            private Mac_MachinesDataTable tableMac_Machines;
            internal Mac_MachinesRow(DataRowBuilder rb) : base(rb) { this.tableMac_Machines = ((Mac_MachinesDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MacProf_MacProfileDataTable : OITDataTable<MacProf_MacProfileRow> {
            private DataColumn columnMac_id;
            private DataColumn columnVar_id;
            public MacProf_MacProfileDataTable() : base("MacProf_MacProfile") { }
            internal MacProf_MacProfileDataTable(DataTable table) : base(table) { }
            protected MacProf_MacProfileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Mac_idColumn { get { return this.columnMac_id; } }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            protected override DataTable CreateInstance() { return new MacProf_MacProfileDataTable(); }
            internal override void InitVars() {
                this.columnMac_id = base.Columns["Mac_id"];
                this.columnVar_id = base.Columns["Var_id"];
            }
            protected override void InitClass() {
                this.columnMac_id = this.AddColumn("Mac_id", typeof(int));
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MacProf_MacProfileRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "MacProf_MacProfileDataTable"); }
        }

        public partial class MacProf_MacProfileRow : OITDataRow {
            private MacProf_MacProfileDataTable tableMacProf_MacProfile;
            internal MacProf_MacProfileRow(DataRowBuilder rb) : base(rb) { this.tableMacProf_MacProfile = ((MacProf_MacProfileDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Msg_MessageDataTable : OITDataTable<Msg_MessageRow> {
            private DataColumn columnMsgType_id;
            public Msg_MessageDataTable() : base("Msg_Message") { }
            internal Msg_MessageDataTable(DataTable table) : base(table) { }
            protected Msg_MessageDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn MsgType_idColumn { get { return this.columnMsgType_id; } }
            protected override DataTable CreateInstance() { return new Msg_MessageDataTable(); }
            internal override void InitVars() {
                this.columnMsgType_id = base.Columns["MsgType_id"];
            }
            protected override void InitClass() {
                this.columnMsgType_id = this.AddColumn("MsgType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Msg_MessageRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Msg_MessageDataTable"); }
        }

        public partial class Msg_MessageRow : OITDataRow {
            private Msg_MessageDataTable tableMsg_Message;
            internal Msg_MessageRow(DataRowBuilder rb) : base(rb) { this.tableMsg_Message = ((Msg_MessageDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class MsgType_MessageTypeDataTable : OITDataTable<MsgType_MessageTypeRow> {
            private DataColumn columnMsgType_id;
            public MsgType_MessageTypeDataTable() : base("MsgType_MessageType") { }
            internal MsgType_MessageTypeDataTable(DataTable table) : base(table) { }
            protected MsgType_MessageTypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn MsgType_idColumn { get { return this.columnMsgType_id; } }
            protected override DataTable CreateInstance() { return new MsgType_MessageTypeDataTable(); }
            internal override void InitVars() {
                this.columnMsgType_id = base.Columns["MsgType_id"];
            }
            protected override void InitClass() {
                this.columnMsgType_id = this.AddColumn("MsgType_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MsgType_MessageTypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "MsgType_MessageTypeDataTable"); }
        }

        public partial class MsgType_MessageTypeRow : OITDataRow {
            private MsgType_MessageTypeDataTable tableMsgType_MessageType;
            internal MsgType_MessageTypeRow(DataRowBuilder rb) : base(rb) { this.tableMsgType_MessageType = ((MsgType_MessageTypeDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderDataTable : OITDataTable<OIT_FolderRow> {
            private DataColumn columnCom_id;
            private DataColumn columnRec_ID;
            private DataColumn columnFolder_Parent;
            public OIT_FolderDataTable() : base("OIT_Folder") { }
            internal OIT_FolderDataTable(DataTable table) : base(table) { }
            protected OIT_FolderDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Folder_ParentColumn { get { return this.columnFolder_Parent; } }
            protected override DataTable CreateInstance() { return new OIT_FolderDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnFolder_Parent = base.Columns["Folder_Parent"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnFolder_Parent = this.AddColumn("Folder_Parent", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "OIT_FolderDataTable"); }
        }

        public partial class OIT_FolderRow : OITDataRow {
            private OIT_FolderDataTable tableOIT_Folder;
            internal OIT_FolderRow(DataRowBuilder rb) : base(rb) { this.tableOIT_Folder = ((OIT_FolderDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Opr_OperationsDataTable : OITDataTable<Opr_OperationsRow> {
            private DataColumn columnOpr_id;
            public Opr_OperationsDataTable() : base("Opr_Operations") { }
            internal Opr_OperationsDataTable(DataTable table) : base(table) { }
            protected Opr_OperationsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Opr_idColumn { get { return this.columnOpr_id; } }
            protected override DataTable CreateInstance() { return new Opr_OperationsDataTable(); }
            internal override void InitVars() {
                this.columnOpr_id = base.Columns["Opr_id"];
            }
            protected override void InitClass() {
                this.columnOpr_id = this.AddColumn("Opr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Opr_OperationsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Opr_OperationsDataTable"); }
        }

        public partial class Opr_OperationsRow : OITDataRow {
            private Opr_OperationsDataTable tableOpr_Operations;
            internal Opr_OperationsRow(DataRowBuilder rb) : base(rb) { this.tableOpr_Operations = ((Opr_OperationsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ParOpr_ParentOperationsDataTable : OITDataTable<ParOpr_ParentOperationsRow> {
            private DataColumn columnOpr_id;
            private DataColumn columnOpr_id_p;
            public ParOpr_ParentOperationsDataTable() : base("ParOpr_ParentOperations") { }
            internal ParOpr_ParentOperationsDataTable(DataTable table) : base(table) { }
            protected ParOpr_ParentOperationsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Opr_idColumn { get { return this.columnOpr_id; } }
            public DataColumn Opr_id_pColumn { get { return this.columnOpr_id_p; } }
            protected override DataTable CreateInstance() { return new ParOpr_ParentOperationsDataTable(); }
            internal override void InitVars() {
                this.columnOpr_id = base.Columns["Opr_id"];
                this.columnOpr_id_p = base.Columns["Opr_id_p"];
            }
            protected override void InitClass() {
                this.columnOpr_id = this.AddColumn("Opr_id", typeof(int));
                this.columnOpr_id_p = this.AddColumn("Opr_id_p", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParOpr_ParentOperationsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "ParOpr_ParentOperationsDataTable"); }
        }

        public partial class ParOpr_ParentOperationsRow : OITDataRow {
            private ParOpr_ParentOperationsDataTable tableParOpr_ParentOperations;
            internal ParOpr_ParentOperationsRow(DataRowBuilder rb) : base(rb) { this.tableParOpr_ParentOperations = ((ParOpr_ParentOperationsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PshDtls_PushDetailsDataTable : OITDataTable<PshDtls_PushDetailsRow> {
            private DataColumn columnTrdEty_id;
            private DataColumn columnWinFld_id;
            private DataColumn columnTrdApp_id;
            private DataColumn columnTrdPrtyDb_id;
            private DataColumn columnCom_id;
            private DataColumn columnRec_ID;
            public PshDtls_PushDetailsDataTable() : base("PshDtls_PushDetails") { }
            internal PshDtls_PushDetailsDataTable(DataTable table) : base(table) { }
            protected PshDtls_PushDetailsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn TrdEty_idColumn { get { return this.columnTrdEty_id; } }
            public DataColumn WinFld_idColumn { get { return this.columnWinFld_id; } }
            public DataColumn TrdApp_idColumn { get { return this.columnTrdApp_id; } }
            public DataColumn TrdPrtyDb_idColumn { get { return this.columnTrdPrtyDb_id; } }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            protected override DataTable CreateInstance() { return new PshDtls_PushDetailsDataTable(); }
            internal override void InitVars() {
                this.columnTrdEty_id = base.Columns["TrdEty_id"];
                this.columnWinFld_id = base.Columns["WinFld_id"];
                this.columnTrdApp_id = base.Columns["TrdApp_id"];
                this.columnTrdPrtyDb_id = base.Columns["TrdPrtyDb_id"];
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
            }
            protected override void InitClass() {
                this.columnTrdEty_id = this.AddColumn("TrdEty_id", typeof(int));
                this.columnWinFld_id = this.AddColumn("WinFld_id", typeof(int));
                this.columnTrdApp_id = this.AddColumn("TrdApp_id", typeof(int));
                this.columnTrdPrtyDb_id = this.AddColumn("TrdPrtyDb_id", typeof(int));
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PshDtls_PushDetailsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "PshDtls_PushDetailsDataTable"); }
        }

        public partial class PshDtls_PushDetailsRow : OITDataRow {
            private PshDtls_PushDetailsDataTable tablePshDtls_PushDetails;
            internal PshDtls_PushDetailsRow(DataRowBuilder rb) : base(rb) { this.tablePshDtls_PushDetails = ((PshDtls_PushDetailsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Rol_RolesDataTable : OITDataTable<Rol_RolesRow> {
            private DataColumn columnRol_id;
            public Rol_RolesDataTable() : base("Rol_Roles") { }
            internal Rol_RolesDataTable(DataTable table) : base(table) { }
            protected Rol_RolesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            protected override DataTable CreateInstance() { return new Rol_RolesDataTable(); }
            internal override void InitVars() {
                this.columnRol_id = base.Columns["Rol_id"];
            }
            protected override void InitClass() {
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Rol_RolesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Rol_RolesDataTable"); }
        }

        public partial class Rol_RolesRow : OITDataRow {
            private Rol_RolesDataTable tableRol_Roles;
            internal Rol_RolesRow(DataRowBuilder rb) : base(rb) { this.tableRol_Roles = ((Rol_RolesDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RolOpr_RoleOperationsDataTable : OITDataTable<RolOpr_RoleOperationsRow> {
            private DataColumn columnRol_id;
            private DataColumn columnOpr_id;
            public RolOpr_RoleOperationsDataTable() : base("RolOpr_RoleOperations") { }
            internal RolOpr_RoleOperationsDataTable(DataTable table) : base(table) { }
            protected RolOpr_RoleOperationsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            public DataColumn Opr_idColumn { get { return this.columnOpr_id; } }
            protected override DataTable CreateInstance() { return new RolOpr_RoleOperationsDataTable(); }
            internal override void InitVars() {
                this.columnRol_id = base.Columns["Rol_id"];
                this.columnOpr_id = base.Columns["Opr_id"];
            }
            protected override void InitClass() {
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
                this.columnOpr_id = this.AddColumn("Opr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RolOpr_RoleOperationsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "RolOpr_RoleOperationsDataTable"); }
        }

        public partial class RolOpr_RoleOperationsRow : OITDataRow {
            private RolOpr_RoleOperationsDataTable tableRolOpr_RoleOperations;
            internal RolOpr_RoleOperationsRow(DataRowBuilder rb) : base(rb) { this.tableRolOpr_RoleOperations = ((RolOpr_RoleOperationsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SlnApp_SolutionApplicationDataTable : OITDataTable<SlnApp_SolutionApplicationRow> {
            private DataColumn columnAppExeNm;
            private DataColumn columnSlnVer_num;
            public SlnApp_SolutionApplicationDataTable() : base("SlnApp_SolutionApplication") { }
            internal SlnApp_SolutionApplicationDataTable(DataTable table) : base(table) { }
            protected SlnApp_SolutionApplicationDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn AppExeNmColumn { get { return this.columnAppExeNm; } }
            public DataColumn SlnVer_numColumn { get { return this.columnSlnVer_num; } }
            protected override DataTable CreateInstance() { return new SlnApp_SolutionApplicationDataTable(); }
            internal override void InitVars() {
                this.columnAppExeNm = base.Columns["AppExeNm"];
                this.columnSlnVer_num = base.Columns["SlnVer_num"];
            }
            protected override void InitClass() {
                this.columnAppExeNm = this.AddColumn("AppExeNm", typeof(string));
                this.columnSlnVer_num = this.AddColumn("SlnVer_num", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SlnApp_SolutionApplicationRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "SlnApp_SolutionApplicationDataTable"); }
        }

        public partial class SlnApp_SolutionApplicationRow : OITDataRow {
            private SlnApp_SolutionApplicationDataTable tableSlnApp_SolutionApplication;
            internal SlnApp_SolutionApplicationRow(DataRowBuilder rb) : base(rb) { this.tableSlnApp_SolutionApplication = ((SlnApp_SolutionApplicationDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SlnVer_SolutionVersionDataTable : OITDataTable<SlnVer_SolutionVersionRow> {
            private DataColumn columnSlnVer_num;
            public SlnVer_SolutionVersionDataTable() : base("SlnVer_SolutionVersion") { }
            internal SlnVer_SolutionVersionDataTable(DataTable table) : base(table) { }
            protected SlnVer_SolutionVersionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn SlnVer_numColumn { get { return this.columnSlnVer_num; } }
            protected override DataTable CreateInstance() { return new SlnVer_SolutionVersionDataTable(); }
            internal override void InitVars() {
                this.columnSlnVer_num = base.Columns["SlnVer_num"];
            }
            protected override void InitClass() {
                this.columnSlnVer_num = this.AddColumn("SlnVer_num", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SlnVer_SolutionVersionRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "SlnVer_SolutionVersionDataTable"); }
        }

        public partial class SlnVer_SolutionVersionRow : OITDataRow {
            private SlnVer_SolutionVersionDataTable tableSlnVer_SolutionVersion;
            internal SlnVer_SolutionVersionRow(DataRowBuilder rb) : base(rb) { this.tableSlnVer_SolutionVersion = ((SlnVer_SolutionVersionDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TrdApp_TrdApplicationDataTable : OITDataTable<TrdApp_TrdApplicationRow> {
            private DataColumn columnTrdApp_id;
            public TrdApp_TrdApplicationDataTable() : base("TrdApp_TrdApplication") { }
            internal TrdApp_TrdApplicationDataTable(DataTable table) : base(table) { }
            protected TrdApp_TrdApplicationDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn TrdApp_idColumn { get { return this.columnTrdApp_id; } }
            protected override DataTable CreateInstance() { return new TrdApp_TrdApplicationDataTable(); }
            internal override void InitVars() {
                this.columnTrdApp_id = base.Columns["TrdApp_id"];
            }
            protected override void InitClass() {
                this.columnTrdApp_id = this.AddColumn("TrdApp_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TrdApp_TrdApplicationRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "TrdApp_TrdApplicationDataTable"); }
        }

        public partial class TrdApp_TrdApplicationRow : OITDataRow {
            private TrdApp_TrdApplicationDataTable tableTrdApp_TrdApplication;
            internal TrdApp_TrdApplicationRow(DataRowBuilder rb) : base(rb) { this.tableTrdApp_TrdApplication = ((TrdApp_TrdApplicationDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TrdEty_TrdEntityDataTable : OITDataTable<TrdEty_TrdEntityRow> {
            private DataColumn columnTrdEty_id;
            private DataColumn columnTrdApp_id;
            public TrdEty_TrdEntityDataTable() : base("TrdEty_TrdEntity") { }
            internal TrdEty_TrdEntityDataTable(DataTable table) : base(table) { }
            protected TrdEty_TrdEntityDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn TrdEty_idColumn { get { return this.columnTrdEty_id; } }
            public DataColumn TrdApp_idColumn { get { return this.columnTrdApp_id; } }
            protected override DataTable CreateInstance() { return new TrdEty_TrdEntityDataTable(); }
            internal override void InitVars() {
                this.columnTrdEty_id = base.Columns["TrdEty_id"];
                this.columnTrdApp_id = base.Columns["TrdApp_id"];
            }
            protected override void InitClass() {
                this.columnTrdEty_id = this.AddColumn("TrdEty_id", typeof(int));
                this.columnTrdApp_id = this.AddColumn("TrdApp_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TrdEty_TrdEntityRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "TrdEty_TrdEntityDataTable"); }
        }

        public partial class TrdEty_TrdEntityRow : OITDataRow {
            private TrdEty_TrdEntityDataTable tableTrdEty_TrdEntity;
            internal TrdEty_TrdEntityRow(DataRowBuilder rb) : base(rb) { this.tableTrdEty_TrdEntity = ((TrdEty_TrdEntityDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TrdPrtyDb_DbMappingsDataTable : OITDataTable<TrdPrtyDb_DbMappingsRow> {
            private DataColumn columnTrdApp_id;
            private DataColumn columnTrdPrtyDb_id;
            public TrdPrtyDb_DbMappingsDataTable() : base("TrdPrtyDb_DbMappings") { }
            internal TrdPrtyDb_DbMappingsDataTable(DataTable table) : base(table) { }
            protected TrdPrtyDb_DbMappingsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn TrdApp_idColumn { get { return this.columnTrdApp_id; } }
            public DataColumn TrdPrtyDb_idColumn { get { return this.columnTrdPrtyDb_id; } }
            protected override DataTable CreateInstance() { return new TrdPrtyDb_DbMappingsDataTable(); }
            internal override void InitVars() {
                this.columnTrdApp_id = base.Columns["TrdApp_id"];
                this.columnTrdPrtyDb_id = base.Columns["TrdPrtyDb_id"];
            }
            protected override void InitClass() {
                this.columnTrdApp_id = this.AddColumn("TrdApp_id", typeof(int));
                this.columnTrdPrtyDb_id = this.AddColumn("TrdPrtyDb_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TrdPrtyDb_DbMappingsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "TrdPrtyDb_DbMappingsDataTable"); }
        }

        public partial class TrdPrtyDb_DbMappingsRow : OITDataRow {
            private TrdPrtyDb_DbMappingsDataTable tableTrdPrtyDb_DbMappings;
            internal TrdPrtyDb_DbMappingsRow(DataRowBuilder rb) : base(rb) { this.tableTrdPrtyDb_DbMappings = ((TrdPrtyDb_DbMappingsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Usr_UsersDataTable : OITDataTable<Usr_UsersRow> {
            private DataColumn columnUsr_id;
            private DataColumn columnUsr_login;
            private DataColumn columnUsr_nm;
            private DataColumn columnUsr_desc;
            private DataColumn columnUsr_type;
            public Usr_UsersDataTable() : base("Usr_Users") { }
            internal Usr_UsersDataTable(DataTable table) : base(table) { }
            protected Usr_UsersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Usr_loginColumn { get { return this.columnUsr_login; } }
            public DataColumn Usr_nmColumn { get { return this.columnUsr_nm; } }
            public DataColumn Usr_descColumn { get { return this.columnUsr_desc; } }
            public DataColumn Usr_typeColumn { get { return this.columnUsr_type; } }
            public void AddUsr_UsersRow(Usr_UsersRow row) { this.Rows.Add(row); }
            public Usr_UsersRow NewUsr_UsersRow() { return ((Usr_UsersRow)(this.NewRow())); }
            public void RemoveUsr_UsersRow(Usr_UsersRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new Usr_UsersDataTable(); }
            internal override void InitVars() {
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnUsr_login = base.Columns["Usr_login"];
                this.columnUsr_nm = base.Columns["Usr_nm"];
                this.columnUsr_desc = base.Columns["Usr_desc"];
                this.columnUsr_type = base.Columns["Usr_type"];
            }
            protected override void InitClass() {
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnUsr_login = this.AddColumn("Usr_login", typeof(string));
                this.columnUsr_nm = this.AddColumn("Usr_nm", typeof(string));
                this.columnUsr_desc = this.AddColumn("Usr_desc", typeof(string));
                this.columnUsr_type = this.AddColumn("Usr_type", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Usr_UsersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Usr_UsersDataTable"); }
        }

        public partial class Usr_UsersRow : OITDataRow {
            private Usr_UsersDataTable tableUsr_Users;
            internal Usr_UsersRow(DataRowBuilder rb) : base(rb) { this.tableUsr_Users = ((Usr_UsersDataTable)(this.Table)); }
            public int Usr_id { get { return this.GetColumnValue<int>(this.tableUsr_Users.Usr_idColumn); } set { this[this.tableUsr_Users.Usr_idColumn] = value; } }
            public bool IsUsr_idNull() { return this.IsNull(this.tableUsr_Users.Usr_idColumn); }
            public void SetUsr_idNull() { this[this.tableUsr_Users.Usr_idColumn] = System.Convert.DBNull; }
            public string Usr_login { get { return this.GetColumnValue<string>(this.tableUsr_Users.Usr_loginColumn); } set { this[this.tableUsr_Users.Usr_loginColumn] = value; } }
            public bool IsUsr_loginNull() { return this.IsNull(this.tableUsr_Users.Usr_loginColumn); }
            public void SetUsr_loginNull() { this[this.tableUsr_Users.Usr_loginColumn] = System.Convert.DBNull; }
            public string Usr_nm { get { return this.GetColumnValue<string>(this.tableUsr_Users.Usr_nmColumn); } set { this[this.tableUsr_Users.Usr_nmColumn] = value; } }
            public bool IsUsr_nmNull() { return this.IsNull(this.tableUsr_Users.Usr_nmColumn); }
            public void SetUsr_nmNull() { this[this.tableUsr_Users.Usr_nmColumn] = System.Convert.DBNull; }
            public string Usr_desc { get { return this.GetColumnValue<string>(this.tableUsr_Users.Usr_descColumn); } set { this[this.tableUsr_Users.Usr_descColumn] = value; } }
            public bool IsUsr_descNull() { return this.IsNull(this.tableUsr_Users.Usr_descColumn); }
            public void SetUsr_descNull() { this[this.tableUsr_Users.Usr_descColumn] = System.Convert.DBNull; }
            public string Usr_type { get { return this.GetColumnValue<string>(this.tableUsr_Users.Usr_typeColumn); } set { this[this.tableUsr_Users.Usr_typeColumn] = value; } }
            public bool IsUsr_typeNull() { return this.IsNull(this.tableUsr_Users.Usr_typeColumn); }
            public void SetUsr_typeNull() { this[this.tableUsr_Users.Usr_typeColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsrFld_UserFoldersDataTable : OITDataTable<UsrFld_UserFoldersRow> {
            private DataColumn columnCom_id;
            private DataColumn columnUsr_id;
            private DataColumn columnRec_ID;
            private DataColumn columnGrp_id;
            private DataColumn columnusrgrpmax_thread_id;
            public UsrFld_UserFoldersDataTable() : base("UsrFld_UserFolders") { }
            internal UsrFld_UserFoldersDataTable(DataTable table) : base(table) { }
            protected UsrFld_UserFoldersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new UsrFld_UserFoldersDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsrFld_UserFoldersRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "UsrFld_UserFoldersDataTable"); }
        }

        public partial class UsrFld_UserFoldersRow : OITDataRow {
            private UsrFld_UserFoldersDataTable tableUsrFld_UserFolders;
            internal UsrFld_UserFoldersRow(DataRowBuilder rb) : base(rb) { this.tableUsrFld_UserFolders = ((UsrFld_UserFoldersDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsrFldOpr_UserFolderOperationsDataTable : OITDataTable<UsrFldOpr_UserFolderOperationsRow> {
            private DataColumn columnOpr_id;
            private DataColumn columnRol_id;
            private DataColumn columnCom_id;
            private DataColumn columnGrp_id;
            private DataColumn columnUsr_id;
            private DataColumn columnRec_ID;
            private DataColumn columnusrgrpmax_thread_id;
            public UsrFldOpr_UserFolderOperationsDataTable() : base("UsrFldOpr_UserFolderOperations") { }
            internal UsrFldOpr_UserFolderOperationsDataTable(DataTable table) : base(table) { }
            protected UsrFldOpr_UserFolderOperationsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Opr_idColumn { get { return this.columnOpr_id; } }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new UsrFldOpr_UserFolderOperationsDataTable(); }
            internal override void InitVars() {
                this.columnOpr_id = base.Columns["Opr_id"];
                this.columnRol_id = base.Columns["Rol_id"];
                this.columnCom_id = base.Columns["Com_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnOpr_id = this.AddColumn("Opr_id", typeof(int));
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsrFldOpr_UserFolderOperationsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "UsrFldOpr_UserFolderOperationsDataTable"); }
        }

        public partial class UsrFldOpr_UserFolderOperationsRow : OITDataRow {
            private UsrFldOpr_UserFolderOperationsDataTable tableUsrFldOpr_UserFolderOperations;
            internal UsrFldOpr_UserFolderOperationsRow(DataRowBuilder rb) : base(rb) { this.tableUsrFldOpr_UserFolderOperations = ((UsrFldOpr_UserFolderOperationsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsrFldRol_UserFolderRolesDataTable : OITDataTable<UsrFldRol_UserFolderRolesRow> {
            private DataColumn columnCom_id;
            private DataColumn columnRol_id;
            private DataColumn columnGrp_id;
            private DataColumn columnUsr_id;
            private DataColumn columnRec_ID;
            private DataColumn columnusrgrpmax_thread_id;
            public UsrFldRol_UserFolderRolesDataTable() : base("UsrFldRol_UserFolderRoles") { }
            internal UsrFldRol_UserFolderRolesDataTable(DataTable table) : base(table) { }
            protected UsrFldRol_UserFolderRolesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Com_idColumn { get { return this.columnCom_id; } }
            public DataColumn Rol_idColumn { get { return this.columnRol_id; } }
            public DataColumn Grp_idColumn { get { return this.columnGrp_id; } }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn usrgrpmax_thread_idColumn { get { return this.columnusrgrpmax_thread_id; } }
            protected override DataTable CreateInstance() { return new UsrFldRol_UserFolderRolesDataTable(); }
            internal override void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnRol_id = base.Columns["Rol_id"];
                this.columnGrp_id = base.Columns["Grp_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnusrgrpmax_thread_id = base.Columns["usrgrpmax_thread_id"];
            }
            protected override void InitClass() {
                this.columnCom_id = this.AddColumn("Com_id", typeof(int));
                this.columnRol_id = this.AddColumn("Rol_id", typeof(int));
                this.columnGrp_id = this.AddColumn("Grp_id", typeof(int));
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnusrgrpmax_thread_id = this.AddColumn("usrgrpmax_thread_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsrFldRol_UserFolderRolesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "UsrFldRol_UserFolderRolesDataTable"); }
        }

        public partial class UsrFldRol_UserFolderRolesRow : OITDataRow {
            private UsrFldRol_UserFolderRolesDataTable tableUsrFldRol_UserFolderRoles;
            internal UsrFldRol_UserFolderRolesRow(DataRowBuilder rb) : base(rb) { this.tableUsrFldRol_UserFolderRoles = ((UsrFldRol_UserFolderRolesDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsrGrpMax_UserGroupMatrixDataTable : OITDataTable<UsrGrpMax_UserGroupMatrixRow> {
            public UsrGrpMax_UserGroupMatrixDataTable() : base("UsrGrpMax_UserGroupMatrix") { }
            internal UsrGrpMax_UserGroupMatrixDataTable(DataTable table) : base(table) { }
            protected UsrGrpMax_UserGroupMatrixDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            protected override DataTable CreateInstance() { return new UsrGrpMax_UserGroupMatrixDataTable(); }
            internal override void InitVars() {
            }
            protected override void InitClass() {
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsrGrpMax_UserGroupMatrixRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "UsrGrpMax_UserGroupMatrixDataTable"); }
        }

        public partial class UsrGrpMax_UserGroupMatrixRow : OITDataRow {
            private UsrGrpMax_UserGroupMatrixDataTable tableUsrGrpMax_UserGroupMatrix;
            internal UsrGrpMax_UserGroupMatrixRow(DataRowBuilder rb) : base(rb) { this.tableUsrGrpMax_UserGroupMatrix = ((UsrGrpMax_UserGroupMatrixDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsrProf_UsrProfileDataTable : OITDataTable<UsrProf_UsrProfileRow> {
            private DataColumn columnUsr_id;
            private DataColumn columnVar_id;
            public UsrProf_UsrProfileDataTable() : base("UsrProf_UsrProfile") { }
            internal UsrProf_UsrProfileDataTable(DataTable table) : base(table) { }
            protected UsrProf_UsrProfileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Usr_idColumn { get { return this.columnUsr_id; } }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            protected override DataTable CreateInstance() { return new UsrProf_UsrProfileDataTable(); }
            internal override void InitVars() {
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnVar_id = base.Columns["Var_id"];
            }
            protected override void InitClass() {
                this.columnUsr_id = this.AddColumn("Usr_id", typeof(int));
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsrProf_UsrProfileRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "UsrProf_UsrProfileDataTable"); }
        }

        public partial class UsrProf_UsrProfileRow : OITDataRow {
            private UsrProf_UsrProfileDataTable tableUsrProf_UsrProfile;
            internal UsrProf_UsrProfileRow(DataRowBuilder rb) : base(rb) { this.tableUsrProf_UsrProfile = ((UsrProf_UsrProfileDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class Var_VariablesDataTable : OITDataTable<Var_VariablesRow> {
            private DataColumn columnVar_id;
            private DataColumn columnVar_nm;
            private DataColumn columnVar_proftype;
            private DataColumn columnVar_default;
            public Var_VariablesDataTable() : base("Var_Variables") { }
            internal Var_VariablesDataTable(DataTable table) : base(table) { }
            protected Var_VariablesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            public DataColumn Var_nmColumn { get { return this.columnVar_nm; } }
            public DataColumn Var_proftypeColumn { get { return this.columnVar_proftype; } }
            public DataColumn Var_defaultColumn { get { return this.columnVar_default; } }
            public void AddVar_VariablesRow(Var_VariablesRow row) { this.Rows.Add(row); }
            public Var_VariablesRow NewVar_VariablesRow() { return ((Var_VariablesRow)(this.NewRow())); }
            public void RemoveVar_VariablesRow(Var_VariablesRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new Var_VariablesDataTable(); }
            internal override void InitVars() {
                this.columnVar_id = base.Columns["Var_id"];
                this.columnVar_nm = base.Columns["Var_nm"];
                this.columnVar_proftype = base.Columns["Var_proftype"];
                this.columnVar_default = base.Columns["Var_default"];
            }
            protected override void InitClass() {
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
                this.columnVar_nm = this.AddColumn("Var_nm", typeof(string));
                this.columnVar_proftype = this.AddColumn("Var_proftype", typeof(string));
                this.columnVar_default = this.AddColumn("Var_default", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Var_VariablesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "Var_VariablesDataTable"); }
        }

        public partial class Var_VariablesRow : OITDataRow {
            private Var_VariablesDataTable tableVar_Variables;
            internal Var_VariablesRow(DataRowBuilder rb) : base(rb) { this.tableVar_Variables = ((Var_VariablesDataTable)(this.Table)); }
            public int Var_id { get { return this.GetColumnValue<int>(this.tableVar_Variables.Var_idColumn); } set { this[this.tableVar_Variables.Var_idColumn] = value; } }
            public bool IsVar_idNull() { return this.IsNull(this.tableVar_Variables.Var_idColumn); }
            public void SetVar_idNull() { this[this.tableVar_Variables.Var_idColumn] = System.Convert.DBNull; }
            public string Var_nm { get { return this.GetColumnValue<string>(this.tableVar_Variables.Var_nmColumn); } set { this[this.tableVar_Variables.Var_nmColumn] = value; } }
            public bool IsVar_nmNull() { return this.IsNull(this.tableVar_Variables.Var_nmColumn); }
            public void SetVar_nmNull() { this[this.tableVar_Variables.Var_nmColumn] = System.Convert.DBNull; }
            public string Var_proftype { get { return this.GetColumnValue<string>(this.tableVar_Variables.Var_proftypeColumn); } set { this[this.tableVar_Variables.Var_proftypeColumn] = value; } }
            public bool IsVar_proftypeNull() { return this.IsNull(this.tableVar_Variables.Var_proftypeColumn); }
            public void SetVar_proftypeNull() { this[this.tableVar_Variables.Var_proftypeColumn] = System.Convert.DBNull; }
            public byte[] Var_default { get { return this.GetColumnValue<byte[]>(this.tableVar_Variables.Var_defaultColumn); } set { this[this.tableVar_Variables.Var_defaultColumn] = value; } }
            public bool IsVar_defaultNull() { return this.IsNull(this.tableVar_Variables.Var_defaultColumn); }
            public void SetVar_defaultNull() { this[this.tableVar_Variables.Var_defaultColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class VarVals_VariableValuesDataTable : OITDataTable<VarVals_VariableValuesRow> {
            private DataColumn columnVar_id;
            public VarVals_VariableValuesDataTable() : base("VarVals_VariableValues") { }
            internal VarVals_VariableValuesDataTable(DataTable table) : base(table) { }
            protected VarVals_VariableValuesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Var_idColumn { get { return this.columnVar_id; } }
            protected override DataTable CreateInstance() { return new VarVals_VariableValuesDataTable(); }
            internal override void InitVars() {
                this.columnVar_id = base.Columns["Var_id"];
            }
            protected override void InitClass() {
                this.columnVar_id = this.AddColumn("Var_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VarVals_VariableValuesRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraMaster.GetTypedTableSchema(xs, "VarVals_VariableValuesDataTable"); }
        }

        public partial class VarVals_VariableValuesRow : OITDataRow {
            private VarVals_VariableValuesDataTable tableVarVals_VariableValues;
            internal VarVals_VariableValuesRow(DataRowBuilder rb) : base(rb) { this.tableVarVals_VariableValues = ((VarVals_VariableValuesDataTable)(this.Table)); }
        }

    }
}
