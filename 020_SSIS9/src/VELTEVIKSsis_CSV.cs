/*
 * Builds an SSIS package that loads a comma-delimited text file into the oit_imp_temp table and
 * runs an import stored procedure, then saves the package to the destination SQL Server.
 * SsisMainCSV first adds package variables and two Execute SQL tasks, then the flat-file and OLE
 * DB connection managers, then the data flow. Success constraints chain them so the delete task,
 * the data flow and the procedure task run in that order. The configure methods set up a flat-file
 * source, a derived-column step and a destination bound to [dbo].[oit_imp_temp], and InfTy 2
 * switches the file layout from four fields to five. The derived-column step records the lineage
 * IDs of its new columns in a dictionary, and the destination step uses that dictionary to choose
 * which columns to load.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Runtime;
using RuntimeWrapper = Microsoft.SqlServer.Dts.Runtime.Wrapper;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
namespace SSIS9
{
    public partial class VELTEVIKSsis_CSV
    {
        /// <summary>
        /// Empty instance constructor; every method in this class is static and builds a fresh
        /// Package on each call, so no state is kept between calls.
        /// </summary>
        public VELTEVIKSsis_CSV()
        {
        }
        /// <summary>
        /// Assembles the whole package and saves it under Pack_Name to the destination server, then
        /// returns the string "true". Any failure on the way is rethrown to the caller, so there is
        /// no other return value. The destination server, login and password serve twice: in the
        /// OLE DB connection string the package uses at run time, and as the credentials for saving
        /// the package. InfTy is passed to every step that depends on the file layout.
        /// </summary>
        public static string SsisMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd,int InfTy)
        {

            // The new package; every task, variable and connection manager below is added to its
            // collections.
            Package package = null;
            // Filled through ref by CreatePackage with the task that deletes this import id's
            // earlier rows before loading; it is the start of the precedence chain.
            Executable ExecuteSqlTask = null;
            // Filled by CreatePackage with the task that runs the import stored procedure once the
            // data flow has finished successfully.
            Executable ExecuteProTask = null;
            // The data flow task, filled by CreateDataFlowTask and placed between the two SQL
            // tasks by the precedence constraints below.
            Executable executable = null;
            // Connection managers are created by the Create...Connection methods and then handed
            // on by ref to the data flow setup, which needs their IDs to bind component runtime
            // connections.
            ConnectionManager cnnSourceFlatFile = null;
            ConnectionManager cnnOleDB = null;
            // Name-keyed lineage ID map, passed by ref into the data flow setup together with the
            // derived-column map below.
            Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
            // Maps each lineage ID of a column the derived-column step adds to that column's name;
            // the destination step selects and maps only input columns whose lineage ID is a key
            // here.
            Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
            List<string> reference = new List<string>();
            // The SrcDatabase_Name argument carries the CSV file path in this method; it becomes
            // the flat-file connection manager's connection string.
            string flatFileName = SrcDatabase_Name;
            // Create the destination connection
            string DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + (string.IsNullOrEmpty(DestUsrName) ? ";Integrated Security=SSPI" : "") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + DestPwd + ";User ID=" + DestUsrName + ";";
            // Design-time wrappers for the derived-column and destination components; they start
            // null and are passed by ref so the data flow setup can fill and use them.
            CManagedComponentWrapper managedDerivedCInstanceComponent = null;
            CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
            PrecedenceConstraint pcDtr;
            PrecedenceConstraint packageConstraint;
            // Only ever set to "true"; it is assigned after the save succeeds, so reaching the
            // return means the package was stored.
            String stReturn;

            // Creation order matters: the SQL tasks and the data flow must exist before the
            // precedence constraints can link them, and both connection managers must exist before
            // the data flow setup binds components to them.
            try
            {
                package = new Package();
                package.Name = Pack_Name;
                package.CreationDate = DateTime.Now;
                package.Description = "Import to nordetra from CSV";
                package.DelayValidation = true;
                package.PackageType = Microsoft.SqlServer.Dts.Runtime.DTSPackageType.DTSDesigner100;
                // Runs first so the User variables exist: the two SQL tasks read their statements
                // from them and the derived column reads imp_rec_id.
                CreatePackage(package, ref ExecuteSqlTask, ref ExecuteProTask, PackId, InfTy);
                // Creates the file connection and its four or five column definitions, chosen by
                // InfTy; the manager comes back through the ref argument for the source component.
                CreateFlatFileConnection(package, flatFileName, "FLATFILE", ref  cnnSourceFlatFile, InfTy);
                // When DestUsrName is empty the connection string asks for Windows authentication;
                // the password and user fields are appended in every case, e.g. with server S,
                // database D and no user it reads "Data Source=S;Initial Catalog=D;Integrated
                // Security=SSPI;Provider=SQLOLEDB.1;Auto Translate=false;Password=;User ID=;".
                CreateDestDbConnection(package, DestConnectionString, ref cnnOleDB, "OLEDB");
                // Adding Data Flow task to the package
                CreateDataFlowTask(package, ref executable, "DTS.Pipeline.1", "{90C7770B-DE7C-435E-880E-E718C92C0573}",
                    ref outputColumnLineageIDs, "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}", "{5244B484-7C76-4026-9A01-00928EA81550}", ref derivedLineageIdentifiers,
                    ref managedDerivedCInstanceComponent, ref managedOleInstanceDestinationComponent, ref cnnSourceFlatFile, ref cnnOleDB,InfTy);
                // A Success constraint starts the data flow only after the delete task succeeds;
                // if the delete fails, neither the load nor the procedure runs.
                pcDtr = package.PrecedenceConstraints.Add(ExecuteSqlTask, executable);
                pcDtr.Value = Microsoft.SqlServer.Dts.Runtime.DTSExecResult.Success;
                // Second link of the chain: the procedure task starts only after the data flow
                // succeeds, so a failed load leaves the procedure unrun.
                packageConstraint = package.PrecedenceConstraints.Add(executable, ExecuteProTask);
                packageConstraint.Value = Microsoft.SqlServer.Dts.Runtime.DTSExecResult.Success;
                // The package is only stored here and is not run; running it is left to whoever
                // loads it from the server.
                Microsoft.SqlServer.Dts.Runtime.Application sqlExeApp = new Microsoft.SqlServer.Dts.Runtime.Application();

                // Saves to the server named by DestSrvName under Pack_Name, signing in with the
                // destination login and password; a null events argument means no save events are
                // reported.
                sqlExeApp.SaveToSqlServerAs(package, null, Pack_Name, DestSrvName, DestUsrName, DestPwd);
                stReturn = "true";
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception unchanged with its original stack trace;
                // every method in this class handles errors the same way.
                throw;
            }
            return stReturn;
        }

        /// <summary>
        /// Declares the package variables and the two Execute SQL tasks. Each task reads its SQL
        /// text from the variable named in SqlStatementSource, so the variable names and those
        /// strings must match exactly. Both tasks refer to their connection by the Name that
        /// CreateDestDbConnection gives the OLE DB manager.
        /// </summary>
        private static void CreatePackage(Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, int PackId, int InfTy)
        {
            TaskHost taskHost, taskHost1;
            // The variables are read-only in the User namespace and hold PackId in their SQL text;
            // with PackId 42, SQLStatement holds "Delete from oit_imp_temp where imp_rec_id =
            // 42", StoreProcedure holds "Sp_OIT_IMP 42" and storeProcedure1 holds "oit_sp_imp_1
            // 42".
            try
            {
              
                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id =  " + PackId);
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                
                // First task: clears this import id's rows from oit_imp_temp, so running the
                // package twice for one PackId does not leave the first run's rows behind.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                taskHost = ExecuteSqlTask as TaskHost;
                ExecuteSQLTask executablePro;
                // The stock SQL task is reached through the TaskHost's InnerObject, which exposes
                // the Execute SQL task's own properties.
                executablePro =taskHost.InnerObject as ExecuteSQLTask;
                // The connection is looked up by name, so this string must equal the Name set in
                // CreateDestDbConnection.
                executablePro.Connection = "SSIS Connection Manager for Dest SQL";
                executablePro.BypassPrepare = false;
                // Code page 1252 is the Windows Western European code page used for the task's
                // statement text.
                executablePro.CodePage = 1252;
                // With the Variable source type, SqlStatementSource holds a variable name rather
                // than SQL text; here it names the variable that holds the delete statement.
                executablePro.SqlStatementSourceType = SqlStatementSourceType.Variable;
                executablePro.SqlStatementSource = "SQLStatement";                

                // Second task: runs the import procedure with PackId; the constraints in
                // SsisMainCSV make it run last.
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                taskHost1 = ExecuteSQLStoreProcedureTask as TaskHost;
                ExecuteSQLTask storeProTask = taskHost1.InnerObject as ExecuteSQLTask;               
                // Uses the same destination connection name as the delete task.
                storeProTask.Connection = "SSIS Connection Manager for Dest SQL";
                storeProTask.SqlStatementSourceType = SqlStatementSourceType.Variable;
                // Only InfTy 1 runs Sp_OIT_IMP. Every other value, including 0 and 2, runs
                // oit_sp_imp_1.
                if (InfTy == 1)
                {
                    storeProTask.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    storeProTask.SqlStatementSource = "storeProcedure1";
                }               
                storeProTask.BypassPrepare = false;
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        /// <summary>
        /// Adds the flat-file connection manager for the CSV file at flatFileName and sets its
        /// file-level properties, then has CreateSourceColumns define the column layout. The
        /// manager is returned through the ref argument.
        /// </summary>
        private static void CreateFlatFileConnection(Package package, string flatFileName, string FlatFileMoniker,
            ref ConnectionManager flatFileConnectionManager, int InfTy)
        {
            try
            {
                // The FLATFILE moniker picks the flat-file connection type; for this type the
                // connection string is the file path itself.
                flatFileConnectionManager = package.Connections.Add(FlatFileMoniker);
                flatFileConnectionManager.ConnectionString = flatFileName;
                flatFileConnectionManager.Name = "SSIS Connection Manager for Flat Files";
                flatFileConnectionManager.Description = "SSIS Connection Manager";
                // The first row is read as data, so a header line in the file would be loaded as
                // an ordinary record.
                flatFileConnectionManager.Properties["ColumnNamesInFirstDataRow"].SetValue(flatFileConnectionManager, false);
                flatFileConnectionManager.Properties["Format"].SetValue(flatFileConnectionManager, "Delimited");
                // CRLF ends the header row; the data rows end at the CRLF delimiter of the last
                // column defined in CreateSourceColumns.
                flatFileConnectionManager.Properties["HeaderRowDelimiter"].SetValue(flatFileConnectionManager, "\r\n");
                // Together with TextQualified on each column, double quotes around a field are
                // removed and a comma inside them stays part of the field, e.g. "Red, dark" is
                // read as one value.
                flatFileConnectionManager.Properties["TextQualifier"].SetValue(flatFileConnectionManager, "\"");
                CreateSourceColumns(flatFileConnectionManager, InfTy);

            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Defines the file's columns in order through the native flat-file interface. Every column
        /// except the last ends at a comma, and the last ends at CRLF, which also ends the row:
        /// InfTy 2 gives five fields (Column 0 to Column 4), and any other value gives four (Column
        /// 0 to Column 3).
        /// </summary>
        private static void CreateSourceColumns (ConnectionManager flatFileConnectionManager, int InfTy)
        {
            RuntimeWrapper.IDTSConnectionManagerFlatFile90 conMgrFlatFilewindows;
            // The native flat-file interface behind InnerObject holds the Columns collection that
            // the managed wrapper does not expose directly.
            conMgrFlatFilewindows = flatFileConnectionManager.InnerObject as RuntimeWrapper.IDTSConnectionManagerFlatFile90;
            RuntimeWrapper.IDTSConnectionManagerFlatFileColumn90 fileCol;
            RuntimeWrapper.IDTSName90 columnType;
            try
            {
                // Column 0: a comma-terminated ANSI string of up to 255 characters; ColumnWidth
                // stays 0 because delimited columns have no fixed width.
                fileCol = conMgrFlatFilewindows.Columns.Add();
                // The name is set through the IDTSName90 interface of the same column object;
                // these names are the ones the source output columns and the [Column n] derived
                // expressions use.
                columnType = (RuntimeWrapper.IDTSName90)fileCol;
                columnType.Name = "Column 0";
                fileCol.ColumnDelimiter = ",";
                fileCol.ColumnType = "Delimited";
                fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                fileCol.ColumnWidth = 0;
                fileCol.TextQualified = true;
                fileCol.MaximumWidth = 255;
                fileCol.DataPrecision = 0;
                fileCol.DataScale = 0;
                // Column 1 has the same layout as Column 0: comma-terminated, text-qualified, up
                // to 255 characters.
                fileCol = conMgrFlatFilewindows.Columns.Add();
                columnType = (RuntimeWrapper.IDTSName90)fileCol;
                columnType.Name = "Column 1";
                fileCol.ColumnDelimiter = ",";
                fileCol.ColumnType = "Delimited";
                fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                fileCol.ColumnWidth = 0;
                fileCol.TextQualified = true;
                fileCol.MaximumWidth = 255;
                fileCol.DataPrecision = 0;
                fileCol.DataScale = 0;

                // Column 2 has the same layout again; all three of the first columns exist for
                // every InfTy.
                fileCol = conMgrFlatFilewindows.Columns.Add();
                columnType = (RuntimeWrapper.IDTSName90)fileCol;
                columnType.Name = "Column 2";
                fileCol.ColumnDelimiter = ",";
                fileCol.ColumnType = "Delimited";
                fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                fileCol.ColumnWidth = 0;
                fileCol.TextQualified = true;
                fileCol.MaximumWidth = 255;
                fileCol.DataPrecision = 0;
                fileCol.DataScale = 0;
                // InfTy 2 gives a five-field row, e.g. a,b,c,d,e fills Column 0 to Column 4; any
                // other value expects a,b,c,d.
                if (InfTy==2)
                {
                    // In the five-field layout Column 3 still ends at a comma, with a maximum
                    // width of 50.
                    fileCol = conMgrFlatFilewindows.Columns.Add();
                    columnType = (RuntimeWrapper.IDTSName90)fileCol;
                    columnType.Name = "Column 3";
                    fileCol.ColumnDelimiter = ",";
                    fileCol.ColumnType = "Delimited";
                    fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    fileCol.ColumnWidth = 0;
                    fileCol.TextQualified = true;
                    fileCol.MaximumWidth = 50;
                    fileCol.DataPrecision = 0;
                    fileCol.DataScale = 0;
                    // Column 4 takes the CRLF delimiter, so it is the last field of each row.
                    fileCol = conMgrFlatFilewindows.Columns.Add();
                    columnType = (RuntimeWrapper.IDTSName90)fileCol;
                    columnType.Name = "Column 4";
                    fileCol.ColumnDelimiter = "\r\n";
                    fileCol.ColumnType = "Delimited";
                    fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    fileCol.ColumnWidth = 0;
                    fileCol.TextQualified = true;
                    fileCol.MaximumWidth = 255;
                    fileCol.DataPrecision = 0;
                    fileCol.DataScale = 0;
                   
                }
                else 
                {
                    // In the four-field layout Column 3 ends at CRLF and closes the row; a fifth
                    // comma-separated value would be read as part of Column 3's text.
                    fileCol = conMgrFlatFilewindows.Columns.Add();
                    columnType = (RuntimeWrapper.IDTSName90)fileCol;
                    columnType.Name = "Column 3";
                    fileCol.ColumnDelimiter = "\r\n";
                    fileCol.ColumnType = "Delimited";
                    fileCol.DataType = Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR;
                    fileCol.ColumnWidth = 0;
                    fileCol.TextQualified = true;
                    fileCol.MaximumWidth = 50;
                    fileCol.DataPrecision = 0;
                    fileCol.DataScale = 0;
                    fileCol.ColumnDelimiter = "\r\n";
                }               

            }
            catch(Exception ex)
            {
                throw;
            }
         }
        /// <summary>
        /// Adds the OLE DB connection manager for the destination database. Its Name is the string
        /// both Execute SQL tasks use as their Connection, so renaming it here means changing those
        /// tasks too.
        /// </summary>
        private static void CreateDestDbConnection(Package package, string DestConnectionString, ref ConnectionManager destinationDatabaseConnectionManager, string SQLMoniker)
        {
            
            try
            {
                // The OLEDB moniker chooses the OLE DB connection type; the connection string
                // built in SsisMainCSV also names the SQLOLEDB provider.
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for ";
            }
            catch(Exception ex)
            {
                throw;
            }
         }
        /// <summary>
        /// Sets up a flat-file source component: it creates the design-time instance, binds it to
        /// the flat-file manager and adds, for each file field, one output column with a matching
        /// external metadata column. That is four columns, or five when InfTy is 2. Column 0
        /// ignores errors and truncation, Columns 1, 2 and 4 fail the component on both, and Column
        /// 3 fails on errors but ignores truncation.
        /// </summary>
        private static void ConfigureSourceComponent(ref IDTSComponentMetaData90 srcComponent, Package package, ref Dictionary<string, int> outputColumnLineageIDs,
            ref ConnectionManager flatFileConnectionManager, int InfTy)
        {
            CManagedComponentWrapper managedSourceInstanceComponent;
            IDTSExternalMetadataColumn90 extMetaColumn0;
            IDTSExternalMetadataColumn90 extMetaColumn1;
            IDTSExternalMetadataColumn90 extMetaColumn2;
            IDTSExternalMetadataColumn90 extMetaColumn3;
            IDTSExternalMetadataColumn90 extMetaColumn4;
          
            IDTSOutput90 ExecOutput;
            IDTSOutputColumn90 errorOutputColumn;
            IDTSOutputColumn90 col;
            IDTSOutputColumn90 col1;
            IDTSOutputColumn90 col2;
            IDTSOutputColumn90 col3;
            IDTSOutputColumn90 col4;

            try
            {              
                // Instantiate and ProvideComponentProperties come first because they create the
                // outputs, the error output and the runtime connection slot that the lines below
                // index.
                managedSourceInstanceComponent = srcComponent.Instantiate();
                managedSourceInstanceComponent.ProvideComponentProperties();
                // Runtime connection 0 gets both the manager's ID and its 90-level wrapper from
                // DtsConvert, so the component reads from the flat-file manager.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = flatFileConnectionManager.ID;
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(flatFileConnectionManager);
                // Output 0 is the regular data output; output 1, used for the error column below,
                // is the error output.
                ExecOutput = srcComponent.OutputCollection[0];
                // Column 0 is a Unicode string of 255 characters with code page 0, as Unicode
                // types require; the other source columns are 1252 ANSI strings.
                col = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                {
                    col.Name = "Column 0";
                    // This placeholder ID is replaced at the end of the block by the ID of the
                    // external column created for it.
                    col.ExternalMetadataColumnID = 0;
                    col.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    // FastParse false keeps the standard locale-aware parsing routines;
                    // UseBinaryFormat false reads the field as text.
                    IDTSCustomProperty90 fastParse = col.CustomPropertyCollection.New();
                    fastParse.Name = "FastParse";
                    fastParse.Value = false;
                    IDTSCustomProperty90 useBinaryFormat = col.CustomPropertyCollection.New();
                    useBinaryFormat.Name = "UseBinaryFormat";
                    useBinaryFormat.Value = false;
                    // With ignore-failure, a row whose Column 0 fails conversion or is too long
                    // carries on instead of stopping the data flow.
                    col.ErrorRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    col.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    // Each output column gets an external metadata column that copies its name,
                    // type, length, precision and code page, and the two are then linked by ID.
                    extMetaColumn0 = ExecOutput.ExternalMetadataColumnCollection.New();
                    extMetaColumn0.Name = col.Name;
                    extMetaColumn0.DataType = col.DataType;
                    extMetaColumn0.Length = col.Length;
                    extMetaColumn0.Precision = col.Precision;
                    extMetaColumn0.CodePage = col.CodePage;
                    col.ExternalMetadataColumnID = extMetaColumn0.ID;
                };


                // The error output column on output 1 is a DT_TEXT in code page 1252 that receives
                // the text of rows the source could not read.
                errorOutputColumn = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                errorOutputColumn.Name = "SRC FILE ERROR OUTPUT COLUMN";
                errorOutputColumn.ExternalMetadataColumnID = 0;
                errorOutputColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_TEXT, 0, 0, 0, 1252);

            
                // Column 1 is an ANSI string of 50 characters; a longer value or a conversion
                // error fails the component and stops the load.
                col1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                {
                    col1.Name = "Column 1";
                    col1.ExternalMetadataColumnID = 1;
                    col1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 50, 0, 0, 1252);
                    IDTSCustomProperty90 fastParse1 = col1.CustomPropertyCollection.New();
                    fastParse1.Name = "FastParse";
                    fastParse1.Value = false;
                    col1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    col1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    extMetaColumn1 = ExecOutput.ExternalMetadataColumnCollection.New();
                    extMetaColumn1.Name = col1.Name;
                    extMetaColumn1.DataType = col1.DataType;
                    extMetaColumn1.CodePage = col1.CodePage;
                    extMetaColumn1.Length = col1.Length;
                    extMetaColumn1.Scale = col1.Scale;
                    extMetaColumn1.Precision = col1.Precision;
                    col1.ExternalMetadataColumnID = extMetaColumn1.ID;
                };

                // Column 2 is an ANSI string of 255 characters and also fails the component on
                // errors or truncation.
                col2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                {
                    col2.Name = "Column 2";
                    col2.ExternalMetadataColumnID = 2;
                    col2.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    col2.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    col2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                    IDTSCustomProperty90 fastParse2 = col2.CustomPropertyCollection.New();
                    fastParse2.Name = "FastParse";
                    fastParse2.Value = false;
                    extMetaColumn2 = ExecOutput.ExternalMetadataColumnCollection.New();
                    extMetaColumn2.Name = col2.Name;
                    extMetaColumn2.DataType = col2.DataType;
                    extMetaColumn2.Length = col2.Length;
                    extMetaColumn2.Precision = col2.Precision;
                    extMetaColumn2.CodePage = col2.CodePage;
                    col2.ExternalMetadataColumnID = extMetaColumn2.ID;
                };

                // Column 3 is an ANSI string of 50 characters: conversion errors fail the
                // component, but an over-long value is passed on instead of failing.
                col3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                {
                    col3.Name = "Column 3";
                    col3.ExternalMetadataColumnID = 3;  
                    col3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 50, 0, 0, 1252);
                    col3.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    col3.TruncationRowDisposition = DTSRowDisposition.RD_IgnoreFailure;
                    IDTSCustomProperty90 fastParse3 = col3.CustomPropertyCollection.New();
                    fastParse3.Name = "FastParse";
                    fastParse3.Value = false;
                    extMetaColumn3 = ExecOutput.ExternalMetadataColumnCollection.New();
                    extMetaColumn3.Name = col3.Name;
                    extMetaColumn3.DataType = col3.DataType;
                    extMetaColumn3.Length = col3.Length;
                    extMetaColumn3.Precision = col3.Precision;
                    extMetaColumn3.CodePage = col3.CodePage;
                    col3.ExternalMetadataColumnID = extMetaColumn3.ID;
                };

                // Column 4 exists only in the five-field layout, so it is added only for InfTy 2,
                // matching CreateSourceColumns.
                if (InfTy==2)
                {
                    col4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    {
                        col4.Name = "Column 4";
                        col4.ExternalMetadataColumnID = 4;                    
                        col4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                        col4.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                        col4.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                        IDTSCustomProperty90 fastParse4 = col4.CustomPropertyCollection.New();
                        fastParse4.Name = "FastParse";
                        fastParse4.Value = false;                        
                        extMetaColumn4 = ExecOutput.ExternalMetadataColumnCollection.New();
                        extMetaColumn4.Name = col4.Name;
                        extMetaColumn4.DataType = col4.DataType;
                        extMetaColumn4.Length = col4.Length;
                        extMetaColumn4.Precision = col4.Precision;
                        extMetaColumn4.CodePage = col4.CodePage;
                        col4.ExternalMetadataColumnID = extMetaColumn4.ID;
                    } ;                
                }
               
                return;

            }
            catch (Exception ex)
            {
                throw;

            }
        }
        /// <summary>
        /// Configures a derived-column component whose design-time instance is passed in. It reads
        /// all upstream columns and adds output columns whose expressions copy a file column or the
        /// imp_rec_id variable into a named, typed column. The mapping is: imp_rec_id from the
        /// variable, Source_db_id_col from Column 0, Attribute_Type from Column 1, Attribute_Value
        /// from Column 2, Query_flg from Column 3, and att_id from Column 4 for InfTy 2. Each new
        /// column's lineage ID and name go into derivedLineageIdentifiers.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref IDTSComponentMetaData90 derivedColumn,
            ref Dictionary<int, string> derivedLineageIdentifiers,int InfTy)
        {
            IDTSOutput90 output;
            IDTSInput90 input;
            IDTSOutputColumn90 addedColumn;
            IDTSOutputColumn90 addedColumn1;
            IDTSOutputColumn90 addedColumn2;
            IDTSOutputColumn90 addedColumn3;
            IDTSOutputColumn90 addedColumn4;
            IDTSOutputColumn90 addedColumn5;
            IDTSCustomProperty90 addedColumnProperty;
            IDTSCustomProperty90 addedColumnProperty1;
            IDTSCustomProperty90 addedColumnProperty2;
            IDTSCustomProperty90 addedColumnProperty3;
            IDTSCustomProperty90 addedColumnProperty4;
            IDTSCustomProperty90 addedColumnProperty5;

            try
            {
                // The DerivedColumn has an output, which needs to be initialized.
                input = derivedColumn.InputCollection[0];
                // Every upstream column is marked read-only so that the expressions below can
                // refer to it by name, e.g. [Column 2].
                IDTSVirtualInput90 vInput = input.GetVirtualInput();
                foreach (IDTSVirtualInputColumn90 vColumn in vInput.VirtualInputColumnCollection)
                {
                    managedDerivedCInstanceComponent.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // Output 0 gets a fixed name and description; RD_NotUsed at output level leaves
                // error and truncation handling to each added column.
                output = derivedColumn.OutputCollection[0];
                output.Name = "Derived Column Output";
                output.Description = "Default Output of the Derived Column Transformation";
                output.ExclusionGroup = 1;
                output.DeleteOutputOnPathDetached = false;
                output.Dangling = false;
                output.IsErrorOut = false;
                output.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_NotUsed;
                output.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_NotUsed;
                //Create Output Columns
                derivedColumn.ValidateExternalMetadata = false;
                // imp_rec_id is a 4-byte integer taken from the User::imp_rec_id variable, so
                // every row carries the PackId the package was built for; with PackId 42, each row
                // gets 42.
                addedColumn = output.OutputColumnCollection.New();
                {
                    addedColumn.Name = "imp_rec_id";
                    addedColumn.ExternalMetadataColumnID = 0;
                    addedColumn.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    addedColumn.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                    addedColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                    {
                        // Expression and FriendlyExpression get the same text for every column
                        // this method adds.
                        addedColumnProperty = addedColumn.CustomPropertyCollection.New();
                        addedColumnProperty.Name = "Expression";
                        addedColumnProperty.Value = "@[User::imp_rec_id]";
                        {
                            addedColumnProperty1 = addedColumn.CustomPropertyCollection.New();
                            addedColumnProperty1.Name = "FriendlyExpression";
                            addedColumnProperty1.Value = "@[User::imp_rec_id]";
                            // Recording the lineage ID as soon as the column exists is what lets
                            // the destination tell these columns apart from the source columns
                            // that also reach it.
                            derivedLineageIdentifiers[addedColumn.LineageID] = addedColumn.Name;
                            {

                                // Source_db_id_col is a 255-character Unicode string copied from
                                // Column 0, the same type and length that the source gives Column
                                // 0.
                                addedColumn1 = output.OutputColumnCollection.New();
                                {
                                    addedColumn1.Name = "Source_db_id_col";
                                    addedColumn1.ExternalMetadataColumnID = 1;
                                    // Errors and truncation are ignored here, so a bad value does
                                    // not stop the row.
                                    addedColumn1.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                    addedColumn1.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                    addedColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                                    {
                                        addedColumnProperty2 = addedColumn1.CustomPropertyCollection.New();
                                        addedColumnProperty2.Name = "Expression";
                                        addedColumnProperty2.Value = "[Column 0]";
                                        {
                                            addedColumnProperty3 = addedColumn1.CustomPropertyCollection.New();
                                            addedColumnProperty3.Name = "FriendlyExpression";
                                            addedColumnProperty3.Value = "[Column 0]";
                                            derivedLineageIdentifiers[addedColumn1.LineageID] = addedColumn1.Name;
                                            {

                                                // Attribute_Type is a 50-character Unicode string
                                                // copied from Column 1, with errors and truncation
                                                // ignored.
                                                addedColumn2 = output.OutputColumnCollection.New();
                                                {
                                                    addedColumn2.Name = "Attribute_Type";
                                                    addedColumn2.ExternalMetadataColumnID = 2;
                                                    addedColumn2.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                                    addedColumn2.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                                    addedColumn2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                                                    {
                                                        addedColumnProperty4 = addedColumn2.CustomPropertyCollection.New();
                                                        addedColumnProperty4.Name = "Expression";
                                                        addedColumnProperty4.Value = "[Column 1]";
                                                        {
                                                            addedColumnProperty5 = addedColumn2.CustomPropertyCollection.New();
                                                            addedColumnProperty5.Name = "FriendlyExpression";
                                                            addedColumnProperty5.Value = "[Column 1]";
                                                            derivedLineageIdentifiers[addedColumn2.LineageID] = addedColumn2.Name;
                                                            {

                                                                // Attribute_Value is a 250-character Unicode string
                                                                // from Column 2; Column 2 allows 255 characters in
                                                                // the source, and truncation to 250 is ignored
                                                                // rather than failing.
                                                                addedColumn3 = output.OutputColumnCollection.New();
                                                                {
                                                                    addedColumn3.Name = "Attribute_Value";
                                                                    addedColumn3.ExternalMetadataColumnID = 3;
                                                                    addedColumn3.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                                                    addedColumn3.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                                                    addedColumn3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                                                                    {
                                                                        addedColumnProperty4 = addedColumn3.CustomPropertyCollection.New();
                                                                        addedColumnProperty4.Name = "Expression";
                                                                        addedColumnProperty4.Value = "[Column 2]";
                                                                        {
                                                                            addedColumnProperty5 = addedColumn3.CustomPropertyCollection.New();
                                                                            addedColumnProperty5.Name = "FriendlyExpression";
                                                                            addedColumnProperty5.Value = "[Column 2]";
                                                                            derivedLineageIdentifiers[addedColumn3.LineageID] = addedColumn3.Name;
                                                                            {

                                                                                // Query_flg is a single ANSI character from Column
                                                                                // 3: a conversion error fails the component, but a
                                                                                // longer value such as "Yes" does not fail on
                                                                                // truncation.
                                                                                addedColumn4 = output.OutputColumnCollection.New();
                                                                               
                                                                                {
                                                                                    addedColumn4.Name = "Query_flg";
                                                                                    addedColumn4.ExternalMetadataColumnID = 4;
                                                                                    addedColumn4.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                                                                                    addedColumn4.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_IgnoreFailure;
                                                                                    addedColumn4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                                                                                    {
                                                                                        addedColumnProperty4 = addedColumn4.CustomPropertyCollection.New();
                                                                                        addedColumnProperty4.Name = "Expression";
                                                                                        addedColumnProperty4.Value = "[Column 3]";
                                                                                        {
                                                                                            addedColumnProperty5 = addedColumn4.CustomPropertyCollection.New();
                                                                                            addedColumnProperty5.Name = "FriendlyExpression";
                                                                                            addedColumnProperty5.Value = "[Column 3]";
                                                                                            derivedLineageIdentifiers[addedColumn4.LineageID] = addedColumn4.Name;
                                                                                            // Only InfTy 2 adds att_id, because [Column 4]
                                                                                            // exists upstream only in the five-field layout.
                                                                                            if (InfTy==2)
                                                                                            {
                                                                                                // att_id is a 255-character Unicode string copied
                                                                                                // from Column 4 and fails the component on errors or
                                                                                                // truncation.
                                                                                                addedColumn5 = output.OutputColumnCollection.New();
                                                                                                addedColumn5.Name = "att_id";
                                                                                                addedColumn5.ExternalMetadataColumnID = 4;
                                                                                                addedColumn5.ErrorRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                                                                                                addedColumn5.TruncationRowDisposition = Microsoft.SqlServer.Dts.Pipeline.Wrapper.DTSRowDisposition.RD_FailComponent;
                                                                                                addedColumn5.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                                                                                                {
                                                                                                    addedColumnProperty = addedColumn5.CustomPropertyCollection.New();
                                                                                                    addedColumnProperty.Name = "Expression";
                                                                                                    addedColumnProperty.Value = "[Column 4]";
                                                                                                    {
                                                                                                        addedColumnProperty1 = addedColumn5.CustomPropertyCollection.New();
                                                                                                        addedColumnProperty1.Name = "FriendlyExpression";
                                                                                                        addedColumnProperty1.Value = "[Column 4]";
                                                                                                        derivedLineageIdentifiers[addedColumn5.LineageID] = addedColumn5.Name;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Binds the destination component to the OLE DB manager, points it at [dbo].[oit_imp_temp]
        /// and reads that table's columns. It then selects the derived columns and maps each one to
        /// a table column by name: imp_rec_id to imp_rec_id, Source_db_id_col to identity_col,
        /// Attribute_Type to att_catg, Attribute_Value to att_value, Query_flg to att_type and
        /// att_id to att_id. The design-time instance must already exist when this is called.
        /// </summary>
        private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref IDTSComponentMetaData90 destinationComponent, Package package,
            ref Dictionary<int, string> derivedLineageIdentifiers, ref ConnectionManager destinationDatabaseConnectionManager)
        {

            // A local alias for the wrapper passed by ref; calls on it act on the same component
            // instance.
            CManagedComponentWrapper managedInstance = managedOleInstanceDestinationComponent;
            // Runtime connection 0 is bound to the destination manager by ID and by its 90-level
            // wrapper, as in the source setup.
            destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
            destinationComponent.RuntimeConnectionCollection[0].ConnectionManager =
                DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
            // The table name is set before metadata is read, because ReinitializeMetaData reads
            // the columns of this table.
            managedInstance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
            try
            {
                // AcquireConnections opens the database, and ReinitializeMetaData fills the
                // input's external metadata columns from the table. The mapping below looks those
                // columns up, so the server must be reachable and the table must exist when the
                // package is built, not only when it runs.
                managedInstance.AcquireConnections(null);
                managedInstance.ReinitializeMetaData();
            }
            catch (Exception ex)
            {
                throw;
            }

            // Only columns whose lineage ID the derived step recorded are selected; other upstream
            // columns, such as the source's Column 0 to Column 4, stay unselected and are not
            // loaded.
            IDTSInput90 input = destinationComponent.InputCollection[0];
            IDTSVirtualInput90 vInput = input.GetVirtualInput();
            foreach (IDTSVirtualInputColumn90 vColumn in vInput.VirtualInputColumnCollection)
            {
                if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                {
                    managedInstance.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }
            }

            try
            {
                // Names are compared after ToUpper, so case does not matter; e.g. Attribute_Type
                // becomes ATTRIBUTE_TYPE and maps to the att_catg column.
                foreach (IDTSInputColumn90 input_column in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    if (input_column.Name.ToUpper() == "IMP_REC_ID")
                    {
                        // The table column name passed here must exist in oit_imp_temp. Input
                        // columns that match none of the names below stay selected but unmapped.
                        IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        // MapInputColumn links the selected input column to the table column found
                        // by name, using the input's ID, the column's ID and the external column's
                        // ID.
                        managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                    }
                    // Attribute_Type is loaded into att_catg, not into a column with its own name.
                    if (input_column.Name.ToUpper() == "ATTRIBUTE_TYPE")
                    {
                        {
                            IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                            managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                        }
                    }
                    // Query_flg is loaded into att_type.
                    if (input_column.Name.ToUpper() == "QUERY_FLG")
                    {
                        {
                            IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                            managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                        }
                    }

                    // Source_db_id_col, taken from the file's first field, is loaded into
                    // identity_col.
                    if (input_column.Name.ToUpper() == "SOURCE_DB_ID_COL")
                    {
                        IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                    }
                    // Attribute_Value is loaded into att_value.
                    if (input_column.Name.ToUpper() == "ATTRIBUTE_VALUE")
                    {
                        {
                            IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                            managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                        }
                    }
                    // ATT_ID is present only when InfTy was 2, since only then does the derived
                    // step add att_id.
                    if (input_column.Name.ToUpper() == "ATT_ID")
                    {
                        {
                            IDTSExternalMetadataColumn90 extColumn = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                            managedInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, input_column.ID, extColumn.ID);
                        }
                    }
                }
                // Closes the connection opened by AcquireConnections once every selected column
                // has been mapped.
                managedInstance.ReleaseConnections();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
