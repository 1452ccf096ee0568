// Completion delegates and event-argument classes of the proxy (the generated code the proxy's *Async members use).
namespace MineNor.VELTEVIKDmsProxy {

    /// <summary>
    /// A handler for DoArchive's completion must have this signature: sender is the raising object
    /// and e carries the outcome and the result. Every operation below repeats this pairing of one
    /// delegate with one args class, each named after one service method.
    /// </summary>
    public delegate void DoArchiveCompletedEventHandler(object sender, DoArchiveCompletedEventArgs e);

    public partial class DoArchiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the raw values from the SOAP reply in order. Index 0 is the method's return value
        /// and any later index holds an updated by-reference argument. The field is private, so
        /// reads go through the guarded properties.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The constructor is internal, so only this assembly and the MineNor.Tests friend assembly
        /// can create the args. The error, the cancel flag and the state object go to
        /// AsyncCompletedEventArgs, which exposes them as Error, Cancelled and UserState.
        /// </summary>
        internal DoArchiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary runs before any read. If Error is set it throws
        /// TargetInvocationException wrapping it; if the call was cancelled it throws
        /// InvalidOperationException. Only after a success is results indexed. The value is a plain
        /// string here rather than XML, and a null entry comes back as null.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// StopArchive has the same shape as DoArchive, and its Result is also a string rather than an
    /// XmlNode.
    /// </summary>
    public delegate void StopArchiveCompletedEventHandler(object sender, StopArchiveCompletedEventArgs e);

    public partial class StopArchiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Each args class declares its own field, so no state is shared between classes or between
        /// instances.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The caller's array is stored itself, not a copy. Any later change to that array would
        /// show through Result.
        /// </summary>
        internal StopArchiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result for a cancelled or failed StopArchive throws. A handler that wants no
        /// exception should test e.Cancelled and e.Error first.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// This is the first pair whose operation takes a data table by reference. Its completion
    /// therefore carries a second value besides the XML reply.
    /// </summary>
    public delegate void DoctypeArch_InsertUpdateRecordCompletedEventHandler(object sender, DoctypeArch_InsertUpdateRecordCompletedEventArgs e);

