/*
 * Generates an SSIS package that copies rows from a Microsoft Access database, read through a Jet
 * OLE DB source query, into the SQL Server table dbo.oit_imp_temp, and saves it on the destination
 * server. SsisMainACCESS builds both connection strings, then creates the package with its
 * variables and two Execute SQL tasks, the two connection managers and the data flow, in that
 * order. Every object is passed by ref, so each helper sees what an earlier one made. The control
 * flow deletes earlier rows for the package id, runs the data flow, then runs a procedure, each
 * step only after the previous one succeeds. ConfigureSrcComponent,
 * ConfigureDerivedColumnComponent and ConfigureDataDestinationComponent set up a source, a Derived
 * Column transformation and a destination; the derived columns' lineage IDs go into a shared
 * dictionary that the destination reads to choose which columns to map.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace SSIS10
{
    public partial class VELTEVIKSsis_ACCESS
    {
        #region "Main"
        /// <summary>
        /// Builds the package and saves it to DestSrvName. It returns "true" on success or an
        /// "Error:" string, and never throws. InfTy 1 picks the Sp_OIT_IMP step; InfTy 2 adds
        /// the att_id column on every stage; any other value gets oit_sp_imp_1 and no att_id.
        /// </summary>
        public static string SsisMainACCESS(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, int InfTy)
        {
            // Helper failures arrive with their own "Error:<...>" tag and get a second one here; a
            // failure in CreatePackage returns
            // "Error:<VELTEVIKSsic_ACCESS.SsisMainACCESS>Error:<VELTEVIKSsis_ACCESS.CreatePackage>"
            // followed by the inner message.
            try
            {
                // Jet 4.0 OLE DB string whose Data Source is the Access file named by
                // SrcDatabase_Name; in this form it carries no credentials.
                string SrcConnectionString = "Data Source=" + SrcDatabase_Name + ";Provider=Microsoft.Jet.OLEDB.4.0;";

                // Any SrcUsrName other than the empty string switches to the string with the Jet
                // database password and user ID, and so does null, because null is not equal to
                // "".
                if (SrcUsrName != "")
                {
                    SrcConnectionString = "Data Source=" + SrcDatabase_Name + ";Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=" + SrcPwd + ";User ID=" + SrcUsrName + ";";
                }

                // With no destination user name, the SQLOLEDB connection uses Windows
                // authentication (SSPI); Auto Translate=false stops the provider from translating
                // character data between code pages.
                string DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + ";Integrated Security=SSPI;Provider=SQLOLEDB.1;Auto Translate=false;";

                // A non-empty DestUsrName replaces SSPI with SQL Server login credentials, and the
                // same null rule as for the source applies.
                if (DestUsrName != "")
                {
                    DestConnectionString = "Data Source=" + DestSrvName + ";Initial Catalog=" + DestDatabase_Name + ";Provider=SQLOLEDB.1;Auto Translate=false;Password=" + DestPwd + ";User ID=" + DestUsrName + ";";
                }
                // These locals start null and are filled by the Create helpers through ref
                // parameters, which is why the helper calls below must run in this order.
                Package package = null;
                ConnectionManager SourceConnectionManager = null;
                ConnectionManager destinationDatabaseConnectionManager = null;
                Executable ExecuteSqlTask = null;
                Executable ExecuteSQLStoreProcedureTask = null;
                Executable DataFlowTask = null;

                // derivedLineageIdentifiers maps each Derived Column output lineage ID to its
                // column name; ConfigureDataDestinationComponent checks it before it uses a
                // column.
                Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
                Dictionary<int, string> derivedLineageIdentifiers = new Dictionary<int, string>();

                CManagedComponentWrapper srcDesignTimeInstance = null;
                CManagedComponentWrapper destinationDesignTimeInstance = null;

                // CreatePackage must run first: it creates the package that the other helpers add
                // to, and the two Execute SQL tasks that the constraints below link.
                CreatePackage(ref package, ref ExecuteSqlTask, ref ExecuteSQLStoreProcedureTask, Pack_Name, PackId, InfTy);
                CreateSrcDbConnection(ref package, ref SrcConnectionString, "OLEDB", ref SourceConnectionManager);
                CreateDestDbConnection(ref package, "OLEDB", DestConnectionString, ref destinationDatabaseConnectionManager);
                // The moniker and ID strings go unchanged to CreateDataFlowTask, together with
                // both connection managers, the source query and InfTy, which decides whether
                // att_id exists.
                CreateDataFlowTask(ref package, ref DataFlowTask, "SSIS.Pipeline.2", "{BCEFE59B-6819-47F7-A125-63753B33ABB7}", ref outputColumnLineageIDs, "{2932025B-AB99-40F6-B5B8-783A73F80E24}", "{E4B61516-847B-4BDF-9CC6-1968A2D43E73}", ref derivedLineageIdentifiers, ref srcDesignTimeInstance, ref destinationDesignTimeInstance, ref SourceConnectionManager, ref destinationDatabaseConnectionManager, PackQry, InfTy);

                // The delete task runs first, and the data flow runs only if the delete succeeds.
                PrecedenceConstraint constraint = package.PrecedenceConstraints.Add(ExecuteSqlTask, DataFlowTask);
                constraint.Value = DTSExecResult.Success;

                // The procedure task runs only after the data flow succeeds, so a failed load
                // never reaches the procedure.
                PrecedenceConstraint constraint1 = package.PrecedenceConstraints.Add(DataFlowTask, ExecuteSQLStoreProcedureTask);
                constraint1.Value = DTSExecResult.Success;

                // Save the package to SQL Server
                Microsoft.SqlServer.Dts.Runtime.Application app = new Microsoft.SqlServer.Dts.Runtime.Application();
                // Stores the finished package on the server named DestSrvName, with no events sink
                // and no server user name or password passed.
                app.SaveToSqlServer(package, null, DestSrvName, null, null);

                return "true";
            }
            catch (Exception e)
            {
                return "Error:<VELTEVIKSsic_ACCESS.SsisMainACCESS>" + e.Message;
            }
        }
        #endregion

        #region "CreatePackage"

        /// <summary>
        /// Adds the variables and the two Execute SQL tasks. Every command is built from PackId;
        /// for PackId 42 the delete is "Delete from oit_imp_temp where imp_rec_id =  42" and
        /// the procedure call is "Sp_OIT_IMP 42". PackId is an int, so only digits reach the
        /// SQL text.
        /// </summary>
        private static void CreatePackage(ref Package package, ref Executable ExecuteSqlTask, ref Executable ExecuteSQLStoreProcedureTask, string Pack_Name, int PackId, int InfTy)
        {
            // On failure, a new exception is thrown whose message starts with this method's tag;
            // only the original message text is kept.
            try
            {
                // Create the package
                package = new Package();
                package.CreationDate = DateTime.Now;
                package.ProtectionLevel = DTSProtectionLevel.DontSaveSensitive;
                package.Name = Pack_Name;
                package.Description = "A simple package";
                package.DelayValidation = true;
                package.PackageType = DTSPackageType.DTSDesigner100;
                package.Variables.Add("imp_rec_id", true, "User", PackId);
                package.Variables.Add("SQLStatement", true, "User", "Delete from oit_imp_temp where imp_rec_id =  " + PackId);
                package.Variables.Add("StoreProcedure", true, "User", "Sp_OIT_IMP " + PackId);

                package.Variables.Add("storeProcedure1", true, "User", "oit_sp_imp_1 " + PackId);

                // STOCK:SQLTask adds an Execute SQL task; the TaskHost wraps it, and InnerObject
                // exposes the task object for setting its properties.
                ExecuteSqlTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost execSqlTaskHost = ExecuteSqlTask as TaskHost;

                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask execSqlTask =
                execSqlTaskHost.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;

                // The task refers to its connection by name, so this text must equal the Name set
                // in CreateDestDbConnection, which adds that manager only after this method
                // returns.
                execSqlTask.Connection = "SSIS Connection Manager for Dest SQL";
                execSqlTask.BypassPrepare = false;
                execSqlTask.CodePage = 1252;
                // With source type Variable, SqlStatementSource holds a variable name, not SQL
                // text, so this first task runs whatever delete statement SQLStatement holds.
                execSqlTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                execSqlTask.SqlStatementSource = "SQLStatement";

                // The second Execute SQL task uses the same destination connection and runs last
                // in the precedence chain built in SsisMainACCESS.
                ExecuteSQLStoreProcedureTask = package.Executables.Add("STOCK:SQLTask");
                TaskHost execSQLStoreProcedureTask = ExecuteSQLStoreProcedureTask as TaskHost;
                Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask execSQLStoreProcTask =
                    execSQLStoreProcedureTask.InnerObject as Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.ExecuteSQLTask;

                execSQLStoreProcTask.Connection = "SSIS Connection Manager for Dest SQL";
                execSQLStoreProcTask.SqlStatementSourceType = Microsoft.SqlServer.Dts.Tasks.ExecuteSQLTask.SqlStatementSourceType.Variable;
                // InfTy 1 reads the StoreProcedure variable; every other value, 2 included, reads
                // storeProcedure1.
                if (InfTy == 1)
                {
                    execSQLStoreProcTask.SqlStatementSource = "StoreProcedure";
                }
                else
                {
                    execSQLStoreProcTask.SqlStatementSource = "storeProcedure1";
                }
                execSQLStoreProcTask.BypassPrepare = false;
            }
            catch (Exception e)
            {
                var newException = new Exception("Error:<VELTEVIKSsis_ACCESS.CreatePackage>" + e.Message);
                throw newException;
            }
        }

        #endregion

        #region "CreateSrcDbConnection"
        /// <summary>
        /// Creates the source connection manager for the Access database.
        /// </summary>
        private static void CreateSrcDbConnection(ref Package package, ref string SrcConnectionString, string OleDBMoniker, ref ConnectionManager SourceConnectionManager)
        {
            try
            {
                // OleDBMoniker is "OLEDB" from the caller, so an OLE DB connection manager is
                // added; ConfigureSrcComponent links to it by ID rather than by the name set here.
                SourceConnectionManager = package.Connections.Add(OleDBMoniker);
                SourceConnectionManager.ConnectionString = SrcConnectionString;
                SourceConnectionManager.Name = "SSIS CONNECTION MANAGER FOR SRC Olesb";
            }
            catch (Exception e)
            {
                // The inner message is kept behind this method's tag, and SsisMainACCESS later
                // adds its own tag in front.
                var newException = new Exception("Error:<VELTEVIKSsis_ACCESS.CreateSrcDbConnection>" + e.Message);
                throw newException;
            }
        }
        #endregion

        #region "CreateDestDbConnection"

        /// <summary>
        /// Adds the OLE DB connection manager for the SQL Server destination; both Execute SQL
        /// tasks find it by its Name, and the destination component finds it by its ID.
        /// </summary>
        private static void CreateDestDbConnection(ref Package package, string SQLMoniker, string DestConnectionString, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                destinationDatabaseConnectionManager = package.Connections.Add(SQLMoniker);
                destinationDatabaseConnectionManager.ConnectionString = DestConnectionString;
                // Must stay identical to the Connection text set on both Execute SQL tasks in
                // CreatePackage, or those tasks cannot resolve their connection.
                destinationDatabaseConnectionManager.Name = "SSIS Connection Manager for Dest SQL";
                destinationDatabaseConnectionManager.Description = "SSIS Connection Manager for ";

            }
            catch (Exception e)
            {
                var newException = new Exception("Error:<VELTEVIKSsis_ACCESS.CreateDestDbConnection>" + e.Message);
                throw newException;
            }
        }

        #endregion

        #region "ConfigureSrcComponent"

        /// <summary>
        /// Sets up an OLE DB source that runs PackQry over the Access connection and declares its
        /// columns by hand: attribute_type, source_db_id_col, query_flg and attribute_value, plus
        /// att_id when InfTy is 2. Each regular column gets a matching external metadata column and
        /// a same-typed column on the error output, so rows that fail conversion or truncate are
        /// redirected with the same columns. The query is expected to return columns with these
        /// names.
        /// </summary>
        private static void ConfigureSrcComponent(ref IDTSComponentMetaData100 srcComponent, ref Package package, ref Dictionary<string, int> outputColumnLineageIDs, ref ConnectionManager SourceConnectionManager, string PackQry, int InfTy)
        {
            try
            {
                // ProvideComponentProperties must come before anything else, because it creates
                // the runtime connection slot, the outputs and the custom properties used below.
                CManagedComponentWrapper srcDesignTimeInstance = srcComponent.Instantiate();
                // Initialize the component
                srcDesignTimeInstance.ProvideComponentProperties();
                // Slot 0 is the source's only runtime connection; ToConnectionManager90 converts
                // the runtime manager into the interface type this slot holds.
                srcComponent.RuntimeConnectionCollection[0].ConnectionManagerID = SourceConnectionManager.ID;
                srcComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(SourceConnectionManager);

                // AccessMode 2 makes the source run the SqlCommand text instead of opening a
                // table; the whole query is lowercased before it is stored.
                srcDesignTimeInstance.SetComponentProperty("AccessMode", 2);
                srcDesignTimeInstance.SetComponentProperty("SqlCommand", PackQry.ToLower());


                // Character data is read with code page 1252 unless the provider reports its own,
                // because AlwaysUseDefaultCodePage is false.
                srcDesignTimeInstance.SetComponentProperty("DefaultCodePage", 1252);
                srcDesignTimeInstance.SetComponentProperty("AlwaysUseDefaultCodePage", false);

                // OutputCollection[0] is the regular output and OutputCollection[1] the error
                // output; neither AcquireConnections nor ReinitializeMetaData is called here, so
                // the columns exist only as declared below.
                IDTSOutput100 output = srcComponent.OutputCollection[0];
                IDTSExternalMetadataColumn100 l, m, n, o, p;

                IDTSOutputColumn100 newColumn = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                newColumn.Name = "attribute_type";
                // The 0 is provisional; it is replaced with l.ID once the external column exists,
                // and that ID is what ties the output column to its external column.
                newColumn.ExternalMetadataColumnID = 0;
                newColumn.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                newColumn.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                newColumn.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;

                // The external column copies name, type, length, precision and code page from the
                // output column, so the two descriptions agree.
                l = output.ExternalMetadataColumnCollection.New();
                l.Name = newColumn.Name;
                l.DataType = newColumn.DataType;
                l.Length = newColumn.Length;
                l.Precision = newColumn.Precision;
                l.CodePage = newColumn.CodePage;
                newColumn.ExternalMetadataColumnID = l.ID;

                //Err column attribute_type

                IDTSOutputColumn100 errOutputColumn1 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                // This is the error-output copy of attribute_type, typed from l so that it matches
                // the regular column exactly.
                errOutputColumn1.Name = "attribute_type";
                errOutputColumn1.ExternalMetadataColumnID = 0;
                errOutputColumn1.ExternalMetadataColumnID = l.ID;

                errOutputColumn1.SetDataTypeProperties(l.DataType, l.Length, l.Precision, l.Scale, l.CodePage);






                IDTSOutputColumn100 newColumn1 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                newColumn1.Name = "source_db_id_col";
                newColumn1.ExternalMetadataColumnID = 1;
                // For DT_I4, length, precision and code page are all zero, which is why only the
                // name and type are copied to m below.
                newColumn1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                newColumn1.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                newColumn1.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                m = output.ExternalMetadataColumnCollection.New();
                m.Name = newColumn1.Name;
                m.DataType = newColumn1.DataType;
                newColumn1.ExternalMetadataColumnID = m.ID;

                //Err Column source_db_id_col

                IDTSOutputColumn100 errOutputColumn2 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                // This is the error-output copy of source_db_id_col; its provisional ID 1 is
                // replaced by m.ID.
                errOutputColumn2.Name = "source_db_id_col";
                errOutputColumn2.ExternalMetadataColumnID = 1;

                errOutputColumn2.ExternalMetadataColumnID = m.ID;
                errOutputColumn2.SetDataTypeProperties(m.DataType, m.Length, m.Precision, m.Scale, m.CodePage);

                IDTSOutputColumn100 newColumn2 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                newColumn2.Name = "query_flg";
                newColumn2.ExternalMetadataColumnID = 2;
                newColumn2.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                newColumn2.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                // query_flg is declared here as a 255-character Unicode string;
                // ConfigureDerivedColumnComponent narrows it to a single character.
                newColumn2.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                n = output.ExternalMetadataColumnCollection.New();
                n.Name = newColumn2.Name;
                n.DataType = newColumn2.DataType;
                n.Length = newColumn2.Length;
                n.Precision = newColumn2.Precision;
                n.CodePage = newColumn2.CodePage;
                newColumn2.ExternalMetadataColumnID = n.ID;



                //Err Column query_flg

                IDTSOutputColumn100 errOutputColumn3 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                // This is the error-output copy of query_flg, typed from n.
                errOutputColumn3.Name = "query_flg";
                errOutputColumn3.ExternalMetadataColumnID = 2;

                errOutputColumn3.ExternalMetadataColumnID = n.ID;
                errOutputColumn3.SetDataTypeProperties(n.DataType, n.Length, n.Precision, n.Scale, n.CodePage);

                IDTSOutputColumn100 newColumn3 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                // attribute_value is a 255-character Unicode string; the derived copy of it is 250
                // characters.
                newColumn3.Name = "attribute_value";
                newColumn3.ExternalMetadataColumnID = 3;
                newColumn3.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                newColumn3.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                newColumn3.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                o = output.ExternalMetadataColumnCollection.New();
                o.Name = newColumn3.Name;
                o.DataType = newColumn3.DataType;
                o.Length = newColumn3.Length;
                o.Precision = newColumn3.Precision;
                o.CodePage = newColumn3.CodePage;
                newColumn3.ExternalMetadataColumnID = o.ID;


                //Err Column attribute_value
                IDTSOutputColumn100 errOutputColumn4 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                // This is the error-output copy of attribute_value; its provisional ID 3 is
                // replaced by o.ID.
                errOutputColumn4.Name = "attribute_value";
                errOutputColumn4.ExternalMetadataColumnID = 3;
                errOutputColumn4.SetDataTypeProperties(o.DataType, o.Length, o.Precision, o.Scale, o.CodePage);
                errOutputColumn4.ExternalMetadataColumnID = o.ID;


                // Only InfTy 2 declares att_id, so with any other value the source has four
                // columns.
                if (InfTy == 2)
                {
                    IDTSOutputColumn100 newColumn4 = srcComponent.OutputCollection[0].OutputColumnCollection.New();
                    newColumn4.Name = "att_id";
                    newColumn4.ExternalMetadataColumnID = 4;
                    newColumn4.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    newColumn4.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    newColumn4.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    p = output.ExternalMetadataColumnCollection.New();
                    p.Name = newColumn4.Name;
                    p.DataType = newColumn4.DataType;
                    p.Length = newColumn4.Length;
                    p.Precision = newColumn4.Precision;
                    p.CodePage = newColumn4.CodePage;
                    newColumn4.ExternalMetadataColumnID = p.ID;


                    //Err Column att_id
                    IDTSOutputColumn100 errOutputColumn5 = srcComponent.OutputCollection[1].OutputColumnCollection.New();
                    // This is the error-output copy of att_id, typed from p.
                    errOutputColumn5.Name = "att_id";
                    errOutputColumn5.ExternalMetadataColumnID = 4;
                    errOutputColumn5.SetDataTypeProperties(p.DataType, p.Length, p.Precision, p.Scale, p.CodePage);
                    errOutputColumn5.ExternalMetadataColumnID = p.ID;
                }
            }
            catch (Exception e)
            {
                var newException = new Exception("Error:<VELTEVIKSsis_ACCESS.ConfigureSrcComponent>" + e.Message);
                throw newException;
            }
        }

        #endregion

        #region "ConfigureDerivedColumnComponent"

        /// <summary>
        /// Makes every column that arrives from upstream readable by expressions, then adds the
        /// expression columns imp_rec_id, Attribute_Type1, Query_Flg1, Source_Db_Id_Col1 and
        /// Attribute_Value1, plus att_id for InfTy 2. Each new column's lineage ID goes into
        /// derivedLineageIdentifiers. The virtual input lists upstream columns only once a path
        /// feeds this input, so the path from the source must be attached before this runs.
        /// </summary>
        private static void ConfigureDerivedColumnComponent(ref CManagedComponentWrapper managedDerivedCInstanceComponent,
            ref IDTSComponentMetaData100 derivedColumn,
            ref Dictionary<int, string> derivedLineageIdentifiers, int InfTy)
        {
            try
            {
                // Get the component's default input and virtual input.
                CManagedComponentWrapper instance = managedDerivedCInstanceComponent;
                IDTSInput100 input = derivedColumn.InputCollection[0];
                IDTSVirtualInput100 vInput = input.GetVirtualInput();

                // Iterate through the virtual input column collection.
                foreach (IDTSVirtualInputColumn100 vColumn in vInput.VirtualInputColumnCollection)
                {
                    // Call the SetUsageType method of the designtime instance of the CManagedComponentWrapper wrapper.
                    instance.SetUsageType(input.ID, vInput, vColumn.LineageID, DTSUsageType.UT_READONLY);
                }

                // derived column transformation
                // Derived Column Output
                IDTSOutput100 derivedColumnOutput = derivedColumn.OutputCollection[0];
                // The output-level dispositions are RD_NotUsed; each new column below sets its own
                // redirect disposition.
                derivedColumnOutput.Name = "Derived Column Output";
                derivedColumnOutput.Description = "Default Output of the Derived Column Transformation";
                derivedColumnOutput.ExclusionGroup = 1;
                derivedColumnOutput.DeleteOutputOnPathDetached = false;
                derivedColumnOutput.Dangling = false;
                derivedColumnOutput.IsErrorOut = false;
                derivedColumnOutput.TruncationRowDisposition = DTSRowDisposition.RD_NotUsed;
                derivedColumnOutput.ErrorRowDisposition = DTSRowDisposition.RD_NotUsed;

                // use your expression here in derived column transformation
                IDTSOutputColumn100 imp_rec_id = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                // imp_rec_id is taken from the package variable, so every row carries PackId; with
                // PackId 42, each row's imp_rec_id is 42.
                imp_rec_id.Name = "imp_rec_id";
                imp_rec_id.ExternalMetadataColumnID = 0;
                imp_rec_id.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                imp_rec_id.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                imp_rec_id.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_I4, 0, 0, 0, 0);
                // Expression and FriendlyExpression are given the same text here, since the
                // expressions use plain names and no lineage references.
                IDTSCustomProperty100 imp_rec_idExp = imp_rec_id.CustomPropertyCollection.New();
                imp_rec_idExp.Name = "Expression";
                imp_rec_idExp.Value = "@[User::imp_rec_id]";
                IDTSCustomProperty100 imp_rec_idFlexp = imp_rec_id.CustomPropertyCollection.New();
                imp_rec_idFlexp.Name = "FriendlyExpression";
                imp_rec_idFlexp.Value = "@[User::imp_rec_id]";
                // Recording the lineage ID lets ConfigureDataDestinationComponent tell this new
                // column apart from the upstream columns that also reach the destination.
                derivedLineageIdentifiers[imp_rec_id.LineageID] = imp_rec_id.Name;

                IDTSOutputColumn100 att_type = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                att_type.Name = "Attribute_Type1";
                att_type.ExternalMetadataColumnID = 1;
                att_type.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                att_type.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                // Attribute_Type1 holds 50 Unicode characters, narrower than the 255 declared at
                // the source, so longer values count as truncation and go to the error output.
                att_type.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 50, 0, 0, 0);
                IDTSCustomProperty100 att_typeExp = att_type.CustomPropertyCollection.New();
                att_typeExp.Name = "Expression";
                att_typeExp.Value = "attribute_type";
                IDTSCustomProperty100 att_typeFlexp = att_type.CustomPropertyCollection.New();
                att_typeFlexp.Name = "FriendlyExpression";
                att_typeFlexp.Value = "attribute_type";
                derivedLineageIdentifiers[att_type.LineageID] = att_type.Name;

                IDTSOutputColumn100 Query_Flg1 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Query_Flg1.Name = "Query_Flg1";
                Query_Flg1.ExternalMetadataColumnID = 2;
                Query_Flg1.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                Query_Flg1.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                // Query_Flg1 is a one-character DT_STR in code page 1252, so the Unicode query_flg
                // value is converted, and any character past the first is a truncation that is
                // redirected.
                Query_Flg1.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_STR, 1, 0, 0, 1252);
                IDTSCustomProperty100 query_flgExp = Query_Flg1.CustomPropertyCollection.New();
                query_flgExp.Name = "Expression";
                query_flgExp.Value = "query_flg";
                IDTSCustomProperty100 query_flgFlexp = Query_Flg1.CustomPropertyCollection.New();
                query_flgFlexp.Name = "FriendlyExpression";
                query_flgFlexp.Value = "query_flg";
                derivedLineageIdentifiers[Query_Flg1.LineageID] = Query_Flg1.Name;


                IDTSOutputColumn100 Source_Db_Id_Col13 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Source_Db_Id_Col13.Name = "Source_Db_Id_Col1";
                Source_Db_Id_Col13.ExternalMetadataColumnID = 3;
                Source_Db_Id_Col13.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                Source_Db_Id_Col13.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                // Source_Db_Id_Col1 is a Unicode string, while the source column it reads,
                // source_db_id_col, is a four-byte integer.
                Source_Db_Id_Col13.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                IDTSCustomProperty100 Source_Db_Id_Col1131 = Source_Db_Id_Col13.CustomPropertyCollection.New();
                Source_Db_Id_Col1131.Name = "Expression";
                Source_Db_Id_Col1131.Value = "source_db_id_col";
                IDTSCustomProperty100 Source_Db_Id_Col1132 = Source_Db_Id_Col13.CustomPropertyCollection.New();
                Source_Db_Id_Col1132.Name = "FriendlyExpression";
                Source_Db_Id_Col1132.Value = "source_db_id_col";
                derivedLineageIdentifiers[Source_Db_Id_Col13.LineageID] = Source_Db_Id_Col13.Name;

                IDTSOutputColumn100 Attribute_Value13 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                Attribute_Value13.Name = "Attribute_Value1";
                Attribute_Value13.ExternalMetadataColumnID = 4;
                Attribute_Value13.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                Attribute_Value13.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                // Attribute_Value1 holds 250 characters, so a 255-character source value is
                // redirected as a truncation.
                Attribute_Value13.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 250, 0, 0, 0);
                IDTSCustomProperty100 Attribute_Value131 = Attribute_Value13.CustomPropertyCollection.New();
                Attribute_Value131.Name = "Expression";
                Attribute_Value131.Value = "attribute_value";
                IDTSCustomProperty100 Attribute_Value132 = Attribute_Value13.CustomPropertyCollection.New();
                Attribute_Value132.Name = "FriendlyExpression";
                Attribute_Value132.Value = "attribute_value";
                derivedLineageIdentifiers[Attribute_Value13.LineageID] = Attribute_Value13.Name;

                // The derived att_id has the same name as the upstream att_id column, so only its
                // recorded lineage ID tells the two apart downstream.
                if (InfTy == 2)
                {
                    IDTSOutputColumn100 att_id13 = derivedColumn.OutputCollection[0].OutputColumnCollection.New();
                    att_id13.Name = "att_id";
                    att_id13.ExternalMetadataColumnID = 5;
                    att_id13.ErrorRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    att_id13.TruncationRowDisposition = DTSRowDisposition.RD_RedirectRow;
                    att_id13.SetDataTypeProperties(Microsoft.SqlServer.Dts.Runtime.Wrapper.DataType.DT_WSTR, 255, 0, 0, 0);
                    IDTSCustomProperty100 att_id131 = att_id13.CustomPropertyCollection.New();
                    att_id131.Name = "Expression";
                    att_id131.Value = "att_id";
                    IDTSCustomProperty100 att_id132 = att_id13.CustomPropertyCollection.New();
                    att_id132.Name = "FriendlyExpression";
                    att_id132.Value = "att_id";
                    derivedLineageIdentifiers[att_id13.LineageID] = att_id13.Name;
                }
            }
            catch (Exception e)
            {
                // This tag is spelled VELTEVIKSsis_Access, unlike the other methods, so the
                // message prefix differs in case.
                var newException = new Exception("Error:<VELTEVIKSsis_Access.ConfigureDerivedColumnComponent>" + e.Message);
                throw newException;
            }
        }
        #endregion

        #region "ConfigureDataDestinationComponent"

        /// <summary>
        /// Points the destination at oit_imp_temp and maps derived columns to table columns by
        /// name. AcquireConnections and ReinitializeMetaData read the table's columns from the live
        /// server, so the table must exist and be reachable while the package is built.
        /// </summary>
        private static void ConfigureDataDestinationComponent(
            ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
            ref IDTSComponentMetaData100 destinationComponent,
            ref Package package,
            ref Dictionary<int, string> derivedLineageIdentifiers, ref ConnectionManager destinationDatabaseConnectionManager)
        {
            try
            {
                CManagedComponentWrapper instance = managedOleInstanceDestinationComponent;
                // The destination is linked to the SQL connection manager by ID, through its
                // single runtime connection slot.
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManagerID = destinationDatabaseConnectionManager.ID;
                destinationComponent.RuntimeConnectionCollection[0].ConnectionManager =
                    DtsConvert.ToConnectionManager90(destinationDatabaseConnectionManager);
                // ReinitializeMetaData reads the column definitions of the table named here, so
                // this must be set before that call.
                instance.SetComponentProperty("BulkInsertTableName", "[dbo].[oit_imp_temp]");
                // The connection is opened before ReinitializeMetaData, which builds the input's
                // external metadata columns from oit_imp_temp, and it stays open until
                // ReleaseConnections at the end.
                instance.AcquireConnections(null);
                instance.ReinitializeMetaData();

                // Get the destination's default input and virtual input.
                IDTSInput100 oleDestinationInput = destinationComponent.InputCollection[0];
                // The virtual input holds the derived columns and also the source columns that
                // pass through the Derived Column transformation.
                IDTSVirtualInput100 oleDestinationVirtualInput = oleDestinationInput.GetVirtualInput();

                // Iterate through the virtual input's collection of column references and call SetUsageType. SetUsageType adds the column to the Name Mapping dialog of the UI.
                foreach (IDTSVirtualInputColumn100 oleDestVColumn in oleDestinationVirtualInput.VirtualInputColumnCollection)
                {
                    // Only recorded derived columns become input columns; source columns such as
                    // attribute_type are skipped, and so is the source att_id, even though its
                    // name matches the derived one.
                    if (derivedLineageIdentifiers.ContainsKey(oleDestVColumn.LineageID))
                    {
                        instance.SetUsageType(
                            oleDestinationInput.ID,
                            oleDestinationVirtualInput,
                            oleDestVColumn.LineageID,
                            DTSUsageType.UT_READONLY);
                    }
                }

                // Each selected column is matched by its upper-cased name and mapped to a column
                // of oit_imp_temp: imp_rec_id to imp_rec_id, Attribute_Type1 to att_catg,
                // Query_Flg1 to att_type, Source_Db_Id_Col1 to identity_col, Attribute_Value1 to
                // att_value, and att_id to att_id. A column that matches none of these names stays
                // unmapped.
                foreach (IDTSInputColumn100 vCol in destinationComponent.InputCollection[0].InputColumnCollection)
                {
                    if (vCol.Name.ToUpper() == "IMP_REC_ID")
                    {
                        // The lookup uses the table's column name, so oit_imp_temp must contain
                        // each of these target columns for its mapping to be made.
                        IDTSExternalMetadataColumn100 srcExternalColumn1 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "imp_rec_id");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn1.ID);
                    }

                    if (vCol.Name.ToUpper() == "ATTRIBUTE_TYPE1")
                    {
                        IDTSExternalMetadataColumn100 srcExternalColumn2 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_catg");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn2.ID);
                    }

                    if (vCol.Name.ToUpper() == "QUERY_FLG1")
                    {
                        IDTSExternalMetadataColumn100 srcExternalColumn3 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_type");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn3.ID);
                    }

                    if (vCol.Name.ToUpper() == "SOURCE_DB_ID_COL1")
                    {
                        IDTSExternalMetadataColumn100 srcExternalColumn4 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "identity_col");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn4.ID);
                    }

                    if (vCol.Name.ToUpper() == "ATTRIBUTE_VALUE1")
                    {
                        IDTSExternalMetadataColumn100 srcExternalColumn5 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_value");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn5.ID);
                    }

                    // This is reached only for InfTy 2, because otherwise no att_id output was
                    // created and recorded, so none is an input column.
                    if (vCol.Name.ToUpper() == "ATT_ID")
                    {
                        IDTSExternalMetadataColumn100 srcExternalColumn6 = VELTEVIKSsis_SQL.GetByName(destinationComponent.InputCollection[0].ExternalMetadataColumnCollection, "att_id");
                        instance.MapInputColumn(destinationComponent.InputCollection[0].ID, vCol.ID, srcExternalColumn6.ID);
                    }


                }
                // This closes the connection that AcquireConnections opened once all mappings are
                // done.
                instance.ReleaseConnections();
            }
            catch (Exception e)
            {
                // The inner message is kept behind this method's tag, and SsisMainACCESS adds its
                // own tag in front before returning it.
                var newException = new Exception("Error:<VELTEVIKSsis_ACCESS.ConfigureDataDestinationComponent>" + e.Message);
                throw newException;
            }
        }
        #endregion




    }
}
