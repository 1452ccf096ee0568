// The proxy's completion delegates and event-argument classes (the generated part its files use, and the handler fields its events and On*Completed methods store into).
namespace TrdInfConfigurator.VELTEVIKSecurity {

    public partial class VELTEVIKSecurity {
        /// <summary>
        /// Each of these private, read-only properties returns one stored completion handler, typed
        /// with the delegate declared below for the same operation. They add no logic, so a read
        /// gives exactly what the field holds at that moment, and a handler replaced later is seen
        /// on the next read.
        /// </summary>
        private DTSDelete_PackageCompletedEventHandler at { get { return this.dtsDeletePackageHandler; } }
        /// <summary>
        /// Its field name ends in Completed rather than Handler like its neighbours, but it still
        /// has the DTSUpdate_Package delegate type, so it pairs with
        /// DTSUpdate_PackageCompletedEventArgs.
        /// </summary>
        private DTSUpdate_PackageCompletedEventHandler au { get { return this.dtsUpdatePackageCompleted; } }
        /// <summary>
        /// av through be follow the order of the job delegates declared further down: Create_JOB,
        /// Create_JOB_Shd, Run_JOB, Step1, Step1M, Step2, Server, Enable, Disable and Delete.
        /// </summary>
        private DTSCreate_JOBCompletedEventHandler av { get { return this.dtsCreateJobHandler; } }
        private DTSCreate_JOB_ShdCompletedEventHandler aw { get { return this.dtsCreateJobShdHandler; } }
        private DTSRun_JOBCompletedEventHandler ax { get { return this.dtsRunJobHandler; } }
        private DTSCreate_JOB_Step1CompletedEventHandler ay { get { return this.dtsCreateJobStep1Handler; } }
        private DTSCreate_JOB_Step1MCompletedEventHandler az { get { return this.dtsCreateJobStep1MHandler; } }
        private DTSCreate_JOB_Step2CompletedEventHandler ba { get { return this.dtsCreateJobStep2Handler; } }
        private DTSCreate_JOB_ServerCompletedEventHandler bb { get { return this.dtsCreateJobServerHandler; } }
        private DTSEnable_JOBCompletedEventHandler bc { get { return this.dtsEnableJobHandler; } }
        private DTSDisable_JOBCompletedEventHandler bd { get { return this.dtsDisableJobHandler; } }
        private DTSDelete_JOBCompletedEventHandler be { get { return this.dtsDeleteJobHandler; } }
        /// <summary>
        /// bf through bj cover the folder and id-change operations, whose delegates below carry
        /// string results rather than XmlNode ones.
        /// </summary>
        private DeleteFolder_For_EntityCompletedEventHandler bf { get { return this.deleteFolderForEntityHandler; } }
        private CreateModifyFolder_For_EntityCompletedEventHandler bg { get { return this.createModifyFolderForEntityHandler; } }
        private CreateModifyFolder_For_AttributeCompletedEventHandler bh { get { return this.createModifyFolderForAttributeHandler; } }
        private ChangeEntityIdCompletedEventHandler bi { get { return this.changeEntityIdHandler; } }
        private ChangeSubFolderAttributeIdCompletedEventHandler bj { get { return this.changeSubFolderAttributeIdHandler; } }
        private ChangeAttributeIdCompletedEventHandler bk { get { return this.changeAttributeIdHandler; } }
        private ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler bl { get { return this.changeAttributeIdAndAddKeywordToDomainHandler; } }
        /// <summary>
        /// bm and bn return the keyword handlers, and bo and bp the file-insert ones; all four have
        /// string-typed results as well.
        /// </summary>
        private AttachModifyKeywordCompletedEventHandler bm { get { return this.attachModifyKeywordHandler; } }
        private AddKeywordToDomainCompletedEventHandler bn { get { return this.addKeywordToDomainHandler; } }
        private VELTEVIKInsertFileCompletedEventHandler bo { get { return this.veltevikInsertFileHandler; } }
        private VELTEVIKInsertFileWithCtgKwdCompletedEventHandler bp { get { return this.veltevikInsertFileWithCtgKwdHandler; } }
        /// <summary>
        /// Unlike bf through bp, the handler that bq returns belongs to an operation whose Result
        /// is an XmlNode.
        /// </summary>
        private GetOperationListCompletedEventHandler bq { get { return this.getOperationListHandler; } }
    }

