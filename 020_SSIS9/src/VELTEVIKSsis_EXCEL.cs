/*
 * Builds an SSIS package that imports one Excel worksheet into the SQL Server table oit_imp_temp,
 * then saves the package on the destination server. SsisMainExcel builds the connection strings
 * and a VBScript that writes a header row into the workbook. It passes a single Package object by
 * ref through helpers that add variables, tasks, connection managers and a data flow, then chains
 * the tasks with success-only precedence constraints. The configure methods set up three data flow
 * steps: the Excel source columns F1 to F4, a derived column step that renames them and adds
 * imp_rec_id, and an OLE DB destination mapped by column name. When InfTy is 2, a fifth column is
 * carried through every stage, from the header cell to the att_id mapping.
 */
namespace  SSIS9
{
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using wrap = Microsoft.SqlServer.Dts.Runtime.Wrapper;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Tasks.ActiveXScriptTask;

    public partial class VELTEVIKSsis_EXCEL
    {
        /// <summary>
        /// Empty constructor; the methods below are static and keep no instance state.
        /// </summary>
        public VELTEVIKSsis_EXCEL()
        {

        }

        /// <summary>
        /// Builds, wires and saves the package. It returns "true" when the save completes; any
        /// failure is rethrown rather than reported through the return value. PackId becomes the
        /// imp_rec_id variable that tags imported rows and is appended to the delete and
        /// stored-procedure statements. InfTy chooses between the four-column and five-column
        /// layouts and decides which procedure runs last.
        /// </summary>
        public static string SsisMainExcel(string AppSessionId, String Pack_Name, Int32 PackId
                                       , string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name
                                       , string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, Int32 InfTy)
        {
            // Assigned only after the save succeeds; every exception path leaves the method by
            // rethrowing.
            String Status;
            try
            {
                // Jet OLE DB connection to the workbook file named by SrcDatabase_Name. HDR=NO
                // makes the provider treat row 1 as data and name the columns F1, F2 and so on,
                // which is why the source columns and derived column expressions refer to F1 to
                // F5.
                string SrcConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SrcDatabase_Name + ";Extended Properties=\"Excel 8.0;HDR=NO;\""; 
            // SQL Server OLE DB connection to the destination catalog. An empty DestUsrName adds
            // Integrated Security=SSPI; Password and User ID are appended either way. Example:
            // server SRV1, catalog Imp, empty user and password gives "Data Source=SRV1;Initial
            // Catalog=Imp;Integrated Security=SSPI;Provider=SQLOLEDB.1;Auto
            // Translate=false;Password=;User ID=;".
            string DestConnectionString = @"Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password="+DestPwd +";User ID=" + DestUsrName + ";";
                            // Doubles every double quote so the path can sit inside a VBScript
                            // string literal; a null file name becomes an empty string instead of
                            // throwing here.
                            string scriptFilePath = (SrcDatabase_Name ?? "").Replace("\"", "\"\"");
                            // VBScript run by the ActiveX Script task first in the chain. It opens
                            // the workbook in Excel and activates the named sheet. It writes the
                            // header row only when cell A1 does not already hold Source_Db_Id_Col,
                            // so a second run does not insert a second header.
                            string myscript = "Function Main()\r\n";
                            myscript += " Dim Excel_Application\r\n";
                            myscript += "Dim Excel_WorkBook\r\n";
                            myscript += "Dim Excel_WorkSheet\r\n";
                            myscript += "Set Excel_Application = CreateObject(\"Excel.Application\")\r\n";
                            myscript += "Set Excel_WorkBook = Excel_Application.Workbooks.Open(\"" + scriptFilePath + "\")\r\n";
                            // Sheet names get the same quote doubling; unlike the path, a null
                            // XlsSheetName throws NullReferenceException here.
                            myscript += "Set Excel_WorkSheet = Excel_WorkBook.Worksheets(\"" + XlsSheetName.Replace("\"", "\"\"") + "\")\r\nExcel_WorkSheet.Activate\r\n";
                            myscript += "If Excel_WorkBook.ActiveSheet.cells(1, 1) <> \"Source_Db_Id_Col\" Then\r\n";
                            myscript += " \r\n";
                            // Inserts blank cells over A1:E1 so the existing first row moves aside
                            // before the header names are written into row 1.
                            myscript += " Excel_WorkBook.ActiveSheet.Range(\"a1\", \"E1\").Insert \r\n";
                            myscript += " Excel_WorkBook.ActiveSheet.cells(1, 1).Value = \"Source_Db_Id_Col\"\r\n";
                            myscript += "Excel_WorkBook.ActiveSheet.cells(1, 2).Value = \"Attribute_Type\"\r\n";
                            myscript += "Excel_WorkBook.ActiveSheet.cells(1, 3).Value = \"Attribute_Value\"\r\n";
                            myscript += "Excel_WorkBook.ActiveSheet.cells(1, 4).Value = \"Query_Flg\"\r\n";
                            // The fifth header cell is written only for InfTy 2, matching the
                            // extra F5 source column and the att_id derived column; otherwise E1
                            // stays blank after the insert.
                            if (InfTy == 2)
                            {
                                myscript += "Excel_WorkBook.ActiveSheet.cells(1, 5).Value = \"Att_id\"\r\n";
                            }

                            myscript += " End If\r\n";
                            // Runs on every execution, whether or not the header was just
                            // inserted, and applies the text number format to all cells of the
                            // sheet.
                            myscript += "Excel_WorkBook.ActiveSheet.cells.NumberFormat = \"@\"\r\n";
                            // Saves and closes the workbook, then quits Excel, so the file is no
                            // longer held open by Excel when the data flow reads it through Jet.
                            myscript += " Excel_WorkBook.Save\r\n";
                            myscript += " Excel_WorkBook.Close\r\n";
                            myscript += "Set Excel_WorkBook = Nothing\r\n";
                            myscript += " Excel_Application.Quit\r\n";
                            myscript += " Set Excel_Application = Nothing\r\n";
                            // Returning DTSTaskExecResult_Success marks the ActiveX task as
                            // succeeded, which the first precedence constraint needs before the
                            // delete task may run.
                            myscript += " Main = DTSTaskExecResult_Success\r\n";
                            myscript += "End Function";
            // These locals are filled through ref parameters by the helpers below; the task
            // executables must exist before the precedence constraints refer to them.
            Package package = null;
            ConnectionManager ExcelFileConnectionManager = null;
            ConnectionManager destinationDatabaseConnectionManager = null;
            Executable ExecuteSqlTask = null;
            Executable ExecuteActivexTask = null;
            Executable ExecuteSQLStoreProcedureTask = null;
            // Lineage dictionaries passed on to the data flow setup. derivedLineageIdentifiers
            // maps each derived column's lineage ID to its name, and the destination configuration
            // uses its keys to choose which columns to take.
            Dictionary<String, int> outputColumnLineageIDs = new Dictionary<String, int>();
            Dictionary<int, String> derivedLineageIdentifiers = new Dictionary<int, String>();
            List<String> managedComponentPaths = new List<String>();
            CManagedComponentWrapper managedDerivedCInstance = null;
            CManagedComponentWrapper managedOleInstanceDestination = null;
            #region Package & Variables
            package = new Package();
            package.Name = Pack_Name;
            package.CreationDate = DateTime.Now;
            package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
            package.Description = "Import to nordetra from EXCEL";
            package.DelayValidation = true;
            package.PackageType = DTSPackageType.DTSDesigner100;
            // Adds the four read-only User variables and the three non-data-flow tasks, handing
            // the task executables back through ref for the constraints below.
            CreatePackage(ref package, ref ExecuteSqlTask, ref ExecuteSQLStoreProcedureTask, ref ExecuteActivexTask, myscript, PackId, InfTy);
            #endregion
            #region Connections
            // The moniker EXCEL creates the source connection manager, whose connection string is
            // then set to the Jet string built above.
            CreateExcelFileConnection(ref package, SrcDatabase_Name, "EXCEL", SrcConnectionString, ref ExcelFileConnectionManager);
            // The moniker OLEDB creates the destination connection manager. CreateDestDbConnection
            // names it "SSIS Connection Manager for Dest SQL", the exact name both Execute SQL
            // tasks point at.
            CreateDestDbConnection(ref package, DestConnectionString, "OLEDB", ref destinationDatabaseConnectionManager);
            #endregion
            #region Dataflow
            // Receives the data flow task, which becomes the middle link of the precedence chain
            // below.
            Executable exe = null;
            // The connection managers, lineage dictionaries, sheet name and InfTy all go in, so
            // the data flow uses the same sheet and column layout that the VBScript prepared.
            CreateDataFlowTask(ref package, ref exe, "DTS.Pipeline.1", "{B551FCA8-23BD-4719-896F-D8F352A5283C}",
                                ref outputColumnLineageIDs,
                                "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}",
                                "{5244B484-7C76-4026-9A01-00928EA81550}",
                                ref derivedLineageIdentifiers,
                                ref managedDerivedCInstance, ref managedOleInstanceDestination, ref ExcelFileConnectionManager, ref destinationDatabaseConnectionManager,
                                SrcDatabase_Name, XlsSheetName, InfTy);
            // Execution order is: ActiveX script, then the delete of earlier rows for this
            // imp_rec_id, then the data flow, then the stored procedure. Each constraint fires
            // only when its predecessor returns Success, so a failed step stops everything after
            // it.
            PrecedenceConstraint pc1 = package.PrecedenceConstraints.Add(ExecuteActivexTask, ExecuteSqlTask);
            pc1.Value = DTSExecResult.Success;
            PrecedenceConstraint pc2 = package.PrecedenceConstraints.Add(ExecuteSqlTask, exe);
            pc2.Value = DTSExecResult.Success;
            PrecedenceConstraint pc3 = package.PrecedenceConstraints.Add(exe, ExecuteSQLStoreProcedureTask);
            pc3.Value = DTSExecResult.Success;

            #endregion
            #region Save
            Application app = new Application();
            // Saves the package definition to the SQL Server named by DestSrvName with empty
            // credentials, so Windows authentication is used. The package is stored here, not
            // executed. Because the protection level is DontSaveSensitive, passwords in the
            // connection strings are not stored in the saved package.
            app.SaveToSqlServer(package, null, DestSrvName, "", "");
            #endregion
            Status = "true";
            }
            catch (Exception)
            {

                // A bare throw keeps the original exception and stack trace; the catch adds no
                // handling of its own.
                throw;
            }
            // Reached only after a successful save, so the value returned is always "true".
            return Status;

        }
        /// <summary>
        /// Adds the variables and the three control-flow tasks. Example with PackId 42: imp_rec_id
        /// is 42, SQLStatement is "Delete from oit_imp_temp where imp_rec_id = 42", StoreProcedure
        /// is "Sp_OIT_IMP 42" and storeProcedure1 is "oit_sp_imp_1 42". The tasks read these
        /// variables at run time, so the saved package is tied to one PackId.
        /// </summary>
        private  static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, ref Executable ExecuteActivexTask, String myscript, Int32 PackId, Int32 InfTy)
        {

            // Each helper wraps its body in a catch that only rethrows, so errors reach the caller
            // of SsisMainExcel unchanged.
            try
            {
                #region Package & Variables
                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId);
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);
                #endregion

