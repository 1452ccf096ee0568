/*
 * Exposes a remote SOAP service as a typed client built on SoapHttpClientProtocol. Each
 * synchronous method packs its arguments into an object array in signature order, hands it to the
 * base Invoke, and returns the first response part cast to XmlNode. Each Async pair forwards to an
 * overload that creates one SendOrPostCallback per operation on first use, keeps it in a field for
 * later calls, and passes it to InvokeAsync. On completion the base class calls the matching
 * private On...Completed method, which rewraps the InvokeCompletedEventArgs in an
 * operation-specific type and passes it on through a per-operation field only when that field is
 * non-null.
 */
namespace MineNor.VELTEVIKSecurityProxy {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute fixes the SOAPAction header and the request and response element
        /// namespaces, and selects literal, wrapped encoding: the arguments go inside one element
        /// named after the operation rather than as separate body parts. Renaming a parameter or
        /// changing its type changes the XML element the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetAllowedOperationListForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetAllowedOperationListForCurrentUser(string AppSessionId, int Rec_id) {
            // Invoke maps the array to this method's parameters by position, so the order here
            // must match the signature exactly. For example, ("s1", 42) is serialized as
            // AppSessionId then Rec_id. A SOAP fault from the server surfaces as an exception
            // thrown from this call, and nothing is returned.
            object[] results = this.Invoke("GetAllowedOperationListForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id});
            // Wrapped responses carry the return value as the first element of the results array.
            // The cast yields null when that element is null, and it throws InvalidCastException
            // if the deserialized value is not an XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that supplies a null userState. With a null token, callers cannot
        /// tell several outstanding calls to the same operation apart when their completions
        /// arrive.
        /// </summary>
        public void GetAllowedOperationListForCurrentUserAsync(string AppSessionId, int Rec_id) {
            this.GetAllowedOperationListForCurrentUserAsync(AppSessionId, Rec_id, null);
        }
        
        /// <summary>
        /// Starts the call without blocking. The base class tracks the call by userState, so the
        /// same non-null token must not be reused for two calls in flight at the same time.
        /// </summary>
        public void GetAllowedOperationListForCurrentUserAsync(string AppSessionId, int Rec_id, object userState) {
            // The callback is created on the first async call and cached in the field, so later
            // calls reuse one delegate instance instead of allocating a new one each time.
            if ((this.GetAllowedOperationListForCurrentUserOperationCompleted == null)) {
                this.GetAllowedOperationListForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllowedOperationListForCurrentUserOperationCompleted);
            }
            // Uses the same operation name and argument order as the synchronous method.
            // InvokeAsync posts the cached callback back through the captured synchronization
            // context when the response or an error arrives.
            this.InvokeAsync("GetAllowedOperationListForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id}, this.GetAllowedOperationListForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the callback set up above. The base class always supplies an
        /// InvokeCompletedEventArgs here, which is why the unchecked cast is expected to hold.
        /// </summary>
        private void OnGetAllowedOperationListForCurrentUserOperationCompleted(object arg) {
            // When vo is null the completion result is dropped. Any exception carried in Error is
            // then never observed, and the call raises nothing to the caller.
            if ((this.vo != null)) {
                // Results, Error, Cancelled and UserState are copied over unchanged. Error is
                // non-null when the request failed, and reading the typed result in that case is
                // not meaningful.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args object carries Results so the caller can take the returned node
                // from it. UserState is the token that was passed to the async call, which lets
                // the caller match a completion to its request.
                this.vo(this, new GetAllowedOperationListForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This request wrapper carries four child elements. Unlike the ForCurrentUser variant, it
        /// names the user and the Com_id context explicitly instead of leaving them to the session.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetAllowedOperationList", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetAllowedOperationList(string AppSessionId, int Com_id, int Usr_id, int Rec_id) {
            // The array order is AppSessionId, Com_id, Usr_id, Rec_id. Swapping the two int values
            // would still compile but would send the wrong identifiers, because Invoke matches by
            // position and not by name.
            object[] results = this.Invoke("GetAllowedOperationList", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Rec_id});
            // The first result part is taken as the XmlNode reply, following the same casting
            // rules as the other synchronous methods.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState to the five-argument overload below.
        /// </summary>
        public void GetAllowedOperationListAsync(string AppSessionId, int Com_id, int Usr_id, int Rec_id) {
            this.GetAllowedOperationListAsync(AppSessionId, Com_id, Usr_id, Rec_id, null);
        }
        
        /// <summary>
        /// Works like the other async starters: the callback field is filled on first use, then
        /// InvokeAsync is called with the four arguments in signature order.
        /// </summary>
        public void GetAllowedOperationListAsync(string AppSessionId, int Com_id, int Usr_id, int Rec_id, object userState) {
            if ((this.GetAllowedOperationListOperationCompleted == null)) {
                this.GetAllowedOperationListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllowedOperationListOperationCompleted);
            }
            // The callback passed here must be the cached field so that completion routes to
            // OnGetAllowedOperationListOperationCompleted and not to another operation's handler.
            this.InvokeAsync("GetAllowedOperationList", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Rec_id}, this.GetAllowedOperationListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion into GetAllowedOperationListCompletedEventArgs. It forwards
        /// only when vp is non-null.
        /// </summary>
        private void OnGetAllowedOperationListOperationCompleted(object arg) {
            if ((this.vp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vp(this, new GetAllowedOperationListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same session and record pair as GetAllowedOperationListForCurrentUser, but
        /// targets a different SOAPAction and wrapper element, so the server routes it to a
        /// separate operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetActualOperationListForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetActualOperationListForCurrentUser(string AppSessionId, int Rec_id) {
            // Sends AppSessionId, then Rec_id.
            object[] results = this.Invoke("GetActualOperationListForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id});
            // The reply node is returned as received. Interpreting its content is left to the
            // caller.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetActualOperationListForCurrentUserAsync(string AppSessionId, int Rec_id) {
            this.GetActualOperationListForCurrentUserAsync(AppSessionId, Rec_id, null);
        }
        
        /// <summary>
        /// The callback field for this operation is separate from those of the other operations, so
        /// each completion reaches its own handler.
        /// </summary>
        public void GetActualOperationListForCurrentUserAsync(string AppSessionId, int Rec_id, object userState) {
            if ((this.GetActualOperationListForCurrentUserOperationCompleted == null)) {
                this.GetActualOperationListForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetActualOperationListForCurrentUserOperationCompleted);
            }
            this.InvokeAsync("GetActualOperationListForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id}, this.GetActualOperationListForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for GetActualOperationListForCurrentUser. The result is forwarded only
        /// when vq is non-null.
        /// </summary>
        private void OnGetActualOperationListForCurrentUserOperationCompleted(object arg) {
            if ((this.vq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vq(this, new GetActualOperationListForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two record ids are sent as separate elements, current_recid first and then
        /// target_recid. Their order in the wrapper is what distinguishes them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AllowMoveOperation", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode AllowMoveOperation(string AppSessionId, int current_recid, int target_recid) {
            // For a call with (sid, 10, 20), the array is {sid, 10, 20}. Passing the ids in the
            // reverse order would send 20 as current_recid.
            object[] results = this.Invoke("AllowMoveOperation", new object[] {
                        AppSessionId,
                        current_recid,
                        target_recid});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void AllowMoveOperationAsync(string AppSessionId, int current_recid, int target_recid) {
            this.AllowMoveOperationAsync(AppSessionId, current_recid, target_recid, null);
        }
        
        /// <summary>
        /// Starts AllowMoveOperation asynchronously with the same argument order as the synchronous
        /// call.
        /// </summary>
        public void AllowMoveOperationAsync(string AppSessionId, int current_recid, int target_recid, object userState) {
            if ((this.AllowMoveOperationOperationCompleted == null)) {
                this.AllowMoveOperationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllowMoveOperationOperationCompleted);
            }
            this.InvokeAsync("AllowMoveOperation", new object[] {
                        AppSessionId,
                        current_recid,
                        target_recid}, this.AllowMoveOperationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in AllowMoveOperationCompletedEventArgs. It does nothing when vr is
        /// null.
        /// </summary>
        private void OnAllowMoveOperationOperationCompleted(object arg) {
            if ((this.vr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vr(this, new AllowMoveOperationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a record id and an operation id. The sibling IsOperationEnabledForCurrentUser has
        /// the same signature, so a mix-up between the two still compiles and silently calls the
        /// other operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IsActualOperationEnabledForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IsActualOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id) {
            // The argument order is session, Rec_id, Opr_id. Both ints are positional, so swapping
            // them gives no error at compile time or call time.
            object[] results = this.Invoke("IsActualOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void IsActualOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id) {
            this.IsActualOperationEnabledForCurrentUserAsync(AppSessionId, Rec_id, Opr_id, null);
        }
        
        /// <summary>
        /// Lazily sets up its own completion callback, then queues the request through InvokeAsync.
        /// </summary>
        public void IsActualOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id, object userState) {
            if ((this.IsActualOperationEnabledForCurrentUserOperationCompleted == null)) {
                this.IsActualOperationEnabledForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActualOperationEnabledForCurrentUserOperationCompleted);
            }
            this.InvokeAsync("IsActualOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, this.IsActualOperationEnabledForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for IsActualOperationEnabledForCurrentUser, forwarded only when vs is
        /// non-null.
        /// </summary>
        private void OnIsActualOperationEnabledForCurrentUserOperationCompleted(object arg) {
            if ((this.vs != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vs(this, new IsActualOperationEnabledForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same parameter list as IsActualOperationEnabledForCurrentUser but uses a
        /// different SOAPAction. The attribute, not the signature, decides which server operation
        /// runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IsOperationEnabledForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IsOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id) {
            // Argument order matches the signature: AppSessionId, Rec_id, Opr_id.
            object[] results = this.Invoke("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void IsOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id) {
            this.IsOperationEnabledForCurrentUserAsync(AppSessionId, Rec_id, Opr_id, null);
        }
        
        /// <summary>
        /// Async start for IsOperationEnabledForCurrentUser, which caches the callback on the first
        /// call.
        /// </summary>
        public void IsOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id, object userState) {
            if ((this.IsOperationEnabledForCurrentUserOperationCompleted == null)) {
                this.IsOperationEnabledForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOperationEnabledForCurrentUserOperationCompleted);
            }
            this.InvokeAsync("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, this.IsOperationEnabledForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds IsOperationEnabledForCurrentUserCompletedEventArgs from the base args. The
        /// completion is dropped when vt is null.
        /// </summary>
        private void OnIsOperationEnabledForCurrentUserOperationCompleted(object arg) {
            if ((this.vt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vt(this, new IsOperationEnabledForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes fifteen values: the session, package name and id, destination server credentials
        /// and database, a Source_type string, source database and credentials, a Runnow flag, an
        /// application path and InfTy. All of them are serialized as child elements of one wrapper,
        /// in this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            // The array has to list the fifteen values in the exact order of the signature.
            // Inserting or dropping a parameter in the signature without changing this array
            // shifts every later value into the wrong element.
            object[] results = this.Invoke("DTSMainCSV", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        Source_type,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow,
                        AppPath,
                        InfTy});
            // As with the other calls, only the first response part is read and cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Forwards all fifteen arguments unchanged and adds a null userState.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Sixteen parameters, with userState last. The DTSMainCSVOperationCompleted callback is
        /// created on first use.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainCSVOperationCompleted == null)) {
                this.DTSMainCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainCSVOperationCompleted);
            }
            // Passes the same fifteen-value array as the synchronous method, followed by the
            // cached callback and the caller's token.
            this.InvokeAsync("DTSMainCSV", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        Source_type,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow,
                        AppPath,
                        InfTy}, this.DTSMainCSVOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the completion as DTSMainCSVCompletedEventArgs. Nothing is forwarded when vu is
        /// null.
        /// </summary>
        private void OnDTSMainCSVOperationCompleted(object arg) {
            if ((this.vu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vu(this, new DTSMainCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes twelve values. Compared with DTSMainCSV it has no Source_type, AppPath or InfTy,
        /// and Runnow is the last element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Twelve positional arguments, with Runnow last. The order must match the signature
            // one for one.
            object[] results = this.Invoke("DTSUpdate_PackageCSV", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DTSUpdate_PackageCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Async form of DTSUpdate_PackageCSV, which caches its own callback field on the first
        /// call.
        /// </summary>
        public void DTSUpdate_PackageCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            if ((this.DTSUpdate_PackageCSVOperationCompleted == null)) {
                this.DTSUpdate_PackageCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageCSVOperationCompleted);
            }
            this.InvokeAsync("DTSUpdate_PackageCSV", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow}, this.DTSUpdate_PackageCSVOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for DTSUpdate_PackageCSV, forwarded only when vv is non-null.
        /// </summary>
        private void OnDTSUpdate_PackageCSVOperationCompleted(object arg) {
            if ((this.vv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vv(this, new DTSUpdate_PackageCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fifteen values like DTSMainCSV, but it replaces Source_type with XlsSheetName, which is
        /// placed after SrcPwd and before Runnow.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            // XlsSheetName is the twelfth element. Shifting it would push Runnow, AppPath and
            // InfTy into the wrong elements, and the bool and int types would still fail to
            // serialize correctly.
            object[] results = this.Invoke("DTSMainEXCEL", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        XlsSheetName,
                        Runnow,
                        AppPath,
                        InfTy});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DTSMainEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Async start for DTSMainEXCEL, with the same fifteen arguments followed by userState.
        /// </summary>
        public void DTSMainEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainEXCELOperationCompleted == null)) {
                this.DTSMainEXCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainEXCELOperationCompleted);
            }
            this.InvokeAsync("DTSMainEXCEL", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        XlsSheetName,
                        Runnow,
                        AppPath,
                        InfTy}, this.DTSMainEXCELOperationCompleted, userState);
        }
        
        /// <summary>
        /// Produces DTSMainEXCELCompletedEventArgs from the base completion data when vw is
        /// non-null.
        /// </summary>
        private void OnDTSMainEXCELOperationCompleted(object arg) {
            if ((this.vw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vw(this, new DTSMainEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same twelve-parameter shape as DTSUpdate_PackageCSV but a different SOAPAction,
        /// so the server treats it as a distinct operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Order: session, package name and id, four destination values, four source values,
            // then Runnow.
            object[] results = this.Invoke("DTSUpdate_PackageEXCEL", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Async counterpart of DTSUpdate_PackageEXCEL. The callback field is created the first
        /// time and reused afterwards.
        /// </summary>
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            if ((this.DTSUpdate_PackageEXCELOperationCompleted == null)) {
                this.DTSUpdate_PackageEXCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageEXCELOperationCompleted);
            }
            this.InvokeAsync("DTSUpdate_PackageEXCEL", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow}, this.DTSUpdate_PackageEXCELOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for DTSUpdate_PackageEXCEL, forwarded only when vx is non-null.
        /// </summary>
        private void OnDTSUpdate_PackageEXCELOperationCompleted(object arg) {
            if ((this.vx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vx(this, new DTSUpdate_PackageEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The widest call here, with sixteen values. It matches DTSMainCSV except for the extra
        /// PackQry string, which sits right after PackId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMain(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            // PackQry is the fourth element. Every value after it is offset by one compared with
            // DTSMainCSV, so the two argument arrays cannot be copied between methods.
            object[] results = this.Invoke("DTSMain", new object[] {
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
                        Runnow,
                        AppPath,
                        InfTy});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DTSMainAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Async DTSMain with sixteen arguments plus userState. It caches DTSMainOperationCompleted
        /// on first use.
        /// </summary>
        public void DTSMainAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainOperationCompleted == null)) {
                this.DTSMainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainOperationCompleted);
            }
            this.InvokeAsync("DTSMain", new object[] {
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
                        Runnow,
                        AppPath,
                        InfTy}, this.DTSMainOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the completion as DTSMainCompletedEventArgs. Forwarding depends on vy being
        /// non-null.
        /// </summary>
        private void OnDTSMainOperationCompleted(object arg) {
            if ((this.vy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.vy(this, new DTSMainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the session, the package name and three destination connection values. No
        /// source settings or package id are sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword) {
            // Five positional arguments: AppSessionId, Pack_Name, DestinationServer,
            // DestinationUserName, DestinationPassword.
            object[] results = this.Invoke("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword});
            // Returns the first response part as XmlNode, following the same casting rules as the
            // other calls.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Convenience form that takes the five call arguments without a userState.
        /// </summary>
        public void DTSDelete_PackageAsync(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword) {
            // Forwards the arguments in the same order, with null as the userState.
            this.DTSDelete_PackageAsync(AppSessionId, Pack_Name, DestinationServer, DestinationUserName, DestinationPassword, null);
        }
    }
}