    /// <summary>
    /// Handlers of this type receive the sender and a GetSqlVersionCompletedEventArgs. They can
    /// reach the value only through its Result property, after checking Error and Cancelled.
    /// </summary>
    public delegate void GetSqlVersionCompletedEventHandler(object sender, GetSqlVersionCompletedEventArgs e);

    public partial class GetSqlVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the raw array the proxy passes in, kept by reference without copying; Result reads
        /// index 0.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only code in this assembly can build these args. The base constructor
        /// stores the exception, the cancelled flag and the caller's userState token.
        /// </summary>
        internal GetSqlVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary throws before results is touched: InvalidOperationException if
        /// the call was cancelled, or TargetInvocationException wrapping Error if it failed.
        /// Otherwise element 0 is cast to XmlNode, and a null element comes back as null.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Same shape as the previous pair: a handler delegate plus an args class whose Result is an
    /// XmlNode.
    /// </summary>
    public delegate void IDeclareCompletedEventHandler(object sender, IDeclareCompletedEventArgs e);

    public partial class IDeclareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Kept private, so outside code sees the value only through Result and never the raw
        /// array.
        /// </summary>
        private object[] results;
        internal IDeclareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Throws InvalidCastException if element 0 holds anything other than an XmlNode, in
        /// addition to whatever RaiseExceptionIfNecessary rethrows.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The XML-processing completions differ from most here: their Result is a string, not an
    /// XmlNode.
    /// </summary>
    public delegate void VELTEVIKProcessXmlCompletedEventHandler(object sender, VELTEVIKProcessXmlCompletedEventArgs e);

    public partial class VELTEVIKProcessXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// A null results array is accepted here and only fails later, when Result indexes it after
        /// the error check has passed.
        /// </summary>
        internal VELTEVIKProcessXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The string cast accepts null; any non-string element at index 0 throws
        /// InvalidCastException.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void VELTEVIKProcessNativeXmlCompletedEventHandler(object sender, VELTEVIKProcessNativeXmlCompletedEventArgs e);

    public partial class VELTEVIKProcessNativeXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VELTEVIKProcessNativeXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same string-typed Result as the previous args class; reading it after a cancelled call
        /// throws instead of returning null.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// The three Windows name lookups that follow share one pattern, each with an XmlNode Result
    /// read from results[0].
    /// </summary>
    public delegate void VELTEVIKGetWindowsUserNameCompletedEventHandler(object sender, VELTEVIKGetWindowsUserNameCompletedEventArgs e);

    public partial class VELTEVIKGetWindowsUserNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Element 0 is the only slot any args class here reads; any further elements in results
        /// are ignored.
        /// </summary>
        private object[] results;
        internal VELTEVIKGetWindowsUserNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Declared like the user-name delegate above, yet the two are distinct types and neither can
    /// be used in place of the other.
    /// </summary>
    public delegate void VELTEVIKGetWindowsUserDomainNameCompletedEventHandler(object sender, VELTEVIKGetWindowsUserDomainNameCompletedEventArgs e);

    public partial class VELTEVIKGetWindowsUserDomainNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VELTEVIKGetWindowsUserDomainNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Result can be read any number of times; each read repeats the error check and the cast.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Third of the Windows lookups, with the same XmlNode result handling.
    /// </summary>
    public delegate void VELTEVIKGetWindowsMachineNameCompletedEventHandler(object sender, VELTEVIKGetWindowsMachineNameCompletedEventArgs e);

