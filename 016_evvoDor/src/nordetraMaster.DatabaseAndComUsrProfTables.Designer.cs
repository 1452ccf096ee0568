using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data;
using System.Collections;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Xml;
using System;

namespace evvoDor {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class nordetraMaster : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class db_databaseDataTable : DataTable, global::System.Collections.IEnumerable {
            
            private DataColumn columndb_seq;
            
            private DataColumn columndb_script;

            public event db_databaseRowChangeEventHandler db_databaseRowChanging;
            
            public event db_databaseRowChangeEventHandler db_databaseRowChanged;
            
            public event db_databaseRowChangeEventHandler db_databaseRowDeleting;
            
            public event db_databaseRowChangeEventHandler db_databaseRowDeleted;

            public db_databaseDataTable() {
                this.TableName = "db_database";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal db_databaseDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            protected db_databaseDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            public System.Data.DataColumn db_seqColumn {
                get {
                    return this.columndb_seq;
                }
            }

            public System.Data.DataColumn db_scriptColumn {
                get {
                    return this.columndb_script;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public db_databaseRow this[int index] {
                get {
                    return ((db_databaseRow)(this.Rows[index]));
                }
            }

            public void Adddb_databaseRow(db_databaseRow row) {
                this.Rows.Add(row);
            }

            public db_databaseRow Adddb_databaseRow(int db_seq, string db_script) {
                db_databaseRow rowdb_databaseRow = ((db_databaseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        db_seq,
                        db_script};
                rowdb_databaseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowdb_databaseRow);
                return rowdb_databaseRow;
            }

            public db_databaseRow FindBydb_seq(int db_seq) {
                return ((db_databaseRow)(this.Rows.Find(new object[] {
                            db_seq})));
            }

            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone() {
                db_databaseDataTable cln = ((db_databaseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() {
                return new db_databaseDataTable();
            }

            internal void InitVars() {
                this.columndb_seq = base.Columns["db_seq"];
                this.columndb_script = base.Columns["db_script"];
            }

            private void InitClass() {
                this.columndb_seq = new DataColumn("db_seq", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columndb_seq);
                this.columndb_script = new DataColumn("db_script", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columndb_script);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columndb_seq}, true));
                this.columndb_seq.AllowDBNull = false;
                this.columndb_seq.Unique = true;
                this.columndb_script.MaxLength = 1073741823;
            }

            public db_databaseRow Newdb_databaseRow() {
                return ((db_databaseRow)(this.NewRow()));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new db_databaseRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(db_databaseRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.db_databaseRowChanged != null)) {
                    this.db_databaseRowChanged(this, new db_databaseRowChangeEvent(((db_databaseRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.db_databaseRowChanging != null)) {
                    this.db_databaseRowChanging(this, new db_databaseRowChangeEvent(((db_databaseRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.db_databaseRowDeleted != null)) {
                    this.db_databaseRowDeleted(this, new db_databaseRowChangeEvent(((db_databaseRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.db_databaseRowDeleting != null)) {
                    this.db_databaseRowDeleting(this, new db_databaseRowChangeEvent(((db_databaseRow)(e.Row)), e.Action));
                }
            }

            public void Removedb_databaseRow(db_databaseRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ComUsrProf_ComUsrProfileDataTable : DataTable, global::System.Collections.IEnumerable {

            public void AddComUsrProf_ComUsrProfileRow(ComUsrProf_ComUsrProfileRow row) {
                this.Rows.Add(row);
            }

            public ComUsrProf_ComUsrProfileRow AddComUsrProf_ComUsrProfileRow(int Com_id, int Usr_id, Var_VariablesRow parentVar_VariablesRowByFK__ComUsrPro__Var_i__09A971A2, byte[] ComUsrProf_val, byte[] Timestamp) {
                ComUsrProf_ComUsrProfileRow rowComUsrProf_ComUsrProfileRow = ((ComUsrProf_ComUsrProfileRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Com_id,
                        Usr_id,
                        null,
                        ComUsrProf_val,
                        Timestamp};
                if ((parentVar_VariablesRowByFK__ComUsrPro__Var_i__09A971A2 != null)) {
                    columnValuesArray[2] = parentVar_VariablesRowByFK__ComUsrPro__Var_i__09A971A2[0];
                }
                rowComUsrProf_ComUsrProfileRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowComUsrProf_ComUsrProfileRow);
                return rowComUsrProf_ComUsrProfileRow;
            }

            public ComUsrProf_ComUsrProfileRow FindByCom_idUsr_idVar_id(int Com_id, int Usr_id, int Var_id) {
                return ((ComUsrProf_ComUsrProfileRow)(this.Rows.Find(new object[] {
                            Com_id,
                            Usr_id,
                            Var_id})));
            }

            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            public override DataTable Clone() {
                ComUsrProf_ComUsrProfileDataTable cln = ((ComUsrProf_ComUsrProfileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() {
                return new ComUsrProf_ComUsrProfileDataTable();
            }

            internal void InitVars() {
                this.columnCom_id = base.Columns["Com_id"];
                this.columnUsr_id = base.Columns["Usr_id"];
                this.columnVar_id = base.Columns["Var_id"];
                this.columnComUsrProf_val = base.Columns["ComUsrProf_val"];
                this.columnTimestamp = base.Columns["Timestamp"];
            }

            private void InitClass() {
                this.columnCom_id = new DataColumn("Com_id", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCom_id);
                this.columnUsr_id = new DataColumn("Usr_id", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsr_id);
                this.columnVar_id = new DataColumn("Var_id", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnVar_id);
                this.columnComUsrProf_val = new DataColumn("ComUsrProf_val", typeof(byte[]), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnComUsrProf_val);
                this.columnTimestamp = new DataColumn("Timestamp", typeof(byte[]), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimestamp);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnCom_id,
                                this.columnUsr_id,
                                this.columnVar_id}, true));
                this.columnCom_id.AllowDBNull = false;
                this.columnUsr_id.AllowDBNull = false;
                this.columnVar_id.AllowDBNull = false;
                this.columnTimestamp.ReadOnly = true;
            }

            public ComUsrProf_ComUsrProfileRow NewComUsrProf_ComUsrProfileRow() {
                return ((ComUsrProf_ComUsrProfileRow)(this.NewRow()));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ComUsrProf_ComUsrProfileRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(ComUsrProf_ComUsrProfileRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ComUsrProf_ComUsrProfileRowChanged != null)) {
                    this.ComUsrProf_ComUsrProfileRowChanged(this, new ComUsrProf_ComUsrProfileRowChangeEvent(((ComUsrProf_ComUsrProfileRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ComUsrProf_ComUsrProfileRowChanging != null)) {
                    this.ComUsrProf_ComUsrProfileRowChanging(this, new ComUsrProf_ComUsrProfileRowChangeEvent(((ComUsrProf_ComUsrProfileRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ComUsrProf_ComUsrProfileRowDeleted != null)) {
                    this.ComUsrProf_ComUsrProfileRowDeleted(this, new ComUsrProf_ComUsrProfileRowChangeEvent(((ComUsrProf_ComUsrProfileRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ComUsrProf_ComUsrProfileRowDeleting != null)) {
                    this.ComUsrProf_ComUsrProfileRowDeleting(this, new ComUsrProf_ComUsrProfileRowChangeEvent(((ComUsrProf_ComUsrProfileRow)(e.Row)), e.Action));
                }
            }

            public void RemoveComUsrProf_ComUsrProfileRow(ComUsrProf_ComUsrProfileRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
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
                attribute2.FixedValue = "ComUsrProf_ComUsrProfileDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        foreach (XmlSchema schema in xs.Schemas(dsSchema.TargetNamespace)) {
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                while (((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte()))) {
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
        }
    }
}
#pragma warning restore 1591