                #region Tasks

                // First Execute SQL task: it runs the delete text held in SQLStatement, removing
                // rows left in oit_imp_temp by an earlier run with the same imp_rec_id before the
                // data flow inserts new ones.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost thED = ExecuteSqlTask as TaskHost;
                ExecuteSQLTask DesExecuteSQLTask = thED.InnerObject as ExecuteSQLTask;
                // The connection is referenced by name, so this string must equal the Name set in
                // CreateDestDbConnection.
                DesExecuteSQLTask.Connection = "SSIS Connection Manager for Dest SQL";
                DesExecuteSQLTask.BypassPrepare = false;
                DesExecuteSQLTask.CodePage = 1252;
                // With the Variable source type, SqlStatementSource holds a variable name rather
                // than SQL text; the statement is read from User::SQLStatement at run time.
                DesExecuteSQLTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;

                DesExecuteSQLTask.SqlStatementSource = "SQLStatement";
                // Runs the VBScript built in SsisMainExcel; EntryMethod "Main" must match the
                // Function Main declared in that script text.
                ExecuteActivexTask = package.Executables.Add("STOCK:ActiveXScriptTask");
                TaskHost D1 = ExecuteActivexTask as TaskHost;
                ActiveXScriptTask exefromActivex = D1.InnerObject as ActiveXScriptTask;
                exefromActivex.ScriptingLanguage = "VBScript";
                exefromActivex.ScriptText = myscript;
                exefromActivex.EntryMethod = "Main";
                // Last task in the chain: it calls a stored procedure whose text comes from the
                // variable chosen below by InfTy, again through the named destination connection.
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost thED1 = ExecuteSQLStoreProcedureTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask DesExecuteSQLSPTask = thED1.InnerObject as ExecuteSQLTask;

