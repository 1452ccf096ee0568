/*
 * Builds the pipeline of an import package on the SQL Server Integration Services object model
 * that uses the *100 interfaces. The pipeline is a source component, then a derived column
 * transformation, then a SQL Server destination. The static helper class adds the Data Flow task,
 * creates components and design-time instances, joins them output to input and reads source
 * lineage IDs. Each of the five partial builder classes calls these helpers in one fixed order and
 * runs its own Configure* methods between them. Two maps are handed from step to step: source
 * column lineage IDs by name, and the int-keyed map the derived column step fills for the
 * destination step.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;

namespace SSIS10
{
    /// <summary>
    /// The data flow every import package shares: a source, a derived column transformation and a
    /// SQL Server destination, joined source to derived column to destination. Each builder class
    /// adds it in its CreateDataFlowTask with its own Configure* methods.
    /// </summary>
    internal static class VELTEVIKDataFlow
    {
        #region "AddDataFlowTask"
        /// <summary>
        /// Adds a task for PipelineMoniker to the package's executables and returns the pipeline
        /// object held inside its task host. The executable also goes back through DataFlowTask, so
        /// the caller keeps both the executable and its pipeline. If the added executable is not a
        /// TaskHost, the cast gives null and setting Name throws. If its inner object is not a
        /// MainPipe, null is returned and the first AddComponent call fails.
        /// </summary>
        internal static MainPipe AddDataFlowTask(Package package, string PipelineMoniker, out Executable DataFlowTask)
        {
            DataFlowTask = package.Executables.Add(PipelineMoniker);
            TaskHost dataFlowTaskHost = DataFlowTask as TaskHost;
            // Every call gives the task this same fixed name, whatever PipelineMoniker or builder
            // is used.
            dataFlowTaskHost.Name = "Data Flow Task";
            return dataFlowTaskHost.InnerObject as MainPipe;
        }
        #endregion

        #region "AddComponent"
        /// <summary>
        /// Adds an empty entry to the pipeline's component collection and tags it with a class ID
        /// and a display name. The component has no inputs, outputs or properties yet.
        /// ProvideComponent gives them to the derived column and the destination, while the source
        /// is passed bare to its builder's Configure* method.
        /// </summary>
        internal static IDTSComponentMetaData100 AddComponent(MainPipe dataFlow, string ComponentClassID, string Name)
        {
            IDTSComponentMetaData100 component = dataFlow.ComponentMetaDataCollection.New();
            component.ComponentClassID = ComponentClassID;
            component.Name = Name;
            return component;
        }

        /// <summary>
        /// The design-time instance of a component, with its default inputs and outputs made.
        /// </summary>
        internal static CManagedComponentWrapper ProvideComponent(IDTSComponentMetaData100 component)
        {
            // The design-time instance is bound to this metadata object, so the properties and
            // collections it provides land on the same component that AttachPath and GetLineageIDs
            // later index.
            CManagedComponentWrapper designTimeInstance = component.Instantiate();
            designTimeInstance.ProvideComponentProperties();
            return designTimeInstance;
        }
        #endregion

        #region "AttachPath"
        /// <summary>
        /// Joins the first output of one component to the first input of the next, so the next
        /// one's virtual input holds the columns that reach it.
        /// </summary>
        internal static void AttachPath(MainPipe dataFlow, IDTSComponentMetaData100 fromComponent, IDTSComponentMetaData100 toComponent)
        {
            // The new path sits in the pipeline's path collection but links nothing until it is
            // attached on the next line.
            IDTSPath100 path = dataFlow.PathCollection.New();
            // Index 0 is taken on both sides, so the upstream component must already have an
            // output and the downstream one an input; an empty collection makes the indexer throw.
            // Attaching with propagation notifies both components, which is what fills the
            // downstream virtual input.
            path.AttachPathAndPropagateNotifications(fromComponent.OutputCollection[0], toComponent.InputCollection[0]);
        }
        #endregion

        #region "GetLineageIDs"
        /// <summary>
        /// The lineage ID of each source output column, by column name.
        /// </summary>
        internal static Dictionary<string, int> GetLineageIDs(IDTSComponentMetaData100 srcComponent)
        {
            Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
            // Only the first output is read, so columns of any further output, such as an error
            // output, are not in the map.
            foreach (IDTSOutputColumn100 outputColumn in srcComponent.OutputCollection[0].OutputColumnCollection)
            {
                // The indexer overwrites instead of throwing, so if two columns share a name the
                // later one's ID wins. Example: columns Id with lineage 12 and Name with lineage
                // 15 give {Id: 12, Name: 15}; an output with no columns gives an empty map.
                outputColumnLineageIDs[outputColumn.Name] = outputColumn.LineageID;
            }
            return outputColumnLineageIDs;
        }
        #endregion
    }

    public partial class VELTEVIKSsis_CSV
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Builds the CSV package's pipeline with a flat file source. The lineage maps and the
        /// derived and destination design-time instances are out parameters, so every one of them
        /// is set here before the method returns normally.
        /// </summary>
        private static void CreateDataFlowTask(Package package, out Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               out Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               out Dictionary<int, string> derivedLineageIdentifiers, out CManagedComponentWrapper managedDerivedCInstanceComponent,
                                               out CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager flatFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, int InfTy)
        {
            try
            {
                MainPipe dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);
                // Out parameters must be definitely assigned before they can be passed by ref to
                // the Configure* methods below. The first map is replaced again after the source
                // is configured.
                outputColumnLineageIDs = new Dictionary<string, int>();
                derivedLineageIdentifiers = new Dictionary<int, string>();

                IDTSComponentMetaData100 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "Flat File Source");
                // The source is configured before anything is joined to it, so its output columns
                // exist when the path carries them downstream.
                ConfigureSourceComponent(ref srcComponent, package, ref outputColumnLineageIDs, ref flatFileConnectionManager, InfTy);
                // The map is rebuilt from the source's configured first output, so whatever
                // ConfigureSourceComponent left in it is discarded.
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData100 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                // Joining before ConfigureDerivedColumnComponent runs means the derived column's
                // virtual input already holds the source columns when it is configured.
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                // derivedLineageIdentifiers is passed by ref here and then to
                // ConfigureDataDestinationComponent, carrying what this step records into the
                // destination step.
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData100 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                managedOleInstanceDestinationComponent = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                // The destination is joined only after the derived column is configured, so its
                // virtual input reflects the derived column's output as it stands at that moment.
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref managedOleInstanceDestinationComponent, ref destinationComponent, package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // The caller receives a plain Exception whose message is the builder tag followed
                // by the original message; no inner exception is attached.
                throw new Exception("Error:<VELTEVIKSsis_CSV.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_EXCEL
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Same order of steps as the CSV builder, but every map and wrapper is passed by ref, so
        /// the caller supplies assigned variables. The source gets the workbook file and sheet
        /// name. The caller gets back the source's design-time instance, not the derived column's.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedOleSourceComponentComponent,
                                               ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager sourceFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string ExcelFileName, string ExcelSheetName, int InfTy)
        {
            try
            {
                MainPipe dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);

                IDTSComponentMetaData100 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "Excel Source");
                ConfigureSourceComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref sourceFileConnectionManager, ExcelFileName, ExcelSheetName, InfTy);
                // Instantiate runs only after configuration, so the handle given to the caller
                // wraps the finished source; it is not used again here.
                managedOleSourceComponentComponent = srcComponent.Instantiate();
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData100 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                // This wrapper lives only inside the call; the caller never receives the derived
                // column's design-time instance.
                CManagedComponentWrapper managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData100 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                managedOleInstanceDestinationComponent = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref managedOleInstanceDestinationComponent, ref destinationComponent, ref package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // Same wrapping as the other builders, tagged with this class's name.
                throw new Exception("Error:<VELTEVIKSsis_EXCEL.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_ACCESS
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Builds the flow around an OLE DB source set up from PackQry and InfTy. The source's
        /// design-time instance goes back in srcDesignTimeInstance and the destination's in
        /// destinationDesignTimeInstance, while the derived column's stays local.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable DataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper srcDesignTimeInstance,
                                               ref CManagedComponentWrapper destinationDesignTimeInstance, ref ConnectionManager SourceConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string PackQry, int InfTy)
        {
            try
            {
                MainPipe dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out DataFlowTask);

                IDTSComponentMetaData100 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "OLE DB Source");
                ConfigureSrcComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref SourceConnectionManager, PackQry, InfTy);
                // Instantiated after ConfigureSrcComponent, so the returned handle sees the
                // source's final columns.
                srcDesignTimeInstance = srcComponent.Instantiate();
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData100 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                CManagedComponentWrapper managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                // The derived column step runs after the path is attached, for the same reason as
                // in the CSV builder.
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData100 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                destinationDesignTimeInstance = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref destinationDesignTimeInstance, ref destinationComponent, ref package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                throw new Exception("Error:<VELTEVIKSsis_ACCESS.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_SQL
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Matches the Access builder except for argument order: InfTy comes before PackQry, both
        /// in this signature and in the ConfigureSrcComponent call. The Executable parameter is
        /// called dataFlow, so the pipeline is held in dataFlowPipe.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable dataFlow, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedSqlInstanceSourceComponent,
                                               ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager SourceConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, int InfTy, string PackQry)
        {
            try
            {
                MainPipe dataFlowPipe = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlow);

                IDTSComponentMetaData100 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlowPipe, SrcComponentClassID, "OLE DB Source");
                ConfigureSrcComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref SourceConnectionManager, InfTy, PackQry);
                // The source's design-time instance is returned through
                // managedSqlInstanceSourceComponent after the source is configured.
                managedSqlInstanceSourceComponent = srcComponent.Instantiate();
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData100 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlowPipe, DerivedComponentClassID, "Derived Column");
                CManagedComponentWrapper managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlowPipe, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData100 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlowPipe, DestComponentClassID, "SQL Server Destination");
                managedOleInstanceDestinationComponent = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                VELTEVIKDataFlow.AttachPath(dataFlowPipe, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref managedOleInstanceDestinationComponent, ref destinationComponent, ref package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // Same wrapping as the other builders, tagged with this class's name.
                throw new Exception("Error:<VELTEVIKSsis_SQL.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_XLSX
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Builds the flow with an OLE DB source reading ExcelSheetName through
        /// ExcelFileConnectionManager. The package is passed by value. In this signature the
        /// destination wrapper comes before the derived column wrapper, so positional callers must
        /// keep that order.
        /// </summary>
        private static void CreateDataFlowTask(Package package, ref Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
                                               ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref ConnectionManager ExcelFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string ExcelFileName, string ExcelSheetName, int InfTy)
        {
            try
            {
                MainPipe dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);

                IDTSComponentMetaData100 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "OLE DB Source");
                // Only the sheet name and InfTy reach the source configuration here.
                ConfigureSourceComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref ExcelFileConnectionManager, ExcelSheetName, InfTy);
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData100 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                // Unlike the Excel builder, this one hands the derived column's design-time
                // instance back to the caller.
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData100 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                managedOleInstanceDestinationComponent = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref managedOleInstanceDestinationComponent, ref destinationComponent, package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // Same wrapping as the other builders, tagged with this class's name.
                throw new Exception("Error:<VELTEVIKSsis_XLSX.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }
}
