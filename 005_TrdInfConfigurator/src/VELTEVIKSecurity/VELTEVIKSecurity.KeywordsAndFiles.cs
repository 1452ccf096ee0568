/*
 * Wraps five remote SOAP operations, each callable in three styles that share one wire format. The
 * blocking method packs its arguments into an object array in declared order and calls Invoke. The
 * Begin/End pair splits that same call around an IAsyncResult. The event-style Async overloads
 * call InvokeAsync, then route the finished call through a private handler that wraps the results
 * in a typed completed-args object and passes it to a delegate field. Each operation's completion
 * callback is created on first use and cached, and a localhost URL check sits at the end.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;

    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// EndInvoke blocks until the call started by the matching Begin method has finished, and
        /// rethrows any fault or transport error from it. Element 0 of the results holds the
        /// operation's return value.
        /// </summary>
        public string EndAttachModifyKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Passes null as userState; use the other overload when concurrent calls must be told
        /// apart or one must be cancelled.
        /// </summary>
        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            this.AttachModifyKeywordAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }

        public void AttachModifyKeywordAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            // The callback is built once and stored in the field, so every later call reuses the
            // same delegate instead of creating a new one.
            if ((this.AttachModifyKeywordOperationCompleted == null)) {
                this.AttachModifyKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachModifyKeywordOperationCompleted);
            }
            // Invoke looks this name up as a method of this proxy class and reads the SOAP
            // attribute on that method, so a mismatch makes the call fail at runtime.
            string methodName = "AttachModifyKeyword";
            // One slot per parameter. The array is matched to the operation's parameters by
            // position, so indexes must follow the declared order; for example, index 8 carries
            // IsAuto.
            object[] inParams = new object[9];
            inParams[0] = CertificationKey;
            inParams[1] = PullId;
            inParams[2] = lintVELTEVIKComId;
            inParams[3] = loginusr_id;
            inParams[4] = EntityId;
            inParams[5] = lstrKeywordId;
            inParams[6] = lstrCategoryValue;
            inParams[7] = lstrKeywordValue;
            inParams[8] = IsAuto;
            // Returns at once. When the call ends, the cached callback runs with an
            // InvokeCompletedEventArgs that carries userState, which lets the handler and
            // CancelAsync identify this call.
            this.InvokeAsync(methodName, inParams, this.AttachModifyKeywordOperationCompleted, userState);
        }

        private void OnAttachModifyKeywordOperationCompleted(object arg) {
            // If bm is null, the finished call, including any error it carries, is dropped without
            // notice.
            if ((this.bm != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
                // what arrives.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged, so a receiver
                // should check Error and Cancelled before using the result.
                this.bm(this, new AttachModifyKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal style sends one request element named after the operation, with one
        /// child element per parameter. The lintVELTEVIKComId value goes out under the element name
        /// lintOITComId set by its XmlElementAttribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/AddKeywordToDomain", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddKeywordToDomain(string CertificationKey, int PullId, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            // Blocks until the response arrives and throws on a SOAP fault or transport error. The
            // array order must match the parameter list, because the values are serialized by
            // position.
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
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback fires on completion, and
        /// EndAddKeywordToDomain must then be called with the returned IAsyncResult to get the
        /// string or the exception.
        /// </summary>
        public System.IAsyncResult BeginAddKeywordToDomain(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, System.AsyncCallback callback, object asyncState) {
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
        
        /// <summary>
        /// Blocks if the call has not finished yet, and rethrows any error raised during it.
        /// </summary>
        public string EndAddKeywordToDomain(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same as the overload below, with a null userState.
        /// </summary>
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto) {
            this.AddKeywordToDomainAsync(CertificationKey, PullId, lintVELTEVIKComId, loginusr_id, EntityId, lstrAttributeId, lstrCategoryValue, lstrKeywordValue, IsAuto, null);
        }
        
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            // Cached on first use, like the other completion callbacks in this class.
            if ((this.AddKeywordToDomainOperationCompleted == null)) {
                this.AddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKeywordToDomainOperationCompleted);
            }
            // The argument array is built inline here. Its content and order are the same as in
            // the blocking call, so the request on the wire is identical.
            this.InvokeAsync("AddKeywordToDomain", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        EntityId,
                        lstrAttributeId,
                        lstrCategoryValue,
                        lstrKeywordValue,
                        IsAuto}, this.AddKeywordToDomainOperationCompleted, userState);
        }
        
        private void OnAddKeywordToDomainOperationCompleted(object arg) {
            // With no delegate in bn, the result or error of this call is discarded.
            if ((this.bn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bn(this, new AddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The SOAP action and the request, response and result element names all use the OIT
        /// prefix, while the C# method uses VELTEVIK. Two id parameters are likewise renamed on the
        /// wire, so callers see only the C# names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFile", RequestElementName="OITInsertFile", ResponseElementName="OITInsertFileResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITInsertFileResult")]
        public string VELTEVIKInsertFile(string CertificationKey, int loginusr_id, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, [System.Xml.Serialization.XmlElementAttribute("lintOITRecId")] int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto) {
            // The string given to Invoke is the C# method name, not the wire name OITInsertFile.
            // The proxy takes the wire names from this method's attributes, so this string must
            // track the C# name.
            object[] results = this.Invoke("VELTEVIKInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the file insert without blocking. The result comes back only through
        /// EndVELTEVIKInsertFile.
        /// </summary>
        public System.IAsyncResult BeginVELTEVIKInsertFile(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VELTEVIKInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string from element 0 once the call is done, or throws the error the call
        /// raised.
        /// </summary>
        public string EndVELTEVIKInsertFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void VELTEVIKInsertFileAsync(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto) {
            this.VELTEVIKInsertFileAsync(CertificationKey, loginusr_id, lintVELTEVIKComId, lintVELTEVIKRecId, lstrFileNmPath, lstrFileDesc, IsAuto, null);
        }
        
        public void VELTEVIKInsertFileAsync(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto, object userState) {
            // Created once and kept for every later insert through this proxy instance.
            if ((this.VELTEVIKInsertFileOperationCompleted == null)) {
                this.VELTEVIKInsertFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKInsertFileOperationCompleted);
            }
            // Seven values in the same order as the blocking method. The wire renaming of the two
            // id parameters comes from the attributes on the blocking method.
            this.InvokeAsync("VELTEVIKInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto}, this.VELTEVIKInsertFileOperationCompleted, userState);
        }
        
        private void OnVELTEVIKInsertFileOperationCompleted(object arg) {
            // The typed args are built only when bo holds a delegate.
            if ((this.bo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bo(this, new VELTEVIKInsertFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same wire renaming as VELTEVIKInsertFile. The extra ldsCtgKwd is a DataSet,
        /// which the XML serializer writes into the request as schema plus data, so its size grows
        /// with its rows.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFileWithCtgKwd", RequestElementName="OITInsertFileWithCtgKwd", ResponseElementName="OITInsertFileWithCtgKwdResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITInsertFileWithCtgKwdResult")]
        public string VELTEVIKInsertFileWithCtgKwd(string CertificationKey, int loginusr_id, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, [System.Xml.Serialization.XmlElementAttribute("lintOITRecId")] int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto) {
            // ldsCtgKwd sits at index 6, between the file description and IsAuto, to follow the
            // declared order.
            object[] results = this.Invoke("VELTEVIKInsertFileWithCtgKwd", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        ldsCtgKwd,
                        IsAuto});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginVELTEVIKInsertFileWithCtgKwd(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto, System.AsyncCallback callback, object asyncState) {
            // Same eight values and order as the blocking call, plus the callback and the state
            // object that IAsyncResult.AsyncState returns later.
            return this.BeginInvoke("VELTEVIKInsertFileWithCtgKwd", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        ldsCtgKwd,
                        IsAuto}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginVELTEVIKInsertFileWithCtgKwd; EndInvoke blocks
        /// until that call completes.
        /// </summary>
        public string EndVELTEVIKInsertFileWithCtgKwd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void VELTEVIKInsertFileWithCtgKwdAsync(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto) {
            // Convenience overload with a null userState.
            this.VELTEVIKInsertFileWithCtgKwdAsync(CertificationKey, loginusr_id, lintVELTEVIKComId, lintVELTEVIKRecId, lstrFileNmPath, lstrFileDesc, ldsCtgKwd, IsAuto, null);
        }
        
        public void VELTEVIKInsertFileWithCtgKwdAsync(string CertificationKey, int loginusr_id, int lintVELTEVIKComId, int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto, object userState) {
            // Cached on first use so repeated inserts share one delegate.
            if ((this.VELTEVIKInsertFileWithCtgKwdOperationCompleted == null)) {
                this.VELTEVIKInsertFileWithCtgKwdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVELTEVIKInsertFileWithCtgKwdOperationCompleted);
            }
            // The DataSet travels by reference to the serializer, so changing it before the
            // request is written may change what is sent.
            this.InvokeAsync("VELTEVIKInsertFileWithCtgKwd", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        ldsCtgKwd,
                        IsAuto}, this.VELTEVIKInsertFileWithCtgKwdOperationCompleted, userState);
        }
        
        private void OnVELTEVIKInsertFileWithCtgKwdOperationCompleted(object arg) {
            // If bp is null, the result and any error are dropped.
            if ((this.bp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bp(this, new VELTEVIKInsertFileWithCtgKwdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the response's result element as a raw XmlNode rather than a typed object, so
        /// callers must read the XML themselves.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetOperationList", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetOperationList(int Com_id, int Usr_id, int Fldr_id) {
            // Only three integers are sent. Unlike the other operations in this class, no
            // certification key is passed.
            object[] results = this.Invoke("GetOperationList", new object[] {
                        Com_id,
                        Usr_id,
                        Fldr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Starts the query without blocking; pair it with EndGetOperationList.
        /// </summary>
        public System.IAsyncResult BeginGetOperationList(int Com_id, int Usr_id, int Fldr_id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOperationList", new object[] {
                        Com_id,
                        Usr_id,
                        Fldr_id}, callback, asyncState);
        }
        
        /// <summary>
        /// Yields the result node, or throws what the call raised.
        /// </summary>
        public System.Xml.XmlNode EndGetOperationList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void GetOperationListAsync(int Com_id, int Usr_id, int Fldr_id) {
            this.GetOperationListAsync(Com_id, Usr_id, Fldr_id, null);
        }
        
        public void GetOperationListAsync(int Com_id, int Usr_id, int Fldr_id, object userState) {
            // Cached on first use, like the other completion callbacks.
            if ((this.GetOperationListOperationCompleted == null)) {
                this.GetOperationListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOperationListOperationCompleted);
            }
            // Same three values and order as the blocking query.
            this.InvokeAsync("GetOperationList", new object[] {
                        Com_id,
                        Usr_id,
                        Fldr_id}, this.GetOperationListOperationCompleted, userState);
        }
        
        private void OnGetOperationListOperationCompleted(object arg) {
            // The XmlNode result reaches the receiver only when bq holds a delegate.
            if ((this.bq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bq(this, new GetOperationListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Hides the base method with new and only forwards to it. The pending InvokeAsync call
        /// started with this userState is stopped, and its completion then reports Cancelled as
        /// true.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Returns true only for an absolute URL whose host is localhost, compared ignoring case,
        /// on a port of 1024 or above.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty input short-circuits to false before parsing, because the Uri
            // constructor would otherwise throw.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed non-empty string makes this constructor throw
            // UriFormatException instead of returning false.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
