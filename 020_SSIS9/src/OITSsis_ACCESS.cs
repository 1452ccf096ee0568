/*
 * Builds an SSIS package that copies rows from a Jet OLE DB source database into table
 * oit_imp_temp on SQL Server, then saves that package to the destination server. SsisMainACCESS
 * builds both connection strings and calls CreatePackage and the two connection-manager helpers.
 * It then calls CreateDataFlowTask and chains three executables with success constraints: delete
 * the old rows for this import id, run the data flow, then call a stored procedure. The Configure*
 * methods set up the pipeline components. The source gets fixed output columns, the derived column
 * step renames and retypes them and adds imp_rec_id, and the destination maps the result onto
 * table columns. The derived-column step fills derivedLineageIdentifiers and the destination step
 * reads it, so the derived step must run first. InfTy picks the stored procedure and whether an
 * extra att_id column flows through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Security.AccessControl;
using Microsoft.SqlServer.Dts.Pipeline;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask;
using RuntimeWrapper = Microsoft.SqlServer.Dts.Runtime.Wrapper;
using System.Configuration;
using SQLSSPackage = Microsoft.SqlServer.Dts.Runtime.Package;
using SQLSSApplication = Microsoft.SqlServer.Dts.Runtime.Application;
using ADODB;

namespace SSIS9
{
    public partial class VELTEVIKSsis_ACCESS
    {
        #region OIT Ssis Main --Input Rec

        /// <summary>
        /// Assembles and saves the whole package for one import id (PackId), returning the string
        /// "true" on success; any failure reaches the caller as an exception rather than a "false"
        /// result. PackQry is the source query, and InfTy selects the stored procedure and the
        /// optional att_id column. The Src* and Dest* arguments become the two connection strings.
        /// </summary>
        public static String SsisMainACCESS(String AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd,int InfTy)
        {
            try
            {


                // SrcDatabase_Name is used as the Jet data source, so it is a database file path
                // rather than a server name; this form carries no credentials.
                string SrcConnectionString = "Data Source=" + SrcDatabase_Name+";Provider=Microsoft.Jet.OLEDB.4.0;";
                
                // Only a non-empty source user name switches to the form with the Jet database
                // password and user ID; a null user name also differs from "" and so takes this
                // branch.
                if (SrcUsrName !="")
                {
                    SrcConnectionString = "Data Source=" + SrcDatabase_Name + ";Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + SrcPwd + ";User ID=" +SrcUsrName+ ";";
                }

                // Integrated security is added only when DestUsrName is empty, while Password and
                // User ID are always appended. Example: server S, database D, user "sa", password
                // "p" gives "Data Source=S;Initial Catalog=D;Provider=SQLOLEDB.1;Auto
                // Translate=false;Password=p;User ID=sa;".
                string DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + (DestUsrName != "" ? "" : ";Integrated Security=SSPI") + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + DestPwd + ";User ID=" + DestUsrName + ";";


                // Create the package.
                SQLSSPackage package = null;
                ConnectionManager SourceConnectionManager = null;
                // Create the Connection Managers.
                ConnectionManager DestConnectionManager = null;

                // Declare the Tasks.
                Executable ExecuteSqlTask = null;
                // These two locals are passed to CreatePackage in its ExecuteSqlTask and
                // ExecuteSQLStoreProcedureTask slots. As a result, ExecuteSQLStoreProcedureTask
                // ends up holding the delete task and ExecuteSqlTask1 holds the stored procedure
                // task; the constraints below rely on that order.
                Executable ExecuteSQLStoreProcedureTask = null;
                // Filled by CreatePackage with the Execute SQL Task that runs the stored procedure
                // chosen by InfTy; it becomes the last step of the package.
                Executable ExecuteSqlTask1 = null;

                // Create a dictionary to maintain the metadata IDs for the data flow columns you'll be adding
                // to components in the data flow tasks.  This dictionary uses the column lineage ID as the key.
                Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
                // Create a dictionary to for maintaining the derived columns created in the source data

                Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();
                // Both stay null here and are handed by ref to CreateDataFlowTask together with
                // the two lineage dictionaries.
                CManagedComponentWrapper srcDesignTimeInstance = null, destDesignTimeInstance = null;

                //
                // Create the package and configure it with the properties needed for this sample package.
                //
                CreatePackage(ref package, ref ExecuteSQLStoreProcedureTask, ref ExecuteSqlTask1, Pack_Name, PackId,InfTy);

                //
                // Create the connection managers which connect to the source and destination databases.
                //
                CreateSrcDbConnection(ref package, ref SrcConnectionString,"OLEDB", ref SourceConnectionManager);


                // The Execute SQL tasks created in CreatePackage already name their connection as
                // "SSIS Connection Manager for Dest SQL". That reference resolves only because
                // this call gives the destination connection manager exactly that name.
                CreateDestDbConnection(ref package, "OLEDB", DestConnectionString,ref DestConnectionManager);
                
                
                // *************************
                // MAIN PACKAGE DATA FLOW
                CreateDataFlowTask(ref package, ref ExecuteSqlTask, "DTS.Pipeline.1","{2C0A8BE5-1EDC-4353-A0EF-B778599C65A0}", ref outputColumnLineageIDs,
                    "{9CF90BF0-5BCC-4C63-B91D-1F322DC12C26}", "{5244B484-7C76-4026-9A01-00928EA81550}",
                    ref derivedLineageIdentifiers, ref srcDesignTimeInstance, ref destDesignTimeInstance,
                    ref SourceConnectionManager,ref DestConnectionManager,PackQry,InfTy);

                // ***************************************
                //  MAIN PACKAGE CONNECTORS
                var precedenceConstraint = package.PrecedenceConstraints.Add(ExecuteSQLStoreProcedureTask, ExecuteSqlTask);
                // The delete task must finish with Success before the data flow starts, so old
                // rows for this imp_rec_id are removed before new ones are bulk-inserted.
                precedenceConstraint.Value = DTSExecResult.Success;
                // ***************************************

                var precedenceConstraint1 = package.PrecedenceConstraints.Add(ExecuteSqlTask, ExecuteSqlTask1);
                // The stored procedure task runs only after the data flow succeeds; if any step
                // fails, the steps after it do not run.
                precedenceConstraint1.Value = DTSExecResult.Success;


                // The application object is used only to persist the package; nothing here
                // executes it.
                SQLSSApplication app = new SQLSSApplication();
                {
                    // Saves the package under its Name into SQL Server package storage on
                    // DestSrvName; the null user name and password make the save use Windows
                    // authentication, and the null events argument means no event callbacks.
                    app.SaveToSqlServer(package, null, DestSrvName, null, null);
                }
                // The fixed "true" is the only value this method returns; callers cannot get a
                // negative result other than through an exception.
                String str = "true";
                return str;
            }
            catch (Exception )
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
        #endregion

        #region Package Packge Configuration and DB connection

        /// <summary>
        /// Create Package
        /// </summary>
        /// <param name="package"></param>
        /// <param name="ExecuteSqlTask"></param>
        private static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask,ref Executable ExecuteSQLStoreProcedureTask, string Pack_Name, int PackId,int InfTy)
        {
            // Creates the package, its four read-only User variables and two Execute SQL tasks.
            // The task assigned to the first ref parameter runs the delete statement, and the task
            // assigned to the second runs a stored procedure. All four variables embed PackId, so
            // each saved package is bound to one import id. DontSaveSensitive leaves sensitive
            // values such as connection passwords out of the saved package, and DelayValidation
            // defers validation until the package runs.
            try
            {
               package = new Package();
                package.CreationDate = System.DateTime.Now;
                package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                package.Name = Pack_Name;
                package.Description = "A simple package";
                package.DelayValidation = true;
                package.PackageType = DTSPackageType.DTSDesigner100;

                // Sql task 1 Variable
                package.Variables.Add("imp_rec_id",true,"User",PackId);
                package.Variables.Add("SQLStatement",true,"User","Delete from oit_imp_temp where imp_rec_id =  " + PackId + "");
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);
                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);
                
                // Create the root Execute SQL Task
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                {
                    // Package.Executables.Add returns the TaskHost wrapper; the configurable
                    // Execute SQL task object sits in its InnerObject.
                    TaskHost taskHost = ExecuteSqlTask as TaskHost;
                 
                    // With PackId 42, the SQLStatement variable this task reads holds "Delete from
                    // oit_imp_temp where imp_rec_id =  42".
                    ExecuteSQLTask execSqlTask = taskHost.InnerObject as ExecuteSQLTask;
                    // The connection is referenced by name, not by ID, and must stay identical to
                    // the name set in CreateDestDbConnection.
                    execSqlTask.Connection = "SSIS Connection Manager for Dest SQL";
                    execSqlTask.BypassPrepare = false;
                    // Code page 1252 is set only on this delete task; the stored procedure task
                    // keeps its default.
                    execSqlTask.CodePage = 1252;
                    // With Variable as the source type, SqlStatementSource holds the name of a
                    // package variable, and the SQL text is read from that variable at run time.
                    execSqlTask.SqlStatementSourceType = SqlStatementSourceType.Variable;
                    execSqlTask.SqlStatementSource = "SQLStatement";
                }

                //Create Execute Sql Task02
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                {
                    // Same TaskHost unwrapping as above, for the second Execute SQL task.
                    TaskHost taskHost = ExecuteSQLStoreProcedureTask as TaskHost;

                    ExecuteSQLTask execSqlTask = taskHost.InnerObject as ExecuteSQLTask;
                    execSqlTask.Connection = "SSIS Connection Manager for Dest SQL";
              
                    execSqlTask.SqlStatementSourceType = SqlStatementSourceType.Variable;
                    // InfTy 1 runs "Sp_OIT_IMP <PackId>"; every other InfTy value, including 2,
                    // runs "oit_sp_imp_1 <PackId>".
                    if(InfTy==1)
                    {
                        execSqlTask.SqlStatementSource = "StoreProcedure";
                    }else
                    {
                        execSqlTask.SqlStatementSource = "storeProcedure1";
                    }
                    
                    // Preparation is not bypassed, matching the delete task.
                    execSqlTask.BypassPrepare = false;  
                
                }
            


            }
            catch ( Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }


        /// <summary>
        /// Create Source Db Connection
        /// </summary>
        /// <param name="package"></param>
        /// <param name="SrcConnectionString"></param>
        /// <param name="SourceConnectionManager"></param>
        private static void CreateSrcDbConnection(ref Package package, ref string SrcConnectionString, string OleDBMoniker, ref ConnectionManager SourceConnectionManager)
        {
            // Adds a connection manager of the given moniker ("OLEDB" from the caller) and gives
            // it the Jet connection string. The ref string is only read, never changed.
            try
            {
                // Adds a ConnectionManager of the given moniker type to the package.
                SourceConnectionManager = package.Connections.Add(OleDBMoniker);
                // The Jet string built in SsisMainACCESS, with or without the database password
                // depending on the user name.
                SourceConnectionManager.ConnectionString = SrcConnectionString;
                // ConfigureSrcComponent binds to this manager through its ID, so this display name
                // is not referenced elsewhere here.
                SourceConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";

            }
            catch (Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }


        /// <summary>
        /// Create Dest Db Connection
        /// </summary>
        /// <param name="package"></param>
        /// <param name="DestConnectionString"></param>
        /// <param name="destinationDatabaseConnectionManager"></param>
        private static void CreateDestDbConnection(ref  Package package, String SQLMoniker, string DestConnectionString,
            ref ConnectionManager destinationDatabaseConnectionManager)
        {
            // Adds the SQL Server connection manager that both the destination component and the
            // Execute SQL tasks use.
            try
            {
                // Create a Destination Connection Manager to the SQL Server Instance.
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                // Both Execute SQL tasks look up their connection by this exact string; renaming
                // it here without changing CreatePackage leaves them without a connection.
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for " + "";
            }
            catch (Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }

        #endregion

        #region Data Flow configuration

        /// <summary>
        /// Configuration Source Component
        /// </summary>
        /// <param name="srcComponent"></param>
        /// <param name="package"></param>
        /// <param name="outputColumnLineageIDs"></param>
        /// <param name="SourceConnectionManager"></param>
        private static void ConfigureSrcComponent(ref IDTSComponentMetaData90 srcComponent,
            ref Package package, ref Dictionary<string, int> outputColumnLineageIDs,
            ref ConnectionManager SourceConnectionManager, string PackQry,int InfTy)
        {
            // Configures the source component to run PackQry and declares its output columns by
            // hand instead of reading them from the database. The query must return columns named
            // attribute_type, source_db_id_col, query_flg and attribute_value, plus att_id when
            // InfTy is 2. Each success-output column gets a matching external metadata column and
            // a twin on the error output with the same name and type.
            try
            {
                // Instantiate gives the design-time wrapper. ProvideComponentProperties must run
                // before anything else here, because it creates the default properties, outputs
                // and runtime connection that the following lines index into.
                CManagedComponentWrapper srcDesignTimeInstance = srcComponent.Instantiate();

                // Initialize the component
                srcDesignTimeInstance.ProvideComponentProperties();

                // Specify the connection manager
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = SourceConnectionManager.ID;
                // The runtime connection is linked both by ID and by the converted connection
                // manager object, so the component can reach the source at design time and after
                // the package is saved.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(SourceConnectionManager);

                // Set the custom properties of the component.
                srcDesignTimeInstance.SetComponentProperty("AccessMode", 2); //SQLCommand
                // AccessMode 2 makes the component run the text in SqlCommand. The whole query is
                // lowercased, including literals, so "WHERE Code='AB'" runs as "where code='ab'".
                srcDesignTimeInstance.SetComponentProperty("SqlCommand", PackQry.ToLower());
                // Code page 1252 is the fallback for string data; with AlwaysUseDefaultCodePage
                // false, it applies only when the provider supplies no code page of its own.
                srcDesignTimeInstance.SetComponentProperty("DefaultCodePage", 1252);
                srcDesignTimeInstance.SetComponentProperty("AlwaysUseDefaultCodePage", false);
               
                // Create the columns and add them to the external data columns collection of
                // the OLE DB Source component.
                IDTSOutput90 output = srcComponent.OutputCollection[OleDbSourceOutputType.Success];

                // Col A
                IDTSOutputColumn90 outputColumn_ATTRIBUTE_TYPE =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Success].OutputColumnCollection.New();
                
                // This name must match the column the query returns; the derived column expression
                // "attribute_type" also refers to it.
                outputColumn_ATTRIBUTE_TYPE.Name = "attribute_type";

                // A placeholder only; it is overwritten with the real external column ID once that
                // column exists below.
                outputColumn_ATTRIBUTE_TYPE.ExternalMetadataColumnID = 0;
                // Unicode string of up to 255 characters; longer source values trip the truncation
                // disposition on the next lines.
                outputColumn_ATTRIBUTE_TYPE.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                // With RD_FailComponent, a conversion error or truncation on this column fails the
                // component instead of redirecting the row to the error output.
                outputColumn_ATTRIBUTE_TYPE.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumn_ATTRIBUTE_TYPE.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;

                // The external metadata column describes what the source returns and copies name,
                // type, length, precision and code page from the output column, so both
                // descriptions agree.
                IDTSExternalMetadataColumn90 exCol = output.ExternalMetadataColumnCollection.New();
                {
                    exCol.Name = outputColumn_ATTRIBUTE_TYPE.Name;
                    exCol.DataType = outputColumn_ATTRIBUTE_TYPE.DataType;
                    exCol.Length = outputColumn_ATTRIBUTE_TYPE.Length;
                    exCol.Precision = outputColumn_ATTRIBUTE_TYPE.Precision;
                    exCol.CodePage = outputColumn_ATTRIBUTE_TYPE.CodePage;
                    // Links the output column to its external column; this replaces the
                    // placeholder ID set earlier.
                    outputColumn_ATTRIBUTE_TYPE.ExternalMetadataColumnID = exCol.ID;
                }
                // The error output gets a column of the same name; its type comes from the
                // external column, so the two outputs stay in step.
                IDTSOutputColumn90 outputColumn_ATTRIBUTE_TYPE_1 =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Error].OutputColumnCollection.New();
                {
                    outputColumn_ATTRIBUTE_TYPE_1.Name = "attribute_type";
                    outputColumn_ATTRIBUTE_TYPE_1.ExternalMetadataColumnID = 0;
                    // The earlier assignment of 0 is overwritten here, so the effective link is to
                    // the shared external column.
                    outputColumn_ATTRIBUTE_TYPE_1.ExternalMetadataColumnID = exCol.ID;
                    outputColumn_ATTRIBUTE_TYPE_1.SetDataTypeProperties(exCol.DataType, exCol.Length,
                        exCol.Precision, exCol.Scale,
                        exCol.CodePage);
                }

                //// Col B
                IDTSOutputColumn90 outputColumn_source_db_id_col =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Success].OutputColumnCollection.New();
                // The query must return this column; the derived column step converts it to a
                // 255-character string.
                outputColumn_source_db_id_col.Name = "source_db_id_col";
                outputColumn_source_db_id_col.ExternalMetadataColumnID = 1;
                // A four-byte integer needs no length, precision, scale or code page, so only Name
                // and DataType are copied to its external column below.
                outputColumn_source_db_id_col.SetDataTypeProperties(RuntimeWrapper.DataType.DT_I4, 0, 0, 0, 0);
                outputColumn_source_db_id_col.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumn_source_db_id_col.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // exCol is reused for each column; the error-output twin that follows always reads
                // the external column created just before it.
                exCol = output.ExternalMetadataColumnCollection.New();
                {
                    exCol.Name = outputColumn_source_db_id_col.Name;
                    exCol.DataType = outputColumn_source_db_id_col.DataType;
                    // Replaces the placeholder 1 with the real external column ID.
                    outputColumn_source_db_id_col.ExternalMetadataColumnID = exCol.ID;
                }
                IDTSOutputColumn90 outputColumn_source_db_id_col_1 =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Error].OutputColumnCollection.New();
                {
                    outputColumn_source_db_id_col_1.Name = "source_db_id_col";
                    outputColumn_source_db_id_col_1.ExternalMetadataColumnID = 1;
                    // The effective link is this shared external column ID, not the index assigned
                    // just before.
                    outputColumn_source_db_id_col_1.ExternalMetadataColumnID = exCol.ID;
                    outputColumn_source_db_id_col_1.SetDataTypeProperties(exCol.DataType, exCol.Length,
                        exCol.Precision, exCol.Scale,
                        exCol.CodePage);
                }
                //
                //// Col C
                IDTSOutputColumn90 outputColumn_query_flg =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Success].OutputColumnCollection.New();
                // The query must return this flag column; the derived column step narrows it to
                // one single-byte character.
                outputColumn_query_flg.Name = "query_flg";
                outputColumn_query_flg.ExternalMetadataColumnID = 2;
                outputColumn_query_flg.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumn_query_flg.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // Set as a 255-character Unicode string, like the other text columns.
                outputColumn_query_flg.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                exCol = output.ExternalMetadataColumnCollection.New();
                {
                    exCol.Name = outputColumn_query_flg.Name;
                    exCol.DataType = outputColumn_query_flg.DataType;
                    exCol.Length = outputColumn_query_flg.Length;
                    exCol.Precision = outputColumn_query_flg.Precision;
                    exCol.CodePage = outputColumn_query_flg.CodePage;
                    // Replaces the placeholder 2 with the real external column ID.
                    outputColumn_query_flg.ExternalMetadataColumnID = exCol.ID;
                }
                IDTSOutputColumn90 outputColumn_query_flg_1 =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Error].OutputColumnCollection.New();
                {
                    outputColumn_query_flg_1.Name = "query_flg";
                    outputColumn_query_flg_1.ExternalMetadataColumnID = 2;
                    outputColumn_query_flg_1.ExternalMetadataColumnID = exCol.ID;
                    outputColumn_query_flg_1.SetDataTypeProperties(exCol.DataType, exCol.Length,
                        exCol.Precision, exCol.Scale,
                        exCol.CodePage);
                }
                //
                //// Col D
                IDTSOutputColumn90 outputColumn_attribute_value =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Success].OutputColumnCollection.New();
                // The query must return this column; the derived column step feeds it into
                // Attribute_Value1, which is capped at 250 characters.
                outputColumn_attribute_value.Name = "attribute_value";
                outputColumn_attribute_value.ExternalMetadataColumnID = 3;
                outputColumn_attribute_value.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                outputColumn_attribute_value.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                outputColumn_attribute_value.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                exCol = output.ExternalMetadataColumnCollection.New();
                {
                    exCol.Name = outputColumn_attribute_value.Name;
                    exCol.DataType = outputColumn_attribute_value.DataType;
                    exCol.Length = outputColumn_attribute_value.Length;
                    exCol.Precision = outputColumn_attribute_value.Precision;
                    exCol.CodePage = outputColumn_attribute_value.CodePage;
                    // Replaces the placeholder 3 with the real external column ID.
                    outputColumn_attribute_value.ExternalMetadataColumnID = exCol.ID;
                }
                IDTSOutputColumn90 outputColumn_attribute_value_1 =
                    srcComponent.OutputCollection[OleDbSourceOutputType.Error].OutputColumnCollection.New();
                {
                    outputColumn_attribute_value_1.Name = "attribute_value";
                    outputColumn_attribute_value_1.ExternalMetadataColumnID = 3;
                    outputColumn_attribute_value_1.SetDataTypeProperties(exCol.DataType, exCol.Length,
                        exCol.Precision, exCol.Scale,
                        exCol.CodePage);
                    // The error-output twin ends up linked to the same external column as the
                    // success column.
                    outputColumn_attribute_value_1.ExternalMetadataColumnID = exCol.ID;
                }


                // Col E

                if (InfTy == 2)
                {


                    // Only InfTy 2 declares att_id. For any other value, the query's att_id
                    // column, if it has one, has no declared output column.
                    IDTSOutputColumn90 outputColumn_att_id =
                        srcComponent.OutputCollection[OleDbSourceOutputType.Success].OutputColumnCollection.New();


                    // The derived column step also creates a column named att_id, but the
                    // destination selects only derived columns by lineage ID, so there is no
                    // clash.
                    outputColumn_att_id.Name = "att_id";
                    outputColumn_att_id.ExternalMetadataColumnID = 4;
                    outputColumn_att_id.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    outputColumn_att_id.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    outputColumn_att_id.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    exCol = output.ExternalMetadataColumnCollection.New();
                    {
                        exCol.Name = outputColumn_att_id.Name;
                        exCol.DataType = outputColumn_att_id.DataType;
                        exCol.Length = outputColumn_att_id.Length;
                        exCol.Precision = outputColumn_att_id.Precision;
                        exCol.CodePage = outputColumn_att_id.CodePage;
                        // Replaces the placeholder 4 with the real external column ID.
                        outputColumn_att_id.ExternalMetadataColumnID = exCol.ID;
                    }
                    IDTSOutputColumn90 outputColumn_att_id_2 =
                        srcComponent.OutputCollection[OleDbSourceOutputType.Error].OutputColumnCollection.New();
                    {
                        outputColumn_att_id_2.Name = "att_id";
                        outputColumn_att_id_2.ExternalMetadataColumnID = 4;
                        outputColumn_att_id_2.SetDataTypeProperties(exCol.DataType, exCol.Length,
                            exCol.Precision, exCol.Scale,
                            exCol.CodePage);
                        // Links the error-output twin to the same external att_id column.
                        outputColumn_att_id_2.ExternalMetadataColumnID = exCol.ID;
                    }

                }
            }
            catch (Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }


        
        /// <summary>
        /// Configuration Derived column component
        /// </summary>
        /// <param name="managedDerivedCInstanceComponent"></param>
        /// <param name="derivedColumn"></param>
        /// <param name="derivedLineageIdentifiers"></param>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent,
            ref IDTSComponentMetaData90 derivedColumn, ref Dictionary<int, string> derivedLineageIdentifiers,int InfTy)
        {
            // Works on a derived column component that is already instantiated and attached to the
            // source. All upstream columns are made readable so expressions can name them. The
            // method then adds renamed or retyped copies and an imp_rec_id taken from the package
            // variable. Each new column's lineage ID and name go into derivedLineageIdentifiers,
            // which ConfigureDataDestinationComponent later uses to choose its inputs.
            try
            {
                //
                // Link the input columns from the OLE DB Source to the ones we want to pass through the derived columns.
                //
                CManagedComponentWrapper derivedColumnDesigntimeInstance = managedDerivedCInstanceComponent;
                // A derived column component has a single input at index 0.
                IDTSInput90 input = derivedColumn.InputCollection[0];
                // The virtual input lists every upstream column that could be selected, whether or
                // not it is selected yet.
                IDTSVirtualInput90 virtualInput = input.GetVirtualInput();

                //Loop for the virtual columns..
                foreach (IDTSVirtualInputColumn90 column in virtualInput.VirtualInputColumnCollection)
                {
                    // Read-only usage selects each upstream column as an input without letting
                    // this component change it in place; the expressions below can then refer to
                    // the columns by name.
                    derivedColumnDesigntimeInstance.SetUsageType(input.ID, virtualInput, column.LineageID,
                        DTSUsageType.UT_READONLY);
                }

                //
                // Add the new derived columns to the derived column component.
                // 
                derivedColumn.OutputCollection[0].Name = "Derived Column Output";
                // Output 0 carries both the pass-through upstream columns and the new columns
                // added below.
                derivedColumn.OutputCollection[0].Description =
                    "Default Output of the Derived Column Transformation";
                derivedColumn.OutputCollection[0].ExclusionGroup = 1;
                // The output stays attached to the component when its downstream path is removed.
                derivedColumn.OutputCollection[0].DeleteOutputOnPathDetached = false;
                derivedColumn.OutputCollection[0].Dangling = false;
                derivedColumn.OutputCollection[0].IsErrorOut = false;
                derivedColumn.OutputCollection[0].TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                // Output-level dispositions are unused; each new column sets its own.
                derivedColumn.OutputCollection[0].ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;


                // Create a new (I/P) derived column and set its properties
                // Col A 

                IDTSOutputColumn90 newColumn_imp_rec_id =
                    derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // This name matches the destination mapping branch for IMP_REC_ID, which is
                // compared in upper case.
                newColumn_imp_rec_id.Name = "imp_rec_id";
        
                newColumn_imp_rec_id.ExternalMetadataColumnID = 0;
                newColumn_imp_rec_id.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                newColumn_imp_rec_id.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // A four-byte integer matching the PackId stored in the User variable.
                newColumn_imp_rec_id.SetDataTypeProperties(RuntimeWrapper.DataType.DT_I4, 0, 0, 0, 0);
                IDTSCustomProperty90 derivedA = newColumn_imp_rec_id.CustomPropertyCollection.New();
                derivedA.Name = "Expression";
                // Every row gets the same value, the PackId that CreatePackage stored in
                // User::imp_rec_id.
                derivedA.Value = "@[User::imp_rec_id]" ;
                IDTSCustomProperty90 derivedAFriendly = newColumn_imp_rec_id.CustomPropertyCollection.New();
                derivedAFriendly.Name = "FriendlyExpression";
                derivedAFriendly.Value = "@[User::imp_rec_id]" ;
                // Only columns recorded in this dictionary become destination inputs; upstream
                // columns passed through unchanged are never recorded.
                derivedLineageIdentifiers[newColumn_imp_rec_id.LineageID] =
                    newColumn_imp_rec_id.Name;


                // Create a new derived column and set its properties
                // Col B
          
                IDTSOutputColumn90 newColumn_attribute_type1 =
                    derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Maps to the destination column att_catg.
                newColumn_attribute_type1.Name = "Attribute_Type1";
                newColumn_attribute_type1.ExternalMetadataColumnID = 1;
                newColumn_attribute_type1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                newColumn_attribute_type1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // Narrowed from the source's 255 characters to 50; a longer attribute_type value
                // truncates and, under RD_FailComponent, fails the component.
                newColumn_attribute_type1.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                IDTSCustomProperty90 derivedB = newColumn_attribute_type1.CustomPropertyCollection.New();
                derivedB.Name = "Expression";
                derivedB.Value = "attribute_type";
                IDTSCustomProperty90 derivedBFriendly = newColumn_attribute_type1.CustomPropertyCollection.New();
                derivedBFriendly.Name = "FriendlyExpression";
                derivedBFriendly.Value = "attribute_type";
                derivedLineageIdentifiers[newColumn_attribute_type1.LineageID] =
                    newColumn_attribute_type1.Name;

                // Create a new derived column and set its properties
                // Col C
                IDTSOutputColumn90 newColumn_Query_Flg1 =
                    derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Maps to the destination column att_type.
                newColumn_Query_Flg1.Name = "Query_Flg1";
                newColumn_Query_Flg1.ExternalMetadataColumnID = 2;
                newColumn_Query_Flg1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                newColumn_Query_Flg1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // A single-byte string of length 1 in code page 1252; a query_flg value of two or
                // more characters truncates and fails the component.
                newColumn_Query_Flg1.SetDataTypeProperties(RuntimeWrapper.DataType.DT_STR, 1, 0, 0, 1252);
                IDTSCustomProperty90 derivedC = newColumn_Query_Flg1.CustomPropertyCollection.New(); 
                derivedC.Name = "Expression";
                derivedC.Value = "query_flg"; 
                IDTSCustomProperty90 derivedC1 = newColumn_Query_Flg1.CustomPropertyCollection.New(); 
                derivedC1.Name = "FriendlyExpression";
                derivedC1.Value = "query_flg";  
                derivedLineageIdentifiers[newColumn_Query_Flg1.LineageID] =
                    newColumn_Query_Flg1.Name;

                // Create a new derived column and set its properties
                // Col D
                IDTSOutputColumn90 newColumn_Source_Db_Id_Col1 =
                    derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Maps to the destination column identity_col.
                newColumn_Source_Db_Id_Col1.Name = "Source_Db_Id_Col1";
                newColumn_Source_Db_Id_Col1.ExternalMetadataColumnID = 3;
                newColumn_Source_Db_Id_Col1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                newColumn_Source_Db_Id_Col1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // The expression yields the integer source_db_id_col, and this column stores it as
                // a Unicode string of up to 255 characters.
                newColumn_Source_Db_Id_Col1.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                IDTSCustomProperty90 derivedD = newColumn_Source_Db_Id_Col1.CustomPropertyCollection.New();
                derivedD.Name = "Expression";
                derivedD.Value = "source_db_id_col";
                IDTSCustomProperty90 derivedD1 = newColumn_Source_Db_Id_Col1.CustomPropertyCollection.New();
                derivedD1.Name = "FriendlyExpression";
                derivedD1.Value = "source_db_id_col";
                derivedLineageIdentifiers[newColumn_Source_Db_Id_Col1.LineageID] =
                    newColumn_Source_Db_Id_Col1.Name;

                // Create a new derived column and set its properties
                // Col E
                IDTSOutputColumn90 newColumn_Attribute_Value1 =
                    derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // Maps to the destination column att_value.
                newColumn_Attribute_Value1.Name = "Attribute_Value1";
                newColumn_Attribute_Value1.ExternalMetadataColumnID = 4;
                newColumn_Attribute_Value1.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                newColumn_Attribute_Value1.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                // Capped at 250 characters while the source column allows 255, so values of 251 to
                // 255 characters fail the component.
                newColumn_Attribute_Value1.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                IDTSCustomProperty90 derivedE = newColumn_Attribute_Value1.CustomPropertyCollection.New();
                derivedE.Name = "Expression";
                derivedE.Value = "attribute_value";
                IDTSCustomProperty90 derivedE1 = newColumn_Attribute_Value1.CustomPropertyCollection.New();
                derivedE1.Name = "FriendlyExpression";
                derivedE1.Value = "attribute_value";
                derivedLineageIdentifiers[newColumn_Attribute_Value1.LineageID] =
                    newColumn_Attribute_Value1.Name;

                // Create a new derived column and set its properties
                // Col F

                if (InfTy == 2)
                {

                    // Added only for InfTy 2, matching the att_id column that
                    // ConfigureSrcComponent declares in the same case.
                    var newColumn_att_id =
                        derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    newColumn_att_id.Name = "att_id";
                    newColumn_att_id.ExternalMetadataColumnID = 5;
                    newColumn_att_id.ErrorRowDisposition = DTSRowDisposition.RD_FailComponent;
                    newColumn_att_id.TruncationRowDisposition = DTSRowDisposition.RD_FailComponent;
                    newColumn_att_id.SetDataTypeProperties(RuntimeWrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    var derivedF = newColumn_att_id.CustomPropertyCollection.New();
                    derivedF.Name = "Expression";
                    // Reads the upstream att_id column; the new column shares that name, and the
                    // destination picks this one by lineage ID.
                    derivedF.Value = "att_id";
                    var derivedF1 = newColumn_att_id.CustomPropertyCollection.New();

                    derivedF1.Name = "FriendlyExpression";
                    derivedF1.Value = "att_id";
                    // Recorded like the others so the destination selects it and its ATT_ID branch
                    // maps it.
                    derivedLineageIdentifiers[newColumn_att_id.LineageID] =
                        newColumn_att_id.Name;
                }
            }
            catch (Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }

        /// <summary>
        /// Configuration Destination Component
        /// </summary>
        /// <param name="managedOleInstanceDestinationComponent"></param>
        /// <param name="destinationComponent"></param>
        /// <param name="package"></param>
        /// <param name="derivedLineageIdentifiers"></param>
        /// <param name="destinationDatabaseConnectionManager"></param>
        private static void ConfigureDataDestinationComponent(
            ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
            ref IDTSComponentMetaData90 destinationComponent, ref Package package,
            ref Dictionary<int, string> derivedLineageIdentifiers,
            ref ConnectionManager destinationDatabaseConnectionManager)
        {
            // Points the destination component at [dbo].[oit_imp_temp] on the destination
            // connection. It reads that table's columns as external metadata, selects only the
            // derived columns, and maps each one by name to a table column.
            // derivedLineageIdentifiers must already be filled by ConfigureDerivedColumnComponent,
            // or no input is selected.
            try
            {

                CManagedComponentWrapper destinationDesigntTimeInstance = managedOleInstanceDestinationComponent;

                // Specify the connection manager
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID =
                    destinationDatabaseConnectionManager.ID;
                // Links the runtime connection both by ID and as an object, as the source
                // component does.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(
                        destinationDatabaseConnectionManager);

                // Set the custom properties of the destination component.
                destinationDesigntTimeInstance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");


                // Opens the destination connection at build time, so the server and database must
                // be reachable while the package is being created, not only when it runs.
                destinationDesigntTimeInstance.AcquireConnections(null);
                // Reloads external metadata from the bulk insert table, so the external column set
                // reflects that table's live schema.
                destinationDesigntTimeInstance.ReinitializeMetaData();

                IDTSInput90 input = destinationComponent.InputCollection[0];
                IDTSVirtualInput90 vInput = input.GetVirtualInput();

                // Upstream source columns pass through the derived step but are not in the
                // dictionary, so they are never selected.
                foreach (IDTSVirtualInputColumn90 vColumn in vInput.VirtualInputColumnCollection)
                {
                    // Keys are lineage IDs, which stay unique even when two columns share a name
                    // such as att_id.
                    if (derivedLineageIdentifiers.ContainsKey(vColumn.LineageID))
                    {
                        // Selecting a virtual column creates an input column that the mapping loop
                        // below can see.
                        destinationDesigntTimeInstance.SetUsageType(input.ID, vInput, vColumn.LineageID,
                            DTSUsageType.UT_READONLY);
                    }
                }


                // Map the input columns to the external metadata columns
                foreach (IDTSInputColumn90 inputColumn in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                   
                  
                    //for Mapping Lineage Fields  ... Dest table Field..
                    //"imp_rec_id"
                    if (inputColumn.Name.ToUpper() == "IMP_REC_ID")
                    {
                        //Create excolumn easy to query the external column by name.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                        "imp_rec_id");
                       //Maps each external metadata column to an input column
                        destinationDesigntTimeInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID, exCol.ID);
                    }
                    //"Attribute_Type1"
                    else if(inputColumn.Name.ToUpper() == "ATTRIBUTE_TYPE1")

                    {
                        // The lookup uses the table's column name att_catg, not the derived
                        // column's name.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                        "att_catg");
                        //Maps each external metadata column to an input column
                        destinationDesigntTimeInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID,exCol.ID);
                    }
                    //"Query_Flg1"
                    else if (inputColumn.Name.ToUpper() == "QUERY_FLG1")
                    {
                        // Query_Flg1 lands in the table column att_type.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                        "att_type");
                        destinationDesigntTimeInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID,
                            exCol.ID);
                    }
                    //"Source_Db_Id_Col1"
                    else if (inputColumn.Name.ToUpper() == "SOURCE_DB_ID_COL1")
                    {
                        // Source_Db_Id_Col1 lands in the table column identity_col.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                            "identity_col");
                        destinationDesigntTimeInstance.MapInputColumn(destinationComponent.InputCollection[0].ID, inputColumn.ID,
                            exCol.ID);
                    }
                    //"Attribute_Value1"
                    else if (inputColumn.Name.ToUpper() == "ATTRIBUTE_VALUE1")
                    {
                        // Attribute_Value1 lands in the table column att_value.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                        "att_value");
                        destinationDesigntTimeInstance.MapInputColumn(
                            destinationComponent.InputCollection[0].ID, inputColumn.ID, exCol.ID);

                    }
                    else if (inputColumn.Name.ToUpper() == "ATT_ID")
                    {
                        // This branch is reached only for InfTy 2, because only then is an att_id
                        // input selected.
                        var exCol = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection,
                        "att_id");
                        destinationDesigntTimeInstance.MapInputColumn(
                            destinationComponent.InputCollection[0].ID, inputColumn.ID, exCol.ID);

                    }

                }

                // Clean up metadata and connections
                destinationDesigntTimeInstance.ReleaseConnections();
            }
            catch (Exception )
            {
                // Rethrows unchanged so the caller sees the original failure.
                throw;
            }
        }

        #endregion
    }
}
