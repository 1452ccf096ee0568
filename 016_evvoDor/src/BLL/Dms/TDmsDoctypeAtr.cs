/*
 * Static data-access helpers for the TDmsDoctypeAtr rows that link a document type to an
 * attribute. They delete all links of a doctype, read one link by key or by doctype/attribute
 * pair, insert or update one link after checking that its doctype and attribute exist, and delete
 * one link after checking that no expression refers to it. Every method checks whether the caller
 * passed a connection. With none, it opens its own company connection for Com_id, and the writing
 * methods begin, commit or roll back their own transaction before closing. With a caller's
 * connection, the work joins the caller's connection and transaction, and commit, rollback and
 * close are left to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using evvoDor.BLL.Msc;
using evvoDor.nordetraCompanyTableAdapters;


namespace evvoDor.BLL.Dms
{
    /// <summary>
    /// Stateless class; each method gets its connection and transaction as arguments, so calls can
    /// be chained inside one caller-owned transaction.
    /// </summary>
    public class TDmsDoctypeAtr
    {



        /// <summary>
        /// Removes every link row of one doctype in a single statement, with none of the reference
        /// checks that DeleteRecord makes.
        /// </summary>
        public static void DeleteRecordsByDoctype(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int Doctype_id)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                // A connection opened here gets its own transaction, so the commit, rollback and
                // dispose steps below apply only to what this method created.
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                String cmd = "delete from TDmsDoctypeAtr where Doctype_id = {0}";
                // The integer is formatted into the SQL text; for example, Doctype_id 42 gives
                // "delete from TDmsDoctypeAtr where Doctype_id = 42".
                cmd = String.Format(cmd, Doctype_id);

                SqlCommand sqlCommand = new SqlCommand(cmd, sqlConnection, sqlTransaction);
                sqlCommand.ExecuteNonQuery();

                // The test is on the caller's argument, not on the local variable, because the
                // local variable holds the connection opened above.
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch
            {
                // sqlTransaction is still null if opening the connection failed before
                // BeginTransaction ran.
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
            }
        }




        /// <summary>
        /// Fills a table through the adapter's GetDataByPk query; DeleteRecord treats Count == 0 on
        /// the result as "not found".
        /// </summary>
        public static nordetraCompany.TDmsDoctypeAtrDataTable GetDataByPk(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef
               , int DoctypeAtr_id)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                // Reads begin no transaction; the caller's transaction, possibly null, is passed
                // on unchanged.
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }


                TDmsDoctypeAtrTableAdapter TDmsDoctypeAtrTableAdapter = new TDmsDoctypeAtrTableAdapter();
                TDmsDoctypeAtrTableAdapter.Connection = sqlConnection;
                TDmsDoctypeAtrTableAdapter.Transaction = sqlTransaction;
                return TDmsDoctypeAtrTableAdapter.GetDataByPk(DoctypeAtr_id);

            }
            finally
            {
                // The filled DataTable has already been returned and stays usable after its
                // connection is closed here.
                if (sqlConnectionDef == null && sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();

                }
            }
        }



        /// <summary>
        /// Same connection handling as GetDataByPk, but it selects by the doctype and attribute
        /// pair rather than by key.
        /// </summary>
        public static nordetraCompany.TDmsDoctypeAtrDataTable GetDataByDoctypeAtr(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef
            , int Doctype_id, int Atr_id)
        {

            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                }


                TDmsDoctypeAtrTableAdapter TDmsDoctypeAtrTableAdapter = new TDmsDoctypeAtrTableAdapter();
                TDmsDoctypeAtrTableAdapter.Connection = sqlConnection;
                TDmsDoctypeAtrTableAdapter.Transaction = sqlTransaction;
                return TDmsDoctypeAtrTableAdapter.GetDataByDoctypeAtr(Doctype_id, Atr_id);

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
        /// Saves only row 0 of the table, with currentRow fixed at 0. The row is inserted or
        /// updated depending on whether its ts value is null.
        /// </summary>
        public static void InsertUpdateRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr)
        {
            SqlConnection sqlConnection = sqlConnectionDef;
            SqlTransaction sqlTransaction = sqlTransactionDef;

            int currentRow = 0;
            nordetraCompany.TDmsDoctypeDataTable dataTableDoctype = null;
            nordetraCompany.TDmsAtrDataTable dataTableAtr = null;

            try
            {
                if (sqlConnection == null)
                {
                    sqlConnection = OITDatabase.GetComConnectionForWindows(null, null, Com_id);
                    sqlTransaction = sqlConnection.BeginTransaction();
                }

                // SetModified and SetAdded work only on an Unchanged row, so AcceptChanges first
                // resets the row to that state.
                dataTableDoctypeAtr[currentRow].AcceptChanges();

                // A non-null ts marks a row already stored, so Update sends an UPDATE. A null ts
                // marks a new row, so it is marked Added and Update sends an INSERT.
                if (!dataTableDoctypeAtr[0].IstsNull())
                {
                    dataTableDoctypeAtr[0].SetModified();
                }
                else if (dataTableDoctypeAtr[0].IstsNull())
                {
                    dataTableDoctypeAtr[0].SetAdded();
                }

                // The parent doctype is loaded inside the same transaction. Its row also supplies
                // Doctype_name for the error messages built in the catch block.
                dataTableDoctype = dataTableDoctypeAtr[currentRow].GetDoctype(Com_id, sqlConnection, sqlTransaction);
                if (dataTableDoctype.Count == 0)
                {
                    //no rec exist
                    throw new OITException("90003", new Object[] { "DocumentTypeAttribute", "Doctype-id", "Id", dataTableDoctypeAtr[currentRow].Doctype_id });
                }

                // The same check applies to the attribute, whose Atr_name is also used in the
                // catch block's messages.
                dataTableAtr = dataTableDoctypeAtr[currentRow].GetAtr(Com_id, sqlConnection, sqlTransaction);
                if (dataTableAtr.Count == 0)
                {
                    //no rec exist
                    throw new OITException("90003", new Object[] { "[Attribute]", "[Atr-id]", "Id", dataTableDoctypeAtr[currentRow].Atr_id });
                }


                TDmsDoctypeAtrTableAdapter TDmsDoctypeAtrTableAdapter = new TDmsDoctypeAtrTableAdapter();
                TDmsDoctypeAtrTableAdapter.Connection = sqlConnection;
                TDmsDoctypeAtrTableAdapter.Transaction = sqlTransaction;
                // Update writes the single marked row.
                TDmsDoctypeAtrTableAdapter.Update(dataTableDoctypeAtr);
                                
                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // The rollback runs before the error is translated, so an owned transaction is
                // never left open while the OITException propagates.
                if (sqlConnectionDef == null && sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                // A concurrency failure becomes code 90002, with the message naming the link id,
                // doctype name and attribute name.
                if (ex is DBConcurrencyException)
                {
                    DBConcurrencyException dBConcurrencyException = (DBConcurrencyException)ex;
                    throw new OITException("90002", new Object[] { "DocumentTypeAttribute", "DoctypeAtr_id, Doctype_name, Atr_name"
                        , "Id, DocumentType, Attribute"
                        , dataTableDoctypeAtr[currentRow].DoctypeAtr_id + ","
                            +dataTableDoctype[0].Doctype_name +","+ dataTableAtr[0].Atr_name});
                }
                else if (ex is SqlException)
                {
                    SqlException sqlException = (SqlException)ex;

                    // 2601 and 2627 are the SQL Server numbers for a duplicate key in a unique
                    // index and in a unique constraint. 547 and any other number fall through to
                    // the plain rethrow.
                    switch (sqlException.Number)
                    {
                        case 547: //foi key

                            break;

                        case 2601:  //duplicate
                            String constName = "unique index 'ADmsDoctypeAtr_doctype_atr'";

                            // Only a clash on ADmsDoctypeAtr_doctype_atr, meaning the same doctype
                            // and attribute pair stored twice, becomes code 90001; other
                            // duplicates are rethrown as they are.
                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "DocumentTypeAttribute", "DoctypeAtr-id, Doctype_name, Atr_name", "Id, DocumentType, Attribute"
                        , dataTableDoctypeAtr[currentRow].DoctypeAtr_id + ","
                            +dataTableDoctype[0].Doctype_name +","+ dataTableAtr[0].Atr_name});
                            }

                            break;

                        case 2627:  //duplicate
                            constName = "unique index 'ADmsDoctypeAtr_doctype_atr'";

                            if (sqlException.Message.IndexOf(constName) > -1)
                            {
                                throw new OITException("90001", new Object[] { "DocumentTypeAttribute", "DoctypeAtr-id, Doctype_name, Atr_name", "Id, DocumentType, Attribute"
                        , dataTableDoctypeAtr[currentRow].DoctypeAtr_id + ","
                            +dataTableDoctype[0].Doctype_name +","+ dataTableAtr[0].Atr_name});
                            }

                            break;


                    }
                }

                // A bare throw keeps the original exception and its stack trace for every case not
                // translated above.
                throw;
            }
            finally
            {
                // Disposal happens only for objects this method created; a caller's transaction
                // and connection stay open for the caller.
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
        /// Deletes one link by key. ts is passed to the adapter's Delete together with the id.
        /// </summary>
        public static void DeleteRecord(int Com_id, SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, int DoctypeAtr_id, byte[] ts)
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



                // The connection and transaction are passed on, so GetDataByPk neither opens nor
                // closes anything of its own and reads inside this transaction.
                nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr = TDmsDoctypeAtr.GetDataByPk(Com_id, sqlConnection, sqlTransaction
                    , DoctypeAtr_id);

                if (dataTableDoctypeAtr.Count == 0)
                {
                    // A missing row is reported as code 90002, the same code that
                    // InsertUpdateRecord uses for a concurrency failure.
                    throw new OITException("90002", new Object[] { "DocumentType Attribute", "id", "DoctypeAtr_id", DoctypeAtr_id });

                }


                Boolean isInUsed;

                // The three reference checks run in order: naming, then value, then archiving. The
                // first one that finds a reference throws 90004, with the kind of expression named
                // in the message, and nothing is deleted.
                isInUsed = dataTableDoctypeAtr[0].IsReferredByNamingExpr(Com_id, sqlConnection, sqlTransaction);
                if (isInUsed)
                {
                    throw new OITException("90004", new Object[] { "DocumentType Attribute", "id, Attribute", "DoctypeAtr_id, Atr_name", dataTableDoctypeAtr[0].DoctypeAtr_id + ", " + dataTableDoctypeAtr[0].Atr_name, "DocumentType Naming Expression" });
                }

                isInUsed = dataTableDoctypeAtr[0].IsReferredByValExpr(Com_id, sqlConnection, sqlTransaction);
                if (isInUsed)
                {
                    throw new OITException("90004", new Object[] { "DocumentType Attribute", "id, Attribute", "DoctypeAtr_id, Atr_name", dataTableDoctypeAtr[0].DoctypeAtr_id + ", " + dataTableDoctypeAtr[0].Atr_name, "Attribute Value Expression" });
                }

                isInUsed = dataTableDoctypeAtr[0].IsReferredByArchExpr(Com_id, sqlConnection, sqlTransaction);
                if (isInUsed)
                {
                    throw new OITException("90004", new Object[] { "DocumentType Attribute", "id, Attribute", "DoctypeAtr_id, Atr_name", dataTableDoctypeAtr[0].DoctypeAtr_id + ", " + dataTableDoctypeAtr[0].Atr_name, "Archiving Expression" });
                }


                TDmsDoctypeAtrTableAdapter TDmsDoctypeAtrTableAdapter = new TDmsDoctypeAtrTableAdapter();
                TDmsDoctypeAtrTableAdapter.Connection = sqlConnection;
                TDmsDoctypeAtrTableAdapter.Transaction = sqlTransaction;
                // The delete is reached only after all three checks pass, and it runs in the same
                // transaction as those checks.
                TDmsDoctypeAtrTableAdapter.Delete(DoctypeAtr_id, ts);

                if (sqlConnectionDef == null)
                {
                    sqlTransaction.Commit();
                }

            }  //try
            catch
            {
                // A rollback here also undoes nothing else the caller did, because it runs only on
                // a transaction this method began.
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

            }
        }   //Delete



    }


}