    public partial class VELTEVIKGetWindowsMachineNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VELTEVIKGetWindowsMachineNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// From here to GetCompanyConnectionString the completions carry an XmlNode Result, the same
    /// type the synchronous security calls return, as CfLogin's new-session call shows.
    /// </summary>
    public delegate void GetDatabaseServerCompletedEventHandler(object sender, GetDatabaseServerCompletedEventArgs e);

    public partial class GetDatabaseServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDatabaseServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// For a failed call, Error is wrapped in TargetInvocationException when Result is read, so
        /// a catch for the original exception type does not match it directly.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The master and company connection-string completions share one shape; only their types keep
    /// their handlers apart.
    /// </summary>
    public delegate void GetMasterConnectionStringCompletedEventHandler(object sender, GetMasterConnectionStringCompletedEventArgs e);

    public partial class GetMasterConnectionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMasterConnectionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void GetCompanyConnectionStringCompletedEventHandler(object sender, GetCompanyConnectionStringCompletedEventArgs e);

    public partial class GetCompanyConnectionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCompanyConnectionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Error, Cancelled and UserState come from the base class; only the result payload is
        /// stored here.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// From here the delegates take the base AsyncCompletedEventArgs itself, which has no Result
    /// property, so a handler sees only Error, Cancelled and UserState.
    /// </summary>
    public delegate void GetLoggedCompanyConnectionStringCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// HasUsrLoggedIn, KillSession and Logout likewise get base args; e exposes nothing of what the
    /// service answered.
    /// </summary>
    public delegate void HasUsrLoggedInCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void KillSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void LogoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// The new-session and password-check operations that CfLogin calls synchronously are declared
    /// with the base args type here, so e offers no Result property that would hold the session id.
    /// </summary>
    public delegate void VELTEVIKNewSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ValidateLoggedUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// GetNoOfUsers and GetLoggedUserId also give their handlers no typed result through e.
    /// </summary>
    public delegate void GetNoOfUsersCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetLoggedUserIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetLoggedUserTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetUserNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// The folder name and path getters get base args only.
    /// </summary>
    public delegate void GetLoggedCompanyFolderNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetLoggedCompanyFolderPathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetComUsrProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetProfileVariableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// GetProfileVariableValue and the company database and name getters below also use the base
    /// args type, so a handler reads no Result from e.
    /// </summary>
    public delegate void GetProfileVariableValueCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetCompanyDatabaseNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetCompanyNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// For the password change and user creation, the handler sees only whether the call failed or
    /// was cancelled.
    /// </summary>
    public delegate void ModifyCurrentUserPasswordCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateModifyUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReturnDatabasePathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// CreateCompany and ValidateCompanyAccess likewise report completion only.
    /// </summary>
    public delegate void CreateCompanyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ValidateCompanyAccessCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// The three operation-list delegates here and AllowMoveOperation end the run of base-typed
    /// args; the next two carry an XmlNode Result again.
    /// </summary>
    public delegate void GetAllowedOperationListForCurrentUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetAllowedOperationListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void GetActualOperationListForCurrentUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AllowMoveOperationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// IsActualOperationEnabledForCurrentUser returns to typed args with an XmlNode Result.
    /// </summary>
    public delegate void IsActualOperationEnabledForCurrentUserCompletedEventHandler(object sender, IsActualOperationEnabledForCurrentUserCompletedEventArgs e);

    public partial class IsActualOperationEnabledForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsActualOperationEnabledForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The check runs on every read, so a handler that catches the rethrown exception once gets
        /// it again if it reads Result a second time.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// Same shape as the previous delegate, yet a separate type because its args class differs.
    /// </summary>
    public delegate void IsOperationEnabledForCurrentUserCompletedEventHandler(object sender, IsOperationEnabledForCurrentUserCompletedEventArgs e);

    public partial class IsOperationEnabledForCurrentUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsOperationEnabledForCurrentUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The DTS completions from here to DTSDelete_JOB all carry XmlNode results; only those from
    /// DTSDelete_Package on have a matching private property at the top of the class.
    /// </summary>
    public delegate void DTSMainCSVCompletedEventHandler(object sender, DTSMainCSVCompletedEventArgs e);

