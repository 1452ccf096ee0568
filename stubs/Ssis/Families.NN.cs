// Stand-in for the SSIS wrapper interfaces of one version: the build writes this file twice,
// with NN as 90 (SQL Server 2005) and as 100 (SQL Server 2008). The shared classes in
// Pipeline.cs and RuntimeWrapper.cs implement them.
using System.Collections;
using Microsoft.SqlServer.Dts.Runtime.Wrapper;

namespace Microsoft.SqlServer.Dts.Runtime.Wrapper
{
    public interface IDTSNameNN { string Name { get; set; } }

    public interface IDTSConnectionManagerFlatFileColumnNN
    {
        string ColumnDelimiter { get; set; }
        string ColumnType { get; set; }
        DataType DataType { get; set; }
        int ColumnWidth { get; set; }
        bool TextQualified { get; set; }
        int MaximumWidth { get; set; }
        int DataPrecision { get; set; }
        int DataScale { get; set; }
    }
    public interface IDTSConnectionManagerFlatFileColumnsNN : IEnumerable
    {
        int Count { get; }
        IDTSConnectionManagerFlatFileColumnNN this[object Index] { get; }
        IDTSConnectionManagerFlatFileColumnNN Add();
    }
    public interface IDTSConnectionManagerFlatFileNN { IDTSConnectionManagerFlatFileColumnsNN Columns { get; } }

    internal partial class FlatFileColumn : IDTSConnectionManagerFlatFileColumnNN, IDTSNameNN { }
    internal partial class FlatFileColumns : IDTSConnectionManagerFlatFileColumnsNN
    {
        IDTSConnectionManagerFlatFileColumnNN IDTSConnectionManagerFlatFileColumnsNN.this[object Index] { get { return Item(Index); } }
        IDTSConnectionManagerFlatFileColumnNN IDTSConnectionManagerFlatFileColumnsNN.Add() { return Add(); }
    }
    internal partial class FlatFileConnection : IDTSConnectionManagerFlatFileNN
    {
        IDTSConnectionManagerFlatFileColumnsNN IDTSConnectionManagerFlatFileNN.Columns { get { return Columns; } }
    }
}

namespace Microsoft.SqlServer.Dts.Pipeline.Wrapper
{
    public interface IDTSCustomPropertyNN { int ID { get; } string Name { get; set; } string Description { get; set; } object Value { get; set; } }
    public interface IDTSCustomPropertyCollectionNN : IEnumerable { int Count { get; } IDTSCustomPropertyNN this[object Index] { get; } IDTSCustomPropertyNN New(); }

    public interface IDTSExternalMetadataColumnNN
    {
        int ID { get; } string Name { get; set; } string Description { get; set; }
        DataType DataType { get; set; } int Length { get; set; } int Precision { get; set; } int Scale { get; set; } int CodePage { get; set; }
    }
    public interface IDTSExternalMetadataColumnCollectionNN : IEnumerable { int Count { get; } IDTSExternalMetadataColumnNN this[object Index] { get; } IDTSExternalMetadataColumnNN New(); }

    public interface IDTSOutputColumnNN
    {
        int ID { get; } string Name { get; set; } string Description { get; set; } int LineageID { get; }
        int ExternalMetadataColumnID { get; set; }
        DTSRowDisposition ErrorRowDisposition { get; set; } DTSRowDisposition TruncationRowDisposition { get; set; }
        DataType DataType { get; } int Length { get; } int Precision { get; } int Scale { get; } int CodePage { get; }
        IDTSCustomPropertyCollectionNN CustomPropertyCollection { get; }
        void SetDataTypeProperties(DataType eDataType, int lLength, int lPrecision, int lScale, int lCodePage);
    }
    public interface IDTSOutputColumnCollectionNN : IEnumerable { int Count { get; } IDTSOutputColumnNN this[object Index] { get; } IDTSOutputColumnNN New(); }

    public interface IDTSOutputNN
    {
        int ID { get; } string Name { get; set; } string Description { get; set; }
        int ExclusionGroup { get; set; } int SynchronousInputID { get; set; }
        bool DeleteOutputOnPathDetached { get; set; } bool Dangling { get; set; } bool IsErrorOut { get; set; }
        DTSRowDisposition ErrorRowDisposition { get; set; } DTSRowDisposition TruncationRowDisposition { get; set; }
        IDTSOutputColumnCollectionNN OutputColumnCollection { get; }
        IDTSExternalMetadataColumnCollectionNN ExternalMetadataColumnCollection { get; }
    }
    public interface IDTSOutputCollectionNN : IEnumerable { int Count { get; } IDTSOutputNN this[object Index] { get; } IDTSOutputNN New(); }