    public partial class DoctypeArch_InsertUpdateRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeArch_InsertUpdateRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Index 0 is the XML reply; the returned table sits beside it at index 1.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
        /// <summary>
        /// Returns the table the service sent back for the by-reference dataTableDoctypeArch
        /// argument, read from index 1. It is guarded like Result, so it also throws after a
        /// failure or a cancel. It is read from the reply, not the table the caller passed in.
        /// </summary>
        public nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany.TDmsDoctypeArchDataTable)(this.results[1])); } }
    }

    /// <summary>
    /// The DoctypeArch delete completion exposes only the XML reply; no table comes back.
    /// </summary>
    public delegate void DoctypeArch_DeleteRecordCompletedEventHandler(object sender, DoctypeArch_DeleteRecordCompletedEventArgs e);

    public partial class DoctypeArch_DeleteRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeArch_DeleteRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Each read of Result repeats the failure check, so after a failed delete every access
        /// throws, not just the first.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The GetDataByPk completion for DoctypeArch. Like the getters that follow, it exposes only
    /// index 0.
    /// </summary>
    public delegate void DoctypeArch_GetDataByPkCompletedEventHandler(object sender, DoctypeArch_GetDataByPkCompletedEventArgs e);

    public partial class DoctypeArch_GetDataByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeArch_GetDataByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The cast to XmlNode leaves a null reply as null. A value of any other type throws
        /// InvalidCastException here, at the first read.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// This has the same XML-only shape as the pair above. Its handler delegate takes only this
    /// args type, so a handler written for one operation can't be attached to the other's by
    /// mistake.
    /// </summary>
    public delegate void DoctypeArch_GetDataByDoctypeCompletedEventHandler(object sender, DoctypeArch_GetDataByDoctypeCompletedEventArgs e);

    public partial class DoctypeArch_GetDataByDoctypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeArch_GetDataByDoctypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DummyToExportSchema is the only pair whose result is the nordetraCompany type itself rather
    /// than an XML node or a string.
    /// </summary>
    public delegate void DummyToExportSchemaCompletedEventHandler(object sender, DummyToExportSchemaCompletedEventArgs e);

    public partial class DummyToExportSchemaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// As in every class here, the array comes in through the internal constructor and is never
        /// written again.
        /// </summary>
        private object[] results;
        internal DummyToExportSchemaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The reply object is cast straight to nordetraCompany. A mismatched type throws
        /// InvalidCastException when Result is first read, after the failure check has passed.
        /// </summary>
        public nordetraCompany Result { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany)(this.results[0])); } }
    }

    /// <summary>
    /// The Atr_IsExisting answer arrives only as XML in Result. No flag is parsed here, so the
    /// handler must read the answer from the node.
    /// </summary>
    public delegate void Atr_IsExistingCompletedEventHandler(object sender, Atr_IsExistingCompletedEventArgs e);

    public partial class Atr_IsExistingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_IsExistingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Atr_IsReferredByAnyDoctype and the next two pairs, for Doc and ArchExpr, differ only by
    /// name. Each exposes the XML reply at index 0 and nothing more.
    /// </summary>
    public delegate void Atr_IsReferredByAnyDoctypeCompletedEventHandler(object sender, Atr_IsReferredByAnyDoctypeCompletedEventArgs e);

    public partial class Atr_IsReferredByAnyDoctypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_IsReferredByAnyDoctypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Atr_IsReferredByAnyDocCompletedEventHandler(object sender, Atr_IsReferredByAnyDocCompletedEventArgs e);

    public partial class Atr_IsReferredByAnyDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_IsReferredByAnyDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Like its neighbours, the check answer is not turned into a bool; it stays an XmlNode,
        /// which may be null.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Atr_IsReferredByAnyArchExprCompletedEventHandler(object sender, Atr_IsReferredByAnyArchExprCompletedEventArgs e);

    public partial class Atr_IsReferredByAnyArchExprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_IsReferredByAnyArchExprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ArchExpr is the last of the three reference-check results on Atr and follows the same
        /// guarded, index-0 read.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// UserState passes back unchanged the state object given to the constructor. Comparing it lets
    /// one handler tell apart several pending Atr_GetData calls.
    /// </summary>
    public delegate void Atr_GetDataCompletedEventHandler(object sender, Atr_GetDataCompletedEventArgs e);

    public partial class Atr_GetDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_GetDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Atr_GetDataByPk exposes only the XML reply, like the other getters.
    /// </summary>
    public delegate void Atr_GetDataByPkCompletedEventHandler(object sender, Atr_GetDataByPkCompletedEventArgs e);

    public partial class Atr_GetDataByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_GetDataByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Atr_GetDataByName and Atr_GetDataByWhere below have the same XML-only completion shape. Only
    /// their delegate and args type names differ.
    /// </summary>
    public delegate void Atr_GetDataByNameCompletedEventHandler(object sender, Atr_GetDataByNameCompletedEventArgs e);

    public partial class Atr_GetDataByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_GetDataByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Atr_GetDataByWhereCompletedEventHandler(object sender, Atr_GetDataByWhereCompletedEventArgs e);

    public partial class Atr_GetDataByWhereCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_GetDataByWhereCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// As elsewhere, Result is computed on each access rather than cached, so a handler that
        /// needs the node several times can keep it in a local.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The Atr_Export completion returns just the XML reply at index 0.
    /// </summary>
    public delegate void Atr_ExportCompletedEventHandler(object sender, Atr_ExportCompletedEventArgs e);

    public partial class Atr_ExportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_ExportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Atr_InsertUpdateRecord, like DoctypeArch_InsertUpdateRecord, sends a table by reference and
    /// so exposes two guarded values.
    /// </summary>
    public delegate void Atr_InsertUpdateRecordCompletedEventHandler(object sender, Atr_InsertUpdateRecordCompletedEventArgs e);

    public partial class Atr_InsertUpdateRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_InsertUpdateRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
        /// <summary>
        /// Returns the TDmsAtrDataTable from index 1, the table the service returned for the
        /// by-reference argument. It throws under the same conditions as Result.
        /// </summary>
        public nordetraCompany.TDmsAtrDataTable dataTableAtr { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany.TDmsAtrDataTable)(this.results[1])); } }
    }

    /// <summary>
    /// Atr_DeleteRecord returns no table; only the XML reply is available.
    /// </summary>
    public delegate void Atr_DeleteRecordCompletedEventHandler(object sender, Atr_DeleteRecordCompletedEventArgs e);

    public partial class Atr_DeleteRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Atr_DeleteRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_IsExisting gives its check result as XML only, like Atr_IsExisting.
    /// </summary>
    public delegate void Doctype_IsExistingCompletedEventHandler(object sender, Doctype_IsExistingCompletedEventArgs e);

    public partial class Doctype_IsExistingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_IsExistingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_InsertUpdateRecord carries a by-reference TDmsDoctypeDataTable, so its args hold a
    /// table at index 1 as well as the XML reply.
    /// </summary>
    public delegate void Doctype_InsertUpdateRecordCompletedEventHandler(object sender, Doctype_InsertUpdateRecordCompletedEventArgs e);

    public partial class Doctype_InsertUpdateRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_InsertUpdateRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
        /// <summary>
        /// Returns the TDmsDoctypeDataTable from index 1 after the same failure check as Result.
        /// </summary>
        public nordetraCompany.TDmsDoctypeDataTable dataTableDoctype { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany.TDmsDoctypeDataTable)(this.results[1])); } }
    }

    /// <summary>
    /// Doctype_UpdateDetails also returns a TDmsDoctypeDataTable at index 1, the same type as
    /// Doctype_InsertUpdateRecord, so handler code reading the table can be shared between the two.
    /// </summary>
    public delegate void Doctype_UpdateDetailsCompletedEventHandler(object sender, Doctype_UpdateDetailsCompletedEventArgs e);

    public partial class Doctype_UpdateDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_UpdateDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
        /// <summary>
        /// Returns the table at index 1, guarded like Result. Reading it for a cancelled call
        /// throws InvalidOperationException.
        /// </summary>
        public nordetraCompany.TDmsDoctypeDataTable dataTableDoctype { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany.TDmsDoctypeDataTable)(this.results[1])); } }
    }

    /// <summary>
    /// Doctype_DeleteRecord exposes only the XML reply.
    /// </summary>
    public delegate void Doctype_DeleteRecordCompletedEventHandler(object sender, Doctype_DeleteRecordCompletedEventArgs e);

    public partial class Doctype_DeleteRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_DeleteRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Even here the Result is an XmlNode, not a number, so the handler has to read the value out
    /// of the node itself.
    /// </summary>
    public delegate void Doctype_GetLastOrderNumberCompletedEventHandler(object sender, Doctype_GetLastOrderNumberCompletedEventArgs e);

    public partial class Doctype_GetLastOrderNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetLastOrderNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_GetDoctypeProspect, GetDoctypeAtr and GetDoctypeArch below share the
    /// single-XML-result shape.
    /// </summary>
    public delegate void Doctype_GetDoctypeProspectCompletedEventHandler(object sender, Doctype_GetDoctypeProspectCompletedEventArgs e);

    public partial class Doctype_GetDoctypeProspectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDoctypeProspectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_GetDoctypeAtrCompletedEventHandler(object sender, Doctype_GetDoctypeAtrCompletedEventArgs e);

    public partial class Doctype_GetDoctypeAtrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDoctypeAtrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_GetDoctypeArchCompletedEventHandler(object sender, Doctype_GetDoctypeArchCompletedEventArgs e);

    public partial class Doctype_GetDoctypeArchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDoctypeArchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_GetData and the ByName, ByPk and ByWhere variants after it each expose only the XML
    /// reply at index 0.
    /// </summary>
    public delegate void Doctype_GetDataCompletedEventHandler(object sender, Doctype_GetDataCompletedEventArgs e);

    public partial class Doctype_GetDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_GetDataByNameCompletedEventHandler(object sender, Doctype_GetDataByNameCompletedEventArgs e);

    public partial class Doctype_GetDataByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDataByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_GetDataByPkCompletedEventHandler(object sender, Doctype_GetDataByPkCompletedEventArgs e);

    public partial class Doctype_GetDataByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDataByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_GetDataByWhereCompletedEventHandler(object sender, Doctype_GetDataByWhereCompletedEventArgs e);

    public partial class Doctype_GetDataByWhereCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_GetDataByWhereCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_IsReferredByAnyFldr and IsReferredByAnyDoc return their check as XML, like the Atr
    /// checks.
    /// </summary>
    public delegate void Doctype_IsReferredByAnyFldrCompletedEventHandler(object sender, Doctype_IsReferredByAnyFldrCompletedEventArgs e);

    public partial class Doctype_IsReferredByAnyFldrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_IsReferredByAnyFldrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Doctype_IsReferredByAnyDocCompletedEventHandler(object sender, Doctype_IsReferredByAnyDocCompletedEventArgs e);

    public partial class Doctype_IsReferredByAnyDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_IsReferredByAnyDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Doctype_Export, like Atr_Export, returns just the XML reply.
    /// </summary>
    public delegate void Doctype_ExportCompletedEventHandler(object sender, Doctype_ExportCompletedEventArgs e);

    public partial class Doctype_ExportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Doctype_ExportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Fldr_DisassociateDoctypes and Fldr_AssociateDoctypes have the same completion shape. Neither
    /// returns a table, only the XML reply.
    /// </summary>
    public delegate void Fldr_DisassociateDoctypesCompletedEventHandler(object sender, Fldr_DisassociateDoctypesCompletedEventArgs e);

    public partial class Fldr_DisassociateDoctypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_DisassociateDoctypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Fldr_AssociateDoctypesCompletedEventHandler(object sender, Fldr_AssociateDoctypesCompletedEventArgs e);

    public partial class Fldr_AssociateDoctypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_AssociateDoctypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Fldr_GetFldrProspect and Fldr_GetAssociatedDoctypes return XML only, read from index 0 after
    /// the failure check.
    /// </summary>
    public delegate void Fldr_GetFldrProspectCompletedEventHandler(object sender, Fldr_GetFldrProspectCompletedEventArgs e);

    public partial class Fldr_GetFldrProspectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_GetFldrProspectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Fldr_GetAssociatedDoctypesCompletedEventHandler(object sender, Fldr_GetAssociatedDoctypesCompletedEventArgs e);

    public partial class Fldr_GetAssociatedDoctypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_GetAssociatedDoctypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Fldr_GetActiveSiblings and Fldr_GetActiveSiteCabFldrByParentForUsr follow the same guarded,
    /// XML-only pattern.
    /// </summary>
    public delegate void Fldr_GetActiveSiblingsCompletedEventHandler(object sender, Fldr_GetActiveSiblingsCompletedEventArgs e);

    public partial class Fldr_GetActiveSiblingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_GetActiveSiblingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventHandler(object sender, Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventArgs e);

    public partial class Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Fldr_QuickFind and Fldr_Search have identical args shapes; only their names and delegate
    /// types keep them apart.
    /// </summary>
    public delegate void Fldr_QuickFindCompletedEventHandler(object sender, Fldr_QuickFindCompletedEventArgs e);

    public partial class Fldr_QuickFindCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_QuickFindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void Fldr_SearchCompletedEventHandler(object sender, Fldr_SearchCompletedEventArgs e);

    public partial class Fldr_SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Fldr_GetActiveChildrenByParentForUsr is the last Fldr completion and carries a single XML
    /// reply.
    /// </summary>
    public delegate void Fldr_GetActiveChildrenByParentForUsrCompletedEventHandler(object sender, Fldr_GetActiveChildrenByParentForUsrCompletedEventArgs e);

    public partial class Fldr_GetActiveChildrenByParentForUsrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Fldr_GetActiveChildrenByParentForUsrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DoctypeAtr_InsertUpdateRecord is the last pair with a by-reference table, so its args expose
    /// a second value at index 1.
    /// </summary>
    public delegate void DoctypeAtr_InsertUpdateRecordCompletedEventHandler(object sender, DoctypeAtr_InsertUpdateRecordCompletedEventArgs e);

    public partial class DoctypeAtr_InsertUpdateRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_InsertUpdateRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
        /// <summary>
        /// Returns the TDmsDoctypeAtrDataTable from index 1, read from the reply. It throws on
        /// failure or cancel, just as Result does.
        /// </summary>
        public nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr { get { this.RaiseExceptionIfNecessary(); return ((nordetraCompany.TDmsDoctypeAtrDataTable)(this.results[1])); } }
    }

    /// <summary>
    /// DoctypeAtr_DeleteRecord and DoctypeAtr_GetDataByPk expose only the XML reply.
    /// </summary>
    public delegate void DoctypeAtr_DeleteRecordCompletedEventHandler(object sender, DoctypeAtr_DeleteRecordCompletedEventArgs e);

    public partial class DoctypeAtr_DeleteRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_DeleteRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DoctypeAtr_GetDataByPkCompletedEventHandler(object sender, DoctypeAtr_GetDataByPkCompletedEventArgs e);

    public partial class DoctypeAtr_GetDataByPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_GetDataByPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DoctypeAtr_IsReferredByAnyDoc and the three expression checks after it (ArchExpr, NamingExpr
    /// and ValExpr) each return their answer as XML at index 0.
    /// </summary>
    public delegate void DoctypeAtr_IsReferredByAnyDocCompletedEventHandler(object sender, DoctypeAtr_IsReferredByAnyDocCompletedEventArgs e);

    public partial class DoctypeAtr_IsReferredByAnyDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_IsReferredByAnyDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DoctypeAtr_IsReferredByArchExprCompletedEventHandler(object sender, DoctypeAtr_IsReferredByArchExprCompletedEventArgs e);

    public partial class DoctypeAtr_IsReferredByArchExprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_IsReferredByArchExprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DoctypeAtr_IsReferredByNamingExprCompletedEventHandler(object sender, DoctypeAtr_IsReferredByNamingExprCompletedEventArgs e);

    public partial class DoctypeAtr_IsReferredByNamingExprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_IsReferredByNamingExprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DoctypeAtr_IsReferredByValExprCompletedEventHandler(object sender, DoctypeAtr_IsReferredByValExprCompletedEventArgs e);

    public partial class DoctypeAtr_IsReferredByValExprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoctypeAtr_IsReferredByValExprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The last of the expression checks. Because the classes are partial, members can be added
        /// in another file without editing these generated bodies.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }
}
