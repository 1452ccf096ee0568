/*
 * Wraps five operations of a SOAP security web service as synchronous calls: starting a session
 * for a login, validating a logged user, logging out, checking access to a company and fetching a
 * company's database name. Each method packs its arguments into an object array in parameter
 * order, passes it to the inherited SoapHttpClientProtocol.Invoke and casts the first returned
 * object to an XmlNode for the caller to read.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    
    // The OITSecurity web methods the configurator calls and no file of this proxy holds
    // (login: OITNewSession + ValidateLoggedUser; Logout, ValidateCompanyAccess, GetCompanyDatabaseName).
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute fixes the SOAP action and the request and response element names sent on
        /// the wire, which is why they read OITNewSession although the C# method has a different
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/OITNewSession", RequestElementName="OITNewSession", ResponseElementName="OITNewSessionResponse", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)] [return: System.Xml.Serialization.XmlElementAttribute("OITNewSessionResult")]
        public System.Xml.XmlNode VELTEVIKNewSession(string lstr_login, bool Licensed) {
            // Invoke looks this method up by its .NET name to read the attributes above, so this
            // string must match the C# method name, not the wire name, and must change with any
            // rename.
            object[] results = this.Invoke("VELTEVIKNewSession", new object[] {
                        lstr_login,
                        Licensed});
            // With the wrapped literal style the single return value is deserialized into slot 0
            // of the results array.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// No element names are given here, so the request element takes the method name and the
        /// response element takes the method name plus "Response".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ValidateLoggedUser", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ValidateLoggedUser(string AppSessionId, string Usr_pwd) {
            // The array order must follow the parameter order, because Invoke pairs values with
            // parameters by position.
            object[] results = this.Invoke("ValidateLoggedUser", new object[] {
                        AppSessionId,
                        Usr_pwd});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Logout", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Logout(string AppSessionId) {
            object[] results = this.Invoke("Logout", new object[] {
                        AppSessionId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/ValidateCompanyAccess", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ValidateCompanyAccess(string AppSessionId, string Com_nm) {
            object[] results = this.Invoke("ValidateCompanyAccess", new object[] {
                        AppSessionId,
                        Com_nm});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/GetCompanyDatabaseName", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetCompanyDatabaseName(string AppSessionId, int ComId) {
            object[] results = this.Invoke("GetCompanyDatabaseName", new object[] {
                        AppSessionId,
                        ComId});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
