/*
 * Part of a SOAP client proxy. It sends the two file-insert calls synchronously, starts the
 * keyword call asynchronously, and turns the framework's completion callbacks into typed completed
 * events. Synchronous calls go through Invoke, which sends the argument array in parameter order
 * and returns the response values. AddKeywordToDomainAsync gives InvokeAsync a callback that later
 * runs OnAddKeywordToDomainOperationCompleted. The callback delegate is created on the first async
 * call and kept in a field, so later calls reuse it. IsLocalFileSystemWebService is a URL test
 * that reads no field.
 */
namespace MonitoringService.VELTEVIKSecurity {
    
    // Members the other files of this proxy call or its callers use and no file holds
    // (written as 005's VELTEVIKSecurity.KeywordsAndFiles.cs has them, with the server's names).
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when a Logout started through InvokeAsync finishes. arg is the
        /// InvokeCompletedEventArgs the framework supplies, and its results, error, cancel flag and
        /// user state are passed into a LogoutCompletedEventArgs. With no subscriber on
        /// LogoutCompleted the reply is dropped.
        /// </summary>
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new LogoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// userState comes back as UserState in the completed event args, so a caller can tell
        /// overlapping calls apart.
        /// </summary>
        public void AddKeywordToDomainAsync(string CertificationKey, int PullId, int lintVELTEVIKComId, int loginusr_id, string EntityId, string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto, object userState) {
            // The callback is built on the first call and reused for every later one.
            if ((this.AddKeywordToDomainOperationCompleted == null)) {
                this.AddKeywordToDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKeywordToDomainOperationCompleted);
            }
            // The array order must match the web method's parameter order, because InvokeAsync
            // sends arguments by position. The method returns at once and the reply arrives
            // through the callback.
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
            // The completed args are built only when bt is non-null; otherwise the finished call's
            // reply is discarded.
            if ((this.bt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bt(this, new AddKeywordToDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute maps this method to the server's OITInsertFile operation and element
        /// names. The XmlElement attributes on two parameters send them as lintOITComId and
        /// lintOITRecId, so the .NET names can differ from the names on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFile", RequestElementName="OITInsertFile", ResponseElementName="OITInsertFileResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITInsertFileResult")]
        public string VELTEVIKInsertFile(string CertificationKey, int loginusr_id, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, [System.Xml.Serialization.XmlElementAttribute("lintOITRecId")] int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, bool IsAuto) {
            // Invoke takes this proxy method's own name, not the SOAP operation name, and blocks
            // until the response or a SoapException arrives.
            object[] results = this.Invoke("VELTEVIKInsertFile", new object[] {
                        CertificationKey,
                        loginusr_id,
                        lintVELTEVIKComId,
                        lintVELTEVIKRecId,
                        lstrFileNmPath,
                        lstrFileDesc,
                        IsAuto});
            // results[0] holds the OITInsertFileResult element, cast to string.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITInsertFileWithCtgKwd", RequestElementName="OITInsertFileWithCtgKwd", ResponseElementName="OITInsertFileWithCtgKwdResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITInsertFileWithCtgKwdResult")]
        public string VELTEVIKInsertFileWithCtgKwd(string CertificationKey, int loginusr_id, [System.Xml.Serialization.XmlElementAttribute("lintOITComId")] int lintVELTEVIKComId, [System.Xml.Serialization.XmlElementAttribute("lintOITRecId")] int lintVELTEVIKRecId, string lstrFileNmPath, string lstrFileDesc, System.Data.DataSet ldsCtgKwd, bool IsAuto) {
            // Same as VELTEVIKInsertFile, except that ldsCtgKwd is serialized as a DataSet in the
            // request, placed between the description and IsAuto.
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
        
        /// <summary>
        /// Returns true only for a host of localhost, in any letter case, on port 1024 or higher. A
        /// localhost URL on port 8080 gives true, while the same host on default port 80 gives
        /// false. Null or empty gives false without parsing. A relative or malformed string makes
        /// the Uri constructor throw UriFormatException.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
