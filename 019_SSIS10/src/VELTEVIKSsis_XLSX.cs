/*
 * Builds an SSIS package that loads one Excel worksheet into the SQL Server table oit_imp_temp,
 * then saves that package to the destination server. SsisMainExcel_XLSX builds the connection
 * strings and a VBScript. It then calls CreatePackage for the variables and three tasks, the two
 * Create...Connection methods for the source and destination connection managers, and
 * CreateDataFlowTask for the data flow. ConfigureDerivedColumnComponent records its new columns'
 * lineage IDs in derivedLineageIdentifiers, and ConfigureDataDestinationComponent reads that map
 * to pick its inputs. Precedence constraints fix the run order: script task, delete statement,
 * data flow, stored procedure. InfTy decides whether an att_id column is carried end to end and
 * which stored procedure runs last.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
using Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask;
namespace SSIS10
{
    public partial class VELTEVIKSsis_XLSX
    {

        public VELTEVIKSsis_XLSX()
        { }
        /// <summary>
        /// Returns "true" once the package is saved on DestSrvName. Any exception, including the
        /// prefixed ones rethrown by the helpers, is caught and returned as text starting with
        /// "Error:". SrcDatabase_Name is the Excel file path: it is both the OLE DB Data Source and
        /// the workbook the script opens. XlsSheetName names the worksheet. InfTy 2 adds the att_id
        /// column everywhere.
        /// </summary>
        public static string SsisMainExcel_XLSX(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, String Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, int InfTy)
        {
            try
            {
                string srcDatabase_Name = SrcDatabase_Name;
                string xlsSheetName = XlsSheetName;

                // HDR=YES makes the ACE provider read row 1 as column names, which is why the
                // script below makes sure row 1 holds the names the source component declares.
                string SrcConnStr = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + SrcDatabase_Name + ";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=0;\"";
                string srcTable = SrcDatabase_Name;

                // With no user name, Integrated Security=SSPI is added. Password and User ID are
                // appended in every case, and are empty when not given. Auto Translate=false stops
                // the SQL Server OLE DB provider from converting character data between code
                // pages.
                string DestConnStr = @"Data Source=" + DestSrvName
                           + ";Initial Catalog=" + DestDatabase_Name
                           + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "")
                            + ";Provider=SQLOLEDB.1;Auto Translate=false"
                           + ";Password=" + DestPwd + ";User ID=" + DestUsrName + ";";

                string destTable = "SSIS.Pipeline.2";
                // VBScript for the ActiveX Script task, the first task to run. It opens the
                // workbook in Excel and selects the chosen sheet. If cell A1 does not already read
                // source_db_id_col, it inserts header cells and writes the column names. It then
                // formats the sheet as text, saves, closes and quits Excel. The A1 check means a
                // file that was already prepared does not get a second header row.
                string myscript = "";
                myscript = myscript + "Function Main()" + "\r\n";
                myscript = myscript + " Dim Excel_Application" + "\r\n";
                myscript = myscript + "Dim Excel_WorkBook" + "\r\n";
                myscript = myscript + "Dim Excel_WorkSheet" + "\r\n";
                myscript = myscript + "Set Excel_Application = CreateObject(\"Excel.Application\")" + "\r\n";
                // Double quotes in the path and sheet name are doubled so they stay inside the
                // VBScript string literals; a sheet named a"b is written as "a""b".
                myscript = myscript + "Set Excel_WorkBook = Excel_Application.Workbooks.Open(\"" + SrcDatabase_Name.Replace("\"", "\"\"") + "\")" + "\r\n";
                myscript = myscript + "Set Excel_WorkSheet = Excel_WorkBook.Worksheets(\"" + XlsSheetName.Replace("\"", "\"\"") + "\")" + "\r\n";
                myscript = myscript + "Excel_WorkSheet.Activate" + "\r\n";
                myscript = myscript + "If Excel_WorkBook.ActiveSheet.cells(1, 1) <> \"source_db_id_col\" Then" + "\r\n";
                myscript = myscript + " " + "\r\n";
                // Inserts cells over A1:E1 to make room for the header in row 1. Only these five
                // columns are touched by the insert.
                myscript = myscript + " Excel_WorkBook.ActiveSheet.Range(\"a1\", \"E1\").Insert " + "\r\n";
                // Header order in the sheet is A source_db_id_col, B attribute_type, C
                // attribute_value, D query_flg, and E att_id for InfTy 2. The source finds columns
                // by these names through HDR=YES.
                myscript = myscript + " Excel_WorkBook.ActiveSheet.cells(1, 1).Value = \"source_db_id_col\"" + "\r\n";
                myscript = myscript + "Excel_WorkBook.ActiveSheet.cells(1, 2).Value = \"attribute_type\"" + "\r\n";
                myscript = myscript + "Excel_WorkBook.ActiveSheet.cells(1, 3).Value = \"attribute_value\"" + "\r\n";
                myscript = myscript + "Excel_WorkBook.ActiveSheet.cells(1, 4).Value = \"query_flg\"" + "\r\n";
                // E1 gets a name only for InfTy 2; for other values the fifth inserted cell stays
                // blank.
                if (InfTy == 2)
                {
                    myscript = myscript + "Excel_WorkBook.ActiveSheet.cells(1, 5).Value = \"att_id\"" + "\r\n";
                }
                myscript = myscript + " End If" + "\r\n";
                // Runs on every execution, not only when the header was added. Format "@" marks
                // every cell of the sheet as text, in line with the DT_WSTR types the source
                // declares.
                myscript = myscript + "Excel_WorkBook.ActiveSheet.cells.NumberFormat = \"@\"" + "\r\n";
                myscript = myscript + " Excel_WorkBook.Save" + "\r\n";
                myscript = myscript + " Excel_WorkBook.Close" + "\r\n";
                myscript = myscript + "Set Excel_WorkBook = Nothing" + "\r\n";
                myscript = myscript + " Excel_Application.Quit" + "\r\n";
                myscript = myscript + " Set Excel_Application = Nothing" + "\r\n";
                // The value assigned to Main is the task result. The next task runs only if this
                // result is success, as required by PC1.
                myscript = myscript + " Main = DTSTaskExecResult_Success" + "\r\n";
                myscript = myscript + "End Function";

                Package package = null;
                ConnectionManager ExcelFileConnectionManager = null;
                ConnectionManager destinationDatabaseConnectionManager = null;

                Executable ExecuteSqlTask = null;
                Executable ExecuteSQLStoreProcedureTask = null;
                Executable ExecuteActivexTask = null;
                Executable dataFlowTask = null;

                // Lineage maps passed by reference into CreateDataFlowTask.
                // derivedLineageIdentifiers ends up mapping each derived column's lineage ID to
                // its name, and the destination uses exactly those IDs as inputs.
                Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
                Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
                List<string> guids = new List<string>();

                CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
                CManagedComponentWrapper managedDerivedCInstanceComponent = null;

                package = new Package();
                package.CreationDate = System.DateTime.Now;
                package.ProtectionLevel = Microsoft.SqlServer.Dts.Runtime.DTSProtectionLevel.DontSaveSensitive;
                package.Name = Pack_Name;
                package.Description = "A simple package";
                package.DelayValidation = true;

                // Must come before the precedence constraints, which need the three task
                // references it returns. It also creates the User variables that the SQL tasks and
                // the @[User::imp_rec_id] expression read.
                CreatePackage(ref package, ref ExecuteSqlTask, ref ExecuteSQLStoreProcedureTask, ref ExecuteActivexTask, myscript, srcDatabase_Name, PackId, InfTy);
                // Both connection managers use the OLEDB type. The source binds to its manager by
                // ID, while the SQL tasks find the destination manager by its name.
                CreateExcelFileConnection(ref package, "OLEDB", ref SrcConnStr, ref ExcelFileConnectionManager);
                CreateDestDbConnection(ref package, ref DestConnStr, "OLEDB", ref destinationDatabaseConnectionManager);
                // Receives both connection managers, both lineage dictionaries and the two
                // component wrapper references by ref, along with the Excel file path, sheet name
                // and InfTy.
                CreateDataFlowTask(package, ref dataFlowTask, destTable, "{BCEFE59B-6819-47F7-A125-63753B33ABB7}", ref outputColumnLineageIDs, "{2932025B-AB99-40F6-B5B8-783A73F80E24}", "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}", ref derivedLineageIdentifiers, ref managedOleInstanceDestinationComponent, ref managedDerivedCInstanceComponent, ref ExcelFileConnectionManager, ref destinationDatabaseConnectionManager, srcTable, xlsSheetName, InfTy);
                // With Value set to Success, each task runs only after the one before it succeeds.
                // A failed script therefore stops the package before the old rows for this PackId
                // are deleted, and a failed data flow stops the stored procedure.
                PrecedenceConstraint PC1 = package.PrecedenceConstraints.Add(ExecuteActivexTask, ExecuteSqlTask);
                PC1.Value = DTSExecResult.Success;

                PrecedenceConstraint PC2 = package.PrecedenceConstraints.Add(ExecuteSqlTask, dataFlowTask);
                PC2.Value = DTSExecResult.Success;
                PrecedenceConstraint PC3 = package.PrecedenceConstraints.Add(dataFlowTask, ExecuteSQLStoreProcedureTask);
                PC3.Value = DTSExecResult.Success;
                Application app = new Application();
                // Saves the package into SQL Server on DestSrvName with no user or password, so
                // the save itself uses Windows authentication. Because ProtectionLevel is
                // DontSaveSensitive, the password inside DestConnStr is not stored with the
                // package.
                app.SaveToSqlServer(package, null, DestSrvName, null, null);
                return "true";
            }
            catch (Exception e2)
            {
                // For helper failures the message already starts with the helper's own prefix, so
                // the result reads
                // Error:<VELTEVIKSsis_XLSX.SsisMainExcel_XLSX>Error:<VELTEVIKSsis_XLSX.CreatePackage>...
                // and so on.
                return "Error:<VELTEVIKSsis_XLSX.SsisMainExcel_XLSX>" + e2.Message;
            }
        }
        /// <summary>
        /// Adds four read-only User variables built from PackId. For PackId 42, SQLStatement is
        /// "Delete from oit_imp_temp where imp_rec_id = 42", StoreProcedure is "Sp_OIT_IMP 42" and
        /// storeProcedure1 is "oit_sp_imp_1 42". It then creates the script task, the delete task
        /// and the final procedure task, and returns them through the ref parameters.
        /// </summary>
        private static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, ref Executable ExecuteActivexTask, string myscript, string myvar, int PackId, int InfTy)
        {
            try
            {
                package.PackageType = Microsoft.SqlServer.Dts.Runtime.DTSPackageType.DTSDesigner100;

                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId);
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                // The STOCK moniker creates a TaskHost. The ActiveX task behind its InnerObject is
                // given the VBScript text and told to start at Main.
                ExecuteActivexTask = package.Executables.Add("STOCK:ActiveXScriptTask");
                TaskHost th3 = ExecuteActivexTask as TaskHost;
                ActiveXScriptTask scriptingTask = th3.InnerObject as ActiveXScriptTask;
                scriptingTask.ScriptingLanguage = "VBScript";
                scriptingTask.ScriptText = myscript;
                scriptingTask.EntryMethod = "Main";

                // The delete task names its connection manager by string. That string must match
                // the Name set in CreateDestDbConnection, even though that manager is created
                // after this method returns.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost th = ExecuteSqlTask as TaskHost;
                ExecuteSQLTask sqlServerTask = th.InnerObject as ExecuteSQLTask;
                sqlServerTask.Connection = "SSIS Connection Manager for Dest SQL";
                sqlServerTask.BypassPrepare = false;
                sqlServerTask.CodePage = 1252;
                // With the Variable source type, SqlStatementSource holds a variable name, and the
                // task executes that variable's value rather than the literal text.
                sqlServerTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                sqlServerTask.SqlStatementSource = "SQLStatement";

                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost th1 = ExecuteSQLStoreProcedureTask as TaskHost;
                ExecuteSQLTask Task = th1.InnerObject as ExecuteSQLTask;
                Task.Connection = "SSIS Connection Manager for Dest SQL";
                Task.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                // InfTy 1 runs the command in StoreProcedure. Any other value, including 2, runs
                // storeProcedure1.
                if (InfTy == 1)
                {
                    Task.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    Task.SqlStatementSource = "storeProcedure1";
                }
                Task.BypassPrepare = false;
            }
            catch (Exception e8)
            {
                // Only the message text is passed on, behind this method's prefix; the original
                // exception object is not attached.
                Exception e9 = new Exception("Error:<VELTEVIKSsis_XLSX.CreatePackage>" + e8.Message);
                throw e9;
            }
        }
        /// <summary>
        /// Adds the Excel source connection manager from the given moniker and ACE connection
        /// string. ConfigureSourceComponent binds to it by ID, so its Name is only a label.
        /// </summary>
        private static void CreateExcelFileConnection(ref Package package, string OleDBMoniker, ref string SrcConnectionString, ref ConnectionManager ExcelFileConnectionManager)
        {
            try
            {
                ExcelFileConnectionManager = package.Connections.Add(OleDBMoniker);
                ExcelFileConnectionManager.ConnectionString = SrcConnectionString;
                ExcelFileConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";

            }
            catch (Exception e4)
            {
                Exception e5 = new Exception("Error:<VELTEVIKSsis_XLSX.CreateExcelFileConnection>" + e4.Message);
                throw e5;
            }

        }
        /// <summary>
        /// The Name set here is the key both Execute SQL tasks use as their Connection, so renaming
        /// it means changing CreatePackage too. The destination component binds by ID instead.
        /// </summary>
        private static void CreateDestDbConnection(ref Package package, ref string DestConnectionString, string SQLMoniker, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for " + "";
            }
            catch (Exception e6)
            {
                Exception e7 = new Exception("Error:<VELTEVIKSsis_XLSX.CreateDestDbConnection>" + e6.Message);
                throw e7;
            }

        }

        /// <summary>
        /// Configures the Excel source to read a table named by OpenRowset (AccessMode 0). The
        /// sheet name gets a "$", so Sheet1 becomes Sheet1$. Columns are declared in code rather
        /// than read from the file. Each gets an external metadata column and matching columns in
        /// output 0 and output 1, all DT_WSTR 255. att_id is added only when InforTy is 2.
        /// </summary>
        private static void ConfigureSourceComponent(ref IDTSComponentMetaData100 srcComponent, ref Package package, ref Dictionary<string, int> outputColumnLineageIDs, ref ConnectionManager ExcelFileConnectionManager, string ExcelsheetName, int InforTy)
        {
            try
            {
                CManagedComponentWrapper managedSrcDesignTimeXLSInstance = srcComponent.Instantiate();
                managedSrcDesignTimeXLSInstance.ProvideComponentProperties();
                managedSrcDesignTimeXLSInstance.SetComponentProperty("AccessMode", 0);
                managedSrcDesignTimeXLSInstance.SetComponentProperty("OpenRowset", ExcelsheetName + "$");
                managedSrcDesignTimeXLSInstance.SetComponentProperty("AlwaysUseDefaultCodePage", false);
                managedSrcDesignTimeXLSInstance.SetComponentProperty("DefaultCodePage", 1252);
                // Binds the first runtime connection by the manager's ID. ToConnectionManager90
                // converts the manager to the wrapper form the component metadata expects.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = ExcelFileConnectionManager.ID;
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(ExcelFileConnectionManager);
                //modify data types of columns in External metadata columns column collection in output objects and output columns column collection
                IDTSOutput100 output = srcComponent.OutputCollection[0];


                IDTSExternalMetadataColumn100 externalColumnAttr_type;
                // Pattern repeated for each column: create the output column, set its type and row
                // handling, create an external column copying that type, then point the output
                // column at the external column's real ID. The number first assigned to
                // ExternalMetadataColumnID is overwritten.
                IDTSOutputColumn100 outputColumnAttr_type = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputColumnAttr_type.Name = "attribute_type";
                outputColumnAttr_type.ExternalMetadataColumnID = 0;
                outputColumnAttr_type.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                // Conversion errors or truncation in attribute_type fail the component. A cell
                // longer than 255 characters stops the data flow.
                outputColumnAttr_type.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumnAttr_type.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                externalColumnAttr_type = output.ExternalMetadataColumnCollection.New();
                externalColumnAttr_type.Name = outputColumnAttr_type.Name;
                externalColumnAttr_type.DataType = outputColumnAttr_type.DataType;
                externalColumnAttr_type.Length = outputColumnAttr_type.Length;
                externalColumnAttr_type.Precision = outputColumnAttr_type.Precision;
                externalColumnAttr_type.CodePage = outputColumnAttr_type.CodePage;
                outputColumnAttr_type.ExternalMetadataColumnID = externalColumnAttr_type.ID;

                // Output 1 gets a column of the same name, with the type copied from the external
                // column, so both outputs describe the same data.
                IDTSOutputColumn100 outputColumnAttr_type1 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumnAttr_type1.Name = "attribute_type";
                outputColumnAttr_type1.ExternalMetadataColumnID = 0;
                outputColumnAttr_type1.ExternalMetadataColumnID = externalColumnAttr_type.ID;
                outputColumnAttr_type1.SetDataTypeProperties(externalColumnAttr_type.DataType, externalColumnAttr_type.Length, externalColumnAttr_type.Precision, externalColumnAttr_type.Scale, externalColumnAttr_type.CodePage);

                #region source_db_id_col

                IDTSExternalMetadataColumn100 externalColumnSource_DB;
                IDTSOutputColumn100 outputColumnSource_DB = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputColumnSource_DB.Name = "source_db_id_col";
                outputColumnSource_DB.ExternalMetadataColumnID = 1;
                outputColumnSource_DB.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                // source_db_id_col is the only source column that ignores conversion errors and
                // truncation, so a bad value there lets the row continue instead of stopping the
                // load.
                outputColumnSource_DB.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                outputColumnSource_DB.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                externalColumnSource_DB = output.ExternalMetadataColumnCollection.New();
                externalColumnSource_DB.Name = outputColumnSource_DB.Name;
                externalColumnSource_DB.DataType = outputColumnSource_DB.DataType;
                externalColumnSource_DB.Length = outputColumnSource_DB.Length;
                externalColumnSource_DB.Precision = outputColumnSource_DB.Precision;
                externalColumnSource_DB.Scale = outputColumnSource_DB.Scale;
                outputColumnSource_DB.ExternalMetadataColumnID = externalColumnSource_DB.ID;

                IDTSOutputColumn100 outputColumnAttr_type2 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumnAttr_type2.Name = "source_db_id_col";
                outputColumnAttr_type2.ExternalMetadataColumnID = 1;
                outputColumnAttr_type2.ExternalMetadataColumnID = externalColumnSource_DB.ID;
                outputColumnAttr_type2.SetDataTypeProperties(externalColumnSource_DB.DataType, externalColumnSource_DB.Length, externalColumnSource_DB.Precision, externalColumnSource_DB.Scale, externalColumnSource_DB.CodePage);
                #endregion
                // Add the outputs columns to the output.

                IDTSExternalMetadataColumn100 externalColumnquery_flg;
                IDTSOutputColumn100 outputColumna1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputColumna1.Name = "query_flg";
                outputColumna1.ExternalMetadataColumnID = 2;
                // query_flg fails the component on errors or truncation, unlike source_db_id_col.
                outputColumna1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumna1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumna1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                externalColumnquery_flg = output.ExternalMetadataColumnCollection.New();
                externalColumnquery_flg.Name = outputColumna1.Name;
                externalColumnquery_flg.DataType = outputColumna1.DataType;
                externalColumnquery_flg.Length = outputColumna1.Length;
                externalColumnquery_flg.Precision = outputColumna1.Precision;
                externalColumnquery_flg.CodePage = outputColumna1.CodePage;
                outputColumna1.ExternalMetadataColumnID = externalColumnquery_flg.ID;
                //Add external columns of source error output
                IDTSOutputColumn100 outputColumnquery_flg = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumnquery_flg.Name = "query_flg";
                outputColumnquery_flg.ExternalMetadataColumnID = 2;
                outputColumnquery_flg.ExternalMetadataColumnID = externalColumnquery_flg.ID;
                outputColumnquery_flg.SetDataTypeProperties(externalColumnquery_flg.DataType, externalColumnquery_flg.Length, externalColumnquery_flg.Precision, externalColumnquery_flg.Scale, externalColumnquery_flg.CodePage);
                IDTSExternalMetadataColumn100 externalColumn;
                IDTSOutputColumn100 outputColumn1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputColumn1.Name = "attribute_value";
                outputColumn1.ExternalMetadataColumnID = 3;
                outputColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                // attribute_value also fails the component on errors and truncation at 255
                // characters.
                outputColumn1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumn1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                externalColumn = output.ExternalMetadataColumnCollection.New();
                externalColumn.Name = outputColumn1.Name;
                externalColumn.DataType = outputColumn1.DataType;
                externalColumn.Length = outputColumn1.Length;
                externalColumn.Precision = outputColumn1.Precision;
                externalColumn.CodePage = outputColumn1.CodePage;
                outputColumn1.ExternalMetadataColumnID = externalColumn.ID;
                //Add external columns of source error output
                IDTSOutputColumn100 outputColumnn = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumnn.Name = "attribute_value";
                outputColumnn.ExternalMetadataColumnID = 3;
                outputColumnn.SetDataTypeProperties(externalColumn.DataType, externalColumn.Length, externalColumn.Precision, externalColumn.Scale, externalColumn.CodePage);
                outputColumnn.ExternalMetadataColumnID = externalColumn.ID;

                // att_id exists only for InforTy 2, the same value that makes the script write
                // att_id into E1.
                if (InforTy == 2)
                {
                    IDTSExternalMetadataColumn100 externalColumnatt_id;
                    IDTSOutputColumn100 outputColumnatt_id = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    outputColumnatt_id.Name = "att_id";
                    outputColumnatt_id.ExternalMetadataColumnID = 4;
                    outputColumnatt_id.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    outputColumnatt_id.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumnatt_id.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    externalColumnatt_id = output.ExternalMetadataColumnCollection.New();
                    externalColumnatt_id.Name = outputColumnatt_id.Name;
                    externalColumnatt_id.DataType = outputColumnatt_id.DataType;
                    externalColumnatt_id.Length = outputColumnatt_id.Length;
                    externalColumnatt_id.Precision = outputColumnatt_id.Precision;
                    externalColumnatt_id.CodePage = outputColumnatt_id.CodePage;
                    outputColumnatt_id.ExternalMetadataColumnID = externalColumnatt_id.ID;
                    //Add external columns of source error output
                    IDTSOutputColumn100 outputColumnatt_id1 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    outputColumnatt_id1.Name = "att_id";
                    outputColumnatt_id1.ExternalMetadataColumnID = 4;
                    outputColumnatt_id1.SetDataTypeProperties(externalColumnatt_id.DataType, externalColumnatt_id.Length, externalColumnatt_id.Precision, externalColumnatt_id.Scale, externalColumnatt_id.CodePage);
                    outputColumnatt_id1.ExternalMetadataColumnID = externalColumnatt_id.ID;
                }

            }
            catch (Exception e10)
            {
                Exception e11 = new Exception("Error:<VELTEVIKSsis_XLSX.ConfigureSourceComponent>" + e10.Message);
                throw e11;
            }

        }

        /// <summary>
        /// Makes every upstream column a read-only input, then names the single output and adds
        /// derived columns whose Expression copies either an input column or the User::imp_rec_id
        /// variable. Each new column's lineage ID and name go into derivedLineageIdentifiers.
        /// Because the destination selects only those IDs, the pass-through copies of the source
        /// columns are not sent to the table.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref IDTSComponentMetaData100 derivedColumn, ref Dictionary<int, string> derivedLineageIdentifiers, int InfTy)
        {
            try
            {
                //DerivedColumn set usage type
                CManagedComponentWrapper derivedInstance = managedDerivedCInstanceComponent;
                IDTSInput100 inputOleDbMetadata = derivedColumn.InputCollection[0];
                IDTSVirtualInput100 virtualInputOleDbOutput = inputOleDbMetadata.GetVirtualInput();
                foreach (IDTSVirtualInputColumn100 vColumn in virtualInputOleDbOutput.VirtualInputColumnCollection)
                {
                    // Read-only usage lets the expressions below refer to these columns by name
                    // without changing them.
                    derivedInstance.SetUsageType(inputOleDbMetadata.ID, virtualInputOleDbOutput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }
                //Add derivedColumn Output and set its exclusion group
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";
                // Sets the default output's properties directly on the metadata rather than
                // creating a new output.
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;

                // imp_rec_id is DT_I4 and taken from the package variable, so every row carries
                // the PackId the package was built for; with PackId 42 each row gets 42.
                IDTSOutputColumn100 derivedNascentOutputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                derivedNascentOutputColumn.Name = "imp_rec_id";
                derivedNascentOutputColumn.ExternalMetadataColumnID = 0;
                derivedNascentOutputColumn.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                derivedNascentOutputColumn.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                derivedNascentOutputColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                IDTSCustomProperty100 expressionProperty = derivedNascentOutputColumn.CustomPropertyCollection.New();
                expressionProperty.Name = "Expression";
                expressionProperty.Value = "@[User::imp_rec_id]";
                IDTSCustomProperty100 friendlyExpressionProperty = derivedNascentOutputColumn.CustomPropertyCollection.New();
                friendlyExpressionProperty.Name = "FriendlyExpression";
                friendlyExpressionProperty.Value = "@[User::imp_rec_id]";
                //cache of lineage and its expression
                derivedLineageIdentifiers[derivedNascentOutputColumn.LineageID] = derivedNascentOutputColumn.Name;

                IDTSOutputColumn100 derivedNascentOutputColumn1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Identity_col copies source_db_id_col and, like it, ignores conversion errors and
                // truncation.
                derivedNascentOutputColumn1.Name = "Identity_col";
                derivedNascentOutputColumn1.ExternalMetadataColumnID = 1;
                derivedNascentOutputColumn1.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                derivedNascentOutputColumn1.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                derivedNascentOutputColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                IDTSCustomProperty100 expressionProperty1 = derivedNascentOutputColumn1.CustomPropertyCollection.New();
                expressionProperty1.Name = "Expression";
                expressionProperty1.Value = "source_db_id_col";

                IDTSCustomProperty100 friendlyExpressionProperty1 = derivedNascentOutputColumn1.CustomPropertyCollection.New();
                friendlyExpressionProperty1.Name = "FriendlyExpression";
                friendlyExpressionProperty1.Value = "source_db_id_col";
                //cache of lineage and its expression
                derivedLineageIdentifiers[derivedNascentOutputColumn1.LineageID] = derivedNascentOutputColumn1.Name;

                IDTSOutputColumn100 derivedNascentOutputColumn2 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                derivedNascentOutputColumn2.Name = "Attribute_Type";
                derivedNascentOutputColumn2.ExternalMetadataColumnID = 2;
                derivedNascentOutputColumn2.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                derivedNascentOutputColumn2.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // Narrows the 255-character source column to DT_WSTR 50 and fails the component on
                // truncation. A 60-character attribute_type stops the load.
                derivedNascentOutputColumn2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                IDTSCustomProperty100 expressionProperty2 = derivedNascentOutputColumn2.CustomPropertyCollection.New();
                expressionProperty2.Name = "Expression";
                expressionProperty2.Value = "attribute_type";
                IDTSCustomProperty100 friendlyExpressionProperty2 = derivedNascentOutputColumn2.CustomPropertyCollection.New();
                friendlyExpressionProperty2.Name = "FriendlyExpression";
                friendlyExpressionProperty2.Value = "attribute_type";
                derivedLineageIdentifiers[derivedNascentOutputColumn2.LineageID] = derivedNascentOutputColumn2.Name;

                IDTSOutputColumn100 derivedNascentOutputColumn3 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                derivedNascentOutputColumn3.Name = "Attribute_Value";
                derivedNascentOutputColumn3.ExternalMetadataColumnID = 3;
                derivedNascentOutputColumn3.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                derivedNascentOutputColumn3.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                // Attribute_Value is 250 characters with truncation ignored, so a 255-character
                // value is cut to 250 and the row still loads.
                derivedNascentOutputColumn3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                IDTSCustomProperty100 expressionProperty3 = derivedNascentOutputColumn3.CustomPropertyCollection.New();
                expressionProperty3.Name = "Expression";
                expressionProperty3.Value = "attribute_value";
                IDTSCustomProperty100 friendlyExpressionProperty3 = derivedNascentOutputColumn3.CustomPropertyCollection.New();
                friendlyExpressionProperty3.Name = "FriendlyExpression";
                friendlyExpressionProperty3.Value = "attribute_value";
                derivedLineageIdentifiers[derivedNascentOutputColumn3.LineageID] = derivedNascentOutputColumn3.Name;

                IDTSOutputColumn100 derivedNascentOutputColumn4 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                derivedNascentOutputColumn4.Name = "Query_Flg";
                derivedNascentOutputColumn4.ExternalMetadataColumnID = 4;
                derivedNascentOutputColumn4.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                derivedNascentOutputColumn4.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                // Converts the Unicode query_flg to a one-byte DT_STR in code page 1252 with
                // failures ignored. A value such as YES keeps only Y.
                derivedNascentOutputColumn4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                IDTSCustomProperty100 expressionProperty4 = derivedNascentOutputColumn4.CustomPropertyCollection.New();
                expressionProperty4.Name = "Expression";
                expressionProperty4.Value = "query_flg";
                IDTSCustomProperty100 friendlyExpressionProperty4 = derivedNascentOutputColumn4.CustomPropertyCollection.New();
                friendlyExpressionProperty4.Name = "FriendlyExpression";
                friendlyExpressionProperty4.Value = "query_flg";
                derivedLineageIdentifiers[derivedNascentOutputColumn4.LineageID] = derivedNascentOutputColumn4.Name;

                if (InfTy == 2)
                {
                    // Added only for InfTy 2, the only case in which the source declares att_id
                    // for this expression to read.
                    IDTSOutputColumn100 derivedNascentOutputColumn6 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    derivedNascentOutputColumn6.Name = "att_id";
                    derivedNascentOutputColumn6.ExternalMetadataColumnID = 5;
                    derivedNascentOutputColumn6.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    derivedNascentOutputColumn6.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    derivedNascentOutputColumn6.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    IDTSCustomProperty100 expressionProperty6 = derivedNascentOutputColumn6.CustomPropertyCollection.New();
                    expressionProperty6.Name = "Expression";
                    expressionProperty6.Value = "att_id";
                    IDTSCustomProperty100 friendlyExpressionProperty6 = derivedNascentOutputColumn6.CustomPropertyCollection.New();
                    friendlyExpressionProperty6.Name = "FriendlyExpression";
                    friendlyExpressionProperty6.Value = "att_id";
                    derivedLineageIdentifiers[derivedNascentOutputColumn6.LineageID] = derivedNascentOutputColumn6.Name;
                }
            }
            catch (Exception e12)
            {
                Exception e13 = new Exception("Error:<VELTEVIKSsis_XLSX.ConfigureDerivedColumnComponent>" + e12.Message);
                throw e13;
            }

        }
        /// <summary>
        /// Binds the OLE DB destination to the destination manager by ID and targets
        /// [dbo].[oit_imp_temp]. It connects to read that table's columns, selects the derived
        /// columns as inputs, maps them by name to table columns, and then releases the connection.
        /// </summary>
        private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref IDTSComponentMetaData100 destinationComponent, Package package, ref Dictionary<int, string> derivedLineageIdentifiers, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                CManagedComponentWrapper destInstance = managedOleInstanceDestinationComponent;
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
                destInstance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                // The destination server must be reachable while the package is built.
                // ReinitializeMetaData reads the external columns from the live table, and the
                // name lookups below search those columns.
                destInstance.AcquireConnections(null);

                //Reinitialize the metadata.
                destInstance.ReinitializeMetaData();
                IDTSInput100 input = destinationComponent.InputCollection[0];
                IDTSVirtualInput100 virtualInput = input.GetVirtualInput();
                foreach (IDTSVirtualInputColumn100 virColumn in virtualInput.VirtualInputColumnCollection)
                {
                    // Only lineage IDs recorded by the derived column step become inputs. The
                    // destination therefore receives Identity_col, Attribute_Type and the others,
                    // not the source columns.
                    if (derivedLineageIdentifiers.ContainsKey(virColumn.LineageID))
                    {
                        destInstance.SetUsageType(input.ID, virtualInput, virColumn.LineageID, DTSUsageType.UT_READONLY);
                    }
                }

                // Names are compared upper-cased, so Attribute_Type and attribute_type both match.
                // Some inputs map to table columns with other names: Attribute_Type to att_catg,
                // Query_Flg to att_type, and Attribute_Value to att_value.
                foreach (IDTSInputColumn100 col in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    if (col.Name.ToUpper() == "IMP_REC_ID")
                    {
                        // The destination's external column is looked up by its table name, and
                        // its ID is paired with the input column's ID.
                        IDTSExternalMetadataColumn100 Field1ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field1ExternalColumn.ID);
                    }
                    if (col.Name.ToUpper() == "ATTRIBUTE_TYPE")
                    {
                        IDTSExternalMetadataColumn100 Field1ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field1ExternalColumn.ID);
                    }
                    if (col.Name.ToUpper() == "QUERY_FLG")
                    {
                        IDTSExternalMetadataColumn100 Field2ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field2ExternalColumn.ID);
                    }
                    if (col.Name.ToUpper() == "IDENTITY_COL")
                    {
                        IDTSExternalMetadataColumn100 Field2ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field2ExternalColumn.ID);
                    }
                    if (col.Name.ToUpper() == "ATTRIBUTE_VALUE")
                    {
                        IDTSExternalMetadataColumn100 Field2ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field2ExternalColumn.ID);
                    }
                    // Only present when InfTy was 2, since only then does the derived column step
                    // create att_id.
                    if (col.Name.ToUpper() == "ATT_ID")
                    {
                        IDTSExternalMetadataColumn100 Field6ExternalColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        destInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, Field6ExternalColumn.ID);
                    }

                }
                // Closes the connection opened by AcquireConnections once every input is mapped.
                destInstance.ReleaseConnections();
            }
            catch (Exception e14)
            {
                // Same wrapping as the other helpers: a method prefix plus the inner message.
                Exception e15 = new Exception("Error:<VELTEVIKSsis_XLSX.ConfigureDataDestinationComponent>" + e14.Message);
                throw e15;
            }
            }
            }
            }
