/*
 * Builds and saves an SSIS package that imports one worksheet of an .xlsx workbook into
 * [dbo].[oit_imp_temp] on the destination SQL Server. SsisMainExcel_XLSX assembles the connection
 * strings and a VBScript, then passes a single Package by ref through CreatePackage, the two
 * connection builders and CreateDataFlowTask. The Configure methods set up the source,
 * derived-column and destination components of a data flow, handing lineage IDs along in a shared
 * dictionary. At run time, success precedence constraints chain four steps: the script prepares
 * the sheet's header row, a SQL task deletes earlier rows for the package id, the data flow loads
 * the rows, and a stored procedure task runs last. InfTy 2 adds an att_id column at every stage,
 * and InfTy 1 alone selects the Sp_OIT_IMP procedure.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using wrapper = Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using runtimewrapper = Microsoft.SqlServer.Dts.Runtime.Wrapper;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
using Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask;
/*
 * SSISImp_XLSX.cs
 * Objects that we need to run
 * 1. ExcelSource
 * 2. Derived Column
 * 3. OLEDB Destination component mapped to the table [oit_imp_temp]
 * 4. ExceLFile connection
 * 5. DestinationDatabaseConnection
 * 6. DataFlow Task
 * 7. ExecuteSql Task
*/
namespace SSIS9
{
    public partial class VELTEVIKSsis_XLSX
    {
        /// <summary>
        /// Returns the string "true" only after the package has been saved to DestSrvName; any
        /// failure while building or saving surfaces as an exception instead. SrcDatabase_Name is
        /// used as the workbook file path, XlsSheetName as the worksheet name, PackId as the import
        /// record id, and InfTy selects the column set and the final procedure.
        /// </summary>
        public static string SsisMainExcel_XLSX(string AppSessionId, string Pack_Name, Int32 PackId, string DestSrvName, string DestUsrName,
          string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd,
          string XlsSheetName, Int32 InfTy)
        {
            // The catch below only rethrows, so callers get the original exception and nothing is
            // saved if any step before SaveToSqlServer fails.
            try
            {

                string SrcConnectionString;
                String Databasename = SrcDatabase_Name;
                String Sheetname = XlsSheetName;
                // With HDR=YES the provider takes the first worksheet row as column names, so the
                // header row the script writes is what supplies the names source_db_id_col,
                // attribute_type and so on.
                SrcConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + SrcDatabase_Name + ";" +
                          "Extended Properties=\"Excel 12.0;HDR=YES;IMEX=0;\"";
                string tempdir = SrcDatabase_Name;
                // Integrated Security=SSPI is added only when DestUsrName is null or empty, while
                // the Password and User ID pairs are appended either way. For example, server
                // "srv", database "db", an empty user and an empty password give "Data
                // Source=srv;Initial Catalog=db;Integrated Security=SSPI;Provider=SQLOLEDB.1;Auto
                // Translate=false;Password=;User ID=;".
                string DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog="
                            + DestDatabase_Name + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password="
                            + DestPwd + ";User ID=" + DestUsrName + ";";
                // Passed to CreateDataFlowTask as the moniker for the data flow executable,
                // despite the constant's name.
                const string cnstProgID_SQLOLEDB = @"DTS.Pipeline.1";

                string myScript = "";

                myScript = myScript + "Function Main()" + "\r\n";
                myScript = myScript + " Dim Excel_Application" + "\r\n";
                myScript = myScript + "Dim Excel_WorkBook" + "\r\n";
                myScript = myScript + "Dim Excel_WorkSheet" + "\r\n";
                // The script automates Excel through COM, so Excel must be installed on whichever
                // machine executes the package, not just where it is built.
                myScript = myScript + "Set Excel_Application = CreateObject(\"Excel.Application\")" + "\r\n";
                myScript = myScript + "Set Excel_WorkBook = Excel_Application.Workbooks.Open(\"" + SrcDatabase_Name + "\")" + "\r\n";
                // Doubling any double quote keeps the sheet name a valid VBScript string literal,
                // so a sheet named My"Sheet becomes "My""Sheet" inside the script.
                myScript = myScript + "Set Excel_WorkSheet = Excel_WorkBook.Worksheets(\"" + XlsSheetName.Replace("\"", "\"\"") + "\")" + "\r\n";
                myScript = myScript + "Excel_WorkSheet.Activate" + "\r\n";
                // The header is inserted only when A1 does not already read source_db_id_col, so
                // running the package again on the same file does not stack a second header row.
                myScript = myScript + "If Excel_WorkBook.ActiveSheet.cells(1, 1) <> \"source_db_id_col\" Then" + "\r\n";
                myScript = myScript + " " + "\r\n";
                // Inserts blank cells at A1:E1 ahead of the existing content so that the header
                // names can be written into the freed cells.
                myScript = myScript + " Excel_WorkBook.ActiveSheet.Range(\"a1\", \"E1\").Insert " + "\r\n";
                myScript = myScript + " Excel_WorkBook.ActiveSheet.cells(1, 1).Value = \"source_db_id_col\"" + "\r\n";
                // The header order is source_db_id_col, attribute_type, attribute_value,
                // query_flg; the source component's external columns must match these names.
                myScript = myScript + "Excel_WorkBook.ActiveSheet.cells(1, 2).Value = \"attribute_type\"" + "\r\n";
                myScript = myScript + "Excel_WorkBook.ActiveSheet.cells(1, 3).Value = \"attribute_value\"" + "\r\n";
                myScript = myScript + "Excel_WorkBook.ActiveSheet.cells(1, 4).Value = \"query_flg\"" + "\r\n";
                // Only interface type 2 names the fifth column att_id; for other types E1 is
                // inserted but left blank, matching a source component that defines no att_id
                // column.
                if (InfTy == 2)
                {
                    myScript = myScript + "Excel_WorkBook.ActiveSheet.cells(1, 5).Value = \"att_id\"" + "\r\n";
                }
                myScript = myScript + " End If" + "\r\n";
                // Runs outside the If, so every run sets all cells to the text format "@", in line
                // with the DT_WSTR type given to every source column.
                myScript = myScript + "Excel_WorkBook.ActiveSheet.cells.NumberFormat = \"@\"" + "\r\n";
                // The workbook is saved before it is closed so the inserted header and the text
                // format are on disk before the data flow opens the file.
                myScript = myScript + " Excel_WorkBook.Save" + "\r\n";
                myScript = myScript + " Excel_WorkBook.Close" + "\r\n";
                myScript = myScript + "Set Excel_WorkBook = Nothing" + "\r\n";
                myScript = myScript + " Excel_Application.Quit" + "\r\n";
                myScript = myScript + " Set Excel_Application = Nothing" + "\r\n";
                // Returning DTSTaskExecResult_Success is what the ActiveX Script task reads as
                // success, and only then does the Success constraint let the delete task run.
                myScript = myScript + " Main = DTSTaskExecResult_Success" + "\r\n";
                myScript = myScript + "End Function";

              

                // These locals start null and are filled through the ref parameters of the helper
                // methods; the precedence constraints below need every executable to have been
                // created first.
                Package package = null;
                ConnectionManager sourceExcelFileConnectionManager = null;
                ConnectionManager destinationDatabaseConnectionManager = null;
                //Executables
                Executable dataFlowExecut = null;
                Executable executeSqlTaskExecutable = null;
                Executable executeSQLStoreProcedureTaskExecutable = null;
                Executable executeActivexTaskExecutable = null;
                // Component bits
                Dictionary<string, int> outputCollection = new Dictionary<string, int>();
                // Maps each derived column's lineage ID to its name; the derived-column
                // configuration fills it, and the destination uses it to choose which upstream
                // columns to read.
                Dictionary<int, string> derivedLineageCollection = new Dictionary<int, string>();
                List<string> variables = new List<string>();
                // Component design-time wrappers handed by ref to CreateDataFlowTask.
                CManagedComponentWrapper managedOleInstance = null;
                CManagedComponentWrapper managedDerivedCInstance = null;

                package = new Package();
                package.CreationDate = System.DateTime.Now;
                package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                package.Name = Pack_Name;
                package.Description = "A simple package";
                package.DelayValidation = true;

                // Create tasks
                CreatePackage(ref package,
                    ref executeSqlTaskExecutable,
                      ref executeSQLStoreProcedureTaskExecutable,
                        ref executeActivexTaskExecutable,
                       myScript,
                        tempdir, PackId, InfTy);
                // Create connections
                CreateExcelFileConnection(ref package,
                    "OLEDB", //// Or EXCEL
                     ref SrcConnectionString,
                    ref sourceExcelFileConnectionManager);

                // This connection manager is given the name "SSIS Connection Manager for Dest
                // SQL", which the two Execute SQL tasks use to refer to it, so both must stay
                // spelled the same.
                CreateDestDbConnection(ref package,
                   ref DestConnectionString,
                    "OLEDB", //MSSQL or OLE-DB
                    ref destinationDatabaseConnectionManager);

                // Create dataflow task
                CreateDataFlowTask(package, ref dataFlowExecut, cnstProgID_SQLOLEDB,
                    "{2C0A8BE5-1EDC-4353-A0EF-B778599C65A0}",
                    ref outputCollection, "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}", "{5244B484-7C76-4026-9A01-00928EA81550}", ref derivedLineageCollection,
                    ref managedOleInstance,
                    ref managedDerivedCInstance,
                    ref sourceExcelFileConnectionManager,
                    ref destinationDatabaseConnectionManager, Databasename, Sheetname, InfTy);

                //--------------------------------------------------------------------
                // Setup precedence constraints
                PrecedenceConstraint orderFulfillmentConstraint = package.PrecedenceConstraints.Add(executeActivexTaskExecutable, executeSqlTaskExecutable);
                // First constraint: the delete statement runs only after the Excel preparation
                // script succeeds.
                orderFulfillmentConstraint.Value = DTSExecResult.Success;

                // The data flow starts only after the old rows for this imp_rec_id have been
                // deleted, so a rerun does not load duplicates into oit_imp_temp.
                PrecedenceConstraint constraint1 = package.PrecedenceConstraints.Add(executeSqlTaskExecutable, dataFlowExecut);
                constraint1.Value = DTSExecResult.Success;

                // The stored procedure runs only after the data flow has loaded every row
                // successfully.
                PrecedenceConstraint constraint2 = package.PrecedenceConstraints.Add(dataFlowExecut, executeSQLStoreProcedureTaskExecutable);
                constraint2.Value = DTSExecResult.Success;
                // Save package  //==================================
                Microsoft.SqlServer.Dts.Runtime.Application application = new Microsoft.SqlServer.Dts.Runtime.Application();
                // Stores the package in the SQL Server instance named by DestSrvName, passing null
                // for the folder, the event sink, the user name and the password, so DestUsrName
                // and DestPwd play no part in the save.
                application.SaveToSqlServer(package, null, DestSrvName, null, null);
                return "true";
            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace.
                throw;
            }
        }


