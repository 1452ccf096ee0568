/*
 * Finishes a partial SOAP client proxy built on SoapHttpClientProtocol. Private delegate fields
 * hold the handlers of completion events. Five synchronous session methods each pass their
 * arguments to Invoke and cast the first result to an XmlNode. A completion callback turns the
 * framework's untyped InvokeCompletedEventArgs into a typed argument object before raising its
 * event. The compiler warning for public members without XML documentation is switched off here
 * and back on at the end of the file.
 */
#pragma warning disable 1591

// The rest of the VELTEVIKSecurity proxy: the event lists the other fragments invoke, the events of the
// operation-list and CSV/Excel calls, the end of the class, and the session calls the login uses
// (OITSecurity.asmx: OITNewSession, ValidateLoggedUser, GetLoggedUserId, ValidateCompanyAccess, Logout).
namespace MineNor.VELTEVIKSecurityProxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each field holds the combined handlers for one call's completion and stays null until a
        /// handler is added; the completion callbacks test for that null before raising.
        /// </summary>
        private GetAllowedOperationListForCurrentUserCompletedEventHandler vo;
        private GetAllowedOperationListCompletedEventHandler vp;
        private GetActualOperationListForCurrentUserCompletedEventHandler vq;
        private AllowMoveOperationCompletedEventHandler vr;
        private IsActualOperationEnabledForCurrentUserCompletedEventHandler vs;
        private IsOperationEnabledForCurrentUserCompletedEventHandler vt;
        private DTSMainCSVCompletedEventHandler vu;
        private DTSUpdate_PackageCSVCompletedEventHandler vv;
        private DTSMainEXCELCompletedEventHandler vw;
        private DTSUpdate_PackageEXCELCompletedEventHandler vx;
        private DTSMainCompletedEventHandler vy;
        private DTSDelete_PackageCompletedEventHandler vz;
        private DTSUpdate_PackageCompletedEventHandler wa;
        private DTSCreate_JOBCompletedEventHandler wb;
        private DTSCreate_JOB_ShdCompletedEventHandler wc;
        private DTSRun_JOBCompletedEventHandler wd;
        private DTSCreate_JOB_Step1CompletedEventHandler we;
        private DTSCreate_JOB_Step1MCompletedEventHandler wf;
        private DTSCreate_JOB_Step2CompletedEventHandler wg;
        private DTSCreate_JOB_ServerCompletedEventHandler wh;
        private DTSEnable_JOBCompletedEventHandler wi;
        private DTSDisable_JOBCompletedEventHandler wj;
        private DTSDelete_JOBCompletedEventHandler wk;
        private DeleteFolder_For_EntityCompletedEventHandler wl;
        private CreateModifyFolder_For_EntityCompletedEventHandler wm;
        private CreateModifyFolder_For_AttributeCompletedEventHandler wn;
        private ChangeEntityIdCompletedEventHandler wo;
        private ChangeSubFolderAttributeIdCompletedEventHandler wp;
        private ChangeAttributeIdCompletedEventHandler wq;
        private ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler wr;
        private AttachModifyKeywordCompletedEventHandler ws;
        private AddKeywordToDomainCompletedEventHandler wt;
        private OITInsertFileCompletedEventHandler wu;
        private PrepareEmailListCompletedEventHandler wv;
        private OITInsertEmailCompletedEventHandler ww;
        private OITInsertFileWithCtgKwdCompletedEventHandler wx;

        /// <summary>
        /// These accessors combine and remove handlers on the backing fields with delegate
        /// arithmetic, so a handler added twice runs twice and each remove takes off one copy.
        /// </summary>
        public event GetAllowedOperationListForCurrentUserCompletedEventHandler GetAllowedOperationListForCurrentUserCompleted { add { this.vo += value; } remove { this.vo -= value; } }
        public event GetAllowedOperationListCompletedEventHandler GetAllowedOperationListCompleted { add { this.vp += value; } remove { this.vp -= value; } }
        public event GetActualOperationListForCurrentUserCompletedEventHandler GetActualOperationListForCurrentUserCompleted { add { this.vq += value; } remove { this.vq -= value; } }
        public event AllowMoveOperationCompletedEventHandler AllowMoveOperationCompleted { add { this.vr += value; } remove { this.vr -= value; } }
        public event IsActualOperationEnabledForCurrentUserCompletedEventHandler IsActualOperationEnabledForCurrentUserCompleted { add { this.vs += value; } remove { this.vs -= value; } }
        public event IsOperationEnabledForCurrentUserCompletedEventHandler IsOperationEnabledForCurrentUserCompleted { add { this.vt += value; } remove { this.vt -= value; } }
        public event DTSMainCSVCompletedEventHandler DTSMainCSVCompleted { add { this.vu += value; } remove { this.vu -= value; } }
        public event DTSUpdate_PackageCSVCompletedEventHandler DTSUpdate_PackageCSVCompleted { add { this.vv += value; } remove { this.vv -= value; } }
        public event DTSMainEXCELCompletedEventHandler DTSMainEXCELCompleted { add { this.vw += value; } remove { this.vw -= value; } }
        public event DTSUpdate_PackageEXCELCompletedEventHandler DTSUpdate_PackageEXCELCompleted { add { this.vx += value; } remove { this.vx -= value; } }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITNewSession", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode OITNewSession(string lstr_login, bool Licensed) {
            // Invoke finds this class's method with the given name to read its SOAP attribute,
            // then sends the request and blocks until the reply comes back. The name string and
            // the order of the array must therefore match the method's parameters, and a SOAP
            // fault comes back as a thrown SoapException.
            object[] results = this.Invoke("OITNewSession", new object[] {
                        lstr_login,
                        Licensed});
            // results[0] is the service's return value; these calls have no out parameters, so the
            // array holds just that node.
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ValidateLoggedUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ValidateLoggedUser(string AppSessionId, string Usr_pwd) {
            // Both strings go over the wire in this order, and the call blocks until the service
            // replies.
            object[] results = this.Invoke("ValidateLoggedUser", new object[] {
                        AppSessionId,
                        Usr_pwd});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetLoggedUserId", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetLoggedUserId(string AppSessionId) {
            // Only the session id is sent, and the reply node is returned as is, with no check of
            // its content here.
            object[] results = this.Invoke("GetLoggedUserId", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ValidateCompanyAccess", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ValidateCompanyAccess(string AppSessionId, string Com_nm) {
            // The session id and company name are sent in that order; this method does not look
            // into the returned node, so any decision it carries is left to the caller.
            object[] results = this.Invoke("ValidateCompanyAccess", new object[] {
                        AppSessionId,
                        Com_nm});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Logout", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Logout(string AppSessionId) {
            // Logout is an ordinary blocking call like the others; nothing in the proxy itself is
            // cleared, so the same instance can keep making calls.
            object[] results = this.Invoke("Logout", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <summary>
        /// Runs when an asynchronous OITInsertFileWithCtgKwd call finishes. arg is the framework's
        /// InvokeCompletedEventArgs, whose results, error, cancel flag and user state are copied
        /// into the typed argument object for the handlers in wx.
        /// </summary>
        private void OnOITInsertFileWithCtgKwdOperationCompleted(object arg) {
            // With no handler attached the result is dropped, which avoids calling a null
            // delegate.
            if ((this.wx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.wx(this, new OITInsertFileWithCtgKwdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState) {
            // The base method is protected; this public wrapper lets callers cancel the pending
            // asynchronous call that was started with the same userState object.
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                // Null or empty returns false before the Uri constructor is reached, since it
                // would throw on them.
                return false;
            }
            // A relative or malformed URL makes this constructor throw UriFormatException rather
            // than return false.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
