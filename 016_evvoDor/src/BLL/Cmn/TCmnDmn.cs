// System References
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
// nordetra References
using evvoDor.BLL.Msc;
using static evvoDor.nordetraCompany;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Cmn
{
    /// <summary>
    /// Domains (lists of values) of the attributes. Domain 1 is the system domain 'Undefined'.
    /// </summary>
    public class TCmnDmn
    {
        /// <summary>
        /// Reads, saves, deletes and copies domain rows and their value rows (TCmnDmnval) in a
        /// company's database, with every method taking the company id plus the connection and
        /// transaction to run on. Reads build on the SelectDmn column list and run through the
        /// statically imported FillByCommand and ExecuteCount helpers. The ts column serves as a
        /// row version: existence checks and deletes match it, and a null ts marks a domain that is
        /// not yet stored. InsertUpdateRecordWithDetails writes a domain and then its values in the
        /// caller's transaction, and Export reuses it to copy domains from one company into
        /// another.
        /// </summary>
        private const string SelectDmn = "SELECT Dmn_id, Dmn_name, Datatype_id, ts FROM TCmnDmn AS mt ";

        public static bool IsExisting(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Dmn_id, Byte[] ts)
        {
            // A match needs both the id and the ts the caller read, so this returns false when the
            // row has been deleted or changed since then.
            return ExecuteCount(Com_id, sqlConnectionDef, sqlTransactionDef, "SELECT COUNT(*) FROM TCmnDmn WHERE (Dmn_id = @Dmn_id) AND (ts = @ts)", "@Dmn_id", Dmn_id, "@ts", ts) > 0;
        }

        public static TCmnDmnDataTable GetData(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            return FillByCommand(new TCmnDmnDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDmn + "ORDER BY Dmn_name");
        }

        public static TCmnDmnDataTable GetUsrData(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {
            // Leaves out domain 1, the system domain, so the list holds only user domains.
            return FillByCommand(new TCmnDmnDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDmn + "WHERE (Dmn_id <> 1) ORDER BY Dmn_name");
        }

        public static TCmnDmnDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Dmn_id)
        {
            return FillByCommand(new TCmnDmnDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDmn + "WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", Dmn_id);
        }

        public static TCmnDmnDataTable GetDataByName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string Dmn_name)
        {
            return FillByCommand(new TCmnDmnDataTable(), Com_id, sqlConnectionDef, sqlTransactionDef, SelectDmn + "WHERE (Dmn_name = @Dmn_name)", "@Dmn_name", Dmn_name);
        }

        public static TCmnDmnDataTable GetDataByWhere(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string whereCondition)
        {
            object[] nameValues;
            TCmnDmnDataTable dataTable = new TCmnDmnDataTable();
            // The clause and the name/value pairs returned here are handed together to
            // FillByCommand.
            string where = WhereWithParameters(whereCondition, dataTable, out nameValues);
            return FillByCommand(dataTable, Com_id, sqlConnectionDef, sqlTransactionDef, String.Format(SelectDmn + "WHERE {0}", where), nameValues);
        }

        /// <summary>
        /// Saves the domain (its one row: added when ts is null, else updated) and the changes of
        /// its values, in the caller's transaction. Both tables get back their new ids and ts.
        /// </summary>
        public static void InsertUpdateRecordWithDetails(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, TCmnDmnDataTable dataTableDmn, TCmnDmnvalDataTable dataTableDmnval)
        {
            // Both adapter updates below run on this transaction, so a failure in the values
            // leaves the domain row to be rolled back with it.
            if (sqlTransaction == null)
            {
                throw new OITException("00007");
            }
            try
            {
                // SetAdded and SetModified only work on an Unchanged row, so the state is reset
                // first; the adapter then inserts when ts is null and updates otherwise, whatever
                // state the row had before.
                dataTableDmn[0].AcceptChanges();
                if (dataTableDmn[0].IstsNull())
                {
                    dataTableDmn[0].SetAdded();
                }
                else
                {
                    dataTableDmn[0].SetModified();
                }
                TCmnDmnTableAdapter adapterDmn = new TCmnDmnTableAdapter();
                adapterDmn.Connection = sqlConnection;
                adapterDmn.Transaction = sqlTransaction;
                // After this call the row carries the database's Dmn_id, which matters for a new
                // domain whose values are linked to it next.
                adapterDmn.Update(dataTableDmn);
                if (dataTableDmnval != null)
                {
                    foreach (TCmnDmnvalRow rowDmnval in dataTableDmnval)
                    {
                        // A deleted row's fields cannot be written, and it only needs its delete
                        // sent to the database.
                        if (rowDmnval.RowState != DataRowState.Deleted)
                        {
                            rowDmnval.Dmn_id = dataTableDmn[0].Dmn_id;
                            rowDmnval.Datatype_id = dataTableDmn[0].Datatype_id;
                        }
                    }
                    TCmnDmnvalTableAdapter adapterDmnval = new TCmnDmnvalTableAdapter();
                    adapterDmnval.Connection = sqlConnection;
                    adapterDmnval.Transaction = sqlTransaction;
                    adapterDmnval.Update(dataTableDmnval);
                }
            }
            catch (DBConcurrencyException)
            {
                // Raised when the update matched no row, i.e. the domain was changed or deleted
                // after it was read.
                throw new OITException("90002", "Domain", "Dmn_id, Dmn_name", dataTableDmn[0].Dmn_id + ", " + dataTableDmn[0].Dmn_name);
            }
            catch (SqlException ex)
            {
                // SQL Server errors 2601 and 2627 are duplicate-key violations, which here means
                // the domain name is already used; other SQL errors are rethrown as they are.
                if (ex.Number == 2601 || ex.Number == 2627)
                {
                    throw new OITException("90001", "Domains", "Dmn_name", "Domain", dataTableDmn[0].Dmn_name);
                }
                throw;
            }
        }

        public static void DeleteRecord(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int Dmn_id, Byte[] ts)
        {
            // The current row gives the name used in the messages and the reference check below.
            TCmnDmnDataTable backupDmn = GetDataByPk(Com_id, sqlConnection, sqlTransaction, Dmn_id);
            if (backupDmn.Count == 0)
            {
                throw new OITException("90002", "Domain", "id", "Dmn_id", Dmn_id);
            }
            if (backupDmn[0].IsReferredByAnyAtr(Com_id, sqlConnection, sqlTransaction))
            {
                throw new OITException("90004", "Domain", "Dmn_id, Dmn_name", "Id, Domain", backupDmn[0].Dmn_id + ", " + backupDmn[0].Dmn_name, "Attributes");
            }
            // Values go first, in the same transaction; if the domain delete then matches no row
            // because ts changed, the exception leaves undoing this value delete to the caller's
            // transaction.
            nordetraCompany.ExecuteNonQuery(Com_id, sqlConnection, sqlTransaction, "DELETE FROM TCmnDmnval WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", Dmn_id);
            if (nordetraCompany.ExecuteNonQuery(Com_id, sqlConnection, sqlTransaction, "DELETE FROM TCmnDmn WHERE (Dmn_id = @Dmn_id) AND (ts = @ts)", "@Dmn_id", Dmn_id, "@ts", ts) == 0)
            {
                throw new OITException("90002", "Domain", "Dmn_id, Dmn_name", backupDmn[0].Dmn_id + ", " + backupDmn[0].Dmn_name);
            }
        }

        /// <summary>
        /// Copies the domains listDmn_id of company Com_id_from, with their values, into company
        /// Com_id. A domain of the same name there is updated and its values replaced.
        /// </summary>
        public static void Export(int Com_id, SqlConnection sqlConnection, SqlTransaction sqlTransaction, int Com_id_from, List<int> listDmn_id)
        {
            // The source company gets its own connection, read without a transaction and closed in
            // the finally block even when a copy fails.
            SqlConnection sqlConnectionFrom = OITDatabase.GetComConnectionForWindows(null, null, Com_id_from);
            try
            {
                for (int i = 0; i < listDmn_id.Count; i++)
                {
                    TCmnDmnDataTable dmnFrom = GetDataByPk(Com_id_from, sqlConnectionFrom, null, listDmn_id[i]);
                    if (dmnFrom.Count == 0)
                    {
                        // A missing source id stops the whole export, so with listDmn_id {5, 7}
                        // and 7 not found, the write of domain 5 stays pending in the caller's
                        // transaction.
                        throw new OITException("90007", "Domain", "id", "Dmn_id", listDmn_id[i]);
                    }
                    // Domains are matched by name, not by id, between the two companies.
                    TCmnDmnDataTable dataTableDmn = GetDataByName(Com_id, sqlConnection, sqlTransaction, dmnFrom[0].Dmn_name);
                    if (dataTableDmn.Count == 0)
                    {
                        // The new row has a null ts, so InsertUpdateRecordWithDetails inserts it.
                        dataTableDmn.AddTCmnDmnRow(dataTableDmn.NewTCmnDmnRow());
                        dataTableDmn[0].Dmn_name = dmnFrom[0].Dmn_name;
                    }
                    else
                    {
                        // The old values of an existing domain are removed so that the copied
                        // values replace them rather than add to them.
                        nordetraCompany.ExecuteNonQuery(Com_id, sqlConnection, sqlTransaction, "DELETE FROM TCmnDmnval WHERE (Dmn_id = @Dmn_id)", "@Dmn_id", dataTableDmn[0].Dmn_id);
                    }
                    dataTableDmn[0].Datatype_id = dmnFrom[0].Datatype_id;
                    TCmnDmnvalDataTable dmnvalFrom = dmnFrom[0].GetDmnval(Com_id_from, sqlConnectionFrom, null);
                    // Copied rows carry only valGeneric and are in the Added state, so they are
                    // inserted; their Dmn_id and Datatype_id are filled in by
                    // InsertUpdateRecordWithDetails.
                    TCmnDmnvalDataTable dataTableDmnval = new TCmnDmnvalDataTable();
                    foreach (TCmnDmnvalRow rowFrom in dmnvalFrom)
                    {
                        TCmnDmnvalRow rowDmnval = dataTableDmnval.NewTCmnDmnvalRow();
                        rowDmnval.valGeneric = rowFrom.valGeneric;
                        dataTableDmnval.AddTCmnDmnvalRow(rowDmnval);
                    }
                    InsertUpdateRecordWithDetails(Com_id, sqlConnection, sqlTransaction, dataTableDmn, dataTableDmnval);
                }
            }
            finally
            {
                // Runs whether the loop finished or threw, so the source connection is always
                // released.
                sqlConnectionFrom.Close();
                sqlConnectionFrom.Dispose();
            }
        }
    }
}
