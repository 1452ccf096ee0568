/*
 * Base for table adapters that run SQL Server commands on the Connection and Transaction the
 * caller sets. CreateCommand builds every command from alternating name/value pairs. Fill appends
 * a where clause to the subclass's SelectCommandText and loads a table. ExecuteScalar and
 * ExecuteNonQuery open the connection only when needed and close it only if it was Closed before.
 * Update builds insert, update and delete commands from a column list and lets SqlDataAdapter
 * apply the table's pending changes.
 */
namespace evvoDor {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Common part of the TableAdapters: the connection and transaction the caller sets, the
    /// parameterised queries, and the update of a table whose rows carry a rowversion column.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class OITTableAdapter : Component {
        private SqlConnection _connection;
        private SqlTransaction _transaction;
        /// <summary>
        /// True makes Fill empty the table first; false leaves the existing rows in place before
        /// the new query result is loaded.
        /// </summary>
        private bool _clearBeforeFill = true;

        public SqlConnection Connection {
            get { return this._connection; }
            set { this._connection = value; }
        }

        public SqlTransaction Transaction {
            get { return this._transaction; }
            set { this._transaction = value; }
        }

        public bool ClearBeforeFill {
            get { return this._clearBeforeFill; }
            set { this._clearBeforeFill = value; }
        }

        // SELECT list and FROM clause of the table, with the table aliased as mt.
        protected abstract string SelectCommandText { get; }

        protected SqlCommand CreateCommand(string commandText, object[] nameValues) {
            SqlCommand command = new SqlCommand(commandText, this._connection, this._transaction);
            // nameValues holds an even count of pairs: names at even indexes, values at odd ones,
            // with null sent as DBNull. For example, {"@id", 5, "@name", null} gives @id = 5 and
            // @name = NULL.
            for (int i = 0; i < nameValues.Length; i += 2) {
                command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            }
            return command;
        }

        protected TTable Fill<TTable>(TTable dataTable, string whereClause, params object[] nameValues) where TTable : DataTable {
            if (this._clearBeforeFill) {
                dataTable.Clear();
            }
            // whereClause follows the SELECT after a space and must refer to the table through the
            // alias mt, as in "WHERE mt.Rec_ID = @id".
            SqlDataAdapter adapter = new SqlDataAdapter(this.CreateCommand(this.SelectCommandText + " " + whereClause, nameValues));
            adapter.Fill(dataTable);
            return dataTable;
        }

        protected object ExecuteScalar(string commandText, params object[] nameValues) {
            SqlCommand command = this.CreateCommand(commandText, nameValues);
            // The state is read before opening so the finally block can restore it.
            ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                return command.ExecuteScalar();
            }
            finally {
                // Only a connection that was Closed on entry is closed again, so a connection the
                // caller opened, for example for a Transaction, stays open.
                if ((previousConnectionState == ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }

        protected int ExecuteNonQuery(string commandText, params object[] nameValues) {
            SqlCommand command = this.CreateCommand(commandText, nameValues);
            ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & ConnectionState.Open) != ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                return command.ExecuteNonQuery();
            }
            finally {
                // Same rule as ExecuteScalar: a connection the caller opened is left open.
                if ((previousConnectionState == ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }

        private static SqlParameter SourceParameter(string name, string sourceColumn, DataRowVersion version) {
            // The value is left null here; the adapter reads it from SourceColumn of each row, in
            // the Current or Original version.
            SqlParameter parameter = new SqlParameter(name, null);
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = version;
            return parameter;
        }

        /// <summary>
        /// Inserts, updates and deletes the changed rows of dataTable in tableName. The key is an
        /// identity column; an update or delete only hits the row while its rowversion (tsColumn)
        /// still equals the one read, else the adapter throws DBConcurrencyException. Inserted
        /// and updated rows are read back, so they get their new key and rowversion.
        /// </summary>
        protected int Update(DataTable dataTable, string tableName, string keyColumn, string tsColumn, params string[] columns) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            string insertList = String.Join(", ", columns);
            // For columns {"A", "B"}, insertList is "A, B" and valueList is "@A, @B".
            string valueList = "@" + String.Join(", @", columns);
            // The trailing SELECT reads the inserted row back through SCOPE_IDENTITY, so the
            // adapter writes the new key and rowversion into the DataRow. keyColumn should not
            // appear in columns, because the database assigns it.
            adapter.InsertCommand = this.CreateCommand("INSERT INTO " + tableName + " (" + insertList + ") VALUES (" + valueList + "); "
                + this.SelectCommandText + " WHERE (mt." + keyColumn + " = SCOPE_IDENTITY())", new object[0]);
            string setList = "";
            for (int i = 0; i < columns.Length; i++) {
                setList += ((i > 0) ? ", " : "") + columns[i] + " = @" + columns[i];
                adapter.InsertCommand.Parameters.Add(SourceParameter("@" + columns[i], columns[i], DataRowVersion.Current));
            }
            // The WHERE clause uses the Original key and rowversion, so a row changed by another
            // writer matches nothing and the adapter reports a concurrency failure. The read-back
            // SELECT uses the Current key.
            adapter.UpdateCommand = this.CreateCommand("UPDATE " + tableName + " SET " + setList + " WHERE ((" + keyColumn + " = @Original_" + keyColumn + ") AND (" + tsColumn + " = @Original_" + tsColumn + ")); "
                + this.SelectCommandText + " WHERE (mt." + keyColumn + " = @" + keyColumn + ")", new object[0]);
            foreach (string column in columns) {
                adapter.UpdateCommand.Parameters.Add(SourceParameter("@" + column, column, DataRowVersion.Current));
            }
            adapter.UpdateCommand.Parameters.Add(SourceParameter("@" + keyColumn, keyColumn, DataRowVersion.Current));
            adapter.UpdateCommand.Parameters.Add(SourceParameter("@Original_" + keyColumn, keyColumn, DataRowVersion.Original));
            adapter.UpdateCommand.Parameters.Add(SourceParameter("@Original_" + tsColumn, tsColumn, DataRowVersion.Original));
            // Delete uses the same key and rowversion test as the update.
            adapter.DeleteCommand = this.CreateCommand("DELETE FROM " + tableName + " WHERE ((" + keyColumn + " = @Original_" + keyColumn + ") AND (" + tsColumn + " = @Original_" + tsColumn + "))", new object[0]);
            adapter.DeleteCommand.Parameters.Add(SourceParameter("@Original_" + keyColumn, keyColumn, DataRowVersion.Original));
            adapter.DeleteCommand.Parameters.Add(SourceParameter("@Original_" + tsColumn, tsColumn, DataRowVersion.Original));
            // Returns the number of rows the adapter applied.
            return adapter.Update(dataTable);
        }
    }
}
