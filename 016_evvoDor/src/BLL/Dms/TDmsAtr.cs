// System References
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

// organiseit References
using evvoDor.BLL.Msc;
using static evvoDor.nordetraCompany;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Dms
{
    /// <summary>
    /// Reads, exports, saves and deletes rows of the TDmsAtr attribute table in the company
    /// database chosen by Com_id, using a typed table adapter or a built SQL command. Every method
    /// follows one ownership rule. When the caller passes a connection, that connection and
    /// transaction are used as given and are neither committed nor closed. When it passes null, the
    /// method opens its own connection by Com_id, and the writing methods also start a transaction
    /// that they commit on success, roll back on any exception and dispose with the connection.
    /// InsertUpdateRecord and DeleteRecord first read the stored row through GetDataByPk on the
    /// connection and transaction in use, and turn known database errors into OITException codes.
    /// Export reads each source row from a second company database and passes it to the row's own
    /// Export.
    /// </summary>
    public class TDmsAtr
    {
        /// <summary>
        /// Copies the attributes listed in listAtr_id from company Com_id_from into company Com_id
        /// under one target transaction. When that transaction is opened here, a failure on any id
        /// rolls back whatever was written in it for earlier ids.
        /// </summary>
        public static void Export(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Com_id_from, List<int> listAtr_id)
        {
            // These are working copies, and the Def parameters are left untouched so the cleanup
            // code can still tell whether the caller supplied the connection.
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            SqlConnection sqlConnectionExport = null;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                // The source connection is always opened here and closed in the finally block,
                // even when the caller supplies the target connection. Reads on it run without a
                // transaction.
                sqlConnectionExport = OITDatabase.GetComConnectionForWindows(null, null, Com_id_from);

                for (int z = 0; z < listAtr_id.Count; ++z)
                {
                    // The [0] index assumes the id exists in the source company, so an id with no
                    // row throws, which rolls back a transaction owned here. The source connection
                    // is passed on as well, so the row's Export can also read from the source
                    // company.
                    TDmsAtr.GetDataByPk(Com_id_from, sqlConnectionExport, null, listAtr_id[z])[0].Export(Com_id, sqlConnection, sqlTransaction, Com_id_from, sqlConnectionExport);
                }

                // Only a transaction begun by this method is committed here; a transaction the
                // caller supplied is left for the caller to commit.
                if (sqlConnectionDef == null)
                    sqlTransaction.Commit();
            }
            catch
            {
                // sqlTransaction can still be null here if the failure happened while the
                // connection was being opened.
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Rollback();
                throw;
            }
            finally
            {
                // The transaction is disposed before its connection is closed.
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Dispose();
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
                if (sqlConnectionExport != null)
                {
                    sqlConnectionExport.Close();
                    sqlConnectionExport.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts the scalar result of the adapter's IsExisting query for the given id and ts to
        /// a bool. No transaction is begun here, so with a self-opened connection the query runs
        /// with a null transaction.
        /// </summary>
        public static bool IsExisting(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Atr_id, Byte[] ts)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;
                return Convert.ToBoolean(adapter.IsExisting(Atr_id, ts));

            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }

        }

        /// <summary>
        /// Returns all attribute rows. The DataTable is filled before the finally block closes a
        /// self-opened connection, so it stays usable after the method returns.
        /// </summary>
        public static TDmsAtrDataTable GetData(int Com_id,
                                               SqlConnection sqlConnectionDef,
                                               SqlTransaction sqlTransactionDef)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;
                return adapter.GetData();

            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }

        }

        /// <summary>
        /// Returns at most the row with this primary key. Callers that index [0] directly must
        /// first check for an empty result, as DeleteRecord does.
        /// </summary>
        public static TDmsAtrDataTable GetDataByPk(int Com_id,
                                               SqlConnection sqlConnectionDef,
                                               SqlTransaction sqlTransactionDef,
                                               int Atr_id)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;
                return adapter.GetDataByPk(Atr_id);

            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        public static TDmsAtrDataTable GetDataByName(int Com_id,
                                               SqlConnection sqlConnectionDef,
                                               SqlTransaction sqlTransactionDef,
                                               string Atr_name)

        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;
                return adapter.GetDataByName(Atr_name);
            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }
        /// <summary>
        /// Runs a SELECT over TDmsAtr with a filter from the caller. WhereWithParameters turns
        /// whereCondition into the SQL text for the {0} slot and returns the values as a flat array
        /// of alternating parameter names and values.
        /// </summary>
        public static TDmsAtrDataTable GetDataByWhere(int Com_id,
                                           SqlConnection sqlConnectionDef,
                                           SqlTransaction sqlTransactionDef, string whereCondition)

        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }
                // The alias mt is the name the filter text can use for this table.
                String sqlString = "SELECT     Atr_id, Atr_name, Dmn_id, Datatype_id, regExpr, Atr_hint, isActive, ts "
                                    + "FROM         TDmsAtr as mt "
                                   + "WHERE     {0}";
                object[] nameValues;
                sqlString = String.Format(sqlString, WhereWithParameters(whereCondition, new TDmsAtrDataTable(), out nameValues));
                SqlCommand sqlCommand = new SqlCommand(sqlString,
                                                  sqlConnection,
                                                  sqlTransaction);
                // The array is read in pairs. For {"@p0", 5, "@p1", "abc"} the loop adds @p0=5 and
                // then @p1=abc, and an odd-length array would make the last nameValues[i + 1]
                // throw.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
                TDmsAtrDataTable ddt = new TDmsAtrDataTable();
                // If the connection is closed, Fill opens and closes it itself; if it is already
                // open, Fill leaves it open.
                dataAdapter.Fill(ddt);
                return ddt;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Saves the first row of dataTableAtr, updating it when its ts is set and inserting it
        /// when ts is null. Before the save it blocks a datatype change on an attribute that
        /// documents already use, can unmap an existing attribute from all document types, and
        /// checks the attribute's datatype against its domain.
        /// </summary>
        public static void InsertUpdateRecord(int Com_id,
                                        SqlConnection sqlConnectionDef,
                                        SqlTransaction sqlTransactionDef,
                                        TDmsAtrDataTable dataTableAtr, bool unMapIt)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                // Resets the row to Unchanged. SetModified and SetAdded throw unless the row is
                // Unchanged, so this replaces whatever state the caller left with one chosen from
                // ts.
                dataTableAtr[0].AcceptChanges();
                // A non-null ts means the row already exists in the database, so Update will issue
                // an UPDATE for it.
                if (!dataTableAtr[0].IstsNull())
                {
                    dataTableAtr[0].SetModified();

                    // The stored row is read on the same connection and transaction so that its
                    // saved datatype can be compared with the new one.
                    TDmsAtrDataTable backupAtr = TDmsAtr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, dataTableAtr[0].Atr_id);
                    if (dataTableAtr[0].Datatype_id != backupAtr[0].Datatype_id)
                    {
                        // A datatype change is refused only when documents refer to the attribute;
                        // an attribute no document uses may change its datatype.
                        if (backupAtr[0].IsReferredByAnyDoc(Com_id, sqlConnection, sqlTransaction))
                        {
                            string errMsg;
                            errMsg = "You are trying to change the [Datatype] of the [Attribute] <{0}>\nfrom <{1}> to <{2}>.\n\nThis [Attribute] is already being referred by some [Documents].\nYou cannot change the [Datatype] of the [Attributes] already being refered by the [Documents].\n";
                            errMsg = String.Format(errMsg, dataTableAtr[0].Atr_name,
                                                   backupAtr[0].GetDatatype(Com_id, sqlConnection, sqlTransaction)[0].Datatype_name,
                                                   dataTableAtr[0].GetDatatype(Com_id, sqlConnection, sqlTransaction)[0].Datatype_name);
                            OITException ex = new OITException("90006", errMsg);
                            throw ex;
                        }
                    }
                    // Unmapping runs before the update and inside the same transaction, so a later
                    // failure in this method undoes it when the transaction is owned here.
                    if (unMapIt)
                    {
                        dataTableAtr[0].UnMapWithAllExistingDoctypes(Com_id, sqlConnection, sqlTransaction);
                    }
                }
                TCmnDmnDataTable dmnDataTable = dataTableAtr[0].GetDomain(Com_id, sqlConnection, sqlTransaction);
                // A Dmn_id with no matching domain row stops the save with error 90008 before
                // anything is written.
                if (dmnDataTable.Count == 0)
                {
                    OITException ex = new OITException("90008", "Attribute", "Domain", "Dmn_id", dataTableAtr[0].Dmn_id);
                    throw ex;
                }
                // Example: a domain with Datatype_id 3 and an attribute with Datatype_id 5 fail
                // this check unless the domain's Dmn_id is 1.
                if ((dmnDataTable[0].Dmn_id != 1) && // 'Undefined' domain can have any datatype
                     (dataTableAtr[0].Datatype_id != dmnDataTable[0].Datatype_id))
                {
                    string errMsg;
                    errMsg = "Datatype conflict for [Attribute] <{0}>\n [Domain] <{1}> and [Datatype] <{2}> associated with this Attribute are conflicting.\n\n";
                    errMsg = String.Format(errMsg, dataTableAtr[0].Atr_name,
                        dmnDataTable[0].Dmn_name,
                        dataTableAtr[0].GetDatatype(Com_id, sqlConnection, sqlTransaction)[0].Datatype_name);
                    OITException ex = new OITException("90006", errMsg);
                    throw ex;
                }
                // A null ts marks a new record, so Update will issue an INSERT for it.
                if (dataTableAtr[0].IstsNull())
                {
                    dataTableAtr[0].SetAdded();
                }
                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;

                // Update sends every changed row of dataTableAtr, although only the first row's
                // state was set above.
                adapter.Update(dataTableAtr);

                if (sqlConnectionDef == null)
                    sqlTransaction.Commit();
            }
            catch (Exception ex)
            {
                // The rollback runs first, so the transaction is undone before the exception is
                // translated.
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Rollback();
                // Update raises DBConcurrencyException when an update affects no rows, and it is
                // reported as error 90002 with the attribute's id and name.
                if (ex is System.Data.DBConcurrencyException)
                {
                    System.Data.DBConcurrencyException ex2 = (System.Data.DBConcurrencyException)ex;
                    OITException ex1 = new OITException("90002", "Attribute",
                                                        "Atr_id, Atr_name",
                                                        "Id, Attribute",
                                                        dataTableAtr[0].Atr_id + "," + dataTableAtr[0].Atr_name);
                    throw ex1;
                }
                if (ex is System.Data.SqlClient.SqlException)
                {
                    System.Data.SqlClient.SqlException ex2 = (System.Data.SqlClient.SqlException)ex;
                    // SQL Server errors are mapped only when the message names the expected index.
                    // Error 547 is a constraint conflict, 2601 a duplicate key in a unique index
                    // and 2627 a unique constraint violation. Any other case reaches the rethrow
                    // below.
                    switch (ex2.Number)
                    {
                        case (547):
                            if (ex2.Message.IndexOf("unique index 'FDmsAtrDmn'") > -1)
                            {
                                OITException ex1 = new OITException("90008", "Attribute",
                                                        "Domain", "Dmn_id", dataTableAtr[0].Dmn_id);
                                throw ex1;
                            }
                            break;
                        // 2601 and 2627 are both duplicate-key errors, so a repeated Atr_name
                        // gives error 90001 either way.
                        case (2601):
                            if (ex2.Message.IndexOf("unique index 'ADmsAtr_name'") > -1)
                            {
                                OITException ex1 = new OITException("90001", "Attributes",
                                                        "Atr_name", "Attribute", dataTableAtr[0].Atr_name);
                                throw ex1;
                            }
                            break;
                        case (2627):

                            if (ex2.Message.IndexOf("unique index 'ADmsAtr_name'") > -1)
                            {
                                OITException ex1 = new OITException("90001", "Attributes",
                                                       "Atr_name", "Attribute", dataTableAtr[0].Atr_name);
                                throw ex1;
                            }
                            break;
                    }

                }
                // Rethrows the original exception with its stack trace for every case not
                // translated above.
                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Dispose();
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes one attribute after checking that it exists and that no documents or document
        /// types refer to it. The ts is passed to the adapter's Delete with the id, and zero
        /// affected rows is reported as error 90002.
        /// </summary>
        public static void DeleteRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Atr_id, Byte[] ts)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;
            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    sqlTransaction = sqlConnection.BeginTransaction();
                }                

                TDmsAtrDataTable backupAtr = TDmsAtr.GetDataByPk(Com_id, sqlConnection, sqlTransaction, Atr_id);
                // A missing row gives error 90002 before any reference check or delete.
                if (backupAtr.Count == 0)
                {
                    OITException ex = new OITException("90002", "Attribute", "id", "Atr_id", Atr_id);
                    throw ex;
                }
                bool b;
                // Both reference checks receive sqlConnectionDef and sqlTransactionDef as passed
                // in, not the connection and transaction opened in this method.
                b = backupAtr[0].IsReferredByAnyDoc(Com_id, sqlConnectionDef, sqlTransactionDef);
                if (b == true)
                {
                    OITException ex = new OITException("90004", "Attribute",
                        "Atr_id, Atr_name", "Id, Attribute",
                        backupAtr[0].Atr_id + ", " + backupAtr[0].Atr_name, "Documents");
                    throw ex;
                }
                // An attribute still mapped to a document type is refused in the same way, with
                // DocumentTypes named in the error.
                b = backupAtr[0].IsReferredByAnyDoctype(Com_id, sqlConnectionDef, sqlTransactionDef);
                if (b == true)
                {
                    OITException ex = new OITException("90004", "Attribute",
                        "Atr_id, Atr_name", "Id, Attribute",
                        backupAtr[0].Atr_id + ", " + backupAtr[0].Atr_name, "DocumentTypes");
                    throw ex;
                }

                TDmsAtrTableAdapter adapter = new TDmsAtrTableAdapter();
                adapter.Connection = sqlConnection;
                adapter.Transaction = sqlTransaction;

                // num is the number of rows the delete affected, and 0 means no row matched the id
                // and ts given.
                int num = adapter.Delete(Atr_id, ts);
                if (num == 0)
                {
                    OITException ex = new OITException("90002", "Attribute", "id", "Atr_id, Atr_name",
                        backupAtr[0].Atr_id + ", " + backupAtr[0].Atr_name);
                    throw ex;
                }

                // Only a transaction begun by this method is committed here.
                if (sqlConnectionDef == null)
                    sqlTransaction.Commit();
            }
            catch
            {
                // Any failure, including the OITExceptions thrown above, undoes the work of a
                // transaction owned here before it propagates.
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Rollback();
                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                    sqlTransaction.Dispose();
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }
    }
}
