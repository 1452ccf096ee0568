/*
 * Client proxy that calls a SOAP web service over HTTP through SoapHttpClientProtocol. Each remote
 * operation appears in three forms: a blocking method, a Begin/End pair for the IAsyncResult
 * pattern, and an event-based ...Async method whose result comes back through a private
 * On...OperationCompleted callback. Every form packs its arguments into an object array in
 * parameter order, passes that array with the C# method name to Invoke, BeginInvoke or
 * InvokeAsync, and casts element 0 of the result array to the declared return type. Each
 * operation's event-based path keeps two fields: a SendOrPostCallback created on first use and
 * then reused, and a handler delegate that is raised only when it is non-null. The public events
 * at the top store their subscribers in delegate fields through add/remove accessors that lock the
 * instance.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Custom accessors stand in for a field-like event. Each accessor is marked Synchronized,
        /// so the runtime locks the proxy object itself while it runs. A concurrent add and remove
        /// therefore cannot overwrite each other's read-modify-write of dtsRunJobHandler.
        /// </summary>
        public event DTSRun_JOBCompletedEventHandler DTSRun_JOBCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate += builds a new combined invocation list. Subscribing the same handler
                // twice makes it run twice for each raise.
                this.dtsRunJobHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // -= removes the last occurrence of value. Removing a handler that was never added
                // leaves the field as it was, and removing the only subscriber sets the field to
                // null.
                this.dtsRunJobHandler -= value;
            }
        }
        
        /// <summary>
        /// Uses the same locked add/remove scheme, stored in dtsCreateJobStep1Handler. Because the
        /// lock is on the proxy instance, any other code that locks this object blocks
        /// subscriptions while it holds that lock.
        /// </summary>
        public event DTSCreate_JOB_Step1CompletedEventHandler DTSCreate_JOB_Step1Completed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobStep1Handler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobStep1Handler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are kept in their own field, dtsCreateJobStep1MHandler. A handler added to
        /// DTSCreate_JOB_Step1Completed is not in this list, and the reverse also holds.
        /// </summary>
        public event DTSCreate_JOB_Step1MCompletedEventHandler DTSCreate_JOB_Step1MCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobStep1MHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobStep1MHandler -= value;
            }
        }
        
        /// <summary>
        /// Same pattern with the field dtsCreateJobStep2Handler. The delegate type is specific to
        /// this event, so a handler written for another step's event does not compile here unless
        /// its signature fits.
        /// </summary>
        public event DTSCreate_JOB_Step2CompletedEventHandler DTSCreate_JOB_Step2Completed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobStep2Handler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobStep2Handler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in dtsCreateJobServerHandler under the instance lock, like every
        /// event above.
        /// </summary>
        public event DTSCreate_JOB_ServerCompletedEventHandler DTSCreate_JOB_ServerCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobServerHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobServerHandler -= value;
            }
        }
        
        /// <summary>
        /// Adds to and removes from dtsEnableJobHandler. This list is separate from
        /// DTSDisable_JOBCompleted, so each event needs its own subscription.
        /// </summary>
        public event DTSEnable_JOBCompletedEventHandler DTSEnable_JOBCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsEnableJobHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsEnableJobHandler -= value;
            }
        }
        
        /// <summary>
        /// Adds to and removes from dtsDisableJobHandler under the same instance lock.
        /// </summary>
        public event DTSDisable_JOBCompletedEventHandler DTSDisable_JOBCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsDisableJobHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsDisableJobHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are kept in dtsDeleteJobHandler. Removing one handler leaves any others on
        /// this event in place.
        /// </summary>
        public event DTSDelete_JOBCompletedEventHandler DTSDelete_JOBCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsDeleteJobHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsDeleteJobHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in deleteFolderForEntityHandler through the synchronized
        /// accessors.
        /// </summary>
        public event DeleteFolder_For_EntityCompletedEventHandler DeleteFolder_For_EntityCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.deleteFolderForEntityHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.deleteFolderForEntityHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in createModifyFolderForEntityHandler. This list is separate from
        /// the attribute variant below.
        /// </summary>
        public event CreateModifyFolder_For_EntityCompletedEventHandler CreateModifyFolder_For_EntityCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createModifyFolderForEntityHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createModifyFolderForEntityHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in createModifyFolderForAttributeHandler under the same locking.
        /// </summary>
        public event CreateModifyFolder_For_AttributeCompletedEventHandler CreateModifyFolder_For_AttributeCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createModifyFolderForAttributeHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createModifyFolderForAttributeHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in changeEntityIdHandler through the synchronized accessors.
        /// </summary>
        public event ChangeEntityIdCompletedEventHandler ChangeEntityIdCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.changeEntityIdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.changeEntityIdHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in changeSubFolderAttributeIdHandler. This list is separate from
        /// ChangeAttributeIdCompleted.
        /// </summary>
        public event ChangeSubFolderAttributeIdCompletedEventHandler ChangeSubFolderAttributeIdCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.changeSubFolderAttributeIdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.changeSubFolderAttributeIdHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in changeAttributeIdHandler. Handlers on the combined keyword
        /// variant below are not in this list.
        /// </summary>
        public event ChangeAttributeIdCompletedEventHandler ChangeAttributeIdCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.changeAttributeIdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.changeAttributeIdHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in changeAttributeIdAndAddKeywordToDomainHandler, a list of its
        /// own apart from the two single-step events beside it.
        /// </summary>
        public event ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler ChangeAttributeIdAndAddKeywordToDomainCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.changeAttributeIdAndAddKeywordToDomainHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.changeAttributeIdAndAddKeywordToDomainHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in attachModifyKeywordHandler under the instance lock.
        /// </summary>
        public event AttachModifyKeywordCompletedEventHandler AttachModifyKeywordCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.attachModifyKeywordHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.attachModifyKeywordHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in addKeywordToDomainHandler through the synchronized accessors.
        /// </summary>
        public event AddKeywordToDomainCompletedEventHandler AddKeywordToDomainCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.addKeywordToDomainHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.addKeywordToDomainHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in veltevikInsertFileHandler. The WithCtgKwd variant below uses a
        /// separate field.
        /// </summary>
        public event VELTEVIKInsertFileCompletedEventHandler VELTEVIKInsertFileCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikInsertFileHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikInsertFileHandler -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are stored in veltevikInsertFileWithCtgKwdHandler, so they do not hear plain
        /// VELTEVIKInsertFile completions.
        /// </summary>
        public event VELTEVIKInsertFileWithCtgKwdCompletedEventHandler VELTEVIKInsertFileWithCtgKwdCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikInsertFileWithCtgKwdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikInsertFileWithCtgKwdHandler -= value;
            }
        }
        
        /// <summary>
        /// Last of the locked events, storing subscribers in getOperationListHandler.
        /// </summary>
        public event GetOperationListCompletedEventHandler GetOperationListCompleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getOperationListHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getOperationListHandler -= value;
            }
        }
        
        /// <summary>
        /// The action in this attribute becomes the SOAPAction header. With document/literal
        /// Wrapped style and no RequestElementName, the parameters travel as child elements of one
        /// wrapper element named after the method, in the given request namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetSqlVersion", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSqlVersion(string AppSessionId) {
            // This string must equal the C# method's name, because Invoke uses it to find this
            // method's SOAP attribute and parameter metadata. The array must list the arguments in
            // parameter order. A SOAP fault from the server surfaces here as a SoapException.
            object[] results = this.Invoke("GetSqlVersion", new object[] {
                        AppSessionId});
            // Element 0 holds the deserialized return value, handed to the caller as an XmlNode to
            // read.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Returns at once. callback runs when the response arrives, and asyncState rides along in
        /// the IAsyncResult. That same IAsyncResult must later go to EndGetSqlVersion to collect
        /// the value.
        /// </summary>
        public System.IAsyncResult BeginGetSqlVersion(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSqlVersion", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call has not finished yet. Any failure of the request is thrown
        /// here, not from BeginGetSqlVersion.
        /// </summary>
        public System.Xml.XmlNode EndGetSqlVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so completions of several of these calls cannot be told apart
        /// by UserState.
        /// </summary>
        public void GetSqlVersionAsync(string AppSessionId) {
            this.GetSqlVersionAsync(AppSessionId, null);
        }
        
        public void GetSqlVersionAsync(string AppSessionId, object userState) {
            // The SendOrPostCallback is created on the first async call and cached in this field.
            // Later calls reuse that one delegate instead of allocating another.
            if ((this.GetSqlVersionOperationCompleted == null)) {
                this.GetSqlVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqlVersionOperationCompleted);
            }
            // InvokeAsync returns without waiting. When the call ends, the framework hands the
            // cached callback an InvokeCompletedEventArgs, posted through the synchronization
            // context that was current when the call started.
            this.InvokeAsync("GetSqlVersion", new object[] {
                        AppSessionId}, this.GetSqlVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework's generic completion arguments into the operation-specific
        /// GetSqlVersionCompletedEventArgs and raises the handler.
        /// </summary>
        private void OnGetSqlVersionOperationCompleted(object arg) {
            // With no subscriber, the result, any error and the cancel flag are dropped, and
            // nothing is thrown.
            if ((this.getSqlVersionHandler != null)) {
                // The framework passes an InvokeCompletedEventArgs to this callback, which is what
                // makes the cast valid.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged. The sender is
                // the proxy itself, so a handler shared by several proxies can tell which one
                // finished.
                this.getSqlVersionHandler(this, new GetSqlVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the session-based calls, no AppSessionId is sent. The three strings go out as
        /// AppExeNm, SlnVer, AppVer, in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/IDeclare", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode IDeclare(string AppExeNm, string SlnVer, string AppVer) {
            // The array order must match the parameter list exactly. Swapping SlnVer and AppVer
            // here would still compile and send, but the values would land in each other's
            // elements.
            object[] results = this.Invoke("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Same three arguments in the same order, plus the callback and a state object that comes
        /// back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginIDeclare(string AppExeNm, string SlnVer, string AppVer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer}, callback, asyncState);
        }
        
        /// <summary>
        /// Gives back the XmlNode from element 0 once the call has ended, or throws the call's
        /// failure.
        /// </summary>
        public System.Xml.XmlNode EndIDeclare(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void IDeclareAsync(string AppExeNm, string SlnVer, string AppVer) {
            this.IDeclareAsync(AppExeNm, SlnVer, AppVer, null);
        }
        
        public void IDeclareAsync(string AppExeNm, string SlnVer, string AppVer, object userState) {
            // The callback is created once per proxy instance and then shared by every later
            // IDeclareAsync call.
            if ((this.IDeclareOperationCompleted == null)) {
                this.IDeclareOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIDeclareOperationCompleted);
            }
            // Starts the call and returns. The result reaches subscribers only through the handler
            // raised in OnIDeclareOperationCompleted.
            this.InvokeAsync("IDeclare", new object[] {
                        AppExeNm,
                        SlnVer,
                        AppVer}, this.IDeclareOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises iDeclareHandler with the call's outcome wrapped in IDeclareCompletedEventArgs.
        /// </summary>
        private void OnIDeclareOperationCompleted(object arg) {
            // A null handler means nothing is subscribed, so the completion is silently ignored.
            if ((this.iDeclareHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed args from the generic ones without changing any value.
                this.iDeclareHandler(this, new IDeclareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RequestElementName and ResponseElementName override the wrapper element names on the
        /// wire, and the return attribute names the result element, so the message does not use the
        /// C# method name. Renaming the C# method leaves the message as it is, but the strings
        /// passed to Invoke, BeginInvoke and InvokeAsync must be renamed with it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITProcessXml", RequestElementName="OITProcessXml", ResponseElementName="OITProcessXmlResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITProcessXmlResult")]
        public string VELTEVIKProcessXml(string CertificationKey, int WinFldr_id, string strXml) {
            // The lookup is by C# method name, not by the element name in the attribute.
            // WinFldr_id is serialized as an integer element. strXml is a string, so any XML
            // inside it is escaped and sent as text, not as nested elements.
            object[] results = this.Invoke("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml});
            // The return type is string here, not XmlNode as in most other operations. The caller
            // gets text and must parse it if it holds XML.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same three arguments in order. The call must be finished with
        /// EndVELTEVIKProcessXml.
        /// </summary>
        public System.IAsyncResult BeginVELTEVIKProcessXml(string CertificationKey, int WinFldr_id, string strXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts element 0 to string. A failure of the call is thrown here.
        /// </summary>
        public string EndVELTEVIKProcessXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void VELTEVIKProcessXmlAsync(string CertificationKey, int WinFldr_id, string strXml) {
            this.VELTEVIKProcessXmlAsync(CertificationKey, WinFldr_id, strXml, null);
        }
        
        public void VELTEVIKProcessXmlAsync(string CertificationKey, int WinFldr_id, string strXml, object userState) {
            // Caches the completion callback on first use so that repeated calls share it.
            if ((this.VELTEVIKProcessXmlOperationCompleted == null)) {
                this.VELTEVIKProcessXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKProcessXmlOperationCompleted);
            }
            // Returns at once. The outcome is delivered to veltevikProcessXmlHandler by the
            // callback below.
            this.InvokeAsync("VELTEVIKProcessXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, this.VELTEVIKProcessXmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the framework args in VELTEVIKProcessXmlCompletedEventArgs and raises the handler.
        /// </summary>
        private void OnVELTEVIKProcessXmlOperationCompleted(object arg) {
            // No subscriber means the outcome, including any error, is discarded.
            if ((this.veltevikProcessXmlHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the same Results array, so the string result is still
                // element 0 inside it.
                this.veltevikProcessXmlHandler(this, new VELTEVIKProcessXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same signature and encoding as VELTEVIKProcessXml; only the action and operation name
        /// differ. Calling one in place of the other compiles and goes out without error.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITProcessNativeXml", RequestElementName="OITProcessNativeXml", ResponseElementName="OITProcessNativeXmlResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITProcessNativeXmlResult")]
        public string VELTEVIKProcessNativeXml(string CertificationKey, int WinFldr_id, string strXml) {
            // The name string is the only thing in this body that ties the call to its own
            // attribute. A body copied from VELTEVIKProcessXml without changing it would send that
            // operation instead.
            object[] results = this.Invoke("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml});
            // Returns the string from element 0. As with the sibling call, the caller parses it if
            // needed.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form. Pair it with EndVELTEVIKProcessNativeXml, not EndVELTEVIKProcessXml.
        /// </summary>
        public System.IAsyncResult BeginVELTEVIKProcessNativeXml(string CertificationKey, int WinFldr_id, string strXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed, then casts element 0 to string, or throws the call's
        /// failure.
        /// </summary>
        public string EndVELTEVIKProcessNativeXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void VELTEVIKProcessNativeXmlAsync(string CertificationKey, int WinFldr_id, string strXml) {
            this.VELTEVIKProcessNativeXmlAsync(CertificationKey, WinFldr_id, strXml, null);
        }
        
        /// <summary>
        /// Results arrive through the handler of this operation only, never through
        /// VELTEVIKProcessXmlCompleted, even though the arguments are identical.
        /// </summary>
        public void VELTEVIKProcessNativeXmlAsync(string CertificationKey, int WinFldr_id, string strXml, object userState) {
            // Uses its own cached callback field, separate from the one VELTEVIKProcessXmlAsync
            // uses.
            if ((this.VELTEVIKProcessNativeXmlOperationCompleted == null)) {
                this.VELTEVIKProcessNativeXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKProcessNativeXmlOperationCompleted);
            }
            // The operation name and the cached callback together decide which attribute is used
            // and which handler gets the result.
            this.InvokeAsync("VELTEVIKProcessNativeXml", new object[] {
                        CertificationKey,
                        WinFldr_id,
                        strXml}, this.VELTEVIKProcessNativeXmlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises veltevikProcessNativeXmlHandler with VELTEVIKProcessNativeXmlCompletedEventArgs.
        /// </summary>
        private void OnVELTEVIKProcessNativeXmlOperationCompleted(object arg) {
            // Ignores the completion when nothing is subscribed.
            if ((this.veltevikProcessNativeXmlHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState through unchanged.
                this.veltevikProcessNativeXmlHandler(this, new VELTEVIKProcessNativeXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments, so the request wrapper element is empty and nothing about the
        /// calling machine is sent. The element names come from the attribute, not from the C#
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsUserName", RequestElementName="OITGetWindowsUserName", ResponseElementName="OITGetWindowsUserNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsUserNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsUserName() {
            // An empty array is still required, since Invoke expects one entry per parameter and
            // this method has none.
            object[] results = this.Invoke("VELTEVIKGetWindowsUserName", new object[0]);
            // The reply is read as an XmlNode, not a plain string, so the caller extracts the name
            // from the node.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no arguments, only a callback and a state object.
        /// </summary>
        public System.IAsyncResult BeginVELTEVIKGetWindowsUserName(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VELTEVIKGetWindowsUserName", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Returns the XmlNode from element 0 or throws the call's failure.
        /// </summary>
        public System.Xml.XmlNode EndVELTEVIKGetWindowsUserName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void VELTEVIKGetWindowsUserNameAsync() {
            this.VELTEVIKGetWindowsUserNameAsync(null);
        }
        
        public void VELTEVIKGetWindowsUserNameAsync(object userState) {
            // Creates and caches the completion callback on the first call.
            if ((this.VELTEVIKGetWindowsUserNameOperationCompleted == null)) {
                this.VELTEVIKGetWindowsUserNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsUserNameOperationCompleted);
            }
            // Passes an empty argument array, like the blocking form.
            this.InvokeAsync("VELTEVIKGetWindowsUserName", new object[0], this.VELTEVIKGetWindowsUserNameOperationCompleted, userState);
        }
        
        private void OnVELTEVIKGetWindowsUserNameOperationCompleted(object arg) {
            // Raises veltevikGetWindowsUserNameHandler only when a subscriber exists.
            if ((this.veltevikGetWindowsUserNameHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in VELTEVIKGetWindowsUserNameCompletedEventArgs.
                this.veltevikGetWindowsUserNameHandler(this, new VELTEVIKGetWindowsUserNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as VELTEVIKGetWindowsUserName: no arguments, renamed wire elements, and an
        /// XmlNode reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsUserDomainName", RequestElementName="OITGetWindowsUserDomainName", ResponseElementName="OITGetWindowsUserDomainNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsUserDomainNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsUserDomainName() {
            // Sends an empty argument array under this method's own name.
            object[] results = this.Invoke("VELTEVIKGetWindowsUserDomainName", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginVELTEVIKGetWindowsUserDomainName(System.AsyncCallback callback, object asyncState) {
            // Begin form with no arguments.
            return this.BeginInvoke("VELTEVIKGetWindowsUserDomainName", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndVELTEVIKGetWindowsUserDomainName(System.IAsyncResult asyncResult) {
            // Ends the call and casts element 0 to XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void VELTEVIKGetWindowsUserDomainNameAsync() {
            // Forwards with a null userState.
            this.VELTEVIKGetWindowsUserDomainNameAsync(null);
        }
        
        public void VELTEVIKGetWindowsUserDomainNameAsync(object userState) {
            if ((this.VELTEVIKGetWindowsUserDomainNameOperationCompleted == null)) {
                // Creates the cached callback on first use.
                this.VELTEVIKGetWindowsUserDomainNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsUserDomainNameOperationCompleted);
            }
            // Starts the call, and the result reaches veltevikGetWindowsUserDomainNameHandler.
            this.InvokeAsync("VELTEVIKGetWindowsUserDomainName", new object[0], this.VELTEVIKGetWindowsUserDomainNameOperationCompleted, userState);
        }
        
        private void OnVELTEVIKGetWindowsUserDomainNameOperationCompleted(object arg) {
            // With no subscriber the completion is dropped.
            if ((this.veltevikGetWindowsUserDomainNameHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in VELTEVIKGetWindowsUserDomainNameCompletedEventArgs.
                this.veltevikGetWindowsUserDomainNameHandler(this, new VELTEVIKGetWindowsUserDomainNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A third no-argument call with renamed wire elements, returning an XmlNode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITGetWindowsMachineName", RequestElementName="OITGetWindowsMachineName", ResponseElementName="OITGetWindowsMachineNameResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITGetWindowsMachineNameResult")]
        public System.Xml.XmlNode VELTEVIKGetWindowsMachineName() {
            // Sends an empty argument array under this method's name.
            object[] results = this.Invoke("VELTEVIKGetWindowsMachineName", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginVELTEVIKGetWindowsMachineName(System.AsyncCallback callback, object asyncState) {
            // Begin form with no arguments.
            return this.BeginInvoke("VELTEVIKGetWindowsMachineName", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndVELTEVIKGetWindowsMachineName(System.IAsyncResult asyncResult) {
            // Ends the call and returns element 0 as an XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void VELTEVIKGetWindowsMachineNameAsync() {
            // Forwards with a null userState.
            this.VELTEVIKGetWindowsMachineNameAsync(null);
        }
        
        public void VELTEVIKGetWindowsMachineNameAsync(object userState) {
            if ((this.VELTEVIKGetWindowsMachineNameOperationCompleted == null)) {
                // Creates and caches the callback on first use.
                this.VELTEVIKGetWindowsMachineNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKGetWindowsMachineNameOperationCompleted);
            }
            // Starts the call, and the result is delivered to
            // veltevikGetWindowsMachineNameHandler.
            this.InvokeAsync("VELTEVIKGetWindowsMachineName", new object[0], this.VELTEVIKGetWindowsMachineNameOperationCompleted, userState);
        }
        
        private void OnVELTEVIKGetWindowsMachineNameOperationCompleted(object arg) {
            // Skips raising when no one is subscribed.
            if ((this.veltevikGetWindowsMachineNameHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in VELTEVIKGetWindowsMachineNameCompletedEventArgs.
                this.veltevikGetWindowsMachineNameHandler(this, new VELTEVIKGetWindowsMachineNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Keyed by AppSessionId alone, like GetSqlVersion. The wrapper element takes the method's
        /// own name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetDatabaseServer", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetDatabaseServer(string AppSessionId) {
            // The session id is the only element in the request.
            object[] results = this.Invoke("GetDatabaseServer", new object[] {
                        AppSessionId});
            // Returns the reply node for the caller to read.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDatabaseServer(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            // Begin form carrying only AppSessionId.
            return this.BeginInvoke("GetDatabaseServer", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetDatabaseServer(System.IAsyncResult asyncResult) {
            // Ends the call and casts element 0 to XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void GetDatabaseServerAsync(string AppSessionId) {
            // Forwards with a null userState.
            this.GetDatabaseServerAsync(AppSessionId, null);
        }
        
        public void GetDatabaseServerAsync(string AppSessionId, object userState) {
            // Creates the cached callback on the first async call.
            if ((this.GetDatabaseServerOperationCompleted == null)) {
                this.GetDatabaseServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseServerOperationCompleted);
            }
            // Starts the call, and its outcome goes to getDatabaseServerHandler.
            this.InvokeAsync("GetDatabaseServer", new object[] {
                        AppSessionId}, this.GetDatabaseServerOperationCompleted, userState);
        }
        
        private void OnGetDatabaseServerOperationCompleted(object arg) {
            // Drops the outcome when nothing is subscribed.
            if ((this.getDatabaseServerHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in GetDatabaseServerCompletedEventArgs.
                this.getDatabaseServerHandler(this, new GetDatabaseServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ConnectionType is an optional C# parameter. A call written as
        /// GetMasterConnectionString(id) compiles to GetMasterConnectionString(id, "Default"),
        /// because the default is copied into the caller at compile time. Changing the default here
        /// affects callers only after they are rebuilt.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetMasterConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetMasterConnectionString(string AppSessionId, string ConnectionType = "Default") {
            // With the default, the body carries AppSessionId and a ConnectionType element whose
            // text is Default.
            object[] results = this.Invoke("GetMasterConnectionString", new object[] {
                        AppSessionId,
                        ConnectionType});
            // Returns the reply node, whose content the caller reads.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Begin form. Its value is collected with EndGetMasterConnectionString.
        /// </summary>
        public System.IAsyncResult BeginGetMasterConnectionString(string AppSessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMasterConnectionString", new object[] {
                        AppSessionId}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetMasterConnectionString(System.IAsyncResult asyncResult) {
            // Ends the call and casts element 0 to XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void GetMasterConnectionStringAsync(string AppSessionId) {
            // Forwards with a null userState.
            this.GetMasterConnectionStringAsync(AppSessionId, null);
        }
        
        public void GetMasterConnectionStringAsync(string AppSessionId, object userState) {
            // Creates the cached callback on the first async call.
            if ((this.GetMasterConnectionStringOperationCompleted == null)) {
                this.GetMasterConnectionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMasterConnectionStringOperationCompleted);
            }
            // Starts the call, and the outcome goes to getMasterConnectionStringHandler.
            this.InvokeAsync("GetMasterConnectionString", new object[] {
                        AppSessionId}, this.GetMasterConnectionStringOperationCompleted, userState);
        }
        
        private void OnGetMasterConnectionStringOperationCompleted(object arg) {
            // Ignores the completion without a subscriber.
            if ((this.getMasterConnectionStringHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in GetMasterConnectionStringCompletedEventArgs.
                this.getMasterConnectionStringHandler(this, new GetMasterConnectionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// com_id is an int, serialized as a numeric element after AppSessionId, so a value such as
        /// 12 goes out as the text 12.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetCompanyConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetCompanyConnectionString(string AppSessionId, int com_id) {
            // The array order, session id then company id, must match the parameter order.
            object[] results = this.Invoke("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id});
            // Returns the reply node.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Begin form with both arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginGetCompanyConnectionString(string AppSessionId, int com_id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetCompanyConnectionString(System.IAsyncResult asyncResult) {
            // Ends the call and casts element 0 to XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void GetCompanyConnectionStringAsync(string AppSessionId, int com_id) {
            // Forwards with a null userState.
            this.GetCompanyConnectionStringAsync(AppSessionId, com_id, null);
        }
        
        public void GetCompanyConnectionStringAsync(string AppSessionId, int com_id, object userState) {
            // Creates and caches the callback on first use.
            if ((this.GetCompanyConnectionStringOperationCompleted == null)) {
                this.GetCompanyConnectionStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyConnectionStringOperationCompleted);
            }
            // Starts the call, and the outcome goes to getCompanyConnectionStringHandler.
            this.InvokeAsync("GetCompanyConnectionString", new object[] {
                        AppSessionId,
                        com_id}, this.GetCompanyConnectionStringOperationCompleted, userState);
        }
        
        private void OnGetCompanyConnectionStringOperationCompleted(object arg) {
            // Drops the completion when nothing is subscribed.
            if ((this.getCompanyConnectionStringHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in GetCompanyConnectionStringCompletedEventArgs.
                this.getCompanyConnectionStringHandler(this, new GetCompanyConnectionStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ConnectionType is optional here too, with the value "Default" compiled into any call
        /// that leaves it out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetLoggedCompanyConnectionString", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetLoggedCompanyConnectionString(string AppSessionId, string ConnectionType = "Default") {
            // AppSessionId and the server's ConnectionType are sent; unlike GetCompanyConnectionString,
            // there is no com_id element in this request.
            object[] results = this.Invoke("GetLoggedCompanyConnectionString", new object[] {
                        AppSessionId,
                        ConnectionType});
            // Casts element 0 to XmlNode and returns it, as the other connection-string calls do.
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
