// ***********************************************************************
// Summary            : This Class contains all the functions related to
//                      Excel SSIS package.
// Functions          : SsisMainExcel,CreatePackage,CreateExcelFileConnection,
//                      CreateDestDbConnection,ConfigureSourceComponent,
//                      ConfigureDerivedColumnComponent,ConfigureDataDestinationComponent
// ***********************************************************************

#region Includes

using System;
using System.Collections.Generic;

using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime;

using DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType;

#endregion

namespace SSIS10
{

    public partial class VELTEVIKSsis_EXCEL
    {
        #region Constructor
        /// <summary>
        /// OITSsis Entry Method
        /// </summary>
        public VELTEVIKSsis_EXCEL()
        {
        }
        #endregion

        #region Public Methods

        #region "EXCEL : File to SQL info loading"
        /// <summary>
        /// Main function for the Excel to SQL.
        /// </summary>
        /// <param name="AppSessionId"></param>
        /// <param name="Pack_Name"></param>
        /// <param name="PackId"></param>        
        /// <param name="DestSrvName"></param>
        /// <param name="DestUsrName"></param>
        /// <param name="DestPwd"></param>
        /// <param name="DestDatabase_Name"></param>
        /// <param name="Source_type"></param>
        /// <param name="SrcDatabase_Name"></param>
        /// <param name="SrcSrvName"></param>
        /// <param name="SrcUsrName"></param>
        /// <param name="SrcPwd"></param>
        /// <param name="XlsSheetName"></param>
        /// <param name="InfTy"></param>
        /// <returns>status</returns>
        public static string SsisMainExcel(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, Int32 InfTy)
        {
            // Jet connection string for the workbook path. HDR=NO makes the provider read the
            // first row as data and name the columns F1, F2 and so on, which is why
            // ConfigureSourceComponent declares its columns as F1 to F5 and not by header text.
            string SrcCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SrcDatabase_Name + ";Extended Properties=\"Excel 8.0;HDR=NO;\"";
            // When DestUsrName is null or empty, ";Integrated Security=SSPI" is put in after the
            // catalog. Password and User ID are still appended either way. Example: server "S",
            // catalog "D", user "" gives "Data Source=S;Initial Catalog=D;Integrated
            // Security=SSPI;Provider=SQLOLEDB.1;Auto Translate=false;Password=;User ID=;".
            string DestCon = "Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + DestPwd + ";User ID=" + DestUsrName + ";";
            // VBScript that the ActiveX Script task built in CreatePackage runs first in the
            // package. It opens the workbook through Excel automation, prepares the chosen sheet,
            // then saves and quits Excel. The function must be called Main because CreatePackage
            // sets EntryMethod to "Main".
            string MyScript = "Function Main()\r\n";

            MyScript += " Dim Excel_Application\r\n";
            MyScript += "Dim Excel_WorkBook\r\n";
            MyScript += "Dim Excel_WorkSheet\r\n";
            // CreateObject starts an Excel instance on the machine that runs the package, so Excel
            // must be installed there; the Jet provider alone is not enough for this step.
            MyScript += "Set Excel_Application = CreateObject(\"Excel.Application\")\r\n";
            // Opens the same path that the Jet connection string reads, so the sheet prepared here
            // is the one the data flow loads afterwards.
            MyScript += "Set Excel_WorkBook = Excel_Application.Workbooks.Open(\"" + SrcDatabase_Name + "\")\r\n";
            // Doubling each double quote escapes it inside a VBScript string literal; for example
            // a sheet named My"Sheet becomes "My""Sheet". Activate makes it the ActiveSheet that
            // every later line refers to.
            MyScript += "Set Excel_WorkSheet = Excel_WorkBook.Worksheets(\"" + XlsSheetName.Replace("\"", "\"\"") + "\")\r\nExcel_WorkSheet.Activate\r\n";
            // The header block runs only when cell A1 does not already hold "Source_Db_Id_Col". A
            // file that has been prepared once is therefore not given a second header row on a
            // later run.
            MyScript += "If Excel_WorkBook.ActiveSheet.cells(1, 1) <> \"Source_Db_Id_Col\" Then\r\n";
            MyScript += " \r\n";
            // Inserts cells at A1:E1 to make room for the label row that the next lines write.
            MyScript += " Excel_WorkBook.ActiveSheet.Range(\"a1\", \"E1\").Insert \r\n";
            MyScript += " Excel_WorkBook.ActiveSheet.cells(1, 1).Value = \"Source_Db_Id_Col\"\r\n";
            MyScript += "Excel_WorkBook.ActiveSheet.cells(1, 2).Value = \"Attribute_Type\"\r\n";
            MyScript += "Excel_WorkBook.ActiveSheet.cells(1, 3).Value = \"Attribute_Value\"\r\n";
            MyScript += "Excel_WorkBook.ActiveSheet.cells(1, 4).Value = \"Query_Flg\"\r\n";
            // InfTy.ToString() == "2" is the same test as InfTy == 2. The fifth label Att_id is
            // written only for type 2, matching the F5 column in ConfigureSourceComponent and the
            // att_id column in ConfigureDerivedColumnComponent, which use the same test.
            if (InfTy.ToString() == "2")
            {
                MyScript += "Excel_WorkBook.ActiveSheet.cells(1, 5).Value = \"Att_id\"\r\n";
            }
            // Closes the header block; the format, save and quit steps below run on every
            // execution, whether or not a header was inserted.
            MyScript += " End If\r\n";
            // Sets every cell of the sheet to the Text number format ("@") before saving, in line
            // with the Unicode string columns the source component declares.
            MyScript += "Excel_WorkBook.ActiveSheet.cells.NumberFormat = \"@\"\r\n";
            // The workbook is saved before Close, so the header and format changes are on disk
            // when the data flow later opens the file through Jet.
            MyScript += " Excel_WorkBook.Save\r\n";
            MyScript += " Excel_WorkBook.Close\r\n";
            MyScript += "Set Excel_WorkBook = Nothing\r\n";
            MyScript += " Excel_Application.Quit\r\n";
            MyScript += " Set Excel_Application = Nothing\r\n";
            // Returning DTSTaskExecResult_Success marks the script task as succeeded. The first
            // precedence constraint below only lets the next task start on Success.
            MyScript += " Main = DTSTaskExecResult_Success\r\n";
            MyScript += "End Function";

            // Each of these is filled in through a ref parameter by the helper calls inside the
            // try block; they stay null if a helper throws first.
            Package package = null;
            ConnectionManager sourceFileConnectionManager = null;
            ConnectionManager destinationDatabaseConnectionManager = null;
            Executable dataFlowTask = null;
            Executable ExecuteLogTask = null;
            Executable executeSqlInsertTask = null;
            Executable ExecuteActivexTask = null;
            //Источник
            Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
            //Цель
            Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
            List<string> sortkeys = new List<string>();

            // Design-time wrappers for the source and destination components, passed by ref to
            // CreateDataFlowTask together with the two dictionaries.
            CManagedComponentWrapper managedOleSourceComponentComponent = null;
            CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
            // Holds "true" on success or the tagged error text from the catch block; it is the
            // method's only result.
            string RtnVal;
            PrecedenceConstraint executionLogTask2SequenceSortAndMergeContainerLoopping;
            PrecedenceConstraint sequenceSortAndMergeContainerLoopping2ExecuteSqlInsertTask;
            PrecedenceConstraint sequenceSortAndMergeContainerLoopping3ExecuteSqlTask;
            // Every build and save step shares one try block, so the first helper that throws
            // stops the rest and nothing is saved.
            try
            {
                //Create an empty package
                package = new Package();
                package.Name = Pack_Name;
                package.CreationDate = DateTime.Now;
                package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                package.Description = "Import to organiseit from EXCEL";
                package.DelayValidation = true;
                package.PackageType = DTSPackageType.DTSDesigner100;

                // Adds the four User variables and the three tasks. Through the ref arguments,
                // ExecuteLogTask receives the first Execute SQL task (the delete),
                // executeSqlInsertTask receives the stored procedure task, and ExecuteActivexTask
                // receives the script task. Both SQL tasks name their connection as the string set
                // in CreateDestDbConnection, so the two strings must stay identical.
                CreatePackage(ref package, ref ExecuteLogTask, ref executeSqlInsertTask, ref ExecuteActivexTask, MyScript, PackId, InfTy);


                // Adds a connection manager with the "EXCEL" moniker, replaces its connection
                // string with the Jet string above, and returns it through
                // sourceFileConnectionManager.
                CreateExcelFileConnection(ref package, SrcDatabase_Name, "EXCEL", SrcCon, ref sourceFileConnectionManager);

                // Adds the OLEDB connection manager for the destination server. It returns through
                // destinationDatabaseConnectionManager, which CreateDataFlowTask receives next.
                CreateDestDbConnection(ref package, DestCon, "OLEDB", ref destinationDatabaseConnectionManager);

                // Builds the data flow task from the pipeline moniker and the three class ID
                // strings given here. It receives both connection managers, the sheet name and
                // InfTy. derivedLineageIdentifiers has the shape that
                // ConfigureDerivedColumnComponent fills and ConfigureDataDestinationComponent
                // reads to choose its input columns.
                CreateDataFlowTask(ref package, ref dataFlowTask, "SSIS.Pipeline.2",
                                   "{A4B1E1C8-17F3-46C8-AAD0-34F0C6FE42DE}", ref outputColumnLineageIDs,
                                   "{2932025B-AB99-40F6-B5B8-783A73F80E24}", "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}",
                                   ref derivedLineageIdentifiers, ref managedOleSourceComponentComponent, ref managedOleInstanceDestinationComponent,
                                   ref sourceFileConnectionManager, ref destinationDatabaseConnectionManager, SrcDatabase_Name,
                                   XlsSheetName, InfTy);

                // The three constraints chain the tasks, each starting only after the previous one
                // succeeds: script task, then the delete from oit_imp_temp for this PackId, then
                // the data flow, then the stored procedure call.
                executionLogTask2SequenceSortAndMergeContainerLoopping = package.PrecedenceConstraints.Add(ExecuteActivexTask, ExecuteLogTask);
                executionLogTask2SequenceSortAndMergeContainerLoopping.Value = DTSExecResult.Success;

                // ExecuteLogTask holds the delete task from CreatePackage, so old rows for the
                // same imp_rec_id are removed before the data flow inserts new ones.
                sequenceSortAndMergeContainerLoopping2ExecuteSqlInsertTask = package.PrecedenceConstraints.Add(ExecuteLogTask, dataFlowTask);
                sequenceSortAndMergeContainerLoopping2ExecuteSqlInsertTask.Value = DTSExecResult.Success;

                // executeSqlInsertTask holds the stored procedure task, which therefore runs only
                // after the load into oit_imp_temp has succeeded.
                sequenceSortAndMergeContainerLoopping3ExecuteSqlTask = package.PrecedenceConstraints.Add(dataFlowTask, executeSqlInsertTask);
                sequenceSortAndMergeContainerLoopping3ExecuteSqlTask.Value = DTSExecResult.Success;

                //Save the Package into Sql Server
                Application app;
                app = new Application();
                // SaveToSqlServer stores the package on the SQL Server named DestSrvName; the
                // package is saved here, not executed. A returned "true" means only that the save
                // succeeded.
                app.SaveToSqlServer(package, null, DestSrvName, "", "");
                RtnVal = "true";
            }
            catch (Exception ex)
            {
                // Failures never leave this method, and callers get either the text "true" or a
                // message starting with "Error:". Each helper adds its own tag, so a failure reads
                // like "Error:<VELTEVIKSsis_EXCEL.SsisMainExcel>Error:<VELTEVIKSsis_EXCEL.CreatePackage>"
                // followed by the first message.
                RtnVal = "Error:<VELTEVIKSsis_EXCEL.SsisMainExcel>" + ex.Message;
            }
            // Callers need to check for the "Error:" prefix; no exception reaches them from this
            // method.
            return RtnVal;
        }
        #endregion

