/*
 * Reads, writes, exports and deletes document type records in a per-company database through a
 * typed table adapter, with attribute rows handled alongside in UpdateDetails and DeleteRecord.
 * Every method takes an optional connection and transaction: when the connection is null it
 * obtains one for Com_id and closes it in finally, while a connection passed by the caller is left
 * open. Write methods that obtain their own connection also begin, commit or roll back their own
 * transaction; with a caller's connection, transaction control stays with the caller and errors
 * are only rethrown. Inserts and updates are told apart by whether the row's ts column is null,
 * and some database errors are mapped to OITException codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using evvoDor.BLL.Msc;
using evvoDor.nordetraCompanyTableAdapters;


namespace evvoDor.BLL.Dms
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls except the
    /// connection and transaction the caller chooses to pass.
    /// </summary>
    public class TDmsDoctype
    {



        /// <summary>
        /// Returns whether the adapter's IsExisting query reports a record for Doctype_id and ts;
        /// no transaction is started here, so with an owned connection the query runs without one.
        /// </summary>
        public static bool IsExisting(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doctype_id, byte[] ts)
        {

            // Keeps the caller's arguments apart from the working variables so that finally can
            // tell an owned connection (sqlConnectionDef null) from a borrowed one.
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    // Only reached when the caller passed no connection; this connection belongs
                    // to the method and is closed in finally.
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                // Convert.ToBoolean turns the scalar result into a bool, and a null result becomes
                // false.
                Boolean isExisting = Convert.ToBoolean(TDmsDoctypeTableAdapter.IsExisting(Doctype_id, ts));

                return isExisting;

            }
            finally
            {
                // Closes only a connection this method obtained; the caller's connection stays
                // open for further work.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();

                }
            }

        }


        /// <summary>
        /// Copies each listed document type from company Com_id_from into the target connection by
        /// calling Export on the source row, all inside one target transaction. The list is walked
        /// in order, and an empty list still opens both connections and commits without changes.
        /// </summary>
        public static void Export(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef
            , int Com_id_from, List<int> listDoctype_id)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            // The source connection always belongs to this method, whatever sqlConnectionDef is,
            // and is closed in finally.
            SqlConnection sqlConnectionFrom = null;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    // A transaction is begun only on an owned connection; otherwise
                    // sqlTransactionDef is used as given, even if it is null.
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                // Opened without a transaction, so reads from the source company run outside the
                // target transaction.
                sqlConnectionFrom = OITDatabase.GetComConnectionForWindows(null, null, Com_id_from);

                for (int i = 0; i < listDoctype_id.Count; i ++)
                {
                    // Because sqlConnectionFrom is passed, GetDataByPk uses it and Com_id only
                    // matters when a connection must be obtained, so the row is read from the
                    // source company.
                    nordetraCompany.TDmsDoctypeDataTable tDmsDoctypeDataTable = TDmsDoctype.GetDataByPk(
                        Com_id, sqlConnectionFrom, null, listDoctype_id[i]);

                    // Indexing [0] assumes the id exists in the source; an empty result throws
                    // here and the catch rolls back an owned transaction, so rows exported earlier
                    // in the loop are undone too.
                    tDmsDoctypeDataTable[0].Export(Com_id, sqlConnection, sqlTransaction, Com_id_from, sqlConnectionFrom);

                }

                // One commit after the loop makes the export all or nothing for an owned
                // transaction.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch
            {
                // With a borrowed connection the caller decides whether to roll back; this method
                // only rethrows.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }

                // Closed unconditionally, since no caller can have supplied this connection.
                if (sqlConnectionFrom != null)
                {
                    sqlConnectionFrom.Close();
                    sqlConnectionFrom.Dispose();
                }
            }
        }


        /// <summary>
        /// Returns all document type rows as a disconnected table, which stays usable after an
        /// owned connection is closed in finally.
        /// </summary>
        public static nordetraCompany.TDmsDoctypeDataTable GetData(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }

                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                return TDmsDoctypeTableAdapter.GetData();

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
        /// Returns a table holding the row with key Doctype_id, or an empty table when none exists;
        /// the callers in this class test Count or index [0].
        /// </summary>
        public static nordetraCompany.TDmsDoctypeDataTable GetDataByPk(int Com_id
            , SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef
            , int Doctype_id)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }


                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                // Other methods here pass their own connection and transaction, so this lookup
                // runs in the same transaction as their later writes.
                return TDmsDoctypeTableAdapter.GetDataByPk(Doctype_id);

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
        /// Looks up document types by Doctype_name through the adapter's GetDataByName query, with
        /// the same connection rules as GetDataByPk.
        /// </summary>
        public static nordetraCompany.TDmsDoctypeDataTable GetDataByName(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef
                , string Doctype_name)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }


                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                return TDmsDoctypeTableAdapter.GetDataByName(Doctype_name);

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
        /// Runs an ad hoc SELECT over TDmsDoctype, aliased mt, whose WHERE part is produced from
        /// whereCondition by nordetraCompany.WhereWithParameters.
        /// </summary>
        public static nordetraCompany.TDmsDoctypeDataTable GetDataByWhere(int Com_id
            , SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string whereCondition)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }


                String selectCommand = "SELECT     Doctype_id, Doctype_name, namingExpr, exprAttachType, isNameModifiable, isActive, ts FROM         TDmsDoctype as mt WHERE     {0}";

                object[] nameValues;
                // The produced condition fills the {0} placeholder, and nameValues receives the
                // parameters that condition needs; an empty typed table is passed along with the
                // condition.
                selectCommand = String.Format(selectCommand, nordetraCompany.WhereWithParameters(whereCondition, new nordetraCompany.TDmsDoctypeDataTable(), out nameValues));

                SqlCommand sqlCommand = new SqlCommand(selectCommand, sqlConnection, sqlTransaction);
                // nameValues is read as flat pairs, name at the even index and value at the next;
                // for example {"@p0", 5, "@p1", "x"} adds two parameters.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    sqlCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                // The adapter fills a fresh typed table, so the columns named in the SELECT land
                // in the typed columns of the returned table.
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                nordetraCompany.TDmsDoctypeDataTable dataTableDoctype = new nordetraCompany.TDmsDoctypeDataTable();
                sqlDataAdapter.Fill(dataTableDoctype);


                return dataTableDoctype;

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
        /// Saves one document type and its attribute rows in one transaction. Only row 0 of
        /// dataTableDoctype has its state forced; dataTableDoctypeAtr is saved with whatever row
        /// states it already carries.
        /// </summary>
        public static void UpdateDetails(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr)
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


                //for update, check if org record exist
                if (!dataTableDoctype[0].IstsNull())
                {
                    nordetraCompany.TDmsDoctypeDataTable dataTableDoctypeOrg;
                    // A non-null ts marks an existing record, which must still be in the database;
                    // otherwise 90002 is raised before anything is written.
                    dataTableDoctypeOrg = TDmsDoctype.GetDataByPk(Com_id, sqlConnection, sqlTransaction, dataTableDoctype[0].Doctype_id);

                    if (dataTableDoctypeOrg.Count == 0)
                    {
                        throw new OITException("90002", new Object[] { "DocumentType", "id, DocumentType", "Doctype_id, Doctype_name", dataTableDoctype[0].Doctype_id + ", " + dataTableDoctype[0].Doctype_name });

                    }
                }


                // AcceptChanges clears whatever state the row had, so the next step alone decides
                // whether Update inserts or updates it.
                dataTableDoctype[0].AcceptChanges();

                if (!dataTableDoctype[0].IstsNull())
                {
                    // ts present means update, and the row goes to the adapter's update command
                    // with its current values, ts included.
                    dataTableDoctype[0].SetModified();
                }
                else if (dataTableDoctype[0].IstsNull())
                {
                    // ts null means a new record, so the row is marked Added and inserted.
                    dataTableDoctype[0].SetAdded();
                }


                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                // The doctype row is written first; if that fails, the attribute table is never
                // touched.
                TDmsDoctypeTableAdapter.Update(dataTableDoctype);

                TDmsDoctypeAtrTableAdapter TDmsDoctypeAtrTableAdapter = new TDmsDoctypeAtrTableAdapter();
                TDmsDoctypeAtrTableAdapter.Connection = sqlConnection;
                TDmsDoctypeAtrTableAdapter.Transaction = sqlTransaction;
                // Runs in the same transaction, so a failure here also undoes the doctype write
                // when this method owns the transaction.
                TDmsDoctypeAtrTableAdapter.Update(dataTableDoctypeAtr);


                // Commits only when this method began the transaction; a caller's transaction is
                // left open for the caller to finish.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // Rollback comes before the error is translated, so an owned transaction is ended
                // whichever exception is finally thrown.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                // Update throws DBConcurrencyException when a command affects no rows; it is
                // reported as 90002 with the id and name of row 0.
                if (ex is DBConcurrencyException)
                {
                    DBConcurrencyException dBConcurrencyException = (DBConcurrencyException)ex;
                    throw new OITException("90002", new Object[] { "[Document Type]", "[DocumentType-id, DocumentType]", "<" + dataTableDoctype[0].Doctype_id + "," + dataTableDoctype[0].Doctype_name + ">" });
                }
                else if (ex is SqlException)
                {
                    SqlException sqlException = (SqlException)ex;

                    switch (sqlException.Number)
                    {
                        // Foreign key errors are not translated and fall through to the rethrow of
                        // the original exception.
                        case 547: //foi key

                            break;

                        // 2601 and 2627 are SQL Server duplicate key errors; only a violation
                        // whose message names this index becomes 90001 for the Name field, and any
                        // other duplicate is rethrown unchanged.
                        case 2601:  //duplicate
                            String constName = "unique index 'ADmsDoctype_name'";

                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "Document Types", "Name", "Doctype_name" });
                            }

                            break;

                        case 2627:  //duplicate
                            constName = "unique index 'ADmsDoctype_name'";

                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "Document Types", "Name", "Doctype_name" });
                            }

                            break;


                    }
                }

                // Rethrows the original exception, with its stack trace, for every case not
                // translated above.
                throw;
            }
            finally
            {
                // The transaction and connection are disposed only when this method created them.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }




        /// <summary>
        /// Follows the same flow as UpdateDetails for the doctype table alone: existence check when
        /// ts is set, forced Added or Modified state on row 0, one Update and the same error
        /// mapping, with no attribute rows saved.
        /// </summary>
        public static void InsertUpdateRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype)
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


                //for update, check if org record exist
                if (!dataTableDoctype[0].IstsNull())
                {
                    nordetraCompany.TDmsDoctypeDataTable dataTableDoctypeOrg;
                    // Read inside the working transaction, so it sees changes made earlier in that
                    // transaction.
                    dataTableDoctypeOrg = TDmsDoctype.GetDataByPk(Com_id, sqlConnection, sqlTransaction, dataTableDoctype[0].Doctype_id);

                    if (dataTableDoctypeOrg.Count == 0)
                    {
                        throw new OITException("90002", new Object[] { "DocumentType", "id, DocumentType", "Doctype_id, Doctype_name", dataTableDoctype[0].Doctype_id + ", " + dataTableDoctype[0].Doctype_name });

                    }
                }


                // Resets the row state so that ts, not the row's earlier state, chooses between
                // insert and update.
                dataTableDoctype[0].AcceptChanges();

                if (!dataTableDoctype[0].IstsNull())
                {
                    dataTableDoctype[0].SetModified();
                }
                else if (dataTableDoctype[0].IstsNull())
                {
                    dataTableDoctype[0].SetAdded();
                }


                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                TDmsDoctypeTableAdapter.Update(dataTableDoctype);


                // Committing only an owned transaction lets callers combine this save with other
                // work in theirs.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                // A zero-row update is reported as 90002, naming the record by id and name.
                if (ex is DBConcurrencyException)
                {
                    DBConcurrencyException dBConcurrencyException = (DBConcurrencyException)ex;
                    throw new OITException("90002", new Object[] { "[Document Type]", "[DocumentType-id, DocumentType]", "<" + dataTableDoctype[0].Doctype_id + "," + dataTableDoctype[0].Doctype_name + ">" });
                }
                else if (ex is SqlException)
                {
                    SqlException sqlException = (SqlException)ex;

                    // Only duplicates on the name index become 90001; error 547 and all other
                    // numbers are rethrown as they are.
                    switch (sqlException.Number)
                    {
                        case 547: //foi key

                            break;

                        case 2601:  //duplicate
                            String constName = "unique index 'ADmsDoctype_name'";

                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "Document Types", "Name", "Doctype_name" });
                            }

                            break;

                        case 2627:  //duplicate
                            constName = "unique index 'ADmsDoctype_name'";

                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "Document Types", "Name", "Doctype_name" });
                            }

                            break;


                    }
                }

                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes a document type after checking that it exists and is not in use, removing its
        /// attribute rows first; every step shares one transaction.
        /// </summary>
        public static void DeleteRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doctype_id, byte[] ts)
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



                nordetraCompany.TDmsDoctypeDataTable dataTableDoctype = TDmsDoctype.GetDataByPk(Com_id, sqlConnection, sqlTransaction
                    , Doctype_id);

                // A missing id raises 90002 before anything is deleted.
                if (dataTableDoctype.Count == 0)
                {
                    throw new OITException("90002", new Object[] { "DocumentType", "id", "Doctype_id", Doctype_id });

                }


                Boolean isInUsed;

                // Refuses with 90004 while any document still refers to this type; the check runs
                // in the working transaction, so it sees the same data as the delete.
                isInUsed = dataTableDoctype[0].IsReferredByAnyDoc(Com_id, sqlConnection, sqlTransaction);
                if (isInUsed)
                {
                    throw new OITException("90004", new Object[] { "Document Type", "id, DocumentType", "Doctype_id, Doctype_name", dataTableDoctype[0].Doctype_id + ", " + dataTableDoctype[0].Doctype_name, "Documents" });
                }

                // Gives the same refusal when folders refer to the type; the last element of the
                // message array names what still refers to it.
                isInUsed = dataTableDoctype[0].IsReferredByAnyFldr(Com_id, sqlConnection, sqlTransaction);
                if (isInUsed)
                {
                    throw new OITException("90004", new Object[] { "Document Type", "id, DocumentType", "Doctype_id, Doctype_name", dataTableDoctype[0].Doctype_id + ", " + dataTableDoctype[0].Doctype_name, "organiseit Folders" });
                }


                // Attribute rows go first, inside the same transaction, so a failure of the
                // doctype delete below rolls them back when this method owns the transaction.
                TDmsDoctypeAtr.DeleteRecordsByDoctype(Com_id, sqlConnection, sqlTransaction
                    , Doctype_id);

                TDmsDoctypeTableAdapter TDmsDoctypeTableAdapter = new TDmsDoctypeTableAdapter();
                TDmsDoctypeTableAdapter.Connection = sqlConnection;
                TDmsDoctypeTableAdapter.Transaction = sqlTransaction;
                // The caller's ts is passed with the key to the adapter's Delete.
                TDmsDoctypeTableAdapter.Delete(Doctype_id, ts);

                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }


            }  //try
            catch
            {
                // Any failure, the 90002 and 90004 checks above included, rolls back an owned
                // transaction before rethrowing.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Dispose();
                }

                // An owned connection is closed only after its transaction has been disposed.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }

            }
        }   //Delete



    }


}
