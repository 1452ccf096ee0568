/*
 * Builds an import package pipeline on the older Integration Services object model, using
 * IDTSPipeline90 and the *90 component interfaces. A source feeds a derived column transformation,
 * which feeds a SQL Server destination. The static helper class supplies task creation, component
 * creation, design-time instances, path joining and lineage lookup. Each of the five partial
 * builders calls these in the same fixed order around its own Configure* methods, passing a
 * name-to-lineage map and an int-keyed derived map forward. A small constants class names the OLE
 * DB source's two output indexes.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Dts.Runtime;
using Microsoft.SqlServer.Dts.Pipeline.Wrapper;

namespace SSIS9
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
        /// Adds a task for PipelineMoniker and returns the IDTSPipeline90 inside its task host,
        /// also handing the executable back through DataFlowTask. A non-TaskHost executable makes
        /// the cast null, so setting Name throws. An inner object of another type makes the return
        /// value null, so later calls fail.
        /// </summary>
        internal static IDTSPipeline90 AddDataFlowTask(Package package, string PipelineMoniker, out Executable DataFlowTask)
        {
            DataFlowTask = package.Executables.Add(PipelineMoniker);
            TaskHost dataFlowTaskHost = DataFlowTask as TaskHost;
            // Each task this helper adds gets this same fixed name.
            dataFlowTaskHost.Name = "Data Flow Task";
            return dataFlowTaskHost.InnerObject as IDTSPipeline90;
        }
        #endregion

        #region "AddComponent"
        /// <summary>
        /// Creates a blank component entry and sets only its class ID and display name. The derived
        /// column and destination get their inputs, outputs and properties through
        /// ProvideComponent; the source is passed bare to its Configure* method.
        /// </summary>
        internal static IDTSComponentMetaData90 AddComponent(IDTSPipeline90 dataFlow, string ComponentClassID, string Name)
        {
            IDTSComponentMetaData90 component = dataFlow.ComponentMetaDataCollection.New();
            component.ComponentClassID = ComponentClassID;
            component.Name = Name;
            return component;
        }

        /// <summary>
        /// The design-time instance of a component, with its default inputs and outputs made.
        /// </summary>
        internal static CManagedComponentWrapper ProvideComponent(IDTSComponentMetaData90 component)
        {
            // The wrapper is tied to this metadata object, so whatever it provides is on the same
            // component the later helpers index.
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
        internal static void AttachPath(IDTSPipeline90 dataFlow, IDTSComponentMetaData90 fromComponent, IDTSComponentMetaData90 toComponent)
        {
            // Created empty in the path collection; nothing is linked until the attach call below.
            IDTSPath90 path = dataFlow.PathCollection.New();
            // Both sides use index 0, so each component must already have its collections, or the
            // indexer throws. Propagating notifications is what fills the downstream component's
            // virtual input.
            path.AttachPathAndPropagateNotifications(fromComponent.OutputCollection[0], toComponent.InputCollection[0]);
        }
        #endregion

        #region "GetLineageIDs"
        /// <summary>
        /// The lineage ID of each source output column, by column name.
        /// </summary>
        internal static Dictionary<string, int> GetLineageIDs(IDTSComponentMetaData90 srcComponent)
        {
            Dictionary<string, int> outputColumnLineageIDs = new Dictionary<string, int>();
            // Reads the first output only; columns on any later output are not collected.
            foreach (IDTSOutputColumn90 outputColumn in srcComponent.OutputCollection[0].OutputColumnCollection)
            {
                // Assignment through the indexer lets a repeated name overwrite the earlier entry.
                // Example: Id with lineage 7 and Amount with lineage 9 give {Id: 7, Amount: 9}; an
                // output without columns gives an empty map.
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
        /// Builds the CSV pipeline with a flat file source. Unlike an out-based signature, the maps
        /// and wrappers are ref, so the caller must pass assigned variables and the caller's own
        /// dictionary objects reach the Configure* calls. The derived and destination design-time
        /// instances are returned.
        /// </summary>
        private static void CreateDataFlowTask(Package package, ref Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedDerivedCInstanceComponent,
                                               ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager flatFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, int InfTy)
        {
            try
            {
                IDTSPipeline90 dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);

                IDTSComponentMetaData90 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "Flat File Source");
                // The source is configured before any path exists, so its output columns are in
                // place when the path is attached.
                ConfigureSourceComponent(ref srcComponent, package, ref outputColumnLineageIDs, ref flatFileConnectionManager, InfTy);
                // Replaced by a fresh map built from the configured source output, so the caller
                // ends with this map, not the one passed in.
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData90 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                // Joining first means the derived column's virtual input already lists the source
                // columns when ConfigureDerivedColumnComponent runs.
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                // The derived map filled by ref here is handed on to the destination step below.
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData90 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                managedOleInstanceDestinationComponent = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                // Attached after the derived column is configured, so the destination's virtual
                // input reflects the derived column's output at that point.
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref managedOleInstanceDestinationComponent, ref destinationComponent, package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // Callers get a plain Exception whose message is the builder tag plus the original
                // message, with no inner exception attached.
                throw new Exception("Error:<VELTEVIKSsis_CSV.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_EXCEL
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Same sequence as the CSV builder, with an Excel source given the file and sheet names.
        /// Here the caller receives the derived column's and the destination's design-time
        /// instances; the source gets none.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedDerivedCInstanceComponent,
                                               ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager sourceFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string ExcelFileName, string ExcelSheetName, int InfTy)
        {
            try
            {
                IDTSPipeline90 dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);

                IDTSComponentMetaData90 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "Excel Source");
                // The source's configuration gets the workbook file, the sheet name and InfTy.
                ConfigureSourceComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref sourceFileConnectionManager, ExcelFileName, ExcelSheetName, InfTy);
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData90 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData90 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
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

    /// <summary>
    /// The OLE DB source's outputs by index: its rows, then the rows that failed.
    /// </summary>
    internal static class OleDbSourceOutputType
    {
        /// <summary>
        /// Index 0, the same index that AttachPath and GetLineageIDs take literally from
        /// OutputCollection.
        /// </summary>
        internal const int Success = 0;
        /// <summary>
        /// Index 1, an output that neither helper reads.
        /// </summary>
        internal const int Error = 1;
    }

    public partial class VELTEVIKSsis_ACCESS
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Builds the flow around an OLE DB source configured from PackQry and InfTy. The source's
        /// and destination's design-time instances are handed back, while the derived column's
        /// stays local.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable DataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper srcDesignTimeInstance,
                                               ref CManagedComponentWrapper destinationDesignTimeInstance, ref ConnectionManager SourceConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string PackQry, int InfTy)
        {
            try
            {
                IDTSPipeline90 dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out DataFlowTask);

                IDTSComponentMetaData90 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "OLE DB Source");
                ConfigureSrcComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref SourceConnectionManager, PackQry, InfTy);
                // Instantiated only after ConfigureSrcComponent, so the handle given to the caller
                // sees the finished source.
                srcDesignTimeInstance = srcComponent.Instantiate();
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData90 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                CManagedComponentWrapper managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData90 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
                destinationDesignTimeInstance = VELTEVIKDataFlow.ProvideComponent(destinationComponent);
                VELTEVIKDataFlow.AttachPath(dataFlow, derivedColumn, destinationComponent);
                ConfigureDataDestinationComponent(ref destinationDesignTimeInstance, ref destinationComponent, ref package, ref derivedLineageIdentifiers, ref destinationDatabaseConnectionManager);
            }
            catch (Exception e)
            {
                // Same wrapping as the other builders, tagged with this class's name.
                throw new Exception("Error:<VELTEVIKSsis_ACCESS.CreateDataFlowTask>" + e.Message);
            }
        }
        #endregion
    }

    public partial class VELTEVIKSsis_SQL
    {
        #region "CreateDataFlowTask"
        /// <summary>
        /// Differs from the Access builder in argument order, with InfTy before PackQry, and in
        /// what it returns: the derived column's design-time instance, not the source's. The
        /// Executable parameter is named dataFlow, so the pipeline is dataFlowPipe.
        /// </summary>
        private static void CreateDataFlowTask(ref Package package, ref Executable dataFlow, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedDerivedCInstanceComponent,
                                               ref CManagedComponentWrapper managedOleInstanceDestinationComponent, ref ConnectionManager SourceConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, int InfTy, string PackQry)
        {
            try
            {
                IDTSPipeline90 dataFlowPipe = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlow);

                IDTSComponentMetaData90 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlowPipe, SrcComponentClassID, "OLE DB Source");
                // InfTy and PackQry go to ConfigureSrcComponent in the same order as this
                // signature.
                ConfigureSrcComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref SourceConnectionManager, InfTy, PackQry);
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData90 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlowPipe, DerivedComponentClassID, "Derived Column");
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlowPipe, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData90 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlowPipe, DestComponentClassID, "SQL Server Destination");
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
        /// ExcelFileConnectionManager, taking the package by value. The destination wrapper
        /// precedes the derived column wrapper in this signature, so positional arguments must
        /// follow that order.
        /// </summary>
        private static void CreateDataFlowTask(Package package, ref Executable dataFlowTask, string PipelineMoniker, string SrcComponentClassID,
                                               ref Dictionary<string, int> outputColumnLineageIDs, string DerivedComponentClassID, string DestComponentClassID,
                                               ref Dictionary<int, string> derivedLineageIdentifiers, ref CManagedComponentWrapper managedOleInstanceDestinationComponent,
                                               ref CManagedComponentWrapper managedDerivedCInstanceComponent, ref ConnectionManager ExcelFileConnectionManager,
                                               ref ConnectionManager destinationDatabaseConnectionManager, string ExcelFileName, string ExcelSheetName, int InfTy)
        {
            try
            {
                IDTSPipeline90 dataFlow = VELTEVIKDataFlow.AddDataFlowTask(package, PipelineMoniker, out dataFlowTask);

                IDTSComponentMetaData90 srcComponent = VELTEVIKDataFlow.AddComponent(dataFlow, SrcComponentClassID, "OLE DB Source");
                // Only the sheet name and InfTy reach the source configuration in this builder.
                ConfigureSourceComponent(ref srcComponent, ref package, ref outputColumnLineageIDs, ref ExcelFileConnectionManager, ExcelSheetName, InfTy);
                outputColumnLineageIDs = VELTEVIKDataFlow.GetLineageIDs(srcComponent);

                IDTSComponentMetaData90 derivedColumn = VELTEVIKDataFlow.AddComponent(dataFlow, DerivedComponentClassID, "Derived Column");
                // Both the derived column's and the destination's design-time instances are
                // returned to the caller.
                managedDerivedCInstanceComponent = VELTEVIKDataFlow.ProvideComponent(derivedColumn);
                VELTEVIKDataFlow.AttachPath(dataFlow, srcComponent, derivedColumn);
                ConfigureDerivedColumnComponent(ref managedDerivedCInstanceComponent, ref derivedColumn, ref derivedLineageIdentifiers, InfTy);

                IDTSComponentMetaData90 destinationComponent = VELTEVIKDataFlow.AddComponent(dataFlow, DestComponentClassID, "SQL Server Destination");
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
