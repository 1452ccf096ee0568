/*
 * Wraps a set of folder, entity-id, attribute-id and keyword operations on a SOAP web service so
 * callers can reach them as ordinary methods that yield the service's string reply. Most
 * operations are offered in three styles: a blocking call through Invoke, a Begin/End pair through
 * BeginInvoke and EndInvoke, and an event-style Async method through InvokeAsync. All styles of
 * one operation send the same arguments, in the same positional order, under the same operation
 * name, and read the reply from element 0 of the returned array. The event-style path caches one
 * SendOrPostCallback per operation. When a reply arrives, that callback runs a private
 * On...Completed method, which wraps the outcome in typed arguments and passes them to the
 * matching member bl through bs when that member is non-null.
 */
namespace MonitoringService.VELTEVIKSecurity {
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFolder_For_Entity(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Starts DeleteFolder_For_Entity without blocking and returns the IAsyncResult that
            // must later go to EndDeleteFolder_For_Entity. The seven values are sent by position,
            // so their order must match the service operation. PullId, lintVELTEVIKComId,
            // loginusr_id and lintParentRecId are all ints, so swapping two of them still compiles
            // but sends wrong data. callback runs when the reply is in, and asyncState comes back
            // on the IAsyncResult.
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
            // EndInvoke waits if the call is still in flight and then yields the reply values. An
            // exception raised during the call, such as a SOAP fault or a transport error, is
            // thrown here rather than from the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // The operation returns one value, so the reply array holds it at index 0. The direct
            // cast throws InvalidCastException if the value is not a string, and a null reply
            // comes back as null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto) {
            // Passes a null user state to the full overload. The completion is still reported, but
            // its UserState is null, so a caller that starts several deletes at once cannot tell
            // the replies apart by state.
            this.DeleteFolder_For_EntityAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, IsAuto, null);
        }
        
        /// <remarks/>
        public void DeleteFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, bool IsAuto, object userState) {
            // The completion delegate is built on first use and kept in this field, so later calls
            // reuse the same SendOrPostCallback instead of creating a new one each time.
            if ((this.DeleteFolder_For_EntityOperationCompleted == null)) {
                this.DeleteFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolder_For_EntityOperationCompleted);
            }
            // InvokeAsync returns at once. InvokeAsync captures the synchronization context that
            // is current at this call, and the cached callback is later posted through it. A call
            // made on a UI thread therefore has its completion handled back on that thread.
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
        /// Receives the untyped completion argument that InvokeAsync posts once the
        /// DeleteFolder_For_Entity reply, an error or a cancellation is known.
        /// </summary>
        private void OnDeleteFolder_For_EntityOperationCompleted(object arg) {
            // When bl is null nothing else happens, so the reply and any error from this
            // asynchronous call go unobserved.
            if ((this.bl != null)) {
                // InvokeAsync posts an InvokeCompletedEventArgs to the callback it was given,
                // which is why this cast from object holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the operation's typed
                // arguments and passes this client as the sender. Handlers should look at Error
                // and Cancelled before using the reply.
                this.bl(this, new DeleteFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Entity", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string CreateModifyFolder_For_Entity(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Blocks until the service answers. Invoke finds this operation's metadata by the name
            // passed here, so the string must stay equal to the method name. That metadata comes
            // from the attribute above: the eleven values are wrapped in one request element, and
            // lintVELTEVIKComId travels as lintOITComId. For example, TemplateId 0 and
            // lintFolderColor 3 land at indexes 7 and 8 of the array.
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
            // The string at index 0 is the whole reply. Its content is decided by the service and
            // is passed back unchanged, with no checking here.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateModifyFolder_For_Entity(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Uses the same operation name as the blocking method, so that method's attribute
            // metadata also governs this message, including the lintOITComId element name, even
            // though this signature carries no attributes.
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
            // Expects the IAsyncResult returned by BeginCreateModifyFolder_For_Entity on this same
            // client instance. Any failure of the call is rethrown from here.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking form, the single returned value at index 0 is cast to string. A
            // null reply stays null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Forwards with a null user state, so completions from overlapping calls made through
            // this overload carry no state to match them up.
            this.CreateModifyFolder_For_EntityAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, lstrFolderName, TemplateId, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // The completion delegate for this operation is created once and then reused by every
            // later event-style call on this client.
            if ((this.CreateModifyFolder_For_EntityOperationCompleted == null)) {
                this.CreateModifyFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_EntityOperationCompleted);
            }
            // The array must list the eleven values in the same order as the blocking and Begin
            // forms. A change to one of the three arrays has to be made in all of them, or the
            // event-style path will send differently shaped requests.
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
        /// Completion target for CreateModifyFolder_For_EntityAsync, running wherever the captured
        /// synchronization context posts it.
        /// </summary>
        private void OnCreateModifyFolder_For_EntityOperationCompleted(object arg) {
            // The typed arguments are built only when bm is set. Otherwise the outcome, including
            // an error, is discarded.
            if ((this.bm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results still holds the untyped reply array. The typed argument class is given
                // it as is, together with the error, cancel flag and caller state.
                this.bm(this, new CreateModifyFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Attribute", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string CreateModifyFolder_For_Attribute(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Same shape as the folder-for-entity call, except positions 6 and 7 carry
            // lstrAttributeIdPath and lstrAttributeValuePath instead of a folder name and
            // TemplateId. Both are strings, so the compiler cannot catch the two being swapped.
            // Invoke blocks, and the attribute above sends lintVELTEVIKComId as lintOITComId.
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
            // Returns the lone string reply found at index 0 of the results.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateModifyFolder_For_Attribute(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Begin form of the attribute-folder call. It returns immediately, and the
            // IAsyncResult it returns must later be handed to EndCreateModifyFolder_For_Attribute
            // to collect the reply or the exception.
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
            // Waits for completion if needed. A fault or transport error from the call is thrown
            // from this line.
            object[] results = this.EndInvoke(asyncResult);
            // The single string reply is taken from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Supplies null as the user state to the full overload, so the completion event
            // carries no caller state.
            this.CreateModifyFolder_For_AttributeAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, lintParentRecId, EntityId, lstrAttributeIdPath, lstrAttributeValuePath, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // Lazily creates and caches the completion delegate for this operation on first use.
            if ((this.CreateModifyFolder_For_AttributeOperationCompleted == null)) {
                this.CreateModifyFolder_For_AttributeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_AttributeOperationCompleted);
            }
            // Starts the call without blocking, with the same eleven values in the same order as
            // the blocking form. userState is handed back unchanged in the completion so the
            // caller can match replies to requests.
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
        /// Handles the posted completion of CreateModifyFolder_For_AttributeAsync.
        /// </summary>
        private void OnCreateModifyFolder_For_AttributeOperationCompleted(object arg) {
            // A null bn means no one is notified and the outcome is not kept.
            if ((this.bn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the four completion values in the operation's typed argument class and
                // passes this client as sender.
                this.bn(this, new CreateModifyFolder_For_AttributeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeEntityId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string ChangeEntityId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            // Sends seven values. EntityIdOld and EntityIdNew sit at indexes 4 and 5 and are both
            // strings, so reversing them compiles but asks the service for the opposite change.
            // For example, EntityIdOld "A" and EntityIdNew "B" must arrive in that order.
            object[] results = this.Invoke("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto});
            // The reply string is read from index 0, and a null reply is returned as null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeEntityId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of ChangeEntityId. The old and new ids must keep the same order
            // here as in the blocking and Async forms.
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
            // Completes the call started by BeginChangeEntityId, rethrowing any error that
            // happened during it.
            object[] results = this.EndInvoke(asyncResult);
            // The single returned value is cast to string. A value of another type would throw
            // here.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            // Null user state variant that forwards every argument unchanged to the full overload.
            this.ChangeEntityIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityIdOld, EntityIdNew, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto, object userState) {
            // Creates the completion delegate only once and keeps it in this field for reuse.
            if ((this.ChangeEntityIdOperationCompleted == null)) {
                this.ChangeEntityIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeEntityIdOperationCompleted);
            }
            // Queues the request and returns at once. The completion is posted later through the
            // context captured at this call.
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
        /// Receives the posted outcome of ChangeEntityIdAsync.
        /// </summary>
        private void OnChangeEntityIdOperationCompleted(object arg) {
            // When bo is null, the result and any error are not reported anywhere.
            if ((this.bo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed completion arguments from the untyped ones and passes this
                // client as sender.
                this.bo(this, new ChangeEntityIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeSubFolderAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string ChangeSubFolderAttributeId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            // Unlike the other change operations, this one sends no IsAuto flag, only seven
            // values. AttributeIdOld and AttributeIdNew are adjacent strings at indexes 5 and 6,
            // so their order carries the meaning.
            object[] results = this.Invoke("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew});
            // Returns the service's string reply from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeSubFolderAttributeId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew, System.AsyncCallback callback, object asyncState) {
            // Begin form of ChangeSubFolderAttributeId. The IAsyncResult it returns has to be
            // passed to the matching End method on this instance.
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
            // Blocks until the call started by BeginChangeSubFolderAttributeId finishes, and
            // rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the only returned value, cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            // Forwards with a null user state, so the completion cannot be told apart by state
            // from other calls made this way.
            this.ChangeSubFolderAttributeIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, AttributeIdOld, AttributeIdNew, null);
        }
        
        /// <remarks/>
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew, object userState) {
            // The delegate is made on the first event-style call and reused afterwards.
            if ((this.ChangeSubFolderAttributeIdOperationCompleted == null)) {
                this.ChangeSubFolderAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeSubFolderAttributeIdOperationCompleted);
            }
            // Sends the same seven values, without IsAuto, as the blocking form. The cached
            // delegate is invoked when the call completes.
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
        /// Runs when the asynchronous ChangeSubFolderAttributeId call completes, fails or is
        /// cancelled.
        /// </summary>
        private void OnChangeSubFolderAttributeIdOperationCompleted(object arg) {
            // The typed arguments are built only when bp is non-null.
            if ((this.bp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the reply array, error, cancel flag and user state on in the typed
                // argument class.
                this.bp(this, new ChangeSubFolderAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string ChangeAttributeId(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            // Sends nine values. Category at index 5 comes before the old and new attribute ids at
            // 6 and 7, and IsAuto is last at 8. All four of Category, AttributeIdOld,
            // AttributeIdNew and EntityId are strings, so only their position tells the service
            // which is which.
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
            // The string at index 0 is returned as the operation's reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeAttributeId(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Starts ChangeAttributeId without blocking, with the same nine values and order as
            // the blocking call.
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
            // Collects the outcome of BeginChangeAttributeId, throwing any exception the call
            // produced.
            object[] results = this.EndInvoke(asyncResult);
            // Single string reply from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            // Null user state overload that forwards all nine values unchanged.
            this.ChangeAttributeIdAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto, object userState) {
            // One delegate per client for this operation, created the first time an event-style
            // call is made.
            if ((this.ChangeAttributeIdOperationCompleted == null)) {
                this.ChangeAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdOperationCompleted);
            }
            // Returns immediately, and the cached delegate fires once the reply, an error or a
            // cancellation is known.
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
        /// Completion target for ChangeAttributeIdAsync.
        /// </summary>
        private void OnChangeAttributeIdOperationCompleted(object arg) {
            // Without bq set, the outcome of this call is not observed.
            if ((this.bq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed arguments are built from the untyped completion and passed with this
                // client as sender.
                this.bq(this, new ChangeAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeIdAndAddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string ChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            // Same layout as ChangeAttributeId, with Keyword added at index 8 so IsAuto moves to
            // index 9, ten values in all. The operation name must match this method so Invoke
            // picks up its attribute, which sends lintVELTEVIKComId as lintOITComId.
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
            // Returns the single string reply at index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Begin form, with Keyword before IsAuto exactly as in the blocking form.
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
            // Ends the call begun by BeginChangeAttributeIdAndAddKeywordToDomain. A failed call
            // throws here.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the reply, cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            // Null user state variant that forwards all ten values.
            this.ChangeAttributeIdAndAddKeywordToDomainAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, Keyword, IsAuto, null);
        }
        
        /// <remarks/>
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto, object userState) {
            // Lazily builds the completion delegate for this operation and reuses it on later
            // calls.
            if ((this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted == null)) {
                this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted);
            }
            // Same ten values and order as the other two forms. userState comes back unchanged in
            // the completion.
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
        /// Receives the posted completion for ChangeAttributeIdAndAddKeywordToDomainAsync.
        /// </summary>
        private void OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted(object arg) {
            // When br is null, the outcome goes unreported.
            if ((this.br != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps Results, Error, Cancelled and UserState in the typed argument class for
                // this operation.
                this.br(this, new ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AttachModifyKeyword", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string AttachModifyKeyword(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Nine values. lstrKeywordId, lstrCategoryValue and lstrKeywordValue are consecutive
            // strings at indexes 5, 6 and 7, so a mix-up among them compiles and still reaches the
            // service.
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
            // The reply is the string found at index 0 of the results.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAttachModifyKeyword(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Begin form of AttachModifyKeyword. It returns at once, and its IAsyncResult must be
            // passed to EndAttachModifyKeyword.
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
        
        /// <remarks/>
        public string EndAttachModifyKeyword(System.IAsyncResult asyncResult) {
            // Waits for and finishes the call, rethrowing a fault or transport error if one
            // occurred.
            object[] results = this.EndInvoke(asyncResult);
            // Single returned value, cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Forwards with a null user state.
            this.AttachModifyKeywordAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }
        
        /// <remarks/>
        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            // The completion delegate is made once per client and kept for reuse.
            if ((this.AttachModifyKeywordOperationCompleted == null)) {
                this.AttachModifyKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachModifyKeywordOperationCompleted);
            }
            // Starts the request in the background with the same nine values in the same order as
            // the blocking form.
            this.InvokeAsync("AttachModifyKeyword", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrKeywordId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, this.AttachModifyKeywordOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous AttachModifyKeyword call ends.
        /// </summary>
        private void OnAttachModifyKeywordOperationCompleted(object arg) {
            // Nothing is reported if bs is null.
            if ((this.bs != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the typed completion arguments, built from the untyped ones, with this
                // client as sender.
                this.bs(this, new AttachModifyKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public  string AddKeywordToDomain(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Same nine-value shape as AttachModifyKeyword, but index 5 carries lstrAttributeId
            // instead of a keyword id. Invoke blocks until the reply arrives, and the attribute
            // above renames lintVELTEVIKComId to lintOITComId on the wire.
            object[] results = this.Invoke("AddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrAttributeId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto});
            // Returns the single string reply from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddKeywordToDomain(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Begin form of AddKeywordToDomain, sending the same nine values in the same order.
            return this.BeginInvoke("AddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrAttributeId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddKeywordToDomain(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginAddKeywordToDomain. An error from the call is
            // thrown here.
            object[] results = this.EndInvoke(asyncResult);
            // The reply at index 0 is cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Forwards all nine values with a null user state to the overload that takes one, so
            // the completion carries no caller state.
            this.AddKeywordToDomainAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, lstrAttributeId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }
    }
}
