namespace MineNor.VELTEVIKCmnProxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VELTEVIKCmnSoap", Namespace="http://nordetra.com.au/")]
    public class VELTEVIKCmn : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public VELTEVIKCmn() {
            this.Url = global::MineNor.Properties.Settings.Default.MineNor_VELTEVIKCmnProxy_VELTEVIKCmn;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Datatype_GetDataEligibleForDmn", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Datatype_GetDataEligibleForDmn(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Datatype_GetDataEligibleForDmn", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Datatype_GetDataEligibleForAtr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Datatype_GetDataEligibleForAtr(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Datatype_GetDataEligibleForAtr", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_IsExisting", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_IsExisting(string AppSessionId, int Com_id, int Dmn_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Dmn_IsExisting", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_IsReferredByAnyAtr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_IsReferredByAnyAtr(string AppSessionId, int Com_id, int Dmn_id) {
            object[] results = this.Invoke("Dmn_IsReferredByAnyAtr", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_IsReferredByAnyMandAtr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_IsReferredByAnyMandAtr(string AppSessionId, int Com_id, int Dmn_id) {
            object[] results = this.Invoke("Dmn_IsReferredByAnyMandAtr", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_GetDmnval", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_GetDmnval(string AppSessionId, int Com_id, int Dmn_id) {
            object[] results = this.Invoke("Dmn_GetDmnval", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_GetData", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_GetData(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Dmn_GetData", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_GetUsrData", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_GetUsrData(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Dmn_GetUsrData", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_GetDataByPk(string AppSessionId, int Com_id, int Dmn_id) {
            object[] results = this.Invoke("Dmn_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_GetDataByWhere", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition) {
            object[] results = this.Invoke("Dmn_GetDataByWhere", new object[] {
                        AppSessionId,
                        Com_id,
                        whereCondition});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_InsertUpdateRecordWithDetails", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_InsertUpdateRecordWithDetails(string AppSessionId, int Com_id, ref nordetraCompany.TCmnDmnDataTable dataTableDmn, nordetraCompany.TCmnDmnvalDataTable dataTableDmnval) {
            object[] results = this.Invoke("Dmn_InsertUpdateRecordWithDetails", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDmn,
                        dataTableDmnval});
            dataTableDmn = ((nordetraCompany.TCmnDmnDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_DeleteRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_DeleteRecord(string AppSessionId, int Com_id, int Dmn_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Dmn_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Dmn_Export", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Dmn_Export(string AppSessionId, int Com_id, int Com_id_from, int[] listDmn_id) {
            object[] results = this.Invoke("Dmn_Export", new object[] {
                        AppSessionId,
                        Com_id,
                        Com_id_from,
                        listDmn_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