    public interface IDTSInputColumnNN
    {
        int ID { get; } string Name { get; set; } int LineageID { get; } DTSUsageType UsageType { get; } int ExternalMetadataColumnID { get; set; }
        DataType DataType { get; } int Length { get; } int Precision { get; } int Scale { get; } int CodePage { get; }
    }
    public interface IDTSInputColumnCollectionNN : IEnumerable { int Count { get; } IDTSInputColumnNN this[object Index] { get; } }

    public interface IDTSVirtualInputColumnNN
    {
        int ID { get; } string Name { get; } int LineageID { get; }
        DataType DataType { get; } int Length { get; } int Precision { get; } int Scale { get; } int CodePage { get; }
    }
    public interface IDTSVirtualInputColumnCollectionNN : IEnumerable { int Count { get; } IDTSVirtualInputColumnNN this[object Index] { get; } }
    public interface IDTSVirtualInputNN { IDTSVirtualInputColumnCollectionNN VirtualInputColumnCollection { get; } }

    public interface IDTSInputNN
    {
        int ID { get; } string Name { get; set; } string Description { get; set; }
        IDTSInputColumnCollectionNN InputColumnCollection { get; }
        IDTSExternalMetadataColumnCollectionNN ExternalMetadataColumnCollection { get; }
        IDTSVirtualInputNN GetVirtualInput();
    }
    public interface IDTSInputCollectionNN : IEnumerable { int Count { get; } IDTSInputNN this[object Index] { get; } IDTSInputNN New(); }

    /// <summary>
    /// In both builds this stub types the connection manager as IDTSConnectionManager90, unlike
    /// SSIS, whose SQL Server 2008 interface IDTSRuntimeConnection100 types it as
    /// IDTSConnectionManager100.
    /// </summary>
    public interface IDTSRuntimeConnectionNN { int ID { get; } string Name { get; set; } string Description { get; set; } string ConnectionManagerID { get; set; } IDTSConnectionManager90 ConnectionManager { get; set; } }
    public interface IDTSRuntimeConnectionCollectionNN : IEnumerable { int Count { get; } IDTSRuntimeConnectionNN this[object Index] { get; } IDTSRuntimeConnectionNN New(); }

    public interface IDTSComponentMetaDataNN
    {
        int ID { get; } string Name { get; set; } string Description { get; set; }
        string ComponentClassID { get; set; } bool ValidateExternalMetadata { get; set; }
        IDTSInputCollectionNN InputCollection { get; }
        IDTSOutputCollectionNN OutputCollection { get; }
        IDTSRuntimeConnectionCollectionNN RuntimeConnectionCollection { get; }
        IDTSCustomPropertyCollectionNN CustomPropertyCollection { get; }
        CManagedComponentWrapper Instantiate();
    }
    public interface IDTSComponentMetaDataCollectionNN : IEnumerable { int Count { get; } IDTSComponentMetaDataNN this[object Index] { get; } IDTSComponentMetaDataNN New(); }

    public interface IDTSPathNN { int ID { get; } string Name { get; set; } string Description { get; set; } void AttachPathAndPropagateNotifications(IDTSOutputNN pIDTSOutput, IDTSInputNN pIDTSInput); }
    public interface IDTSPathCollectionNN : IEnumerable { int Count { get; } IDTSPathNN this[object Index] { get; } IDTSPathNN New(); }

    public interface IDTSPipelineNN { IDTSComponentMetaDataCollectionNN ComponentMetaDataCollection { get; } IDTSPathCollectionNN PathCollection { get; } }

