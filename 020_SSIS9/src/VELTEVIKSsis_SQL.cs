/*
 * Builds an SSIS package in code and saves it to the destination SQL Server without running it.
 * SsisMainSQL builds two OLE DB connection strings and creates the package, its variables and two
 * Execute SQL tasks. It then adds the source and destination connection managers and the data flow
 * task, and chains delete step → data flow → stored-procedure step with success-only precedence
 * constraints. The Configure helpers set up the data flow metadata: source output columns named
 * after the query's columns, derived columns recorded by lineage ID in a shared dictionary, and
 * destination mappings that read that dictionary, so the derived step must be configured before
 * the destination. InfTy picks the stored procedure and, when 2, adds an att_id column at every
 * stage.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;

namespace SSIS9
{
    public partial class VELTEVIKSsis_SQL
    {
        /// <summary>
        /// Returns "true" once the package is saved; any failure leaves as an exception instead of
        /// a return value. AppSessionId, Source_type and the other arguments are only consumed as
        /// shown below.
        /// </summary>
        public static string SsisMainSQL(string AppSessionId,string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy)
        {
            // Stays "" only on paths that throw, so a caller that gets a value back always sees
            // "true".
            string returnFile = "";
            // An empty user name adds Integrated Security=SSPI; for server "srv1", database "db"
            // and user "" the source string reads "Data Source=srv1;Initial Catalog=db;Integrated
            // Security=SSPI;Provider=SQLOLEDB.1;Auto Translate=false;Password=;User ID=;".
            try
            {

               
                //get source sql connection string
                string SrcConnectionString = "Data Source=" + SrcSrvName + ";Initial Catalog=" + SrcDatabase_Name + (string.IsNullOrEmpty(SrcUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + SrcPwd + ";User ID=" + SrcUsrName + ";";
                // Built on the same pattern as the source string, from the Dest* arguments; this
                // is the database the delete, the bulk load and the stored procedure all run
                // against.
                string DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog= " + DestDatabase_Name + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + DestPwd + ";User ID=" + DestUsrName + ";";
                // Each of these starts null and is filled through the ref parameters of the helper
                // calls below, so the calls must run before the precedence constraints use them.
                Package package = null;
                ConnectionManager SourceConnectionManager = null;
                ConnectionManager destinationDatabaseConnectionManager = null;
                // Receives the task that deletes the batch's existing rows; it is the first step
                // of the chain built below.
                Executable ExecuteSqlTask = null;
                Executable ExecuteSQLStoreProcedureTask = null;
                Executable ExecuteSQLStoreProcedureTask1 = null;
                // Filled by CreateDataFlowTask; it sits between the delete task and the
                // stored-procedure task.
                Executable Dataflowtask = null;
                Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
                // Maps derived output column lineage IDs to their names; the derived column
                // configuration writes it and the destination configuration reads it to choose
                // which upstream columns to load.
                Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
                CManagedComponentWrapper managedDerivedCInstanceComponent = null;
                CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
                //Create and set the package.
                CreatePackage(ref package, ref ExecuteSqlTask, ref ExecuteSQLStoreProcedureTask, Pack_Name,PackId, ref ExecuteSQLStoreProcedureTask1, InfTy);
                // The two connection helpers take the moniker and the connection string in
                // opposite argument orders; swapping them here would store "OLEDB" as a connection
                // string.
                CreateSrcDbConnection(ref package, SrcConnectionString, "OLEDB", ref SourceConnectionManager);
                CreateDestDbConnection(ref package, "OLEDB", DestConnectionString, ref destinationDatabaseConnectionManager);
                // Passes the pipeline moniker "DTS.Pipeline.1", three brace-wrapped identifiers,
                // both connection managers, InfTy and the source query through unchanged.
                CreateDataFlowTask(ref package, ref Dataflowtask, "DTS.Pipeline.1", "{2C0A8BE5-1EDC-4353-A0EF-B778599C65A0}", ref outputColumnLineageIDs, "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}", "{5244B484-7C76-4026-9A01-00928EA81550}", ref derivedLineageIdentifiers, ref managedDerivedCInstanceComponent, ref managedOleInstanceDestinationComponent, ref SourceConnectionManager, ref destinationDatabaseConnectionManager, InfTy, PackQry);
                // The data flow starts only after the delete task succeeds, so rows for the batch
                // are cleared before new ones are loaded.
                Microsoft.SqlServer.Dts.Runtime.PrecedenceConstraint pfirst = package.PrecedenceConstraints.Add(ExecuteSqlTask, Dataflowtask);
                pfirst.Value = Microsoft.SqlServer.Dts.Runtime.DTSExecResult.Success;
                // The stored procedure runs only after the data flow succeeds; a failed load ends
                // the chain and the procedure is skipped.
                Microsoft.SqlServer.Dts.Runtime.PrecedenceConstraint second = package.PrecedenceConstraints.Add(Dataflowtask, ExecuteSQLStoreProcedureTask);
                second.Value = Microsoft.SqlServer.Dts.Runtime.DTSExecResult.Success;
                // The package is saved into the destination server's package store, not executed;
                // the null login arguments leave the choice of login to the library.
                Microsoft.SqlServer.Dts.Runtime.Application app = new Microsoft.SqlServer.Dts.Runtime.Application();
                app.SaveToSqlServer(package, null, DestSrvName, null, null);
                returnFile = "true";
            }
            catch (Exception ex)
            {
                
                // A bare rethrow keeps the original stack trace, so the caller sees which SSIS
                // call failed.
                throw;
            }

            return returnFile;
        }

        /// <summary>
        /// Builds the package, its batch variables and two Execute SQL tasks on the destination
        /// connection. For PackId 42 the variables hold "Delete from oit_imp_temp where
        /// imp_rec_id = 42", "Sp_OIT_IMP 42" and "oit_sp_imp_1 42". The number is
        /// concatenated straight into the SQL text.
        /// </summary>
        private static void CreatePackage(ref Package package, ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteSqlTask, ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteSQLStoreProcedureTask, string Pack_Name, int PackId, ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteSQLStoreProcedureTask1, int InfTy)
        {
            // Every property set in this block lands on the package object handed back through the
            // ref parameter.
            try
            {
                //create package
                package = new Package();
                package.CreationDate = DateTime.Now;
                package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                package.Name = Pack_Name;
                package.Description = "A simple package";
                package.DelayValidation = true;
                package.PackageType = DTSPackageType.DTSDesigner90;
                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId + "");
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId + "");
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId + "");
                // Executables.Add returns a TaskHost; its InnerObject is the Execute SQL task
                // whose properties are set next.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                Microsoft.SqlServer.Dts.Runtime.TaskHost taskHostSource = ExecuteSqlTask as Microsoft.SqlServer.Dts.Runtime.TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask ES_T1 = taskHostSource.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                // The connection is referenced by name, which must match the Name given in
                // CreateDestDbConnection, so the delete runs on the destination database.
                ES_T1.Connection = "SSIS Connection Manager for Dest SQL";
                // With BypassPrepare false the task prepares the statement before running it.
                ES_T1.BypassPrepare = false;
                ES_T1.CodePage = 1252;
                // With a Variable source type the next property holds a variable name, not SQL
                // text; the statement is read from User::SQLStatement when the task runs.
                ES_T1.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                ES_T1.SqlStatementSource = "SQLStatement";

                //StoreProcedure
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                // The same TaskHost pattern as the delete task; this second task runs one of the
                // two stored-procedure variables.
                Microsoft.SqlServer.Dts.Runtime.TaskHost taskHostDest = ExecuteSQLStoreProcedureTask as Microsoft.SqlServer.Dts.Runtime.TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask ES_T2 = taskHostDest.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                // Same name-based link to the destination connection as the delete task, so
                // renaming that connection manager breaks both tasks.
                ES_T2.Connection = "SSIS Connection Manager for Dest SQL";
                ES_T2.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                // InfTy 1 runs Sp_OIT_IMP, and every other value runs oit_sp_imp_1. Both
                // receive the batch number.
                if (InfTy == 1)
                {
                    ES_T2.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    ES_T2.SqlStatementSource = "storeProcedure1";
                }
                // Set after the source choice; the order of these property assignments does not
                // affect the result.
                ES_T2.BypassPrepare = false;
            }
            catch (Exception ex)
            {
                // Rethrows unchanged so SsisMainSQL's own catch passes the error on.
                throw;
            }
        }

        /// <summary>
        /// Adds a connection manager of the given moniker type to the package and returns it
        /// through the ref parameter; the source component later links to it by ID, so its Name is
        /// only a label.
        /// </summary>
        private static void CreateSrcDbConnection(ref Package package, string SrcConnectionString, string OleDBMoniker, ref Microsoft.SqlServer.Dts.Runtime.ConnectionManager SourceConnectionManager)
        {
            try
            {
                // Connections.Add creates the manager inside the package, so it is saved together
                // with the package.
                SourceConnectionManager = package.Connections.Add(OleDBMoniker);
                SourceConnectionManager.ConnectionString = SrcConnectionString;
                // Unlike the destination name, nothing in this code looks this name up.
                SourceConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the destination connection manager; the Execute SQL tasks find it by Name and
        /// the destination component by ID.
        /// </summary>
        private static void CreateDestDbConnection(ref Package package, string SQLMoniker, string DestConnectionString, ref Microsoft.SqlServer.Dts.Runtime.ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                // This exact string is the Connection value of both Execute SQL tasks; changing
                // one without the other leaves the tasks without a connection.
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for ";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Declares the source's output columns by hand instead of reading them from the query.
        /// Each column gets an output column on the first output, a matching external metadata
        /// column with copied type data, and a same-named column on the second output with types
        /// copied from the external column. The four fixed columns are attribute_type (DT_STR 255),
        /// source_db_id_col (DT_I4), query_flg (DT_STR 250) and attribute_value (DT_WSTR 100), plus
        /// att_id (DT_WSTR 50) when InfTy is 2.
        /// </summary>
        private static void ConfigureSrcComponent(ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSComponentMetaData90 srcComponent,
                                          ref Package package,
                                          ref Dictionary<string, int> outputColumnLineageIDs,
                                          ref ConnectionManager SourceConnectionManager,
                                          int InfTy, string PackQry)
        {
            // Any failure while building the columns is rethrown below.
            try
            {
                // Set up the interface used to manipulate properties on the source.
                CManagedComponentWrapper managedInstance = srcComponent.Instantiate();
                // Initialize the source component.
                managedInstance.ProvideComponentProperties();
                // Both the manager ID and the converted 90-interface manager are set on the first
                // runtime connection, tying the source to the package's source connection manager.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = SourceConnectionManager.ID;
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager = Microsoft.SqlServer.Dts.Runtime.DtsConvert.ToConnectionManager90(SourceConnectionManager);
                managedInstance.SetComponentProperty("AccessMode", 2); //2 refers to enumeration "AccessMode_SQLCommand"
                // The whole query text is lowercased, including any string literals, so its column
                // names match the lowercase names declared below.
                managedInstance.SetComponentProperty("SqlCommand", PackQry.ToLower());
                // Code page 1252 is the default; with AlwaysUseDefaultCodePage false it applies
                // only where column metadata gives no code page.
                managedInstance.SetComponentProperty("DefaultCodePage", 1252);
                managedInstance.SetComponentProperty("AlwaysUseDefaultCodePage", false);
                //Defining output columns and adding them to external columnns
                IDTSOutput90 output = srcComponent.OutputCollection[0];

                // The temporary ExternalMetadataColumnID values (0, 1, 2, 3, 4) are replaced by
                // the real external column IDs a few lines later.
                IDTSOutputColumn90 VELTEVIK_Fieldother1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                VELTEVIK_Fieldother1.Name = "attribute_type";
                VELTEVIK_Fieldother1.ExternalMetadataColumnID = 0;
                // RD_FailComponent on error and truncation stops the data flow on the first bad or
                // overlong value instead of redirecting the row.
                VELTEVIK_Fieldother1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                VELTEVIK_Fieldother1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                VELTEVIK_Fieldother1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // The external column copies name, type, length, precision and code page from the
                // output column, then the output column is pointed at it by ID.
                IDTSExternalMetadataColumn90 VELTEVIK_Fieldother = output.ExternalMetadataColumnCollection.New();
                VELTEVIK_Fieldother.Name = VELTEVIK_Fieldother1.Name;
                VELTEVIK_Fieldother.DataType = VELTEVIK_Fieldother1.DataType;
                VELTEVIK_Fieldother.Length = VELTEVIK_Fieldother1.Length;
                VELTEVIK_Fieldother.Precision = VELTEVIK_Fieldother1.Precision;
                VELTEVIK_Fieldother.CodePage = VELTEVIK_Fieldother1.CodePage;
                VELTEVIK_Fieldother1.ExternalMetadataColumnID = VELTEVIK_Fieldother.ID;
                // The second output gets a same-named column whose type comes from the external
                // column, so both outputs stay in step.
                IDTSOutputColumn90 VELTEVIK_Fieldother3 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                VELTEVIK_Fieldother3.Name = "attribute_type";
                VELTEVIK_Fieldother3.ExternalMetadataColumnID = 0;
                VELTEVIK_Fieldother3.ExternalMetadataColumnID = VELTEVIK_Fieldother.ID;
                VELTEVIK_Fieldother3.SetDataTypeProperties(VELTEVIK_Fieldother.DataType, VELTEVIK_Fieldother.Length
                                        , VELTEVIK_Fieldother.Precision, VELTEVIK_Fieldother.Scale, VELTEVIK_Fieldother.CodePage);
                // An integer column needs no length or code page, so all four size arguments are
                // 0.
                IDTSOutputColumn90 VELTEVIK_Field1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                VELTEVIK_Field1.Name = "source_db_id_col"; VELTEVIK_Field1.ExternalMetadataColumnID = 1;
                VELTEVIK_Field1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                VELTEVIK_Field1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                VELTEVIK_Field1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // Only the name and data type are copied here, which is enough for a four-byte
                // integer.
                IDTSExternalMetadataColumn90 VELTEVIK_Field = output.ExternalMetadataColumnCollection.New();

                VELTEVIK_Field.Name = VELTEVIK_Field1.Name;
                VELTEVIK_Field.DataType = VELTEVIK_Field1.DataType;
                VELTEVIK_Field1.ExternalMetadataColumnID = VELTEVIK_Field.ID;
                IDTSOutputColumn90 VELTEVIK_Field3 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                VELTEVIK_Field3.Name = "source_db_id_col"; VELTEVIK_Field3.ExternalMetadataColumnID = 1;
                VELTEVIK_Field3.ExternalMetadataColumnID = VELTEVIK_Field.ID;
                VELTEVIK_Field3.SetDataTypeProperties(VELTEVIK_Field.DataType, VELTEVIK_Field.Length
                                        , VELTEVIK_Field.Precision, VELTEVIK_Field.Scale, VELTEVIK_Field.CodePage);
                // The derived column step reads this column through the expression "query_flg", so
                // renaming it here breaks that expression.
                IDTSOutputColumn90 VELTEVIK_Fieldother4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                VELTEVIK_Fieldother4.Name = "query_flg";
                VELTEVIK_Fieldother4.ExternalMetadataColumnID = 2;
                VELTEVIK_Fieldother4.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                VELTEVIK_Fieldother4.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                VELTEVIK_Fieldother4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 250, 0, 0, 1252);
                IDTSExternalMetadataColumn90 VELTEVIK_Fieldother5 = output.ExternalMetadataColumnCollection.New();
                VELTEVIK_Fieldother5.Name = VELTEVIK_Fieldother4.Name;
                VELTEVIK_Fieldother5.DataType = VELTEVIK_Fieldother4.DataType;
                VELTEVIK_Fieldother5.Length = VELTEVIK_Fieldother4.Length;
                VELTEVIK_Fieldother5.Precision = VELTEVIK_Fieldother4.Precision;
                VELTEVIK_Fieldother5.CodePage = VELTEVIK_Fieldother4.CodePage;
                VELTEVIK_Fieldother4.ExternalMetadataColumnID = VELTEVIK_Fieldother5.ID;
                IDTSOutputColumn90 VELTEVIK_Fieldother6 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                VELTEVIK_Fieldother6.Name = "query_flg";
                VELTEVIK_Fieldother6.ExternalMetadataColumnID = 2;

                VELTEVIK_Fieldother6.ExternalMetadataColumnID = VELTEVIK_Fieldother5.ID;
                VELTEVIK_Fieldother6.SetDataTypeProperties(VELTEVIK_Fieldother5.DataType, VELTEVIK_Fieldother5.Length
                                        , VELTEVIK_Fieldother5.Precision, VELTEVIK_Fieldother5.Scale, VELTEVIK_Fieldother5.CodePage);
                // Unicode (DT_WSTR) carries no code page, hence the 0 in the last argument.
                IDTSOutputColumn90 VELTEVIK_Field5 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                VELTEVIK_Field5.Name = "attribute_value";
                VELTEVIK_Field5.ExternalMetadataColumnID = 3;
                VELTEVIK_Field5.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 100, 0, 0, 0);
                VELTEVIK_Field5.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                VELTEVIK_Field5.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                IDTSExternalMetadataColumn90 VELTEVIK_Field6 = output.ExternalMetadataColumnCollection.New();

                VELTEVIK_Field6.Name = VELTEVIK_Field5.Name;
                VELTEVIK_Field6.DataType = VELTEVIK_Field5.DataType;
                VELTEVIK_Field6.Length = VELTEVIK_Field5.Length;
                VELTEVIK_Field6.Precision = VELTEVIK_Field5.Precision;
                VELTEVIK_Field6.CodePage = VELTEVIK_Field5.CodePage;
                VELTEVIK_Field5.ExternalMetadataColumnID = VELTEVIK_Field6.ID;
                IDTSOutputColumn90 VELTEVIK_Field7 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                VELTEVIK_Field7.Name = "attribute_value";
                VELTEVIK_Field7.ExternalMetadataColumnID = 3;
                VELTEVIK_Field7.SetDataTypeProperties(VELTEVIK_Field6.DataType, VELTEVIK_Field6.Length
                                                    , VELTEVIK_Field6.Precision, VELTEVIK_Field6.Scale, VELTEVIK_Field6.CodePage);
                VELTEVIK_Field7.ExternalMetadataColumnID = VELTEVIK_Field6.ID;
                // Only InfTy 2 adds att_id; ConfigureDerivedColumnComponent adds its own att_id
                // under the same condition, and both must agree.
                if (InfTy == 2)
                {
                    IDTSOutputColumn90 VELTEVIK_Field2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    VELTEVIK_Field2.Name = "att_id";
                    VELTEVIK_Field2.ExternalMetadataColumnID = 4;
                    VELTEVIK_Field2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                    VELTEVIK_Field2.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    VELTEVIK_Field2.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    IDTSExternalMetadataColumn90 VELTEVIK_Field3r = output.ExternalMetadataColumnCollection.New();
                    VELTEVIK_Field3r.Name = VELTEVIK_Field2.Name;
                    VELTEVIK_Field3r.DataType = VELTEVIK_Field2.DataType;
                    VELTEVIK_Field3r.Length = VELTEVIK_Field2.Length;
                    VELTEVIK_Field3r.Precision = VELTEVIK_Field2.Precision;
                    VELTEVIK_Field3r.CodePage = VELTEVIK_Field2.CodePage;
                    VELTEVIK_Field2.ExternalMetadataColumnID = VELTEVIK_Field3r.ID;
                    IDTSOutputColumn90 VELTEVIK_Field4 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    VELTEVIK_Field4.Name = "att_id";
                    VELTEVIK_Field4.ExternalMetadataColumnID = 4;
                    VELTEVIK_Field4.SetDataTypeProperties(VELTEVIK_Field3r.DataType, VELTEVIK_Field3r.Length
                                        , VELTEVIK_Field3r.Precision, VELTEVIK_Field3r.Scale, VELTEVIK_Field3r.CodePage);
                    VELTEVIK_Field4.ExternalMetadataColumnID = VELTEVIK_Field3r.ID;
                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the already instantiated derived column wrapper: every upstream column is marked
        /// read-only so expressions can refer to it. It then adds derived output columns, each with
        /// Expression and FriendlyExpression properties, and records every new column's lineage ID
        /// and name in derivedLineageIdentifiers.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent,
                                                    ref IDTSComponentMetaData90
                                                    derivedColumn,
                                                    ref Dictionary<int, string> derivedLineageIdentifiers, int InfTy)
        {
            // Any failure is rethrown below.
            try
            {
                // Get the native and managed interface to the component.
                CManagedComponentWrapper managedDerivedColumnComponent = managedDerivedCInstanceComponent;
                // Get the component's inputs and the input's external columns.
                IDTSInput90 derivedInput = derivedColumn.InputCollection[0];
                // The virtual input lists the upstream columns available to this component before
                // any are selected.
                IDTSVirtualInput90 virInput = derivedInput.GetVirtualInput();


                // Set the input columns' usage.
                foreach (IDTSVirtualInputColumn90 vColumn in virInput.VirtualInputColumnCollection)
                {
                    // UT_READONLY lets expressions read a column without the transform writing
                    // back to it.
                    managedDerivedColumnComponent.SetUsageType(derivedInput.ID, virInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }


                // Set derived column transform output column name.
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                derivedColumn.OutputCollection[0].Description =
                                                "Default Output of the Derived Column Transformation";
                // The output is given exclusion group 1 and marked as not being an error output.
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;
                // Gives every row the batch number from the package variable User::imp_rec_id,
                // which CreatePackage set from PackId; for PackId 42 every loaded row carries 42.
                IDTSOutputColumn90 Orders_ID = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Orders_ID.Name = "imp_rec_id";
                Orders_ID.ExternalMetadataColumnID = 0;
                Orders_ID.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                Orders_ID.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                Orders_ID.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                IDTSCustomProperty90 NewWeightsExp = Orders_ID.CustomPropertyCollection.New();
                NewWeightsExp.Name = "Expression";
                NewWeightsExp.Value = "@[User::imp_rec_id]";
                IDTSCustomProperty90 NewWeightsFExp = Orders_ID.CustomPropertyCollection.New();
                NewWeightsFExp.Name = "FriendlyExpression";
                NewWeightsFExp.Value = "@[User::imp_rec_id]";
                // The indexer overwrites an existing key instead of throwing, so a repeated
                // lineage ID keeps the last name.
                derivedLineageIdentifiers[Orders_ID.LineageID] = Orders_ID.Name;
                // Declared as 50 Unicode characters while the source attribute_type holds up to
                // 255; with truncation set to fail, a value longer than 50 characters stops the
                // data flow.
                IDTSOutputColumn90 Customers = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Customers.Name = "Attribute_Type1";
                Customers.ExternalMetadataColumnID = 1;
                Customers.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                Customers.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                Customers.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                IDTSCustomProperty90 expCustomers = Customers.CustomPropertyCollection.New();
                expCustomers.Name = "Expression";
                expCustomers.Value = "attribute_type";
                IDTSCustomProperty90 fexpCustomers = Customers.CustomPropertyCollection.New();
                fexpCustomers.Name = "FriendlyExpression";
                fexpCustomers.Value = "attribute_type";
                derivedLineageIdentifiers[Customers.LineageID] = Customers.Name;
                IDTSOutputColumn90 Country = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Country.Name = "Query_Flg1";
                Country.ExternalMetadataColumnID = 2;
                Country.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                Country.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                // Length 1 against a 250-character source: a query_flg value such as "Y" passes,
                // while "YES" fails the component.
                Country.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                IDTSCustomProperty90 expCountry = Country.CustomPropertyCollection.New();
                expCountry.Name = "Expression";
                expCountry.Value = "query_flg";
                IDTSCustomProperty90 fexpCountry = Country.CustomPropertyCollection.New();
                fexpCountry.Name = "FriendlyExpression";
                fexpCountry.Value = "query_flg";
                derivedLineageIdentifiers[Country.LineageID] = Country.Name;
                // Declared as a 255-character Unicode string although source_db_id_col is a
                // four-byte integer.
                IDTSOutputColumn90 source_db_id = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                source_db_id.Name = "Source_Db_Id_Col1";
                source_db_id.ExternalMetadataColumnID = 3;
                source_db_id.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                source_db_id.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                source_db_id.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                IDTSCustomProperty90 source_dbExp = source_db_id.CustomPropertyCollection.New();
                source_dbExp.Name = "Expression";
                source_dbExp.Value = "source_db_id_col";
                IDTSCustomProperty90 source_dbFExp = source_db_id.CustomPropertyCollection.New();
                source_dbFExp.Name = "FriendlyExpression";
                source_dbFExp.Value = "source_db_id_col";
                derivedLineageIdentifiers[source_db_id.LineageID] = source_db_id.Name;

                // Allows 250 Unicode characters, more than the 100 the source attribute_value
                // declares.
                IDTSOutputColumn90 ANY_Fields = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                ANY_Fields.Name = "Attribute_Value1";
                ANY_Fields.ExternalMetadataColumnID = 4;
                ANY_Fields.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                ANY_Fields.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                ANY_Fields.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                IDTSCustomProperty90 expANY_Fields = ANY_Fields.CustomPropertyCollection.New();
                expANY_Fields.Name = "Expression";
                expANY_Fields.Value = "attribute_value";
                IDTSCustomProperty90 fexpANY_Fields = ANY_Fields.CustomPropertyCollection.New();
                fexpANY_Fields.Name = "FriendlyExpression";
                fexpANY_Fields.Value = "attribute_value";
                derivedLineageIdentifiers[ANY_Fields.LineageID] = ANY_Fields.Name;

                // Only InfTy 2 adds this column, matching the source's att_id; it widens the
                // source's 50 characters to 255.
                if (InfTy == 2)
                {
                    IDTSOutputColumn90 USER_FIELD1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    USER_FIELD1.Name = "att_id";
                    USER_FIELD1.ExternalMetadataColumnID = 5;
                    USER_FIELD1.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    USER_FIELD1.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    USER_FIELD1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    IDTSCustomProperty90 expUSER_FIELD1 = USER_FIELD1.CustomPropertyCollection.New();
                    expUSER_FIELD1.Name = "Expression";
                    expUSER_FIELD1.Value = "att_id";
                    IDTSCustomProperty90 fexpUSER_FIELD1 = USER_FIELD1.CustomPropertyCollection.New();
                    fexpUSER_FIELD1.Name = "FriendlyExpression";
                    fexpUSER_FIELD1.Value = "att_id";
                    // The derived att_id shares its name with the source att_id, but only this
                    // column's lineage ID is recorded, so the destination loads this one.
                    derivedLineageIdentifiers[USER_FIELD1.LineageID] = USER_FIELD1.Name;

                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Linear, case-insensitive search by name through an external metadata collection; returns
        /// the first match, or null when none matches.
        /// </summary>
        public static Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSExternalMetadataColumn90 GetByName(Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSExternalMetadataColumnCollection90 lst, string nm)
        {
            // Checks each entry in index order, so with duplicate names the lowest index wins.
            for (int i = 0; i < lst.Count; i++)
            {
                // Both sides are lowercased, so "IMP_REC_ID" and "imp_rec_id" match.
                if (lst[i].Name.ToLower() == nm.ToLower()) return lst[i];
            }
            // Reached when no name matches; the callers below read .ID straight away, so a table
            // column missing here throws, and the catch rethrows it.
            return null;
        }

        /// <summary>
        /// Points the destination at [dbo].[oit_imp_temp], reads that table's columns and maps
        /// the derived columns onto them.
        /// </summary>
        private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
                                               ref IDTSComponentMetaData90 destinationComponent,
                                               ref Package package,
                                               ref Dictionary<int, string> derivedLineageIdentifiers,
                                               ref ConnectionManager destinationDatabaseConnectionManager)
        {
            // Any failure, including a missing table column, is rethrown below.
            try
            {
                // Works on the wrapper the caller already instantiated for the destination
                // component.
                CManagedComponentWrapper managedInstance1 = managedOleInstanceDestinationComponent;
                // The destination links to its connection manager by ID, so renaming that manager
                // does not affect this link.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = Microsoft.SqlServer.Dts.Runtime.DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
                // Sets the component's table to [dbo].[oit_imp_temp]; ReinitializeMetaData below
                // reads the columns of this table.
                managedInstance1.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");

                // Prepare the metadata for the destination.

                managedInstance1.AcquireConnections(null);
                // Needs the live connection opened by AcquireConnections; it fills the input's
                // external metadata columns from the table, which the GetByName lookups below
                // depend on.
                managedInstance1.ReinitializeMetaData();

                // The first input carries the rows coming from the derived column step.
                IDTSInput90 destinationInput = destinationComponent.InputCollection[0];
                // Lists every upstream column, both source and derived, before selection.
                IDTSVirtualInput90 virInput = destinationInput.GetVirtualInput();

                // Iterate through the virtual input column collection looking for derived
                // columns.
                foreach (IDTSVirtualInputColumn90 vColumn in virInput.VirtualInputColumnCollection)
                {
                    // If this one comes from the derived column transform then use it read-only.
                    if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                        managedInstance1.SetUsageType(destinationInput.ID, virInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // Maps each selected input column to a table column by name:
                // imp_rec_id→imp_rec_id, Attribute_Type1→att_catg, Query_Flg1→att_type,
                // Source_Db_Id_Col1→identity_col, Attribute_Value1→att_value, att_id→att_id. Input
                // columns not named in these tests stay unmapped.
                foreach (IDTSInputColumn90 column in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    // Names are compared in upper case, so the mixed-case derived names still
                    // match.
                    if (column.Name.ToUpper() == "IMP_REC_ID")
                    {
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }
                    // The table column names differ from the derived names, so each pair is
                    // spelled out here.
                    if (column.Name.ToUpper() == "ATTRIBUTE_TYPE1")
                    {
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }
                    if (column.Name.ToUpper() == "QUERY_FLG1")
                    {
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }
                    if (column.Name.ToUpper() == "SOURCE_DB_ID_COL1")
                    {
                        // The integer source id, turned into a Unicode string by the derived step,
                        // is loaded into identity_col.
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }
                    if (column.Name.ToUpper() == "ATTRIBUTE_VALUE1")
                    {
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }

                    // Present only when InfTy is 2; for other values no input column has this name
                    // and no att_id mapping is made.
                    if (column.Name.ToUpper() == "ATT_ID")
                    {
                        IDTSExternalMetadataColumn90 VELTEVIK_Field = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        managedInstance1.MapInputColumn(destinationComponent.InputCollection[0].ID, column.ID, VELTEVIK_Field.ID);
                    }

                }

                // Pairs with AcquireConnections above, closing the connection used to read the
                // table metadata.
                managedInstance1.ReleaseConnections();
            }
            catch (Exception ex)
            {
                // Rethrows unchanged so the caller's catch passes the error on.
                throw;

            }

        }
    }

}