        /// <summary>
        /// Adds four read-only User variables and three tasks to the package; the executables are
        /// returned through the ref parameters for the precedence constraints. With PackId 42 the
        /// variables hold 42, "Delete from oit_imp_temp where imp_rec_id = 42", "Sp_OIT_IMP 42" and
        /// "oit_sp_imp_1 42". The derived column reads imp_rec_id through the expression
        /// @[User::imp_rec_id], and the SQL tasks read their statement text from the other
        /// variables at run time.
        /// </summary>
        static void CreatePackage(ref Package package,
          ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteSqlTask,
          ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteSQLStoreProcedureTask, ref Microsoft.SqlServer.Dts.Runtime.Executable ExecuteActivexTask,
          string myscript, string myvar, int PackId, Int32 InfTy)
        {
            try
            {
                package.PackageType = DTSPackageType.DTSDesigner90;

                package.Variables.Add("imp_rec_id", true, "User", PackId);

                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId);

                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                // The stock moniker creates a TaskHost; its InnerObject is the actual ActiveX
                // Script task that receives the script settings.
                ExecuteActivexTask = package.Executables.Add("STOCK:ActiveXScriptTask");
                TaskHost ExecuteDOSTaskHost = ExecuteActivexTask as TaskHost;
                ActiveXScriptTask ExecuteDOSTask;
                ExecuteDOSTask = ExecuteDOSTaskHost.InnerObject as ActiveXScriptTask;
                ExecuteDOSTask.ScriptingLanguage = "VBScript";
                ExecuteDOSTask.ScriptText = myscript;
                // Must match the name of the VBScript function, which is Main, or the task has no
                // entry point to call.
                ExecuteDOSTask.EntryMethod = "Main";


                //Configure SQL Task
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost SqlTaskHost = ExecuteSqlTask as TaskHost;
                ExecuteSQLTask sqlTask;
                sqlTask = SqlTaskHost.InnerObject as ExecuteSQLTask;
                // This resolves to the destination connection manager by its Name, which
                // CreateDestDbConnection sets to this exact string.
                sqlTask.Connection = "SSIS Connection Manager for Dest SQL";
                sqlTask.BypassPrepare = false;
                // Code page 1252 is fixed rather than taken from the server.
                sqlTask.CodePage = 1252;
                // With a Variable source, SqlStatementSource holds a variable name, not SQL text,
                // so the delete statement is read from User::SQLStatement when the task runs.
                sqlTask.SqlStatementSourceType = SqlStatementSourceType.Variable;
                sqlTask.SqlStatementSource = "SQLStatement"; //variable Name

                //Configure SQLSTored Procedure Task
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost SQLStoredProcedureTask = ExecuteSQLStoreProcedureTask as TaskHost;
                ExecuteSQLTask sqlStoredProcedureTask;
                sqlStoredProcedureTask = SQLStoredProcedureTask.InnerObject as ExecuteSQLTask;
                sqlStoredProcedureTask.Connection = "SSIS Connection Manager for Dest SQL";
                // Uses the same destination connection and variable-based SQL as the delete task;
                // only the variable name it reads differs.
                sqlStoredProcedureTask.SqlStatementSourceType = SqlStatementSourceType.Variable;

                // Interface type 1 runs Sp_OIT_IMP; every other value, not just 2, runs
                // oit_sp_imp_1.
                if (InfTy == 1)
                {
                    // For PackId 42 this runs "Sp_OIT_IMP 42".
                    sqlStoredProcedureTask.SqlStatementSource = "StoreProcedure"; //variable Name
                }
                else
                {
                    // For PackId 42 this runs "oit_sp_imp_1 42".
                    sqlStoredProcedureTask.SqlStatementSource = "storeProcedure1"; //variable Name
                }
                sqlStoredProcedureTask.BypassPrepare = false;
            }
            catch (Exception)
            {

                // Rethrows unchanged, leaving the caller's catch to do the same.
                throw;
            }

        }



