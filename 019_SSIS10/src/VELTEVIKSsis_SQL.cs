/*
 * Generates an SSIS package that loads the rows of a caller-supplied SQL query from a source
 * server into the oit_imp_temp table on a destination server, and saves that package on the
 * destination server without running it. SsisMainSQL builds both OLE DB connection strings,
 * creates the package with its Execute SQL tasks, adds the two connection managers, builds the
 * data flow, then chains delete task, data flow and stored procedure task with success
 * constraints. The column helpers share one dictionary: ConfigureDerivedColumnComponent records
 * the lineage ID of each derived column, and ConfigureDataDestinationComponent reads it to decide
 * which upstream columns reach the table. InfTy picks the variant, with 2 adding an att_id column
 * in source, derived column and destination. Each helper rethrows failures with a tagged message
 * that SsisMainSQL returns as text.
 */
using System;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;

namespace SSIS10

    {
    public partial class VELTEVIKSsis_SQL
    {
        /// <summary>
        /// The methods in this class are static, so this constructor does nothing and no instance
        /// is needed to build a package.
        /// </summary>
        public VELTEVIKSsis_SQL()
        {
        }
    
        /// <summary>
        /// Returns the string "true" once the package has been saved, or an "Error:" string when
        /// any step inside the try fails, so callers must inspect the text rather than catch an
        /// exception. The package is only stored here; it runs later under whatever schedules or
        /// calls it.
        /// </summary>
        public static string SsisMainSQL(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy)
            {
                // Both strings are built before any package object exists, so a null server or
                // database name simply concatenates as empty text instead of failing here.
                string SrcConnectionString ,DestConnectionString;
                // Every step, including the connection string building, sits inside this try so
                // that any failure comes back as a tagged string.
                try
                {
                    // An empty or null user name switches to Windows authentication and ignores
                    // the password. With SrcSrvName "srv1", SrcDatabase_Name "stage" and no user,
                    // the result is "Data Source=srv1;Initial Catalog=stage;Integrated
                    // Security=SSPI;Provider=SQLOLEDB.1;Auto Translate=false;". With user "u" and
                    // password "p" the middle part becomes "User ID=u;Password=p;".
                    SrcConnectionString = "Data Source=" + SrcSrvName + ";Initial Catalog=" + SrcDatabase_Name + ";" + (string.IsNullOrEmpty(SrcUsrName) ? "Integrated Security=SSPI;" : "User ID=" + SrcUsrName + ";Password=" + SrcPwd + ";") + "Provider=SQLOLEDB.1;Auto Translate=false;";
                    // Built the same way as the source string, from the destination arguments;
                    // this server also receives the saved package and hosts oit_imp_temp.
                    DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog= " + DestDatabase_Name + ";" + (string.IsNullOrEmpty(DestUsrName) ? "Integrated Security=SSPI;" : "User ID=" + DestUsrName + ";Password=" + DestPwd + ";") + "Provider=SQLOLEDB.1;Auto Translate=false;";

                    // These locals are filled through ref parameters by the helpers below, so the
                    // call order matters: each helper reads what an earlier one assigned.
                    Package package = null;
                    ConnectionManager SourceConnectionManager = null;
                    ConnectionManager destinationDatabaseConnectionManager = null;
                    // ExecuteSQLStoreProcedureTask1 is passed to CreatePackage by ref, but
                    // CreatePackage never assigns it, so it stays null and is not linked by any
                    // constraint.
                    Executable ExecuteSqlTask = null, dataFlow = null, ExecuteSQLStoreProcedureTask = null, ExecuteSQLStoreProcedureTask1 = null;
                    // Passed by ref into the data flow setup together with the dictionary below;
                    // ConfigureSrcComponent receives it but does not add entries to it.
                    Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
                    // Maps lineage ID to column name for every derived column.
                    // ConfigureDerivedColumnComponent fills it, and
                    // ConfigureDataDestinationComponent uses its keys to select destination input
                    // columns, so it must be populated before the destination is configured.
                    Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
                    CManagedComponentWrapper managedSqlInstanceSourceComponent = null;
                    CManagedComponentWrapper managedOleInstanceDestinationComponent = null;
                    PrecedenceConstraint precedenceConstraint, precedenceConstraint1;

                    //Create the package
                    CreatePackage(ref package, ref ExecuteSqlTask, ref ExecuteSQLStoreProcedureTask ,Pack_Name, PackId,ref ExecuteSQLStoreProcedureTask1,InfTy); 
                    /*******************************************************************************
                     * Creation of SQL Src and Dest Connection Manager                             *
                     *******************************************************************************/
                    ///***Src***////
                    CreateSrcDbConnection(ref package, SrcConnectionString, "OLEDB", ref SourceConnectionManager);

                    ///***Dest***////
                    CreateDestDbConnection(ref package, "OLEDB", DestConnectionString, ref destinationDatabaseConnectionManager);

                    // The source and destination connection managers created above are passed in,
                    // so both connection steps must run before this call. InfTy and PackQry are
                    // forwarded here because they decide the source query and whether the att_id
                    // column exists.
                    CreateDataFlowTask(ref package, ref dataFlow, "SSIS.Pipeline.2", "{BCEFE59B-6819-47F7-A125-63753B33ABB7}", ref outputColumnLineageIDs, "{2932025B-AB99-40F6-B5B8-783A73F80E24}", "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}", ref derivedLineageIdentifiers, ref managedSqlInstanceSourceComponent, ref managedOleInstanceDestinationComponent, ref SourceConnectionManager, ref destinationDatabaseConnectionManager,InfTy,PackQry);

                    /*
                    //  Precedence Constraints
                    */
                    precedenceConstraint = package.PrecedenceConstraints.Add(ExecuteSqlTask, dataFlow);
                    // The delete of existing oit_imp_temp rows for this imp_rec_id must
                    // succeed before the data flow loads new ones. Rerunning the same PackId
                    // therefore replaces its rows rather than adding duplicates.
                    precedenceConstraint.Value = DTSExecResult.Success;

                    // The stored procedure task runs only after the data flow succeeds, so a
                    // failed load never reaches it.
                    precedenceConstraint1 = package.PrecedenceConstraints.Add(dataFlow, ExecuteSQLStoreProcedureTask);
                    // With Success as the constraint value, a failed data flow leaves the stored
                    // procedure task unexecuted and the package reports failure.
                    precedenceConstraint1.Value = DTSExecResult.Success;

                    //Save it to SQL Server///
                    Application app = new Application();
                    // Null user name and password make SaveToSqlServer connect to DestSrvName with
                    // Windows authentication, so the process running this code needs rights to
                    // store packages on that server. Because the package protection level drops
                    // sensitive data, any SQL login password in the connection strings is not
                    // stored with it.
                    app.SaveToSqlServer(package, null, DestSrvName, null, null);

                    // The success value is the literal string "true", not a bool, to match the
                    // error strings returned from the catch.
                    return "true";
                }
                catch (Exception ex)
                {
                    // Each helper prefixes its own tag, so messages chain. For example, a failure
                    // in CreatePackage returns
                    // "Error:<VELTEVIKSsis_SQL.SsisMainSQL>Error:<VELTEVIKSsis_SQL.CreatePackage>"
                    // followed by the original message.
                    return "Error:<VELTEVIKSsis_SQL.SsisMainSQL>" + ex.Message;
                }
            }
    
    
          /// <summary>
          /// Builds the package, its read-only User variables, and two Execute SQL tasks against
          /// the destination. With PackId 42, SQLStatement is "Delete from oit_imp_temp where
          /// imp_rec_id = 42" and StoreProcedure is "Sp_OIT_IMP 42". ProtectionLevel
          /// DontSaveSensitive keeps passwords out of the saved package.
          /// </summary>
          private static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, string Pack_Name, int PackId, ref Executable ExecuteSQLStoreProcedureTask1,int InfTy)
                {
                    // Failures in any of the steps below are rethrown with this method's tag,
                    // which SsisMainSQL then prefixes with its own.
                    try
                    {
                       //Create the package//
                        package = new Package(); 
                        package.CreationDate = System.DateTime.Now;
                        package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                        package.Name = Pack_Name;
                        package.Description = "A simple package";
                        package.DelayValidation = true;
                        package.PackageType = DTSPackageType.DTSDesigner100;
     
                        //create the prc variables----------------------------
                        package.Variables.Add("imp_rec_id", true, "User", PackId);
                        package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id = " + PackId);
                        package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                        package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                        // Add the Execute SQL Task.////
                        ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                        // Executables.Add with the STOCK:SQLTask moniker returns a TaskHost, and
                        // the actual Execute SQL task object is reached through InnerObject.
                        TaskHost thExecuteSql = ExecuteSqlTask as TaskHost; //casting to Taskhost Variable//
                        // If the cast yields null because the stock task could not be created, the
                        // next line throws a NullReferenceException, which the catch reports under
                        // this method's tag.
                        ExecuteSQLTask sqlTaskTask = thExecuteSql.InnerObject as ExecuteSQLTask;
                        // Links to the connection manager by its name, which
                        // CreateDestDbConnection assigns later. The two strings must match
                        // exactly, or the task has no connection when the package is validated or
                        // run.
                        sqlTaskTask.Connection = "SSIS Connection Manager for Dest SQL";
                        sqlTaskTask.BypassPrepare = false;
                        // 1252 is the Windows Latin code page, the same code page used for the
                        // source text columns.
                        sqlTaskTask.CodePage = 1252;
                        // Variable source type means SqlStatementSource holds a variable name, not
                        // SQL text. The statement is therefore the fixed string stored in
                        // User::SQLStatement when the package was generated. For PackId 42 it
                        // stays "Delete from oit_imp_temp where imp_rec_id = 42" even if
                        // imp_rec_id is changed at run time.
                        sqlTaskTask.SqlStatementSourceType = SqlStatementSourceType.Variable;
                        // Must equal the variable name added above, including its case.
                        sqlTaskTask.SqlStatementSource = "SQLStatement";



                        //// Add the Execute Store Procedure Task.////
                        ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                        // The second Execute SQL task is created the same way as the first and
                        // targets the same destination connection by name.
                        TaskHost thepackageEx = ExecuteSQLStoreProcedureTask as TaskHost; //casting to Taskhost Variable//
                        ExecuteSQLTask sqlTaskStore = thepackageEx.InnerObject as ExecuteSQLTask;
                        sqlTaskStore.Connection = "SSIS Connection Manager for Dest SQL";
                        // As with the delete task, the SQL text comes from a User variable chosen
                        // below, not from literal text.
                        sqlTaskStore.SqlStatementSourceType = SqlStatementSourceType.Variable;
                        // InfTy 1 runs Sp_OIT_IMP. Every other value, including 2 and 0, runs
                        // oit_sp_imp_1.
                        if (InfTy == 1)
                        {
                            // Resolves to "Sp_OIT_IMP " followed by PackId, so the procedure
                            // receives the package id as its only argument.
                            sqlTaskStore.SqlStatementSource = "StoreProcedure";
                        }
                        else
                        {
                            // Variable names are case-sensitive in SSIS, so this must stay
                            // "storeProcedure1" with a lowercase s, exactly as it was added to the
                            // package.
                            sqlTaskStore.SqlStatementSource = "storeProcedure1";
                        }
                        // Set after the branch so that both InfTy cases get the same value.
                        sqlTaskStore.BypassPrepare = false;

                    }
                    catch (Exception ex)
                    {
                        // The tag prefix lets the text returned by SsisMainSQL show which step
                        // failed. The new exception carries only the message text.
                        throw new Exception("Error:<VELTEVIKSsis_SQL.CreatePackage>" + ex.Message);
                    }
                }

          /// <summary>
          /// Adds an OLE DB connection manager for the source database and hands it back through
          /// the ref parameter. ConfigureSrcComponent later binds the source component to it by ID,
          /// not by name.
          /// </summary>
          private static void CreateSrcDbConnection(ref Package package, string SrcConnectionString, string OleDBMoniker, ref ConnectionManager SourceConnectionManager)
    {
                try
                {
                    //Create an OLE DB connection to the source database//
                    SourceConnectionManager = package.Connections.Add(OleDBMoniker);
                    // The full connection string built in SsisMainSQL, including the SQLOLEDB
                    // provider, is stored as given.
                    SourceConnectionManager.ConnectionString = SrcConnectionString;
                    // Only a display name; no code in this class looks this connection up by name,
                    // unlike the destination connection.
                    SourceConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";
                }
                catch (Exception ex) { throw new Exception("Error:<VELTEVIKSsis_SQL.CreateSrcDbConnection>" + ex.Message); }
            }

          /// <summary>
          /// The caller passes "OLEDB" as SQLMoniker, so this is an OLE DB connection manager like
          /// the source one.
          /// </summary>
          private static void CreateDestDbConnection(ref Package package, string SQLMoniker, string DestConnectionString, ref ConnectionManager destinationDatabaseConnectionManager)
    {   
                // An unknown moniker or a malformed connection string surfaces here and is
                // rethrown with this method's tag.
                try
                {
                    // Create a connection to the destination database
                    destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                    destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                    // This exact name is what both Execute SQL tasks in CreatePackage use as their
                    // Connection, so renaming it here breaks those tasks.
                    destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                    destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for " + "";
                }
                catch (Exception ex){throw new Exception("Error:<VELTEVIKSsis_SQL.CreateDestDbConnection>" + ex.Message);}
            }

          /// <summary>
          /// Configures the source component to run PackQry and declares its output, external and
          /// error columns by hand instead of reading them from the server. The InfTy parameter
          /// decides whether a fifth column, att_id, is declared.
          /// </summary>
          private static void ConfigureSrcComponent(ref IDTSComponentMetaData100 srcComponent, ref Package package, ref Dictionary<string, int> outputColumnLineageIDs, ref ConnectionManager SourceConnectionManager, int InfTy, string PackQry)
    {
                // Each failure, including a null PackQry at the ToLower call, is rethrown with
                // this method's tag.
                try
                {
                    // Get the design-time interface of the Src component.
                    CManagedComponentWrapper srcComponentInstance = srcComponent.Instantiate();

                    // Initialize the component.
                    srcComponentInstance.ProvideComponentProperties();

                    // Runtime connection 0 is bound both by ID and by the converted wrapper
                    // object, so the component resolves the source connection at design time and
                    // at run time.
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = SourceConnectionManager.ID;
                    // DtsConvert turns the managed ConnectionManager into the wrapper interface
                    // that the pipeline metadata expects.
                    srcComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(SourceConnectionManager);

                    // ProvideComponentProperties above resets properties to their defaults, so
                    // every SetComponentProperty call has to come after it. AccessMode 2 makes the
                    // component run the SqlCommand set on the next line instead of reading a
                    // table.
                    srcComponentInstance.SetComponentProperty("AccessMode", 2);

                    // The whole query is lowercased, quoted literals included. For example,
                    // "SELECT Code FROM T WHERE Code = 'AB'" becomes "select code from t where
                    // code = 'ab'", which can match different rows under a case-sensitive
                    // collation.
                    srcComponentInstance.SetComponentProperty("SqlCommand", PackQry.ToLower());


                    // 1252 is used for string data whenever the provider supplies no code page of
                    // its own.
                    srcComponentInstance.SetComponentProperty("DefaultCodePage", 1252);
                    // False means a code page reported by the source still takes precedence over
                    // the default 1252.
                    srcComponentInstance.SetComponentProperty("AlwaysUseDefaultCodePage", false);

                    // Output 0 carries good rows; output 1, used below, is the error output that
                    // receives redirected rows. Both outputs are expected to exist after
                    // ProvideComponentProperties.
                    IDTSOutput100 srcOutput = srcComponent.OutputCollection[0];
                 
                    IDTSExternalMetadataColumn100 newexcol;
                  

                    // attribute_type//
                    IDTSOutputColumn100 newOutputcol1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    // Each column follows the same pattern: an output column, a matching external
                    // metadata column, then a mirror column on the error output. The query is
                    // expected to return columns with these names and types, because nothing here
                    // reads them from the server.
                    newOutputcol1.Name = "attribute_type";
                    // 0 is only a placeholder; it is replaced with the real external column ID
                    // once that column has been created below.
                    newOutputcol1.ExternalMetadataColumnID = 0;
                    // Set properties of the new column. Use the same properties as those of the column referenced by the external metadata column for validation to succeed.
                    newOutputcol1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                    // Conversion errors on this column send the row to the error output instead of
                    // failing the component.
                    newOutputcol1.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // Values longer than 255 characters are likewise redirected rather than cut or
                    // treated as failures.
                    newOutputcol1.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;

                    // Create an external metadata column.
                    newexcol = srcOutput.ExternalMetadataColumnCollection.New();
                    // Copying name, type, length, precision and code page from the output column
                    // keeps both sides identical, so validation does not flag a mismatch.
                    newexcol.Name = newOutputcol1.Name;
                    newexcol.DataType = newOutputcol1.DataType;
                    newexcol.Length = newOutputcol1.Length;
                    newexcol.Precision = newOutputcol1.Precision;
                    newexcol.CodePage = newOutputcol1.CodePage;
                    // Set the external metadata column ID to the newly created column.
                    newOutputcol1.ExternalMetadataColumnID = newexcol.ID;

                    // for error
                    IDTSOutputColumn100 newErrorcol1 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    newErrorcol1.Name = "attribute_type";
                    // Overwritten on the next line by the ID of the external column created just
                    // above.
                    newErrorcol1.ExternalMetadataColumnID = 0;
                    newErrorcol1.ExternalMetadataColumnID = newexcol.ID;
                    // Scale is read from the external column, where it was never set, so it keeps
                    // the default.
                    newErrorcol1.SetDataTypeProperties(newexcol.DataType, newexcol.Length, newexcol.Precision, newexcol.Scale, newexcol.CodePage);
                   
                    // source_db_id_col//
                    IDTSOutputColumn100 newOutputcol2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    // Declared as a 4-byte integer, so the query must return a whole-number column
                    // under this name.
                    newOutputcol2.Name = "source_db_id_col";
                    // Placeholder like the 0 above; the real ID is assigned once the external
                    // column exists.
                    newOutputcol2.ExternalMetadataColumnID = 1;
                    // DT_I4 takes no length, precision, scale or code page, hence all zeros.
                    newOutputcol2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                    // A value that cannot be converted to an integer redirects the row to the
                    // error output.
                    newOutputcol2.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newOutputcol2.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;


                    // Create an external metadata column.
                    newexcol = srcOutput.ExternalMetadataColumnCollection.New();
                    // Only name and data type are copied for the integer column, since length and
                    // code page do not apply to DT_I4.
                    newexcol.Name = newOutputcol2.Name;
                    // The remaining external metadata properties are left at their defaults for
                    // this integer column.
                    newexcol.DataType = newOutputcol2.DataType;
                    // Set the external metadata column ID to the newly created column.
                    newOutputcol2.ExternalMetadataColumnID = newexcol.ID;

                    // for error
                    IDTSOutputColumn100 newErrorcol2 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    newErrorcol2.Name = "source_db_id_col";
                    // Overwritten on the next line, as with the first error column.
                    newErrorcol2.ExternalMetadataColumnID = 1;
                    newErrorcol2.ExternalMetadataColumnID = newexcol.ID;
                    // The error column takes the integer type from the external column just
                    // created.
                    newErrorcol2.SetDataTypeProperties(newexcol.DataType, newexcol.Length, newexcol.Precision, newexcol.Scale, newexcol.CodePage);

                    // query_flg//
                    IDTSOutputColumn100 newOutputcol3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    // Declared 250 characters wide, but the derived Query_Flg1 column that
                    // receives it is only one character long.
                    newOutputcol3.Name = "query_flg";
                    // Placeholder ID, replaced once the external column exists.
                    newOutputcol3.ExternalMetadataColumnID = 2;
                    newOutputcol3.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newOutputcol3.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // Text in code page 1252, the same code page used for attribute_type.
                    newOutputcol3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 250, 0, 0, 1252);

                    // Create an external metadata column.
                    newexcol = srcOutput.ExternalMetadataColumnCollection.New();
                    // All four type properties are copied, as for attribute_type, so the pair
                    // validates as equal.
                    newexcol.Name = newOutputcol3.Name;
                    newexcol.DataType = newOutputcol3.DataType;
                    newexcol.Length = newOutputcol3.Length;
                    newexcol.Precision = newOutputcol3.Precision;
                    newexcol.CodePage = newOutputcol3.CodePage;
                    // Set the external metadata column ID to the newly created column.
                    newOutputcol3.ExternalMetadataColumnID = newexcol.ID;

                    // for error
                    IDTSOutputColumn100 newErrorcol3 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    // Mirror of query_flg on the error output, keeping its name.
                    newErrorcol3.Name = "query_flg";
                    newErrorcol3.ExternalMetadataColumnID = 2;
                    newErrorcol3.ExternalMetadataColumnID = newexcol.ID;
                    // Copies the 250-character DT_STR type from the external column.
                    newErrorcol3.SetDataTypeProperties(newexcol.DataType, newexcol.Length, newexcol.Precision, newexcol.Scale, newexcol.CodePage);




                    // attribute_value//
                    IDTSOutputColumn100 newOutputcol4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    // Declared with the same 255-character DT_STR type as attribute_type.
                    newOutputcol4.Name = "attribute_value";
                    // Placeholder ID, replaced below once the external column exists.
                    newOutputcol4.ExternalMetadataColumnID = 3;
                    // The type is set before the dispositions here, unlike the first column; the
                    // resulting column is the same.
                    newOutputcol4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 255, 0, 0, 1252);
                    newOutputcol4.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newOutputcol4.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;

                    // Create an external metadata column.
                    newexcol = srcOutput.ExternalMetadataColumnCollection.New();
                    // All four type properties are copied from the output column, as for
                    // attribute_type and query_flg.
                    newexcol.Name = newOutputcol4.Name;
                    newexcol.DataType = newOutputcol4.DataType;
                    newexcol.Length = newOutputcol4.Length;
                    newexcol.Precision = newOutputcol4.Precision;
                    newexcol.CodePage = newOutputcol4.CodePage;
                    // Set the external metadata column ID to the newly created column.
                    newOutputcol4.ExternalMetadataColumnID = newexcol.ID;

                    // for error
                    IDTSOutputColumn100 newErrorcol4 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    // The type is set before the real external ID is assigned for this column; the
                    // result matches the earlier pairs.
                    newErrorcol4.Name = "attribute_value";
                    newErrorcol4.ExternalMetadataColumnID = 3;
                    // Placeholder ID 3 from the line above is overwritten two lines below.
                    newErrorcol4.SetDataTypeProperties(newexcol.DataType, newexcol.Length, newexcol.Precision, newexcol.Scale, newexcol.CodePage);
                    // Set the external metadata column ID to the newly created column.
                    newErrorcol4.ExternalMetadataColumnID = newexcol.ID;

                    // Only InfTy 2 declares att_id. Every other value gives four columns, so
                    // queries for those types need not return it.
                    if (InfTy == 2)
                    {
                        // att_id//
                        IDTSOutputColumn100 newOutputcol5 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                        // att_id uses the same name in the source, the derived column and the
                        // destination table.
                        newOutputcol5.Name = "att_id";
                        newOutputcol5.ExternalMetadataColumnID = 4;
                        // DT_WSTR is Unicode, so the code page is 0. The query is expected to
                        // return att_id as a Unicode string of up to 255 characters.
                        newOutputcol5.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                        newOutputcol5.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                        newOutputcol5.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;

                        // Create an external metadata column.
                        newexcol = srcOutput.ExternalMetadataColumnCollection.New();
                        // The external column copies the Unicode type, length and zero code page
                        // from the output column.
                        newexcol.Name = newOutputcol5.Name;
                        newexcol.DataType = newOutputcol5.DataType;
                        newexcol.Length = newOutputcol5.Length;
                        newexcol.Precision = newOutputcol5.Precision;
                        newexcol.CodePage = newOutputcol5.CodePage;
                        // Set the external metadata column ID to the newly created column.
                        newOutputcol5.ExternalMetadataColumnID = newexcol.ID;

                        // for error
                        IDTSOutputColumn100 newErrorcol5 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                        // Mirror of att_id on the error output, so redirected InfTy 2 rows keep
                        // this value.
                        newErrorcol5.Name = "att_id";
                        newErrorcol5.ExternalMetadataColumnID = 4;
                        // Copies the Unicode type from the external column just created.
                        newErrorcol5.SetDataTypeProperties(newexcol.DataType, newexcol.Length, newexcol.Precision, newexcol.Scale, newexcol.CodePage);
                        // Set the external metadata column ID to the newly created column.
                        newErrorcol5.ExternalMetadataColumnID = newexcol.ID;


                    }
                }
                catch (Exception ex)
                {
                    // Same tag scheme as the other helpers, so the returned text names this step.
                    throw new Exception("Error:<VELTEVIKSsis_SQL.ConfigureSrcComponent>" + ex.Message);
                }
    }

          /// <summary>
          /// Expects a wrapper that is already instantiated and initialized; this method neither
          /// instantiates it nor calls ProvideComponentProperties. It adds one output column per
          /// destination field and records each column in derivedLineageIdentifiers.
          /// </summary>
          private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref IDTSComponentMetaData100 derivedColumn, ref Dictionary<int, string> derivedLineageIdentifiers, int InfTy)
    {
                // Failures are rethrown under this method's tag, which SsisMainSQL includes in its
                // returned text.
                try
                {
                    // Only an alias; the caller's wrapper is used directly.
                    CManagedComponentWrapper managedInstance = managedDerivedCInstanceComponent;

                    // Get the input.
                    IDTSInput100 input = derivedColumn.InputCollection[0];

                    // Declare a virtual input.
                    IDTSVirtualInput100 virtualInput = input.GetVirtualInput();

                    // Iterate through the read-only virtual input column collection.
                    foreach (IDTSVirtualInputColumn100 vColumn in virtualInput.VirtualInputColumnCollection)
                    {
                        // Each upstream column is made a read-only input, so the expressions below
                        // can name source columns such as attribute_type directly.
                        managedInstance.SetUsageType(input.ID, virtualInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                    }

                    // Output 0 is the one existing output; the new columns are added to it rather
                    // than replacing upstream columns.
                    derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                    derivedColumn.OutputCollection[0].Description = "Default Output of the Derived Column Transformation";
                    // All six properties are set explicitly, which keeps this output a regular,
                    // non-error output.
                    derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                    derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                    derivedColumn.OutputCollection[0].Dangling = false;
                    derivedColumn.OutputCollection[0].IsErrorOut = false;
                    // Row handling is set per column below, so the output-level dispositions are
                    // unused.
                    derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                    derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;

                    // imp_rec_id//
                    IDTSOutputColumn100 newDerivedColumn1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Filled from the package variable User::imp_rec_id, so every row gets the
                    // PackId the package was generated with, which is the same id the delete task
                    // clears.
                    newDerivedColumn1.Name = "imp_rec_id";
                    // The derived column has no external metadata, so these numbered IDs from 0 to
                    // 5 are only values set on the derived columns.
                    newDerivedColumn1.ExternalMetadataColumnID = 0;
                    newDerivedColumn1.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newDerivedColumn1.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // An integer column, matching the integer variable it reads.
                    newDerivedColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                    IDTSCustomProperty100 expressionDerivedColumn1 = newDerivedColumn1.CustomPropertyCollection.New();
                    expressionDerivedColumn1.Name = "Expression";
                    // "Expression" drives evaluation, while "FriendlyExpression" is the readable
                    // form; both carry the same text here because the expression only names a
                    // variable or column.
                    expressionDerivedColumn1.Value = "@[User::imp_rec_id]";
                    IDTSCustomProperty100 friendlyExpressionDerivedColumn1 = newDerivedColumn1.CustomPropertyCollection.New();
                    friendlyExpressionDerivedColumn1.Name = "FriendlyExpression";
                    friendlyExpressionDerivedColumn1.Value = "@[User::imp_rec_id]";
                    // Recording the lineage ID is what lets the destination select this column and
                    // ignore the source's own columns with the same data.
                    derivedLineageIdentifiers[newDerivedColumn1.LineageID] = newDerivedColumn1.Name;

                    // Attribute_Type1//
                    IDTSOutputColumn100 newDerivedColumn2 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // The trailing 1 keeps the name distinct from the source column
                    // attribute_type; the destination maps it to att_catg.
                    newDerivedColumn2.Name = "Attribute_Type1";
                    newDerivedColumn2.ExternalMetadataColumnID = 1;
                    newDerivedColumn2.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newDerivedColumn2.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // Converts the 255-character DT_STR source to Unicode 50 characters, so a
                    // value of 51 or more characters meets the truncation disposition and
                    // redirects the row.
                    newDerivedColumn2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                    IDTSCustomProperty100 expressionDerivedColumn2 = newDerivedColumn2.CustomPropertyCollection.New();
                    expressionDerivedColumn2.Name = "Expression";
                    // A plain column name as the expression copies the value of attribute_type
                    // into this column, converted to its type.
                    expressionDerivedColumn2.Value = "attribute_type";
                    IDTSCustomProperty100 friendlyExpressionDerivedColumn2 = newDerivedColumn2.CustomPropertyCollection.New();
                    friendlyExpressionDerivedColumn2.Name = "FriendlyExpression";
                    friendlyExpressionDerivedColumn2.Value = "attribute_type";
                    // Recorded like imp_rec_id, so the destination selects this column by its
                    // lineage ID.
                    derivedLineageIdentifiers[newDerivedColumn2.LineageID] = newDerivedColumn2.Name;

                    // Query_Flg1//
                    IDTSOutputColumn100 newDerivedColumn3 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Maps to att_type in the destination table.
                    newDerivedColumn3.Name = "Query_Flg1";
                    newDerivedColumn3.ExternalMetadataColumnID = 2;
                    newDerivedColumn3.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newDerivedColumn3.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // Only one character wide, while the source query_flg is 250. "Y" passes, but
                    // "YES" is truncated and the row is redirected.
                    newDerivedColumn3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                    IDTSCustomProperty100 expressionDerivedColumn3 = newDerivedColumn3.CustomPropertyCollection.New();
                    expressionDerivedColumn3.Name = "Expression";
                    // Copies query_flg as-is; only the column width above limits it.
                    expressionDerivedColumn3.Value = "query_flg";
                    IDTSCustomProperty100 friendlyExpressionDerivedColumn3 = newDerivedColumn3.CustomPropertyCollection.New();
                    friendlyExpressionDerivedColumn3.Name = "FriendlyExpression";
                    friendlyExpressionDerivedColumn3.Value = "query_flg";
                    // Recorded so the destination selects Query_Flg1 and not the source query_flg.
                    derivedLineageIdentifiers[newDerivedColumn3.LineageID] = newDerivedColumn3.Name;

                    // Source_Db_Id_Col1//
                    IDTSOutputColumn100 newDerivedColumn4 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Maps to identity_col in the destination table.
                    newDerivedColumn4.Name = "Source_Db_Id_Col1";
                    newDerivedColumn4.ExternalMetadataColumnID = 3;
                    newDerivedColumn4.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newDerivedColumn4.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // The source column is DT_I4, so the integer is converted to a Unicode string:
                    // 42 becomes "42".
                    newDerivedColumn4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    IDTSCustomProperty100 expressionDerivedColumn4 = newDerivedColumn4.CustomPropertyCollection.New();
                    expressionDerivedColumn4.Name = "Expression";
                    // Plain copy of the source integer column, converted to the Unicode type
                    // above.
                    expressionDerivedColumn4.Value = "source_db_id_col";
                    IDTSCustomProperty100 friendlyExpressionDerivedColumn4 = newDerivedColumn4.CustomPropertyCollection.New();
                    friendlyExpressionDerivedColumn4.Name = "FriendlyExpression";
                    friendlyExpressionDerivedColumn4.Value = "source_db_id_col";
                    // Recorded so this converted column, not the source integer, reaches the
                    // destination.
                    derivedLineageIdentifiers[newDerivedColumn4.LineageID] = newDerivedColumn4.Name;

                    // Attribute_Value1//
                    IDTSOutputColumn100 newDerivedColumn5 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    // Maps to att_value in the destination table.
                    newDerivedColumn5.Name = "Attribute_Value1";
                    newDerivedColumn5.ExternalMetadataColumnID = 4;
                    newDerivedColumn5.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newDerivedColumn5.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    // 250 Unicode characters from a 255-character source, so values of 251 to 255
                    // characters are truncated and redirected.
                    newDerivedColumn5.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                    IDTSCustomProperty100 expressionDerivedColumn5 = newDerivedColumn5.CustomPropertyCollection.New();
                    expressionDerivedColumn5.Name = "Expression";
                    // Plain copy of attribute_value into this narrower column.
                    expressionDerivedColumn5.Value = "attribute_value";
                    IDTSCustomProperty100 friendlyExpressionDerivedColumn5 = newDerivedColumn5.CustomPropertyCollection.New();
                    friendlyExpressionDerivedColumn5.Name = "FriendlyExpression";
                    friendlyExpressionDerivedColumn5.Value = "attribute_value";
                    // Recorded so the destination selects Attribute_Value1 rather than the source
                    // attribute_value.
                    derivedLineageIdentifiers[newDerivedColumn5.LineageID] = newDerivedColumn5.Name;

                    // Mirrors the InfTy 2 check in ConfigureSrcComponent; the source column att_id
                    // only exists in that case.
                    if (InfTy == 2)
                    {
                        // att_id//
                        IDTSOutputColumn100 newDerivedColumn6 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                        // Shares its name with the source att_id column. Only this column's
                        // lineage ID enters the dictionary, so the destination selects this one
                        // and not the source copy.
                        newDerivedColumn6.Name = "att_id";
                        newDerivedColumn6.ExternalMetadataColumnID = 5;
                        newDerivedColumn6.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                        newDerivedColumn6.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                        // Same Unicode type and length as the source att_id, so no truncation is
                        // expected here.
                        newDerivedColumn6.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                        IDTSCustomProperty100 expressionDerivedColumn6 = newDerivedColumn6.CustomPropertyCollection.New();
                        expressionDerivedColumn6.Name = "Expression";
                        expressionDerivedColumn6.Value = "att_id";
                        IDTSCustomProperty100 friendlyExpressionDerivedColumn6 = newDerivedColumn6.CustomPropertyCollection.New();
                        friendlyExpressionDerivedColumn6.Name = "FriendlyExpression";
                        friendlyExpressionDerivedColumn6.Value = "att_id";
                        // Recording this lineage ID is what makes the destination select the
                        // derived att_id over the source column with the same name.
                        derivedLineageIdentifiers[newDerivedColumn6.LineageID] = newDerivedColumn6.Name;

                    }
                }
                catch (Exception ex)
                {
                    // Same tag scheme as the other helpers, so the returned text names this step.
                    Exception ex1 = new Exception("Error:<VELTEVIKSsis_SQL.ConfigureDerivedColumnComponent>" + ex.Message);
                    throw ex1;
                }
    }

          /// <summary>
          /// Case-insensitive linear search over the external columns: "IMP_REC_ID" matches
          /// "imp_rec_id". It returns the first match, or null when no column has that name.
          /// </summary>
          public static IDTSExternalMetadataColumn100 GetByName(IDTSExternalMetadataColumnCollection100 lst, string nm)
    {
        // The collection is indexed by position here, from 0 up to Count minus 1.
        for (int i = 0; i < lst.Count; i++)
        {
            // Both sides are lowercased, so the table's column case does not matter; a null nm
            // throws.
            if (lst[i].Name.ToLower() == nm.ToLower())
            {
                return lst[i];
            }
        }
        // The callers read .ID from the result without checking for null, so a table missing one
        // of the mapped columns throws there, and the error surfaces under the destination tag.
        return null;
    }

          /// <summary>
          /// Binds the destination to oit_imp_temp, selects only the derived columns, and maps
          /// each one to a table column by fixed names.
          /// </summary>
          private static void ConfigureDataDestinationComponent(ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref IDTSComponentMetaData100 destinationComponent, ref Package package, ref Dictionary<int, string> derivedLineageIdentifiers, ref ConnectionManager destinationDatabaseConnectionManager)
    {
          

                // Failures, including an unreachable destination, are rethrown with the message
                // and stack trace.
                try
                {
                    // Manage the connections.

                    CManagedComponentWrapper destinationInstance = managedOleInstanceDestinationComponent;

                    // Binds runtime connection 0 to the destination connection manager, both by ID
                    // and by the converted wrapper, as the source binding does.
                    destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                    // DtsConvert turns the managed ConnectionManager into the wrapper interface
                    // that the pipeline metadata expects.
                    destinationComponent.RuntimeConnectionCollection[0].ConnectionManager = DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);

                    // Must be set before ReinitializeMetaData so that the metadata read below
                    // describes this table.
                    destinationInstance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                                // The connection is acquired before ReinitializeMetaData because
                                // reinitializing reads the column list of
                                // [dbo].[oit_imp_temp] from the destination server. That
                                // server and table must therefore be reachable while the package
                                // is being generated, not only when it runs.
                                destinationInstance.AcquireConnections(null);
                    // Reinitialize the metadata.
                    destinationInstance.ReinitializeMetaData();

                    // Get the destination's default input.
                    IDTSInput100 destinationInput = destinationComponent.InputCollection[0];

                    // Get the destination's virtual input.
                    IDTSVirtualInput100 destinationVirtualInput = destinationInput.GetVirtualInput();

                    // Iterate through the virtual input column collection.
                    foreach (IDTSVirtualInputColumn100 vColumn in destinationVirtualInput.VirtualInputColumnCollection)
                    {
                        // Only columns recorded by ConfigureDerivedColumnComponent are selected.
                        // For InfTy 2 the virtual input holds two att_id columns, and only the
                        // derived one passes this check.
                        if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                        {
                            // Select a column.
                            destinationInstance.SetUsageType(destinationInput.ID, destinationVirtualInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                        }
                    }
                         
                    // Iterate through the input column collection & map each column to its external metadata column.
                    foreach (IDTSInputColumn100 inputColumn in destinationComponent.InputCollection[0].InputColumnCollection)
                    {


                        // IMP_REC_ID//
                        if (inputColumn.Name.ToUpper() == "IMP_REC_ID")
                        {
                            // Each table column is looked up by name in the external metadata that
                            // ReinitializeMetaData loaded. A column absent from the table returns
                            // null, and the .ID call then fails.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId1 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                            // Links the input column to the table column so that its values are
                            // written to imp_rec_id.
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId1.ID);
                        }

                        // ATTRIBUTE_TYPE1//
                        if (inputColumn.Name.ToUpper() == "ATTRIBUTE_TYPE1")
                        {
                            // The names differ here: Attribute_Type1 feeds the table column
                            // att_catg.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId2 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId2.ID);
                        }

                        // QUERY_FLG1//
                        if (inputColumn.Name.ToUpper() == "QUERY_FLG1")
                        {
                            // Query_Flg1 feeds att_type, not a column named after the flag.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId3 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId3.ID);
                        }

                        // SOURCE_DB_ID_COL1//
                        if (inputColumn.Name.ToUpper() == "SOURCE_DB_ID_COL1")
                        {
                            // Source_Db_Id_Col1, the integer converted to text, feeds
                            // identity_col.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId4 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId4.ID);
                        }

                        // ATTRIBUTE_VALUE1//
                        if (inputColumn.Name.ToUpper() == "ATTRIBUTE_VALUE1")
                        {
                            // Attribute_Value1 feeds att_value.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId5 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId5.ID);
                        }


                        // Only present for InfTy 2; for other values no input column has this
                        // name, so the table's att_id column gets no mapping.
                        if (inputColumn.Name.ToUpper() == "ATT_ID")
                        {
                            // Maps to the table column with the same name, att_id.
                            IDTSExternalMetadataColumn100 externalMetadataColumnId6 = GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                            destinationInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, externalMetadataColumnId6.ID);
                        }
                    }

                    // Release connections.
                    destinationInstance.ReleaseConnections();
                }
                catch (Exception ex)
                {
                    // Unlike the other helpers, this one also appends a newline and the stack
                    // trace, so SsisMainSQL's returned text can span several lines for destination
                    // failures.
                    Exception ex1 = new Exception("Error:<VELTEVIKSsis_SQL.ConfigureDataDestinationComponent>" + ex.Message +"\n"+ex.StackTrace);
                    throw ex1;
                }
    }


        }
     }
