/*
 * Sends calls to a remote SOAP service through the SoapHttpClientProtocol base class, for package
 * and job operations and for creating or deleting a folder for an entity. A blocking method puts
 * its arguments into a positional object array, calls Invoke and casts element zero of the reply.
 * Its Async counterpart either forwards a null userState to a fuller overload, or caches a
 * SendOrPostCallback on first use and calls InvokeAsync. When the reply arrives, the base class
 * runs a private completion method that wraps the InvokeCompletedEventArgs in a per-operation args
 * type and passes it on if the member it tests is non-null.
 */
namespace MineNor.VELTEVIKSecurityProxy
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void DTSDelete_PackageAsync(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword, object userState) {
            // The delegate is created on the first asynchronous DTSDelete_Package call and reused
            // afterwards, so later calls post their completion to the same delegate instead of
            // allocating a new one each time.
            if ((this.DTSDelete_PackageOperationCompleted == null)) {
                this.DTSDelete_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_PackageOperationCompleted);
            }
            // InvokeAsync looks the name up among this class's methods that carry SOAP metadata
            // and serializes the array by position, so the five values must stay in the order the
            // service expects. The userState object comes back unchanged in the completion args. A
            // caller with several calls in flight can use it to tell the replies apart.
            this.InvokeAsync("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword}, this.DTSDelete_PackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class runs this through the AsyncOperation it captured when InvokeAsync was
        /// called. It therefore executes on the caller's synchronization context when one was
        /// present, for example a UI thread.
        /// </summary>
        private void OnDTSDelete_PackageOperationCompleted(object arg) {
            // When the member tested here is null, nothing further happens: the call's result,
            // error and cancelled flag are not read at all.
            if ((this.vz != null)) {
                // The cast holds because the base class hands an InvokeCompletedEventArgs to any
                // callback registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied straight into the typed args,
                // with this proxy as the sender. A failed or cancelled call therefore reaches the
                // receiver as data, not as an exception thrown here.
                this.vz(this, new DTSDelete_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_Package(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Invoke sends the request and blocks until the reply is parsed. A SOAP fault surfaces
            // as a SoapException and a transport failure as a WebException, so nothing is returned
            // in those cases. The fourteen values are matched by position to this method's
            // parameters. For example, swapping DestUsrName and DestPwd in the array would send
            // each value under the other's element without any error, since both are strings.
            object[] results = this.Invoke("DTSUpdate_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        PackQry,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        Source_type,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow});
            // Element zero holds the operation's return value. Because this method is declared to
            // return XmlNode, callers get raw XML to read, not a mapped object.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSUpdate_PackageAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Forwards with a null userState. The completion args then carry null, so concurrent
            // DTSUpdate_Package calls started this way cannot be told apart by their state.
            this.DTSUpdate_PackageAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <remarks/>
        public void DTSUpdate_PackageAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            // This is the same lazy caching as the other Async methods, but the field is distinct,
            // so DTSUpdate_Package completions reach only their own completion method.
            if ((this.DTSUpdate_PackageOperationCompleted == null)) {
                this.DTSUpdate_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageOperationCompleted);
            }
            // This array mirrors the one in DTSUpdate_Package element for element. Both are
            // serialized against the one signature found by the name string, so the two must be
            // changed together whenever a parameter is added or moved.
            this.InvokeAsync("DTSUpdate_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        PackQry,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        Source_type,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow}, this.DTSUpdate_PackageOperationCompleted, userState);
        }
        
        private void OnDTSUpdate_PackageOperationCompleted(object arg) {
            // The raw argument is unpacked only when the member checked here is non-null.
            // Otherwise the completed call leaves no trace on the client.
            if ((this.wa != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DTSUpdate_PackageCompletedEventArgs receives the whole Results array, whose
                // element zero is the returned XmlNode, together with the error, the cancelled
                // flag and the caller's state.
                this.wa(this, new DTSUpdate_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB(string AppSessionId, string Name, string UsrName) {
            // Three strings are sent in order: session id, Name and UsrName. No argument is
            // checked on the client; the values go to the serializer as they are.
            object[] results = this.Invoke("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName});
            // Returns the first reply element, the operation's return value, as the XmlNode the
            // serializer produced for it.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName) {
            // This overload is for callers that do not need to pair the reply with the request; it
            // supplies null as userState.
            this.DTSCreate_JOBAsync(AppSessionId, Name, UsrName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName, object userState) {
            // The cached delegate is shared by all DTSCreate_JOB calls on this proxy instance.
            // Replies to overlapping calls may arrive in any order, so only the args' UserState,
            // not call order, can pair a reply with its request.
            if ((this.DTSCreate_JOBOperationCompleted == null)) {
                this.DTSCreate_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOBOperationCompleted);
            }
            // Starts the request and returns at once. The reply, error or cancellation is
            // delivered only through the callback, never as a return value.
            this.InvokeAsync("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName}, this.DTSCreate_JOBOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOBOperationCompleted(object arg) {
            // The null check runs at completion time, not when the call starts. Attaching after
            // the call began but before it finished is therefore enough to receive this reply.
            if ((this.wb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args are built fresh for this completion and carry the job-creation
                // reply in their results.
                this.wb(this, new DTSCreate_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Shd", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time) {
            // Thirteen values go out by position. The six int and four long values are sent as
            // given, with no range check or conversion on the client. For example, swapping
            // freq_interval and freq_subday_type in the array would send each under the other's
            // element with no error, because both are int.
            object[] results = this.Invoke("DTSCreate_JOB_Shd", new object[] {
                        AppSessionId,
                        Name,
                        SrvName,
                        freq_type,
                        freq_interval,
                        freq_subday_type,
                        freq_subday_interval,
                        freq_relative_interval,
                        freq_recurrence_factor,
                        active_start_date,
                        active_end_date,
                        active_start_time,
                        active_end_time});
            // Element zero is the reply's return value; the serializer places any out parameters
            // after it.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time) {
            // Passes the thirteen schedule values through unchanged and adds a null userState as
            // the fourteenth argument.
            this.DTSCreate_JOB_ShdAsync(AppSessionId, Name, SrvName, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time, null);
        }

        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time, object userState) {
            // The completion delegate for DTSCreate_JOB_Shd is created once and kept apart from
            // the delegates of the other operations.
            if ((this.DTSCreate_JOB_ShdOperationCompleted == null)) {
                this.DTSCreate_JOB_ShdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ShdOperationCompleted);
            }
            // This array must match the one in DTSCreate_JOB_Shd exactly, including the four long
            // values at the end. Both calls are serialized against the signature found by the name
            // string.
            this.InvokeAsync("DTSCreate_JOB_Shd", new object[] {
                        AppSessionId,
                        Name,
                        SrvName,
                        freq_type,
                        freq_interval,
                        freq_subday_type,
                        freq_subday_interval,
                        freq_relative_interval,
                        freq_recurrence_factor,
                        active_start_date,
                        active_end_date,
                        active_start_time,
                        active_end_time}, this.DTSCreate_JOB_ShdOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_ShdOperationCompleted(object arg) {
            // This is the same guard as in the other completion methods: the
            // InvokeCompletedEventArgs is unpacked only when the member tested is non-null.
            if ((this.wc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args carry the schedule call's error and cancelled flag alongside its
                // results. Nothing here throws on a failed call, so the receiver has to check
                // those itself.
                this.wc(this, new DTSCreate_JOB_ShdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSRun_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSRun_JOB(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            // Job_rec_Id and g_User_id are int; the other values are strings. Exchanging the two
            // ints in the array would silently swap their values on the wire, because the types
            // still fit.
            object[] results = this.Invoke("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name});
            // Blocks until the service reply is read, then returns its first element as an
            // XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            // Supplies null as userState, so the completion args for this run request carry no
            // caller state.
            this.DTSRun_JOBAsync(AppSessionId, Name, Job_rec_Id, g_User_id, DestDatabase_Name, null);
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name, object userState) {
            // The delegate is cached on the first asynchronous DTSRun_JOB call; later calls reuse
            // it.
            if ((this.DTSRun_JOBOperationCompleted == null)) {
                this.DTSRun_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSRun_JOBOperationCompleted);
            }
            // Same five values in the same order as DTSRun_JOB. The delegate and userState passed
            // here decide where and with what state the reply is reported.
            this.InvokeAsync("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name}, this.DTSRun_JOBOperationCompleted, userState);
        }
        
        private void OnDTSRun_JOBOperationCompleted(object arg) {
            // The completion for DTSRun_JOB goes further only if the member checked is non-null at
            // the moment the reply arrives.
            if ((this.wd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the run request's results, error, cancelled flag and caller
                // state, with this proxy as sender.
                this.wd(this, new DTSRun_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            // optAuto is boxed as a bool inside the object array, and the serializer writes it
            // according to the bool parameter in this method's signature.
            object[] results = this.Invoke("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto});
            // The first reply element is returned as XML; this client does not interpret it
            // further.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            // Forwards with null state; the five job-step values are passed through untouched.
            this.DTSCreate_JOB_Step1Async(AppSessionId, Name, Dts_cmd, AppPath, optAuto, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto, object userState) {
            // The delegate is built lazily, so no delegate exists for DTSCreate_JOB_Step1 until
            // the asynchronous form is first used.
            if ((this.DTSCreate_JOB_Step1OperationCompleted == null)) {
                this.DTSCreate_JOB_Step1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1OperationCompleted);
            }
            // The order Name, Dts_cmd, AppPath, optAuto must match DTSCreate_JOB_Step1. Swapping
            // Dts_cmd and AppPath here would compile and run but send each string under the
            // other's element.
            this.InvokeAsync("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto}, this.DTSCreate_JOB_Step1OperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step1OperationCompleted(object arg) {
            // With the member checked here null, the step-creation reply is dropped without
            // reading its error.
            if ((this.we != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.we(this, new DTSCreate_JOB_Step1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1M", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1M(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            // This is similar to DTSCreate_JOB_Step1, but FetchType, a string, stands in fourth
            // place and there is no bool. The array order follows this method's own parameter
            // order.
            object[] results = this.Invoke("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath});
            // The cast to XmlNode follows from this method's declared return type, which also
            // shapes how the reply is deserialized.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            // Null state is forwarded, so this request's completion can only be matched by its
            // arrival, not by state.
            this.DTSCreate_JOB_Step1MAsync(AppSessionId, Name, Dts_cmd, FetchType, AppPath, null);
        }

        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath, object userState) {
            // The cached delegate for DTSCreate_JOB_Step1M is shared by all its asynchronous calls
            // on this proxy instance.
            if ((this.DTSCreate_JOB_Step1MOperationCompleted == null)) {
                this.DTSCreate_JOB_Step1MOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1MOperationCompleted);
            }
            // Five strings are sent in signature order. Since all are strings, the runtime cannot
            // catch a misordered array; only the service's response would show it.
            this.InvokeAsync("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath}, this.DTSCreate_JOB_Step1MOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step1MOperationCompleted(object arg) {
            // The reply is passed on only when the member tested is non-null; otherwise the
            // InvokeCompletedEventArgs is not even cast.
            if ((this.wf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wf(this, new DTSCreate_JOB_Step1MCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step2", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step2(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            // Sp_Cmd and DatabaseName take the third and fourth positions. All five values are
            // strings and are sent as given.
            object[] results = this.Invoke("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath});
            // Returns element zero of the reply, the operation's return value, as an XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            // Adds null as userState and delegates to the full asynchronous overload.
            this.DTSCreate_JOB_Step2Async(AppSessionId, Name, Sp_Cmd, DatabaseName, AppPath, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath, object userState) {
            // The delegate is created on first use; it targets only the DTSCreate_JOB_Step2
            // completion method.
            if ((this.DTSCreate_JOB_Step2OperationCompleted == null)) {
                this.DTSCreate_JOB_Step2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step2OperationCompleted);
            }
            // Mirrors the DTSCreate_JOB_Step2 argument array. Both calls resolve the same SOAP
            // method through the name string, so a typo there would make the base class fail to
            // find the method.
            this.InvokeAsync("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath}, this.DTSCreate_JOB_Step2OperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step2OperationCompleted(object arg) {
            // Completion is forwarded only when the member tested is non-null at the time the
            // reply is processed.
            if ((this.wg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wg(this, new DTSCreate_JOB_Step2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Server", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Server(string AppSessionId, string Name, string SrvName) {
            // Three string values, session id, Name and SrvName, are sent in that order.
            object[] results = this.Invoke("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName});
            // The returned XmlNode is whatever the serializer built from the first reply element.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName) {
            // This overload exists so callers can omit userState; it passes null.
            this.DTSCreate_JOB_ServerAsync(AppSessionId, Name, SrvName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName, object userState) {
            // Lazy creation keeps a single delegate per proxy instance for DTSCreate_JOB_Server
            // completions.
            if ((this.DTSCreate_JOB_ServerOperationCompleted == null)) {
                this.DTSCreate_JOB_ServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ServerOperationCompleted);
            }
            // Same three values and order as DTSCreate_JOB_Server; the reply is reported through
            // the cached delegate.
            this.InvokeAsync("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName}, this.DTSCreate_JOB_ServerOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_ServerOperationCompleted(object arg) {
            // The typed args are created only when the member tested here is non-null.
            if ((this.wh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wh(this, new DTSCreate_JOB_ServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSEnable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSEnable_JOB(string AppSessionId, string Name) {
            // Only the session id and Name are sent, so the name string is what the remote side
            // has to go on.
            object[] results = this.Invoke("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name});
            // Returns the first reply element; a fault would already have raised an exception
            // inside Invoke.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name) {
            // Forwards with null state, like the other two-argument overloads.
            this.DTSEnable_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name, object userState) {
            // The delegate for DTSEnable_JOB is created once and then reused.
            if ((this.DTSEnable_JOBOperationCompleted == null)) {
                this.DTSEnable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSEnable_JOBOperationCompleted);
            }
            // Two values in signature order, with the cached delegate and caller state passed
            // along for completion.
            this.InvokeAsync("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSEnable_JOBOperationCompleted, userState);
        }
        
        private void OnDTSEnable_JOBOperationCompleted(object arg) {
            // Without a non-null member here, the enable request's outcome is not surfaced to the
            // client.
            if ((this.wi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wi(this, new DTSEnable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDisable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDisable_JOB(string AppSessionId, string Name) {
            // Takes the same two-string shape as DTSEnable_JOB but names a different SOAP method,
            // so only the name string and attribute separate the two calls.
            object[] results = this.Invoke("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name});
            // Element zero of the reply, cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name) {
            // Null is supplied as userState for callers that do not track state.
            this.DTSDisable_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name, object userState) {
            // The delegate is cached per operation, so DTSDisable_JOB replies go only to its own
            // completion method.
            if ((this.DTSDisable_JOBOperationCompleted == null)) {
                this.DTSDisable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDisable_JOBOperationCompleted);
            }
            // Starts the disable request and returns immediately; the reply comes back through the
            // delegate.
            this.InvokeAsync("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDisable_JOBOperationCompleted, userState);
        }
        
        private void OnDTSDisable_JOBOperationCompleted(object arg) {
            // The reply is unpacked only when the member tested is non-null.
            if ((this.wj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wj(this, new DTSDisable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_JOB(string AppSessionId, string Name) {
            // Same session id and Name pair as the enable and disable calls, sent to the delete
            // method.
            object[] results = this.Invoke("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name});
            // Blocks for the reply and returns its first element as XML.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name) {
            // Forwards with null state to the full overload.
            this.DTSDelete_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name, object userState) {
            // The delegate is created on the first asynchronous DTSDelete_JOB call and reused
            // afterwards.
            if ((this.DTSDelete_JOBOperationCompleted == null)) {
                this.DTSDelete_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_JOBOperationCompleted);
            }
            // The values go out in signature order; the outcome is reported only through the
            // completion method below.
            this.InvokeAsync("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDelete_JOBOperationCompleted, userState);
        }
        
        private void OnDTSDelete_JOBOperationCompleted(object arg) {
            // Replies are forwarded only to a non-null member; otherwise the delete outcome is
            // dropped on the client.
            if ((this.wk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wk(this, new DTSDelete_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DeleteFolder_For_Entity", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFolder_For_Entity(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto) {
            // Seven values are sent by position: a key string, four ints, EntityId as a string,
            // and a bool. Exchanging any two of the four ints in the array would send swapped
            // values with no error, since the types still fit.
            object[] results = this.Invoke("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto});
            // Unlike the operations above, this one is declared to return a string, so element
            // zero is cast to string rather than XmlNode.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto) {
            // Passes the seven values unchanged and adds null as userState.
            this.DeleteFolder_For_EntityAsync(CertificationKey, PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, IsAuto, null);
        }

        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto, object userState) {
            // The delegate for DeleteFolder_For_Entity is created once per proxy instance and then
            // reused.
            if ((this.DeleteFolder_For_EntityOperationCompleted == null)) {
                this.DeleteFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolder_For_EntityOperationCompleted);
            }
            // The order must match DeleteFolder_For_Entity. userState is handed back in the
            // completion args so the caller can tell concurrent folder deletions apart.
            this.InvokeAsync("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto}, this.DeleteFolder_For_EntityOperationCompleted, userState);
        }
        
        private void OnDeleteFolder_For_EntityOperationCompleted(object arg) {
            // Results, error and cancelled flag reach the typed args only when the member tested
            // here is non-null.
            if ((this.wl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DeleteFolder_For_EntityCompletedEventArgs receives the raw Results array, whose
                // first element is the returned string.
                this.wl(this, new DeleteFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Entity", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateModifyFolder_For_Entity(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Eleven values are sent by position. The layout extends DeleteFolder_For_Entity's,
            // adding the folder name, a template id, a colour int and a keyword flag before
            // IsAuto. lbolMarkAsKeyword and IsAuto are both bool, so swapping them in the array
            // would invert their meanings silently.
            object[] results = this.Invoke("CreateModifyFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrFolderName,
                        TemplateId,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto});
            // The string return value is the first reply element.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Forwards all eleven values with a null userState to the overload that also takes
            // caller state.
            this.CreateModifyFolder_For_EntityAsync(CertificationKey, PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, lstrFolderName, TemplateId, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
    }
}