        /// <summary>
        /// Adds the source connection with the given moniker ("OLEDB" from the caller) and the ACE
        /// connection string; ConfigureSourceComponent binds it by ID, so its Name is only a label.
        /// </summary>
        static void CreateExcelFileConnection(ref Package package, string OleDBMoniker,
           ref string SrcConnectionString,
          ref ConnectionManager ExcelFileConnectionManager
         )
        {

            try
            {
                // Connections.Add creates the manager inside the package, and the ref parameter
                // hands it back to the caller for later binding.
                ExcelFileConnectionManager = package.Connections.Add(OleDBMoniker);
                ExcelFileConnectionManager.ConnectionString = SrcConnectionString;
                ExcelFileConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";

            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Adds the destination connection manager; its Name is the link that the Execute SQL tasks
        /// use, and the destination component binds to it by ID.
        /// </summary>
        static void CreateDestDbConnection(ref Package package, ref string DestConnectionString,
            String SQLMoniker, ref ConnectionManager destinationDatabaseConnectionManager)
        {

            try
            {
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                // Renaming this breaks the Connection setting of both SQL tasks in CreatePackage.
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for ";

            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Sets up the Excel source to read the sheet and defines its columns by hand rather than
        /// reading them from the file. In creation order the columns are named attribute_type,
        /// source_db_id_col, query_flg, attribute_value and, for InfTy 2, att_id, all DT_WSTR of
        /// length 255. Each column gets an output column in output 0, a matching external metadata
        /// column, and a same-named column in output 1, all linked by the external column's ID.
        /// </summary>
        static void ConfigureSourceComponent(
            ref IDTSComponentMetaData90 srcComponent, ref Package package,
            ref Dictionary<string, int> outputColumnLineageIDs,
            ref ConnectionManager ExcelFileConnectionManager, string ExcelsheetName, Int32 InfTy)
        {

            try
            {
                // Instantiate the component.
                CManagedComponentWrapper srcDesignTime = srcComponent.Instantiate();

                // Initialize the component.
                srcDesignTime.ProvideComponentProperties();

                // Set the properties
                srcDesignTime.SetComponentProperty("AccessMode", 0);
                // The provider addresses a worksheet as its name followed by "$", so sheet
                // "Sheet1" becomes "Sheet1$".
                srcDesignTime.SetComponentProperty("OpenRowset", ExcelsheetName + @"$");

                // Turning AlwaysUseDefaultCodePage off while setting DefaultCodePage to 1252 is
                // the code-page pairing chosen here for this source.
                srcDesignTime.SetComponentProperty("AlwaysUseDefaultCodePage", false);
                srcDesignTime.SetComponentProperty("DefaultCodePage", 1252);

                // Associate connection manageres
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = ExcelFileConnectionManager.ID;
                // The runtime connection is bound both by ID and by the converted connection
                // manager object.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(ExcelFileConnectionManager);
                // Create the output columns
                IDTSOutput90 output = srcComponent.OutputCollection[0];
                // Add the columns
                IDTSOutputColumn90 source_db_id_col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                // Despite the variable name, this first column is called attribute_type; the
                // names, not the C# variables, are what line up with the sheet header and the
                // derived-column expressions.
                source_db_id_col.Name = "attribute_type";
                // The placeholder 0 is replaced once the external column exists, and that later ID
                // is what pairs the two.
                source_db_id_col.ExternalMetadataColumnID = 0;

                source_db_id_col.SetDataTypeProperties(
                    Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                    255, 0, 0, 0);

                // Any conversion error or truncation in attribute_type fails the whole component
                // rather than redirecting or skipping the row.
                source_db_id_col.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                source_db_id_col.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // The external metadata column describes the column as it exists in the sheet; its
                // type fields are copied from the output column just configured.
                IDTSExternalMetadataColumn90 source_db_id_col_ext = output.ExternalMetadataColumnCollection.New();
                source_db_id_col_ext.Name = source_db_id_col.Name;
                source_db_id_col_ext.DataType = source_db_id_col.DataType;
                source_db_id_col_ext.Length = source_db_id_col.Length;
                source_db_id_col_ext.Precision = source_db_id_col.Precision;
                source_db_id_col_ext.CodePage = source_db_id_col.CodePage;
                // Links the output column to its external column.
                source_db_id_col.ExternalMetadataColumnID = source_db_id_col_ext.ID;

                // Output 1 gets a column of the same name whose data type is copied from the
                // external column, so both outputs describe the same value.
                IDTSOutputColumn90 outputColumn1_src_excel = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumn1_src_excel.Name = "attribute_type";
                outputColumn1_src_excel.ExternalMetadataColumnID = 0;
                // The assignment of 0 above is overwritten here, so only the external column's ID
                // takes effect.
                outputColumn1_src_excel.ExternalMetadataColumnID = source_db_id_col_ext.ID;
                outputColumn1_src_excel.SetDataTypeProperties(
                    source_db_id_col_ext.DataType,
                    source_db_id_col_ext.Length,
                    source_db_id_col_ext.Precision,
                    source_db_id_col_ext.Scale,
                    source_db_id_col_ext.CodePage);



                // This column is named source_db_id_col, which the derived column reads as
                // Identity_col.
                IDTSOutputColumn90 attribute_id_col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                attribute_id_col.Name = "source_db_id_col";
                attribute_id_col.ExternalMetadataColumnID = 1;
                attribute_id_col.SetDataTypeProperties(
                    Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                    255, 0, 0, 0);
                // Unlike the other source columns, errors and truncation in source_db_id_col do
                // not fail the component.
                attribute_id_col.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                attribute_id_col.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                IDTSExternalMetadataColumn90 attribute_id_col_ext = output.ExternalMetadataColumnCollection.New();
                attribute_id_col_ext.Name = attribute_id_col.Name;
                attribute_id_col_ext.DataType = attribute_id_col.DataType;
                attribute_id_col_ext.Length = attribute_id_col.Length;
                attribute_id_col_ext.Precision = attribute_id_col.Precision;
                attribute_id_col_ext.Scale = attribute_id_col.Scale;
                attribute_id_col.ExternalMetadataColumnID = attribute_id_col_ext.ID;

                IDTSOutputColumn90 outputColumn2_src_excel = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumn2_src_excel.Name = "source_db_id_col";
                outputColumn2_src_excel.ExternalMetadataColumnID = 1;
                outputColumn2_src_excel.ExternalMetadataColumnID = attribute_id_col_ext.ID;
                outputColumn2_src_excel.SetDataTypeProperties(
                    attribute_id_col_ext.DataType,
                    attribute_id_col_ext.Length,
                    attribute_id_col_ext.Precision,
                    attribute_id_col_ext.Scale,
                    attribute_id_col_ext.CodePage);

                // The query_flg column is defined with the same pattern: a DT_WSTR of length 255
                // that fails the component on any error or truncation.
                IDTSOutputColumn90 attribute_1_col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                attribute_1_col.Name = "query_flg";
                attribute_1_col.ExternalMetadataColumnID = 2;
                attribute_1_col.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                attribute_1_col.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                attribute_1_col.SetDataTypeProperties(
                    Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                    255, 0, 0, 0);

                IDTSExternalMetadataColumn90 attribute_1_col_ext = output.ExternalMetadataColumnCollection.New();
                attribute_1_col_ext.Name = attribute_1_col.Name;
                attribute_1_col_ext.DataType = attribute_1_col.DataType;
                attribute_1_col_ext.Length = attribute_1_col.Length;
                attribute_1_col_ext.Precision = attribute_1_col.Precision;
                attribute_1_col_ext.CodePage = attribute_1_col.CodePage;

                attribute_1_col.ExternalMetadataColumnID = attribute_1_col_ext.ID;

                IDTSOutputColumn90 outputColumn3_src_excel = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumn3_src_excel.Name = "query_flg";
                outputColumn3_src_excel.ExternalMetadataColumnID = 2;
                outputColumn3_src_excel.ExternalMetadataColumnID = attribute_1_col_ext.ID;

                outputColumn3_src_excel.SetDataTypeProperties(
                    attribute_1_col_ext.DataType,
                    attribute_1_col_ext.Length,
                    attribute_1_col_ext.Precision,
                    attribute_1_col_ext.Scale,
                    attribute_1_col_ext.CodePage);






                // The attribute_value column; on its output 1 copy, the external ID is set after
                // the data type rather than before, which gives the same final link.
                IDTSOutputColumn90 attribute_2_col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                attribute_2_col.Name = "attribute_value";
                attribute_2_col.ExternalMetadataColumnID = 3;
                attribute_2_col.SetDataTypeProperties(
                    Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                    255, 0, 0, 0);
                attribute_2_col.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                attribute_2_col.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                IDTSExternalMetadataColumn90 attribute_2_col_ext = output.ExternalMetadataColumnCollection.New();
                attribute_2_col_ext.Name = attribute_2_col.Name;
                attribute_2_col_ext.DataType = attribute_2_col.DataType;
                attribute_2_col_ext.Length = attribute_2_col.Length;
                attribute_2_col_ext.Precision = attribute_2_col.Precision;
                attribute_2_col_ext.CodePage = attribute_2_col.CodePage;

                attribute_2_col.ExternalMetadataColumnID = attribute_2_col_ext.ID;

                IDTSOutputColumn90 outputColumn4_src_excel = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputColumn4_src_excel.Name = "attribute_value";
                outputColumn4_src_excel.ExternalMetadataColumnID = 3;
                outputColumn4_src_excel.SetDataTypeProperties(
                    attribute_2_col_ext.DataType,
                    attribute_2_col_ext.Length,
                    attribute_2_col_ext.Precision,
                    attribute_2_col_ext.Scale,
                    attribute_2_col_ext.CodePage);

                outputColumn4_src_excel.ExternalMetadataColumnID = attribute_2_col_ext.ID;

                // Only interface type 2 defines att_id, matching the E1 header that the script
                // writes only for that type.
                if (InfTy == 2)
                {
                    // att_id follows the same pattern as the other source columns: DT_WSTR 255,
                    // failing the component on error or truncation.
                    IDTSOutputColumn90 attribute_3_col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    attribute_3_col.Name = "att_id";
                    attribute_3_col.ExternalMetadataColumnID = 4;
                    attribute_3_col.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                        255, 0, 0, 0);
                    attribute_3_col.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    attribute_3_col.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    IDTSExternalMetadataColumn90 attribute_3_col_ext = output.ExternalMetadataColumnCollection.New();
                    attribute_3_col_ext.Name = attribute_3_col.Name;
                    attribute_3_col_ext.DataType = attribute_3_col.DataType;
                    attribute_3_col_ext.Length = attribute_3_col.Length;
                    attribute_3_col_ext.Precision = attribute_3_col.Precision;
                    attribute_3_col_ext.CodePage = attribute_3_col.CodePage;

                    attribute_3_col.ExternalMetadataColumnID = attribute_3_col_ext.ID;

                    IDTSOutputColumn90 outputColumn5_src_excel = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    outputColumn5_src_excel.Name = "att_id";
                    outputColumn5_src_excel.ExternalMetadataColumnID = 4;
                    outputColumn5_src_excel.SetDataTypeProperties(
                        attribute_3_col_ext.DataType,
                        attribute_3_col_ext.Length,
                        attribute_3_col_ext.Precision,
                        attribute_3_col_ext.Scale,
                        attribute_3_col_ext.CodePage);

                    outputColumn5_src_excel.ExternalMetadataColumnID = attribute_3_col_ext.ID;
                }

            }
            catch (Exception)
            {

                // Rethrows unchanged.
                throw;
            }

        }

        /// <summary>
        /// Expects an already instantiated wrapper whose input is attached to the source. It marks
        /// every upstream column read-only, then adds five output columns (six for InfTy 2), each
        /// computed from an Expression and FriendlyExpression, and records each new column's
        /// lineage ID and name in derivedLineageIdentifiers. Because the dictionary indexer is
        /// used, a repeated lineage ID overwrites the earlier name instead of throwing.
        /// </summary>
        static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent,
            ref IDTSComponentMetaData90 derivedColumn, ref Dictionary<int, string> derivedLineageIdentifiers, Int32 InfTy)
        {
            try
            {
                // Add input columns
                // In the prior component we had IDs, but for this component we need the LineageIDs
                CManagedComponentWrapper inst = managedDerivedCInstanceComponent;
                // Set the inputs to the derived columns - start by pulling the input collection from the metadata object
                IDTSInput90 input = derivedColumn.InputCollection[0];
                // The virtual input lists every column the upstream component offers; none can be
                // used by an expression until SetUsageType selects it.
                IDTSVirtualInput90 vInput = input.GetVirtualInput();
                foreach (IDTSVirtualInputColumn90 vColumn in vInput.VirtualInputColumnCollection)
                {
                    // Every upstream column is selected read-only, which lets the expressions
                    // below refer to source columns such as source_db_id_col by name without
                    // changing them.
                    inst.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // Configures the default output in place instead of creating a new one, so later
                // code can keep indexing it as OutputCollection[0].
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;
                // Now define the derived columns
                {
                    //imp_rec_id
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // The four-byte integer imp_rec_id comes from the package variable, so every
                    // row carries the PackId given to CreatePackage.
                    outputColumn.Name = "imp_rec_id";
                    outputColumn.ExternalMetadataColumnID = 0;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4,
                         0, 0, 0, 0);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    // @[User::imp_rec_id] reads the variable added in CreatePackage; the variable
                    // and the expression must keep the same name.
                    expressionPropertyOut.Value = @"@[User::imp_rec_id]";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "@[User::imp_rec_id]";

                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;
                }

                {
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Identity_col copies source_db_id_col as DT_WSTR 255 and ignores errors and
                    // truncation, in line with that source column's own setting.
                    outputColumn.Name = "Identity_col";
                    outputColumn.ExternalMetadataColumnID = 1;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                        255, 0, 0, 0);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    expressionPropertyOut.Value = @"source_db_id_col";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "source_db_id_col";
                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;

                }
                {
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Attribute_Type narrows the 255-character attribute_type to 50 characters,
                    // and a longer value fails the component because truncation is set to
                    // RD_FailComponent.
                    outputColumn.Name = "Attribute_Type";
                    outputColumn.ExternalMetadataColumnID = 2;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                        50, 0, 0, 0);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    expressionPropertyOut.Value = @"attribute_type";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "attribute_type";
                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;
                }
                {
                    //attribute_value
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Attribute_Value narrows attribute_value from 255 to 250 characters, and
                    // truncation is ignored rather than failing the row.
                    outputColumn.Name = "Attribute_Value";
                    outputColumn.ExternalMetadataColumnID = 3;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                        250, 0, 0, 0);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    expressionPropertyOut.Value = @"attribute_value";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "attribute_value";
                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;

                }

                {
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Query_Flg converts the Unicode query_flg into a one-character DT_STR in code
                    // page 1252, so "Y" fits, while a longer value such as "Yes" does not fail the
                    // component because truncation is ignored.
                    outputColumn.Name = "Query_Flg";
                    outputColumn.ExternalMetadataColumnID = 4;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR,
                        1, 0, 0, 1252);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    expressionPropertyOut.Value = @"query_flg";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "query_flg";
                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;

                }