        #endregion

        #region Create Package

        /// <summary>
        /// CreatePackage
        /// </summary>
        /// <param name="package"></param>
        /// <param name="ExecuteSqlTask"></param>
        /// <param name="ExecuteSQLStoreProcedureTask"></param>
        /// <param name="ExecuteActivexTask"></param>
        /// <param name="myscript"></param>
        /// <param name="PackId"></param>       
        /// <param name="InfTy"></param>

        private static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, ref Executable ExecuteActivexTask, string myscript, int PackId, Int32 InfTy)
        {

            // Any failure in the variable or task setup is rethrown with this method's tag by the
            // catch block below.
            try
            {

                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId);
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                // Executables.Add returns a TaskHost for the stock moniker. Its InnerObject is
                // cast with "as" to reach the Execute SQL task's own properties.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                //Configure ExecuteSqlTask
                TaskHost limpl_createTable = ExecuteSqlTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask lCreateTableTask = limpl_createTable.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                // The connection is chosen by the connection manager's name, not its ID. This
                // works even though that manager is only added later by CreateDestDbConnection,
                // because validation is delayed until execution.
                lCreateTableTask.Connection = "SSIS Connection Manager for Dest SQL";

                lCreateTableTask.BypassPrepare = false;
                // Code page 1252 matches the code page given to the one-character Query_Flg column
                // in ConfigureDerivedColumnComponent.
                lCreateTableTask.CodePage = 1252;
                // With source type Variable, SqlStatementSource holds the name of a variable whose
                // value is the SQL text, so the statement run here is the delete built above.
                lCreateTableTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                lCreateTableTask.SqlStatementSource = "SQLStatement";

                // The ActiveX Script task carries the VBScript built in SsisMainExcel and is the
                // first task in the precedence chain.
                ExecuteActivexTask = package.Executables.Add("STOCK:ActiveXScriptTask");
                //Configure ExecuteActivexTask
                TaskHost lActivexTask = ExecuteActivexTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask.ActiveXScriptTask lExecuteActivexTask = lActivexTask.InnerObject as Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask.ActiveXScriptTask;
                lExecuteActivexTask.ScriptingLanguage = "VBScript";
                lExecuteActivexTask.ScriptText = myscript;
                lExecuteActivexTask.EntryMethod = "Main";

                // The second Execute SQL task uses the same destination connection and also reads
                // its SQL text from a variable.
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost lexecSql = ExecuteSQLStoreProcedureTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask lexecSqlTask = lexecSql.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;
                lexecSqlTask.Connection = "SSIS Connection Manager for Dest SQL";

                lexecSqlTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;


                // Only InfTy 1 selects the "StoreProcedure" variable (Sp_OIT_IMP). Every other
                // value, including 2, 0 or 3, selects "storeProcedure1" (oit_sp_imp_1). This is
                // broader than the InfTy == 2 tests elsewhere, so a value of 3 gets oit_sp_imp_1
                // with only four columns.
                if (InfTy.ToString() == "1")
                {
                    lexecSqlTask.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    lexecSqlTask.SqlStatementSource = "storeProcedure1";
                }


                lexecSqlTask.BypassPrepare = false;

            }
            catch (Exception ex)
            {
                // The new exception keeps only the message text, with no inner exception. Callers
                // see this method's tag in front of the first failure's message.
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.CreatePackage>" + ex.Message);
                throw ex1;
            }

        }
        #endregion

        #region Created Connections

        /// <summary>
        /// CreateExcelFileConnection
        /// </summary>
        /// <param name="package"></param>
        /// <param name="ExcelFileName"></param>
        /// <param name="ExcelFileMoniker"></param>
        /// <param name="SrcConnectionString"></param>
        /// <param name="ExcelFileConnectionManager"></param>
        private static void CreateExcelFileConnection(ref Package package, string ExcelFileName, string ExcelFileMoniker, string SrcConnectionString, ref ConnectionManager ExcelFileConnectionManager)
        {
            try
            {
                // The moniker passed in is "EXCEL", so this is an Excel connection manager. The
                // connection string assigned next decides which file and provider it uses.
                ExcelFileConnectionManager = package.Connections.Add(ExcelFileMoniker);
                ExcelFileConnectionManager.ConnectionString = SrcConnectionString;
                // This name is only a label. ConfigureSourceComponent binds the source to this
                // manager by its ID, not by name.
                ExcelFileConnectionManager.Name = "SSIS Connection Manager for Flat Files";
                ExcelFileConnectionManager.Description = "SSIS Connection Manager";


            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.CreateExcelFileConnection>" + ex.Message);
                throw ex1;
            }

        }

        /// <summary>
        /// CreateDestDbConnection
        /// </summary>
        /// <param name="package"></param>
        /// <param name="DestConnectionString"></param>
        /// <param name="SQLMoniker"></param>
        /// <param name="destinationDatabaseConnectionManager"></param>
        private static void CreateDestDbConnection(ref Package package, string DestConnectionString, string SQLMoniker, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                // SsisMainExcel passes the "OLEDB" moniker, which creates an OLE DB connection
                // manager for the destination string.
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                // Both Execute SQL tasks in CreatePackage look up their connection by this exact
                // name, so renaming it here alone would leave them without a connection.
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for " + "";
            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.CreateDestDbConnection>" + ex.Message);
                throw ex1;
            }
        }
        #endregion


        #region Configure Source Component

        /// <summary>
        /// ConfigureSourceComponent
        /// </summary>
        /// <param name="srcComponent"></param>
        /// <param name="package"></param>
        /// <param name="outputColumnLineageIDs"></param>
        /// <param name="ExcelFileConnectionManager"></param>
        /// <param name="ExcelFileName"></param>
        /// <param name="ExcelsheetName"></param>
        /// <param name="InfTy"></param>

        private static void ConfigureSourceComponent(ref IDTSComponentMetaData100 srcComponent, ref Package package,
                                               ref Dictionary<string, int> outputColumnLineageIDs, ref ConnectionManager ExcelFileConnectionManager, string ExcelFileName, string ExcelsheetName, Int32 InfTy)
        {


            try
            {
                // Instantiate returns the design-time wrapper. ProvideComponentProperties must run
                // first because it sets up the component's default properties and outputs, which
                // the following SetComponentProperty calls and OutputCollection indexes rely on.
                CManagedComponentWrapper managedSrcInstance = srcComponent.Instantiate();
                managedSrcInstance.ProvideComponentProperties();

                // Access mode 0 reads a named table or view, given by the OpenRowset property on
                // the next line.
                managedSrcInstance.SetComponentProperty("AccessMode", 0);
                // Jet exposes a worksheet as a table whose name ends in "$"; for example the sheet
                // name "Sheet1" becomes "Sheet1$".
                managedSrcInstance.SetComponentProperty("OpenRowset", ExcelsheetName + "$");

                // The runtime connection is bound only if the component created one. It is bound
                // both by ID and through the wrapper object that DtsConvert.ToConnectionManager90
                // returns.
                if (srcComponent.RuntimeConnectionCollection.Count > 0)
                {
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = ExcelFileConnectionManager.ID;
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(ExcelFileConnectionManager);
                }

                // The columns below are declared by hand, with no connection opened and no
                // metadata reinitialized. For this reason their names and types must match what
                // Jet reports for the sheet with HDR=NO: F1, F2 and so on.
                IDTSOutput100 output = srcComponent.OutputCollection[0];
                IDTSExternalMetadataColumn100 fileCol;

                // Each column follows the same four steps: create an output column on output 0 as
                // DT_WSTR length 255, set its error and truncation handling, create an external
                // metadata column copying its type, then link the two by ID. The first
                // ExternalMetadataColumnID value is always replaced by fileCol.ID.
                IDTSOutputColumn100 colNo_1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                colNo_1.Name = "F1";
                colNo_1.ExternalMetadataColumnID = 0;
                colNo_1.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);
                //OLEDB Error Handling Properties
                colNo_1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                colNo_1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                fileCol = output.ExternalMetadataColumnCollection.New();
                fileCol.Name = colNo_1.Name;
                fileCol.DataType = colNo_1.DataType;
                fileCol.Length = colNo_1.Length;
                fileCol.Precision = colNo_1.Precision;
                fileCol.CodePage = colNo_1.CodePage;
                colNo_1.ExternalMetadataColumnID = fileCol.ID;

                // The second output gets a column of the same name for every data column, tied to
                // the same external metadata column and given that column's type properties.
                IDTSOutputColumn100 col1 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                col1.Name = "F1";
                col1.ExternalMetadataColumnID = 0;
                col1.ExternalMetadataColumnID = fileCol.ID;
                col1.SetDataTypeProperties(fileCol.DataType, fileCol.Length, fileCol.Precision, fileCol.Scale, fileCol.CodePage);

                IDTSOutputColumn100 colNo_2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                colNo_2.Name = "F2";
                colNo_2.ExternalMetadataColumnID = 1;
                colNo_2.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);

                //OLEDB Error Handling Properties
                colNo_2.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                colNo_2.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;

                fileCol = output.ExternalMetadataColumnCollection.New();
                fileCol.Name = colNo_2.Name;
                fileCol.DataType = colNo_2.DataType;
                fileCol.Length = colNo_2.Length;
                fileCol.Precision = colNo_2.Precision;
                fileCol.Scale = colNo_2.Scale;
                colNo_2.ExternalMetadataColumnID = fileCol.ID;

                IDTSOutputColumn100 col2 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                col2.Name = "F2";
                col2.ExternalMetadataColumnID = 1;
                col2.ExternalMetadataColumnID = fileCol.ID;
                col2.SetDataTypeProperties(fileCol.DataType, fileCol.Length, fileCol.Precision, fileCol.Scale, fileCol.CodePage);


                // F3 follows the same pattern, but its data type is set after the dispositions;
                // the external metadata copy on the next lines still sees DT_WSTR 255.
                IDTSOutputColumn100 colNo_3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                colNo_3.Name = "F3";
                colNo_3.ExternalMetadataColumnID = 2;

                //OLEDB Error Handling Properties
                colNo_3.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                colNo_3.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                colNo_3.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);

                fileCol = output.ExternalMetadataColumnCollection.New();
                fileCol.Name = colNo_3.Name;
                fileCol.DataType = colNo_3.DataType;
                fileCol.Length = colNo_3.Length;
                fileCol.Precision = colNo_3.Precision;
                fileCol.CodePage = colNo_3.CodePage;
                colNo_3.ExternalMetadataColumnID = fileCol.ID;

                IDTSOutputColumn100 col3 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                col3.Name = "F3";
                col3.ExternalMetadataColumnID = 2;
                col3.ExternalMetadataColumnID = fileCol.ID;
                col3.SetDataTypeProperties(fileCol.DataType, fileCol.Length, fileCol.Precision, fileCol.Scale, fileCol.CodePage);


                // F4 holds the fourth sheet column; ConfigureDerivedColumnComponent narrows it
                // into the one-character Query_Flg.
                IDTSOutputColumn100 colNo_4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                colNo_4.Name = "F4";
                colNo_4.ExternalMetadataColumnID = 3;
                colNo_4.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);

                //OLEDB Error Handling Properties
                colNo_4.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                colNo_4.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                fileCol = output.ExternalMetadataColumnCollection.New();
                fileCol.Name = colNo_4.Name;
                fileCol.DataType = colNo_4.DataType;
                fileCol.Length = colNo_4.Length;
                fileCol.Precision = colNo_4.Precision;
                fileCol.CodePage = colNo_4.CodePage;
                colNo_4.ExternalMetadataColumnID = fileCol.ID;

                IDTSOutputColumn100 col4 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                col4.Name = "F4";
                col4.ExternalMetadataColumnID = 3;
                col4.SetDataTypeProperties(fileCol.DataType, fileCol.Length, fileCol.Precision, fileCol.Scale, fileCol.CodePage);
                col4.ExternalMetadataColumnID = fileCol.ID;

                // Same InfTy == 2 test as in the VBScript and the derived column. A fifth sheet
                // column F5 is declared only then, and it feeds att_id downstream.
                if (InfTy.ToString() == "2")
                {
                    IDTSOutputColumn100 colNo_5 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    colNo_5.Name = "F5";
                    colNo_5.ExternalMetadataColumnID = 4;
                    colNo_5.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);

                    //OLEDB Error Handling Properties
                    colNo_5.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    colNo_5.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                    fileCol = output.ExternalMetadataColumnCollection.New();
                    fileCol.Name = colNo_5.Name;
                    fileCol.DataType = colNo_5.DataType;
                    fileCol.Length = colNo_5.Length;
                    fileCol.Precision = colNo_5.Precision;
                    fileCol.CodePage = colNo_5.CodePage;
                    colNo_5.ExternalMetadataColumnID = fileCol.ID;

                    IDTSOutputColumn100 col5 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    col5.Name = "F5";
                    col5.ExternalMetadataColumnID = 4;
                    col5.SetDataTypeProperties(fileCol.DataType, fileCol.Length, fileCol.Precision, fileCol.Scale, fileCol.CodePage);
                    col5.ExternalMetadataColumnID = fileCol.ID;
                }

            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.ConfigureSourceComponent>" + ex.Message);
                throw ex1;
            }
        }



        #endregion

        #region ConfigureDerivedColumnComponent
        /// <summary>
        /// ConfigureDerivedColumnComponent
        /// </summary>
        /// <param name="managedDerivedCInstanceComponent"></param>
        /// <param name="derivedColumn"></param>
        /// <param name="derivedLineageIdentifiers"></param>
        /// <param name="InfTy"></param>

        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref IDTSComponentMetaData100 derivedColumn,
                                                             ref Dictionary<int, string> derivedLineageIdentifiers, Int32 InfTy)
        {
            try
            {
                // The wrapper passed in is used as is; this method does not call
                // ProvideComponentProperties, so the component must already be set up before it is
                // called.
                CManagedComponentWrapper instance = managedDerivedCInstanceComponent;

                IDTSInput100 input = derivedColumn.InputCollection[0];
                IDTSVirtualInput100 vInput = input.GetVirtualInput();

                // Every upstream column is marked read-only. This makes F1 to F5 available by name
                // to the expressions below without changing them.
                foreach (IDTSVirtualInputColumn100 vColumn in vInput.VirtualInputColumnCollection)
                {
                    instance.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // Set DerivedcColumn metadata

                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";
                // ExclusionGroup, Dangling and the dispositions are set on the default output.
                // Errors are handled per column below, not on the output as a whole.
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;


                // Each derived column gets its type, error handling, an Expression and a matching
                // FriendlyExpression. Its lineage ID is then recorded in
                // derivedLineageIdentifiers, which is the only way
                // ConfigureDataDestinationComponent tells these columns from the source's F
                // columns.
                IDTSOutputColumn100 outputCol1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                outputCol1.Name = "imp_rec_id";
                outputCol1.ExternalMetadataColumnID = 0;

                //OLEDB Error Handling Properties
                outputCol1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputCol1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;


                // DT_I4 matches the Int32 value of the imp_rec_id variable, which was created from
                // PackId.
                outputCol1.SetDataTypeProperties(DataType.DT_I4, 0, 0, 0, 0);


                IDTSCustomProperty100 colExpr0 = outputCol1.CustomPropertyCollection.New();
                colExpr0.Name = "Expression";

                // Reads the package variable, so every row of one run gets the same imp_rec_id,
                // for example 42 for PackId 42.
                colExpr0.Value = "@[User::imp_rec_id]";

                IDTSCustomProperty100 colFExpr0 = outputCol1.CustomPropertyCollection.New();
                colFExpr0.Name = "FriendlyExpression";

                colFExpr0.Value = "@[User::imp_rec_id]";

                // The indexer assigns by lineage ID, so a repeated ID would overwrite the name and
                // not throw.
                derivedLineageIdentifiers[outputCol1.LineageID] = outputCol1.Name;            

                IDTSOutputColumn100 outputCol2 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                outputCol2.Name = "Identity_col";
                outputCol2.ExternalMetadataColumnID = 1;
                //OLEDB Error Handling Properties
                outputCol2.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                outputCol2.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;


                outputCol2.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);


                IDTSCustomProperty100 colExpr = outputCol2.CustomPropertyCollection.New();
                colExpr.Name = "Expression";

                // Identity_col copies the first sheet column F1 unchanged as DT_WSTR 255, the same
                // width as its source.
                colExpr.Value = "F1";

                IDTSCustomProperty100 colFExpr = outputCol2.CustomPropertyCollection.New();
                colFExpr.Name = "FriendlyExpression";

                colFExpr.Value = "F1";

                derivedLineageIdentifiers[outputCol2.LineageID] = outputCol2.Name;

                IDTSOutputColumn100 outputCol3 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                outputCol3.Name = "Attribute_Type";
                outputCol3.ExternalMetadataColumnID = 2;
                //OLEDB Error Handling Properties
                outputCol3.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputCol3.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                // Attribute_Type is narrower than its source F2 (50 against 255) and fails the
                // component on truncation. For example, a 60-character F2 value stops the data
                // flow.
                outputCol3.SetDataTypeProperties(DataType.DT_WSTR, 50, 0, 0, 0);


                IDTSCustomProperty100 colExpr1 = outputCol3.CustomPropertyCollection.New();
                colExpr1.Name = "Expression";
                colExpr1.Value = "F2";
                IDTSCustomProperty100 colFExpr1 = outputCol3.CustomPropertyCollection.New();
                colFExpr1.Name = "FriendlyExpression";
                colFExpr1.Value = "F2";
                derivedLineageIdentifiers[outputCol3.LineageID] = outputCol3.Name;

                IDTSOutputColumn100 outputCol4 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                outputCol4.Name = "Attribute_Value";
                outputCol4.ExternalMetadataColumnID = 3;
                //OLEDB Error Handling Properties
                outputCol4.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                outputCol4.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;

                // Attribute_Value takes F3 at width 250, five fewer than F3's 255. Because
                // failures are ignored, a longer value does not stop the row.
                outputCol4.SetDataTypeProperties(DataType.DT_WSTR, 250, 0, 0, 0);


                IDTSCustomProperty100 colExpr2 = outputCol4.CustomPropertyCollection.New();
                colExpr2.Name = "Expression";
                colExpr2.Value = "F3";
                IDTSCustomProperty100 colFExpr2 = outputCol4.CustomPropertyCollection.New();
                colFExpr2.Name = "FriendlyExpression";
                colFExpr2.Value = "F3";
                derivedLineageIdentifiers[outputCol4.LineageID] = outputCol4.Name;


                IDTSOutputColumn100 outputCol5 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                outputCol5.Name = "Query_Flg";
                outputCol5.ExternalMetadataColumnID = 4;
                //OLEDB Error Handling Properties
                outputCol5.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                outputCol5.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;

                // Query_Flg becomes a one-character non-Unicode string in code page 1252, taken
                // from F4. Values longer than one character count as truncation, which this column
                // ignores.
                outputCol5.SetDataTypeProperties(DataType.DT_STR, 1, 0, 0, 1252);


                IDTSCustomProperty100 colExpr3 = outputCol5.CustomPropertyCollection.New();
                colExpr3.Name = "Expression";
                colExpr3.Value = "F4";
                IDTSCustomProperty100 colFExpr3 = outputCol5.CustomPropertyCollection.New();
                colFExpr3.Name = "FriendlyExpression";
                colFExpr3.Value = "F4";
                derivedLineageIdentifiers[outputCol5.LineageID] = outputCol5.Name;


                // att_id is produced only for InfTy 2, the same condition under which F5 exists on
                // the source; its expression "F5" needs that column upstream.
                if (InfTy.ToString() == "2")
                {
                    IDTSOutputColumn100 outputCol6 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    outputCol6.Name = "att_id";
                    outputCol6.ExternalMetadataColumnID = 5;
                    //OLEDB Error Handling Properties
                    outputCol6.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputCol6.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                    outputCol6.SetDataTypeProperties(DataType.DT_WSTR, 255, 0, 0, 0);


                    IDTSCustomProperty100 colExpr4 = outputCol6.CustomPropertyCollection.New();
                    colExpr4.Name = "Expression";
                    colExpr4.Value = "F5";
                    IDTSCustomProperty100 colFExpr4 = outputCol6.CustomPropertyCollection.New();
                    colFExpr4.Name = "FriendlyExpression";
                    colFExpr4.Value = "F5";
                    derivedLineageIdentifiers[outputCol6.LineageID] = outputCol6.Name;
                }

            }
            catch (Exception ex)
            {
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.ConfigureDerivedColumnComponent>" + ex.Message);
                throw ex1;
            }

        }
        #endregion

        #region ConfigureDataDestinationComponent

        /// <summary>
        /// ConfigureDataDestinationComponent
        /// </summary>
        /// <param name="managedOleInstanceDestinationComponent"></param>
        /// <param name="destinationComponent"></param>
        /// <param name="package"></param>
        /// <param name="derivedLineageIdentifiers"></param>
        /// <param name="destinationDatabaseConnectionManager"></param>        

        private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref IDTSComponentMetaData100 destinationComponent
                                                        , ref Package package
                                                        , ref Dictionary<int, string> derivedLineageIdentifiers
                                                        , ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                CManagedComponentWrapper instance = managedOleInstanceDestinationComponent;
                // Index 0 is used without checking the count, so the destination must already have
                // a runtime connection when this method runs.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;

                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);

                // All rows go into dbo.oit_imp_temp, the same table that the first Execute SQL
                // task clears for this imp_rec_id.
                instance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");

                // ReinitializeMetaData reads the table's columns through the open connection into
                // the external metadata collection. The later GetByName lookups depend on it, so
                // the destination database must be reachable when the package is built.
                instance.AcquireConnections(null);
                instance.ReinitializeMetaData();

                IDTSInput100 input = destinationComponent.InputCollection[0];
                IDTSVirtualInput100 vInput = input.GetVirtualInput();

                // Only columns whose lineage ID was recorded by ConfigureDerivedColumnComponent
                // are selected. The raw F1 to F5 columns that also reach this input are left out.
                foreach (IDTSVirtualInputColumn100 vColumn in vInput.VirtualInputColumnCollection)
                {
                    if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                        instance.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // Map Inputs using new fields provided by the derivedColumn component
                foreach (IDTSInputColumn100 col in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    // Names are compared in upper case, so the mapping does not depend on casing.
                    // imp_rec_id maps to imp_rec_id, Attribute_Type to att_catg, Query_Flg to
                    // att_type, Identity_col to identity_col, Attribute_Value to att_value and
                    // att_id to att_id.
                    if (col.Name.ToUpper() == "IMP_REC_ID")
                    {
                        IDTSExternalMetadataColumn100 col11 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col11.ID);
                    }
                    if (col.Name.ToUpper() == "ATTRIBUTE_TYPE")
                    {
                        // The derived column Attribute_Type (from F2) is written to the table
                        // column att_catg.
                        IDTSExternalMetadataColumn100 col12 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col12.ID);
                    }
                    if (col.Name.ToUpper() == "QUERY_FLG")
                    {
                        // Query_Flg (from F4) goes to the table column att_type, not to a column
                        // of a similar name.
                        IDTSExternalMetadataColumn100 col13 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col13.ID);
                    }
                    if (col.Name.ToUpper() == "IDENTITY_COL")
                    {
                        IDTSExternalMetadataColumn100 col14 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col14.ID);
                    }
                    if (col.Name.ToUpper() == "ATTRIBUTE_VALUE")
                    {
                        IDTSExternalMetadataColumn100 col14 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col14.ID);
                    }
                    // This branch is reached only for InfTy 2, because only then is an att_id
                    // input column selected.
                    if (col.Name.ToUpper() == "ATT_ID")
                    {
                        IDTSExternalMetadataColumn100 col15 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, col.ID, col15.ID);
                    }
                }
                // Connections opened by AcquireConnections are released only on this path; when an
                // exception occurs earlier, control goes straight to the catch block.
                instance.ReleaseConnections();
            }
            catch (Exception ex)
            {
                // The failure is rethrown with this method's tag and reaches SsisMainExcel's catch
                // block as text.
                Exception ex1 = new Exception("Error:<VELTEVIKSsis_EXCEL.ConfigureDataDestinationComponent>" + ex.Message);
                throw ex1;
            }
        }
        #endregion
    }
}
