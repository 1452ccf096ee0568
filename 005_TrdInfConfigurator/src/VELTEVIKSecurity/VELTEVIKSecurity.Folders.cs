/*
 * Client proxy methods for one set of remote SOAP operations, several of them working on folders,
 * attributes, keywords and entity ids. Each operation comes in up to three calling styles that
 * share the same wire mapping. The blocking method calls Invoke, and its attributes define the
 * request. The Begin/End pair uses the IAsyncResult pattern. The Async overloads use the
 * event-based pattern: a SendOrPostCallback is created once per operation and stored in a field,
 * and the base class posts it back when the call finishes. Every style sends its arguments as a
 * positional object array under the operation name and reads the reply from index 0 of the result
 * array.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name, object userState) {
            // The callback delegate is created on the first asynchronous call and then kept in the
            // field, so later calls reuse the same instance instead of allocating a new one each
            // time.
            if ((this.DTSDisable_JOBOperationCompleted == null)) {
                this.DTSDisable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDisable_JOBOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the base class
            // posts the stored callback through the synchronization context captured when the call
            // started, so the completion handler runs on the calling thread's context, such as a
            // UI thread, when one exists.
            this.InvokeAsync("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDisable_JOBOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once for each finished DTSDisable_JOB asynchronous call. The argument is always the
        /// InvokeCompletedEventArgs the base class passes to a callback registered through
        /// InvokeAsync, so the cast below cannot fail on that path.
        /// </summary>
        private void OnDTSDisable_JOBOperationCompleted(object arg) {
            // If bd is null, nothing is done, and the outcome of the call, including any error, is
            // discarded without being raised.
            if ((this.bd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied over unchanged. When Error is
                // non-null or Cancelled is true, the Results array is not a valid reply and must
                // not be read.
                this.bd(this, new DTSDisable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_JOB(string AppSessionId, string Name) {
            // Blocks the calling thread until the server replies. A SOAP fault comes back as a
            // thrown exception, not as a return value. The operation name passed here must match
            // this method's own name, because the base class looks up the request mapping by that
            // name.
            object[] results = this.Invoke("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name});
            // In wrapped, literal style the return value is the first entry of the results array.
            // The element is cast directly, so the caller gets whatever XML node the response
            // carried for it.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSDelete_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            // Starts the same DTSDelete_JOB request without blocking. It reuses the SOAP mapping
            // declared on DTSDelete_JOB, found by the operation name string, which is why this
            // method needs no attributes of its own.
            return this.BeginInvoke("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSDelete_JOB(System.IAsyncResult asyncResult) {
            // Waits until the call started by BeginDTSDelete_JOB completes, then returns its
            // results or rethrows its failure. The IAsyncResult must be the one that
            // BeginDTSDelete_JOB returned.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the return value, the same as in the blocking form.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name) {
            // Passes a null user state, so a completion handler cannot tell overlapping calls made
            // through this overload apart by UserState.
            this.DTSDelete_JOBAsync(AppSessionId, Name, null);
        }

        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name, object userState) {
            // Same lazy, one-time creation of the completion delegate as for the other operations,
            // this time cached in DTSDelete_JOBOperationCompleted.
            if ((this.DTSDelete_JOBOperationCompleted == null)) {
                this.DTSDelete_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_JOBOperationCompleted);
            }
            // The argument order must follow the parameter order of DTSDelete_JOB, because the
            // base class maps array entries to request elements by position.
            this.InvokeAsync("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDelete_JOBOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's generic completion arguments into the DTSDelete_JOB-specific
        /// arguments type and forwards them.
        /// </summary>
        private void OnDTSDelete_JOBOperationCompleted(object arg) {
            // The result is dropped when be is null.
            if ((this.be != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The state passed to DTSDelete_JOBAsync comes back here as UserState, null when
                // the two-argument overload was used.
                this.be(this, new DTSDelete_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DeleteFolder_For_Entity", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFolder_For_Entity(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto) {
            // The array entries must keep the order of the parameters above. lintVELTEVIKComId
            // sits third and, because of its XmlElement attribute, is written as the element
            // lintOITComId. For example, DeleteFolder_For_Entity("k", 3, 7, 12, 0, "E1", true)
            // sends seven child elements, and the one carrying 7 is named lintOITComId.
            object[] results = this.Invoke("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto});
            // The reply is read as a string from index 0. If the response element is empty or
            // absent, the cast yields null rather than throwing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFolder_For_Entity(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // This signature has no XmlElement attribute on lintVELTEVIKComId. The wire name still
            // comes from the blocking DeleteFolder_For_Entity method's metadata, found by the
            // operation name string, so the request is the same as the synchronous one.
            return this.BeginInvoke("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDeleteFolder_For_Entity(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes. A SOAP fault or transport error raised during the
            // call is thrown from here, not from BeginDeleteFolder_For_Entity.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto) {
            // Convenience overload that forwards every argument unchanged with a null user state.
            this.DeleteFolder_For_EntityAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, IsAuto, null);
        }
        
        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto, object userState) {
            // The delegate is cached per operation. Each operation has its own field, so
            // completions of different operations never share a handler.
            if ((this.DeleteFolder_For_EntityOperationCompleted == null)) {
                this.DeleteFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolder_For_EntityOperationCompleted);
            }
            // The same seven values, in the same order as the blocking call, plus the cached
            // callback and the caller's state, which is returned later unchanged.
            this.InvokeAsync("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto}, this.DeleteFolder_For_EntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for DeleteFolder_For_Entity. It does nothing unless bf is set.
        /// </summary>
        private void OnDeleteFolder_For_EntityOperationCompleted(object arg) {
            if ((this.bf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in DeleteFolder_For_EntityCompletedEventArgs. A reader of its
                // result should check Error and Cancelled first.
                this.bf(this, new DeleteFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Entity", RequestNamespace = "http://nordetra.com.au/", ResponseNamespace = "http://nordetra.com.au/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateModifyFolder_For_Entity(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Eleven values in declaration order. Changing the parameter list of this method
            // without changing the array, or the other way round, would shift values into the
            // wrong request elements. For example, swapping TemplateId and lintFolderColor in the
            // array would send a color value under the template element.
            object[] results = this.Invoke("CreateModifyFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrFolderName,
                        TemplateId,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto});
            // The string reply is taken from index 0 of the wrapped response.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateModifyFolder_For_Entity(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Uses the same eleven-value layout as the blocking call. Any change to one of the
            // three calling styles' arrays must be made in all three.
            return this.BeginInvoke("CreateModifyFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrFolderName,
                        TemplateId,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateModifyFolder_For_Entity(System.IAsyncResult asyncResult) {
            // Ends the call started by BeginCreateModifyFolder_For_Entity. It waits if the call is
            // still running and throws if the call failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Forwards to the state-taking overload with null state, so all event-based calls for
            // this operation go through one code path.
            this.CreateModifyFolder_For_EntityAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, lstrFolderName, TemplateId, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // The delegate is created only once per proxy instance, on first use.
            if ((this.CreateModifyFolder_For_EntityOperationCompleted == null)) {
                this.CreateModifyFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_EntityOperationCompleted);
            }
            // Queues the request and returns at once. The result is delivered only through the
            // completion handler below.
            this.InvokeAsync("CreateModifyFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrFolderName,
                        TemplateId,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto}, this.CreateModifyFolder_For_EntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for CreateModifyFolder_For_Entity. Without bg set, the result is
        /// discarded.
        /// </summary>
        private void OnCreateModifyFolder_For_EntityOperationCompleted(object arg) {
            if ((this.bg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments expose the same Results array whose entry 0 holds the string
                // reply.
                this.bg(this, new CreateModifyFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Attribute", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateModifyFolder_For_Attribute(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Same layout as the entity folder call, except that two path strings take the place
            // of the folder name and template id. Both are passed as plain strings and are not
            // parsed or checked here, so an empty or null path reaches the server as is.
            object[] results = this.Invoke("CreateModifyFolder_For_Attribute", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrAttributeIdPath,
                        lstrAttributeValuePath,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto});
            // Returns the string at index 0, or null if the reply element carried no value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateModifyFolder_For_Attribute(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of CreateModifyFolder_For_Attribute. The caller's callback runs
            // when the call finishes and must then call EndCreateModifyFolder_For_Attribute to get
            // the result.
            return this.BeginInvoke("CreateModifyFolder_For_Attribute", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrAttributeIdPath,
                        lstrAttributeValuePath,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateModifyFolder_For_Attribute(System.IAsyncResult asyncResult) {
            // Collects the result of the matching Begin call. A failure stored during the call is
            // thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Forwards with a null user state.
            this.CreateModifyFolder_For_AttributeAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, lstrAttributeIdPath, lstrAttributeValuePath, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // Caches the completion delegate in CreateModifyFolder_For_AttributeOperationCompleted
            // on first use.
            if ((this.CreateModifyFolder_For_AttributeOperationCompleted == null)) {
                this.CreateModifyFolder_For_AttributeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_AttributeOperationCompleted);
            }
            // Eleven arguments, then the cached callback and the caller's state. The order matches
            // the blocking method's parameters.
            this.InvokeAsync("CreateModifyFolder_For_Attribute", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrAttributeIdPath,
                        lstrAttributeValuePath,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto}, this.CreateModifyFolder_For_AttributeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for CreateModifyFolder_For_Attribute. It does nothing when bh is null.
        /// </summary>
        private void OnCreateModifyFolder_For_AttributeOperationCompleted(object arg) {
            if ((this.bh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome and the original user state without changing them.
                this.bh(this, new CreateModifyFolder_For_AttributeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeEntityId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeEntityId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            // Both the old and the new id are sent as separate elements. The proxy does not
            // compare them, so equal or empty values are passed to the server unchanged.
            object[] results = this.Invoke("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto});
            // The string reply is read from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeEntityId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Starts ChangeEntityId asynchronously with the same seven values as the blocking
            // form.
            return this.BeginInvoke("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndChangeEntityId(System.IAsyncResult asyncResult) {
            // Waits for and returns the result of BeginChangeEntityId, or throws the error the
            // call produced.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            // Forwards with a null user state.
            this.ChangeEntityIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityIdOld, EntityIdNew, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto, object userState) {
            // The delegate for this operation is created once and reused by later calls.
            if ((this.ChangeEntityIdOperationCompleted == null)) {
                this.ChangeEntityIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeEntityIdOperationCompleted);
            }
            // Returns immediately. The reply arrives later through
            // OnChangeEntityIdOperationCompleted.
            this.InvokeAsync("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto}, this.ChangeEntityIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for ChangeEntityId. It forwards only when bi is set.
        /// </summary>
        private void OnChangeEntityIdOperationCompleted(object arg) {
            if ((this.bi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base class's arguments in ChangeEntityIdCompletedEventArgs. Results is
                // valid only when Error is null and Cancelled is false.
                this.bi(this, new ChangeEntityIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeSubFolderAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeSubFolderAttributeId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            // Unlike most operations here, this one sends no IsAuto value, so its array has seven
            // entries ending with AttributeIdNew.
            object[] results = this.Invoke("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew});
            // The reply string comes from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeSubFolderAttributeId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew, System.AsyncCallback callback, object asyncState) {
            // Same seven-value layout as the blocking method, without an IsAuto value.
            return this.BeginInvoke("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndChangeSubFolderAttributeId(System.IAsyncResult asyncResult) {
            // Completes the Begin call and returns its string reply, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            // Forwards with a null user state.
            this.ChangeSubFolderAttributeIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, AttributeIdOld, AttributeIdNew, null);
        }
        
        /// <remarks/>
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew, object userState) {
            // The completion delegate is created on first use and kept in
            // ChangeSubFolderAttributeIdOperationCompleted.
            if ((this.ChangeSubFolderAttributeIdOperationCompleted == null)) {
                this.ChangeSubFolderAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeSubFolderAttributeIdOperationCompleted);
            }
            // Queues the request with the cached callback and returns without waiting.
            this.InvokeAsync("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew}, this.ChangeSubFolderAttributeIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for ChangeSubFolderAttributeId. It does nothing when bj is null.
        /// </summary>
        private void OnChangeSubFolderAttributeIdOperationCompleted(object arg) {
            if ((this.bj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed completion arguments from the generic ones, keeping Error,
                // Cancelled and UserState unchanged.
                this.bj(this, new ChangeSubFolderAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeAttributeId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            // Nine values. Category sits between EntityId and the old and new attribute ids, so it
            // is the sixth request element.
            object[] results = this.Invoke("ChangeAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        IsAuto});
            // Returns the string at index 0 of the response.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeAttributeId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start using the same nine-value array.
            return this.BeginInvoke("ChangeAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndChangeAttributeId(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call to finish, then returns its reply or throws its
            // error.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            // Forwards with a null user state.
            this.ChangeAttributeIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto, object userState) {
            // Creates the completion delegate once and reuses it for all later
            // ChangeAttributeIdAsync calls on this proxy.
            if ((this.ChangeAttributeIdOperationCompleted == null)) {
                this.ChangeAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdOperationCompleted);
            }
            // Returns at once. The outcome is delivered through
            // OnChangeAttributeIdOperationCompleted.
            this.InvokeAsync("ChangeAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        IsAuto}, this.ChangeAttributeIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for ChangeAttributeId. It forwards only when bk is set.
        /// </summary>
        private void OnChangeAttributeIdOperationCompleted(object arg) {
            if ((this.bk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments carry the results array, with the string reply at index 0
                // when the call succeeded.
                this.bk(this, new ChangeAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeIdAndAddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            // Ten values: the nine ChangeAttributeId values with Keyword inserted before IsAuto.
            // Keyword is sent as a plain string, and nothing here rejects an empty or null value.
            object[] results = this.Invoke("ChangeAttributeIdAndAddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        Keyword,
                        IsAuto});
            // The reply string is read from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Begins the same ten-value request without blocking the caller.
            return this.BeginInvoke("ChangeAttributeIdAndAddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        Keyword,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndChangeAttributeIdAndAddKeywordToDomain(System.IAsyncResult asyncResult) {
            // Completes the request started by BeginChangeAttributeIdAndAddKeywordToDomain and
            // rethrows any failure from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            // Forwards with a null user state.
            this.ChangeAttributeIdAndAddKeywordToDomainAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, Keyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto, object userState) {
            // The delegate is cached on first use, as for the other operations.
            if ((this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted == null)) {
                this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted);
            }
            // Queues the request with the cached completion delegate and the caller's state.
            this.InvokeAsync("ChangeAttributeIdAndAddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        Keyword,
                        IsAuto}, this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for ChangeAttributeIdAndAddKeywordToDomain. It does nothing when bl is
        /// null.
        /// </summary>
        private void OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted(object arg) {
            if ((this.bl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome in a
                // ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs, keeping the caller's
                // state.
                this.bl(this, new ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AttachModifyKeyword", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AttachModifyKeyword(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Nine values in parameter order. The keyword id, category value and keyword value are
            // passed as separate strings and are not checked or combined here.
            object[] results = this.Invoke("AttachModifyKeyword", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrKeywordId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto});
            // The string reply is taken from index 0.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAttachModifyKeyword(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Starts AttachModifyKeyword without blocking, with the same nine values in the same
            // order as the blocking method. The returned IAsyncResult identifies this call when
            // its result is collected.
            return this.BeginInvoke("AttachModifyKeyword", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrKeywordId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, callback, asyncState);
        }
    }
}
