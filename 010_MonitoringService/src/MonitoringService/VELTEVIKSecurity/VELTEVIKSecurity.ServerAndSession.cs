// Reference.cs

namespace MonitoringService.VELTEVIKSecurity {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event GetOperationListCompletedEventHandler GetOperationListCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetSqlVersion", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSqlVersion(string AppSessionId) {
            // Invoke sends the request and blocks until the reply arrives or Timeout elapses. Its
            // string argument must equal this proxy method's C# name, so renaming the method
            // without updating the string breaks the call. A SOAP fault is thrown as
            // SoapException.
            object[] results = this.Invoke("GetSqlVersion", new object[] {
                        AppSessionId});
            // Element 0 of results is the return value, followed by any out parameters; this
            // operation has none.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSqlVersion(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking; asyncState is not sent and only travels
            // with the returned IAsyncResult for the caller's own use.
            return this.BeginInvoke("GetSqlVersion", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndGetSqlVersion(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure from it, so
            // errors from a Begin call show up here.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetSqlVersionAsync(string AppSessionId) {
            // Passing null as userState means this call cannot be singled out later through its
            // state, for example with CancelAsync.
            this.GetSqlVersionAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void GetSqlVersionAsync(string AppSessionId, object userState) {
            // The completion delegate is created on first use and cached in a field, so later
            // async calls reuse it.
            if ((this.GetSqlVersionOperationCompleted == null)) {
                this.GetSqlVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqlVersionOperationCompleted);
            }
            // InvokeAsync returns at once; when the reply arrives, the cached callback is posted
            // through the synchronization context captured at call time, so under a UI context it
            // runs on that thread.
            this.InvokeAsync("GetSqlVersion", new object[] {
                        AppSessionId}, this.GetSqlVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber to GetSqlVersionCompleted, the reply, including any error, is dropped
        /// without notice.
        /// </summary>
        private void OnGetSqlVersionOperationCompleted(object arg) {
            if ((this.GetSqlVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed event
                // arguments, so a handler can tell a failed or cancelled call from a successful
                // one.
                this.GetSqlVersionCompleted(this, new GetSqlVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IDeclare", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IDeclare(string AppExeNm, string SlnVer, string AppVer) {
            // Invoke maps array elements to parameters by position, so the order AppExeNm, SlnVer,
            // AppVer must match the method signature.
            object[] results = this.Invoke("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer});
            // The service's reply comes back as a single XML node.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIDeclare(string AppExeNm, string SlnVer, string AppVer, System.AsyncCallback callback, object asyncState) {
            // Same three values in the same order; callback and asyncState stay on the client
            // side.
            return this.BeginInvoke("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndIDeclare(System.IAsyncResult asyncResult) {
            // Blocks until the IDeclare reply is in, and rethrows its fault or transport error.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void IDeclareAsync(string AppExeNm, string SlnVer, string AppVer) {
            // Delegates with a null userState.
            this.IDeclareAsync(AppExeNm, SlnVer, AppVer, null);
        }
        
        /// <remarks/>
        public void IDeclareAsync(string AppExeNm, string SlnVer, string AppVer, object userState) {
            // Lazily creates and caches the delegate that routes the IDeclare completion back into
            // this class.
            if ((this.IDeclareOperationCompleted == null)) {
                this.IDeclareOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIDeclareOperationCompleted);
            }
            // Queues the three arguments in parameter order and returns immediately.
            this.InvokeAsync("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer}, this.IDeclareOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IDeclareCompleted only when a handler is attached.
        /// </summary>
        private void OnIDeclareOperationCompleted(object arg) {
            if ((this.IDeclareCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives the reply together with the error and cancel flags.
                this.IDeclareCompleted(this, new IDeclareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITProcessXml", RequestElementName="OITProcessXml", ResponseElementName="OITProcessXmlResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITProcessXmlResult")]
        public string VELTEVIKProcessXml(string CertificationKey, int WinFldr_id, string strXml, string XmlFileName, int startFromOperation) {
            // The attribute names OITProcessXml as the wire element and SOAP action, while this
            // string names the C# method; Invoke needs the method name. The two integers,
            // WinFldr_id and startFromOperation, are sent as XML integers between the string
            // values.
            object[] results = this.Invoke("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml,
                        XmlFileName,
                        startFromOperation});
            // The attribute on the return value maps the OITProcessXmlResult element to this
            // string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVELTEVIKProcessXml(string CertificationKey, int WinFldr_id, string strXml, string XmlFileName, int startFromOperation, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is the only handle to this request, and without it the
            // reply cannot be collected by EndVELTEVIKProcessXml.
            return this.BeginInvoke("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml,
                        XmlFileName,
                        startFromOperation}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndVELTEVIKProcessXml(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginVELTEVIKProcessXml and returns the result string,
            // or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void VELTEVIKProcessXmlAsync(string CertificationKey, int WinFldr_id, string strXml, string XmlFileName, int startFromOperation) {
            // Delegates with a null userState, so two such calls in flight cannot be told apart by
            // their state.
            this.VELTEVIKProcessXmlAsync(CertificationKey, WinFldr_id, strXml, XmlFileName, startFromOperation, null);
        }
        
        /// <remarks/>
        public void VELTEVIKProcessXmlAsync(string CertificationKey, int WinFldr_id, string strXml, string XmlFileName, int startFromOperation, object userState) {
            // Creates the completion delegate once and reuses it for every later asynchronous
            // VELTEVIKProcessXml call.
            if ((this.VELTEVIKProcessXmlOperationCompleted == null)) {
                this.VELTEVIKProcessXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKProcessXmlOperationCompleted);
            }
            // Queues the five arguments in parameter order; the string reply arrives later through
            // the cached callback.
            this.InvokeAsync("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml,
                        XmlFileName,
                        startFromOperation}, this.VELTEVIKProcessXmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises VELTEVIKProcessXmlCompleted only if a handler is attached; otherwise the string
        /// result is dropped.
        /// </summary>
        private void OnVELTEVIKProcessXmlOperationCompleted(object arg) {
            if ((this.VELTEVIKProcessXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results, error and cancel flag in typed arguments for the handler.
                this.VELTEVIKProcessXmlCompleted(this, new VELTEVIKProcessXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITProcessNativeXml", RequestElementName="OITProcessNativeXml", ResponseElementName="OITProcessNativeXmlResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITProcessNativeXmlResult")]
        public string VELTEVIKProcessNativeXml(string CertificationKey, int WinFldr_id, string strXml) {
            // Same arguments as VELTEVIKProcessXml, minus XmlFileName and startFromOperation.
            object[] results = this.Invoke("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml});
            // The attribute maps the result element OITProcessNativeXmlResult to this string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVELTEVIKProcessNativeXml(string CertificationKey, int WinFldr_id, string strXml, System.AsyncCallback callback, object asyncState) {
            // Begins the three-argument call; the IAsyncResult must be passed to
            // EndVELTEVIKProcessNativeXml to get the reply.
            return this.BeginInvoke("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndVELTEVIKProcessNativeXml(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void VELTEVIKProcessNativeXmlAsync(string CertificationKey, int WinFldr_id, string strXml) {
            // Delegates with a null userState.
            this.VELTEVIKProcessNativeXmlAsync(CertificationKey, WinFldr_id, strXml, null);
        }
        
        /// <remarks/>
        public void VELTEVIKProcessNativeXmlAsync(string CertificationKey, int WinFldr_id, string strXml, object userState) {
            // Creates the completion delegate once and caches it.
            if ((this.VELTEVIKProcessNativeXmlOperationCompleted == null)) {
                this.VELTEVIKProcessNativeXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKProcessNativeXmlOperationCompleted);
            }
            // Queues the key, folder id and XML text and returns immediately.
            this.InvokeAsync("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, this.VELTEVIKProcessNativeXmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises VELTEVIKProcessNativeXmlCompleted only if something is subscribed.
        /// </summary>
        private void OnVELTEVIKProcessNativeXmlOperationCompleted(object arg) {
            if ((this.VELTEVIKProcessNativeXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results, error, cancel flag and caller state on to the handler.
                this.VELTEVIKProcessNativeXmlCompleted(this, new VELTEVIKProcessNativeXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsUserName", RequestElementName="OITGetWindowsUserName", ResponseElementName="OITGetWindowsUserNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsUserNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsUserName() {
            // An empty argument array, because this operation takes no parameters; the reply is an
            // XML node.
            object[] results = this.Invoke("VELTEVIKGetWindowsUserName", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVELTEVIKGetWindowsUserName(System.AsyncCallback callback, object asyncState) {
            // No parameters to send; only the callback and state are passed through.
            return this.BeginInvoke("VELTEVIKGetWindowsUserName", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndVELTEVIKGetWindowsUserName(System.IAsyncResult asyncResult) {
            // Waits for and returns the node, or rethrows the call's error.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsUserNameAsync() {
            // Delegates with a null userState.
            this.VELTEVIKGetWindowsUserNameAsync(null);
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsUserNameAsync(object userState) {
            // Caches the completion delegate on first use.
            if ((this.VELTEVIKGetWindowsUserNameOperationCompleted == null)) {
                this.VELTEVIKGetWindowsUserNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsUserNameOperationCompleted);
            }
            // Queues the parameterless request and returns at once.
            this.InvokeAsync("VELTEVIKGetWindowsUserName", new object[0], this.VELTEVIKGetWindowsUserNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises VELTEVIKGetWindowsUserNameCompleted only when a handler is attached.
        /// </summary>
        private void OnVELTEVIKGetWindowsUserNameOperationCompleted(object arg) {
            if ((this.VELTEVIKGetWindowsUserNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the node, error and cancel flag to the handler.
                this.VELTEVIKGetWindowsUserNameCompleted(this, new VELTEVIKGetWindowsUserNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsUserDomainName", RequestElementName="OITGetWindowsUserDomainName", ResponseElementName="OITGetWindowsUserDomainNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsUserDomainNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsUserDomainName() {
            // Another parameterless operation: an empty array goes out, and a single XML node
            // comes back.
            object[] results = this.Invoke("VELTEVIKGetWindowsUserDomainName", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVELTEVIKGetWindowsUserDomainName(System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking.
            return this.BeginInvoke("VELTEVIKGetWindowsUserDomainName", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndVELTEVIKGetWindowsUserDomainName(System.IAsyncResult asyncResult) {
            // Returns the node once the call finishes, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsUserDomainNameAsync() {
            // Delegates with a null userState.
            this.VELTEVIKGetWindowsUserDomainNameAsync(null);
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsUserDomainNameAsync(object userState) {
            // Creates the completion delegate once per proxy instance.
            if ((this.VELTEVIKGetWindowsUserDomainNameOperationCompleted == null)) {
                this.VELTEVIKGetWindowsUserDomainNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsUserDomainNameOperationCompleted);
            }
            // Queues the request; completion comes through the cached callback.
            this.InvokeAsync("VELTEVIKGetWindowsUserDomainName", new object[0], this.VELTEVIKGetWindowsUserDomainNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises VELTEVIKGetWindowsUserDomainNameCompleted only if something is subscribed.
        /// </summary>
        private void OnVELTEVIKGetWindowsUserDomainNameOperationCompleted(object arg) {
            if ((this.VELTEVIKGetWindowsUserDomainNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies results, error, cancel flag and state into the typed arguments.
                this.VELTEVIKGetWindowsUserDomainNameCompleted(this, new VELTEVIKGetWindowsUserDomainNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsMachineName", RequestElementName="OITGetWindowsMachineName", ResponseElementName="OITGetWindowsMachineNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsMachineNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsMachineName() {
            // Parameterless call; an empty object array still has to be passed to Invoke.
            object[] results = this.Invoke("VELTEVIKGetWindowsMachineName", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVELTEVIKGetWindowsMachineName(System.AsyncCallback callback, object asyncState) {
            // Starts the request asynchronously.
            return this.BeginInvoke("VELTEVIKGetWindowsMachineName", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndVELTEVIKGetWindowsMachineName(System.IAsyncResult asyncResult) {
            // Returns the node or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsMachineNameAsync() {
            // Delegates with a null userState.
            this.VELTEVIKGetWindowsMachineNameAsync(null);
        }
        
        /// <remarks/>
        public void VELTEVIKGetWindowsMachineNameAsync(object userState) {
            // Lazily creates the completion delegate.
            if ((this.VELTEVIKGetWindowsMachineNameOperationCompleted == null)) {
                this.VELTEVIKGetWindowsMachineNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsMachineNameOperationCompleted);
            }
            // Queues the call and returns immediately.
            this.InvokeAsync("VELTEVIKGetWindowsMachineName", new object[0], this.VELTEVIKGetWindowsMachineNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises VELTEVIKGetWindowsMachineNameCompleted only if a handler is attached.
        /// </summary>
        private void OnVELTEVIKGetWindowsMachineNameOperationCompleted(object arg) {
            if ((this.VELTEVIKGetWindowsMachineNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the node and the completion status to the handler.
                this.VELTEVIKGetWindowsMachineNameCompleted(this, new VELTEVIKGetWindowsMachineNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetDatabaseServer", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetDatabaseServer(string AppSessionId) {
            // Sends the session id as the single argument and blocks for the XML node.
            object[] results = this.Invoke("GetDatabaseServer", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDatabaseServer(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begins the session-id request without blocking.
            return this.BeginInvoke("GetDatabaseServer", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndGetDatabaseServer(System.IAsyncResult asyncResult) {
            // Completes the call and returns the node, or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetDatabaseServerAsync(string AppSessionId) {
            // Delegates with a null userState.
            this.GetDatabaseServerAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void GetDatabaseServerAsync(string AppSessionId, object userState) {
            // Creates the completion delegate on first use.
            if ((this.GetDatabaseServerOperationCompleted == null)) {
                this.GetDatabaseServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseServerOperationCompleted);
            }
            // Queues the request with the session id.
            this.InvokeAsync("GetDatabaseServer", new object[] {
                        AppSessionId}, this.GetDatabaseServerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetDatabaseServerCompleted only when subscribed.
        /// </summary>
        private void OnGetDatabaseServerOperationCompleted(object arg) {
            if ((this.GetDatabaseServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed arguments from the raw completion data.
                this.GetDatabaseServerCompleted(this, new GetDatabaseServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetMasterConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetMasterConnectionString(string AppSessionId) {
            // Blocking form of the connection-string request; Form1.OnStart uses the asynchronous
            // form instead.
            object[] results = this.Invoke("GetMasterConnectionString", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMasterConnectionString(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begins the request with the session id.
            return this.BeginInvoke("GetMasterConnectionString", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndGetMasterConnectionString(System.IAsyncResult asyncResult) {
            // Returns the node once the call finishes, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetMasterConnectionStringAsync(string AppSessionId) {
            // Form1.OnStart calls this overload, so its request carries no user state and the
            // reply is delivered only through GetMasterConnectionStringCompleted.
            this.GetMasterConnectionStringAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void GetMasterConnectionStringAsync(string AppSessionId, object userState) {
            // Creates the completion delegate once and keeps it in its field.
            if ((this.GetMasterConnectionStringOperationCompleted == null)) {
                this.GetMasterConnectionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMasterConnectionStringOperationCompleted);
            }
            // Queues the request; the 30-minute Timeout set in Form1.OnStart applies to it.
            this.InvokeAsync("GetMasterConnectionString", new object[] {
                        AppSessionId}, this.GetMasterConnectionStringOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the returned connection data is dropped.
        /// </summary>
        private void OnGetMasterConnectionStringOperationCompleted(object arg) {
            if ((this.GetMasterConnectionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply node and the error and cancel flags to the handler.
                this.GetMasterConnectionStringCompleted(this, new GetMasterConnectionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetCompanyConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetCompanyConnectionString(string AppSessionId, int com_id) {
            // Sends the session id and the integer com_id in parameter order, and blocks for the
            // node.
            object[] results = this.Invoke("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCompanyConnectionString(string AppSessionId, int com_id, System.AsyncCallback callback, object asyncState) {
            // Begins the same two-argument request.
            return this.BeginInvoke("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndGetCompanyConnectionString(System.IAsyncResult asyncResult) {
            // Returns the node or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyConnectionStringAsync(string AppSessionId, int com_id) {
            // Delegates with a null userState.
            this.GetCompanyConnectionStringAsync(AppSessionId, com_id, null);
        }
        
        /// <remarks/>
        public void GetCompanyConnectionStringAsync(string AppSessionId, int com_id, object userState) {
            // Caches the completion delegate on first use.
            if ((this.GetCompanyConnectionStringOperationCompleted == null)) {
                this.GetCompanyConnectionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyConnectionStringOperationCompleted);
            }
            // Queues the session id and com_id.
            this.InvokeAsync("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id}, this.GetCompanyConnectionStringOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCompanyConnectionStringCompleted only if something is subscribed.
        /// </summary>
        private void OnGetCompanyConnectionStringOperationCompleted(object arg) {
            if ((this.GetCompanyConnectionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies results, error, cancel flag and state into the typed arguments.
                this.GetCompanyConnectionStringCompleted(this, new GetCompanyConnectionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetLoggedCompanyConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetLoggedCompanyConnectionString(string AppSessionId) {
            // Sends only the session id, with no company id.
            object[] results = this.Invoke("GetLoggedCompanyConnectionString", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLoggedCompanyConnectionString(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begins the request without blocking.
            return this.BeginInvoke("GetLoggedCompanyConnectionString", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndGetLoggedCompanyConnectionString(System.IAsyncResult asyncResult) {
            // Completes the call, returning the node or rethrowing.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetLoggedCompanyConnectionStringAsync(string AppSessionId) {
            // Delegates with a null userState.
            this.GetLoggedCompanyConnectionStringAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void GetLoggedCompanyConnectionStringAsync(string AppSessionId, object userState) {
            // Creates the completion delegate once.
            if ((this.GetLoggedCompanyConnectionStringOperationCompleted == null)) {
                this.GetLoggedCompanyConnectionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLoggedCompanyConnectionStringOperationCompleted);
            }
            // Queues the session-id request.
            this.InvokeAsync("GetLoggedCompanyConnectionString", new object[] {
                        AppSessionId}, this.GetLoggedCompanyConnectionStringOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetLoggedCompanyConnectionStringCompleted only if a handler is attached.
        /// </summary>
        private void OnGetLoggedCompanyConnectionStringOperationCompleted(object arg) {
            if ((this.GetLoggedCompanyConnectionStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the node and completion status on to the handler.
                this.GetLoggedCompanyConnectionStringCompleted(this, new GetLoggedCompanyConnectionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/HasUsrLoggedIn", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode HasUsrLoggedIn(string AppSessionId) {
            // Sends the session id and blocks for the XML node the service returns.
            object[] results = this.Invoke("HasUsrLoggedIn", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasUsrLoggedIn(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begins the request asynchronously.
            return this.BeginInvoke("HasUsrLoggedIn", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndHasUsrLoggedIn(System.IAsyncResult asyncResult) {
            // Returns the node or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void HasUsrLoggedInAsync(string AppSessionId) {
            // Delegates with a null userState.
            this.HasUsrLoggedInAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void HasUsrLoggedInAsync(string AppSessionId, object userState) {
            // Lazily creates the completion delegate.
            if ((this.HasUsrLoggedInOperationCompleted == null)) {
                this.HasUsrLoggedInOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasUsrLoggedInOperationCompleted);
            }
            // Queues the request with the session id.
            this.InvokeAsync("HasUsrLoggedIn", new object[] {
                        AppSessionId}, this.HasUsrLoggedInOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HasUsrLoggedInCompleted only when subscribed.
        /// </summary>
        private void OnHasUsrLoggedInOperationCompleted(object arg) {
            if ((this.HasUsrLoggedInCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw completion data in typed arguments.
                this.HasUsrLoggedInCompleted(this, new HasUsrLoggedInCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/KillSession", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode KillSession(string AppSessionId, string KillAppSession) {
            // Two strings in order: the caller's session id first, then KillAppSession; swapping
            // them sends each value in the other parameter's place.
            object[] results = this.Invoke("KillSession", new object[] {
                        AppSessionId,
                        KillAppSession});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginKillSession(string AppSessionId, string KillAppSession, System.AsyncCallback callback, object asyncState) {
            // Begins the same two-argument request.
            return this.BeginInvoke("KillSession", new object[] {
                        AppSessionId,
                        KillAppSession}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndKillSession(System.IAsyncResult asyncResult) {
            // Returns the node or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void KillSessionAsync(string AppSessionId, string KillAppSession) {
            // Delegates with a null userState.
            this.KillSessionAsync(AppSessionId, KillAppSession, null);
        }
        
        /// <remarks/>
        public void KillSessionAsync(string AppSessionId, string KillAppSession, object userState) {
            // Creates the completion delegate once.
            if ((this.KillSessionOperationCompleted == null)) {
                this.KillSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKillSessionOperationCompleted);
            }
            // Queues both session strings in parameter order.
            this.InvokeAsync("KillSession", new object[] {
                        AppSessionId,
                        KillAppSession}, this.KillSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises KillSessionCompleted only if a handler is attached.
        /// </summary>
        private void OnKillSessionOperationCompleted(object arg) {
            if ((this.KillSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply and its error and cancel flags to the handler.
                this.KillSessionCompleted(this, new KillSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Logout", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Logout(string AppSessionId) {
            // Blocking logout for the given session id, returning the service's XML node.
            object[] results = this.Invoke("Logout", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogout(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begins the logout request without blocking.
            return this.BeginInvoke("Logout", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndLogout(System.IAsyncResult asyncResult) {
            // Returns the node or rethrows.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void LogoutAsync(string AppSessionId) {
            // Form1.OnStop calls this overload in its finally block, so the logout is only queued
            // and stopping continues without waiting for it.
            this.LogoutAsync(AppSessionId, null);
        }
        
        /// <remarks/>
        public void LogoutAsync(string AppSessionId, object userState) {
            // Creates the completion delegate on first use, as the other operations do.
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            // Queues the logout request and returns immediately; completion is routed through the
            // cached callback.
            this.InvokeAsync("Logout", new object[] {
                        AppSessionId}, this.LogoutOperationCompleted, userState);
        }
    }
}
