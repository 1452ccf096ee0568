/*
 * Forwards calls to a remote SOAP web service, one client method per remote operation, and returns
 * each reply as a raw XmlNode for the caller to read. Every operation comes in three forms that
 * share the same wire call: a blocking method built on Invoke, a Begin/End pair built on
 * BeginInvoke and EndInvoke, and an event-based XxxAsync method built on InvokeAsync. The
 * event-based form keeps one lazily created SendOrPostCallback per operation in a class field.
 * That callback routes completion into a private On...Completed handler, which wraps the result in
 * an operation-specific event-args object and raises the matching event field. Nothing here reads
 * the XML, so its meaning is settled entirely by whoever consumes the returned node.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The attribute supplies the SOAPAction header and the request and response namespaces.
        /// Wrapped style puts each argument inside a single element named after the operation, and
        /// Literal means the XML follows the schema with no SOAP encoding. Invoke finds this
        /// attribute by looking up the method name it is given, so renaming the method without
        /// changing the string passed to Invoke breaks the call at run time.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IsActualOperationEnabledForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IsActualOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id) {
            // Blocks the calling thread until the reply arrives. The array order must match the
            // parameter order of this method, because the serializer pairs each value with the
            // declared parameter at the same position. A SOAP fault surfaces as a SoapException,
            // and a transport failure as a WebException; neither is caught here.
            object[] results = this.Invoke("IsActualOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id});
            // Slot 0 holds the deserialized return value; any out or ref values would follow it.
            // The cast to XmlNode gives back the raw reply element rather than a typed object.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. The callback runs on a
        /// thread-pool thread when the reply or an error arrives, and asyncState travels unchanged
        /// into the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginIsActualOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsActualOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult returned by BeginIsActualOperationEnabledForCurrentUser.
        /// It blocks if the call has not finished yet.
        /// </summary>
        public System.Xml.XmlNode EndIsActualOperationEnabledForCurrentUser(System.IAsyncResult asyncResult) {
            // Any fault or network error raised during the background call is rethrown from here
            // rather than inside the callback, so callers must wrap this line in their own error
            // handling.
            object[] results = this.EndInvoke(asyncResult);
            // Same reply shape as the blocking form: slot 0 is the return value, cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Passing a null userState means the call cannot later be told apart from other pending
        /// calls, or cancelled one by one through CancelAsync.
        /// </summary>
        public void IsActualOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id) {
            this.IsActualOperationEnabledForCurrentUserAsync(AppSessionId, Rec_id, Opr_id, null);
        }
        
        /// <summary>
        /// The completion is raised through the synchronization context that is current when this
        /// method is called. Called from a UI thread, the event handler therefore runs on that same
        /// UI thread.
        /// </summary>
        public void IsActualOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id, object userState) {
            // The callback delegate is built only on the first asynchronous call and then reused
            // for every later one, so all calls of this operation share one delegate instance.
            if ((this.IsActualOperationEnabledForCurrentUserOperationCompleted == null)) {
                this.IsActualOperationEnabledForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsActualOperationEnabledForCurrentUserOperationCompleted);
            }
            // Returns without waiting. When the exchange finishes, the base class passes an
            // InvokeCompletedEventArgs to the shared callback, which carries it into
            // OnIsActualOperationEnabledForCurrentUserOperationCompleted.
            this.InvokeAsync("IsActualOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, this.IsActualOperationEnabledForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion as an untyped object, because SendOrPostCallback takes a single
        /// object argument.
        /// </summary>
        private void OnIsActualOperationEnabledForCurrentUserOperationCompleted(object arg) {
            // With no handler attached, the completion is dropped. Any result or error from the
            // call is then silently lost, with no exception thrown.
            if ((this.isActualEnabledForUserCompleted != null)) {
                // The base class always posts an InvokeCompletedEventArgs here, so this cast holds
                // for completions that come through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the results array, the error, the cancel flag and the user state into the
                // typed args. Reading a result there when Error is set or Cancelled is true is
                // left to that args type.
                this.isActualEnabledForUserCompleted(this, new IsActualOperationEnabledForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding settings as the operation above; only the SOAPAction value and the
        /// operation name differ. The two operations therefore reach different server methods even
        /// though they take identical parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IsOperationEnabledForCurrentUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IsOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id) {
            // Sends AppSessionId, Rec_id and Opr_id in that exact order, which must match the
            // parameter list above. This call blocks until the server answers or fails.
            object[] results = this.Invoke("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id});
            // The reply is handed back untouched as an XmlNode; this client does not check whether
            // it means allowed or denied.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of IsOperationEnabledForCurrentUser. Pair it with
        /// EndIsOperationEnabledForCurrentUser on the IAsyncResult this returns.
        /// </summary>
        public System.IAsyncResult BeginIsOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, then rethrows any failure from the background call before returning
        /// slot 0 of the results as an XmlNode.
        /// </summary>
        public System.Xml.XmlNode EndIsOperationEnabledForCurrentUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Convenience overload that forwards with a null userState.
        /// </summary>
        public void IsOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id) {
            this.IsOperationEnabledForCurrentUserAsync(AppSessionId, Rec_id, Opr_id, null);
        }
        
        /// <summary>
        /// The lazy creation of IsOperationEnabledForCurrentUserOperationCompleted below happens
        /// without a lock. Two threads starting their first call at the same moment may each build
        /// a delegate, and both delegates point at the same handler.
        /// </summary>
        public void IsOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id, object userState) {
            if ((this.IsOperationEnabledForCurrentUserOperationCompleted == null)) {
                this.IsOperationEnabledForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOperationEnabledForCurrentUserOperationCompleted);
            }
            // Queues the request and returns immediately; the outcome arrives only through
            // OnIsOperationEnabledForCurrentUserOperationCompleted.
            this.InvokeAsync("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, this.IsOperationEnabledForCurrentUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base-class completion into the operation-specific event, raised on the context
        /// captured by the Async call.
        /// </summary>
        private void OnIsOperationEnabledForCurrentUserOperationCompleted(object arg) {
            if ((this.isEnabledForUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isEnabledForUserCompleted(this, new IsOperationEnabledForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binds DTSMainCSV to its SOAPAction and namespaces with the same wrapped, literal style
        /// as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            // Sends fifteen values in a fixed order. Source_type sits between DestDatabase_Name
            // and SrcDatabase_Name, and Runnow, AppPath and InfTy come last. Reordering either the
            // signature or this array alone shifts every value that follows onto the wrong
            // parameter. Both password strings go into the request body exactly as passed.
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
            // Returns the server's reply element as XmlNode; no fields are pulled out of it here.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Takes the same fifteen arguments as DTSMainCSV plus the callback and state. The
        /// background call starts before this method returns.
        /// </summary>
        public System.IAsyncResult BeginDTSMainCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSMainCSV", new object[] {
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
                        InfTy}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginDTSMainCSV call and rethrows any error it hit.
        /// </summary>
        public System.Xml.XmlNode EndDTSMainCSV(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Forwards every argument unchanged with a null userState.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// The completion reaches the dtsMainCsvCompleted handlers through
        /// OnDTSMainCSVOperationCompleted, on the synchronization context current at this call.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainCSVOperationCompleted == null)) {
                this.DTSMainCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainCSVOperationCompleted);
            }
            // The argument array must stay identical in order to the one in the blocking
            // DTSMainCSV, because both serialize through the same method metadata.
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
        /// Skips all work when no handler is attached; otherwise it builds
        /// DTSMainCSVCompletedEventArgs from the base-class completion.
        /// </summary>
        private void OnDTSMainCSVOperationCompleted(object arg) {
            if ((this.dtsMainCsvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dtsMainCsvCompleted(this, new DTSMainCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for DTSUpdate_PackageCSV. It takes twelve parameters: compared with DTSMainCSV,
        /// it drops Source_type, AppPath and InfTy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Value order here is AppSessionId, Pack_Name, PackId, then the four destination
            // values, the four source values, and finally Runnow. It must match the signature
            // exactly.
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
            // Slot 0 of the results is the reply, passed back as an XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Begin form of DTSUpdate_PackageCSV. Its twelve arguments precede callback and
        /// asyncState.
        /// </summary>
        public System.IAsyncResult BeginDTSUpdate_PackageCSV(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSUpdate_PackageCSV", new object[] {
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
                        Runnow}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the started call ends, then returns its XmlNode or rethrows its failure.
        /// </summary>
        public System.Xml.XmlNode EndDTSUpdate_PackageCSV(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState, so this call cannot be targeted by CancelAsync.
        /// </summary>
        public void DTSUpdate_PackageCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Builds the shared DTSUpdate_PackageCSVOperationCompleted delegate on first use, then
        /// queues the request.
        /// </summary>
        public void DTSUpdate_PackageCSVAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            if ((this.DTSUpdate_PackageCSVOperationCompleted == null)) {
                this.DTSUpdate_PackageCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageCSVOperationCompleted);
            }
            // The same twelve values, in the same order as the blocking form, followed by the
            // shared callback and the caller's userState.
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
        /// Raises dtsUpdatePackageCsvCompleted only when a handler exists, wrapping the base-class
        /// results in DTSUpdate_PackageCSVCompletedEventArgs.
        /// </summary>
        private void OnDTSUpdate_PackageCSVOperationCompleted(object arg) {
            if ((this.dtsUpdatePackageCsvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dtsUpdatePackageCsvCompleted(this, new DTSUpdate_PackageCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for DTSMainEXCEL. It has no Source_type and adds XlsSheetName.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            // XlsSheetName goes in twelfth place, right after SrcPwd and before Runnow, AppPath
            // and InfTy. Of these fifteen values, this is the only position where this list
            // differs from DTSMainCSV's.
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
            // Hands back the reply as an XmlNode; an unexpected reply shape would show up as an
            // InvalidCastException here.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Starts DTSMainEXCEL in the background with the same fifteen arguments, in the same
        /// order.
        /// </summary>
        public System.IAsyncResult BeginDTSMainEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSMainEXCEL", new object[] {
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
                        InfTy}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginDTSMainEXCEL call; errors from the background exchange are thrown here.
        /// </summary>
        public System.Xml.XmlNode EndDTSMainEXCEL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Forwards all fifteen arguments with a null userState.
        /// </summary>
        public void DTSMainEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// On the first call this builds DTSMainEXCELOperationCompleted, which every later
        /// DTSMainEXCEL async call then reuses.
        /// </summary>
        public void DTSMainEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainEXCELOperationCompleted == null)) {
                this.DTSMainEXCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainEXCELOperationCompleted);
            }
            // Argument order must mirror the blocking DTSMainEXCEL, including XlsSheetName before
            // Runnow.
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
        /// Wraps the completion in DTSMainEXCELCompletedEventArgs and raises dtsMainExcelCompleted
        /// when it is set.
        /// </summary>
        private void OnDTSMainEXCELOperationCompleted(object arg) {
            if ((this.dtsMainExcelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dtsMainExcelCompleted(this, new DTSMainEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for DTSUpdate_PackageEXCEL. Its parameter list matches DTSUpdate_PackageCSV
        /// exactly; only the operation name and SOAPAction differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Sends the twelve values in signature order, ending with Runnow. The call blocks
            // until the reply arrives.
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
            // Returns slot 0 of the reply as XmlNode, unchanged.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Begin form of DTSUpdate_PackageEXCEL, using the same twelve arguments.
        /// </summary>
        public System.IAsyncResult BeginDTSUpdate_PackageEXCEL(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSUpdate_PackageEXCEL", new object[] {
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
                        Runnow}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the background call and returns its XmlNode, or rethrows its error.
        /// </summary>
        public System.Xml.XmlNode EndDTSUpdate_PackageEXCEL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Lazily creates DTSUpdate_PackageEXCELOperationCompleted, then starts the request without
        /// waiting.
        /// </summary>
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId, string Pack_Name, int PackId, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            if ((this.DTSUpdate_PackageEXCELOperationCompleted == null)) {
                this.DTSUpdate_PackageEXCELOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageEXCELOperationCompleted);
            }
            // Same value order as the blocking DTSUpdate_PackageEXCEL.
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
        /// Forwards the completion to dtsUpdatePackageExcelCompleted as
        /// DTSUpdate_PackageEXCELCompletedEventArgs, and only when a handler is attached.
        /// </summary>
        private void OnDTSUpdate_PackageEXCELOperationCompleted(object arg) {
            if ((this.dtsUpdatePackageExcelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dtsUpdatePackageExcelCompleted(this, new DTSUpdate_PackageEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binding for DTSMain. It is the widest operation here, with sixteen parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMain(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            // PackQry is the fourth value, right after PackId, and Source_type follows
            // DestDatabase_Name. With sixteen positional values, a single reorder in the signature
            // without the same change here misplaces every value after it.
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
            // The reply comes back as an XmlNode for the caller to interpret.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Starts DTSMain in the background with the same sixteen arguments, in the same order.
        /// </summary>
        public System.IAsyncResult BeginDTSMain(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSMain", new object[] {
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
                        InfTy}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginDTSMain; any failure of the exchange is thrown from here.
        /// </summary>
        public System.Xml.XmlNode EndDTSMain(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Forwards all sixteen arguments with a null userState.
        /// </summary>
        public void DTSMainAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Creates DTSMainOperationCompleted once, then queues the request and returns.
        /// </summary>
        public void DTSMainAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
            if ((this.DTSMainOperationCompleted == null)) {
                this.DTSMainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainOperationCompleted);
            }
            // Must keep PackQry fourth and Source_type ninth, exactly as in the blocking DTSMain.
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
        /// Raises dtsMainCompleted with DTSMainCompletedEventArgs when a handler is present;
        /// otherwise the completion is dropped.
        /// </summary>
        private void OnDTSMainOperationCompleted(object arg) {
            if ((this.dtsMainCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dtsMainCompleted(this, new DTSMainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Binding for DTSDelete_Package. Unlike the other package operations, it takes no PackId
        /// and names its destination values DestinationServer, DestinationUserName and
        /// DestinationPassword.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword) {
            // Sends five values in signature order and blocks until the server replies.
            object[] results = this.Invoke("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword});
            // Returns the reply element as XmlNode without inspecting it.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Starts DTSDelete_Package in the background with the same five values, followed by
        /// callback and asyncState.
        /// </summary>
        public System.IAsyncResult BeginDTSDelete_Package(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginDTSDelete_Package call, rethrowing any fault, and returns slot 0 as
        /// XmlNode.
        /// </summary>
        public System.Xml.XmlNode EndDTSDelete_Package(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Forwards the five values with a null userState to the overload that takes a userState.
        /// </summary>
        public void DTSDelete_PackageAsync(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword) {
            this.DTSDelete_PackageAsync(AppSessionId, Pack_Name, DestinationServer, DestinationUserName, DestinationPassword, null);
        }
    }

}
