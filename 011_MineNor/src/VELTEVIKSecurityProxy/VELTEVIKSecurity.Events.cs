// Completion delegates and event-argument classes of the proxy (the generated code the proxy's *Async members use).
namespace MineNor.VELTEVIKSecurityProxy {

    /// <summary>
    /// Handler type raised when a GetSqlVersion call finishes. Sender is the object raising the
    /// event and e carries the outcome. A subscriber either checks e.Error and e.Cancelled first,
    /// or reads e.Result and lets it throw.
    /// </summary>
    public delegate void GetSqlVersionCompletedEventHandler(object sender, GetSqlVersionCompletedEventArgs e);

    public partial class GetSqlVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Raw result array handed over when the call completes. Only element 0 is read, by Result
        /// below, so any further elements are ignored.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Passes the error, the cancel flag and the caller's state token to
        /// AsyncCompletedEventArgs, which exposes them as Error, Cancelled and UserState. The array
        /// reference is stored, not copied, so later writes to that array by its creator show
        /// through Result. Because the constructor is internal, only code in this assembly can
        /// build one.
        /// </summary>
        internal GetSqlVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary runs before the array is touched. A cancelled call throws
        /// InvalidOperationException, and a set Error throws TargetInvocationException with that
        /// error as its inner exception. On success, element 0 is cast: a null element yields null,
        /// and an element of another type throws InvalidCastException.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for IDeclare. It has the same sender and e shape as GetSqlVersion, and
    /// its Result is also an XmlNode.
    /// </summary>
    public delegate void IDeclareCompletedEventHandler(object sender, IDeclareCompletedEventArgs e);

    public partial class IDeclareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// UserState is the token given when the call was started. It lets one handler tell apart
        /// several calls of this kind that are in flight at once.
        /// </summary>
        internal IDeclareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result after a failed or cancelled call throws rather than returning null. A
        /// handler that wants to treat failure quietly must test Error and Cancelled before
        /// touching it.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITProcessXml. Its Result is a plain string, not the XmlNode used by
    /// the handlers above it.
    /// </summary>
    public delegate void OITProcessXmlCompletedEventHandler(object sender, OITProcessXmlCompletedEventArgs e);

    public partial class OITProcessXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the reply as element 0. That element must be a string, or null, for Result to
        /// succeed.
        /// </summary>
        private object[] results;
        internal OITProcessXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The string cast of element 0 runs only after the cancel and error checks pass. A null
        /// element comes back as null with no exception.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITProcessNativeXml, whose Result is likewise a string.
    /// </summary>
    public delegate void OITProcessNativeXmlCompletedEventHandler(object sender, OITProcessNativeXmlCompletedEventArgs e);

    public partial class OITProcessNativeXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITProcessNativeXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same guarded string read as OITProcessXml. If the stored array were empty, indexing
        /// element 0 would throw IndexOutOfRangeException after the checks pass.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITGetWindowsUserName, with an XmlNode result.
    /// </summary>
    public delegate void OITGetWindowsUserNameCompletedEventHandler(object sender, OITGetWindowsUserNameCompletedEventArgs e);

    public partial class OITGetWindowsUserNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Kept only so Result can index it. The class never replaces or clears it after
        /// construction.
        /// </summary>
        private object[] results;
        internal OITGetWindowsUserNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Each read of Result repeats the check and the cast and returns the same node reference.
        /// Changes a handler makes to that node are seen by later readers of Result.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITGetWindowsUserDomainName, with an XmlNode result.
    /// </summary>
    public delegate void OITGetWindowsUserDomainNameCompletedEventHandler(object sender, OITGetWindowsUserDomainNameCompletedEventArgs e);

    public partial class OITGetWindowsUserDomainNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITGetWindowsUserDomainNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read. If the stored array is null, indexing throws
        /// NullReferenceException, but only after the cancel and error checks have passed.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITGetWindowsMachineName, with an XmlNode result.
    /// </summary>
    public delegate void OITGetWindowsMachineNameCompletedEventHandler(object sender, OITGetWindowsMachineNameCompletedEventArgs e);

    public partial class OITGetWindowsMachineNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITGetWindowsMachineNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same check-then-cast read. A failed call surfaces here as TargetInvocationException, so
        /// the service's own exception is found in InnerException or in Error.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetDatabaseServer, with an XmlNode result.
    /// </summary>
    public delegate void GetDatabaseServerCompletedEventHandler(object sender, GetDatabaseServerCompletedEventArgs e);