    internal partial class PipeCustomProperty : IDTSCustomPropertyNN { }
    internal partial class CustomPropertyList : IDTSCustomPropertyCollectionNN
    {
        IDTSCustomPropertyNN IDTSCustomPropertyCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSCustomPropertyNN IDTSCustomPropertyCollectionNN.New() { return New(); }
    }
    internal partial class PipeExtColumn : IDTSExternalMetadataColumnNN { }
    internal partial class ExtColumnList : IDTSExternalMetadataColumnCollectionNN
    {
        IDTSExternalMetadataColumnNN IDTSExternalMetadataColumnCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSExternalMetadataColumnNN IDTSExternalMetadataColumnCollectionNN.New() { return New(); }
    }
    internal partial class PipeOutputColumn : IDTSOutputColumnNN
    {
        IDTSCustomPropertyCollectionNN IDTSOutputColumnNN.CustomPropertyCollection { get { return Props(); } }
    }
    internal partial class OutputColumnList : IDTSOutputColumnCollectionNN
    {
        IDTSOutputColumnNN IDTSOutputColumnCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSOutputColumnNN IDTSOutputColumnCollectionNN.New() { return New(); }
    }
    internal partial class PipeOutput : IDTSOutputNN
    {
        IDTSOutputColumnCollectionNN IDTSOutputNN.OutputColumnCollection { get { return Columns(); } }
        IDTSExternalMetadataColumnCollectionNN IDTSOutputNN.ExternalMetadataColumnCollection { get { return External(); } }
    }
    internal partial class OutputList : IDTSOutputCollectionNN
    {
        IDTSOutputNN IDTSOutputCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSOutputNN IDTSOutputCollectionNN.New() { return New(); }
    }
    internal partial class PipeInputColumn : IDTSInputColumnNN { }
    internal partial class InputColumnList : IDTSInputColumnCollectionNN
    {
        IDTSInputColumnNN IDTSInputColumnCollectionNN.this[object Index] { get { return Item(Index); } }
    }
    internal partial class PipeVirtualColumn : IDTSVirtualInputColumnNN { }
    internal partial class VirtualColumnList : IDTSVirtualInputColumnCollectionNN
    {
        IDTSVirtualInputColumnNN IDTSVirtualInputColumnCollectionNN.this[object Index] { get { return Item(Index); } }
    }
    internal partial class PipeVirtualInput : IDTSVirtualInputNN
    {
        IDTSVirtualInputColumnCollectionNN IDTSVirtualInputNN.VirtualInputColumnCollection { get { return mobjColumns; } }
    }
    internal partial class PipeInput : IDTSInputNN
    {
        IDTSInputColumnCollectionNN IDTSInputNN.InputColumnCollection { get { return Columns(); } }
        IDTSExternalMetadataColumnCollectionNN IDTSInputNN.ExternalMetadataColumnCollection { get { return External(); } }
        IDTSVirtualInputNN IDTSInputNN.GetVirtualInput() { return Virtual(); }
    }
    internal partial class InputList : IDTSInputCollectionNN
    {
        IDTSInputNN IDTSInputCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSInputNN IDTSInputCollectionNN.New() { return New(); }
    }
    internal partial class PipeRuntimeConnection : IDTSRuntimeConnectionNN { }
    internal partial class RuntimeConnectionList : IDTSRuntimeConnectionCollectionNN
    {
        IDTSRuntimeConnectionNN IDTSRuntimeConnectionCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSRuntimeConnectionNN IDTSRuntimeConnectionCollectionNN.New() { return New(); }
    }
    internal partial class PipeComponent : IDTSComponentMetaDataNN
    {
        IDTSInputCollectionNN IDTSComponentMetaDataNN.InputCollection { get { return In(); } }
        IDTSOutputCollectionNN IDTSComponentMetaDataNN.OutputCollection { get { return Out(); } }
        IDTSRuntimeConnectionCollectionNN IDTSComponentMetaDataNN.RuntimeConnectionCollection { get { return Conn(); } }
        IDTSCustomPropertyCollectionNN IDTSComponentMetaDataNN.CustomPropertyCollection { get { return Props(); } }
    }
    internal partial class ComponentList : IDTSComponentMetaDataCollectionNN
    {
        IDTSComponentMetaDataNN IDTSComponentMetaDataCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSComponentMetaDataNN IDTSComponentMetaDataCollectionNN.New() { return New(); }
    }
    internal partial class PipePath : IDTSPathNN
    {
        /// <summary>
        /// In this stub the call only records the output and input on the path through Attach and
        /// tells neither component. SSIS also notifies both components that the path was attached.
        /// </summary>
        void IDTSPathNN.AttachPathAndPropagateNotifications(IDTSOutputNN pIDTSOutput, IDTSInputNN pIDTSInput) { Attach((PipeOutput)pIDTSOutput, (PipeInput)pIDTSInput); }
    }
    internal partial class PathList : IDTSPathCollectionNN
    {
        IDTSPathNN IDTSPathCollectionNN.this[object Index] { get { return Item(Index); } }
        IDTSPathNN IDTSPathCollectionNN.New() { return New(); }
    }
    public partial class MainPipe : IDTSPipelineNN
    {
        IDTSComponentMetaDataCollectionNN IDTSPipelineNN.ComponentMetaDataCollection { get { return mobjComponents; } }
        IDTSPathCollectionNN IDTSPipelineNN.PathCollection { get { return mobjPaths; } }
    }
    public partial class CManagedComponentWrapper
    {
        public IDTSInputColumnNN SetUsageType(int lInputID, IDTSVirtualInputNN pIDTSVirtualInputObject, int lLineageID, DTSUsageType eUsageType)
        {
            return UseColumn(lInputID, (PipeVirtualInput)pIDTSVirtualInputObject, lLineageID, eUsageType);
        }
    }
}
