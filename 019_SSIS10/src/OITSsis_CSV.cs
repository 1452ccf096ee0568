/*
 * Builds an SSIS package in code that loads a comma-delimited text file into the table
 * oit_imp_temp, then stores the package on the destination SQL Server. SsisMainCSV drives the
 * build. CreatePackage adds read-only variables and two Execute SQL tasks. The two connection
 * helpers add the file and database connection managers, and CreateDataFlowTask receives both
 * connection managers and hands back the data flow executable and component wrappers. Precedence
 * constraints then chain delete task, data flow and procedure task, each step starting only on
 * Success. The Configure helpers set up a flat file source, a derived column step that adds
 * imp_rec_id and renames file columns, and a destination whose inputs are mapped to table columns
 * by name. InfTy selects the file layout and the final statement, and every helper rethrows
 * failures tagged with its own name.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;

namespace SSIS10
{
    public partial class VELTEVIKSsis_CSV
    {
        /// <summary>
        /// Empty constructor; the members in this file are static and keep no instance state.
        /// </summary>
        public VELTEVIKSsis_CSV()
        {

        }

        /// <summary>
        /// Builds, links and saves the whole package, reporting the outcome as text rather than
        /// throwing. SrcDatabase_Name becomes the flat file path. DestSrvName, DestUsrName and
        /// DestPwd serve both the OLE DB connection and the save call. PackId becomes the
        /// imp_rec_id variable. InfTy is passed to every helper that changes shape with it: 2 gives
        /// five file columns, and 1 picks the Sp_OIT_IMP statement.
        /// </summary>
        public static string SsisMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName,
                                        string DestUsrName, string DestPwd, string DestDatabase_Name,
                                           string Source_type,
                                           string SrcDatabase_Name, string SrcSrvName, string SrcUsrName,
                                        string SrcPwd, int InfTy
                                        )
        {
            // Helper failures come back already tagged with their own method name, so the returned
            // text nests, e.g.
            // "Error:<OITSsis_Csv.SsisMainCSV>Error:<VELTEVIKSsis_CSV.CreatePackage>...".
            try
            {
                // Instantiate the package object
                Package package = new Package();

                // Set package properties
                package.Name = Pack_Name;
                package.CreationDate = DateTime.Now;
                package.Description = "Import to nordetra from CSV";

                //will be set explicitly later in the package
                package.DelayValidation = true;
                package.PackageType = DTSPackageType.DTSDesigner90;

                // The three executables start null and are filled through out parameters; the
                // helper calls below must run before the precedence constraints use them.
                Executable executeSqlTask, executeSQLStoreProcedureTask, dataFlowTask;
                executeSqlTask = null;
                executeSQLStoreProcedureTask = null;
                dataFlowTask = null;
                ConnectionManager flatFileConnectionManager = null;
                ConnectionManager destinationDatabaseConnectionManager;
                destinationDatabaseConnectionManager = null;
                // Both dictionaries are reassigned through CreateDataFlowTask's out parameters.
                // derivedLineageIdentifiers maps a derived column's lineage ID to its name, and
                // the destination uses it to decide which upstream columns to take.
                var outputColumnLineageIDs = new Dictionary<string, int>();
                var derivedLineageIdentifiers = new Dictionary<int, string>();

                //package source
                string flatFileName;                                        
                // The path is used verbatim as the flat file connection string. In the destination
                // string built next, an empty DestUsrName adds Integrated Security=SSPI. For
                // example, server S, database D and user "" give "Data Source=S;Initial
                // Catalog=D;Integrated Security=SSPI;Provider=SQLOLEDB.1;Auto
                // Translate=false;Password=...;User ID=;". A non-empty user leaves the SSPI part
                // out.
                flatFileName = SrcDatabase_Name;

                //package destination
                string destDataConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog=" +
                                                    DestDatabase_Name +
                                                    (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") +
                                                    ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" +
                                                    DestPwd + ";User ID=" + DestUsrName + ";";

                // Design-time wrappers for the derived column and destination components; they
                // start null and are filled by CreateDataFlowTask through out parameters.
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.CManagedComponentWrapper managedDerivedCInstanceComponent = null;
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
                //configure the package, the connections, and the data flow task
                CreatePackage(package, out executeSqlTask, out executeSQLStoreProcedureTask, PackId,InfTy);

                // The flat file connection must exist before the data flow is built, because the
                // source component copies its ID. InfTy decides whether the file gets four or five
                // columns.
                CreateFlatFileConnection(package, flatFileName, "FLATFILE", out flatFileConnectionManager, InfTy);
                // This connection's Name is the text both Execute SQL tasks already point at. The
                // tasks hold only that name, so they resolve to this manager even though they were
                // created first.
                CreateDestDbConnection(package, destDataConnectionString, out destinationDatabaseConnectionManager,
                                        "OLEDB");
                //configure dataflow tasks
                CreateDataFlowTask(package, out dataFlowTask, "SSIS.Pipeline.2", "{5ACD952A-F16A-41D8-A681-713640837664}",
                                    out outputColumnLineageIDs,
                                    "{2932025B-AB99-40F6-B5B8-783A73F80E24}",
                                    "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}", out derivedLineageIdentifiers,
                                    out managedDerivedCInstanceComponent,
                                    out managedOleInstanceDestinationComponent, 
                                    ref flatFileConnectionManager, ref destinationDatabaseConnectionManager, InfTy
                                    );
                //Set Precedence between tasks

                PrecedenceConstraint pcExecuteTask = package.PrecedenceConstraints.Add(executeSqlTask, dataFlowTask);
                // The data flow starts only after the delete task succeeds, so earlier rows for
                // this imp_rec_id are cleared before new ones load.
                pcExecuteTask.Value = DTSExecResult.Success;
                // The procedure task runs only after the data flow succeeds; if the load fails,
                // the statement for PackId is not run.
                PrecedenceConstraint pcExecuteTaskfinal = package.PrecedenceConstraints.Add(dataFlowTask, executeSQLStoreProcedureTask);
                pcExecuteTaskfinal.Value = DTSExecResult.Success;

                // The package is saved under Pack_Name on the destination server with the
                // destination user and password. An empty DestUsrName is passed through as the
                // user as well.
                string saveName = Pack_Name;
                string serverName = DestSrvName;
                string serverUserName = DestUsrName;
                string serverPassword = DestPwd;
                Application app = new Application();
                // The second argument is the events object; null means no event callbacks during
                // the save.
                app.SaveToSqlServerAs(package, null, saveName, serverName, serverUserName, serverPassword);
                // Success is reported as the string "true", not a bool; any failure goes through
                // the catch and returns text beginning with "Error:<".
                return "true";
            }
            catch (Exception e)
            {
                // Any failure, including one inside the save, is returned here instead of thrown.
                // The tag names OITSsis_Csv.SsisMainCSV, and it sits at the front of every nested
                // helper message.
                return ("Error:<OITSsis_Csv.SsisMainCSV>" + e.Message);
            }
        }


        /// <summary>
        /// Adds four read-only user variables (the true argument) and the two Execute SQL tasks
        /// that run before and after the data flow. Both tasks read their SQL from a variable, so
        /// the statement text lives in the variable values. For PackId 42: SQLStatement is "Delete
        /// from oit_imp_temp where imp_rec_id =  42", StoreProcedure is "Sp_OIT_IMP 42" and
        /// storeProcedure1 is "oit_sp_imp_1 42". imp_rec_id holds the integer 42 for the derived
        /// column expression.
        /// </summary>
        private static void CreatePackage(Package package, out Executable ExecuteSqlTask,
                                          out Executable ExecuteSQLStoreProcedureTask, int PackId, int InfTy)
        {
            try
            {
                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", ("Delete from oit_imp_temp where imp_rec_id =  " + PackId));
                package.Variables.Add("StoreProcedure", true, "User", ("Sp_OIT_IMP " + PackId));
                package.Variables.Add("storeProcedure1", true, "User", ("oit_sp_imp_1 " + PackId));


                //ADD EXECUTE SQL TASK
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                // Executables.Add returns a TaskHost wrapping the real task. InnerObject is cast
                // to ExecuteSQLTask to reach its properties; if the cast gave null, the next
                // assignment would throw into the catch.
                TaskHost thExecuteSQLTask = ExecuteSqlTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask execSql = thExecuteSQLTask.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                // This must equal the Name set in CreateDestDbConnection, because the task finds
                // its connection by that text.
                execSql.Connection = "SSIS Connection Manager for Dest SQL";
                execSql.BypassPrepare = false;
                // 1252 is the Windows Western European code page.
                execSql.CodePage = 1252;
                // With Variable as the source type, SqlStatementSource holds a variable name
                // ("SQLStatement"), not SQL; the task runs that variable's value.
                execSql.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                execSql.SqlStatementSource = "SQLStatement";


                //ADD EXECUTE STORE PROCEDURE TASK
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost thExecuteSQLStoreProcedureTask = ExecuteSQLStoreProcedureTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask execSqlStorProcedure = thExecuteSQLStoreProcedureTask.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                execSqlStorProcedure.Connection = "SSIS Connection Manager for Dest SQL";
                execSqlStorProcedure.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                // InfTy 1 runs the Sp_OIT_IMP statement; any other value, such as 0 or 2, runs
                // oit_sp_imp_1.
                if (InfTy == 1)
                {
                    execSqlStorProcedure.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    execSqlStorProcedure.SqlStatementSource = "storeProcedure1";
                }
                execSqlStorProcedure.BypassPrepare = false;
            }
            catch (Exception e)
            {
                // Only the message survives, prefixed with this method's tag; the original
                // exception type and stack trace are not carried into the new exception.
                var e1 = new Exception("Error:<VELTEVIKSsis_CSV.CreatePackage>" + e.Message);
                throw e1;
            }

        }


        /// <summary>
        /// Adds the flat file connection manager under the given moniker ("FLATFILE" from
        /// SsisMainCSV), points it at the file and sets delimited parsing, then defines its
        /// columns. ColumnNamesInFirstDataRow is false, so the first line is read as data. Values
        /// may be wrapped in double quotes so they can contain commas.
        /// </summary>
        private static void CreateFlatFileConnection(Package package, string flatFileName, string FlatFileMoniker,
                                                     out ConnectionManager flatFileConnectionManager, int InfTy)
        {
            try
            {
                // The moniker decides what kind of connection manager is created; the flat file
                // properties and interface used below depend on it being a flat file one.
                flatFileConnectionManager = package.Connections.Add(FlatFileMoniker);
                flatFileConnectionManager.ConnectionString = flatFileName;
                flatFileConnectionManager.Name = "SSIS Connection Manager for Flat Files";
                flatFileConnectionManager.Description = "SSIS Connection Manager";
                flatFileConnectionManager.Properties["ColumnNamesInFirstDataRow"].SetValue(flatFileConnectionManager, false);
                flatFileConnectionManager.Properties["Format"].SetValue(flatFileConnectionManager, "Delimited");
                // HeaderRowDelimiter only governs header rows; the end of each data row comes from
                // the last column's delimiter set in CreateSourceColumns.
                flatFileConnectionManager.Properties["HeaderRowDelimiter"].SetValue(flatFileConnectionManager, "\r\n");
                flatFileConnectionManager.Properties["TextQualifier"].SetValue(flatFileConnectionManager, "\"");

                // Column definitions go through the native flat file interface of this same
                // connection manager, after its format properties are set.
                CreateSourceColumns(flatFileConnectionManager, InfTy);
            }
            catch (Exception e)
            {
                var e1 = new Exception("Error:<VELTEVIKSsis_CSV.CreateFlatFileConnection>" + e.Message);
                throw e1;
            }

        }

        /// <summary>
        /// Defines the file columns in order, each ending at its ColumnDelimiter; the last column's
        /// CRLF ends the row. InfTy 2 gives five columns, Column 0 to 4, with commas after the
        /// first four. Any other value gives four columns, Column 0 to 3. With four columns, the
        /// line a,"b,c",d,e yields Column 0 a, Column 1 b,c (the quotes keep the comma), Column 2 d
        /// and Column 3 e.
        /// </summary>
        private static void CreateSourceColumns(ConnectionManager flatFileConnectionManager, int InfTy)
        {
            try
            {
                // The flat file manager's InnerObject implements IDTSConnectionManagerFlatFile100.
                // For another kind of manager the as-cast gives null, and Columns.Add then throws
                // into the catch.
                var cmFlatFile = (flatFileConnectionManager.InnerObject as Microsoft.SqlServer.Dts.Runtime.Wrapper.
                                  IDTSConnectionManagerFlatFile100);

                var flatFileColumn = cmFlatFile.Columns.Add();
                // The column's name is set through its IDTSName100 interface; these names must
                // match the source output column names in ConfigureSourceComponent.
                Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100 idtsname100Value = (flatFileColumn) as
                                   Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                idtsname100Value.Name = "Column 0";
                flatFileColumn.ColumnDelimiter = ",";
                flatFileColumn.ColumnType = "Delimited";
                flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                // In a delimited column, width 0 means the length comes from the delimiter, and
                // MaximumWidth caps how long a value may be.
                flatFileColumn.ColumnWidth = 0;
                flatFileColumn.TextQualified = true;
                flatFileColumn.MaximumWidth = 255;
                flatFileColumn.DataPrecision = 0;
                flatFileColumn.DataScale = 0;

                flatFileColumn = cmFlatFile.Columns.Add();
                idtsname100Value = (flatFileColumn) as Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                idtsname100Value.Name = "Column 1";
                flatFileColumn.ColumnDelimiter = ",";
                flatFileColumn.ColumnType = "Delimited";
                flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                flatFileColumn.ColumnWidth = 0;
                flatFileColumn.TextQualified = true;
                flatFileColumn.MaximumWidth = 255;
                flatFileColumn.DataPrecision = 0;
                flatFileColumn.DataScale = 0;

                flatFileColumn = cmFlatFile.Columns.Add();
                idtsname100Value = (flatFileColumn) as Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                idtsname100Value.Name = "Column 2";
                flatFileColumn.ColumnDelimiter = ",";
                flatFileColumn.ColumnType = "Delimited";
                flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                flatFileColumn.ColumnWidth = 0;
                flatFileColumn.TextQualified = true;
                flatFileColumn.MaximumWidth = 255;
                flatFileColumn.DataPrecision = 0;
                flatFileColumn.DataScale = 0;

                // Only InfTy 2 has a fifth column; then Column 3 ends at a comma, and Column 4
                // takes the row delimiter.
                if (InfTy == 2)
                {
                    flatFileColumn = cmFlatFile.Columns.Add();
                    idtsname100Value = (flatFileColumn) as Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                    idtsname100Value.Name = "Column 3";
                    flatFileColumn.ColumnDelimiter = ",";
                    flatFileColumn.ColumnType = "Delimited";
                    flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    flatFileColumn.ColumnWidth = 0;
                    flatFileColumn.TextQualified = true;
                    // Column 3 allows at most 50 characters in both layouts.
                    flatFileColumn.MaximumWidth = (50);
                    flatFileColumn.DataPrecision = 0;
                    flatFileColumn.DataScale = 0;

                    flatFileColumn = cmFlatFile.Columns.Add();
                    idtsname100Value = (flatFileColumn) as Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                    idtsname100Value.Name = "Column 4";
                    // Column 4 ends the row in the five-column layout.
                    flatFileColumn.ColumnDelimiter = "\r\n";
                    flatFileColumn.ColumnType = "Delimited";
                    flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    flatFileColumn.ColumnWidth = 0;
                    flatFileColumn.TextQualified = true;
                    flatFileColumn.MaximumWidth = 255;
                    flatFileColumn.DataPrecision = 0;
                    flatFileColumn.DataScale = 0;
                }

                else
                {
                    flatFileColumn = cmFlatFile.Columns.Add();
                    idtsname100Value = (flatFileColumn) as Microsoft.SqlServer.Dts.Runtime.Wrapper.IDTSName100;
                    idtsname100Value.Name = "Column 3";

                    // In the four-column layout Column 3 is last, so CRLF ends the row here.
                    flatFileColumn.ColumnDelimiter = "\r\n";
                    flatFileColumn.ColumnType = "Delimited";
                    flatFileColumn.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    flatFileColumn.ColumnWidth = 0;
                    flatFileColumn.TextQualified = true;
                    flatFileColumn.MaximumWidth = (50);
                    flatFileColumn.DataPrecision = 0;
                    flatFileColumn.DataScale = 0;
                    flatFileColumn.ColumnDelimiter = "\r\n";
                }

            }
            catch (Exception e)
            {
                var e1 = new Exception("Error:<VELTEVIKSsis_CSV.CreateSourceColumns>" + e.Message);
                throw e1;
            }
        }

        /// <summary>
        /// Adds the destination connection manager under the given moniker ("OLEDB" from
        /// SsisMainCSV) using the built connection string. Its Name links it to both Execute SQL
        /// tasks, and its ID is copied into the destination component.
        /// </summary>
        private static void CreateDestDbConnection(Package package, string DestConnectionString,
                                                out ConnectionManager destinationDatabaseConnectionManager, string SQLMoniker)
        {
            try
            {
                //Creates a OLEDB connection for the destination table
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                // The empty string leaves the description as "SSIS Connection Manager for ".
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager" + " for " + "";
            }
            catch (Exception e)
            {
                var e1 = new Exception("Error:<VELTEVIKSsis_CSV.CreateDestDbConnection>" + e.Message);
                throw e1;
            }
        }

        /// <summary>
        /// Sets up the flat file source. It instantiates the component, gives it default properties
        /// and attaches the flat file connection. It then adds output columns Column 0 to 3, plus
        /// Column 4 when InfTy is 2, and pairs each with an external metadata column of the same
        /// name and type. The names must match the file columns from CreateSourceColumns and the
        /// [Column N] references in the derived column expressions.
        /// </summary>
        private static void ConfigureSourceComponent(ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSComponentMetaData100 srcComponent,
                                                     Package package,
                                                     ref Dictionary<string, int> outputColumnLineageIDs,
                                                     ref ConnectionManager flatFileConnectionManager, int InfTy)
        {
            try
            {

                //Instantiate the component
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.CManagedComponentWrapper srcDesignTime = srcComponent.Instantiate();
                // ProvideComponentProperties creates the default outputs and runtime connection
                // slot, so it must run before OutputCollection[0], OutputCollection[1] and
                // RuntimeConnectionCollection[0] are used below.
                srcDesignTime.ProvideComponentProperties();
                //Configure the object

                //Specify the connection manager
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = flatFileConnectionManager.ID;
                // Both the ID and a converted reference are set; DtsConvert.ToConnectionManager90
                // turns the managed connection manager into the wrapper form the pipeline uses.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(flatFileConnectionManager);

                // Output 0 carries the data columns and receives their external metadata columns;
                // output 1 is used below for the error column.
                var externalMetaDataColumn = srcComponent.OutputCollection[0];
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSExternalMetadataColumn100 MetaDataColumn1;

                //Column0
                var fileOutputColumn = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                fileOutputColumn.Name = "Column 0";
                // This 0 is temporary; it is replaced by the real metadata column ID once that
                // column is created a few steps later. The 1 to 4 set on the other columns are
                // replaced the same way.
                fileOutputColumn.ExternalMetadataColumnID = 0;
                // Column 0 is Unicode DT_WSTR of length 255 with code page 0; the other columns
                // are DT_STR with code page 1252.
                fileOutputColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);


                // FastParse is set to false on every output column; only Column 0 also gets
                // UseBinaryFormat, set to false.
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 customProperty = fileOutputColumn.CustomPropertyCollection.New();
                customProperty.Name = "FastParse";
                customProperty.Value = false;
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 customProperty1 = fileOutputColumn.CustomPropertyCollection.New();
                customProperty1.Name = "UseBinaryFormat";
                customProperty1.Value = false;
                // Column 0 ignores both conversion errors and truncation, so a bad value there
                // does not stop the load. Columns 1, 2 and 4 fail the component on either, and
                // Column 3 fails on errors but ignores truncation.
                fileOutputColumn.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                fileOutputColumn.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                // Each metadata column copies name, type, length, precision and code page from its
                // output column. The output column then points to it by ID.
                MetaDataColumn1 = externalMetaDataColumn.ExternalMetadataColumnCollection.New();
                MetaDataColumn1.Name = fileOutputColumn.Name;
                MetaDataColumn1.DataType = fileOutputColumn.DataType;
                MetaDataColumn1.Length = fileOutputColumn.Length;
                MetaDataColumn1.Precision = fileOutputColumn.Precision;
                MetaDataColumn1.CodePage = fileOutputColumn.CodePage;
                fileOutputColumn.ExternalMetadataColumnID = MetaDataColumn1.ID; //link column output and metadate by ID

                //flat file error column
                var fileErrorOutputColumn = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                fileErrorOutputColumn.Name = "SRC FILE ERROR OUTPUT COLUMN";
                fileErrorOutputColumn.ExternalMetadataColumnID = 0;
                fileErrorOutputColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT, 0, 0, 0, 1252);

                //Column 1
                var fileOutputColumn1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                fileOutputColumn1.Name = "Column 1";
                fileOutputColumn1.ExternalMetadataColumnID = 1;
                // Column 1 is DT_STR 50, though the file column allows 255. A longer value is a
                // truncation, and with RD_FailComponent it stops the component.
                fileOutputColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 50, 0, 0, 1252);
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 customProperty2 = fileOutputColumn1.CustomPropertyCollection.New();
                customProperty2.Name = "FastParse";
                customProperty2.Value = false;
                fileOutputColumn1.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                fileOutputColumn1.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                MetaDataColumn1 = externalMetaDataColumn.ExternalMetadataColumnCollection.New();
                MetaDataColumn1.Name = fileOutputColumn1.Name;
                MetaDataColumn1.DataType = fileOutputColumn1.DataType;
                MetaDataColumn1.CodePage = fileOutputColumn1.CodePage;
                MetaDataColumn1.Length = fileOutputColumn1.Length;
                // Column 1 is the only one that also copies Scale into its metadata column.
                MetaDataColumn1.Scale = fileOutputColumn1.Scale;
                MetaDataColumn1.Precision = fileOutputColumn1.Precision;
                fileOutputColumn1.ExternalMetadataColumnID = MetaDataColumn1.ID; //link column output and metadate by ID

                //Column 2
                var fileOutputColumn2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                fileOutputColumn2.Name = "Column 2";
                fileOutputColumn2.ExternalMetadataColumnID = 2;
                fileOutputColumn2.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                fileOutputColumn2.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                fileOutputColumn2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 customProperty3 = fileOutputColumn2.CustomPropertyCollection.New();
                customProperty3.Name = "FastParse";
                customProperty3.Value = false;
                MetaDataColumn1 = externalMetaDataColumn.ExternalMetadataColumnCollection.New();
                MetaDataColumn1.Name = fileOutputColumn2.Name;
                MetaDataColumn1.DataType = fileOutputColumn2.DataType;
                MetaDataColumn1.Length = fileOutputColumn2.Length;
                MetaDataColumn1.Precision = fileOutputColumn2.Precision;
                MetaDataColumn1.CodePage = fileOutputColumn2.CodePage;
                fileOutputColumn2.ExternalMetadataColumnID = MetaDataColumn1.ID; //link column output and metadate by ID

                //Column 3
                var fileOutputColumn3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                fileOutputColumn3.Name = "Column 3";
                fileOutputColumn3.ExternalMetadataColumnID = 3;
                // Column 3 is DT_STR 50; since truncation is ignored, a longer value does not stop
                // the load.
                fileOutputColumn3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 50, 0, 0, 1252);
                //update to fail
                fileOutputColumn3.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                fileOutputColumn3.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.
                      IDTSCustomProperty100 customProperty4 = fileOutputColumn3.CustomPropertyCollection.New();
                customProperty4.Name = "FastParse";
                customProperty4.Value = false;
                MetaDataColumn1 = externalMetaDataColumn.ExternalMetadataColumnCollection.New();
                MetaDataColumn1.Name = fileOutputColumn3.Name;
                MetaDataColumn1.DataType = fileOutputColumn3.DataType;
                MetaDataColumn1.Length = fileOutputColumn3.Length;
                MetaDataColumn1.Precision = fileOutputColumn3.Precision;
                MetaDataColumn1.CodePage = fileOutputColumn3.CodePage;
                fileOutputColumn3.ExternalMetadataColumnID = MetaDataColumn1.ID; //link column output and metadate by ID

                // Column 4 exists only for InfTy 2, matching the fifth file column added in
                // CreateSourceColumns.
                if (InfTy == 2)
                {
                    //Column 4
                    var fileOutputColumn4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    fileOutputColumn4.Name = "Column 4";
                    fileOutputColumn4.ExternalMetadataColumnID = 4;
                    fileOutputColumn4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);

                    //Update to fail
                    fileOutputColumn4.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    fileOutputColumn4.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 customProperty5 = fileOutputColumn4.CustomPropertyCollection.New();
                    customProperty5.Name = "FastParse";
                    customProperty5.Value = false;
                    MetaDataColumn1 = externalMetaDataColumn.ExternalMetadataColumnCollection.New();
                    MetaDataColumn1.Name = fileOutputColumn4.Name;
                    MetaDataColumn1.DataType = fileOutputColumn4.DataType;
                    MetaDataColumn1.Length = fileOutputColumn4.Length;
                    MetaDataColumn1.Precision = fileOutputColumn4.Precision;
                    MetaDataColumn1.CodePage = fileOutputColumn4.CodePage;
                    fileOutputColumn4.ExternalMetadataColumnID = MetaDataColumn1.ID; //link column output and metadate by ID
                }
            }
            catch (Exception e)
            {
                Exception e1 = new Exception("Error:<VELTEVIKSsis_CSV.ConfigureSourceComponent>" + e.Message);
                throw e1;
            }
        }

        /// <summary>
        /// Sets up the derived column step. It takes every upstream column as read-only input and
        /// names its output. It adds computed columns whose Expression reads either the imp_rec_id
        /// variable or one source column. Each new column's lineage ID and name go into
        /// derivedLineageIdentifiers, which the destination later uses to pick its inputs. The
        /// columns it selects are whatever input 0's virtual input lists when the call is made.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.CManagedComponentWrapper managedDerivedCInstanceComponent,
                        ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSComponentMetaData100 derivedColumn,
                        ref Dictionary<int, string> derivedLineageIdentifiers, int InfTy)
        {
            try
            {

                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSInput100 input = derivedColumn.InputCollection[0];
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSVirtualInput100 virtualInput = input.GetVirtualInput();

                foreach (Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSVirtualInputColumn100 virColumn in virtualInput.VirtualInputColumnCollection)
                {
                    // Marking each upstream column read-only makes it an input column of this
                    // component, which the expressions below name as [Column N].
                    managedDerivedCInstanceComponent.SetUsageType(input.ID, virtualInput, virColumn.LineageID, Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSUsageType.UT_READONLY);
                }

                // Name the default output.
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";

                // Provide the output description.
                derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";

                // These settings keep output 0 as a regular, non-error output that is not deleted
                // when its path is detached.
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_NotUsed;
                // With ValidateExternalMetadata false, the component does not check its columns
                // against external metadata.
                derivedColumn.ValidateExternalMetadata = false;

                // Set up the output column that will hold the result of the 
                // expression.
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSOutputColumn100 derivedColumnOutput = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // imp_rec_id is a 4-byte integer computed from the package variable set to PackId,
                // so every row carries the same value, for example 42.
                derivedColumnOutput.Name = "imp_rec_id";
                derivedColumnOutput.ExternalMetadataColumnID = 0;
                derivedColumnOutput.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                derivedColumnOutput.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                derivedColumnOutput.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 property = derivedColumnOutput.CustomPropertyCollection.New();
                property.Name = "Expression";
                // Expression and FriendlyExpression hold the same text for every derived column
                // here.
                property.Value = "@[User::imp_rec_id]";
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSCustomProperty100 property1 = derivedColumnOutput.CustomPropertyCollection.New();
                property1.Name = "FriendlyExpression";
                property1.Value = "@[User::imp_rec_id]";
                // This lineage entry lets ConfigureDataDestinationComponent select the column; a
                // derived column left out of the dictionary would not be loaded.
                derivedLineageIdentifiers[derivedColumnOutput.LineageID] = derivedColumnOutput.Name;

                var derivedColumnOutput1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Source_db_id_col copies Column 0 as DT_WSTR 255, the same type as that source
                // output column, and ignores errors and truncation.
                derivedColumnOutput1.Name = "Source_db_id_col";
                derivedColumnOutput1.ExternalMetadataColumnID = 1;
                derivedColumnOutput1.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput1.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                property = derivedColumnOutput1.CustomPropertyCollection.New();
                property.Name = "Expression";
                property.Value = "[Column 0]";
                property1 = derivedColumnOutput1.CustomPropertyCollection.New();
                property1.Name = "FriendlyExpression";
                property1.Value = "[Column 0]";
                derivedLineageIdentifiers[derivedColumnOutput1.LineageID] = derivedColumnOutput1.Name;


                var derivedColumnOutput2 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Attribute_Type comes from Column 1 converted to Unicode DT_WSTR 50; errors and
                // truncation are ignored.
                derivedColumnOutput2.Name = "Attribute_Type";
                derivedColumnOutput2.ExternalMetadataColumnID = 2;
                derivedColumnOutput2.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput2.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                property = derivedColumnOutput2.CustomPropertyCollection.New();
                property.Name = "Expression";
                property.Value = "[Column 1]";
                property1 = derivedColumnOutput2.CustomPropertyCollection.New();
                property1.Name = "FriendlyExpression";
                property1.Value = "[Column 1]";
                derivedLineageIdentifiers[derivedColumnOutput2.LineageID] = derivedColumnOutput2.Name;

                var derivedColumnOutput3 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Attribute_Value comes from Column 2 (up to 255 characters) as DT_WSTR 250;
                // truncation is ignored rather than failing.
                derivedColumnOutput3.Name = "Attribute_Value";
                derivedColumnOutput3.ExternalMetadataColumnID = 3;
                derivedColumnOutput3.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput3.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                property = derivedColumnOutput3.CustomPropertyCollection.New();
                property.Name = "Expression";
                property.Value = "[Column 2]";
                property1 = derivedColumnOutput3.CustomPropertyCollection.New();
                property1.Name = "FriendlyExpression";
                property1.Value = "[Column 2]";
                derivedLineageIdentifiers[derivedColumnOutput3.LineageID] = derivedColumnOutput3.Name;



                var derivedColumnOutput4 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Query_flg comes from Column 3 as a one-character DT_STR. A value such as Y fits,
                // longer values are ignored on truncation, and a conversion error fails the
                // component.
                derivedColumnOutput4.Name = "Query_flg";
                derivedColumnOutput4.ExternalMetadataColumnID = 4;
                derivedColumnOutput4.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                derivedColumnOutput4.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                derivedColumnOutput4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                property = derivedColumnOutput4.CustomPropertyCollection.New();
                property.Name = "Expression";
                property.Value = "[Column 3]";
                property1 = derivedColumnOutput4.CustomPropertyCollection.New();
                property1.Name = "FriendlyExpression";
                property1.Value = "[Column 3]";
                derivedLineageIdentifiers[derivedColumnOutput4.LineageID] = derivedColumnOutput4.Name;


                // att_id is added only for InfTy 2, reading the fifth source column, Column 4.
                if (InfTy == 2)
                {
                    var derivedColumnOutput5 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    derivedColumnOutput5.Name = "att_id";
                    derivedColumnOutput5.ExternalMetadataColumnID = 4;
                    derivedColumnOutput5.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    derivedColumnOutput5.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    derivedColumnOutput5.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    property = derivedColumnOutput5.CustomPropertyCollection.New();
                    property.Name = "Expression";
                    property.Value = "[Column 4]";
                    property1 = derivedColumnOutput5.CustomPropertyCollection.New();
                    property1.Name = "FriendlyExpression";
                    property1.Value = "[Column 4]";
                    derivedLineageIdentifiers[derivedColumnOutput5.LineageID] = derivedColumnOutput5.Name;

                }
            }
            catch (Exception e)
            {
                Exception e1 =
                        new Exception("Error:<VELTEVIKSsis_CSV.ConfigureDerivedColumnComponent>" + e.Message);
                throw e1;
            }
        }

        //configure the target components
        private static void ConfigureDataDestinationComponent(ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.CManagedComponentWrapper
                                                              managedOleInstanceDestinationComponent,
                                                              ref Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSComponentMetaData100 destinationComponent,
                                                              Package package,
                                                              ref Dictionary<int, string> derivedLineageIdentifiers,
                                                              ref ConnectionManager destinationDatabaseConnectionManager
                                                              )
        {
            // Configures the destination component. It attaches the destination connection, sets
            // BulkInsertTableName to [dbo].[oit_imp_temp] and reloads its metadata from the table.
            // It then selects only derived columns as inputs and maps each by name to a table
            // column. The metadata reload must happen while connected, before the lookups, and the
            // connection is released at the end of the try.
            try
            {
                var instOleDB = managedOleInstanceDestinationComponent;

                // As with the source, both the connection manager ID and the converted reference
                // are set on runtime connection 0.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);


                instOleDB.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                try
                {
                    // AcquireConnections opens the destination connection so that
                    // ReinitializeMetaData can read the table's columns into the input's external
                    // metadata, which the name lookups below search.
                    instOleDB.AcquireConnections(null);
                    instOleDB.ReinitializeMetaData();
                }
                catch (Exception e)
                {
                    // The rethrown error reaches the outer catch, which wraps it with this
                    // method's tag.
                    throw e;
                }

                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSInput100 input = destinationComponent.InputCollection[0];
                Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSVirtualInput100 virtualInput = input.GetVirtualInput();
                foreach (Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSVirtualInputColumn100 virColumn in virtualInput.VirtualInputColumnCollection)
                {
                    // Only columns produced by the derived column step are selected; the source's
                    // Column 0 to 4 pass by unused because their lineage IDs are not keys in the
                    // dictionary.
                    if (derivedLineageIdentifiers.ContainsKey(virColumn.LineageID))
                        instOleDB.SetUsageType(input.ID, virtualInput, virColumn.LineageID, Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSUsageType.UT_READONLY);
                }
                //iterate through input columns for the data destination component
                foreach (Microsoft.SqlServer.Dts.Pipeline.Wrapper.IDTSInputColumn100 inColumn in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    #region map OIT attribute column to OIT IMP column
                    // Names are compared after ToUpper, so case does not matter. Each derived
                    // column maps to one table column: imp_rec_id to imp_rec_id, Attribute_Type to
                    // att_catg, Query_flg to att_type, Source_db_id_col to identity_col,
                    // Attribute_Value to att_value and att_id to att_id. An input column matching
                    // none of these stays unmapped.
                    if (inColumn.Name.ToUpper() == "IMP_REC_ID")
                    {
                        // The ID of the metadata column that VELTEVIKSsis_SQL.GetByName returns
                        // for "imp_rec_id" is what MapInputColumn links the input column to.
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }

                    if (inColumn.Name.ToUpper() == "ATTRIBUTE_TYPE")
                    {
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }

                    if (inColumn.Name.ToUpper() == "QUERY_FLG")
                    {
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }

                    if (inColumn.Name.ToUpper() == "SOURCE_DB_ID_COL")
                    {
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }

                    if (inColumn.Name.ToUpper() == "ATTRIBUTE_VALUE")
                    {
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }

                    // An ATT_ID input appears only when InfTy 2 created the att_id derived column.
                    if (inColumn.Name.ToUpper() == "ATT_ID")
                    {
                        var inMDColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        instOleDB.MapInputColumn(destinationComponent.InputCollection[0].ID, inColumn.ID, inMDColumn.ID);
                    }
                    #endregion
                }
                // Closes the connection opened by AcquireConnections once all mappings are made.
                instOleDB.ReleaseConnections();
            }
            catch (Exception e)
            {
                // The wrapped message nests inside SsisMainCSV's own prefix when it reaches the
                // caller.
                Exception e1 =
                       new Exception("Error:<VELTEVIKSsis_CSV.ConfigureDataDestinationComponent>" + e.Message);
                throw e1;
            }
        }
    }

}