                // For interface type 2, att_id passes through unchanged as DT_WSTR 255 and fails
                // the component on any error or truncation.
                if (InfTy == 2)
                {
                    IDTSOutputColumn90 outputColumn = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    outputColumn.Name = "att_id";
                    outputColumn.ExternalMetadataColumnID = 5;
                    outputColumn.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn.SetDataTypeProperties(
                        Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR,
                        255, 0, 0, 0);
                    IDTSCustomProperty90 expressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    expressionPropertyOut.Name = "Expression";
                    expressionPropertyOut.Value = @"att_id";
                    IDTSCustomProperty90 friendlyexpressionPropertyOut = outputColumn.CustomPropertyCollection.New();
                    friendlyexpressionPropertyOut.Name = "FriendlyExpression";
                    friendlyexpressionPropertyOut.Value = "att_id";
                    // Register this column's lineage
                    derivedLineageIdentifiers[outputColumn.LineageID] = outputColumn.Name;
                }
            }
            catch (Exception)
            {

                // Rethrows unchanged.
                throw;
            }

        }

        /// <summary>
        /// Points the OLE DB destination at [dbo].[oit_imp_temp], reads that table's columns from
        /// the live server, then selects and maps only the derived columns. Upstream raw source
        /// columns share names with the derived ones when compared in upper case (attribute_type
        /// versus Attribute_Type), so filtering by the lineage dictionary keeps just the derived
        /// versions in the input collection that is mapped below.
        /// </summary>
        static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
            ref IDTSComponentMetaData90 destinationComponent, Package package, ref Dictionary<int, string> derivedLineageIdentifiers
            , ref ConnectionManager destinationDatabaseConnectionManager)
        {

            try
            {
                // inst is the already instantiated design-time wrapper for the destination.
                CManagedComponentWrapper inst = managedOleInstanceDestinationComponent;
                // The destination only has the one input.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                // The runtime connection is bound both by ID and by the converted connection
                // manager object.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
                // The destination writes to [dbo].[oit_imp_temp], the same table the delete
                // statement clears.
                inst.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                // Reinitializes the metadata.
                inst.AcquireConnections(null);
                // Together with AcquireConnections above, this opens the destination and fills the
                // external metadata with the table's columns, so the server must be reachable and
                // the table must exist when the package is built.
                inst.ReinitializeMetaData();
                // Get the virtual input
                // this is the same as the base dts component
                IDTSInput90 input = destinationComponent.InputCollection[0];
                // The virtual input lists the columns the upstream component offers to the
                // destination.
                IDTSVirtualInput90 vInput = input.GetVirtualInput();
                // Select the input columns produced by the derived column component
                foreach (IDTSVirtualInputColumn90 vColumn in vInput.VirtualInputColumnCollection)
                {
                    // Only lineage IDs recorded by the derived-column configuration are selected,
                    // so source columns with similar names never reach the mapping loop.
                    if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                    {
                        inst.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                    }
                }

                // Map the input columns to the destination columns

                // this chunk is independent of source
                {
                    // Each selected input column is matched by its upper-cased name and tied to
                    // the table column with MapInputColumn, through the external metadata column
                    // that GetByName returns for that column name. A name matching none of the
                    // branches stays unmapped.
                    foreach (IDTSInputColumn90 inputcol in destinationComponent.InputCollection[0].InputColumnCollection)
                    {
                        // For example, the derived column imp_rec_id upper-cases to IMP_REC_ID and
                        // maps to the table column imp_rec_id.
                        if (inputcol.Name.ToUpper() == "IMP_REC_ID")
                        {
                            IDTSExternalMetadataColumn90 destImp_rec_id = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destImp_rec_id.ID);
                        }

                        if (inputcol.Name.ToUpper() == "ATTRIBUTE_TYPE")
                        {
                            // Attribute_Type is written to the table column att_catg.
                            IDTSExternalMetadataColumn90 destAttribute_type = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destAttribute_type.ID);
                        }

                        if (inputcol.Name.ToUpper() == "QUERY_FLG")
                        {
                            // Query_Flg is written to the table column att_type, not to a column
                            // called query_flg.
                            IDTSExternalMetadataColumn90 destQuery_flg = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destQuery_flg.ID);
                        }

                        if (inputcol.Name.ToUpper() == "IDENTITY_COL")
                        {
                            IDTSExternalMetadataColumn90 destidentity_col = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destidentity_col.ID);
                        }

                        if (inputcol.Name.ToUpper() == "ATTRIBUTE_VALUE")
                        {
                            // Attribute_Value is written to the table column att_value.
                            IDTSExternalMetadataColumn90 destattribute_value = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destattribute_value.ID);
                        }
                        // ATT_ID occurs only when InfTy is 2, because only then does the derived
                        // component create att_id.
                        if (inputcol.Name.ToUpper() == "ATT_ID")
                        {
                            IDTSExternalMetadataColumn90 destAttId = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                            inst.MapInputColumn(destinationComponent.InputCollection[0].ID, inputcol.ID, destAttId.ID);
                        }
                    }
                    // Closes the connection opened by AcquireConnections, after every mapping that
                    // needed the table metadata is done.
                    inst.ReleaseConnections();
                }
            }
            catch (Exception)
            {

                // Rethrows unchanged.
                throw;
            }

        }

    }
}