    public partial class GetDatabaseServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDatabaseServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// XmlNode read guarded by the base class's cancel and error check.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetMasterConnectionString, with an XmlNode result.
    /// </summary>
    public delegate void GetMasterConnectionStringCompletedEventHandler(object sender, GetMasterConnectionStringCompletedEventArgs e);

    public partial class GetMasterConnectionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMasterConnectionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Returns element 0 as an XmlNode once the call is known to have succeeded. A null element
        /// is returned as null.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetCompanyConnectionString, with an XmlNode result.
    /// </summary>
    public delegate void GetCompanyConnectionStringCompletedEventHandler(object sender, GetCompanyConnectionStringCompletedEventArgs e);

    public partial class GetCompanyConnectionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyConnectionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same guarded XmlNode read as GetMasterConnectionString.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetLoggedCompanyConnectionString, with an XmlNode result.
    /// </summary>
    public delegate void GetLoggedCompanyConnectionStringCompletedEventHandler(object sender, GetLoggedCompanyConnectionStringCompletedEventArgs e);

    public partial class GetLoggedCompanyConnectionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLoggedCompanyConnectionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read. Error and Cancelled can be inspected without any throw, while
        /// Result throws on either.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for HasUsrLoggedIn, with an XmlNode result.
    /// </summary>
    public delegate void HasUsrLoggedInCompletedEventHandler(object sender, HasUsrLoggedInCompletedEventArgs e);

    public partial class HasUsrLoggedInCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasUsrLoggedInCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Check-then-cast XmlNode read. An element of a non-XmlNode type throws
        /// InvalidCastException here, not when the args are built.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for KillSession, with an XmlNode result.
    /// </summary>
    public delegate void KillSessionCompletedEventHandler(object sender, KillSessionCompletedEventArgs e);