    public partial class DTSMainCSVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainCSVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The CSV package update pairs with DTSMainCSV above, and both hand back an XmlNode.
    /// </summary>
    public delegate void DTSUpdate_PackageCSVCompletedEventHandler(object sender, DTSUpdate_PackageCSVCompletedEventArgs e);

    public partial class DTSUpdate_PackageCSVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSUpdate_PackageCSVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The EXCEL variants mirror the CSV pair above with the same XmlNode-typed Result.
    /// </summary>
    public delegate void DTSMainEXCELCompletedEventHandler(object sender, DTSMainEXCELCompletedEventArgs e);

    public partial class DTSMainEXCELCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainEXCELCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSUpdate_PackageEXCELCompletedEventHandler(object sender, DTSUpdate_PackageEXCELCompletedEventArgs e);

    public partial class DTSUpdate_PackageEXCELCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSUpdate_PackageEXCELCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DTSMain has no CSV or EXCEL suffix and no property at the top of the class.
    /// </summary>
    public delegate void DTSMainCompletedEventHandler(object sender, DTSMainCompletedEventArgs e);

    public partial class DTSMainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSMainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// This delegate is the type of at, and the args class below it is what a handler fetched
    /// through at receives.
    /// </summary>
    public delegate void DTSDelete_PackageCompletedEventHandler(object sender, DTSDelete_PackageCompletedEventArgs e);

    public partial class DTSDelete_PackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Stored as given; a handler for at's operation reads element 0 of this array.
        /// </summary>
        private object[] results;
        internal DTSDelete_PackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// The type of au. DTSUpdate_PackageCSV and DTSUpdate_PackageEXCEL above are separate delegate
    /// types, so their handlers cannot be stored in au's field.
    /// </summary>
    public delegate void DTSUpdate_PackageCompletedEventHandler(object sender, DTSUpdate_PackageCompletedEventArgs e);

    public partial class DTSUpdate_PackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSUpdate_PackageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DTSCreate_JOB through DTSDelete_JOB map in order to av through be.
    /// </summary>
    public delegate void DTSCreate_JOBCompletedEventHandler(object sender, DTSCreate_JOBCompletedEventArgs e);

    public partial class DTSCreate_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSCreate_JOB_ShdCompletedEventHandler(object sender, DTSCreate_JOB_ShdCompletedEventArgs e);

    public partial class DTSCreate_JOB_ShdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_ShdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The args of the Create_JOB_Shd operation, which is the type of aw.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSRun_JOBCompletedEventHandler(object sender, DTSRun_JOBCompletedEventArgs e);

    public partial class DTSRun_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSRun_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A run handler gets the same XmlNode Result shape as creation; only the args type tells
        /// the operations apart.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSCreate_JOB_Step1CompletedEventHandler(object sender, DTSCreate_JOB_Step1CompletedEventArgs e);

    public partial class DTSCreate_JOB_Step1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Step1's args; Step1M below has its own args type with identical content.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSCreate_JOB_Step1MCompletedEventHandler(object sender, DTSCreate_JOB_Step1MCompletedEventArgs e);

    public partial class DTSCreate_JOB_Step1MCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step1MCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSCreate_JOB_Step2CompletedEventHandler(object sender, DTSCreate_JOB_Step2CompletedEventArgs e);

    public partial class DTSCreate_JOB_Step2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_Step2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Step2's args class, reached through ba.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSCreate_JOB_ServerCompletedEventHandler(object sender, DTSCreate_JOB_ServerCompletedEventArgs e);

    public partial class DTSCreate_JOB_ServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSCreate_JOB_ServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSEnable_JOBCompletedEventHandler(object sender, DTSEnable_JOBCompletedEventArgs e);

