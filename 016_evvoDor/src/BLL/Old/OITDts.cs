/*
 * Builds DTS packages that load rows from a CSV file, an Excel sheet, or an Access or MSDE
 * database into the OIT_Imp_Temp table of a SQL Server database, stores them on the destination
 * server, and manages the SQL Server Agent jobs in msdb that run them. Each package builder sets
 * package options, adds a source connection with ID 1 and a destination connection with ID 2, and
 * creates named steps chained by precedence constraints. It then calls helper methods that add
 * tasks whose names match the steps' TaskName values. The global variable imp_rec_id, set from
 * PackId, is written into every staged row and bound to the parameter of each SQL task. The job
 * methods each open their own ADO connection to the server from OITDatabase.GetDatabaseServer and
 * call the Agent procedures; a job is created, given steps and a target server, and optionally
 * scheduled before DTSRun_JOB starts it. Each public method returns "true" or lets the exception
 * escape, and only DTSRun_JOB can also return "false".
 */
using System;
using Oit.Dts;
using System.IO;
using Microsoft.Win32;

namespace evvoDor.BLL.Old
{
	/// <summary>
	/// Every member except the empty constructor is static, so callers use the type name without
	/// creating an instance.
	/// </summary>
	public class OITDts
	{
		public OITDts()
		{
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a T-SQL string literal delimited by
		/// single quotes; for example it's becomes it''s, which SQL Server reads back as it's. A
		/// null input returns null, and concatenating that null into the SQL text yields an empty
		/// literal.
		/// </summary>
		private static string SqlText(string Value)
		{
			if (Value == null)
			{
				return null;
			}
			return Value.Replace("'", "''");
		}
		
		//------------------CSV TO SQL----------------
		public static string DTSMainCSV(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string Source_type, 
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			bool Runnow,
		    string AppPath,
		    int InfTy)
		{
			// Creates and saves a package that loads a comma-separated text file into
			// OIT_Imp_Temp. SrcDatabase_Name here is the file's path, used both as the flat-file
			// connection's data source and as the pump's source object. The steps are chained so
			// that the delete task runs first, then the data pump, then the procedure task;
			// Task_Sub1_csv, Task_Sub2_csv and Task_Sub4_csv add those three tasks. The package is
			// stored on DestSrvName under Pack_Name through a trusted connection, and when Runnow
			// is true it is also executed in this call.
			try 
			{
				Package2 goPackage = new Package2Class();
				
				goPackage.Name = Pack_Name;
				goPackage.WriteCompletionStatusToNTEventLog = false;
				goPackage.FailOnError = false;
				goPackage.PackagePriorityClass = DTSPackagePriorityClass.DTSPriorityClass_Normal;
				// Up to four steps may run at once, but the precedence constraints added below
				// chain all three steps, so they still run one after another.
				goPackage.MaxConcurrentSteps = 4;
				goPackage.LineageOptions = DTSLineageOptions.DTSLineage_None;
				goPackage.UseTransaction = true;
				goPackage.TransactionIsolationLevel = DTSIsolationLevel.DTSIsoLevel_ReadCommitted;
				goPackage.AutoCommitTransaction = true;
				goPackage.RepositoryMetadataOptions = DTSRepositoryMetadataOptions.DTSReposMetadata_Default;
				goPackage.UseOLEDBServiceComponents = true;
				
				goPackage.Properties.Item("LogServerFlags").Value=0;
				goPackage.Properties.Item("LogToSQLServer").Value=false;
				goPackage.Properties.Item("FailPackageOnLogFailure").Value=false;
				goPackage.Properties.Item("ExplicitGlobalVariables").Value=false;
				goPackage.Properties.Item("PackageType").Value=0;
				// PackId becomes the value of imp_rec_id. The transformation script writes it into
				// each staged row, and both SQL tasks bind it to their ? parameter, so every row
				// from this package can be found and removed by that id.
				GlobalVariable goGlobalVariable = goPackage.GlobalVariables.New("imp_rec_id");
				goGlobalVariable.let_Value(PackId);						
				goPackage.GlobalVariables.Add(goGlobalVariable);		
				
				// Connection ID 1 is the source. The pump in Task_Sub1_csv refers to it by this
				// number, so the two must change together.
				Connection2 goDTSFlatFile = (Connection2) goPackage.Connections.New("DTSFlatFile");
				goDTSFlatFile.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
				goDTSFlatFile.ConnectionProperties.Item("Mode").Value = 1;
				goDTSFlatFile.ConnectionProperties.Item("Row Delimiter").Value = "\r\n";
				goDTSFlatFile.ConnectionProperties.Item("File Format").Value = 1;
				goDTSFlatFile.ConnectionProperties.Item("Column Delimiter").Value = ",";
				goDTSFlatFile.ConnectionProperties.Item("File Type").Value = 1;
				goDTSFlatFile.ConnectionProperties.Item("Skip Rows").Value = 0;
				goDTSFlatFile.ConnectionProperties.Item("Text Qualifier").Value = "\"";
				// The file is read without a header row, so its columns get positional names, and
				// the transformation script reads them as Col001 onward.
				goDTSFlatFile.ConnectionProperties.Item("First Row Column Name").Value = false;
				goDTSFlatFile.ConnectionProperties.Item("Number of Column").Value = 0;
				goDTSFlatFile.ConnectionProperties.Item("Max characters per delimited column").Value = 255;
				goDTSFlatFile.Name = "Text File (Source)";
				goDTSFlatFile.ID = 1;
				goDTSFlatFile.Reusable = true;
				goDTSFlatFile.ConnectImmediate = false;
				goDTSFlatFile.DataSource = SrcDatabase_Name;
				goDTSFlatFile.ConnectionTimeout = 60;
				goDTSFlatFile.UseTrustedConnection = false;
				goDTSFlatFile.UseDSL = false;				
				goPackage.Connections.Add (goDTSFlatFile);

				// Connection ID 2 is the destination database. The data pump and both SQL tasks
				// use this ID, and the connection authenticates with the process's Windows
				// identity (SSPI).
				Connection2 goSQLBased = (Connection2) goPackage.Connections.New("SQLOLEDB");
				goSQLBased.ConnectionProperties.Item("Integrated Security").Value = "SSPI";
				goSQLBased.ConnectionProperties.Item("Persist Security Info").Value = true;
				goSQLBased.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
				goSQLBased.ConnectionProperties.Item("Data Source").Value = DestSrvName;
				goSQLBased.ConnectionProperties.Item("Application Name").Value = "DTS Designer";
				
				goSQLBased.Name = "Microsoft OLE DB Provider for SQL Server";
				goSQLBased.ID = 2;
				goSQLBased.Reusable = true;
				goSQLBased.ConnectImmediate = false;
				goSQLBased.DataSource = DestSrvName;
				goSQLBased.UseTrustedConnection = true;
				goSQLBased.ConnectionTimeout = 60;
				goSQLBased.Catalog = DestDatabase_Name;
				goSQLBased.UseDSL = false;			
				goPackage.Connections.Add (goSQLBased);
				
				// Each step's TaskName must equal the Name that one of the helper methods below
				// gives a task; the package pairs a step with its task by that string.
				Step goStep;		
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSDataPumpTask_1";
				goStep.Description = "DTSStep_DTSDataPumpTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSDataPumpTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goPackage.Steps.Add (goStep);
				
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSExecuteSQLTask_1";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Lowest;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goPackage.Steps.Add (goStep);
				
				goStep = goPackage.Steps.New(); 
				goStep = goPackage.Steps.New(); 
				// This step runs the delete task from Task_Sub4_csv. Its FailPackageOnError
				// property is false, as it is on the Excel package's steps.
				goStep.Name = "DTSStep_DTSExecuteSQLTask_4";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_4";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_4";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goStep.Properties.Item("FailPackageOnError").Value = false;
				goPackage.Steps.Add (goStep);
		
				// Makes the data pump wait on the delete step's execution result, so rows already
				// staged under this imp_rec_id are removed before new ones are loaded.
				goStep = goPackage.Steps.Item ("DTSStep_DTSDataPumpTask_1");
				PrecedenceConstraint goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSExecuteSQLTask_4");
				goPrecedence.StepName="DTSStep_DTSExecuteSQLTask_4"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// The procedure step waits on the data pump, so it only sees OIT_Imp_Temp after
				// the load has run. Together with the constraint above, this gives the order:
				// delete, pump, procedure.
				goStep = goPackage.Steps.Item ("DTSStep_DTSExecuteSQLTask_1");
				goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSDataPumpTask_1");
				goPrecedence.StepName="DTSStep_DTSDataPumpTask_1"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// Tasks are added in this order, so the data pump is task 1, the procedure task is
				// task 2 and the delete task is task 3. DTSUpdate_PackageCSV fetches the pump by
				// index 1 and relies on this order.
				Task_Sub1_csv(goPackage,SrcDatabase_Name,InfTy);
				Task_Sub2_csv(goPackage,InfTy);
				Task_Sub4_csv(goPackage);
						
				// Missing.Value fills the optional by-reference argument of the COM save method.
				// Saving happens before the optional run, so the stored definition does not depend
				// on whether execution succeeds.
				object mydate = System.Reflection.Missing.Value;
				goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				if(Runnow)
				{			
					goPackage.Execute();			
				}			
				// UnInitialize releases the package's COM resources whether or not the package was
				// executed. It is not reached if saving or executing throws.
				goPackage.UnInitialize();
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				// throw without an operand rethrows the original exception with its stack trace
				// intact; the same pattern closes every method here.
				throw;
			} 
			
		}
		
		/// <summary>
		/// Adds the data pump task that pairs with the step DTSStep_DTSDataPumpTask_1. It copies
		/// from the flat-file connection (ID 1) into OIT_Imp_Temp over the destination connection
		/// (ID 2). The transformation is attached by oCustomTask1_Trans_Sub1_csv before the task
		/// joins the package, and InfTy is passed through to decide whether a fifth column is
		/// mapped.
		/// </summary>
		public static string Task_Sub1_csv(Package2 goPackage,string SrcDatabase_Name,int InfTy)
		{
			try
			{
				// The type string selects a DTS data pump, and CustomTask is cast to DataPumpTask2
				// to reach its settings.
				Task goTask = goPackage.Tasks.New("DTSDataPumpTask");
				DataPumpTask2 oCustomTask1 = (DataPumpTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSDataPumpTask_1";
				oCustomTask1.Description = "DTSTask_DTSDataPumpTask_1";
				//------csv
				oCustomTask1.SourceConnectionID = 1;
				// For a flat-file source, the object name is the same file path that the
				// connection uses.
				oCustomTask1.SourceObjectName = SrcDatabase_Name;
				oCustomTask1.DestinationConnectionID = 2;
				// Rows go into OIT_Imp_Temp, the table that the procedure task reads and the
				// delete task clears by imp_rec_id.
				oCustomTask1.DestinationObjectName = "OIT_Imp_Temp";
				oCustomTask1.ProgressRowCount = 1000;
				oCustomTask1.MaximumErrorCount = 0;
				oCustomTask1.FetchBufferSize = 1;
				oCustomTask1.UseFastLoad = true;
				oCustomTask1.InsertCommitSize = 0;
				oCustomTask1.ExceptionFileColumnDelimiter = "|";
				oCustomTask1.ExceptionFileRowDelimiter = "\r\n";
				oCustomTask1.AllowIdentityInserts = false;
				oCustomTask1.FirstRow = 0;
				oCustomTask1.LastRow = 0;
				oCustomTask1.Properties.Item("FastLoadOptions").Value = 2;
				oCustomTask1.Properties.Item("ExceptionFileOptions").Value = 1;
				oCustomTask1.DataPumpOptions  = 0;
				//---csv
				
				oCustomTask1_Trans_Sub1_csv(oCustomTask1,InfTy);
				
				// The task is added only after its transformation is attached. Its Name,
				// DTSTask_DTSDataPumpTask_1, is what the pump step's TaskName points to.
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Builds a VBScript row transformation by appending lines to its Text property. The
		/// finished script maps the first four file columns to Identity_col, Att_catg, Att_value
		/// and Att_Type, and maps Att_id from the fifth column only when InfTy is 2. It also stamps
		/// Imp_Rec_id from the imp_rec_id global variable and sets Rec_id to 0. For InfTy 1 the
		/// script reads four file columns; for InfTy 2 it reads five.
		/// </summary>
		public static string oCustomTask1_Trans_Sub1_csv(DataPumpTask2 oCustomTask1,int InfTy)
		{
			try
			{
				// DTSPump.DataPumpTransformScript is the scripted transformation, so the column
				// mapping lives in the VBScript built below.
				Transformation goTransformation = oCustomTask1.Transformations.New("DTSPump.DataPumpTransformScript");
				goTransformation.Name = "DTSTransformation__1";
				goTransformation.TransformFlags=63;
				goTransformation.ForceSourceBlobsBuffered=0;
				goTransformation.ForceBlobsInMemory=false;
				goTransformation.InMemoryBlobSize=1048576;
				goTransformation.Properties.Item("TransformPhases").Value = 4;
				
				Properties oTransProps = goTransformation.TransformServerProperties;
				// Text is read back and extended at each step. Value is an object, so +
				// concatenates its string form with the new line. Every line ends in CR LF so
				// VBScript sees separate statements.
				oTransProps.Item("Text").Value = "'**********************************************************************\r\n'  Visual Basic Transformation Script\r\n'************************************************************************\r\n'  Copy each source column to the destination column\r\nFunction Main()\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Identity_col\") = DTSSource(\"Col001\").Value\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_catg\") = DTSSource(\"Col002\").Value\r\n";
				// An empty source value is written as an empty string; any other value is copied
				// as it is.
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Col003\").Value =  \"\") then\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = \"\"\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = DTSSource(\"Col003\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_Type\") = DTSSource(\"Col004\").Value\r\n";
				
				// Only InfTy 2 maps a fifth column, so for that type the script reads Col005 into
				// Att_id.
				if(InfTy == 2)
				{
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Col005\").Value =  \"\") then\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = \"\"\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = DTSSource(\"Col005\").Value\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";
				}

				// DTSGlobalVariables reads the package variable set from PackId, which ties each
				// row to this package's import.
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Imp_Rec_id\") = DTSGlobalVariables(\"imp_rec_id\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Rec_id\") = 0\r\n";	
				// Returning DTSTransformStat_OK lets the pump write the row it has just filled.
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	Main = DTSTransformStat_OK\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"End Function";
				// Language and FunctionEntry make the transformation call the VBScript function
				// Main for each source row.
				oTransProps.Item("Language").Value = "VBScript";
				oTransProps.Item("FunctionEntry").Value = "Main";
				oCustomTask1.Transformations.Add(goTransformation);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		
		/// <summary>
		/// Adds the SQL task that runs after the load. InfTy 1 selects Sp_OIT_IMP and any other
		/// value selects oit_sp_imp_1; for example, InfTy 2 and InfTy 3 both call oit_sp_imp_1.
		/// </summary>
		public static string Task_Sub2_csv(Package2 goPackage,int InfTy)
		{
			try
			{
				// Tasks.New with DTSExecuteSQLTask creates a SQL task. Its Name must equal the
				// TaskName of the step DTSStep_DTSExecuteSQLTask_1.
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_1";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_1";
				if(InfTy == 1)
				{	
					// The SET options come before the procedure call in the same batch, so the
					// procedure runs under these session settings. The ? is filled from
					// imp_rec_id.
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec Sp_OIT_IMP ?";
				}
				else
				{
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec oit_sp_imp_1 ?";
				}
				
				// ConnectionID 2 runs the call on the destination database, where OIT_Imp_Temp is.
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "\"imp_rec_id\"";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
			
		/// <summary>
		/// Adds the SQL task that runs first in the step chain. It deletes the OIT_Imp_Temp rows
		/// whose imp_rec_id equals the package's imp_rec_id, so running the same package again does
		/// not leave the previous load's rows beside the new ones.
		/// </summary>
		public static string Task_Sub4_csv(Package2 goPackage)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_4";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_4";
				// The ? is bound from the imp_rec_id global variable, so only rows staged under
				// this package's id are removed.
				oCustomTask1.SQLStatement = "DELETE FROM oit_imp_temp WHERE imp_rec_id = ?";
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "\"imp_rec_id\"";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
			
		/// <summary>
		/// Loads the stored package Pack_Name from DestSrvName and points its flat-file connection
		/// at a new file. It points its destination connection at DestSrvName and
		/// DestDatabase_Name, adds an imp_rec_id variable set to PackId, and saves the package back
		/// under the same name. It relies on connection 1 being the flat file and connection 2 the
		/// database, which is the order DTSMainCSV adds them in. This method does not run the
		/// package.
		/// </summary>
		public static string DTSUpdate_PackageCSV(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			bool Runnow)
		{
			try 
			{
				// The base Package interface is used for loading, and the connections and the task
				// are read back through the base interfaces.
				Package goPackage = new PackageClass();
				object mydate = System.Reflection.Missing.Value;
				// The package is read by name with Windows authentication; a failure here
				// propagates before anything is changed.
				goPackage.LoadFromSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", Pack_Name, ref mydate);
				//-----------------CSV
					Connection goDTSFlatFile = goPackage.Connections.Item(1);
					goDTSFlatFile.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
					goDTSFlatFile.ConnectionProperties.Item("Mode").Value = 1;
					goDTSFlatFile.ConnectionProperties.Item("Row Delimiter").Value = "\r\n";
					goDTSFlatFile.ConnectionProperties.Item("File Format").Value = 1;
					goDTSFlatFile.ConnectionProperties.Item("Column Delimiter").Value = ",";
					goDTSFlatFile.ConnectionProperties.Item("File Type").Value = 1;
					goDTSFlatFile.ConnectionProperties.Item("Skip Rows").Value = 0;
					goDTSFlatFile.ConnectionProperties.Item("Text Qualifier").Value = "\"";
					goDTSFlatFile.ConnectionProperties.Item("First Row Column Name").Value = false;
					goDTSFlatFile.ConnectionProperties.Item("Number of Column").Value = 0;
					goDTSFlatFile.ConnectionProperties.Item("Max characters per delimited column").Value = 255;
					goDTSFlatFile.Name = "Text File (Source)";
					goDTSFlatFile.DataSource = SrcDatabase_Name;
					// A variable named imp_rec_id holding the new PackId is added, which the
					// transformation and both SQL tasks read at run time.
					GlobalVariable g1 = goPackage.GlobalVariables.New("imp_rec_id");
					g1.let_Value(PackId);			
					goPackage.GlobalVariables.Add(g1);
				
					Connection goSQLBased = goPackage.Connections.Item(2);
					goSQLBased.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
					goSQLBased.ConnectionProperties.Item("Data Source").Value = DestSrvName;
					goSQLBased.DataSource = DestSrvName;
					goSQLBased.Catalog = DestDatabase_Name;
					goSQLBased.UseTrustedConnection = true;
					goSQLBased.Password = DestPwd;
					
					// Task 1 is the data pump because Task_Sub1_csv adds it before the other
					// tasks.
					Task goTask =  goPackage.Tasks.Item(1);
					DataPumpTask2 goCustomTask = (DataPumpTask2) goTask.CustomTask;
					
					// The package is saved again under the name stored in it, on the same server
					// it was loaded from.
					goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				throw;
			} 
			
		}
		//-------------------End





		//--------EXCEL TO SQL----------

		//-----------MAIN---------------
		public static string DTSMainEXCEL(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			string XlsSheetName,
			bool Runnow,
		    string AppPath,
		    int InfTy)
		{
			// Creates and saves a package that loads one sheet of an Excel workbook into
			// OIT_Imp_Temp. Before the pump runs, a script task opens the workbook in Excel itself
			// and makes sure row 1 holds the header names the transformation reads. The step chain
			// is delete, script, pump, procedure. The package is stored on DestSrvName under
			// Pack_Name and run at once when Runnow is true.
			try 
			{
				Package2 goPackage = new Package2Class();
				
				goPackage.Name = Pack_Name;
				goPackage.WriteCompletionStatusToNTEventLog = false;
				goPackage.FailOnError = false;
				goPackage.PackagePriorityClass = DTSPackagePriorityClass.DTSPriorityClass_Normal;
				goPackage.MaxConcurrentSteps = 4;
				goPackage.LineageOptions = DTSLineageOptions.DTSLineage_None;
				goPackage.UseTransaction = true;
				goPackage.TransactionIsolationLevel = DTSIsolationLevel.DTSIsoLevel_ReadCommitted;
				goPackage.AutoCommitTransaction = true;
				goPackage.RepositoryMetadataOptions = DTSRepositoryMetadataOptions.DTSReposMetadata_Default;
				goPackage.UseOLEDBServiceComponents = true;
				goPackage.Properties.Item("LogToSQLServer").Value=false;
				goPackage.Properties.Item("LogServerFlags").Value=0;
				goPackage.Properties.Item("FailPackageOnLogFailure").Value=false;
				goPackage.Properties.Item("ExplicitGlobalVariables").Value=false;
				goPackage.Properties.Item("PackageType").Value=0;
				GlobalVariable goGlobalVariable = goPackage.GlobalVariables.New("imp_rec_id");
				goGlobalVariable.let_Value(PackId);						
				goPackage.GlobalVariables.Add(goGlobalVariable);		
				
				// The Jet provider reads the workbook at SrcDatabase_Name as connection 1. HDR=YES
				// makes the first sheet row supply column names, which is why the script task
				// writes a header row before the pump reads.
				Connection2 goMicrosoftJetOLEDB4 = (Connection2) goPackage.Connections.New("Microsoft.Jet.OLEDB.4.0");
				goMicrosoftJetOLEDB4.ConnectionProperties.Item(	"User ID").Value = "Admin";
				goMicrosoftJetOLEDB4.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
				goMicrosoftJetOLEDB4.ConnectionProperties.Item("Extended Properties").Value = "Excel 8.0;HDR=YES;IMEX=1;";
				goMicrosoftJetOLEDB4.Name = "Microsoft Excel 97-2000";
				goMicrosoftJetOLEDB4.ID = 1;
				goMicrosoftJetOLEDB4.Reusable = true;
				goMicrosoftJetOLEDB4.ConnectImmediate = false;
				goMicrosoftJetOLEDB4.DataSource = SrcDatabase_Name;
				goMicrosoftJetOLEDB4.ConnectionTimeout = 60;
				goMicrosoftJetOLEDB4.UseTrustedConnection = false;
				goMicrosoftJetOLEDB4.UseDSL = false;				
				goPackage.Connections.Add (goMicrosoftJetOLEDB4);

				// The destination is connection ID 2, set up the same way as in the CSV package.
				Connection2 goSQLBased = (Connection2) goPackage.Connections.New("SQLOLEDB");
				goSQLBased.ConnectionProperties.Item("Integrated Security").Value = "SSPI";
				goSQLBased.ConnectionProperties.Item("Persist Security Info").Value = true;
				goSQLBased.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
				goSQLBased.ConnectionProperties.Item("Data Source").Value = DestSrvName;
				goSQLBased.ConnectionProperties.Item("Application Name").Value = "DTS Designer";
				
				goSQLBased.Name = "Microsoft OLE DB Provider for SQL Server";
				goSQLBased.ID = 2;
				goSQLBased.Reusable = true;
				goSQLBased.ConnectImmediate = false;
				goSQLBased.DataSource = DestSrvName;
				goSQLBased.UseTrustedConnection = true;
				goSQLBased.ConnectionTimeout = 60;
				goSQLBased.Catalog = DestDatabase_Name;
				goSQLBased.UseDSL = false;			
				goPackage.Connections.Add (goSQLBased);
				
				Step goStep;		
				goStep = goPackage.Steps.New(); 
				// The script step. Its task comes from Task_Sub1_excel, and it must finish before
				// the pump reads the sheet.
				goStep.Name = "DTSStep_DTSActiveScriptTask_1";
				goStep.Description = "DTSStep_DTSActiveScriptTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSActiveScriptTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goStep.Properties.Item("FailPackageOnError").Value = false;
				goPackage.Steps.Add (goStep);
		
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSDataPumpTask_1";
				goStep.Description = "DTSStep_DTSDataPumpTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSDataPumpTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = true;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goStep.Properties.Item("FailPackageOnError").Value = false;
				goPackage.Steps.Add (goStep);
				
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSExecuteSQLTask_1";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goStep.Properties.Item("FailPackageOnError").Value = false;
				goPackage.Steps.Add (goStep);
				
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSExecuteSQLTask_4";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_4";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Waiting;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_4";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goStep.Properties.Item("FailPackageOnError").Value = false;
				goPackage.Steps.Add (goStep);
				
				// The script step waits on the delete step.
				goStep = goPackage.Steps.Item ("DTSStep_DTSActiveScriptTask_1");
				PrecedenceConstraint goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSExecuteSQLTask_4");
				goPrecedence.StepName="DTSStep_DTSExecuteSQLTask_4"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// The pump waits on the script step, so it reads the sheet only after the header
				// row has been written and saved.
				goStep = goPackage.Steps.Item ("DTSStep_DTSDataPumpTask_1");
				goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSActiveScriptTask_1");
				goPrecedence.StepName="DTSStep_DTSActiveScriptTask_1"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// The procedure step waits on the pump, giving the order: delete, script, pump,
				// procedure.
				goStep = goPackage.Steps.Item ("DTSStep_DTSExecuteSQLTask_1");
				goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSDataPumpTask_1");
				goPrecedence.StepName="DTSStep_DTSDataPumpTask_1"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// Tasks are added in this order, so the script task is task 1 and the data pump is
				// task 2; DTSUpdate_PackageEXCEL fetches the pump as task 2 and depends on this
				// order. The script receives the workbook path and the pump receives the sheet
				// name.
				Task_Sub1_excel(goPackage,SrcDatabase_Name,InfTy);
				Task_Sub2_excel(goPackage,XlsSheetName,InfTy);
				Task_Sub3_excel(goPackage,InfTy);
				Task_Sub5_excel(goPackage);
						
				// The package is saved before the optional run, as in the CSV package, and then
				// released with UnInitialize.
				object mydate = System.Reflection.Missing.Value;
				goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				if(Runnow)
				{			
					goPackage.Execute();			
				}			
				goPackage.UnInitialize();
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				throw;
			} 
			
		}
		
		//----------------Sub Routine---------------
		public static string Task_Sub1_excel(Package2 goPackage,string SrcDataBase,int InfTy)
		{
			// Builds a VBScript ActiveX task that opens the workbook at SrcDataBase through Excel.
			// If cell A1 does not already read Source_Db_Id_Col, it inserts cells A1 to E1 and
			// writes the header names the pump's transformation expects. It then formats every
			// cell as text, saves, closes the workbook and quits Excel. Because the test on A1
			// comes first, running the package again on the same file does not add a second header
			// row.
			try
			{
				Task goTask = goPackage.Tasks.New("DTSActiveScriptTask");
				// CustomTask is cast to ActiveScriptTask so the script text, entry function and
				// language can be set.
				ActiveScriptTask oCustomTask1 = (ActiveScriptTask) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSActiveScriptTask_1";
				oCustomTask1.Description = "DTSTask_DTSActiveScriptTask_1";
				//----------Excel
				oCustomTask1.ActiveXScript = "'**********************************************************************\r\n'  Visual Basic ActiveX Script\r\n'************************************************************************\r\nFunction Main()\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "     \r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Dim Excel_Application\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Dim Excel_WorkBook\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Dim Excel_WorkSheet\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' Location, which sheet and in which cells is our Data.\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' This will produce a string like Sheet1!R14C8:R11C43\r\n";
				
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' Create and set up the Excel File to Import\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Set Excel_Application = CreateObject(\"Excel.Application\")\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' Open Excel Workbook\r\n";
				// The path is placed inside a double-quoted VBScript string literal without
				// escaping, so it must not contain a double-quote character.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "          Set Excel_WorkBook = Excel_Application.Workbooks.Open(\""+SrcDataBase+"\")\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' Get the Worksheet\r\n";
				// The script edits whichever sheet is active when the workbook opens, while the
				// pump reads the sheet named by XlsSheetName. The header only lands where the pump
				// reads when the two are the same sheet.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Set Excel_WorkSheet = Excel_WorkBook.ActiveSheet\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         \r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         'Insert new row on the top of the worksheet\r\n";
				// The header is inserted only when A1 does not hold exactly Source_Db_Id_Col.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         If Excel_WorkBook.ActiveSheet.cells(1, 1) <> \"Source_Db_Id_Col\" Then\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "                \r\n";			
				// Inserting blank cells across A1 to E1 moves the existing top row down, so the
				// first data row ends up in row 2 under the new headers.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.Range(\"a1\", \"E1\").Insert\r\n";	
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.cells(1, 1).Value = \"Source_Db_Id_Col\"\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.cells(1, 2).Value = \"Attribute_Type\"\r\n";			
				
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.cells(1, 3).Value = \"Attribute_Value\"\r\n";

				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.cells(1, 4).Value = \"Query_Flg\"\r\n";
				// A fifth header, Att_id, is written only for InfTy 2, matching the fifth column
				// the transformation maps for that type. Cells A1 to E1 are inserted either way.
				if(InfTy == 2)
				{
					oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "             Excel_WorkBook.ActiveSheet.cells(1, 5).Value = \"Att_id\"\r\n";
				}
				
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         End If\r\n";	
				// NumberFormat "@" is Excel's text format. It is applied to the whole sheet on
				// every run, whether or not a header was inserted.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Excel_WorkBook.ActiveSheet.cells.NumberFormat = \"@\"           \r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "           ' Save the changes back to the workbook.\r\n";
				// Saving writes the header and the text format back to the same file, which the
				// Jet connection then reads.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Excel_WorkBook.Save\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "            \r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         ' Clean Up Excel Objects\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Excel_WorkBook.Close\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Set Excel_WorkBook = Nothing\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Excel_Application.Quit\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "         Set Excel_Application = Nothing\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "    \r\n";
				// Main reports success whenever execution reaches this line.
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "     Main = DTSTaskExecResult_Success\r\n";
				oCustomTask1.ActiveXScript = oCustomTask1.ActiveXScript + "End Function";
				// FunctionName names the VBScript entry point, and AddGlobalVariables gives the
				// script access to the package variables.
				oCustomTask1.FunctionName = "Main";
				oCustomTask1.ScriptLanguage = "VBScript";
				oCustomTask1.AddGlobalVariables = true;
				//----------Excel
				goPackage.Tasks.Add(goTask);
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Adds the data pump that reads the sheet through connection 1 into OIT_Imp_Temp through
		/// connection 2. Jet exposes a worksheet as a table named with a trailing dollar sign, so a
		/// sheet called Imports becomes the source object Imports$.
		/// </summary>
		public static string Task_Sub2_excel(Package2 goPackage,string SheetName,int InfTy)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSDataPumpTask");
				DataPumpTask2 oCustomTask1 = (DataPumpTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSDataPumpTask_1";
				oCustomTask1.Description = "DTSTask_DTSDataPumpTask_1";
				//------Excel
				oCustomTask1.SourceConnectionID = 1;
				oCustomTask1.SourceObjectName = SheetName + "$";
				oCustomTask1.DestinationConnectionID = 2;
				oCustomTask1.DestinationObjectName = "OIT_Imp_Temp";
				oCustomTask1.ProgressRowCount = 1000;
				oCustomTask1.MaximumErrorCount = 0;
				oCustomTask1.FetchBufferSize = 1;
				oCustomTask1.UseFastLoad = true;
				oCustomTask1.InsertCommitSize = 0;
				oCustomTask1.ExceptionFileColumnDelimiter = "|";
				oCustomTask1.ExceptionFileRowDelimiter = "\r\n";
				oCustomTask1.AllowIdentityInserts = false;
				oCustomTask1.FirstRow = "0";
				oCustomTask1.LastRow = "0";
				oCustomTask1.Properties.Item("FastLoadOptions").Value = 2;
				oCustomTask1.Properties.Item("ExceptionFileOptions").Value = 1;
				
				oCustomTask1.DataPumpOptions  = 0;
				//---Excel
				oCustomTask2_Trans_Sub1_excel(oCustomTask1,InfTy);
				// Added as the package's second task, after the script task.
				goPackage.Tasks.Add(goTask);
							
				return "true";
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Builds the same row mapping as the CSV script, but reads source columns by the header
		/// names that the script task writes rather than by position: Source_Db_Id_Col,
		/// Attribute_Type, Attribute_Value and Query_flg, plus Att_id for InfTy 2. The
		/// Transformation2 interface lets TransformPhases be set as a property, and the object is
		/// cast back to Transformation for Add.
		/// </summary>
		public static string oCustomTask2_Trans_Sub1_excel(DataPumpTask2 oCustomTask2,int InfTy)
		{
			try
			{
				Transformation2 goTransformation = (Transformation2) oCustomTask2.Transformations.New("DTSPump.DataPumpTransformScript");
				goTransformation.Name = "DTSTransformation__1";
				goTransformation.TransformFlags=63;
				goTransformation.ForceSourceBlobsBuffered=0;
				goTransformation.ForceBlobsInMemory=false;
				goTransformation.InMemoryBlobSize=1048576;
				goTransformation.TransformPhases=4;
				
				Properties oTransProps = goTransformation.TransformServerProperties;
				oTransProps.Item("Text").Value = "'**********************************************************************\r\n'  Visual Basic Transformation Script\r\n'************************************************************************\r\n'  Copy each source column to the destination column\r\nFunction Main()\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Identity_col\") = DTSSource(\"Source_Db_Id_Col\").Value\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_catg\") = DTSSource(\"Attribute_Type\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Attribute_Value\").Value =  \"\") then\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = \"\"\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = DTSSource(\"Attribute_Value\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";

				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_Type\") = DTSSource(\"Query_flg\").Value\r\n";
				
				if(InfTy == 2)
				{
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Att_id\").Value =  \"\") then\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = \"\"\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = DTSSource(\"Att_id\").Value\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";
				}

				// Every staged row gets the imp_rec_id value, so the delete and procedure tasks
				// can pick out this package's rows.
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Imp_Rec_id\") = DTSGlobalVariables(\"imp_rec_id\").Value\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Rec_id\") = 0\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	Main = DTSTransformStat_OK\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"End Function";
				oTransProps.Item("Language").Value = "VBScript";
				oTransProps.Item("FunctionEntry").Value = "Main";
				oCustomTask2.Transformations.Add((Transformation) goTransformation);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		
		/// <summary>
		/// Adds the procedure task for the Excel package. It chooses Sp_OIT_IMP for InfTy 1 and
		/// oit_sp_imp_1 otherwise, passes imp_rec_id as the single parameter, and runs last in the
		/// step chain.
		/// </summary>
		public static string Task_Sub3_excel(Package2 goPackage,int InfTy)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_1";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_1";
				if(InfTy == 1)
				{
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec Sp_OIT_IMP ?";
				}
				else
				{
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec oit_sp_imp_1 ?";
				}
				
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "imp_rec_id";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Adds the delete task that starts the Excel package's chain by clearing the OIT_Imp_Temp
		/// rows that carry this package's imp_rec_id.
		/// </summary>
		public static string Task_Sub5_excel(Package2 goPackage)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_4";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_4";
				// The rows are cleared before the script and the pump run, so a rerun loads into
				// an empty set for this id.
				oCustomTask1.SQLStatement = "DELETE FROM oit_imp_temp WHERE imp_rec_id = ?";
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "imp_rec_id";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//-------------Update Package----------------------
		public static string DTSUpdate_PackageEXCEL(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			bool Runnow)
		{
			
			// Loads the stored package Pack_Name from DestSrvName and repoints the Jet connection
			// (connection 1) at a new workbook path. It repoints the destination connection
			// (connection 2) at DestSrvName and DestDatabase_Name, adds an imp_rec_id variable set
			// to PackId, and saves the package under the same name. This method does not run the
			// package.
			Package goPackage = new PackageClass();
			
			try 
			{
				object mydate = System.Reflection.Missing.Value;
				// The package is read by name from DestSrvName with Windows authentication; the
				// same server receives it again when it is saved.
				goPackage.LoadFromSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", Pack_Name, ref mydate);
				//-------------------EXCEL
					Connection goMicrosoftJetOLEDB4 = goPackage.Connections.Item(1);
					goMicrosoftJetOLEDB4.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
					goMicrosoftJetOLEDB4.Name = "Microsoft Excel 97-2000";
					goMicrosoftJetOLEDB4.DataSource = SrcDatabase_Name;
					goMicrosoftJetOLEDB4.UserID = "Admin";

					Connection goSQLBased = goPackage.Connections.Item(2);
					// A new imp_rec_id variable holding PackId is added to the loaded package.
					GlobalVariable g1 = goPackage.GlobalVariables.New("imp_rec_id");
					g1.let_Value(PackId);
					goPackage.GlobalVariables.Add(g1);
					goSQLBased.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
					goSQLBased.ConnectionProperties.Item("Data Source").Value = DestSrvName;
					goSQLBased.DataSource = DestSrvName;
					goSQLBased.Catalog = DestDatabase_Name;
					goSQLBased.UseTrustedConnection = true;
					goSQLBased.Password = DestPwd;
					
					// Task 2 is the data pump because Task_Sub1_excel adds the script task first
					// and Task_Sub2_excel adds the pump second.
					Task goTask =  goPackage.Tasks.Item(2); //data pump
					DataPumpTask2 goCustomTask = (DataPumpTask2) goTask.CustomTask;
					
					goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				throw;
			} 
			
		}
		//-------------------End






		//------------------ACCESS/MSDE TO SQL----------------
		//-----------MAIN---------------
		public static string DTSMain(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string PackQry,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string Source_type, 
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			bool Runnow,
		    string AppPath,
		    int InfTy)
		{
			// Creates and saves a package that runs the query PackQry against an Access file or an
			// MSDE server and loads the result into OIT_Imp_Temp. Source_type must equal "MSDE"
			// exactly, since the comparison is case-sensitive, to get a SQL Server source. Any
			// other value, including null, builds a Jet connection to the Access file
			// SrcDatabase_Name. The chain is delete, pump, procedure, and the package is stored on
			// DestSrvName under Pack_Name and run at once when Runnow is true.
			try 
			{
				// This builder uses the Package interface, so its pump helpers cast to
				// DataPumpTask rather than DataPumpTask2.
				Package goPackage = new PackageClass();
				
				goPackage.Name = Pack_Name;
				goPackage.WriteCompletionStatusToNTEventLog = false;
				goPackage.FailOnError = false;
				goPackage.PackagePriorityClass = DTSPackagePriorityClass.DTSPriorityClass_Normal;
				goPackage.MaxConcurrentSteps = 4;
				goPackage.LineageOptions = DTSLineageOptions.DTSLineage_None;
				goPackage.UseTransaction = true;
				goPackage.TransactionIsolationLevel = DTSIsolationLevel.DTSIsoLevel_ReadCommitted;
				goPackage.AutoCommitTransaction = true;
				goPackage.RepositoryMetadataOptions = DTSRepositoryMetadataOptions.DTSReposMetadata_Default;
				goPackage.UseOLEDBServiceComponents = true;
				// imp_rec_id carries PackId into the staged rows and into both SQL tasks.
				GlobalVariable goGlobalVariable = goPackage.GlobalVariables.New("imp_rec_id");
				goGlobalVariable.let_Value(PackId);						
				goPackage.GlobalVariables.Add(goGlobalVariable);
				
				// goDTSServer is reused: first for the source (ID 1), then reassigned for the
				// destination (ID 2). Each connection is added to the package before the variable
				// is replaced.
				Connection goDTSServer;				
				if (Source_type == "MSDE")
				{
					goDTSServer = goPackage.Connections.New("SQLOLEDB");
					//For MSDE
					if (SrcUsrName == null || SrcUsrName == "")
					{
						goDTSServer.ConnectionProperties.Item("Integrated Security").Value = "SSPI";
						goDTSServer.ConnectionProperties.Item("Persist Security Info").Value = true;
						goDTSServer.ConnectionProperties.Item("Initial Catalog").Value = SrcDatabase_Name;
						goDTSServer.ConnectionProperties.Item("Data Source").Value = SrcSrvName;
						goDTSServer.ConnectionProperties.Item("Application Name").Value = "DTS Designer";
						
						goDTSServer.Name = "Source MSDE Server";
						goDTSServer.ID = 1;
						goDTSServer.Reusable = true;
						goDTSServer.ConnectImmediate = false;
						goDTSServer.DataSource = SrcSrvName;
						goDTSServer.ConnectionTimeout = 60;
						goDTSServer.Catalog = SrcDatabase_Name;
						goDTSServer.UseTrustedConnection = true;
						goDTSServer.UseDSL = false;								
					}
					else
					{
						goDTSServer.ConnectionProperties.Item("Persist Security Info").Value = false;
						goDTSServer.ConnectionProperties.Item("User ID").Value = SrcUsrName;
						goDTSServer.ConnectionProperties.Item("Initial Catalog").Value = SrcDatabase_Name;
						goDTSServer.ConnectionProperties.Item("Data Source").Value = SrcSrvName;
						goDTSServer.ConnectionProperties.Item("Application Name").Value = "DTS Designer";
						
						goDTSServer.Name = "Source MSDE Server";
						goDTSServer.ID = 1;
						goDTSServer.Reusable = true;
						goDTSServer.ConnectImmediate = false;
						goDTSServer.DataSource = SrcSrvName;
						goDTSServer.UserID = SrcUsrName;
						goDTSServer.Password = SrcPwd;
						goDTSServer.ConnectionTimeout = 60;
						goDTSServer.Catalog = SrcDatabase_Name;
						goDTSServer.UseDSL = false;		
					}					
					goPackage.Connections.Add(goDTSServer);
				}
				else
				{
					//For Ms Access
					goDTSServer = goPackage.Connections.New("Microsoft.Jet.OLEDB.4.0");
					goDTSServer.ConnectionProperties.Item("User ID").Value = SrcUsrName;
					goDTSServer.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
					goDTSServer.ConnectionProperties.Item("Jet OLEDB:Database Password").Value = SrcPwd;
					goDTSServer.Name = "Source Microsoft Access";
					goDTSServer.ID = 1;
					goDTSServer.Reusable = true;
					goDTSServer.ConnectImmediate = false;
					goDTSServer.DataSource = SrcDatabase_Name;
					goDTSServer.UserID = SrcUsrName;
					goDTSServer.ConnectionTimeout = 60;
					goDTSServer.UseTrustedConnection = false;
					goDTSServer.UseDSL = false;				
					goPackage.Connections.Add (goDTSServer);
				}			
				// The destination is connection 2 on DestSrvName and DestDatabase_Name with
				// Windows authentication. The pump and both SQL tasks refer to it by ID 2.
				goDTSServer = goPackage.Connections.New("SQLOLEDB");
				goDTSServer.ConnectionProperties.Item("Integrated Security").Value = "SSPI";
				goDTSServer.ConnectionProperties.Item("Persist Security Info").Value = true;
				goDTSServer.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
				goDTSServer.ConnectionProperties.Item("Data Source").Value = DestSrvName;
				goDTSServer.ConnectionProperties.Item("Application Name").Value = "DTS Designer";
				
				goDTSServer.Name = "Destination SQL Server 2";
				goDTSServer.ID = 2;
				goDTSServer.Reusable = true;
				goDTSServer.ConnectImmediate = false;
				goDTSServer.DataSource = DestSrvName;
				goDTSServer.UseTrustedConnection = true;
				goDTSServer.ConnectionTimeout = 60;
				goDTSServer.Catalog = DestDatabase_Name;
				goDTSServer.UseDSL = false;			
				goPackage.Connections.Add (goDTSServer);
				
				Step goStep;		
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSDataPumpTask_1";
				goStep.Description = "DTSStep_DTSDataPumpTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Completed;
				goStep.TaskName = "DTSTask_DTSDataPumpTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goPackage.Steps.Add (goStep);
				
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSExecuteSQLTask_1";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_1";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Completed;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_1";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goPackage.Steps.Add (goStep);
								
				goStep = goPackage.Steps.New(); 
				goStep.Name = "DTSStep_DTSExecuteSQLTask_3";
				goStep.Description = "DTSStep_DTSExecuteSQLTask_3";
				goStep.ExecutionStatus=DTSStepExecStatus.DTSStepExecStat_Completed;
				goStep.TaskName = "DTSTask_DTSExecuteSQLTask_3";
				goStep.CommitSuccess = false;
				goStep.RollbackFailure = false;
				goStep.ScriptLanguage = "VBScript";
				goStep.AddGlobalVariables = true;
				goStep.RelativePriority = DTSStepRelativePriority.DTSStepRelativePriority_Normal;
				goStep.CloseConnection = false;
				goStep.ExecuteInMainThread = false;
				goStep.IsPackageDSORowset = false;
				goStep.JoinTransactionIfPresent = false;
				goStep.DisableStep = false;
				goPackage.Steps.Add (goStep);
		
				// The pump waits on the delete step, which removes rows staged earlier under this
				// imp_rec_id.
				goStep = goPackage.Steps.Item ("DTSStep_DTSDataPumpTask_1");
				PrecedenceConstraint goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSExecuteSQLTask_3");
				goPrecedence.StepName="DTSStep_DTSExecuteSQLTask_3"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);

				// The procedure step waits on the pump, giving the order: delete, pump, procedure.
				goStep = goPackage.Steps.Item ("DTSStep_DTSExecuteSQLTask_1");
				goPrecedence = goStep.PrecedenceConstraints.New("DTSStep_DTSDataPumpTask_1");
				goPrecedence.StepName="DTSStep_DTSDataPumpTask_1"; 
				goPrecedence.PrecedenceBasis=DTSStepPrecedenceBasis.DTSStepPrecedenceBasis_ExecResult;
				goPrecedence.Value=0;
				goStep.PrecedenceConstraints.Add (goPrecedence);
				
				// PackQry becomes the pump's source query. The pump is added first, so
				// DTSUpdate_Package can replace the query on task 1.
				Task_Sub1_dts(goPackage,PackQry,InfTy);
				Task_Sub2_dts(goPackage,InfTy);
				Task_Sub3_dts(goPackage);
			
						
				// The package is stored on DestSrvName under Pack_Name with Windows authentication
				// before any run.
				object mydate = System.Reflection.Missing.Value;
				goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				if(Runnow)
				{			
					goPackage.Execute();			
				}			
				goPackage.UnInitialize();
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				throw;
			} 
			
		}
		
		/// <summary>
		/// Adds the data pump that runs Sql_Stm on the source connection and writes each result row
		/// into OIT_Imp_Temp. Because the transformation reads columns by name, the query must
		/// return Source_Db_Id_Col, Attribute_Type, Attribute_Value and Query_flg, and also Att_id
		/// when InfTy is 2.
		/// </summary>
		public static string Task_Sub1_dts(Package goPackage,string Sql_Stm,int InfTy)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSDataPumpTask");
				DataPumpTask oCustomTask1 = (DataPumpTask) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSDataPumpTask_1";
				oCustomTask1.Description = "DTSTask_DTSDataPumpTask_1";
				oCustomTask1.SourceConnectionID = 1;
				// The source is a query rather than a table, and it runs on connection 1, which is
				// the MSDE server or the Access file.
				oCustomTask1.SourceSQLStatement = Sql_Stm;
				oCustomTask1.DestinationConnectionID = 2;
				oCustomTask1.DestinationObjectName = "OIT_Imp_Temp";
				oCustomTask1.ProgressRowCount = 1000;
				oCustomTask1.MaximumErrorCount = 0;
				oCustomTask1.FetchBufferSize = 1;
				oCustomTask1.UseFastLoad = true;
				oCustomTask1.InsertCommitSize = 0;
				oCustomTask1.ExceptionFileColumnDelimiter = "|";
				oCustomTask1.ExceptionFileRowDelimiter = "\r\n";
				oCustomTask1.AllowIdentityInserts = false;
				oCustomTask1.FirstRow = 0;
				oCustomTask1.LastRow = 0;
				oCustomTask1.Properties.Item("FastLoadOptions").Value = 2;
				oCustomTask1_Trans_Sub1_dts(oCustomTask1,InfTy);
				// Added first, so it becomes task 1 of the package.
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Builds the name-based row mapping for query sources, the same mapping the Excel package
		/// uses. Each staged row also gets Imp_Rec_id from the imp_rec_id global variable and a
		/// Rec_id of 0.
		/// </summary>
		public static string oCustomTask1_Trans_Sub1_dts(DataPumpTask oCustomTask1,int InfTy)
		{
			try
			{
				Transformation goTransformation = oCustomTask1.Transformations.New("DTSPump.DataPumpTransformScript");
				goTransformation.Name = "DTSTransformation__1";
				goTransformation.TransformFlags=63;
				goTransformation.ForceSourceBlobsBuffered=0;
				goTransformation.ForceBlobsInMemory=false;
				goTransformation.InMemoryBlobSize=1048576;
				goTransformation.Properties.Item("TransformPhases").Value = 4;
								
				Properties oTransProps = goTransformation.TransformServerProperties;
				oTransProps.Item("Text").Value = "'**********************************************************************\r\n'  Visual Basic Transformation Script\r\n'************************************************************************\r\n'  Copy each source column to the destination column\r\nFunction Main()\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Identity_col\") = DTSSource(\"Source_Db_Id_Col\").Value\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_catg\") = DTSSource(\"Attribute_Type\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Attribute_Value\").Value =  \"\") then\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = \"\"\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_value\") = DTSSource(\"Attribute_Value\").Value\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Att_Type\") = DTSSource(\"Query_flg\").Value\r\n";

				if(InfTy == 2)
				{
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	if (DTSSource(\"Att_id\").Value =  \"\") then\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = \"\"\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	else\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"		DTSDestination(\"Att_id\") = DTSSource(\"Att_id\").Value\r\n";
					oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	end if\r\n";
				}

				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Imp_Rec_id\") = DTSGlobalVariables(\"imp_rec_id\").Value\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	DTSDestination(\"Rec_id\") = 0\r\n";	
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"	Main = DTSTransformStat_OK\r\n";
				oTransProps.Item("Text").Value = oTransProps.Item("Text").Value+"End Function";
				oTransProps.Item("Language").Value = "VBScript";
				oTransProps.Item("FunctionEntry").Value = "Main";
				oCustomTask1.Transformations.Add(goTransformation);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		
		/// <summary>
		/// Adds the procedure task that runs last in the chain. It calls Sp_OIT_IMP when InfTy is 1
		/// and oit_sp_imp_1 for any other value, with imp_rec_id bound to the ? placeholder.
		/// </summary>
		public static string Task_Sub2_dts(Package goPackage,int InfTy)
		{
			try
			{
				
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_1";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_1";
				if(InfTy == 1)
				{	
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec Sp_OIT_IMP ?";
				}
				else
				{
					oCustomTask1.SQLStatement = "SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET NUMERIC_ROUNDABORT OFF; exec oit_sp_imp_1 ?";
				}
				
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "imp_rec_id";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		
		/// <summary>
		/// Adds the delete task that runs first in the chain, clearing rows staged earlier under
		/// the same imp_rec_id. Its name, DTSTask_DTSExecuteSQLTask_3, matches the step that
		/// DTSMain creates.
		/// </summary>
		public static string Task_Sub3_dts(Package goPackage)
		{
			try
			{
				Task goTask = goPackage.Tasks.New("DTSExecuteSQLTask");
				ExecuteSQLTask2 oCustomTask1 = (ExecuteSQLTask2) goTask.CustomTask;
				oCustomTask1.Name = "DTSTask_DTSExecuteSQLTask_3";
				oCustomTask1.Description = "DTSTask_DTSExecuteSQLTask_3";
				// The ? is bound from imp_rec_id, so only rows from this package are cleared.
				oCustomTask1.SQLStatement = "DELETE FROM oit_imp_temp WHERE imp_rec_id = ?";
				oCustomTask1.ConnectionID = 2;
				oCustomTask1.CommandTimeout = 0;
				oCustomTask1.InputGlobalVariableNames = "imp_rec_id";
				oCustomTask1.OutputAsRecordset = false;
				goPackage.Tasks.Add(goTask);
							
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//------------------DELETE PACKAGE------
		public static string DTSDelete_Package(string AppSessionId, 
			string Pack_Name,		
			string DestinationServer, 
			string DestinationUserName,
			string DestinationPassword)
		{
			// Removes the stored package Pack_Name from DestinationServer, then removes the Agent
			// job of the same name from msdb on the server given by OITDatabase.GetDatabaseServer.
			// The job is removed by deleting its rows directly, child tables first: target
			// servers, schedules, steps, then the job itself. If no job has that name, the method
			// stops after removing the package and still returns "true".
			try 
			{
				Package goPackage = new PackageClass();
				string strsql;
				string jobid = "";
				object ra;
				ADODB.Recordset ADOgoRecordSet = new ADODB.RecordsetClass();
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				// The msdb connection goes to the server from GetDatabaseServer, which can differ
				// from DestinationServer, where the package is stored.
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";

				ADOgoConnection.ConnectionString  = icon;
				ADOgoConnection.Open(icon,"","",-1);
				
				object mydate = System.Reflection.Missing.Value;
				// The package is loaded before it is removed; a failure in either call throws
				// before any job rows are touched.
				goPackage.LoadFromSQLServer(DestinationServer, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", Pack_Name, ref mydate);
				goPackage.RemoveFromSQLServer(DestinationServer, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", Pack_Name);

				// The job is found by name. Only the first matching row is used, and its first
				// column supplies the job_id for the deletes below.
				ADOgoRecordSet.Open("select * from msdb.dbo.sysjobs where name='"+SqlText(Pack_Name)+"'",ADOgoConnection,ADODB.CursorTypeEnum.adOpenDynamic,ADODB.LockTypeEnum.adLockBatchOptimistic,1);
				
				if (ADOgoRecordSet.EOF == false)
				{
					jobid = ADOgoRecordSet.Fields[0].Value.ToString();
				}
				else
				{
					// No job has that name, so with the package already removed there is nothing
					// more to delete.
					return "true";
				}

				strsql = "delete from msdb.dbo.sysjobservers where job_id='"+SqlText(jobid)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);

				// Schedules are deleted by name rather than by job_id. This matches
				// DTSCreate_JOB_Shd, which names the schedule after the job.
				strsql = "delete from msdb.dbo.sysjobschedules where name='"+SqlText(Pack_Name)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);

				strsql = "delete from msdb.dbo.sysjobsteps where job_id='"+SqlText(jobid)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);

				// The job row is deleted last, after its server, schedule and step rows.
				strsql = "delete from msdb.dbo.sysjobs where job_id='"+SqlText(jobid)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);

				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//-------------Update Package------
		public static string DTSUpdate_Package(string AppSessionId, 
			string Pack_Name,
			int PackId,
			string PackQry,
			string DestSrvName, 
			string DestUsrName,
			string DestPwd,
			string DestDatabase_Name,			
			string Source_type, 
			string SrcDatabase_Name,
			string SrcSrvName,
			string SrcUsrName,
			string SrcPwd,
			bool Runnow)
		{
			
			// Loads the stored package Pack_Name from DestSrvName and repoints its source and
			// destination connections. It then sets imp_rec_id to PackId, replaces the pump's
			// source query with PackQry, and saves the package under the same name. The indexes
			// used rely on DTSMain adding the source connection and the pump task first.
			Package goPackage = new PackageClass();
			
			try 
			{
				object mydate = System.Reflection.Missing.Value;
				goPackage.LoadFromSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", Pack_Name, ref mydate);
					Connection goDTSServer = goPackage.Connections.Item(1);
				// The same exact, case-sensitive test as in DTSMain decides whether connection 1
				// is updated as an MSDE server, with Windows authentication, or as an Access file.
				if (Source_type == "MSDE")
				{
					goDTSServer.ConnectionProperties.Item("Integrated Security").Value = "SSPI";
					goDTSServer.ConnectionProperties.Item("Initial Catalog").Value = SrcDatabase_Name;
					goDTSServer.ConnectionProperties.Item("Data Source").Value = SrcSrvName;
					goDTSServer.Name = "Source MSDE Server";
					goDTSServer.DataSource = SrcSrvName;
					goDTSServer.Catalog = SrcDatabase_Name;
					goDTSServer.UseTrustedConnection = true;
				}
				else
				{
					// For Access, the path, the database password and the user ID are replaced.
					goDTSServer.ConnectionProperties.Item("Data Source").Value = SrcDatabase_Name;
					goDTSServer.Name = "Source Microsoft Access";
					goDTSServer.ConnectionProperties.Item("Jet OLEDB:Database Password").Value = SrcPwd;
					goDTSServer.DataSource = SrcDatabase_Name;
					goDTSServer.UserID = SrcUsrName;
				}
				GlobalVariable goGlobalVariable = goPackage.GlobalVariables.New("imp_rec_id");
				goGlobalVariable.let_Value(PackId);						
				goPackage.GlobalVariables.Add(goGlobalVariable);
				goPackage.GlobalVariables.Insert(1, goGlobalVariable);
				
				Connection goDTSServer1 = goPackage.Connections.Item(2);
				goDTSServer1.ConnectionProperties.Item("Initial Catalog").Value = DestDatabase_Name;
				goDTSServer1.ConnectionProperties.Item("Data Source").Value = DestSrvName;
				goDTSServer1.DataSource = DestSrvName;
				goDTSServer1.Catalog = DestDatabase_Name;
				goDTSServer1.UseTrustedConnection = true;
				
				// Task 1 is the data pump because Task_Sub1_dts runs before the SQL task helpers
				// in DTSMain.
				Task goTask = goPackage.Tasks.Item(1);
				DataPumpTask oCustomTask = (DataPumpTask) goTask.CustomTask;
				// The new query must return the column names that the stored transformation reads.
				oCustomTask.SourceSQLStatement = PackQry;
				
				// The package is saved under its name on the server it was loaded from.
				goPackage.SaveToSQLServer(DestSrvName, "", "", DTSSQLServerStorageFlags.DTSSQLStgFlag_UseTrustedConnection, "", "", "", ref mydate, true);
				
				return "true";
				
				
			}
			catch (Exception ex)
			{
				throw;
			} 
			
		}




		//--------------- SQL JOB Creation Deletion -------
		//--------------- CREATE------------
		public static string DTSCreate_JOB(string AppSessionId, 
			string Name,
			string UsrName)
		{
			// Creates an enabled Agent job named Name, owned by sa, through msdb on the
			// OITDatabase.GetDatabaseServer server, then sets its start step to 1. The job has no
			// steps yet: the DTSCreate_JOB_Step methods add them, and DTSCreate_JOB_Server assigns
			// the server it runs on.
			ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
			string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
			ADOgoConnection.ConnectionString = icon;
			try 
			{
				ADOgoConnection.Open(icon,"","",-1);
				
				// N'...' marks Unicode literals, and SqlText doubles the quotes in Name so the
				// name stays inside its literal.
				string strsql = "EXECUTE msdb.dbo.sp_add_job  @job_name = N'"+SqlText(Name)+"', @owner_login_name = N'sa', @description = N'organiseit Import Job.', @category_name = N'[Uncategorized (Local)]', @enabled = 1 ";
				
				object ra;
				
				ADOgoConnection.Execute(strsql,out ra,-1);
			
				// Sets step 1 as the job's first step; the step itself is added later by one of
				// the Step1 methods.
				strsql = "  EXECUTE  msdb.dbo.sp_update_job @job_name = N'"+SqlText(Name)+"', @start_step_id = 1 ";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
						
				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//------------------INSTALL SCHEDULE-----------
		public static string DTSCreate_JOB_Shd(string AppSessionId, 
			string Name,
			string SrvName,
			int freq_type,
			int freq_interval,
			int freq_subday_type,
			int freq_subday_interval,
			int freq_relative_interval,
			int freq_recurrence_factor,
			long active_start_date,
			long active_end_date,
			long active_start_time,
			long active_end_time)
		{
			// Attaches a schedule to job Name and names the schedule after the job, so
			// DTSDelete_Package can find it later by that name. The integer arguments go into the
			// call unquoted, as decimal digits. sp_add_jobschedule reads dates as yyyymmdd
			// integers and times as hhmmss integers, so a start time of 14:30:00 is passed as
			// 143000. The schedule row is then marked enabled by a direct update matched on its
			// name.
			try 
			{
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				ADOgoConnection.Open(icon,"","",-1);
								
				// Name fills both @job_name and @name, which makes the schedule's name equal to
				// the job's name.
				string strsql="MSDB..sp_add_jobschedule @job_name =N'"+SqlText(Name)+"', @name =N'"+SqlText(Name)+"', @freq_type = " + freq_type + ",  @freq_interval = "+ freq_interval + ",  @freq_subday_type = "+ freq_subday_type + ",  @freq_subday_interval ="+ freq_subday_interval + ",  @freq_relative_interval ="+ freq_relative_interval + ",  @freq_recurrence_factor ="+ freq_recurrence_factor + ",  @active_start_date ="+ active_start_date + ",  @active_end_date ="+ active_end_date + ",  @active_start_time ="+ active_start_time + ",  @active_end_time ="+ active_end_time + "";
				object ra;
				ADOgoConnection.Execute(strsql,out ra,-1);
				// The update matches on schedule name, so every schedule named Name is enabled.
				strsql="update msdb..sysjobschedules set enabled=1 where name='"+SqlText(Name)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);
				
				return "true";
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//----------Run Now----------
		public static string DTSRun_JOB(string AppSessionId, 
			string Name,
			int Job_rec_Id,
			int g_User_id,
			string DestDatabase_Name)
		{
			// Starts job Name and waits for a run that finished at or after a moment taken just
			// before the start. It returns "true" when that run's outcome field is positive and
			// "false" otherwise. It connects to DestDatabase_Name on the
			// OITDatabase.GetDatabaseServer server and calls the msdb procedures by qualified
			// name. The polling loop has no delay and no limit, so the call blocks until such a
			// run appears.
			try 
			{
				ADODB.Recordset ADOgoRecordSet = new ADODB.RecordsetClass();
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=" + DestDatabase_Name + ";"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				ADOgoConnection.Open(icon,"","",-1);
				


				object ra;
				string timet;

				// Reads the server clock, not the local one, as 14 digits. Style 112 gives
				// yyyymmdd, style 108 gives hh:mm:ss, and the colons are removed, so 9:30:05
				// becomes 093005 after the date digits.
				ADOgoRecordSet.Open("select convert(varchar,getdate(),112) + replace(convert(varchar,getdate(),108),':','')",ADOgoConnection,ADODB.CursorTypeEnum.adOpenStatic,ADODB.LockTypeEnum.adLockBatchOptimistic,1);
				timet = ADOgoRecordSet.Fields[0].Value.ToString();
			
				bool retjob = false;
				
				// The timestamp is taken before the job starts, so any run reported at or after it
				// belongs to this start or a later one.
				string strsql = "EXEC msdb..sp_start_job @job_name ='"+SqlText(Name)+"'";
				ADOgoConnection.Execute(strsql,out ra,-1);

				while(!(retjob))
				{
					// sp_help_jobserver with @show_last_run_details = 1 adds last-run columns, and
					// fields 4 and 5 are read as the last run's date and time.
					ADOgoRecordSet = ADOgoConnection.Execute("msdb..sp_help_jobserver  @job_name ='"+SqlText(Name)+"', @show_last_run_details = 1",out ra,-1);

					// The date times 1000000 plus the time rebuilds the same 14-digit form as
					// timet. For a run at 9:30:05 the time field is 93005, and the date times
					// 1000000 plus 93005 ends in 093005, so the numbers compare in time order. A
					// run from before the start stays smaller, and the loop keeps polling.
					if ((!(ADOgoRecordSet.EOF)) && (Convert.ToInt64(timet) <= Convert.ToInt64(ADOgoRecordSet.Fields[4].Value) * 1000000 + Convert.ToInt64(ADOgoRecordSet.Fields[5].Value)))
					{
						// A positive value in field 7 ends the loop with true; zero or below
						// breaks out with false.
						if(Convert.ToInt32(ADOgoRecordSet.Fields[7].Value) > 0)
						{
							retjob = true;
						}
						else
						{
							retjob = false;
							break;
						}
					}
					
				}
				
				
				// retjob is true here only when the loop ended through the positive branch; a
				// break leaves it false.
				return retjob ? "true" : "false";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//--------Create Check Step--------
		public static string DTSCreate_JOB_Step1(string AppSessionId, 
			string Name,
			string Dts_cmd,
		    string AppPath,
		    bool optAuto)
		{
			// Adds step 1 to job Name as a CmdExec step that runs Dts_cmd, with exit code 0
			// counted as success. On success the job quits reporting success, and on failure it
			// quits reporting failure, so no later step runs. The command text is Dts_cmd with its
			// quotes doubled and a trailing space.
			object ra;
			string strsql;
			try 
			{
				ADODB.Connection ADOgoConnection = null;
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				
				ADOgoConnection = new ADODB.ConnectionClass();
				ADOgoConnection.ConnectionString = icon;
				ADOgoConnection.Open(icon,"","",-1);
				
				if(optAuto)
				{
					// @subsystem CmdExec runs Dts_cmd as an operating-system command. The job must
					// already exist from DTSCreate_JOB.
					strsql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'"+SqlText(Name)+"', @step_id = 1, @step_name = N'Run DTS Package', @command = N'"+ SqlText(Dts_cmd) + " '" 
						+ ", @database_name = N'', @server = N'', @database_user_name = N'', @subsystem = N'CmdExec', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";
				}
				else
				{
					strsql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'"+SqlText(Name)+"', @step_id = 1, @step_name = N'Run DTS Package', @command = N'"+ SqlText(Dts_cmd) + " '"
      					+ ", @database_name = N'', @server = N'', @database_user_name = N'', @subsystem = N'CmdExec', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";
				}
							
				ADOgoConnection.Execute(strsql,out ra,-1);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//---Meshed Steps Default---
		public static string DTSCreate_JOB_Step1M(string AppSessionId, 
			string Name,
			string Dts_cmd,
		    string FetchType,
		    string AppPath)
		{
			// Adds step 1 to job Name as a CmdExec step that runs Dts_cmd. When FetchType is
			// anything other than "M", including null, success moves on to step 2
			// (on_success_action 4 with on_success_step_id 2), which DTSCreate_JOB_Step2 adds.
			// When FetchType is "M", success ends the job, as in DTSCreate_JOB_Step1. Failure ends
			// the job and reports failure in both cases.
			object ra;
			string strsql;
			
			try 
			{
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);
				// The comparison is case-sensitive, so only the exact string "M" makes the job end
				// after step 1.
				if(FetchType != "M")
				{
					strsql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'"+SqlText(Name)+"', @step_id = 1, @step_name = N'Run DTS Package', @command = N'"+SqlText(Dts_cmd) + " '"
						+ ", @database_name = N'', @server = N'', @database_user_name = N'', @subsystem = N'CmdExec', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 2, @on_success_action = 4, @on_fail_step_id = 0, @on_fail_action = 2";
				}
				else
				{
					strsql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'"+SqlText(Name)+"', @step_id = 1, @step_name = N'Run DTS Package', @command = N'"+SqlText(Dts_cmd) + " '"
						+ ", @database_name = N'', @server = N'', @database_user_name = N'', @subsystem = N'CmdExec', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";
				}
				ADOgoConnection.Execute(strsql,out ra,-1);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//---------Update Step-------
		public static string DTSCreate_JOB_Step2(string AppSessionId, 
			string Name,
			string Sp_Cmd,
			string DatabaseName,
		    string AppPath)
		{
			// Adds step 2 to job Name as a Transact-SQL step that runs Sp_Cmd in DatabaseName and
			// ends the job whether it succeeds or fails. It then sets the start step back to 1 so
			// the job still begins with the CmdExec step. Step 1 must already exist, since Agent
			// step ids are added in sequence. Step 2 is reached only when step 1 was created by
			// DTSCreate_JOB_Step1M with a FetchType other than "M".
			object ra;
			string strsql;
			try 
			{
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);

				// Sp_Cmd runs as Transact-SQL in the database DatabaseName, with its quotes
				// doubled by SqlText.
				strsql = "EXECUTE msdb.dbo.sp_add_jobstep @job_name = N'"+SqlText(Name)+"', @step_id = 2, @step_name = N'Run DTS SP', @command = N'"+SqlText(Sp_Cmd)+"', @database_name = N'"+SqlText(DatabaseName)+"', @server = N'', @database_user_name = N'', @subsystem = N'TSQL', @cmdexec_success_code = 0, @flags = 2, @retry_attempts = 0, @retry_interval = 0, @on_success_step_id = 0, @on_success_action = 1, @on_fail_step_id = 0, @on_fail_action = 2";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
				// Resetting the start step keeps step 1 first after step 2 has been added.
				strsql = "  EXECUTE  msdb.dbo.sp_update_job @job_name = N'"+SqlText(Name)+"', @start_step_id = 1 ";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
			
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//---------Job Server-------
		public static string DTSCreate_JOB_Server(string AppSessionId, 
			string Name,
			string SrvName)
		{
			// Assigns the job to SrvName as its target server. Agent runs only jobs that have a
			// target server, so this must happen before DTSRun_JOB or a schedule can start the
			// job.
			object ra;
			string strsql;
			try 
			{
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);

				strsql = "EXECUTE msdb.dbo.sp_add_jobserver @job_name = N'"+SqlText(Name)+"', @server_name = N'"+SqlText(SrvName)+"' ";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
				
				return "true";
				
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//---------Job Enble-------
		public static string DTSEnable_JOB(string AppSessionId, 
			string Name)
		{
			// Sets the job's enabled flag to 1 through sp_update_job; DTSDisable_JOB makes the
			// same call with 0.
			try 
			{
				object ra;
				string strsql;
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);
				
				strsql = "exec msdb.dbo.sp_update_job @job_name ='"+SqlText(Name)+"',@enabled =1 ";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
						
				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//-------Job Disable------
		public static string DTSDisable_JOB(string AppSessionId, 
			string Name)
		{
			// Clears the job's enabled flag so schedules no longer start it; the job, its steps
			// and its schedules stay in msdb.
			try 
			{
				object ra;
				string strsql;
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);
				
				strsql = "exec msdb.dbo.sp_update_job @job_name ='"+SqlText(Name)+"',@enabled =0 ";
				
				ADOgoConnection.Execute(strsql,out ra,-1);
						
				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//-----Delete Job----
		public static string DTSDelete_JOB(string AppSessionId,
			string Name)
		{
			// Removes job Name through sp_delete_job, which takes the job's steps and server links
			// with it. DTSDelete_Package instead deletes those rows itself.
			try 
			{
				object ra;
				string strsql;
				ADODB.Connection ADOgoConnection = new ADODB.ConnectionClass();
				string icon = "Provider=SQLOLEDB.1;"
					+ "Persist Security Info=true;"
					+ "Data Source=" + evvoDor.BLL.Msc.OITDatabase.GetDatabaseServer() + ";"
					+ "Initial Catalog=msdb;"
					+ "Integrated Security=SSPI";
				ADOgoConnection.ConnectionString = icon;
				
				ADOgoConnection.Open(icon,"","",-1);
				
				strsql = "EXECUTE msdb.dbo.sp_delete_job @job_name = '"+SqlText(Name)+"'";
				
				ADOgoConnection.Execute(strsql,out ra,-1);				
				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			} 
		}
		//--------------- End -----

		//--------------- Test Query -----
		public static string TestQuery(string AppSessionId, string dbsrv, string db, string qry, string userid, string pwd)
		{
			// Runs qry once against database db on server dbsrv to check that it executes, and
			// returns "true" if it does. Any connection or SQL error propagates to the caller. A
			// null or empty userid selects Windows authentication; any other value uses a SQL
			// login with userid and pwd.
			System.Data.SqlClient.SqlConnection goConnection = null;
			System.Data.SqlClient.SqlCommand goCommand = null;
			try 
			{
				string icon;
				if(userid == null || userid == "")
				{
					icon = "Initial Catalog={0};" + "Integrated Security=SSPI;" + "Trusted_Connection=yes;" + "Data Source=" + dbsrv;
					icon = String.Format(icon, db);
				}
				else
				{
					// db fills placeholder 0, and userid and pwd fill placeholders 1 and 2.
					icon = "Initial Catalog={0};" + "persist security info=false;" + "Data Source=" + dbsrv+";" + "user id={1}" + ";password={2}";
					icon = String.Format(icon, db, userid, pwd);
				}

				goConnection = new System.Data.SqlClient.SqlConnection(icon);
				goConnection.Open();
				goCommand = new System.Data.SqlClient.SqlCommand(qry ,goConnection,null);
				// ExecuteNonQuery runs the text and discards any rows; all that matters here is
				// whether it throws.
				goCommand.ExecuteNonQuery();

				return "true";
	
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				// The finally block disposes the command and closes the connection whether the
				// query succeeded or threw. Either can still be null if the failure came before it
				// was created.
				if (goCommand != null)
				{
					goCommand.Dispose();
				}
				if (goConnection != null)
				{
					goConnection.Close();
					goConnection.Dispose();
				}
			}
		}
		//--------------- End ----------
	}
	
}