                DesExecuteSQLSPTask.Connection = "SSIS Connection Manager for Dest SQL";
                DesExecuteSQLSPTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                // InfTy 1 runs Sp_OIT_IMP. Every other value, including 2, runs
                // oit_sp_imp_1.
                if (InfTy == 1)
                {

                    DesExecuteSQLSPTask.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    DesExecuteSQLSPTask.SqlStatementSource = "storeProcedure1";
                
                }
                DesExecuteSQLSPTask.BypassPrepare = false;
                #endregion
            }
            catch (Exception)
            {
                
                throw;
            }

        }
        /// <summary>
        /// Creates the source connection manager from the moniker and connection string and returns
        /// it through the ref parameter; its ID is what the source component's runtime connection
        /// binds to.
        /// </summary>
        private static void CreateExcelFileConnection(ref Package package, String ExcelFileName, String ExcelFileMoniker, String SrcConnectionString, ref ConnectionManager ExcelFileConnectionManager)
        {
            try
            {
                #region Connection Managers
                ExcelFileConnectionManager = package.Connections.Add(ExcelFileMoniker);
                ExcelFileConnectionManager.ConnectionString = SrcConnectionString;
                ExcelFileConnectionManager.Name = "SSIS Connection Manager for Flat Files";
                ExcelFileConnectionManager.Description = "SSIS Connection Manager";
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Creates the destination OLE DB connection manager. Its Name is the key the two Execute
        /// SQL tasks use, and its ID is what the destination component's runtime connection binds
        /// to.
        /// </summary>
        private static void CreateDestDbConnection(ref Package package, String DestConnectionString, String SQLMoniker, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                #region Connections
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for ";
                #endregion
            }
            catch (Exception)
            {
                
                throw;
            }

        }

        /// <summary>
        /// Sets up the Excel source for open-rowset access to the named sheet and declares its
        /// columns by hand: F1 to F4, plus F5 for InfTy 2, each DT_WSTR with length 255. Every
        /// regular output column gets a matching external metadata column and a twin on the error
        /// output with the same type.
        /// </summary>
        private static void ConfigureSourceComponent(ref IDTSComponentMetaData90 srcComponent, ref Package package,
             ref Dictionary<String, int> outputColumnLineageIDs, ref ConnectionManager ExcelFileConnectionManager, String ExcelFileName, String ExcelsheetName,Int32 InfTy)
        {
            try
            {
                #region Source Component

                // Instantiate gives the design-time wrapper. ProvideComponentProperties creates
                // the default outputs: the regular output at index 0 and the error output at index
                // 1, which the column code below indexes directly.
                CManagedComponentWrapper srcDesignTime = srcComponent.Instantiate();
                srcDesignTime.ProvideComponentProperties();
                srcDesignTime.SetComponentProperty("AccessMode", 0/*AM_OPENROWSET*/);  //Data Access Mode
                // Example: sheet name Data becomes the rowset name "Data$".
                srcDesignTime.SetComponentProperty("OpenRowset", ExcelsheetName + "$"); //Name of the Excel Sheet with $ Sign
                //if any connection are exist 
                if (srcComponent.RuntimeConnectionCollection.Count > 0)
                {
                    // Binds the first runtime connection to the Excel connection manager by ID and
                    // by converted object; when the collection is empty, no connection is bound
                    // here.
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = ExcelFileConnectionManager.ID;
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(ExcelFileConnectionManager);
                }

                IDTSOutput90 output = srcComponent.OutputCollection[0];

                IDTSOutputColumn90 outputSourceF1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                // Column names must match the F1, F2 names that Jet assigns under HDR=NO.
                outputSourceF1.Name = "F1";
                // The 0 set here is overwritten below with the ID of the external metadata column
                // created next.
                outputSourceF1.ExternalMetadataColumnID = 0;
                outputSourceF1.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                // A conversion error or truncation in F1 fails the whole component.
                outputSourceF1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputSourceF1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // The external metadata column copies the output column's name and type, and the
                // output column then points to it by ID.
                IDTSExternalMetadataColumn90 ExternalMetadataSourceF1 = output.ExternalMetadataColumnCollection.New();
                ExternalMetadataSourceF1.Name = outputSourceF1.Name;
                ExternalMetadataSourceF1.DataType = outputSourceF1.DataType;
                ExternalMetadataSourceF1.Length = outputSourceF1.Length;
                ExternalMetadataSourceF1.Precision = outputSourceF1.Precision;
                ExternalMetadataSourceF1.CodePage = outputSourceF1.CodePage;
                //mapping each other.
                outputSourceF1.ExternalMetadataColumnID = ExternalMetadataSourceF1.ID;

                //For Error
                IDTSOutputColumn90 outputSourceF1Error = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputSourceF1Error.Name = "F1";
                outputSourceF1Error.ExternalMetadataColumnID = 0;
                // The error-output twin points at the same external column and copies its type, so
                // error rows carry F1 in the same shape.
                outputSourceF1Error.ExternalMetadataColumnID = ExternalMetadataSourceF1.ID;
                outputSourceF1Error.SetDataTypeProperties(ExternalMetadataSourceF1.DataType, ExternalMetadataSourceF1.Length, ExternalMetadataSourceF1.Precision, ExternalMetadataSourceF1.Scale, ExternalMetadataSourceF1.CodePage);


                IDTSOutputColumn90 outputSourceF2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputSourceF2.Name = "F2";
                outputSourceF2.ExternalMetadataColumnID = 1;
                outputSourceF2.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                // F2 is the only source column that ignores conversion errors and truncation; the
                // row continues instead of failing the component.
                outputSourceF2.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                outputSourceF2.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                IDTSExternalMetadataColumn90 ExternalMetadataSourceF2 = output.ExternalMetadataColumnCollection.New();
                ExternalMetadataSourceF2.Name = outputSourceF2.Name;
                ExternalMetadataSourceF2.DataType = outputSourceF2.DataType;
                ExternalMetadataSourceF2.Length = outputSourceF2.Length;
                ExternalMetadataSourceF2.Precision = outputSourceF2.Precision;
                ExternalMetadataSourceF2.Scale = outputSourceF2.Scale;
                //mapping each other.
                outputSourceF2.ExternalMetadataColumnID = ExternalMetadataSourceF2.ID;

                //For Error
                IDTSOutputColumn90 outputSourceF2Error = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputSourceF2Error.Name = "F2";
                outputSourceF2Error.ExternalMetadataColumnID = 1;
                outputSourceF2Error.ExternalMetadataColumnID = ExternalMetadataSourceF2.ID;
                outputSourceF2Error.SetDataTypeProperties(ExternalMetadataSourceF2.DataType, ExternalMetadataSourceF2.Length, ExternalMetadataSourceF2.Precision, ExternalMetadataSourceF2.Scale, ExternalMetadataSourceF2.CodePage);

                IDTSOutputColumn90 outputSourceF3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputSourceF3.Name = "F3";
                outputSourceF3.ExternalMetadataColumnID = 2;
                // Like F1, the F3, F4 and F5 columns fail the component on any error or
                // truncation.
                outputSourceF3.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputSourceF3.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputSourceF3.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                IDTSExternalMetadataColumn90 ExternalMetadataSourceF3 = output.ExternalMetadataColumnCollection.New();
                ExternalMetadataSourceF3.Name = outputSourceF3.Name;
                ExternalMetadataSourceF3.DataType = outputSourceF3.DataType;
                ExternalMetadataSourceF3.Length = outputSourceF3.Length;
                ExternalMetadataSourceF3.Precision = outputSourceF3.Precision;
                ExternalMetadataSourceF3.CodePage = outputSourceF3.CodePage;

                //mapping each other.
                outputSourceF3.ExternalMetadataColumnID = ExternalMetadataSourceF3.ID;


                //For Error
                IDTSOutputColumn90 outputSourceF3Error = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputSourceF3Error.Name = "F3";
                outputSourceF3Error.ExternalMetadataColumnID = 2;
                outputSourceF3Error.ExternalMetadataColumnID = ExternalMetadataSourceF3.ID;
                outputSourceF3Error.SetDataTypeProperties(ExternalMetadataSourceF3.DataType, ExternalMetadataSourceF3.Length, ExternalMetadataSourceF3.Precision, ExternalMetadataSourceF3.Scale, ExternalMetadataSourceF3.CodePage);

                IDTSOutputColumn90 outputSourceF4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                outputSourceF4.Name = "F4";
                outputSourceF4.ExternalMetadataColumnID = 3;
                outputSourceF4.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                outputSourceF4.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputSourceF4.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                IDTSExternalMetadataColumn90 ExternalMetadataSourceF4 = output.ExternalMetadataColumnCollection.New();
                ExternalMetadataSourceF4.Name = outputSourceF4.Name;
                ExternalMetadataSourceF4.DataType = outputSourceF4.DataType;
                ExternalMetadataSourceF4.Length = outputSourceF4.Length;
                ExternalMetadataSourceF4.Precision = outputSourceF4.Precision;
                ExternalMetadataSourceF4.CodePage = outputSourceF4.CodePage;

                //mapping each other.
                outputSourceF4.ExternalMetadataColumnID = ExternalMetadataSourceF4.ID;


                //For Error
                IDTSOutputColumn90 outputSourceF4Error = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                outputSourceF4Error.Name = "F4";
                outputSourceF4Error.ExternalMetadataColumnID = 3;
                // For F4 the type is copied before the external ID is assigned; both values come
                // from the same external column, so the order makes no difference.
                outputSourceF4Error.SetDataTypeProperties(ExternalMetadataSourceF4.DataType, ExternalMetadataSourceF4.Length, ExternalMetadataSourceF4.Precision, ExternalMetadataSourceF4.Scale, ExternalMetadataSourceF4.CodePage);
                outputSourceF4Error.ExternalMetadataColumnID = ExternalMetadataSourceF4.ID;


                // F5 exists only for InfTy 2, matching the Att_id header cell and the att_id
                // derived column.
                if (InfTy == 2)
                {
                    IDTSOutputColumn90 outputSourceF5 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    outputSourceF5.Name = "F5";
                    outputSourceF5.ExternalMetadataColumnID = 4;
                    outputSourceF5.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                    outputSourceF5.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputSourceF5.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    IDTSExternalMetadataColumn90 ExternalMetadataSourceF5 = output.ExternalMetadataColumnCollection.New();
                    ExternalMetadataSourceF5.Name = outputSourceF5.Name;
                    ExternalMetadataSourceF5.DataType = outputSourceF5.DataType;
                    ExternalMetadataSourceF5.Length = outputSourceF5.Length;
                    ExternalMetadataSourceF5.Precision = outputSourceF5.Precision;
                    ExternalMetadataSourceF5.CodePage = outputSourceF5.CodePage;

                    //mapping each other.
                    outputSourceF5.ExternalMetadataColumnID = ExternalMetadataSourceF5.ID;


                    //For Error
                    IDTSOutputColumn90 outputSourceF5Error = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    outputSourceF5Error.Name = "F5";
                    outputSourceF5Error.ExternalMetadataColumnID = 4;
                    outputSourceF5Error.SetDataTypeProperties(ExternalMetadataSourceF5.DataType, ExternalMetadataSourceF5.Length, ExternalMetadataSourceF5.Precision, ExternalMetadataSourceF5.Scale, ExternalMetadataSourceF5.CodePage);
                    outputSourceF5Error.ExternalMetadataColumnID = ExternalMetadataSourceF5.ID;
                }
                #endregion
            }
            catch (Exception)
            {
                
                throw;
            }

        }
        /// <summary>
        /// Configures the derived column transformation that follows the source. All upstream
        /// columns become read-only inputs, and new output columns are added, each with matching
        /// Expression and FriendlyExpression properties. These columns are imp_rec_id from the
        /// package variable, plus F1 to F4 (and F5 for InfTy 2) under destination-friendly names.
        /// Each new column's lineage ID is recorded with its name in derivedLineageIdentifiers.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref IDTSComponentMetaData90 derivedColumn,
        ref Dictionary<int, String> derivedLineageIdentifiers,Int32 InfTy)
        {
            try
            {
                //Set Derived Column Transformation's properites
                #region Derived Column Properties
                CManagedComponentWrapper derivedColumnWrapper = managedDerivedCInstanceComponent;

                //Cycle through the input columns and set their derived column's attribute
                IDTSInput90 derivedInput = derivedColumn.InputCollection[0];
                IDTSVirtualInput90 virtualInput = derivedInput.GetVirtualInput();
                // Each upstream column is marked UT_READONLY so the expressions below can refer to
                // it by name without altering it.
                foreach (IDTSVirtualInputColumn90 columnEntry in virtualInput.VirtualInputColumnCollection)
                {

                    derivedColumnWrapper.SetUsageType(derivedInput.ID, virtualInput, columnEntry.LineageID, DTSUsageType.UT_READONLY);

                }
                // The default output is renamed and marked as a regular, non-error output; row
                // dispositions are set per column below instead.
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;
                //imp_rec_id
                //Configure the imp_rec_id Column in the standard Derived Column Component
                IDTSOutputColumn90 imp_rec_idCol = derivedColumn.OutputCollection[0].OutputColumnCollection.New();

                imp_rec_idCol.Name = "imp_rec_id";
                // The ExternalMetadataColumnID values 0 to 5 on these derived columns are fixed
                // numbers and are not replaced by real IDs in this method.
                imp_rec_idCol.ExternalMetadataColumnID = 0;
                imp_rec_idCol.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                imp_rec_idCol.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                

                // DT_I4 matches the imp_rec_id variable set from the Int32 PackId; for PackId 42,
                // every imported row gets 42.
                imp_rec_idCol.SetDataTypeProperties(wrap.DataType.DT_I4, 0, 0, 0, 0);

                IDTSCustomProperty90 imp_rec_idColExpression = imp_rec_idCol.CustomPropertyCollection.New();
                imp_rec_idColExpression.Name = "Expression";
                imp_rec_idColExpression.Value = "@[User::imp_rec_id]";

                IDTSCustomProperty90 imp_rec_idColFriendlyExpression = imp_rec_idCol.CustomPropertyCollection.New();
                imp_rec_idColFriendlyExpression.Name = "FriendlyExpression";
                imp_rec_idColFriendlyExpression.Value = "@[User::imp_rec_id]";
                // Indexer assignment: a repeated lineage ID overwrites the stored name instead of
                // throwing.
                derivedLineageIdentifiers[imp_rec_idCol.LineageID] = imp_rec_idCol.Name;
                //F1
                IDTSOutputColumn90 Identity_col = derivedColumn.OutputCollection[0].OutputColumnCollection.New();

                Identity_col.Name = "Identity_col";
                Identity_col.ExternalMetadataColumnID = 1;
                Identity_col.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                Identity_col.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                
                // Identity_col carries F1 unchanged as a 255-character string and ignores
                // conversion and truncation failures.
                Identity_col.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);

                IDTSCustomProperty90 Identity_colExpression = Identity_col.CustomPropertyCollection.New();
                Identity_colExpression.Name = "Expression";
                Identity_colExpression.Value = "F1";

                IDTSCustomProperty90 Identity_colFriendlyExpression = Identity_col.CustomPropertyCollection.New();
                Identity_colFriendlyExpression.Name = "FriendlyExpression";
                Identity_colFriendlyExpression.Value = "F1";
                derivedLineageIdentifiers[Identity_col.LineageID] = Identity_col.Name;

                //F2
                //Configure the Attribute_Type Column in the standard Derived Column Component
                IDTSOutputColumn90 Attribute_TypeCol = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Attribute_TypeCol.Name = "Attribute_Type";
                Attribute_TypeCol.ExternalMetadataColumnID = 2;
                Attribute_TypeCol.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                Attribute_TypeCol.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
               
                // Narrowed to 50 characters from the 255 of F2. Because truncation fails the
                // component, any F2 value longer than 50 stops the data flow; for example, a
                // 60-character type fails the run.
                Attribute_TypeCol.SetDataTypeProperties(wrap.DataType.DT_WSTR, 50, 0, 0, 0);
                IDTSCustomProperty90 Attribute_TypeColExpression = Attribute_TypeCol.CustomPropertyCollection.New();
                Attribute_TypeColExpression.Name = "Expression";
                Attribute_TypeColExpression.Value = "F2";

                IDTSCustomProperty90 Attribute_TypeColFriendlyExpression = Attribute_TypeCol.CustomPropertyCollection.New();
                Attribute_TypeColFriendlyExpression.Name = "FriendlyExpression";
                Attribute_TypeColFriendlyExpression.Value = "F2";
                derivedLineageIdentifiers[Attribute_TypeCol.LineageID] = Attribute_TypeCol.Name;

                //F3
                //Configure the Attribute_Value Column in the standard Derived Column Component
                IDTSOutputColumn90 Attribute_ValueCol = derivedColumn.OutputCollection[0].OutputColumnCollection.New();

                Attribute_ValueCol.Name = "Attribute_Value";
                Attribute_ValueCol.ExternalMetadataColumnID = 3;
                Attribute_ValueCol.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                Attribute_ValueCol.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
               
                // Attribute_Value is 250 long, five shorter than F3, but truncation is ignored, so
                // a longer value does not fail the component.
                Attribute_ValueCol.SetDataTypeProperties(wrap.DataType.DT_WSTR, 250, 0, 0, 0);

                IDTSCustomProperty90 Attribute_ValueColExpression = Attribute_ValueCol.CustomPropertyCollection.New();
                Attribute_ValueColExpression.Name = "Expression";
                Attribute_ValueColExpression.Value = "F3";

                IDTSCustomProperty90 Attribute_ValueColFriendlyExpression = Attribute_ValueCol.CustomPropertyCollection.New();
                Attribute_ValueColFriendlyExpression.Name = "FriendlyExpression";
                Attribute_ValueColFriendlyExpression.Value = "F3";
                derivedLineageIdentifiers[Attribute_ValueCol.LineageID] = Attribute_ValueCol.Name;

                //F4
                //Configure the Query_Flg Column in the standard Derived Column Component
                IDTSOutputColumn90 Query_FlgCol = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Query_FlgCol.Name = "Query_Flg";
                Query_FlgCol.ExternalMetadataColumnID = 4;
                Query_FlgCol.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                Query_FlgCol.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                
                // Query_Flg is a one-character DT_STR in code page 1252 built from the wide F4
                // column; errors and truncation are ignored, so longer flags do not fail the
                // component.
                Query_FlgCol.SetDataTypeProperties(wrap.DataType.DT_STR, 1, 0, 0, 1252);

                IDTSCustomProperty90 Query_FlgColExpression = Query_FlgCol.CustomPropertyCollection.New();
                Query_FlgColExpression.Name = "Expression";
                Query_FlgColExpression.Value = "F4";

                IDTSCustomProperty90 Query_FlgColFriendlyExpression = Query_FlgCol.CustomPropertyCollection.New();
                Query_FlgColFriendlyExpression.Name = "FriendlyExpression";
                Query_FlgColFriendlyExpression.Value = "F4";
                derivedLineageIdentifiers[Query_FlgCol.LineageID] = Query_FlgCol.Name;
                //att_id
                if (InfTy == 2)
                {

                    // att_id is added only for InfTy 2, from F5, and fails the component on errors
                    // or truncation.
                    IDTSOutputColumn90 att_idCol = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    att_idCol.Name = "att_id";
                    att_idCol.ExternalMetadataColumnID = 5;
                    att_idCol.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    att_idCol.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                  
                    att_idCol.SetDataTypeProperties(wrap.DataType.DT_WSTR, 255, 0, 0, 0);
                    IDTSCustomProperty90 att_idColExpression = att_idCol.CustomPropertyCollection.New();
                    att_idColExpression.Name = "Expression";
                    att_idColExpression.Value = "F5";

                    IDTSCustomProperty90 att_idColFriendlyExpression = att_idCol.CustomPropertyCollection.New();
                    att_idColFriendlyExpression.Name = "FriendlyExpression";
                    att_idColFriendlyExpression.Value = "F5";
                    derivedLineageIdentifiers[att_idCol.LineageID] = att_idCol.Name;
                
                }



                #endregion

            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Binds the OLE DB destination to oit_imp_temp, reads that table's columns, selects only
        /// the derived column outputs and maps them to table columns by name. ReinitializeMetaData
        /// needs an open connection, so the destination database must be reachable while the
        /// package is being built.
        /// </summary>
        private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref IDTSComponentMetaData90 destinationComponent,
          ref Package package, ref Dictionary<int, String> derivedLineageIdentifiers, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                #region Configure destination Component
                CManagedComponentWrapper oleDestinationdWrapper = managedOleInstanceDestinationComponent;


                //Configure the Connection in the OLE DB Destination
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                // Binds the first runtime connection to the destination connection manager by ID
                // and converted object; AcquireConnections below opens it.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = Microsoft.SqlServer.Dts.Runtime.DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
                // This is the same table the SQLStatement variable deletes from, so each run
                // removes earlier rows with this imp_rec_id before loading new ones.
                oleDestinationdWrapper.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                // Opens the destination so ReinitializeMetaData can load oit_imp_temp's columns
                // into the input's external metadata; the name lookups below depend on those
                // columns.
                oleDestinationdWrapper.AcquireConnections(null);
                oleDestinationdWrapper.ReinitializeMetaData();
              
                //The inputs have now changed due to the design time validation, get references to the new ones
                IDTSInput90 destinationInput = destinationComponent.InputCollection[0];
                IDTSVirtualInput90 destinationVirtualInput = destinationInput.GetVirtualInput();
               
                foreach (IDTSVirtualInputColumn90 virtualInputColumn in destinationVirtualInput.VirtualInputColumnCollection)
                {
                  
                    // Only columns whose lineage IDs are in derivedLineageIdentifiers are
                    // selected, so the raw F1 to F5 columns passing through the derived column
                    // step are not sent to the table.
                    if (derivedLineageIdentifiers.ContainsKey(virtualInputColumn.LineageID))
                    {
                        oleDestinationdWrapper.SetUsageType(destinationInput.ID, destinationVirtualInput, virtualInputColumn.LineageID, DTSUsageType.UT_READONLY);
                    }

                }
                //Map the new Derived Column output to the columns in the destination
                #region Source Destination Mapping
                foreach (IDTSInputColumn90 inputColumn in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                     
                    // Mapping is by upper-cased input name, and for three columns the table name
                    // differs: Attribute_Type goes to att_catg, Query_Flg to att_type and
                    // Attribute_Value to att_value. Each target is looked up through
                    // VELTEVIKSsis_SQL.GetByName on the external metadata.
                    if (inputColumn.Name.ToUpper() == "IMP_REC_ID")
                    {
                        IDTSExternalMetadataColumn90 imp_rec_id = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, imp_rec_id.ID);

                    }
                    if (inputColumn.Name.ToUpper() == "ATTRIBUTE_TYPE")
                    {
                        IDTSExternalMetadataColumn90 att_catg = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, att_catg.ID);

                    }
                    if (inputColumn.Name.ToUpper() == "QUERY_FLG")
                    {
                        IDTSExternalMetadataColumn90 att_type = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, att_type.ID);

                    }
                    if (inputColumn.Name.ToUpper() == "IDENTITY_COL")
                    {
                        IDTSExternalMetadataColumn90 identity_col = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, identity_col.ID);

                    }
                    if (inputColumn.Name.ToUpper() == "ATTRIBUTE_VALUE")
                    {
                        IDTSExternalMetadataColumn90 att_value = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, att_value.ID);

                    }
                    // An ATT_ID input exists only when InfTy is 2, so in other layouts this branch
                    // never matches and the table's att_id column stays unmapped.
                    if (inputColumn.Name.ToUpper() == "ATT_ID")
                    {
                        IDTSExternalMetadataColumn90 att_id = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        oleDestinationdWrapper.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, att_id.ID);

                    }
                }
                #endregion

                // Closes the connection opened by AcquireConnections once metadata loading and
                // mapping are done.
                oleDestinationdWrapper.ReleaseConnections();
                #endregion
            }
            catch (Exception)
            {
                
                throw;
            }
        }
    }
}