    public partial class DTSEnable_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSEnable_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Enable and Disable carry identical payloads and differ only in type.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSDisable_JOBCompletedEventHandler(object sender, DTSDisable_JOBCompletedEventArgs e);

    public partial class DTSDisable_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSDisable_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    public delegate void DTSDelete_JOBCompletedEventHandler(object sender, DTSDelete_JOBCompletedEventArgs e);

    public partial class DTSDelete_JOBCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DTSDelete_JOBCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The last DTS args class; after it the Result type changes to string.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

    /// <summary>
    /// DeleteFolder_For_Entity opens the run of string-typed results that lasts to
    /// VELTEVIKInsertFileWithCtgKwd, matching bf through bp in order.
    /// </summary>
    public delegate void DeleteFolder_For_EntityCompletedEventHandler(object sender, DeleteFolder_For_EntityCompletedEventArgs e);

    public partial class DeleteFolder_For_EntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteFolder_For_EntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null element passes the string cast and comes back as null; a failure shows up as the
        /// exception thrown before the cast, not as a null value.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void CreateModifyFolder_For_EntityCompletedEventHandler(object sender, CreateModifyFolder_For_EntityCompletedEventArgs e);

    public partial class CreateModifyFolder_For_EntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateModifyFolder_For_EntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// bg's args class; its Result is a string like the rest of the folder operations.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void CreateModifyFolder_For_AttributeCompletedEventHandler(object sender, CreateModifyFolder_For_AttributeCompletedEventArgs e);

    public partial class CreateModifyFolder_For_AttributeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateModifyFolder_For_AttributeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The attribute counterpart of the entity folder args, reached through bh.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void ChangeEntityIdCompletedEventHandler(object sender, ChangeEntityIdCompletedEventArgs e);

    public partial class ChangeEntityIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeEntityIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Each Change* args class stores only the results array; whatever the operation produced
        /// is the string at index 0.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void ChangeSubFolderAttributeIdCompletedEventHandler(object sender, ChangeSubFolderAttributeIdCompletedEventArgs e);

    public partial class ChangeSubFolderAttributeIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeSubFolderAttributeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// bj's args, with the same single-string payload.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void ChangeAttributeIdCompletedEventHandler(object sender, ChangeAttributeIdCompletedEventArgs e);

    public partial class ChangeAttributeIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeAttributeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler(object sender, ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs e);

    public partial class ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void AttachModifyKeywordCompletedEventHandler(object sender, AttachModifyKeywordCompletedEventArgs e);

    public partial class AttachModifyKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AttachModifyKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Used through bm; the Result string is passed back untouched, with no parsing in the args
        /// class.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void AddKeywordToDomainCompletedEventHandler(object sender, AddKeywordToDomainCompletedEventArgs e);

    public partial class AddKeywordToDomainCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddKeywordToDomainCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The keyword-to-domain result, a string reached through bn.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void VELTEVIKInsertFileCompletedEventHandler(object sender, VELTEVIKInsertFileCompletedEventArgs e);

    public partial class VELTEVIKInsertFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VELTEVIKInsertFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// bo's args. As in every class here, the only state beyond the base class is the results
        /// array.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void VELTEVIKInsertFileWithCtgKwdCompletedEventHandler(object sender, VELTEVIKInsertFileWithCtgKwdCompletedEventArgs e);

    public partial class VELTEVIKInsertFileWithCtgKwdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VELTEVIKInsertFileWithCtgKwdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// bp's args class, the last string-typed one before GetOperationList.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// The last delegate, used through bq, goes back to an XmlNode Result.
    /// </summary>
    public delegate void GetOperationListCompletedEventHandler(object sender, GetOperationListCompletedEventArgs e);

    public partial class GetOperationListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOperationListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result after a cancelled call throws InvalidOperationException, so a handler
        /// that wants no exception checks Cancelled first.
        /// </summary>
        public System.Xml.XmlNode Result { get { this.RaiseExceptionIfNecessary(); return ((System.Xml.XmlNode)(this.results[0])); } }
    }

}