    public partial class KillSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal KillSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read, like the other session calls.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for Logout, with an XmlNode result.
    /// </summary>
    public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs e);

    public partial class LogoutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LogoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A cancelled Logout throws InvalidOperationException on this read, even when element 0
        /// holds a value.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITNewSession, with an XmlNode result.
    /// </summary>
    public delegate void OITNewSessionCompletedEventHandler(object sender, OITNewSessionCompletedEventArgs e);

    public partial class OITNewSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The array is supplied once, by the internal constructor, and read only through Result.
        /// </summary>
        private object[] results;
        internal OITNewSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read of element 0.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for ValidateLoggedUser, with an XmlNode result.
    /// </summary>
    public delegate void ValidateLoggedUserCompletedEventHandler(object sender, ValidateLoggedUserCompletedEventArgs e);

    public partial class ValidateLoggedUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateLoggedUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same guarded XmlNode read. A handler that just needs to know whether the call failed can
        /// test Error instead of catching the throw.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetNoOfUsers. Its result is an XmlNode, not a number, so any count
    /// has to be read out of the node by the caller.
    /// </summary>
    public delegate void GetNoOfUsersCompletedEventHandler(object sender, GetNoOfUsersCompletedEventArgs e);

    public partial class GetNoOfUsersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNoOfUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read of element 0.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSMain, the first of the DTS group, each of which has an XmlNode
    /// result.
    /// </summary>
    public delegate void DTSMainCompletedEventHandler(object sender, DTSMainCompletedEventArgs e);

    public partial class DTSMainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read, as in the groups above.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSDelete_Package.
    /// </summary>
    public delegate void DTSDelete_PackageCompletedEventHandler(object sender, DTSDelete_PackageCompletedEventArgs e);

    public partial class DTSDelete_PackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSDelete_PackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Check-then-cast XmlNode read.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSUpdate_Package.
    /// </summary>
    public delegate void DTSUpdate_PackageCompletedEventHandler(object sender, DTSUpdate_PackageCompletedEventArgs e);

    public partial class DTSUpdate_PackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSUpdate_PackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB.
    /// </summary>
    public delegate void DTSCreate_JOBCompletedEventHandler(object sender, DTSCreate_JOBCompletedEventArgs e);

    public partial class DTSCreate_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB_Shd.
    /// </summary>
    public delegate void DTSCreate_JOB_ShdCompletedEventHandler(object sender, DTSCreate_JOB_ShdCompletedEventArgs e);

    public partial class DTSCreate_JOB_ShdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_ShdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSRun_JOB.
    /// </summary>
    public delegate void DTSRun_JOBCompletedEventHandler(object sender, DTSRun_JOBCompletedEventArgs e);

    public partial class DTSRun_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSRun_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A failed run surfaces here as TargetInvocationException when Result is read. Error holds
        /// the same exception without the wrapper.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB_Step1.
    /// </summary>
    public delegate void DTSCreate_JOB_Step1CompletedEventHandler(object sender, DTSCreate_JOB_Step1CompletedEventArgs e);

    public partial class DTSCreate_JOB_Step1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB_Step1M, a separate type from Step1. A handler written
    /// for one cannot be attached to the other's event.
    /// </summary>
    public delegate void DTSCreate_JOB_Step1MCompletedEventHandler(object sender, DTSCreate_JOB_Step1MCompletedEventArgs e);

    public partial class DTSCreate_JOB_Step1MCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step1MCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB_Step2.
    /// </summary>
    public delegate void DTSCreate_JOB_Step2CompletedEventHandler(object sender, DTSCreate_JOB_Step2CompletedEventArgs e);

    public partial class DTSCreate_JOB_Step2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSCreate_JOB_Server.
    /// </summary>
    public delegate void DTSCreate_JOB_ServerCompletedEventHandler(object sender, DTSCreate_JOB_ServerCompletedEventArgs e);

    public partial class DTSCreate_JOB_ServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_ServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSEnable_JOB.
    /// </summary>
    public delegate void DTSEnable_JOBCompletedEventHandler(object sender, DTSEnable_JOBCompletedEventArgs e);

    public partial class DTSEnable_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSEnable_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSDisable_JOB.
    /// </summary>
    public delegate void DTSDisable_JOBCompletedEventHandler(object sender, DTSDisable_JOBCompletedEventArgs e);

    public partial class DTSDisable_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSDisable_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSDelete_JOB.
    /// </summary>
    public delegate void DTSDelete_JOBCompletedEventHandler(object sender, DTSDelete_JOBCompletedEventArgs e);

    public partial class DTSDelete_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSDelete_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read. This is the last XmlNode result before the string-valued handlers
        /// that follow.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DeleteFolder_For_Entity. This starts a run of handlers whose Result
    /// is a string rather than an XmlNode.
    /// </summary>
    public delegate void DeleteFolder_For_EntityCompletedEventHandler(object sender, DeleteFolder_For_EntityCompletedEventArgs e);

    public partial class DeleteFolder_For_EntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteFolder_For_EntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Casts element 0 to string after the cancel and error checks. A null element is returned
        /// as null.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for CreateModifyFolder_For_Entity, with a string result.
    /// </summary>
    public delegate void CreateModifyFolder_For_EntityCompletedEventHandler(object sender, CreateModifyFolder_For_EntityCompletedEventArgs e);

    public partial class CreateModifyFolder_For_EntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateModifyFolder_For_EntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for CreateModifyFolder_For_Attribute, with a string result.
    /// </summary>
    public delegate void CreateModifyFolder_For_AttributeCompletedEventHandler(object sender, CreateModifyFolder_For_AttributeCompletedEventArgs e);

    public partial class CreateModifyFolder_For_AttributeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateModifyFolder_For_AttributeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for ChangeEntityId, with a string result.
    /// </summary>
    public delegate void ChangeEntityIdCompletedEventHandler(object sender, ChangeEntityIdCompletedEventArgs e);

    public partial class ChangeEntityIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeEntityIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for ChangeSubFolderAttributeId, with a string result.
    /// </summary>
    public delegate void ChangeSubFolderAttributeIdCompletedEventHandler(object sender, ChangeSubFolderAttributeIdCompletedEventArgs e);

    public partial class ChangeSubFolderAttributeIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeSubFolderAttributeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for ChangeAttributeId, with a string result.
    /// </summary>
    public delegate void ChangeAttributeIdCompletedEventHandler(object sender, ChangeAttributeIdCompletedEventArgs e);

    public partial class ChangeAttributeIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeAttributeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for ChangeAttributeIdAndAddKeywordToDomain. It is a separate type from
    /// the ChangeAttributeId and AddKeywordToDomain handlers, though all three return a string.
    /// </summary>
    public delegate void ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler(object sender, ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs e);

    public partial class ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for AttachModifyKeyword, with a string result.
    /// </summary>
    public delegate void AttachModifyKeywordCompletedEventHandler(object sender, AttachModifyKeywordCompletedEventArgs e);

    public partial class AttachModifyKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AttachModifyKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for AddKeywordToDomain, with a string result.
    /// </summary>
    public delegate void AddKeywordToDomainCompletedEventHandler(object sender, AddKeywordToDomainCompletedEventArgs e);

    public partial class AddKeywordToDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddKeywordToDomainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITInsertFile, with a string result.
    /// </summary>
    public delegate void OITInsertFileCompletedEventHandler(object sender, OITInsertFileCompletedEventArgs e);

    public partial class OITInsertFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITInsertFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded string read of element 0.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for PrepareEmailList, the one handler here whose Result is a string
    /// array.
    /// </summary>
    public delegate void PrepareEmailListCompletedEventHandler(object sender, PrepareEmailListCompletedEventArgs e);

    public partial class PrepareEmailListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Element 0 must itself be a string array, or null. An object array that merely holds
        /// strings fails the cast.
        /// </summary>
        private object[] results;
        internal PrepareEmailListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// After the checks, the stored array is returned by reference, not copied. A handler that
        /// overwrites its elements changes what later reads of Result return.
        /// </summary>
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITInsertEmail, with a string result.
    /// </summary>
    public delegate void OITInsertEmailCompletedEventHandler(object sender, OITInsertEmailCompletedEventArgs e);

    public partial class OITInsertEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITInsertEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for OITInsertFileWithCtgKwd, with a string result.
    /// </summary>
    public delegate void OITInsertFileWithCtgKwdCompletedEventHandler(object sender, OITInsertFileWithCtgKwdCompletedEventArgs e);

    public partial class OITInsertFileWithCtgKwdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OITInsertFileWithCtgKwdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetAllowedOperationListForCurrentUser. This starts the
    /// permission-query handlers, which return to XmlNode results.
    /// </summary>
    public delegate void GetAllowedOperationListForCurrentUserCompletedEventHandler(object sender, GetAllowedOperationListForCurrentUserCompletedEventArgs e);

    public partial class GetAllowedOperationListForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllowedOperationListForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read of element 0.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetAllowedOperationList, with an XmlNode result.
    /// </summary>
    public delegate void GetAllowedOperationListCompletedEventHandler(object sender, GetAllowedOperationListCompletedEventArgs e);

    public partial class GetAllowedOperationListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAllowedOperationListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for GetActualOperationListForCurrentUser, with an XmlNode result.
    /// </summary>
    public delegate void GetActualOperationListForCurrentUserCompletedEventHandler(object sender, GetActualOperationListForCurrentUserCompletedEventArgs e);

    public partial class GetActualOperationListForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetActualOperationListForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for AllowMoveOperation. Its answer comes back as an XmlNode, not a bool,
    /// so callers must read the node themselves.
    /// </summary>
    public delegate void AllowMoveOperationCompletedEventHandler(object sender, AllowMoveOperationCompletedEventArgs e);

    public partial class AllowMoveOperationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AllowMoveOperationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for IsActualOperationEnabledForCurrentUser. Like AllowMoveOperation, its
    /// yes-or-no answer is wrapped in an XmlNode.
    /// </summary>
    public delegate void IsActualOperationEnabledForCurrentUserCompletedEventHandler(object sender, IsActualOperationEnabledForCurrentUserCompletedEventArgs e);

    public partial class IsActualOperationEnabledForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsActualOperationEnabledForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for IsOperationEnabledForCurrentUser, with an XmlNode result.
    /// </summary>
    public delegate void IsOperationEnabledForCurrentUserCompletedEventHandler(object sender, IsOperationEnabledForCurrentUserCompletedEventArgs e);

    public partial class IsOperationEnabledForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsOperationEnabledForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Guarded XmlNode read. A cancelled check throws InvalidOperationException here rather
        /// than reporting the operation as disabled.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSMainCSV, with an XmlNode result.
    /// </summary>
    public delegate void DTSMainCSVCompletedEventHandler(object sender, DTSMainCSVCompletedEventArgs e);

    public partial class DTSMainCSVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainCSVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSUpdate_PackageCSV, with an XmlNode result.
    /// </summary>
    public delegate void DTSUpdate_PackageCSVCompletedEventHandler(object sender, DTSUpdate_PackageCSVCompletedEventArgs e);

    public partial class DTSUpdate_PackageCSVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSUpdate_PackageCSVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSMainEXCEL, with an XmlNode result.
    /// </summary>
    public delegate void DTSMainEXCELCompletedEventHandler(object sender, DTSMainEXCELCompletedEventArgs e);

    public partial class DTSMainEXCELCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainEXCELCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Completion handler for DTSUpdate_PackageEXCEL, with an XmlNode result.
    /// </summary>
    public delegate void DTSUpdate_PackageEXCELCompletedEventHandler(object sender, DTSUpdate_PackageEXCELCompletedEventArgs e);

    public partial class DTSUpdate_PackageEXCELCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the completion payload, read solely through Result.
        /// </summary>
        private object[] results;
        internal DTSUpdate_PackageEXCELCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same check-then-cast XmlNode read as the other DTS handlers.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }
}
