#pragma warning disable 1591

namespace MineNor.VELTEVIKSecurityProxy {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the entity-folder operation without blocking and returns at once; the result
        /// arrives later through the completion method below. userState comes back unchanged in the
        /// completion args, which lets a caller with several calls in flight match replies to
        /// requests. The library keys outstanding calls on this value, so concurrent calls need
        /// distinct userState objects.
        /// </summary>
        public void CreateModifyFolder_For_EntityAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // The callback is created only on the first asynchronous call of this operation and
            // stored in a field, so every later call reuses the same delegate instead of
            // allocating a new one.
            if ((this.CreateModifyFolder_For_EntityOperationCompleted == null)) {
                this.CreateModifyFolder_For_EntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_EntityOperationCompleted);
            }
            // The name string must match the name of a method of this class that carries the SOAP
            // attribute, because the library takes the action and namespaces from it. The array
            // must follow the parameter order. With wrapped literal style, each value becomes a
            // child element named after its parameter, so reordering or renaming parameters
            // changes the request the server receives.
            this.InvokeAsync("CreateModifyFolder_For_Entity", new object[] {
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
                        IsAuto}, this.CreateModifyFolder_For_EntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous entity-folder call ends, whether it succeeded, failed or was
        /// cancelled. The library hands over an InvokeCompletedEventArgs typed as object, hence the
        /// cast below.
        /// </summary>
        private void OnCreateModifyFolder_For_EntityOperationCompleted(object arg) {
            // When wm is null the completion is discarded, including any Error, and the caller
            // hears nothing about the outcome.
            if ((this.wm != null)) {
                // The cast relies on the library always passing InvokeCompletedEventArgs to
                // callbacks registered through InvokeAsync; a different type would throw
                // InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass unchanged into the
                // operation-specific args, and wm is called with this client instance as the first
                // argument.
                this.wm(this, new CreateModifyFolder_For_EntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute supplies the SOAPAction header and the request and response namespaces.
        /// Literal use with wrapped parameters means the body holds one element named after the
        /// operation, with a child element for each argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/CreateModifyFolder_For_Attribute", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateModifyFolder_For_Attribute(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            // Blocks the calling thread until the server replies or the request fails. A SOAP
            // fault from the server surfaces as a SoapException and transport failures as a
            // WebException, so the return below runs only after a successful reply.
            object[] results = this.Invoke("CreateModifyFolder_For_Attribute", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        lstrAttributeIdPath,
                        lstrAttributeValuePath,
                        lintFolderColor,
                        lbolMarkAsKeyword,
                        IsAuto});
            // The operation's return value sits at index zero of the results array. The cast gives
            // null if the reply carries no value and throws InvalidCastException if the value is
            // not a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that forwards every argument and adds null as userState. Two overlapping calls
        /// made through it therefore share the same state key.
        /// </summary>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto) {
            this.CreateModifyFolder_For_AttributeAsync(CertificationKey, PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, lstrAttributeIdPath, lstrAttributeValuePath, lintFolderColor, lbolMarkAsKeyword, IsAuto, null);
        }
        
        /// <summary>
        /// Same flow as the entity-folder call, but with attribute id and value paths in place of a
        /// folder name and template id. Completion goes through
        /// OnCreateModifyFolder_For_AttributeOperationCompleted.
        /// </summary>
        public void CreateModifyFolder_For_AttributeAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, int lintParentRecId, string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath, int lintFolderColor, bool lbolMarkAsKeyword, bool IsAuto, object userState) {
            // The delegate is built lazily here as well; the null check keeps one callback
            // instance per operation for the life of the client.
            if ((this.CreateModifyFolder_For_AttributeOperationCompleted == null)) {
                this.CreateModifyFolder_For_AttributeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateModifyFolder_For_AttributeOperationCompleted);
            }
            // The eleven values are listed in the same order as the blocking
            // CreateModifyFolder_For_Attribute parameters. The library serializes them using that
            // method's metadata, so the two lists must stay aligned.
            this.InvokeAsync("CreateModifyFolder_For_Attribute", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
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
        /// Forwards the attribute-folder result to wn when it is set. Otherwise the outcome,
        /// including a failure, is dropped.
        /// </summary>
        private void OnCreateModifyFolder_For_AttributeOperationCompleted(object arg) {
            if ((this.wn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wn(this, new CreateModifyFolder_For_AttributeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Seven arguments go out under this action. EntityIdOld and EntityIdNew are both strings,
        /// so swapping them still compiles and would send the ids reversed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeEntityId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeEntityId(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            // The array order mirrors the parameter list exactly. For example, ChangeEntityId(key,
            // 7, 3, 12, "A1", "B2", true) sends key, 7, 3, 12, "A1", "B2", true as seven child
            // elements in that sequence.
            object[] results = this.Invoke("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto});
            // Returns the server's string reply, or null if the reply element is empty. Server
            // faults never reach this line because Invoke throws first.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload below with null as userState. ChangeEntityIdAsync(key, 7, 3,
        /// 12, "A1", "B2", true) becomes the same call with a trailing null.
        /// </summary>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto) {
            this.ChangeEntityIdAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityIdOld, EntityIdNew, IsAuto, null);
        }
        
        /// <summary>
        /// Queues the id change and returns immediately. The reply is delivered later via
        /// OnChangeEntityIdOperationCompleted, normally on the synchronization context that was
        /// current when this method ran.
        /// </summary>
        public void ChangeEntityIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityIdOld, string EntityIdNew, bool IsAuto, object userState) {
            if ((this.ChangeEntityIdOperationCompleted == null)) {
                this.ChangeEntityIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeEntityIdOperationCompleted);
            }
            this.InvokeAsync("ChangeEntityId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityIdOld,
                        EntityIdNew,
                        IsAuto}, this.ChangeEntityIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the entity-id change to wo. A null wo means the completion, and any error in it,
        /// is not surfaced anywhere.
        /// </summary>
        private void OnChangeEntityIdOperationCompleted(object arg) {
            if ((this.wo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wo(this, new ChangeEntityIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike ChangeEntityId and ChangeAttributeId, this operation takes no IsAuto flag. Its
        /// request has exactly seven child elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeSubFolderAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeSubFolderAttributeId(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            // The old and new attribute ids follow EntityId in this order, and the server reads
            // them by element name.
            object[] results = this.Invoke("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew});
            // The first result slot holds the string answer; a missing value yields null rather
            // than an exception.
            return ((string)(results[0]));
        }
        
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew) {
            this.ChangeSubFolderAttributeIdAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityId, AttributeIdOld, AttributeIdNew, null);
        }
        
        /// <summary>
        /// Asynchronous form of the sub-folder attribute change. userState travels with the request
        /// and returns in the completion args.
        /// </summary>
        public void ChangeSubFolderAttributeIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string AttributeIdOld, string AttributeIdNew, object userState) {
            if ((this.ChangeSubFolderAttributeIdOperationCompleted == null)) {
                this.ChangeSubFolderAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeSubFolderAttributeIdOperationCompleted);
            }
            this.InvokeAsync("ChangeSubFolderAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        AttributeIdOld,
                        AttributeIdNew}, this.ChangeSubFolderAttributeIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the sub-folder attribute result to wp when it is non-null.
        /// </summary>
        private void OnChangeSubFolderAttributeIdOperationCompleted(object arg) {
            if ((this.wp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wp(this, new ChangeSubFolderAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as ChangeEntityId plus a Category string between EntityId and the old and new
        /// attribute ids, nine arguments in all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeAttributeId(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            // Category is the sixth value. Moving it would shift it into another element name only
            // if the parameter name moved too; the wrapped style binds by name, not by position on
            // the wire.
            object[] results = this.Invoke("ChangeAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        IsAuto});
            // Casts the single return value to string; a null reply passes through as null.
            return ((string)(results[0]));
        }
        
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto) {
            this.ChangeAttributeIdAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, IsAuto, null);
        }
        
        /// <summary>
        /// Non-blocking attribute-id change. The completion callback field is shared by every call
        /// of this operation on this client instance.
        /// </summary>
        public void ChangeAttributeIdAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, bool IsAuto, object userState) {
            if ((this.ChangeAttributeIdOperationCompleted == null)) {
                this.ChangeAttributeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdOperationCompleted);
            }
            this.InvokeAsync("ChangeAttributeId", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        IsAuto}, this.ChangeAttributeIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the attribute-id change completion to wq. The args are passed through without
        /// reading Error or Cancelled here.
        /// </summary>
        private void OnChangeAttributeIdOperationCompleted(object arg) {
            if ((this.wq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wq(this, new ChangeAttributeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Extends ChangeAttributeId with a Keyword string placed just before IsAuto, giving ten
        /// arguments sent in one request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ChangeAttributeIdAndAddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            // Keyword is the ninth value, between AttributeIdNew and IsAuto, matching the declared
            // parameter order.
            object[] results = this.Invoke("ChangeAttributeIdAndAddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        Keyword,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto) {
            this.ChangeAttributeIdAndAddKeywordToDomainAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, Keyword, IsAuto, null);
        }
        
        /// <summary>
        /// Queues the combined id change and keyword add as one remote call. Its callback field is
        /// initialised only once.
        /// </summary>
        public void ChangeAttributeIdAndAddKeywordToDomainAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string Category, string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto, object userState) {
            if ((this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted == null)) {
                this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted);
            }
            this.InvokeAsync("ChangeAttributeIdAndAddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        Category,
                        AttributeIdOld,
                        AttributeIdNew,
                        Keyword,
                        IsAuto}, this.ChangeAttributeIdAndAddKeywordToDomainOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the combined operation's outcome to wr if it is set; otherwise the result is
        /// discarded.
        /// </summary>
        private void OnChangeAttributeIdAndAddKeywordToDomainOperationCompleted(object arg) {
            if ((this.wr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wr(this, new ChangeAttributeIdAndAddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a keyword id together with a category value and a keyword value for one entity.
        /// The three strings share a type, so their order is only checked by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AttachModifyKeyword", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AttachModifyKeyword(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // The nine values are packed in the declared order, with IsAuto last.
            object[] results = this.Invoke("AttachModifyKeyword", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        lstrKeywordId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            this.AttachModifyKeywordAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }
        
        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            if ((this.AttachModifyKeywordOperationCompleted == null)) {
                this.AttachModifyKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachModifyKeywordOperationCompleted);
            }
            this.InvokeAsync("AttachModifyKeyword", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        lstrKeywordId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, this.AttachModifyKeywordOperationCompleted, userState);
        }
        
        private void OnAttachModifyKeywordOperationCompleted(object arg) {
            if ((this.ws != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ws(this, new AttachModifyKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Parameters match AttachModifyKeyword except that lstrAttributeId replaces lstrKeywordId.
        /// That changes the element name the server reads.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddKeywordToDomain(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // lstrAttributeId travels as the sixth element, under its own parameter name.
            object[] results = this.Invoke("AddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        lstrAttributeId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            this.AddKeywordToDomainAsync(CertificationKey, PullId, lintOITComId, loginusr_id, EntityId, lstrAttributeId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }
        
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintOITComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            if ((this.AddKeywordToDomainOperationCompleted == null)) {
                this.AddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKeywordToDomainOperationCompleted);
            }
            this.InvokeAsync("AddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintOITComId,
                        loginusr_id,
                        EntityId,
                        lstrAttributeId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, this.AddKeywordToDomainOperationCompleted, userState);
        }
        
        private void OnAddKeywordToDomainOperationCompleted(object arg) {
            if ((this.wt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wt(this, new AddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the folder and id operations, this call has no PullId, and loginusr_id comes
        /// before lintOITComId. Both are int, so swapping them at a call site compiles and sends
        /// the values under the wrong element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFile", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OITInsertFile(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto) {
            // The array keeps the file operation's own order: key, user id, the two ints named
            // lintOITComId and lintOITRecId, then path, description and IsAuto.
            object[] results = this.Invoke("OITInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        public void OITInsertFileAsync(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto) {
            this.OITInsertFileAsync(CertificationKey, loginusr_id, lintOITComId, lintOITRecId, lstrFileNmPath, lstrFileDesc, IsAuto, null);
        }
        
        /// <summary>
        /// Non-blocking file insert; the same integer-order caution applies to callers of this
        /// overload.
        /// </summary>
        public void OITInsertFileAsync(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto, object userState) {
            if ((this.OITInsertFileOperationCompleted == null)) {
                this.OITInsertFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOITInsertFileOperationCompleted);
            }
            this.InvokeAsync("OITInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto}, this.OITInsertFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the file-insert completion to wu only when it is set.
        /// </summary>
        private void OnOITInsertFileOperationCompleted(object arg) {
            if ((this.wu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wu(this, new OITInsertFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here that returns an array. It sends the string array id as a
        /// repeated element and reads a string array back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/PrepareEmailList", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] PrepareEmailList(string CertificationKey, int loginusr_id, int UsrEmlAc_id, string[] id) {
            // Four values are sent. The array is serialized element by element, so an empty array
            // produces an empty wrapper element.
            object[] results = this.Invoke("PrepareEmailList", new object[] {
                        CertificationKey,
                        loginusr_id,
                        UsrEmlAc_id,
                        id});
            // Casts the first result to string[]. A reply with no array yields null, and callers
            // must check for it before indexing.
            return ((string[])(results[0]));
        }
        
        public void PrepareEmailListAsync(string CertificationKey, int loginusr_id, int UsrEmlAc_id, string[] id) {
            this.PrepareEmailListAsync(CertificationKey, loginusr_id, UsrEmlAc_id, id, null);
        }
        
        /// <summary>
        /// Asynchronous list preparation; the array reference is captured in the argument list when
        /// this method runs.
        /// </summary>
        public void PrepareEmailListAsync(string CertificationKey, int loginusr_id, int UsrEmlAc_id, string[] id, object userState) {
            if ((this.PrepareEmailListOperationCompleted == null)) {
                this.PrepareEmailListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareEmailListOperationCompleted);
            }
            this.InvokeAsync("PrepareEmailList", new object[] {
                        CertificationKey,
                        loginusr_id,
                        UsrEmlAc_id,
                        id}, this.PrepareEmailListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the e-mail list result to wv; without a value there, the returned array is never
        /// seen.
        /// </summary>
        private void OnPrepareEmailListOperationCompleted(object arg) {
            if ((this.wv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wv(this, new PrepareEmailListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// lintOITComId and lintOITRecId are nullable and marked IsNullable, so null goes out as an
        /// element flagged xsi:nil rather than being left out, and a value goes out as a plain
        /// number. Here id is a single string, not an array as in PrepareEmailList.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertEmail", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OITInsertEmail(string CertificationKey, int loginusr_id, int UsrEmlAc_id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> lintOITComId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> lintOITRecId, string lstrFileNmPath, string lstrFileDesc, string id, bool IsAuto) {
            // Null nullable values stay null inside the object array, and the serializer turns
            // them into nil elements using the attributes declared on this method.
            object[] results = this.Invoke("OITInsertEmail", new object[] {
                        CertificationKey,
                        loginusr_id,
                        UsrEmlAc_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        id,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// These overloads carry no XmlElement attributes, but the nil handling still applies:
        /// InvokeAsync serializes by the blocking OITInsertEmail method's metadata, looked up by
        /// the name string.
        /// </summary>
        public void OITInsertEmailAsync(string CertificationKey, int loginusr_id, int UsrEmlAc_id, System.Nullable<int> lintOITComId, System.Nullable<int> lintOITRecId, string lstrFileNmPath, string lstrFileDesc, string id, bool IsAuto) {
            this.OITInsertEmailAsync(CertificationKey, loginusr_id, UsrEmlAc_id, lintOITComId, lintOITRecId, lstrFileNmPath, lstrFileDesc, id, IsAuto, null);
        }
        
        public void OITInsertEmailAsync(string CertificationKey, int loginusr_id, int UsrEmlAc_id, System.Nullable<int> lintOITComId, System.Nullable<int> lintOITRecId, string lstrFileNmPath, string lstrFileDesc, string id, bool IsAuto, object userState) {
            if ((this.OITInsertEmailOperationCompleted == null)) {
                this.OITInsertEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOITInsertEmailOperationCompleted);
            }
            this.InvokeAsync("OITInsertEmail", new object[] {
                        CertificationKey,
                        loginusr_id,
                        UsrEmlAc_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        id,
                        IsAuto}, this.OITInsertEmailOperationCompleted, userState);
        }
        
        private void OnOITInsertEmailOperationCompleted(object arg) {
            if ((this.ww != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ww(this, new OITInsertEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a DataSet argument to the file insert. The whole set, with its tables and rows, is
        /// written into the request body as XML, so its size sets the size of the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFileWithCtgKwd", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OITInsertFileWithCtgKwd(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto) {
            // ldsCtgKwd is the seventh value, placed between the description and IsAuto as in the
            // signature.
            object[] results = this.Invoke("OITInsertFileWithCtgKwd", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        ldsCtgKwd,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Shorthand passing null as userState; the DataSet is sent as it stands when the request
        /// is serialized.
        /// </summary>
        public void OITInsertFileWithCtgKwdAsync(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto) {
            this.OITInsertFileWithCtgKwdAsync(CertificationKey, loginusr_id, lintOITComId, lintOITRecId, lstrFileNmPath, lstrFileDesc, ldsCtgKwd, IsAuto, null);
        }
        
        /// <summary>
        /// Builds the callback for this operation on its first asynchronous use, then queues the
        /// call.
        /// </summary>
        public void OITInsertFileWithCtgKwdAsync(string CertificationKey, int loginusr_id, int lintOITComId, int lintOITRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto, object userState) {
            if ((this.OITInsertFileWithCtgKwdOperationCompleted == null)) {
                this.OITInsertFileWithCtgKwdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOITInsertFileWithCtgKwdOperationCompleted);
            }
            // The eight values follow the blocking method's parameter order. The DataSet reference
            // is only read when the library serializes the request, so changing the set before the
            // call completes may affect what is sent.
            this.InvokeAsync("OITInsertFileWithCtgKwd", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintOITComId,
                        lintOITRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        ldsCtgKwd,
                        IsAuto}, this.OITInsertFileWithCtgKwdOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
