/*
 * Gives the typed tables a shared base. Derived classes build their columns in InitClass, usually
 * through AddColumn, and set up per-column state in InitVars. The named constructor wraps
 * InitClass in BeginInit and EndInit. Deserialization and Clone skip InitClass, because their
 * columns already exist, and call only InitVars. GetRowType makes the table create TRow rows,
 * which lets the indexer and OITDataRow subclasses cast directly.
 */
namespace evvoDor {
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Common part of the typed tables of nordetraMaster and nordetraCompany.
    /// </summary>
    [Serializable()]
    public abstract class OITDataTable<TRow> : DataTable, IEnumerable where TRow : DataRow {
        protected OITDataTable(string tableName) {
            this.TableName = tableName;
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        internal OITDataTable(DataTable table) {
            this.TableName = table.TableName;
            // Requires table to belong to a DataSet. Each of these three settings is copied only
            // where the table differs from its DataSet; otherwise it is left to follow the
            // DataSet.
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

        protected OITDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public int Count {
            get { return this.Rows.Count; }
        }

        public TRow this[int index] {
            // Throws as DataRowCollection does for an index outside 0 to Count - 1.
            get { return ((TRow)(this.Rows[index])); }
        }

        public virtual IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }

        public override DataTable Clone() {
            OITDataTable<TRow> cln = ((OITDataTable<TRow>)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override Type GetRowType() {
            return typeof(TRow);
        }

        internal abstract void InitVars();

        protected abstract void InitClass();

        protected DataColumn AddColumn(string columnName, Type columnType) {
            DataColumn column = new DataColumn(columnName, columnType, null, MappingType.Element);
            base.Columns.Add(column);
            return column;
        }
    }

    public abstract class OITDataRow : DataRow {
        protected OITDataRow(DataRowBuilder rb) : base(rb) {
        }

        protected T GetColumnValue<T>(DataColumn column) {
            try {
                return ((T)(this[column]));
            }
            catch (InvalidCastException e) {
                // Casting a DBNull to T fails, so a null value surfaces as a StrongTypingException
                // that names the column and table and wraps the cast error.
                throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + this.Table.TableName + "' is DBNull.", e);
            }
        }
    }
}
