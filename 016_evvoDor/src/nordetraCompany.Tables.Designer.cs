namespace evvoDor {
    using System;
    using System.Data;
    using System.Xml.Schema;
    using System.ComponentModel;

    public partial class nordetraCompany : DataSet {
        private TCmnDatatypeDataTable tableTCmnDatatype;
        private TDmsFldrDoctypeDataTable tableTDmsFldrDoctype;
        private TCmnDmnDataTable tableTCmnDmn;
        private TCmnDmnvalDataTable tableTCmnDmnval;
        private TDmsAtrDataTable tableTDmsAtr;
        private TDmsDocAtrDataTable tableTDmsDocAtr;
        private TDmsDocAtrValCharDataTable tableTDmsDocAtrValChar;
        private TDmsDocAtrValDttiDataTable tableTDmsDocAtrValDtti;
        private TDmsDocAtrValNumDataTable tableTDmsDocAtrValNum;
        private TDmsDocAtrValStrDataTable tableTDmsDocAtrValStr;
        private TDmsDoctypeDataTable tableTDmsDoctype;
        private TDmsDoctypeAtrDataTable tableTDmsDoctypeAtr;
        private OIT_FolderDataTable tableOIT_Folder;
        private OIT_FileDataTable tableOIT_File;
        private OIT_Folder_File_KeywordsDataTable tableOIT_Folder_File_Keywords;
        private OIT_KeywordDataTable tableOIT_Keyword;
        private OIT_KeywordCategoryDataTable tableOIT_KeywordCategory;
        private OIT_IconDataTable tableOIT_Icon;
        private TDmsDoctypeArchDataTable tableTDmsDoctypeArch;
        private OIT_FolderLiveDataTable tableOIT_FolderLive;
        private OIT_FolderDeletedDataTable tableOIT_FolderDeleted;
        private OIT_FolderRecycledDataTable tableOIT_FolderRecycled;
        private OIT_FolderArchivedDataTable tableOIT_FolderArchived;
        private OIT_FileLiveDataTable tableOIT_FileLive;
        private OIT_FileDeletedDataTable tableOIT_FileDeleted;
        private OIT_FileRecycledDataTable tableOIT_FileRecycled;
        private OIT_FileArchivedDataTable tableOIT_FileArchived;
        private oit_FileForArchiveDataTable tableoit_FileForArchive;
        private oit_FolderForArchiveDataTable tableoit_FolderForArchive;
        private DataRelation relationFolders_associated_with_this_DocumentType;
        private DataRelation relationDatatype_of_this_Domain;
        private DataRelation relationDatatype_of_this_Value;
        private DataRelation relationList_of_values_of_this_Domain;
        private DataRelation relationDatatype_of_this_Attribute;
        private DataRelation relationDomain_associated_with_this_Attribute;
        private DataRelation relationFiles_referring_this_Attribute;
        private DataRelation relationBoolean_Value_associated_with_this_Attribute;
        private DataRelation relationDateTime_Value_associated_with_the_Attribute;
        private DataRelation relationNumeric_Value_associated_with_the_Attribute;
        private DataRelation relationString_Value_associated_with_the_Attribute;
        private DataRelation relationAttributes_of_this_DocumentType;
        private DataRelation relationDocumentTypes_referring_this_Attribute;
        private DataRelation relationFK__OIT_Folde__Folde__3C69FB99;
        private DataRelation relationFK__OIT_Folde__Old_P__3B75D760;
        private DataRelation relationDocumentTypes_associated_with_this_Folder;
        private DataRelation relationFK__OIT_File__Copy_o__3F466844;
        private DataRelation relationAttributes_of_this_File;
        private DataRelation relationFK__OIT_File__Folder__412EB0B6;
        private DataRelation relationFK__OIT_File__Old_Fo__403A8C7D;
        private DataRelation relationFK_OIT_File_TDmsDoctype;
        private DataRelation relationFK__OIT_Folde__File___440B1D61;
        private DataRelation relationFK__OIT_Folde__Folde__4316F928;
        private DataRelation relationFK__OIT_Folde__Keywo__4222D4EF;
        private DataRelation relationFK__OIT_Keywo__Keywo__3E52440B;
        private DataRelation relationFK__OIT_Icon__Parent__398D8EEE;
        private DataRelation relationFK__OIT_Folde__Icon___3A81B327;
        private DataRelation relationFK_OIT_FolderLive_001;
        private DataRelation relationFK_OIT_FolderDeleted_001;
        private DataRelation relationFK_OIT_FolderRecycled_001;
        private DataRelation relationFK_OIT_FolderArchived_001;
        private DataRelation relationFK_OIT_FileLive_001;
        private DataRelation relationFK_OIT_FileDeleted_001;
        private DataRelation relationFK_OIT_FileRecycled_001;
        private DataRelation relationFK_OIT_FileArchived_001;
        private DataRelation relationFK_oit_FileForArchive_001;
        private DataRelation relationFK_oit_FolderForArchive_001;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        public nordetraCompany() {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        public TCmnDatatypeDataTable TCmnDatatype { get { return this.tableTCmnDatatype; } }
        public TDmsFldrDoctypeDataTable TDmsFldrDoctype { get { return this.tableTDmsFldrDoctype; } }
        public TCmnDmnDataTable TCmnDmn { get { return this.tableTCmnDmn; } }
        public TCmnDmnvalDataTable TCmnDmnval { get { return this.tableTCmnDmnval; } }
        public TDmsAtrDataTable TDmsAtr { get { return this.tableTDmsAtr; } }
        public TDmsDocAtrDataTable TDmsDocAtr { get { return this.tableTDmsDocAtr; } }
        public TDmsDocAtrValCharDataTable TDmsDocAtrValChar { get { return this.tableTDmsDocAtrValChar; } }
        public TDmsDocAtrValDttiDataTable TDmsDocAtrValDtti { get { return this.tableTDmsDocAtrValDtti; } }
        public TDmsDocAtrValNumDataTable TDmsDocAtrValNum { get { return this.tableTDmsDocAtrValNum; } }
        public TDmsDocAtrValStrDataTable TDmsDocAtrValStr { get { return this.tableTDmsDocAtrValStr; } }
        public TDmsDoctypeDataTable TDmsDoctype { get { return this.tableTDmsDoctype; } }
        public TDmsDoctypeAtrDataTable TDmsDoctypeAtr { get { return this.tableTDmsDoctypeAtr; } }
        public OIT_FolderDataTable OIT_Folder { get { return this.tableOIT_Folder; } }
        public OIT_FileDataTable OIT_File { get { return this.tableOIT_File; } }
        public OIT_Folder_File_KeywordsDataTable OIT_Folder_File_Keywords { get { return this.tableOIT_Folder_File_Keywords; } }
        public OIT_KeywordDataTable OIT_Keyword { get { return this.tableOIT_Keyword; } }
        public OIT_KeywordCategoryDataTable OIT_KeywordCategory { get { return this.tableOIT_KeywordCategory; } }
        public OIT_IconDataTable OIT_Icon { get { return this.tableOIT_Icon; } }
        public TDmsDoctypeArchDataTable TDmsDoctypeArch { get { return this.tableTDmsDoctypeArch; } }
        public OIT_FolderLiveDataTable OIT_FolderLive { get { return this.tableOIT_FolderLive; } }
        public OIT_FolderDeletedDataTable OIT_FolderDeleted { get { return this.tableOIT_FolderDeleted; } }
        public OIT_FolderRecycledDataTable OIT_FolderRecycled { get { return this.tableOIT_FolderRecycled; } }
        public OIT_FolderArchivedDataTable OIT_FolderArchived { get { return this.tableOIT_FolderArchived; } }
        public OIT_FileLiveDataTable OIT_FileLive { get { return this.tableOIT_FileLive; } }
        public OIT_FileDeletedDataTable OIT_FileDeleted { get { return this.tableOIT_FileDeleted; } }
        public OIT_FileRecycledDataTable OIT_FileRecycled { get { return this.tableOIT_FileRecycled; } }
        public OIT_FileArchivedDataTable OIT_FileArchived { get { return this.tableOIT_FileArchived; } }
        public oit_FileForArchiveDataTable oit_FileForArchive { get { return this.tableoit_FileForArchive; } }
        public oit_FolderForArchiveDataTable oit_FolderForArchive { get { return this.tableoit_FolderForArchive; } }
        public override SchemaSerializationMode SchemaSerializationMode { get { return this._schemaSerializationMode; } set { this._schemaSerializationMode = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables { get { return base.Tables; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations { get { return base.Relations; } }
        protected override void InitializeDerivedDataSet() { this.BeginInit(); this.InitClass(); this.EndInit(); }
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == CollectionChangeAction.Remove)) { this.InitVars(); }
        }
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            nordetraCompany ds = new nordetraCompany();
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
            nordetraCompany ds = new nordetraCompany();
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
        public partial class TCmnDatatypeDataTable : OITDataTable<TCmnDatatypeRow> {
            private DataColumn columnDatatype_id;
            private DataColumn columnDatatype_name;
            public TCmnDatatypeDataTable() : base("TCmnDatatype") { }
            internal TCmnDatatypeDataTable(DataTable table) : base(table) { }
            protected TCmnDatatypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Datatype_idColumn { get { return this.columnDatatype_id; } }
            public DataColumn Datatype_nameColumn { get { return this.columnDatatype_name; } }
            public void AddTCmnDatatypeRow(TCmnDatatypeRow row) { this.Rows.Add(row); }
            public TCmnDatatypeRow NewTCmnDatatypeRow() { return ((TCmnDatatypeRow)(this.NewRow())); }
            public void RemoveTCmnDatatypeRow(TCmnDatatypeRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TCmnDatatypeDataTable(); }
            internal override void InitVars() {
                this.columnDatatype_id = base.Columns["Datatype_id"];
                this.columnDatatype_name = base.Columns["Datatype_name"];
            }
            protected override void InitClass() {
                this.columnDatatype_id = this.AddColumn("Datatype_id", typeof(int));
                this.columnDatatype_name = this.AddColumn("Datatype_name", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TCmnDatatypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TCmnDatatypeDataTable"); }
        }

        public partial class TCmnDatatypeRow : OITDataRow {
            private TCmnDatatypeDataTable tableTCmnDatatype;
            internal TCmnDatatypeRow(DataRowBuilder rb) : base(rb) { this.tableTCmnDatatype = ((TCmnDatatypeDataTable)(this.Table)); }
            public int Datatype_id { get { return this.GetColumnValue<int>(this.tableTCmnDatatype.Datatype_idColumn); } set { this[this.tableTCmnDatatype.Datatype_idColumn] = value; } }
            public bool IsDatatype_idNull() { return this.IsNull(this.tableTCmnDatatype.Datatype_idColumn); }
            public void SetDatatype_idNull() { this[this.tableTCmnDatatype.Datatype_idColumn] = System.Convert.DBNull; }
            public string Datatype_name { get { return this.GetColumnValue<string>(this.tableTCmnDatatype.Datatype_nameColumn); } set { this[this.tableTCmnDatatype.Datatype_nameColumn] = value; } }
            public bool IsDatatype_nameNull() { return this.IsNull(this.tableTCmnDatatype.Datatype_nameColumn); }
            public void SetDatatype_nameNull() { this[this.tableTCmnDatatype.Datatype_nameColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsFldrDoctypeDataTable : OITDataTable<TDmsFldrDoctypeRow> {
            private DataColumn columnDoctype_id;
            private DataColumn columnRec_id;
            public TDmsFldrDoctypeDataTable() : base("TDmsFldrDoctype") { }
            internal TDmsFldrDoctypeDataTable(DataTable table) : base(table) { }
            protected TDmsFldrDoctypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Doctype_idColumn { get { return this.columnDoctype_id; } }
            public DataColumn Rec_idColumn { get { return this.columnRec_id; } }
            public void AddTDmsFldrDoctypeRow(TDmsFldrDoctypeRow row) { this.Rows.Add(row); }
            public TDmsFldrDoctypeRow NewTDmsFldrDoctypeRow() { return ((TDmsFldrDoctypeRow)(this.NewRow())); }
            public void RemoveTDmsFldrDoctypeRow(TDmsFldrDoctypeRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsFldrDoctypeDataTable(); }
            internal override void InitVars() {
                this.columnDoctype_id = base.Columns["Doctype_id"];
                this.columnRec_id = base.Columns["Rec_id"];
            }
            protected override void InitClass() {
                this.columnDoctype_id = this.AddColumn("Doctype_id", typeof(int));
                this.columnRec_id = this.AddColumn("Rec_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsFldrDoctypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsFldrDoctypeDataTable"); }
        }

        public partial class TDmsFldrDoctypeRow : OITDataRow {
            private TDmsFldrDoctypeDataTable tableTDmsFldrDoctype;
            internal TDmsFldrDoctypeRow(DataRowBuilder rb) : base(rb) { this.tableTDmsFldrDoctype = ((TDmsFldrDoctypeDataTable)(this.Table)); }
            public int Doctype_id { get { return this.GetColumnValue<int>(this.tableTDmsFldrDoctype.Doctype_idColumn); } set { this[this.tableTDmsFldrDoctype.Doctype_idColumn] = value; } }
            public bool IsDoctype_idNull() { return this.IsNull(this.tableTDmsFldrDoctype.Doctype_idColumn); }
            public void SetDoctype_idNull() { this[this.tableTDmsFldrDoctype.Doctype_idColumn] = System.Convert.DBNull; }
            public int Rec_id { get { return this.GetColumnValue<int>(this.tableTDmsFldrDoctype.Rec_idColumn); } set { this[this.tableTDmsFldrDoctype.Rec_idColumn] = value; } }
            public bool IsRec_idNull() { return this.IsNull(this.tableTDmsFldrDoctype.Rec_idColumn); }
            public void SetRec_idNull() { this[this.tableTDmsFldrDoctype.Rec_idColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TCmnDmnDataTable : OITDataTable<TCmnDmnRow> {
            private DataColumn columnDatatype_id;
            private DataColumn columnDmn_id;
            private DataColumn columnDmn_name;
            private DataColumn columnts;
            public TCmnDmnDataTable() : base("TCmnDmn") { }
            internal TCmnDmnDataTable(DataTable table) : base(table) { }
            protected TCmnDmnDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Datatype_idColumn { get { return this.columnDatatype_id; } }
            public DataColumn Dmn_idColumn { get { return this.columnDmn_id; } }
            public DataColumn Dmn_nameColumn { get { return this.columnDmn_name; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTCmnDmnRow(TCmnDmnRow row) { this.Rows.Add(row); }
            public TCmnDmnRow NewTCmnDmnRow() { return ((TCmnDmnRow)(this.NewRow())); }
            public void RemoveTCmnDmnRow(TCmnDmnRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TCmnDmnDataTable(); }
            internal override void InitVars() {
                this.columnDatatype_id = base.Columns["Datatype_id"];
                this.columnDmn_id = base.Columns["Dmn_id"];
                this.columnDmn_name = base.Columns["Dmn_name"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDatatype_id = this.AddColumn("Datatype_id", typeof(int));
                this.columnDmn_id = this.AddColumn("Dmn_id", typeof(int));
                this.columnDmn_id.AutoIncrement = true; this.columnDmn_id.AutoIncrementSeed = -1; this.columnDmn_id.AutoIncrementStep = -1;
                this.columnDmn_name = this.AddColumn("Dmn_name", typeof(string));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TCmnDmnRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TCmnDmnDataTable"); }
        }

        public partial class TCmnDmnRow : OITDataRow {
            private TCmnDmnDataTable tableTCmnDmn;
            internal TCmnDmnRow(DataRowBuilder rb) : base(rb) { this.tableTCmnDmn = ((TCmnDmnDataTable)(this.Table)); }
            public int Datatype_id { get { return this.GetColumnValue<int>(this.tableTCmnDmn.Datatype_idColumn); } set { this[this.tableTCmnDmn.Datatype_idColumn] = value; } }
            public bool IsDatatype_idNull() { return this.IsNull(this.tableTCmnDmn.Datatype_idColumn); }
            public void SetDatatype_idNull() { this[this.tableTCmnDmn.Datatype_idColumn] = System.Convert.DBNull; }
            public int Dmn_id { get { return this.GetColumnValue<int>(this.tableTCmnDmn.Dmn_idColumn); } set { this[this.tableTCmnDmn.Dmn_idColumn] = value; } }
            public bool IsDmn_idNull() { return this.IsNull(this.tableTCmnDmn.Dmn_idColumn); }
            public void SetDmn_idNull() { this[this.tableTCmnDmn.Dmn_idColumn] = System.Convert.DBNull; }
            public string Dmn_name { get { return this.GetColumnValue<string>(this.tableTCmnDmn.Dmn_nameColumn); } set { this[this.tableTCmnDmn.Dmn_nameColumn] = value; } }
            public bool IsDmn_nameNull() { return this.IsNull(this.tableTCmnDmn.Dmn_nameColumn); }
            public void SetDmn_nameNull() { this[this.tableTCmnDmn.Dmn_nameColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTCmnDmn.tsColumn); } set { this[this.tableTCmnDmn.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTCmnDmn.tsColumn); }
            public void SettsNull() { this[this.tableTCmnDmn.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TCmnDmnvalDataTable : OITDataTable<TCmnDmnvalRow> {
            private DataColumn columnDatatype_id;
            private DataColumn columnDmn_id;
            private DataColumn columnDmnval_id;
            private DataColumn columnvalGeneric;
            private DataColumn columnts;
            public TCmnDmnvalDataTable() : base("TCmnDmnval") { }
            internal TCmnDmnvalDataTable(DataTable table) : base(table) { }
            protected TCmnDmnvalDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Datatype_idColumn { get { return this.columnDatatype_id; } }
            public DataColumn Dmn_idColumn { get { return this.columnDmn_id; } }
            public DataColumn Dmnval_idColumn { get { return this.columnDmnval_id; } }
            public DataColumn valGenericColumn { get { return this.columnvalGeneric; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTCmnDmnvalRow(TCmnDmnvalRow row) { this.Rows.Add(row); }
            public TCmnDmnvalRow NewTCmnDmnvalRow() { return ((TCmnDmnvalRow)(this.NewRow())); }
            public void RemoveTCmnDmnvalRow(TCmnDmnvalRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TCmnDmnvalDataTable(); }
            internal override void InitVars() {
                this.columnDatatype_id = base.Columns["Datatype_id"];
                this.columnDmn_id = base.Columns["Dmn_id"];
                this.columnDmnval_id = base.Columns["Dmnval_id"];
                this.columnvalGeneric = base.Columns["valGeneric"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDatatype_id = this.AddColumn("Datatype_id", typeof(int));
                this.columnDmn_id = this.AddColumn("Dmn_id", typeof(int));
                this.columnDmnval_id = this.AddColumn("Dmnval_id", typeof(int));
                this.columnvalGeneric = this.AddColumn("valGeneric", typeof(string));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TCmnDmnvalRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TCmnDmnvalDataTable"); }
        }

        public partial class TCmnDmnvalRow : OITDataRow {
            private TCmnDmnvalDataTable tableTCmnDmnval;
            internal TCmnDmnvalRow(DataRowBuilder rb) : base(rb) { this.tableTCmnDmnval = ((TCmnDmnvalDataTable)(this.Table)); }
            public int Datatype_id { get { return this.GetColumnValue<int>(this.tableTCmnDmnval.Datatype_idColumn); } set { this[this.tableTCmnDmnval.Datatype_idColumn] = value; } }
            public bool IsDatatype_idNull() { return this.IsNull(this.tableTCmnDmnval.Datatype_idColumn); }
            public void SetDatatype_idNull() { this[this.tableTCmnDmnval.Datatype_idColumn] = System.Convert.DBNull; }
            public int Dmn_id { get { return this.GetColumnValue<int>(this.tableTCmnDmnval.Dmn_idColumn); } set { this[this.tableTCmnDmnval.Dmn_idColumn] = value; } }
            public bool IsDmn_idNull() { return this.IsNull(this.tableTCmnDmnval.Dmn_idColumn); }
            public void SetDmn_idNull() { this[this.tableTCmnDmnval.Dmn_idColumn] = System.Convert.DBNull; }
            public int Dmnval_id { get { return this.GetColumnValue<int>(this.tableTCmnDmnval.Dmnval_idColumn); } set { this[this.tableTCmnDmnval.Dmnval_idColumn] = value; } }
            public bool IsDmnval_idNull() { return this.IsNull(this.tableTCmnDmnval.Dmnval_idColumn); }
            public void SetDmnval_idNull() { this[this.tableTCmnDmnval.Dmnval_idColumn] = System.Convert.DBNull; }
            public string valGeneric { get { return this.GetColumnValue<string>(this.tableTCmnDmnval.valGenericColumn); } set { this[this.tableTCmnDmnval.valGenericColumn] = value; } }
            public bool IsvalGenericNull() { return this.IsNull(this.tableTCmnDmnval.valGenericColumn); }
            public void SetvalGenericNull() { this[this.tableTCmnDmnval.valGenericColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTCmnDmnval.tsColumn); } set { this[this.tableTCmnDmnval.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTCmnDmnval.tsColumn); }
            public void SettsNull() { this[this.tableTCmnDmnval.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsAtrDataTable : OITDataTable<TDmsAtrRow> {
            private DataColumn columnDatatype_id;
            private DataColumn columnDmn_id;
            private DataColumn columnAtr_id;
            private DataColumn columnAtr_name;
            private DataColumn columnregExpr;
            private DataColumn columnAtr_hint;
            private DataColumn columnisActive;
            private DataColumn columnts;
            public TDmsAtrDataTable() : base("TDmsAtr") { }
            internal TDmsAtrDataTable(DataTable table) : base(table) { }
            protected TDmsAtrDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Datatype_idColumn { get { return this.columnDatatype_id; } }
            public DataColumn Dmn_idColumn { get { return this.columnDmn_id; } }
            public DataColumn Atr_idColumn { get { return this.columnAtr_id; } }
            public DataColumn Atr_nameColumn { get { return this.columnAtr_name; } }
            public DataColumn regExprColumn { get { return this.columnregExpr; } }
            public DataColumn Atr_hintColumn { get { return this.columnAtr_hint; } }
            public DataColumn isActiveColumn { get { return this.columnisActive; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTDmsAtrRow(TDmsAtrRow row) { this.Rows.Add(row); }
            public TDmsAtrRow NewTDmsAtrRow() { return ((TDmsAtrRow)(this.NewRow())); }
            public void RemoveTDmsAtrRow(TDmsAtrRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsAtrDataTable(); }
            internal override void InitVars() {
                this.columnDatatype_id = base.Columns["Datatype_id"];
                this.columnDmn_id = base.Columns["Dmn_id"];
                this.columnAtr_id = base.Columns["Atr_id"];
                this.columnAtr_name = base.Columns["Atr_name"];
                this.columnregExpr = base.Columns["regExpr"];
                this.columnAtr_hint = base.Columns["Atr_hint"];
                this.columnisActive = base.Columns["isActive"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDatatype_id = this.AddColumn("Datatype_id", typeof(int));
                this.columnDmn_id = this.AddColumn("Dmn_id", typeof(int));
                this.columnAtr_id = this.AddColumn("Atr_id", typeof(int));
                this.columnAtr_id.AutoIncrement = true; this.columnAtr_id.AutoIncrementSeed = -1; this.columnAtr_id.AutoIncrementStep = -1;
                this.columnAtr_name = this.AddColumn("Atr_name", typeof(string));
                this.columnregExpr = this.AddColumn("regExpr", typeof(string));
                this.columnAtr_hint = this.AddColumn("Atr_hint", typeof(string));
                this.columnisActive = this.AddColumn("isActive", typeof(bool));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsAtrRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsAtrDataTable"); }
        }

        public partial class TDmsAtrRow : OITDataRow {
            private TDmsAtrDataTable tableTDmsAtr;
            internal TDmsAtrRow(DataRowBuilder rb) : base(rb) { this.tableTDmsAtr = ((TDmsAtrDataTable)(this.Table)); }
            public int Datatype_id { get { return this.GetColumnValue<int>(this.tableTDmsAtr.Datatype_idColumn); } set { this[this.tableTDmsAtr.Datatype_idColumn] = value; } }
            public bool IsDatatype_idNull() { return this.IsNull(this.tableTDmsAtr.Datatype_idColumn); }
            public void SetDatatype_idNull() { this[this.tableTDmsAtr.Datatype_idColumn] = System.Convert.DBNull; }
            public int Dmn_id { get { return this.GetColumnValue<int>(this.tableTDmsAtr.Dmn_idColumn); } set { this[this.tableTDmsAtr.Dmn_idColumn] = value; } }
            public bool IsDmn_idNull() { return this.IsNull(this.tableTDmsAtr.Dmn_idColumn); }
            public void SetDmn_idNull() { this[this.tableTDmsAtr.Dmn_idColumn] = System.Convert.DBNull; }
            public int Atr_id { get { return this.GetColumnValue<int>(this.tableTDmsAtr.Atr_idColumn); } set { this[this.tableTDmsAtr.Atr_idColumn] = value; } }
            public bool IsAtr_idNull() { return this.IsNull(this.tableTDmsAtr.Atr_idColumn); }
            public void SetAtr_idNull() { this[this.tableTDmsAtr.Atr_idColumn] = System.Convert.DBNull; }
            public string Atr_name { get { return this.GetColumnValue<string>(this.tableTDmsAtr.Atr_nameColumn); } set { this[this.tableTDmsAtr.Atr_nameColumn] = value; } }
            public bool IsAtr_nameNull() { return this.IsNull(this.tableTDmsAtr.Atr_nameColumn); }
            public void SetAtr_nameNull() { this[this.tableTDmsAtr.Atr_nameColumn] = System.Convert.DBNull; }
            public string regExpr { get { return this.GetColumnValue<string>(this.tableTDmsAtr.regExprColumn); } set { this[this.tableTDmsAtr.regExprColumn] = value; } }
            public bool IsregExprNull() { return this.IsNull(this.tableTDmsAtr.regExprColumn); }
            public void SetregExprNull() { this[this.tableTDmsAtr.regExprColumn] = System.Convert.DBNull; }
            public string Atr_hint { get { return this.GetColumnValue<string>(this.tableTDmsAtr.Atr_hintColumn); } set { this[this.tableTDmsAtr.Atr_hintColumn] = value; } }
            public bool IsAtr_hintNull() { return this.IsNull(this.tableTDmsAtr.Atr_hintColumn); }
            public void SetAtr_hintNull() { this[this.tableTDmsAtr.Atr_hintColumn] = System.Convert.DBNull; }
            public bool isActive { get { return this.GetColumnValue<bool>(this.tableTDmsAtr.isActiveColumn); } set { this[this.tableTDmsAtr.isActiveColumn] = value; } }
            public bool IsisActiveNull() { return this.IsNull(this.tableTDmsAtr.isActiveColumn); }
            public void SetisActiveNull() { this[this.tableTDmsAtr.isActiveColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTDmsAtr.tsColumn); } set { this[this.tableTDmsAtr.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTDmsAtr.tsColumn); }
            public void SettsNull() { this[this.tableTDmsAtr.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDocAtrDataTable : OITDataTable<TDmsDocAtrRow> {
            private DataColumn columnAtr_id;
            private DataColumn columnDocAtr_id;
            private DataColumn columnRec_id;
            public TDmsDocAtrDataTable() : base("TDmsDocAtr") { }
            internal TDmsDocAtrDataTable(DataTable table) : base(table) { }
            protected TDmsDocAtrDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Atr_idColumn { get { return this.columnAtr_id; } }
            public DataColumn DocAtr_idColumn { get { return this.columnDocAtr_id; } }
            public DataColumn Rec_idColumn { get { return this.columnRec_id; } }
            public void AddTDmsDocAtrRow(TDmsDocAtrRow row) { this.Rows.Add(row); }
            public TDmsDocAtrRow NewTDmsDocAtrRow() { return ((TDmsDocAtrRow)(this.NewRow())); }
            public void RemoveTDmsDocAtrRow(TDmsDocAtrRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsDocAtrDataTable(); }
            internal override void InitVars() {
                this.columnAtr_id = base.Columns["Atr_id"];
                this.columnDocAtr_id = base.Columns["DocAtr_id"];
                this.columnRec_id = base.Columns["Rec_id"];
            }
            protected override void InitClass() {
                this.columnAtr_id = this.AddColumn("Atr_id", typeof(int));
                this.columnDocAtr_id = this.AddColumn("DocAtr_id", typeof(int));
                this.columnRec_id = this.AddColumn("Rec_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDocAtrRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDocAtrDataTable"); }
        }

        public partial class TDmsDocAtrRow : OITDataRow {
            private TDmsDocAtrDataTable tableTDmsDocAtr;
            internal TDmsDocAtrRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDocAtr = ((TDmsDocAtrDataTable)(this.Table)); }
            public int Atr_id { get { return this.GetColumnValue<int>(this.tableTDmsDocAtr.Atr_idColumn); } set { this[this.tableTDmsDocAtr.Atr_idColumn] = value; } }
            public bool IsAtr_idNull() { return this.IsNull(this.tableTDmsDocAtr.Atr_idColumn); }
            public void SetAtr_idNull() { this[this.tableTDmsDocAtr.Atr_idColumn] = System.Convert.DBNull; }
            public int DocAtr_id { get { return this.GetColumnValue<int>(this.tableTDmsDocAtr.DocAtr_idColumn); } set { this[this.tableTDmsDocAtr.DocAtr_idColumn] = value; } }
            public bool IsDocAtr_idNull() { return this.IsNull(this.tableTDmsDocAtr.DocAtr_idColumn); }
            public void SetDocAtr_idNull() { this[this.tableTDmsDocAtr.DocAtr_idColumn] = System.Convert.DBNull; }
            public int Rec_id { get { return this.GetColumnValue<int>(this.tableTDmsDocAtr.Rec_idColumn); } set { this[this.tableTDmsDocAtr.Rec_idColumn] = value; } }
            public bool IsRec_idNull() { return this.IsNull(this.tableTDmsDocAtr.Rec_idColumn); }
            public void SetRec_idNull() { this[this.tableTDmsDocAtr.Rec_idColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDocAtrValCharDataTable : OITDataTable<TDmsDocAtrValCharRow> {
            private DataColumn columnDocAtr_id;
            public TDmsDocAtrValCharDataTable() : base("TDmsDocAtrValChar") { }
            internal TDmsDocAtrValCharDataTable(DataTable table) : base(table) { }
            protected TDmsDocAtrValCharDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn DocAtr_idColumn { get { return this.columnDocAtr_id; } }
            protected override DataTable CreateInstance() { return new TDmsDocAtrValCharDataTable(); }
            internal override void InitVars() {
                this.columnDocAtr_id = base.Columns["DocAtr_id"];
            }
            protected override void InitClass() {
                this.columnDocAtr_id = this.AddColumn("DocAtr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDocAtrValCharRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDocAtrValCharDataTable"); }
        }

        public partial class TDmsDocAtrValCharRow : OITDataRow {
            private TDmsDocAtrValCharDataTable tableTDmsDocAtrValChar;
            internal TDmsDocAtrValCharRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDocAtrValChar = ((TDmsDocAtrValCharDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDocAtrValDttiDataTable : OITDataTable<TDmsDocAtrValDttiRow> {
            private DataColumn columnDocAtr_id;
            public TDmsDocAtrValDttiDataTable() : base("TDmsDocAtrValDtti") { }
            internal TDmsDocAtrValDttiDataTable(DataTable table) : base(table) { }
            protected TDmsDocAtrValDttiDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn DocAtr_idColumn { get { return this.columnDocAtr_id; } }
            protected override DataTable CreateInstance() { return new TDmsDocAtrValDttiDataTable(); }
            internal override void InitVars() {
                this.columnDocAtr_id = base.Columns["DocAtr_id"];
            }
            protected override void InitClass() {
                this.columnDocAtr_id = this.AddColumn("DocAtr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDocAtrValDttiRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDocAtrValDttiDataTable"); }
        }

        public partial class TDmsDocAtrValDttiRow : OITDataRow {
            private TDmsDocAtrValDttiDataTable tableTDmsDocAtrValDtti;
            internal TDmsDocAtrValDttiRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDocAtrValDtti = ((TDmsDocAtrValDttiDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDocAtrValNumDataTable : OITDataTable<TDmsDocAtrValNumRow> {
            private DataColumn columnDocAtr_id;
            public TDmsDocAtrValNumDataTable() : base("TDmsDocAtrValNum") { }
            internal TDmsDocAtrValNumDataTable(DataTable table) : base(table) { }
            protected TDmsDocAtrValNumDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn DocAtr_idColumn { get { return this.columnDocAtr_id; } }
            protected override DataTable CreateInstance() { return new TDmsDocAtrValNumDataTable(); }
            internal override void InitVars() {
                this.columnDocAtr_id = base.Columns["DocAtr_id"];
            }
            protected override void InitClass() {
                this.columnDocAtr_id = this.AddColumn("DocAtr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDocAtrValNumRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDocAtrValNumDataTable"); }
        }

        public partial class TDmsDocAtrValNumRow : OITDataRow {
            private TDmsDocAtrValNumDataTable tableTDmsDocAtrValNum;
            internal TDmsDocAtrValNumRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDocAtrValNum = ((TDmsDocAtrValNumDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDocAtrValStrDataTable : OITDataTable<TDmsDocAtrValStrRow> {
            private DataColumn columnDocAtr_id;
            public TDmsDocAtrValStrDataTable() : base("TDmsDocAtrValStr") { }
            internal TDmsDocAtrValStrDataTable(DataTable table) : base(table) { }
            protected TDmsDocAtrValStrDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn DocAtr_idColumn { get { return this.columnDocAtr_id; } }
            protected override DataTable CreateInstance() { return new TDmsDocAtrValStrDataTable(); }
            internal override void InitVars() {
                this.columnDocAtr_id = base.Columns["DocAtr_id"];
            }
            protected override void InitClass() {
                this.columnDocAtr_id = this.AddColumn("DocAtr_id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDocAtrValStrRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDocAtrValStrDataTable"); }
        }

        public partial class TDmsDocAtrValStrRow : OITDataRow {
            private TDmsDocAtrValStrDataTable tableTDmsDocAtrValStr;
            internal TDmsDocAtrValStrRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDocAtrValStr = ((TDmsDocAtrValStrDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDoctypeDataTable : OITDataTable<TDmsDoctypeRow> {
            private DataColumn columnDoctype_id;
            private DataColumn columnDoctype_name;
            private DataColumn columnnamingExpr;
            private DataColumn columnexprAttachType;
            private DataColumn columnisNameModifiable;
            private DataColumn columnisActive;
            private DataColumn columnts;
            public TDmsDoctypeDataTable() : base("TDmsDoctype") { }
            internal TDmsDoctypeDataTable(DataTable table) : base(table) { }
            protected TDmsDoctypeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Doctype_idColumn { get { return this.columnDoctype_id; } }
            public DataColumn Doctype_nameColumn { get { return this.columnDoctype_name; } }
            public DataColumn namingExprColumn { get { return this.columnnamingExpr; } }
            public DataColumn exprAttachTypeColumn { get { return this.columnexprAttachType; } }
            public DataColumn isNameModifiableColumn { get { return this.columnisNameModifiable; } }
            public DataColumn isActiveColumn { get { return this.columnisActive; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTDmsDoctypeRow(TDmsDoctypeRow row) { this.Rows.Add(row); }
            public TDmsDoctypeRow NewTDmsDoctypeRow() { return ((TDmsDoctypeRow)(this.NewRow())); }
            public void RemoveTDmsDoctypeRow(TDmsDoctypeRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsDoctypeDataTable(); }
            internal override void InitVars() {
                this.columnDoctype_id = base.Columns["Doctype_id"];
                this.columnDoctype_name = base.Columns["Doctype_name"];
                this.columnnamingExpr = base.Columns["namingExpr"];
                this.columnexprAttachType = base.Columns["exprAttachType"];
                this.columnisNameModifiable = base.Columns["isNameModifiable"];
                this.columnisActive = base.Columns["isActive"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDoctype_id = this.AddColumn("Doctype_id", typeof(int));
                this.columnDoctype_id.AutoIncrement = true; this.columnDoctype_id.AutoIncrementSeed = -1; this.columnDoctype_id.AutoIncrementStep = -1;
                this.columnDoctype_name = this.AddColumn("Doctype_name", typeof(string));
                this.columnnamingExpr = this.AddColumn("namingExpr", typeof(string));
                this.columnexprAttachType = this.AddColumn("exprAttachType", typeof(string));
                this.columnisNameModifiable = this.AddColumn("isNameModifiable", typeof(bool));
                this.columnisActive = this.AddColumn("isActive", typeof(bool));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDoctypeRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDoctypeDataTable"); }
        }

        public partial class TDmsDoctypeRow : OITDataRow {
            private TDmsDoctypeDataTable tableTDmsDoctype;
            internal TDmsDoctypeRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDoctype = ((TDmsDoctypeDataTable)(this.Table)); }
            public int Doctype_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctype.Doctype_idColumn); } set { this[this.tableTDmsDoctype.Doctype_idColumn] = value; } }
            public bool IsDoctype_idNull() { return this.IsNull(this.tableTDmsDoctype.Doctype_idColumn); }
            public void SetDoctype_idNull() { this[this.tableTDmsDoctype.Doctype_idColumn] = System.Convert.DBNull; }
            public string Doctype_name { get { return this.GetColumnValue<string>(this.tableTDmsDoctype.Doctype_nameColumn); } set { this[this.tableTDmsDoctype.Doctype_nameColumn] = value; } }
            public bool IsDoctype_nameNull() { return this.IsNull(this.tableTDmsDoctype.Doctype_nameColumn); }
            public void SetDoctype_nameNull() { this[this.tableTDmsDoctype.Doctype_nameColumn] = System.Convert.DBNull; }
            public string namingExpr { get { return this.GetColumnValue<string>(this.tableTDmsDoctype.namingExprColumn); } set { this[this.tableTDmsDoctype.namingExprColumn] = value; } }
            public bool IsnamingExprNull() { return this.IsNull(this.tableTDmsDoctype.namingExprColumn); }
            public void SetnamingExprNull() { this[this.tableTDmsDoctype.namingExprColumn] = System.Convert.DBNull; }
            public string exprAttachType { get { return this.GetColumnValue<string>(this.tableTDmsDoctype.exprAttachTypeColumn); } set { this[this.tableTDmsDoctype.exprAttachTypeColumn] = value; } }
            public bool IsexprAttachTypeNull() { return this.IsNull(this.tableTDmsDoctype.exprAttachTypeColumn); }
            public void SetexprAttachTypeNull() { this[this.tableTDmsDoctype.exprAttachTypeColumn] = System.Convert.DBNull; }
            public bool isNameModifiable { get { return this.GetColumnValue<bool>(this.tableTDmsDoctype.isNameModifiableColumn); } set { this[this.tableTDmsDoctype.isNameModifiableColumn] = value; } }
            public bool IsisNameModifiableNull() { return this.IsNull(this.tableTDmsDoctype.isNameModifiableColumn); }
            public void SetisNameModifiableNull() { this[this.tableTDmsDoctype.isNameModifiableColumn] = System.Convert.DBNull; }
            public bool isActive { get { return this.GetColumnValue<bool>(this.tableTDmsDoctype.isActiveColumn); } set { this[this.tableTDmsDoctype.isActiveColumn] = value; } }
            public bool IsisActiveNull() { return this.IsNull(this.tableTDmsDoctype.isActiveColumn); }
            public void SetisActiveNull() { this[this.tableTDmsDoctype.isActiveColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTDmsDoctype.tsColumn); } set { this[this.tableTDmsDoctype.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTDmsDoctype.tsColumn); }
            public void SettsNull() { this[this.tableTDmsDoctype.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDoctypeAtrDataTable : OITDataTable<TDmsDoctypeAtrRow> {
            private DataColumn columnDoctype_id;
            private DataColumn columnAtr_id;
            private DataColumn columnDoctypeAtr_id;
            private DataColumn columnAtr_name;
            private DataColumn columnDatatype_id;
            private DataColumn columnorderNumber;
            private DataColumn columnvalExpr;
            private DataColumn columnvalGeneric;
            private DataColumn columnvalInputType;
            private DataColumn columnDoctypeAtr_hint;
            private DataColumn columnts;
            public TDmsDoctypeAtrDataTable() : base("TDmsDoctypeAtr") { }
            internal TDmsDoctypeAtrDataTable(DataTable table) : base(table) { }
            protected TDmsDoctypeAtrDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Doctype_idColumn { get { return this.columnDoctype_id; } }
            public DataColumn Atr_idColumn { get { return this.columnAtr_id; } }
            public DataColumn DoctypeAtr_idColumn { get { return this.columnDoctypeAtr_id; } }
            public DataColumn Atr_nameColumn { get { return this.columnAtr_name; } }
            public DataColumn Datatype_idColumn { get { return this.columnDatatype_id; } }
            public DataColumn orderNumberColumn { get { return this.columnorderNumber; } }
            public DataColumn valExprColumn { get { return this.columnvalExpr; } }
            public DataColumn valGenericColumn { get { return this.columnvalGeneric; } }
            public DataColumn valInputTypeColumn { get { return this.columnvalInputType; } }
            public DataColumn DoctypeAtr_hintColumn { get { return this.columnDoctypeAtr_hint; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTDmsDoctypeAtrRow(TDmsDoctypeAtrRow row) { this.Rows.Add(row); }
            public TDmsDoctypeAtrRow NewTDmsDoctypeAtrRow() { return ((TDmsDoctypeAtrRow)(this.NewRow())); }
            public void RemoveTDmsDoctypeAtrRow(TDmsDoctypeAtrRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsDoctypeAtrDataTable(); }
            internal override void InitVars() {
                this.columnDoctype_id = base.Columns["Doctype_id"];
                this.columnAtr_id = base.Columns["Atr_id"];
                this.columnDoctypeAtr_id = base.Columns["DoctypeAtr_id"];
                this.columnAtr_name = base.Columns["Atr_name"];
                this.columnDatatype_id = base.Columns["Datatype_id"];
                this.columnorderNumber = base.Columns["orderNumber"];
                this.columnvalExpr = base.Columns["valExpr"];
                this.columnvalGeneric = base.Columns["valGeneric"];
                this.columnvalInputType = base.Columns["valInputType"];
                this.columnDoctypeAtr_hint = base.Columns["DoctypeAtr_hint"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDoctype_id = this.AddColumn("Doctype_id", typeof(int));
                this.columnAtr_id = this.AddColumn("Atr_id", typeof(int));
                this.columnDoctypeAtr_id = this.AddColumn("DoctypeAtr_id", typeof(int));
                this.columnDoctypeAtr_id.AutoIncrement = true; this.columnDoctypeAtr_id.AutoIncrementSeed = -1; this.columnDoctypeAtr_id.AutoIncrementStep = -1;
                this.columnAtr_name = this.AddColumn("Atr_name", typeof(string));
                this.columnDatatype_id = this.AddColumn("Datatype_id", typeof(int));
                this.columnorderNumber = this.AddColumn("orderNumber", typeof(decimal));
                this.columnvalExpr = this.AddColumn("valExpr", typeof(string));
                this.columnvalGeneric = this.AddColumn("valGeneric", typeof(string));
                this.columnvalInputType = this.AddColumn("valInputType", typeof(string));
                this.columnDoctypeAtr_hint = this.AddColumn("DoctypeAtr_hint", typeof(string));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDoctypeAtrRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDoctypeAtrDataTable"); }
        }

        public partial class TDmsDoctypeAtrRow : OITDataRow {
            private TDmsDoctypeAtrDataTable tableTDmsDoctypeAtr;
            internal TDmsDoctypeAtrRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDoctypeAtr = ((TDmsDoctypeAtrDataTable)(this.Table)); }
            public int Doctype_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeAtr.Doctype_idColumn); } set { this[this.tableTDmsDoctypeAtr.Doctype_idColumn] = value; } }
            public bool IsDoctype_idNull() { return this.IsNull(this.tableTDmsDoctypeAtr.Doctype_idColumn); }
            public void SetDoctype_idNull() { this[this.tableTDmsDoctypeAtr.Doctype_idColumn] = System.Convert.DBNull; }
            public int Atr_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeAtr.Atr_idColumn); } set { this[this.tableTDmsDoctypeAtr.Atr_idColumn] = value; } }
            public bool IsAtr_idNull() { return this.IsNull(this.tableTDmsDoctypeAtr.Atr_idColumn); }
            public void SetAtr_idNull() { this[this.tableTDmsDoctypeAtr.Atr_idColumn] = System.Convert.DBNull; }
            public int DoctypeAtr_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeAtr.DoctypeAtr_idColumn); } set { this[this.tableTDmsDoctypeAtr.DoctypeAtr_idColumn] = value; } }
            public bool IsDoctypeAtr_idNull() { return this.IsNull(this.tableTDmsDoctypeAtr.DoctypeAtr_idColumn); }
            public void SetDoctypeAtr_idNull() { this[this.tableTDmsDoctypeAtr.DoctypeAtr_idColumn] = System.Convert.DBNull; }
            public string Atr_name { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeAtr.Atr_nameColumn); } set { this[this.tableTDmsDoctypeAtr.Atr_nameColumn] = value; } }
            public bool IsAtr_nameNull() { return this.IsNull(this.tableTDmsDoctypeAtr.Atr_nameColumn); }
            public void SetAtr_nameNull() { this[this.tableTDmsDoctypeAtr.Atr_nameColumn] = System.Convert.DBNull; }
            public int Datatype_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeAtr.Datatype_idColumn); } set { this[this.tableTDmsDoctypeAtr.Datatype_idColumn] = value; } }
            public bool IsDatatype_idNull() { return this.IsNull(this.tableTDmsDoctypeAtr.Datatype_idColumn); }
            public void SetDatatype_idNull() { this[this.tableTDmsDoctypeAtr.Datatype_idColumn] = System.Convert.DBNull; }
            public decimal orderNumber { get { return this.GetColumnValue<decimal>(this.tableTDmsDoctypeAtr.orderNumberColumn); } set { this[this.tableTDmsDoctypeAtr.orderNumberColumn] = value; } }
            public bool IsorderNumberNull() { return this.IsNull(this.tableTDmsDoctypeAtr.orderNumberColumn); }
            public void SetorderNumberNull() { this[this.tableTDmsDoctypeAtr.orderNumberColumn] = System.Convert.DBNull; }
            public string valExpr { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeAtr.valExprColumn); } set { this[this.tableTDmsDoctypeAtr.valExprColumn] = value; } }
            public bool IsvalExprNull() { return this.IsNull(this.tableTDmsDoctypeAtr.valExprColumn); }
            public void SetvalExprNull() { this[this.tableTDmsDoctypeAtr.valExprColumn] = System.Convert.DBNull; }
            public string valGeneric { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeAtr.valGenericColumn); } set { this[this.tableTDmsDoctypeAtr.valGenericColumn] = value; } }
            public bool IsvalGenericNull() { return this.IsNull(this.tableTDmsDoctypeAtr.valGenericColumn); }
            public void SetvalGenericNull() { this[this.tableTDmsDoctypeAtr.valGenericColumn] = System.Convert.DBNull; }
            public string valInputType { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeAtr.valInputTypeColumn); } set { this[this.tableTDmsDoctypeAtr.valInputTypeColumn] = value; } }
            public bool IsvalInputTypeNull() { return this.IsNull(this.tableTDmsDoctypeAtr.valInputTypeColumn); }
            public void SetvalInputTypeNull() { this[this.tableTDmsDoctypeAtr.valInputTypeColumn] = System.Convert.DBNull; }
            public string DoctypeAtr_hint { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeAtr.DoctypeAtr_hintColumn); } set { this[this.tableTDmsDoctypeAtr.DoctypeAtr_hintColumn] = value; } }
            public bool IsDoctypeAtr_hintNull() { return this.IsNull(this.tableTDmsDoctypeAtr.DoctypeAtr_hintColumn); }
            public void SetDoctypeAtr_hintNull() { this[this.tableTDmsDoctypeAtr.DoctypeAtr_hintColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTDmsDoctypeAtr.tsColumn); } set { this[this.tableTDmsDoctypeAtr.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTDmsDoctypeAtr.tsColumn); }
            public void SettsNull() { this[this.tableTDmsDoctypeAtr.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderDataTable : OITDataTable<OIT_FolderRow> {
            private DataColumn columnRec_ID;
            private DataColumn columnFolder_Parent;
            private DataColumn columnOld_Parent_Folder;
            private DataColumn columnIcon_Rec_id;
            private DataColumn columnFolder_Name;
            private DataColumn columnFolder_Type;
            private DataColumn columnPsh_id;
            private DataColumn columnAtr_id;
            private DataColumn columnTimeStamp;
            private DataColumn columnFolder_CreationDate;
            private DataColumn columnIsFolderName_Keyword;
            public OIT_FolderDataTable() : base("OIT_Folder") { }
            internal OIT_FolderDataTable(DataTable table) : base(table) { }
            protected OIT_FolderDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Folder_ParentColumn { get { return this.columnFolder_Parent; } }
            public DataColumn Old_Parent_FolderColumn { get { return this.columnOld_Parent_Folder; } }
            public DataColumn Icon_Rec_idColumn { get { return this.columnIcon_Rec_id; } }
            public DataColumn Folder_NameColumn { get { return this.columnFolder_Name; } }
            public DataColumn Folder_TypeColumn { get { return this.columnFolder_Type; } }
            public DataColumn Psh_idColumn { get { return this.columnPsh_id; } }
            public DataColumn Atr_idColumn { get { return this.columnAtr_id; } }
            public DataColumn TimeStampColumn { get { return this.columnTimeStamp; } }
            public DataColumn Folder_CreationDateColumn { get { return this.columnFolder_CreationDate; } }
            public DataColumn IsFolderName_KeywordColumn { get { return this.columnIsFolderName_Keyword; } }
            public void AddOIT_FolderRow(OIT_FolderRow row) { this.Rows.Add(row); }
            public OIT_FolderRow NewOIT_FolderRow() { return ((OIT_FolderRow)(this.NewRow())); }
            public void RemoveOIT_FolderRow(OIT_FolderRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OIT_FolderDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnFolder_Parent = base.Columns["Folder_Parent"];
                this.columnOld_Parent_Folder = base.Columns["Old_Parent_Folder"];
                this.columnIcon_Rec_id = base.Columns["Icon_Rec_id"];
                this.columnFolder_Name = base.Columns["Folder_Name"];
                this.columnFolder_Type = base.Columns["Folder_Type"];
                this.columnPsh_id = base.Columns["Psh_id"];
                this.columnAtr_id = base.Columns["Atr_id"];
                this.columnTimeStamp = base.Columns["TimeStamp"];
                this.columnFolder_CreationDate = base.Columns["Folder_CreationDate"];
                this.columnIsFolderName_Keyword = base.Columns["IsFolderName_Keyword"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnFolder_Parent = this.AddColumn("Folder_Parent", typeof(int));
                this.columnOld_Parent_Folder = this.AddColumn("Old_Parent_Folder", typeof(int));
                this.columnIcon_Rec_id = this.AddColumn("Icon_Rec_id", typeof(int));
                this.columnFolder_Name = this.AddColumn("Folder_Name", typeof(string));
                this.columnFolder_Type = this.AddColumn("Folder_Type", typeof(string));
                this.columnPsh_id = this.AddColumn("Psh_id", typeof(int));
                this.columnAtr_id = this.AddColumn("Atr_id", typeof(string));
                this.columnTimeStamp = this.AddColumn("TimeStamp", typeof(byte[]));
                this.columnFolder_CreationDate = this.AddColumn("Folder_CreationDate", typeof(System.DateTime));
                this.columnIsFolderName_Keyword = this.AddColumn("IsFolderName_Keyword", typeof(bool));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FolderDataTable"); }
        }

        public partial class OIT_FolderRow : OITDataRow {
            private OIT_FolderDataTable tableOIT_Folder;
            internal OIT_FolderRow(DataRowBuilder rb) : base(rb) { this.tableOIT_Folder = ((OIT_FolderDataTable)(this.Table)); }
            public int Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_Folder.Rec_IDColumn); } set { this[this.tableOIT_Folder.Rec_IDColumn] = value; } }
            public bool IsRec_IDNull() { return this.IsNull(this.tableOIT_Folder.Rec_IDColumn); }
            public void SetRec_IDNull() { this[this.tableOIT_Folder.Rec_IDColumn] = System.Convert.DBNull; }
            public int Folder_Parent { get { return this.GetColumnValue<int>(this.tableOIT_Folder.Folder_ParentColumn); } set { this[this.tableOIT_Folder.Folder_ParentColumn] = value; } }
            public bool IsFolder_ParentNull() { return this.IsNull(this.tableOIT_Folder.Folder_ParentColumn); }
            public void SetFolder_ParentNull() { this[this.tableOIT_Folder.Folder_ParentColumn] = System.Convert.DBNull; }
            public int Old_Parent_Folder { get { return this.GetColumnValue<int>(this.tableOIT_Folder.Old_Parent_FolderColumn); } set { this[this.tableOIT_Folder.Old_Parent_FolderColumn] = value; } }
            public bool IsOld_Parent_FolderNull() { return this.IsNull(this.tableOIT_Folder.Old_Parent_FolderColumn); }
            public void SetOld_Parent_FolderNull() { this[this.tableOIT_Folder.Old_Parent_FolderColumn] = System.Convert.DBNull; }
            public int Icon_Rec_id { get { return this.GetColumnValue<int>(this.tableOIT_Folder.Icon_Rec_idColumn); } set { this[this.tableOIT_Folder.Icon_Rec_idColumn] = value; } }
            public bool IsIcon_Rec_idNull() { return this.IsNull(this.tableOIT_Folder.Icon_Rec_idColumn); }
            public void SetIcon_Rec_idNull() { this[this.tableOIT_Folder.Icon_Rec_idColumn] = System.Convert.DBNull; }
            public string Folder_Name { get { return this.GetColumnValue<string>(this.tableOIT_Folder.Folder_NameColumn); } set { this[this.tableOIT_Folder.Folder_NameColumn] = value; } }
            public bool IsFolder_NameNull() { return this.IsNull(this.tableOIT_Folder.Folder_NameColumn); }
            public void SetFolder_NameNull() { this[this.tableOIT_Folder.Folder_NameColumn] = System.Convert.DBNull; }
            public string Folder_Type { get { return this.GetColumnValue<string>(this.tableOIT_Folder.Folder_TypeColumn); } set { this[this.tableOIT_Folder.Folder_TypeColumn] = value; } }
            public bool IsFolder_TypeNull() { return this.IsNull(this.tableOIT_Folder.Folder_TypeColumn); }
            public void SetFolder_TypeNull() { this[this.tableOIT_Folder.Folder_TypeColumn] = System.Convert.DBNull; }
            public int Psh_id { get { return this.GetColumnValue<int>(this.tableOIT_Folder.Psh_idColumn); } set { this[this.tableOIT_Folder.Psh_idColumn] = value; } }
            public bool IsPsh_idNull() { return this.IsNull(this.tableOIT_Folder.Psh_idColumn); }
            public void SetPsh_idNull() { this[this.tableOIT_Folder.Psh_idColumn] = System.Convert.DBNull; }
            public string Atr_id { get { return this.GetColumnValue<string>(this.tableOIT_Folder.Atr_idColumn); } set { this[this.tableOIT_Folder.Atr_idColumn] = value; } }
            public bool IsAtr_idNull() { return this.IsNull(this.tableOIT_Folder.Atr_idColumn); }
            public void SetAtr_idNull() { this[this.tableOIT_Folder.Atr_idColumn] = System.Convert.DBNull; }
            public byte[] TimeStamp { get { return this.GetColumnValue<byte[]>(this.tableOIT_Folder.TimeStampColumn); } set { this[this.tableOIT_Folder.TimeStampColumn] = value; } }
            public bool IsTimeStampNull() { return this.IsNull(this.tableOIT_Folder.TimeStampColumn); }
            public void SetTimeStampNull() { this[this.tableOIT_Folder.TimeStampColumn] = System.Convert.DBNull; }
            public System.DateTime Folder_CreationDate { get { return this.GetColumnValue<System.DateTime>(this.tableOIT_Folder.Folder_CreationDateColumn); } set { this[this.tableOIT_Folder.Folder_CreationDateColumn] = value; } }
            public bool IsFolder_CreationDateNull() { return this.IsNull(this.tableOIT_Folder.Folder_CreationDateColumn); }
            public void SetFolder_CreationDateNull() { this[this.tableOIT_Folder.Folder_CreationDateColumn] = System.Convert.DBNull; }
            public bool IsFolderName_Keyword { get { return this.GetColumnValue<bool>(this.tableOIT_Folder.IsFolderName_KeywordColumn); } set { this[this.tableOIT_Folder.IsFolderName_KeywordColumn] = value; } }
            public bool IsIsFolderName_KeywordNull() { return this.IsNull(this.tableOIT_Folder.IsFolderName_KeywordColumn); }
            public void SetIsFolderName_KeywordNull() { this[this.tableOIT_Folder.IsFolderName_KeywordColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FileDataTable : OITDataTable<OIT_FileRow> {
            private DataColumn columnRec_Id;
            private DataColumn columnCopy_of_File_Rec_ID;
            private DataColumn columnFolder_Rec_ID;
            private DataColumn columnOld_Folder_Rec_ID;
            private DataColumn columnDoctype_id;
            private DataColumn columnFile_Description;
            private DataColumn columnIsCheckedOut;
            private DataColumn columnIsLocked;
            private DataColumn columnTimeStamp;
            public OIT_FileDataTable() : base("OIT_File") { }
            internal OIT_FileDataTable(DataTable table) : base(table) { }
            protected OIT_FileDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            public DataColumn Copy_of_File_Rec_IDColumn { get { return this.columnCopy_of_File_Rec_ID; } }
            public DataColumn Folder_Rec_IDColumn { get { return this.columnFolder_Rec_ID; } }
            public DataColumn Old_Folder_Rec_IDColumn { get { return this.columnOld_Folder_Rec_ID; } }
            public DataColumn Doctype_idColumn { get { return this.columnDoctype_id; } }
            public DataColumn File_DescriptionColumn { get { return this.columnFile_Description; } }
            public DataColumn IsCheckedOutColumn { get { return this.columnIsCheckedOut; } }
            public DataColumn IsLockedColumn { get { return this.columnIsLocked; } }
            public DataColumn TimeStampColumn { get { return this.columnTimeStamp; } }
            public void AddOIT_FileRow(OIT_FileRow row) { this.Rows.Add(row); }
            public OIT_FileRow NewOIT_FileRow() { return ((OIT_FileRow)(this.NewRow())); }
            public void RemoveOIT_FileRow(OIT_FileRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OIT_FileDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
                this.columnCopy_of_File_Rec_ID = base.Columns["Copy_of_File_Rec_ID"];
                this.columnFolder_Rec_ID = base.Columns["Folder_Rec_ID"];
                this.columnOld_Folder_Rec_ID = base.Columns["Old_Folder_Rec_ID"];
                this.columnDoctype_id = base.Columns["Doctype_id"];
                this.columnFile_Description = base.Columns["File_Description"];
                this.columnIsCheckedOut = base.Columns["IsCheckedOut"];
                this.columnIsLocked = base.Columns["IsLocked"];
                this.columnTimeStamp = base.Columns["TimeStamp"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
                this.columnCopy_of_File_Rec_ID = this.AddColumn("Copy_of_File_Rec_ID", typeof(int));
                this.columnFolder_Rec_ID = this.AddColumn("Folder_Rec_ID", typeof(int));
                this.columnOld_Folder_Rec_ID = this.AddColumn("Old_Folder_Rec_ID", typeof(int));
                this.columnDoctype_id = this.AddColumn("Doctype_id", typeof(int));
                this.columnFile_Description = this.AddColumn("File_Description", typeof(string));
                this.columnIsCheckedOut = this.AddColumn("IsCheckedOut", typeof(bool));
                this.columnIsLocked = this.AddColumn("IsLocked", typeof(int));
                this.columnTimeStamp = this.AddColumn("TimeStamp", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FileRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FileDataTable"); }
        }

        public partial class OIT_FileRow : OITDataRow {
            private OIT_FileDataTable tableOIT_File;
            internal OIT_FileRow(DataRowBuilder rb) : base(rb) { this.tableOIT_File = ((OIT_FileDataTable)(this.Table)); }
            public int Rec_Id { get { return this.GetColumnValue<int>(this.tableOIT_File.Rec_IdColumn); } set { this[this.tableOIT_File.Rec_IdColumn] = value; } }
            public bool IsRec_IdNull() { return this.IsNull(this.tableOIT_File.Rec_IdColumn); }
            public void SetRec_IdNull() { this[this.tableOIT_File.Rec_IdColumn] = System.Convert.DBNull; }
            public int Copy_of_File_Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_File.Copy_of_File_Rec_IDColumn); } set { this[this.tableOIT_File.Copy_of_File_Rec_IDColumn] = value; } }
            public bool IsCopy_of_File_Rec_IDNull() { return this.IsNull(this.tableOIT_File.Copy_of_File_Rec_IDColumn); }
            public void SetCopy_of_File_Rec_IDNull() { this[this.tableOIT_File.Copy_of_File_Rec_IDColumn] = System.Convert.DBNull; }
            public int Folder_Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_File.Folder_Rec_IDColumn); } set { this[this.tableOIT_File.Folder_Rec_IDColumn] = value; } }
            public bool IsFolder_Rec_IDNull() { return this.IsNull(this.tableOIT_File.Folder_Rec_IDColumn); }
            public void SetFolder_Rec_IDNull() { this[this.tableOIT_File.Folder_Rec_IDColumn] = System.Convert.DBNull; }
            public int Old_Folder_Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_File.Old_Folder_Rec_IDColumn); } set { this[this.tableOIT_File.Old_Folder_Rec_IDColumn] = value; } }
            public bool IsOld_Folder_Rec_IDNull() { return this.IsNull(this.tableOIT_File.Old_Folder_Rec_IDColumn); }
            public void SetOld_Folder_Rec_IDNull() { this[this.tableOIT_File.Old_Folder_Rec_IDColumn] = System.Convert.DBNull; }
            public int Doctype_id { get { return this.GetColumnValue<int>(this.tableOIT_File.Doctype_idColumn); } set { this[this.tableOIT_File.Doctype_idColumn] = value; } }
            public bool IsDoctype_idNull() { return this.IsNull(this.tableOIT_File.Doctype_idColumn); }
            public void SetDoctype_idNull() { this[this.tableOIT_File.Doctype_idColumn] = System.Convert.DBNull; }
            public string File_Description { get { return this.GetColumnValue<string>(this.tableOIT_File.File_DescriptionColumn); } set { this[this.tableOIT_File.File_DescriptionColumn] = value; } }
            public bool IsFile_DescriptionNull() { return this.IsNull(this.tableOIT_File.File_DescriptionColumn); }
            public void SetFile_DescriptionNull() { this[this.tableOIT_File.File_DescriptionColumn] = System.Convert.DBNull; }
            public bool IsCheckedOut { get { return this.GetColumnValue<bool>(this.tableOIT_File.IsCheckedOutColumn); } set { this[this.tableOIT_File.IsCheckedOutColumn] = value; } }
            public bool IsIsCheckedOutNull() { return this.IsNull(this.tableOIT_File.IsCheckedOutColumn); }
            public void SetIsCheckedOutNull() { this[this.tableOIT_File.IsCheckedOutColumn] = System.Convert.DBNull; }
            public int IsLocked { get { return this.GetColumnValue<int>(this.tableOIT_File.IsLockedColumn); } set { this[this.tableOIT_File.IsLockedColumn] = value; } }
            public bool IsIsLockedNull() { return this.IsNull(this.tableOIT_File.IsLockedColumn); }
            public void SetIsLockedNull() { this[this.tableOIT_File.IsLockedColumn] = System.Convert.DBNull; }
            public byte[] TimeStamp { get { return this.GetColumnValue<byte[]>(this.tableOIT_File.TimeStampColumn); } set { this[this.tableOIT_File.TimeStampColumn] = value; } }
            public bool IsTimeStampNull() { return this.IsNull(this.tableOIT_File.TimeStampColumn); }
            public void SetTimeStampNull() { this[this.tableOIT_File.TimeStampColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_Folder_File_KeywordsDataTable : OITDataTable<OIT_Folder_File_KeywordsRow> {
            private DataColumn columnFile_Rec_Id;
            private DataColumn columnFolder_Rec_Id;
            private DataColumn columnKeyword_Rec_ID;
            public OIT_Folder_File_KeywordsDataTable() : base("OIT_Folder_File_Keywords") { }
            internal OIT_Folder_File_KeywordsDataTable(DataTable table) : base(table) { }
            protected OIT_Folder_File_KeywordsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn File_Rec_IdColumn { get { return this.columnFile_Rec_Id; } }
            public DataColumn Folder_Rec_IdColumn { get { return this.columnFolder_Rec_Id; } }
            public DataColumn Keyword_Rec_IDColumn { get { return this.columnKeyword_Rec_ID; } }
            protected override DataTable CreateInstance() { return new OIT_Folder_File_KeywordsDataTable(); }
            internal override void InitVars() {
                this.columnFile_Rec_Id = base.Columns["File_Rec_Id"];
                this.columnFolder_Rec_Id = base.Columns["Folder_Rec_Id"];
                this.columnKeyword_Rec_ID = base.Columns["Keyword_Rec_ID"];
            }
            protected override void InitClass() {
                this.columnFile_Rec_Id = this.AddColumn("File_Rec_Id", typeof(int));
                this.columnFolder_Rec_Id = this.AddColumn("Folder_Rec_Id", typeof(int));
                this.columnKeyword_Rec_ID = this.AddColumn("Keyword_Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_Folder_File_KeywordsRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_Folder_File_KeywordsDataTable"); }
        }

        public partial class OIT_Folder_File_KeywordsRow : OITDataRow {
            private OIT_Folder_File_KeywordsDataTable tableOIT_Folder_File_Keywords;
            internal OIT_Folder_File_KeywordsRow(DataRowBuilder rb) : base(rb) { this.tableOIT_Folder_File_Keywords = ((OIT_Folder_File_KeywordsDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_KeywordDataTable : OITDataTable<OIT_KeywordRow> {
            private DataColumn columnRec_ID;
            private DataColumn columnKeyword_Category_Rec_Id;
            private DataColumn columnKeyword;
            public OIT_KeywordDataTable() : base("OIT_Keyword") { }
            internal OIT_KeywordDataTable(DataTable table) : base(table) { }
            protected OIT_KeywordDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Keyword_Category_Rec_IdColumn { get { return this.columnKeyword_Category_Rec_Id; } }
            public DataColumn KeywordColumn { get { return this.columnKeyword; } }
            public void AddOIT_KeywordRow(OIT_KeywordRow row) { this.Rows.Add(row); }
            public OIT_KeywordRow NewOIT_KeywordRow() { return ((OIT_KeywordRow)(this.NewRow())); }
            public void RemoveOIT_KeywordRow(OIT_KeywordRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OIT_KeywordDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnKeyword_Category_Rec_Id = base.Columns["Keyword_Category_Rec_Id"];
                this.columnKeyword = base.Columns["Keyword"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnKeyword_Category_Rec_Id = this.AddColumn("Keyword_Category_Rec_Id", typeof(int));
                this.columnKeyword = this.AddColumn("Keyword", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_KeywordRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_KeywordDataTable"); }
        }

        public partial class OIT_KeywordRow : OITDataRow {
            private OIT_KeywordDataTable tableOIT_Keyword;
            internal OIT_KeywordRow(DataRowBuilder rb) : base(rb) { this.tableOIT_Keyword = ((OIT_KeywordDataTable)(this.Table)); }
            public int Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_Keyword.Rec_IDColumn); } set { this[this.tableOIT_Keyword.Rec_IDColumn] = value; } }
            public bool IsRec_IDNull() { return this.IsNull(this.tableOIT_Keyword.Rec_IDColumn); }
            public void SetRec_IDNull() { this[this.tableOIT_Keyword.Rec_IDColumn] = System.Convert.DBNull; }
            public int Keyword_Category_Rec_Id { get { return this.GetColumnValue<int>(this.tableOIT_Keyword.Keyword_Category_Rec_IdColumn); } set { this[this.tableOIT_Keyword.Keyword_Category_Rec_IdColumn] = value; } }
            public bool IsKeyword_Category_Rec_IdNull() { return this.IsNull(this.tableOIT_Keyword.Keyword_Category_Rec_IdColumn); }
            public void SetKeyword_Category_Rec_IdNull() { this[this.tableOIT_Keyword.Keyword_Category_Rec_IdColumn] = System.Convert.DBNull; }
            public string Keyword { get { return this.GetColumnValue<string>(this.tableOIT_Keyword.KeywordColumn); } set { this[this.tableOIT_Keyword.KeywordColumn] = value; } }
            public bool IsKeywordNull() { return this.IsNull(this.tableOIT_Keyword.KeywordColumn); }
            public void SetKeywordNull() { this[this.tableOIT_Keyword.KeywordColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_KeywordCategoryDataTable : OITDataTable<OIT_KeywordCategoryRow> {
            private DataColumn columnRec_Id;
            private DataColumn columnKeywordCategory;
            public OIT_KeywordCategoryDataTable() : base("OIT_KeywordCategory") { }
            internal OIT_KeywordCategoryDataTable(DataTable table) : base(table) { }
            protected OIT_KeywordCategoryDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            public DataColumn KeywordCategoryColumn { get { return this.columnKeywordCategory; } }
            public void AddOIT_KeywordCategoryRow(OIT_KeywordCategoryRow row) { this.Rows.Add(row); }
            public OIT_KeywordCategoryRow NewOIT_KeywordCategoryRow() { return ((OIT_KeywordCategoryRow)(this.NewRow())); }
            public void RemoveOIT_KeywordCategoryRow(OIT_KeywordCategoryRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OIT_KeywordCategoryDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
                this.columnKeywordCategory = base.Columns["KeywordCategory"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
                this.columnKeywordCategory = this.AddColumn("KeywordCategory", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_KeywordCategoryRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_KeywordCategoryDataTable"); }
        }

        public partial class OIT_KeywordCategoryRow : OITDataRow {
            private OIT_KeywordCategoryDataTable tableOIT_KeywordCategory;
            internal OIT_KeywordCategoryRow(DataRowBuilder rb) : base(rb) { this.tableOIT_KeywordCategory = ((OIT_KeywordCategoryDataTable)(this.Table)); }
            public int Rec_Id { get { return this.GetColumnValue<int>(this.tableOIT_KeywordCategory.Rec_IdColumn); } set { this[this.tableOIT_KeywordCategory.Rec_IdColumn] = value; } }
            public bool IsRec_IdNull() { return this.IsNull(this.tableOIT_KeywordCategory.Rec_IdColumn); }
            public void SetRec_IdNull() { this[this.tableOIT_KeywordCategory.Rec_IdColumn] = System.Convert.DBNull; }
            public string KeywordCategory { get { return this.GetColumnValue<string>(this.tableOIT_KeywordCategory.KeywordCategoryColumn); } set { this[this.tableOIT_KeywordCategory.KeywordCategoryColumn] = value; } }
            public bool IsKeywordCategoryNull() { return this.IsNull(this.tableOIT_KeywordCategory.KeywordCategoryColumn); }
            public void SetKeywordCategoryNull() { this[this.tableOIT_KeywordCategory.KeywordCategoryColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_IconDataTable : OITDataTable<OIT_IconRow> {
            private DataColumn columnRec_ID;
            private DataColumn columnParent_Icon_Rec_ID;
            private DataColumn columnicon_name;
            public OIT_IconDataTable() : base("OIT_Icon") { }
            internal OIT_IconDataTable(DataTable table) : base(table) { }
            protected OIT_IconDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            public DataColumn Parent_Icon_Rec_IDColumn { get { return this.columnParent_Icon_Rec_ID; } }
            public DataColumn icon_nameColumn { get { return this.columnicon_name; } }
            public void AddOIT_IconRow(OIT_IconRow row) { this.Rows.Add(row); }
            public OIT_IconRow NewOIT_IconRow() { return ((OIT_IconRow)(this.NewRow())); }
            public void RemoveOIT_IconRow(OIT_IconRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OIT_IconDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
                this.columnParent_Icon_Rec_ID = base.Columns["Parent_Icon_Rec_ID"];
                this.columnicon_name = base.Columns["icon_name"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
                this.columnParent_Icon_Rec_ID = this.AddColumn("Parent_Icon_Rec_ID", typeof(int));
                this.columnicon_name = this.AddColumn("icon_name", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_IconRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_IconDataTable"); }
        }

        public partial class OIT_IconRow : OITDataRow {
            private OIT_IconDataTable tableOIT_Icon;
            internal OIT_IconRow(DataRowBuilder rb) : base(rb) { this.tableOIT_Icon = ((OIT_IconDataTable)(this.Table)); }
            public int Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_Icon.Rec_IDColumn); } set { this[this.tableOIT_Icon.Rec_IDColumn] = value; } }
            public bool IsRec_IDNull() { return this.IsNull(this.tableOIT_Icon.Rec_IDColumn); }
            public void SetRec_IDNull() { this[this.tableOIT_Icon.Rec_IDColumn] = System.Convert.DBNull; }
            public int Parent_Icon_Rec_ID { get { return this.GetColumnValue<int>(this.tableOIT_Icon.Parent_Icon_Rec_IDColumn); } set { this[this.tableOIT_Icon.Parent_Icon_Rec_IDColumn] = value; } }
            public bool IsParent_Icon_Rec_IDNull() { return this.IsNull(this.tableOIT_Icon.Parent_Icon_Rec_IDColumn); }
            public void SetParent_Icon_Rec_IDNull() { this[this.tableOIT_Icon.Parent_Icon_Rec_IDColumn] = System.Convert.DBNull; }
            public string icon_name { get { return this.GetColumnValue<string>(this.tableOIT_Icon.icon_nameColumn); } set { this[this.tableOIT_Icon.icon_nameColumn] = value; } }
            public bool Isicon_nameNull() { return this.IsNull(this.tableOIT_Icon.icon_nameColumn); }
            public void Seticon_nameNull() { this[this.tableOIT_Icon.icon_nameColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class TDmsDoctypeArchDataTable : OITDataTable<TDmsDoctypeArchRow> {
            private DataColumn columnDoctypeArch_id;
            private DataColumn columnDoctype_id;
            private DataColumn columnSQLQuery;
            private DataColumn columnts;
            public TDmsDoctypeArchDataTable() : base("TDmsDoctypeArch") { }
            internal TDmsDoctypeArchDataTable(DataTable table) : base(table) { }
            protected TDmsDoctypeArchDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn DoctypeArch_idColumn { get { return this.columnDoctypeArch_id; } }
            public DataColumn Doctype_idColumn { get { return this.columnDoctype_id; } }
            public DataColumn SQLQueryColumn { get { return this.columnSQLQuery; } }
            public DataColumn tsColumn { get { return this.columnts; } }
            public void AddTDmsDoctypeArchRow(TDmsDoctypeArchRow row) { this.Rows.Add(row); }
            public TDmsDoctypeArchRow NewTDmsDoctypeArchRow() { return ((TDmsDoctypeArchRow)(this.NewRow())); }
            public void RemoveTDmsDoctypeArchRow(TDmsDoctypeArchRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new TDmsDoctypeArchDataTable(); }
            internal override void InitVars() {
                this.columnDoctypeArch_id = base.Columns["DoctypeArch_id"];
                this.columnDoctype_id = base.Columns["Doctype_id"];
                this.columnSQLQuery = base.Columns["SQLQuery"];
                this.columnts = base.Columns["ts"];
            }
            protected override void InitClass() {
                this.columnDoctypeArch_id = this.AddColumn("DoctypeArch_id", typeof(int));
                this.columnDoctype_id = this.AddColumn("Doctype_id", typeof(int));
                this.columnSQLQuery = this.AddColumn("SQLQuery", typeof(string));
                this.columnts = this.AddColumn("ts", typeof(byte[]));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TDmsDoctypeArchRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "TDmsDoctypeArchDataTable"); }
        }

        public partial class TDmsDoctypeArchRow : OITDataRow {
            private TDmsDoctypeArchDataTable tableTDmsDoctypeArch;
            internal TDmsDoctypeArchRow(DataRowBuilder rb) : base(rb) { this.tableTDmsDoctypeArch = ((TDmsDoctypeArchDataTable)(this.Table)); }
            public int DoctypeArch_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeArch.DoctypeArch_idColumn); } set { this[this.tableTDmsDoctypeArch.DoctypeArch_idColumn] = value; } }
            public bool IsDoctypeArch_idNull() { return this.IsNull(this.tableTDmsDoctypeArch.DoctypeArch_idColumn); }
            public void SetDoctypeArch_idNull() { this[this.tableTDmsDoctypeArch.DoctypeArch_idColumn] = System.Convert.DBNull; }
            public int Doctype_id { get { return this.GetColumnValue<int>(this.tableTDmsDoctypeArch.Doctype_idColumn); } set { this[this.tableTDmsDoctypeArch.Doctype_idColumn] = value; } }
            public bool IsDoctype_idNull() { return this.IsNull(this.tableTDmsDoctypeArch.Doctype_idColumn); }
            public void SetDoctype_idNull() { this[this.tableTDmsDoctypeArch.Doctype_idColumn] = System.Convert.DBNull; }
            public string SQLQuery { get { return this.GetColumnValue<string>(this.tableTDmsDoctypeArch.SQLQueryColumn); } set { this[this.tableTDmsDoctypeArch.SQLQueryColumn] = value; } }
            public bool IsSQLQueryNull() { return this.IsNull(this.tableTDmsDoctypeArch.SQLQueryColumn); }
            public void SetSQLQueryNull() { this[this.tableTDmsDoctypeArch.SQLQueryColumn] = System.Convert.DBNull; }
            public byte[] ts { get { return this.GetColumnValue<byte[]>(this.tableTDmsDoctypeArch.tsColumn); } set { this[this.tableTDmsDoctypeArch.tsColumn] = value; } }
            public bool IstsNull() { return this.IsNull(this.tableTDmsDoctypeArch.tsColumn); }
            public void SettsNull() { this[this.tableTDmsDoctypeArch.tsColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderLiveDataTable : OITDataTable<OIT_FolderLiveRow> {
            private DataColumn columnRec_ID;
            public OIT_FolderLiveDataTable() : base("OIT_FolderLive") { }
            internal OIT_FolderLiveDataTable(DataTable table) : base(table) { }
            protected OIT_FolderLiveDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            protected override DataTable CreateInstance() { return new OIT_FolderLiveDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderLiveRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FolderLiveDataTable"); }
        }

        public partial class OIT_FolderLiveRow : OITDataRow {
            private OIT_FolderLiveDataTable tableOIT_FolderLive;
            internal OIT_FolderLiveRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FolderLive = ((OIT_FolderLiveDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderDeletedDataTable : OITDataTable<OIT_FolderDeletedRow> {
            private DataColumn columnRec_ID;
            public OIT_FolderDeletedDataTable() : base("OIT_FolderDeleted") { }
            internal OIT_FolderDeletedDataTable(DataTable table) : base(table) { }
            protected OIT_FolderDeletedDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            protected override DataTable CreateInstance() { return new OIT_FolderDeletedDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderDeletedRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FolderDeletedDataTable"); }
        }

        public partial class OIT_FolderDeletedRow : OITDataRow {
            private OIT_FolderDeletedDataTable tableOIT_FolderDeleted;
            internal OIT_FolderDeletedRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FolderDeleted = ((OIT_FolderDeletedDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderRecycledDataTable : OITDataTable<OIT_FolderRecycledRow> {
            private DataColumn columnRec_ID;
            public OIT_FolderRecycledDataTable() : base("OIT_FolderRecycled") { }
            internal OIT_FolderRecycledDataTable(DataTable table) : base(table) { }
            protected OIT_FolderRecycledDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            protected override DataTable CreateInstance() { return new OIT_FolderRecycledDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderRecycledRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FolderRecycledDataTable"); }
        }

        public partial class OIT_FolderRecycledRow : OITDataRow {
            private OIT_FolderRecycledDataTable tableOIT_FolderRecycled;
            internal OIT_FolderRecycledRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FolderRecycled = ((OIT_FolderRecycledDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FolderArchivedDataTable : OITDataTable<OIT_FolderArchivedRow> {
            private DataColumn columnRec_ID;
            public OIT_FolderArchivedDataTable() : base("OIT_FolderArchived") { }
            internal OIT_FolderArchivedDataTable(DataTable table) : base(table) { }
            protected OIT_FolderArchivedDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IDColumn { get { return this.columnRec_ID; } }
            protected override DataTable CreateInstance() { return new OIT_FolderArchivedDataTable(); }
            internal override void InitVars() {
                this.columnRec_ID = base.Columns["Rec_ID"];
            }
            protected override void InitClass() {
                this.columnRec_ID = this.AddColumn("Rec_ID", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FolderArchivedRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FolderArchivedDataTable"); }
        }

        public partial class OIT_FolderArchivedRow : OITDataRow {
            private OIT_FolderArchivedDataTable tableOIT_FolderArchived;
            internal OIT_FolderArchivedRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FolderArchived = ((OIT_FolderArchivedDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FileLiveDataTable : OITDataTable<OIT_FileLiveRow> {
            private DataColumn columnRec_Id;
            public OIT_FileLiveDataTable() : base("OIT_FileLive") { }
            internal OIT_FileLiveDataTable(DataTable table) : base(table) { }
            protected OIT_FileLiveDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            protected override DataTable CreateInstance() { return new OIT_FileLiveDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FileLiveRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FileLiveDataTable"); }
        }

        public partial class OIT_FileLiveRow : OITDataRow {
            private OIT_FileLiveDataTable tableOIT_FileLive;
            internal OIT_FileLiveRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FileLive = ((OIT_FileLiveDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FileDeletedDataTable : OITDataTable<OIT_FileDeletedRow> {
            private DataColumn columnRec_Id;
            public OIT_FileDeletedDataTable() : base("OIT_FileDeleted") { }
            internal OIT_FileDeletedDataTable(DataTable table) : base(table) { }
            protected OIT_FileDeletedDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            protected override DataTable CreateInstance() { return new OIT_FileDeletedDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FileDeletedRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FileDeletedDataTable"); }
        }

        public partial class OIT_FileDeletedRow : OITDataRow {
            private OIT_FileDeletedDataTable tableOIT_FileDeleted;
            internal OIT_FileDeletedRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FileDeleted = ((OIT_FileDeletedDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FileRecycledDataTable : OITDataTable<OIT_FileRecycledRow> {
            private DataColumn columnRec_Id;
            public OIT_FileRecycledDataTable() : base("OIT_FileRecycled") { }
            internal OIT_FileRecycledDataTable(DataTable table) : base(table) { }
            protected OIT_FileRecycledDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            protected override DataTable CreateInstance() { return new OIT_FileRecycledDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FileRecycledRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FileRecycledDataTable"); }
        }

        public partial class OIT_FileRecycledRow : OITDataRow {
            private OIT_FileRecycledDataTable tableOIT_FileRecycled;
            internal OIT_FileRecycledRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FileRecycled = ((OIT_FileRecycledDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class OIT_FileArchivedDataTable : OITDataTable<OIT_FileArchivedRow> {
            private DataColumn columnRec_Id;
            public OIT_FileArchivedDataTable() : base("OIT_FileArchived") { }
            internal OIT_FileArchivedDataTable(DataTable table) : base(table) { }
            protected OIT_FileArchivedDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Rec_IdColumn { get { return this.columnRec_Id; } }
            protected override DataTable CreateInstance() { return new OIT_FileArchivedDataTable(); }
            internal override void InitVars() {
                this.columnRec_Id = base.Columns["Rec_Id"];
            }
            protected override void InitClass() {
                this.columnRec_Id = this.AddColumn("Rec_Id", typeof(int));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OIT_FileArchivedRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "OIT_FileArchivedDataTable"); }
        }

        public partial class OIT_FileArchivedRow : OITDataRow {
            private OIT_FileArchivedDataTable tableOIT_FileArchived;
            internal OIT_FileArchivedRow(DataRowBuilder rb) : base(rb) { this.tableOIT_FileArchived = ((OIT_FileArchivedDataTable)(this.Table)); }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class oit_FileForArchiveDataTable : OITDataTable<oit_FileForArchiveRow> {
            private DataColumn columnFile_Rec_Id;
            private DataColumn columnUsr_ID;
            private DataColumn columnArchive_DateTime;
            public oit_FileForArchiveDataTable() : base("oit_FileForArchive") { }
            internal oit_FileForArchiveDataTable(DataTable table) : base(table) { }
            protected oit_FileForArchiveDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn File_Rec_IdColumn { get { return this.columnFile_Rec_Id; } }
            public DataColumn Usr_IDColumn { get { return this.columnUsr_ID; } }
            public DataColumn Archive_DateTimeColumn { get { return this.columnArchive_DateTime; } }
            public void Addoit_FileForArchiveRow(oit_FileForArchiveRow row) { this.Rows.Add(row); }
            public oit_FileForArchiveRow Newoit_FileForArchiveRow() { return ((oit_FileForArchiveRow)(this.NewRow())); }
            public void Removeoit_FileForArchiveRow(oit_FileForArchiveRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new oit_FileForArchiveDataTable(); }
            internal override void InitVars() {
                this.columnFile_Rec_Id = base.Columns["File_Rec_Id"];
                this.columnUsr_ID = base.Columns["Usr_ID"];
                this.columnArchive_DateTime = base.Columns["Archive_DateTime"];
            }
            protected override void InitClass() {
                this.columnFile_Rec_Id = this.AddColumn("File_Rec_Id", typeof(int));
                this.columnUsr_ID = this.AddColumn("Usr_ID", typeof(int));
                this.columnArchive_DateTime = this.AddColumn("Archive_DateTime", typeof(System.DateTime));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new oit_FileForArchiveRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "oit_FileForArchiveDataTable"); }
        }

        public partial class oit_FileForArchiveRow : OITDataRow {
            private oit_FileForArchiveDataTable tableoit_FileForArchive;
            internal oit_FileForArchiveRow(DataRowBuilder rb) : base(rb) { this.tableoit_FileForArchive = ((oit_FileForArchiveDataTable)(this.Table)); }
            public int File_Rec_Id { get { return this.GetColumnValue<int>(this.tableoit_FileForArchive.File_Rec_IdColumn); } set { this[this.tableoit_FileForArchive.File_Rec_IdColumn] = value; } }
            public bool IsFile_Rec_IdNull() { return this.IsNull(this.tableoit_FileForArchive.File_Rec_IdColumn); }
            public void SetFile_Rec_IdNull() { this[this.tableoit_FileForArchive.File_Rec_IdColumn] = System.Convert.DBNull; }
            public int Usr_ID { get { return this.GetColumnValue<int>(this.tableoit_FileForArchive.Usr_IDColumn); } set { this[this.tableoit_FileForArchive.Usr_IDColumn] = value; } }
            public bool IsUsr_IDNull() { return this.IsNull(this.tableoit_FileForArchive.Usr_IDColumn); }
            public void SetUsr_IDNull() { this[this.tableoit_FileForArchive.Usr_IDColumn] = System.Convert.DBNull; }
            public System.DateTime Archive_DateTime { get { return this.GetColumnValue<System.DateTime>(this.tableoit_FileForArchive.Archive_DateTimeColumn); } set { this[this.tableoit_FileForArchive.Archive_DateTimeColumn] = value; } }
            public bool IsArchive_DateTimeNull() { return this.IsNull(this.tableoit_FileForArchive.Archive_DateTimeColumn); }
            public void SetArchive_DateTimeNull() { this[this.tableoit_FileForArchive.Archive_DateTimeColumn] = System.Convert.DBNull; }
        }

        [System.Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class oit_FolderForArchiveDataTable : OITDataTable<oit_FolderForArchiveRow> {
            private DataColumn columnFolder_Rec_ID;
            private DataColumn columnUsr_ID;
            private DataColumn columnArchive_DateTime;
            public oit_FolderForArchiveDataTable() : base("oit_FolderForArchive") { }
            internal oit_FolderForArchiveDataTable(DataTable table) : base(table) { }
            protected oit_FolderForArchiveDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
            public DataColumn Folder_Rec_IDColumn { get { return this.columnFolder_Rec_ID; } }
            public DataColumn Usr_IDColumn { get { return this.columnUsr_ID; } }
            public DataColumn Archive_DateTimeColumn { get { return this.columnArchive_DateTime; } }
            public void Addoit_FolderForArchiveRow(oit_FolderForArchiveRow row) { this.Rows.Add(row); }
            public oit_FolderForArchiveRow Newoit_FolderForArchiveRow() { return ((oit_FolderForArchiveRow)(this.NewRow())); }
            public void Removeoit_FolderForArchiveRow(oit_FolderForArchiveRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new oit_FolderForArchiveDataTable(); }
            internal override void InitVars() {
                this.columnFolder_Rec_ID = base.Columns["Folder_Rec_ID"];
                this.columnUsr_ID = base.Columns["Usr_ID"];
                this.columnArchive_DateTime = base.Columns["Archive_DateTime"];
            }
            protected override void InitClass() {
                this.columnFolder_Rec_ID = this.AddColumn("Folder_Rec_ID", typeof(int));
                this.columnUsr_ID = this.AddColumn("Usr_ID", typeof(int));
                this.columnArchive_DateTime = this.AddColumn("Archive_DateTime", typeof(System.DateTime));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new oit_FolderForArchiveRow(builder); }
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) { return nordetraCompany.GetTypedTableSchema(xs, "oit_FolderForArchiveDataTable"); }
        }

        public partial class oit_FolderForArchiveRow : OITDataRow {
            private oit_FolderForArchiveDataTable tableoit_FolderForArchive;
            internal oit_FolderForArchiveRow(DataRowBuilder rb) : base(rb) { this.tableoit_FolderForArchive = ((oit_FolderForArchiveDataTable)(this.Table)); }
            public int Folder_Rec_ID { get { return this.GetColumnValue<int>(this.tableoit_FolderForArchive.Folder_Rec_IDColumn); } set { this[this.tableoit_FolderForArchive.Folder_Rec_IDColumn] = value; } }
            public bool IsFolder_Rec_IDNull() { return this.IsNull(this.tableoit_FolderForArchive.Folder_Rec_IDColumn); }
            public void SetFolder_Rec_IDNull() { this[this.tableoit_FolderForArchive.Folder_Rec_IDColumn] = System.Convert.DBNull; }
            public int Usr_ID { get { return this.GetColumnValue<int>(this.tableoit_FolderForArchive.Usr_IDColumn); } set { this[this.tableoit_FolderForArchive.Usr_IDColumn] = value; } }
            public bool IsUsr_IDNull() { return this.IsNull(this.tableoit_FolderForArchive.Usr_IDColumn); }
            public void SetUsr_IDNull() { this[this.tableoit_FolderForArchive.Usr_IDColumn] = System.Convert.DBNull; }
            public System.DateTime Archive_DateTime { get { return this.GetColumnValue<System.DateTime>(this.tableoit_FolderForArchive.Archive_DateTimeColumn); } set { this[this.tableoit_FolderForArchive.Archive_DateTimeColumn] = value; } }
            public bool IsArchive_DateTimeNull() { return this.IsNull(this.tableoit_FolderForArchive.Archive_DateTimeColumn); }
            public void SetArchive_DateTimeNull() { this[this.tableoit_FolderForArchive.Archive_DateTimeColumn] = System.Convert.DBNull; }
        }

    }
}
