/*
 * Client-side proxy calls for remote package operations over SOAP, built on
 * SoapHttpClientProtocol. Each operation comes in up to three forms: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-style form through
 * InvokeAsync. Every form packs its arguments into an object array in parameter order, sends it
 * under the operation name, and casts element 0 of the reply array to XmlNode. Each event-style
 * form builds its SendOrPostCallback on first use, stores it in a per-operation field for later
 * calls, and routes completion into a handler that forwards wrapped results only when a matching
 * delegate field is non-null.
 */
namespace MonitoringService.VELTEVIKSecurity {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    

    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the call without blocking; InvokeAsync later posts completion to
        /// OnIsOperationEnabledForCurrentUserOperationCompleted. A non-null userState is the key
        /// CancelAsync uses to find this call.
        /// </summary>
        public void IsOperationEnabledForCurrentUserAsync(string AppSessionId, int Rec_id, int Opr_id, object userState) {
            // The completion delegate is built only on the first async call and stored in the
            // field. Later calls reuse it, so repeated calls add no new delegate allocations.
            if ((this.IsOperationEnabledForCurrentUserOperationCompleted == null)) {
                this.IsOperationEnabledForCurrentUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOperationEnabledForCurrentUserOperationCompleted);
            }
            // The three values go in the same order as the parameters. The binding matches the
            // array to the operation's parameters by position, so reordering them would send
            // values under the wrong element names.
            this.InvokeAsync("IsOperationEnabledForCurrentUser", new object[] {
                        AppSessionId,
                        Rec_id,
                        Opr_id}, this.IsOperationEnabledForCurrentUserOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync produced. Those args hold the
        /// results array, any error, the cancelled flag and the caller's userState. The callback
        /// runs on the synchronization context captured when the call started.
        /// </summary>
        private void OnIsOperationEnabledForCurrentUserOperationCompleted(object arg) {
            // If at is null, the completion is dropped: nothing is raised and any error in the
            // args goes unseen.
            if ((this.at != null)) {
                // The cast always succeeds here, because InvokeAsync only ever passes
                // InvokeCompletedEventArgs to this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four parts of the library args are copied across unchanged. The results
                // array is not read here, so an error or cancellation reaches the receiver without
                // being thrown.
                this.at(this, new IsOperationEnabledForCurrentUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute fixes the SOAPAction header and the namespaces of the request and
        /// response. With literal use and the wrapped style, the arguments travel as child elements
        /// of one element named after the operation. Changing any of these values breaks how the
        /// server matches the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainCSV(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            // Holds the reply values. The operation returns a single value and has no out
            // parameters, so only index 0 is used.
            object[] results;
            // Blocks until the server replies. A SOAP fault comes back from Invoke as a
            // SoapException, and transport failures surface as WebException. The array has 15
            // entries, for example index 7 is Source_type and index 12 is Runnow, matching the
            // signature order exactly.
            results = this.Invoke("DTSMainCSV",new object[] {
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
            // A direct cast, so a null first element is returned as null and no exception is
            // raised. Any non-XmlNode value would throw InvalidCastException.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Starts the same 15-argument request and returns at once. The callback runs when the
        /// reply arrives, and asyncState comes back through the IAsyncResult. The caller must pass
        /// that IAsyncResult to EndDTSMainCSV to get the result or the error.
        /// </summary>
        public System.IAsyncResult BeginDTSMainCSV(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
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
        /// Must be given the IAsyncResult returned by BeginDTSMainCSV. EndInvoke blocks if the call
        /// has not finished, and it rethrows any fault or transport error at this point.
        /// </summary>
        public System.Xml.XmlNode EndDTSMainCSV(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unwraps the reply in the same way as the blocking call, so callers get the same
            // XmlNode whichever path they use.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// A convenience overload that passes a null userState, so this call has no key for
        /// CancelAsync.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Event-style form of DTSMainCSV. The arguments are serialized in the same 15-slot order
        /// as the blocking call, and completion is delivered through
        /// OnDTSMainCSVOperationCompleted.
        /// </summary>
        public void DTSMainCSVAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
            // Builds the delegate lazily, as the other async forms do, and keeps it in a field
            // that only DTSMainCSV uses.
            if ((this.DTSMainCSVOperationCompleted == null)) {
                this.DTSMainCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSMainCSVOperationCompleted);
            }
            // Nothing is thrown from here for a server fault. Failures reach the completion
            // handler in the Error property instead.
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
        /// Runs on the captured synchronization context. It repackages the library result into
        /// DTSMainCSVCompletedEventArgs.
        /// </summary>
        private void OnDTSMainCSVOperationCompleted(object arg) {
            // Forwarding happens only when au is non-null. Otherwise the result and any error are
            // dropped.
            if ((this.au != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.au(this, new DTSMainCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
                


        /// <summary>
        /// Shares the namespace setup of the other operations. Only the action name and the element
        /// name differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageCSV", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageCSV(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            object[] results;
            // Unlike DTSMainCSV, the 12-slot array has no Source_type, AppPath or InfTy, so
            // SrcDatabase_Name sits at index 7 and Runnow is last, at index 11.
            results = this.Invoke("DTSUpdate_PackageCSV",new object[] {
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
            // A null reply element passes through as null, and the caller must allow for that.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// The 12 arguments are packed in the same order as the blocking call. Callback and
        /// asyncState are passed to BeginInvoke separately and are not part of the message.
        /// </summary>
        public System.IAsyncResult BeginDTSUpdate_PackageCSV(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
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
        /// Pairs with BeginDTSUpdate_PackageCSV. Errors are rethrown here, not in the Begin call.
        /// </summary>
        public System.Xml.XmlNode EndDTSUpdate_PackageCSV(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void DTSUpdate_PackageCSVAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageCSVAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Creates the completion delegate once and then queues the same 12 values under the
        /// DTSUpdate_PackageCSV operation name.
        /// </summary>
        public void DTSUpdate_PackageCSVAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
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
        /// The completion path uses av. Nothing is forwarded when av is null.
        /// </summary>
        private void OnDTSUpdate_PackageCSVOperationCompleted(object arg) {
            if ((this.av != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.av(this, new DTSUpdate_PackageCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same namespace layout as the other operations, under the DTSMainEXCEL action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMainEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMainEXCEL(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            object[] results;
            // This layout differs from DTSMainCSV: there is no Source_type, and XlsSheetName sits
            // at index 11, between SrcPwd and Runnow. The array still has 15 entries, with InfTy
            // last at index 14.
            results = this.Invoke("DTSMainEXCEL",new object[] {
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
            // Same unwrapping as the other blocking calls: element 0 is cast directly and null
            // passes through.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// The Begin form keeps the XlsSheetName slot at index 11. Any edit to the parameter list
        /// must change the blocking, Begin and event-style arrays together.
        /// </summary>
        public System.IAsyncResult BeginDTSMainEXCEL(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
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
        /// Retrieves the reply for a prior BeginDTSMainEXCEL and rethrows any failure recorded for
        /// that call.
        /// </summary>
        public System.Xml.XmlNode EndDTSMainEXCEL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DTSMainEXCELAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Uses its own completion field, so completions of different operations never share a
        /// handler.
        /// </summary>
        public void DTSMainEXCELAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, string XlsSheetName, bool Runnow, string AppPath, int InfTy, object userState) {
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
        /// Wraps the library result in DTSMainEXCELCompletedEventArgs and hands it on only when aw
        /// is non-null.
        /// </summary>
        private void OnDTSMainEXCELOperationCompleted(object arg) {
            if ((this.aw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.aw(this, new DTSMainEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action name DTSUpdate_PackageEXCEL, with the same literal, wrapped encoding as the other
        /// operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_PackageEXCEL", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_PackageEXCEL(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            object[] results;
            // The signature and array match DTSUpdate_PackageCSV slot for slot, 12 values ending
            // with Runnow. Only the operation name sent to the server differs.
            results = this.Invoke("DTSUpdate_PackageEXCEL",new object[] {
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
            // A null first element returns null.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Returns immediately. EndDTSUpdate_PackageEXCEL must be called with the returned
        /// IAsyncResult to observe the outcome.
        /// </summary>
        public System.IAsyncResult BeginDTSUpdate_PackageEXCEL(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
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
        /// Blocks if the call is still pending, then returns element 0 of the reply.
        /// </summary>
        public System.Xml.XmlNode EndDTSUpdate_PackageEXCEL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            this.DTSUpdate_PackageEXCELAsync(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <summary>
        /// Builds the callback field on first use, then starts the 12-argument call.
        /// </summary>
        public void DTSUpdate_PackageEXCELAsync(string AppSessionId,string Pack_Name,int PackId,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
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
        /// Completion is forwarded to ax with DTSUpdate_PackageEXCELCompletedEventArgs, or skipped
        /// when ax is null.
        /// </summary>
        private void OnDTSUpdate_PackageEXCELOperationCompleted(object arg) {
            if ((this.ax != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ax(this, new DTSUpdate_PackageEXCELCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action DTSMain. It uses the same namespace settings as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSMain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSMain(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            object[] results;
            // The 16-slot array has PackQry at index 3, right after PackId, which shifts every
            // later value by one compared with DTSMainCSV. For example, Source_type moves from
            // index 7 to index 8.
            results = this.Invoke("DTSMain",new object[] {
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
            // Element 0 is cast to XmlNode, and null passes through unchanged.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Sends the same 16 values in the same order as the blocking DTSMain. A mismatch between
        /// the two arrays would make the Begin path send differently shaped requests.
        /// </summary>
        public System.IAsyncResult BeginDTSMain(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, System.AsyncCallback callback, object asyncState) {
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
        /// Completes a BeginDTSMain call and rethrows any recorded failure.
        /// </summary>
        public System.Xml.XmlNode EndDTSMain(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload of the event-style DTSMain.
        /// </summary>
        public void DTSMainAsync(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy) {
            this.DTSMainAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy, null);
        }
        
        /// <summary>
        /// Reuses or creates the DTSMain completion delegate, then queues the 16-value request.
        /// </summary>
        public void DTSMainAsync(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, string AppPath, int InfTy, object userState) {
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
        /// Forwards DTSMainCompletedEventArgs to ay only when ay is non-null.
        /// </summary>
        private void OnDTSMainOperationCompleted(object arg) {
            if ((this.ay != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ay(this, new DTSMainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Action DTSDelete_Package. It uses the same encoding settings as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_Package(string AppSessionId,string Pack_Name,string DestinationServer,string DestinationUserName,string DestinationPassword) {
            object[] results;
            // Only five values are sent. The destination slots here take DestinationServer,
            // DestinationUserName and DestinationPassword, not the Dest-prefixed names used
            // elsewhere, and there is no package id or database name.
            results = this.Invoke("DTSDelete_Package",new object[] {
                    AppSessionId,
                    Pack_Name,
                    DestinationServer,
                    DestinationUserName,
                    DestinationPassword});
            // As in every operation here, the reply's first element is returned as an XmlNode, or
            // null.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// The five-value Begin form. Callback and state stay outside the message array.
        /// </summary>
        public System.IAsyncResult BeginDTSDelete_Package(string AppSessionId,string Pack_Name,string DestinationServer,string DestinationUserName,string DestinationPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginDTSDelete_Package and rethrows any error for that call.
        /// </summary>
        public System.Xml.XmlNode EndDTSDelete_Package(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void DTSDelete_PackageAsync(string AppSessionId,string Pack_Name,string DestinationServer,string DestinationUserName,string DestinationPassword) {
            this.DTSDelete_PackageAsync(AppSessionId, Pack_Name, DestinationServer, DestinationUserName, DestinationPassword, null);
        }
        
        /// <summary>
        /// Builds the delete completion delegate on first use, then queues the five-value request.
        /// </summary>
        public void DTSDelete_PackageAsync(string AppSessionId,string Pack_Name,string DestinationServer,string DestinationUserName,string DestinationPassword, object userState) {
            if ((this.DTSDelete_PackageOperationCompleted == null)) {
                this.DTSDelete_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_PackageOperationCompleted);
            }
            this.InvokeAsync("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword}, this.DTSDelete_PackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards DTSDelete_PackageCompletedEventArgs only when az is non-null.
        /// </summary>
        private void OnDTSDelete_PackageOperationCompleted(object arg) {
            if ((this.az != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.az(this, new DTSDelete_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Action DTSUpdate_Package, with the shared namespace and encoding settings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_Package(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            object[] results;
            // The 14-slot layout matches DTSMain through SrcPwd, with PackQry at index 3 and
            // Source_type at index 8. It then ends at Runnow, index 13, without AppPath or InfTy.
            results = this.Invoke("DTSUpdate_Package",new object[] {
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
            // Returns element 0 as XmlNode, and null passes through.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Sends the same 14 values in blocking order, with callback and asyncState kept separate.
        /// </summary>
        public System.IAsyncResult BeginDTSUpdate_Package(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSUpdate_Package", new object[] {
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
                        Runnow}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginDTSUpdate_Package call and rethrows any error recorded for it.
        /// </summary>
        public System.Xml.XmlNode EndDTSUpdate_Package(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload of the event-style DTSUpdate_Package.
        /// </summary>
        public void DTSUpdate_PackageAsync(string AppSessionId,string Pack_Name,int PackId,string PackQry,string DestSrvName,string DestUsrName,string DestPwd,string DestDatabase_Name, string Source_type,string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Passes null as userState to the overload that takes one, so this call cannot be
            // singled out by CancelAsync.
            this.DTSUpdate_PackageAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
    }
}
