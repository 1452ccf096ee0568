namespace MineNor.VELTEVIKAdmProxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VELTEVIKAdmSoap", Namespace="http://nordetra.com.au/")]
    public class VELTEVIKAdm : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public VELTEVIKAdm() {
            this.Url = global::MineNor.Properties.Settings.Default.MineNor_VELTEVIKAdmProxy_VELTEVIKAdm;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Com_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Com_GetDataByPk(int Com_id) {
            object[] results = this.Invoke("Com_GetDataByPk", new object[] {
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Usr_GetAccessibleCompanies", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Usr_GetAccessibleCompanies(int Usr_id) {
            object[] results = this.Invoke("Usr_GetAccessibleCompanies", new object[] {
                        Usr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
