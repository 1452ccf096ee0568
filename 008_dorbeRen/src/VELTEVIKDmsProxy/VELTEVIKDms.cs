#pragma warning disable 1591

namespace dorbeRen.VELTEVIKDmsProxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VELTEVIKDmsSoap", Namespace="http://nordetra.com.au/")]
    public class VELTEVIKDms : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback DoctypeArch_InsertUpdateRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeArch_DeleteRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeArch_GetDataByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeArch_GetDataByDoctypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DummyToExportSchemaOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_DisassociateDoctypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_AssociateDoctypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_GetFldrProspectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_GetAssociatedDoctypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_GetActiveSiblingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_QuickFindOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_SearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback Fldr_GetActiveChildrenByParentForUsrOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_IsExistingOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_IsReferredByAnyDoctypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_IsReferredByAnyDocOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_IsReferredByAnyArchExprOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_GetDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_GetDataByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_GetDataByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_GetDataByWhereOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_ExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_InsertUpdateRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Atr_DeleteRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_IsExistingOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_InsertUpdateRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_UpdateDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_DeleteRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetLastOrderNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDoctypeProspectOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDoctypeAtrOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDoctypeArchOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDataByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDataByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_GetDataByWhereOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_IsReferredByAnyFldrOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_IsReferredByAnyDocOperationCompleted;
        
        private System.Threading.SendOrPostCallback Doctype_ExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoArchiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopArchiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_InsertUpdateRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_DeleteRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_GetDataByPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_IsReferredByAnyDocOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_IsReferredByArchExprOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_IsReferredByNamingExprOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoctypeAtr_IsReferredByValExprOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public VELTEVIKDms() {
            this.Url = global::dorbeRen.Properties.Settings.Default.dorbeRen_VELTEVIKDmsProxy_VELTEVIKDms;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }


        public event DoctypeArch_InsertUpdateRecordCompletedEventHandler DoctypeArch_InsertUpdateRecordCompleted;
        public event DoctypeArch_DeleteRecordCompletedEventHandler DoctypeArch_DeleteRecordCompleted;
        public event DoctypeArch_GetDataByPkCompletedEventHandler DoctypeArch_GetDataByPkCompleted;
        public event DoctypeArch_GetDataByDoctypeCompletedEventHandler DoctypeArch_GetDataByDoctypeCompleted;
        public event DummyToExportSchemaCompletedEventHandler DummyToExportSchemaCompleted;
        public event Fldr_DisassociateDoctypesCompletedEventHandler Fldr_DisassociateDoctypesCompleted;
        public event Fldr_AssociateDoctypesCompletedEventHandler Fldr_AssociateDoctypesCompleted;
        public event Fldr_GetFldrProspectCompletedEventHandler Fldr_GetFldrProspectCompleted;
        public event Fldr_GetAssociatedDoctypesCompletedEventHandler Fldr_GetAssociatedDoctypesCompleted;
        public event Fldr_GetActiveSiblingsCompletedEventHandler Fldr_GetActiveSiblingsCompleted;
        public event Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventHandler Fldr_GetActiveSiteCabFldrByParentForUsrCompleted;
        public event Fldr_QuickFindCompletedEventHandler Fldr_QuickFindCompleted;
        public event Fldr_SearchCompletedEventHandler Fldr_SearchCompleted;
        public event Fldr_GetActiveChildrenByParentForUsrCompletedEventHandler Fldr_GetActiveChildrenByParentForUsrCompleted;
        public event Atr_IsExistingCompletedEventHandler Atr_IsExistingCompleted;
        public event Atr_IsReferredByAnyDoctypeCompletedEventHandler Atr_IsReferredByAnyDoctypeCompleted;
        public event Atr_IsReferredByAnyDocCompletedEventHandler Atr_IsReferredByAnyDocCompleted;
        public event Atr_IsReferredByAnyArchExprCompletedEventHandler Atr_IsReferredByAnyArchExprCompleted;
        public event Atr_GetDataCompletedEventHandler Atr_GetDataCompleted;
        public event Atr_GetDataByPkCompletedEventHandler Atr_GetDataByPkCompleted;
        public event Atr_GetDataByNameCompletedEventHandler Atr_GetDataByNameCompleted;
        public event Atr_GetDataByWhereCompletedEventHandler Atr_GetDataByWhereCompleted;
        public event Atr_ExportCompletedEventHandler Atr_ExportCompleted;
        public event Atr_InsertUpdateRecordCompletedEventHandler Atr_InsertUpdateRecordCompleted;
        public event Atr_DeleteRecordCompletedEventHandler Atr_DeleteRecordCompleted;
        public event Doctype_IsExistingCompletedEventHandler Doctype_IsExistingCompleted;
        public event Doctype_InsertUpdateRecordCompletedEventHandler Doctype_InsertUpdateRecordCompleted;
        public event Doctype_UpdateDetailsCompletedEventHandler Doctype_UpdateDetailsCompleted;
        public event Doctype_DeleteRecordCompletedEventHandler Doctype_DeleteRecordCompleted;
        public event Doctype_GetLastOrderNumberCompletedEventHandler Doctype_GetLastOrderNumberCompleted;
        public event Doctype_GetDoctypeProspectCompletedEventHandler Doctype_GetDoctypeProspectCompleted;
        public event Doctype_GetDoctypeAtrCompletedEventHandler Doctype_GetDoctypeAtrCompleted;
        public event Doctype_GetDoctypeArchCompletedEventHandler Doctype_GetDoctypeArchCompleted;
        public event Doctype_GetDataCompletedEventHandler Doctype_GetDataCompleted;
        public event Doctype_GetDataByNameCompletedEventHandler Doctype_GetDataByNameCompleted;
        public event Doctype_GetDataByPkCompletedEventHandler Doctype_GetDataByPkCompleted;
        public event Doctype_GetDataByWhereCompletedEventHandler Doctype_GetDataByWhereCompleted;
        public event Doctype_IsReferredByAnyFldrCompletedEventHandler Doctype_IsReferredByAnyFldrCompleted;
        public event Doctype_IsReferredByAnyDocCompletedEventHandler Doctype_IsReferredByAnyDocCompleted;
        public event Doctype_ExportCompletedEventHandler Doctype_ExportCompleted;
        public event DoArchiveCompletedEventHandler DoArchiveCompleted;
        public event StopArchiveCompletedEventHandler StopArchiveCompleted;
        public event DoctypeAtr_InsertUpdateRecordCompletedEventHandler DoctypeAtr_InsertUpdateRecordCompleted;
        public event DoctypeAtr_DeleteRecordCompletedEventHandler DoctypeAtr_DeleteRecordCompleted;
        public event DoctypeAtr_GetDataByPkCompletedEventHandler DoctypeAtr_GetDataByPkCompleted;
        public event DoctypeAtr_IsReferredByAnyDocCompletedEventHandler DoctypeAtr_IsReferredByAnyDocCompleted;
        public event DoctypeAtr_IsReferredByArchExprCompletedEventHandler DoctypeAtr_IsReferredByArchExprCompleted;
        public event DoctypeAtr_IsReferredByNamingExprCompletedEventHandler DoctypeAtr_IsReferredByNamingExprCompleted;
        public event DoctypeAtr_IsReferredByValExprCompletedEventHandler DoctypeAtr_IsReferredByValExprCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeArch_InsertUpdateRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeArch_InsertUpdateRecord(string AppSessionId, int Com_id, ref nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch) {
            object[] results = this.Invoke("DoctypeArch_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctypeArch});
            dataTableDoctypeArch = ((nordetraCompany.TDmsDoctypeArchDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeArch_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch) {
            this.DoctypeArch_InsertUpdateRecordAsync(AppSessionId, Com_id, dataTableDoctypeArch, null);
        }
        
        public void DoctypeArch_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeArchDataTable dataTableDoctypeArch, object userState) {
            if ((this.DoctypeArch_InsertUpdateRecordOperationCompleted == null)) {
                this.DoctypeArch_InsertUpdateRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeArch_InsertUpdateRecordOperationCompleted);
            }
            this.InvokeAsync("DoctypeArch_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctypeArch}, this.DoctypeArch_InsertUpdateRecordOperationCompleted, userState);
        }
        
        private void OnDoctypeArch_InsertUpdateRecordOperationCompleted(object arg) {
            if ((this.DoctypeArch_InsertUpdateRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeArch_InsertUpdateRecordCompleted(this, new DoctypeArch_InsertUpdateRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeArch_DeleteRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeArch_DeleteRecord(string AppSessionId, int Com_id, int DoctypeArch_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("DoctypeArch_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeArch_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeArch_DeleteRecordAsync(string AppSessionId, int Com_id, int DoctypeArch_id, byte[] ts) {
            this.DoctypeArch_DeleteRecordAsync(AppSessionId, Com_id, DoctypeArch_id, ts, null);
        }
        
        public void DoctypeArch_DeleteRecordAsync(string AppSessionId, int Com_id, int DoctypeArch_id, byte[] ts, object userState) {
            if ((this.DoctypeArch_DeleteRecordOperationCompleted == null)) {
                this.DoctypeArch_DeleteRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeArch_DeleteRecordOperationCompleted);
            }
            this.InvokeAsync("DoctypeArch_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeArch_id,
                        ts}, this.DoctypeArch_DeleteRecordOperationCompleted, userState);
        }
        
        private void OnDoctypeArch_DeleteRecordOperationCompleted(object arg) {
            if ((this.DoctypeArch_DeleteRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeArch_DeleteRecordCompleted(this, new DoctypeArch_DeleteRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeArch_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeArch_GetDataByPk(string AppSessionId, int Com_id, int DoctypeArch_id) {
            object[] results = this.Invoke("DoctypeArch_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeArch_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeArch_GetDataByPkAsync(string AppSessionId, int Com_id, int DoctypeArch_id) {
            this.DoctypeArch_GetDataByPkAsync(AppSessionId, Com_id, DoctypeArch_id, null);
        }
        
        public void DoctypeArch_GetDataByPkAsync(string AppSessionId, int Com_id, int DoctypeArch_id, object userState) {
            if ((this.DoctypeArch_GetDataByPkOperationCompleted == null)) {
                this.DoctypeArch_GetDataByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeArch_GetDataByPkOperationCompleted);
            }
            this.InvokeAsync("DoctypeArch_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeArch_id}, this.DoctypeArch_GetDataByPkOperationCompleted, userState);
        }
        
        private void OnDoctypeArch_GetDataByPkOperationCompleted(object arg) {
            if ((this.DoctypeArch_GetDataByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeArch_GetDataByPkCompleted(this, new DoctypeArch_GetDataByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeArch_GetDataByDoctype", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeArch_GetDataByDoctype(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("DoctypeArch_GetDataByDoctype", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeArch_GetDataByDoctypeAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.DoctypeArch_GetDataByDoctypeAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void DoctypeArch_GetDataByDoctypeAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.DoctypeArch_GetDataByDoctypeOperationCompleted == null)) {
                this.DoctypeArch_GetDataByDoctypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeArch_GetDataByDoctypeOperationCompleted);
            }
            this.InvokeAsync("DoctypeArch_GetDataByDoctype", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.DoctypeArch_GetDataByDoctypeOperationCompleted, userState);
        }
        
        private void OnDoctypeArch_GetDataByDoctypeOperationCompleted(object arg) {
            if ((this.DoctypeArch_GetDataByDoctypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeArch_GetDataByDoctypeCompleted(this, new DoctypeArch_GetDataByDoctypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DummyToExportSchema", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public nordetraCompany DummyToExportSchema() {
            object[] results = this.Invoke("DummyToExportSchema", new object[0]);
            return ((nordetraCompany)(results[0]));
        }
        
        public void DummyToExportSchemaAsync() {
            this.DummyToExportSchemaAsync(null);
        }
        
        public void DummyToExportSchemaAsync(object userState) {
            if ((this.DummyToExportSchemaOperationCompleted == null)) {
                this.DummyToExportSchemaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDummyToExportSchemaOperationCompleted);
            }
            this.InvokeAsync("DummyToExportSchema", new object[0], this.DummyToExportSchemaOperationCompleted, userState);
        }
        
        private void OnDummyToExportSchemaOperationCompleted(object arg) {
            if ((this.DummyToExportSchemaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DummyToExportSchemaCompleted(this, new DummyToExportSchemaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_DisassociateDoctypes", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_DisassociateDoctypes(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id) {
            object[] results = this.Invoke("Fldr_DisassociateDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id,
                        listDoctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_DisassociateDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id) {
            this.Fldr_DisassociateDoctypesAsync(AppSessionId, Com_id, Fldr_id, listDoctype_id, null);
        }
        
        public void Fldr_DisassociateDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id, object userState) {
            if ((this.Fldr_DisassociateDoctypesOperationCompleted == null)) {
                this.Fldr_DisassociateDoctypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_DisassociateDoctypesOperationCompleted);
            }
            this.InvokeAsync("Fldr_DisassociateDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id,
                        listDoctype_id}, this.Fldr_DisassociateDoctypesOperationCompleted, userState);
        }
        
        private void OnFldr_DisassociateDoctypesOperationCompleted(object arg) {
            if ((this.Fldr_DisassociateDoctypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_DisassociateDoctypesCompleted(this, new Fldr_DisassociateDoctypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_AssociateDoctypes", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_AssociateDoctypes(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id) {
            object[] results = this.Invoke("Fldr_AssociateDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id,
                        listDoctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_AssociateDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id) {
            this.Fldr_AssociateDoctypesAsync(AppSessionId, Com_id, Fldr_id, listDoctype_id, null);
        }
        
        public void Fldr_AssociateDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id, int[] listDoctype_id, object userState) {
            if ((this.Fldr_AssociateDoctypesOperationCompleted == null)) {
                this.Fldr_AssociateDoctypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_AssociateDoctypesOperationCompleted);
            }
            this.InvokeAsync("Fldr_AssociateDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id,
                        listDoctype_id}, this.Fldr_AssociateDoctypesOperationCompleted, userState);
        }
        
        private void OnFldr_AssociateDoctypesOperationCompleted(object arg) {
            if ((this.Fldr_AssociateDoctypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_AssociateDoctypesCompleted(this, new Fldr_AssociateDoctypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_GetFldrProspect", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_GetFldrProspect(string AppSessionId, int Com_id, int Fldr_id) {
            object[] results = this.Invoke("Fldr_GetFldrProspect", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_GetFldrProspectAsync(string AppSessionId, int Com_id, int Fldr_id) {
            this.Fldr_GetFldrProspectAsync(AppSessionId, Com_id, Fldr_id, null);
        }
        
        public void Fldr_GetFldrProspectAsync(string AppSessionId, int Com_id, int Fldr_id, object userState) {
            if ((this.Fldr_GetFldrProspectOperationCompleted == null)) {
                this.Fldr_GetFldrProspectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_GetFldrProspectOperationCompleted);
            }
            this.InvokeAsync("Fldr_GetFldrProspect", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id}, this.Fldr_GetFldrProspectOperationCompleted, userState);
        }
        
        private void OnFldr_GetFldrProspectOperationCompleted(object arg) {
            if ((this.Fldr_GetFldrProspectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_GetFldrProspectCompleted(this, new Fldr_GetFldrProspectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_GetAssociatedDoctypes", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_GetAssociatedDoctypes(string AppSessionId, int Com_id, int Fldr_id) {
            object[] results = this.Invoke("Fldr_GetAssociatedDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_GetAssociatedDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id) {
            this.Fldr_GetAssociatedDoctypesAsync(AppSessionId, Com_id, Fldr_id, null);
        }
        
        public void Fldr_GetAssociatedDoctypesAsync(string AppSessionId, int Com_id, int Fldr_id, object userState) {
            if ((this.Fldr_GetAssociatedDoctypesOperationCompleted == null)) {
                this.Fldr_GetAssociatedDoctypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_GetAssociatedDoctypesOperationCompleted);
            }
            this.InvokeAsync("Fldr_GetAssociatedDoctypes", new object[] {
                        AppSessionId,
                        Com_id,
                        Fldr_id}, this.Fldr_GetAssociatedDoctypesOperationCompleted, userState);
        }
        
        private void OnFldr_GetAssociatedDoctypesOperationCompleted(object arg) {
            if ((this.Fldr_GetAssociatedDoctypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_GetAssociatedDoctypesCompleted(this, new Fldr_GetAssociatedDoctypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_GetActiveSiblings", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_GetActiveSiblings(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting) {
            object[] results = this.Invoke("Fldr_GetActiveSiblings", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id,
                        columnNameForSorting,
                        orderForSorting});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_GetActiveSiblingsAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting) {
            this.Fldr_GetActiveSiblingsAsync(AppSessionId, Com_id, Usr_id, Fldr_id, columnNameForSorting, orderForSorting, null);
        }
        
        public void Fldr_GetActiveSiblingsAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting, object userState) {
            if ((this.Fldr_GetActiveSiblingsOperationCompleted == null)) {
                this.Fldr_GetActiveSiblingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_GetActiveSiblingsOperationCompleted);
            }
            this.InvokeAsync("Fldr_GetActiveSiblings", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id,
                        columnNameForSorting,
                        orderForSorting}, this.Fldr_GetActiveSiblingsOperationCompleted, userState);
        }
        
        private void OnFldr_GetActiveSiblingsOperationCompleted(object arg) {
            if ((this.Fldr_GetActiveSiblingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_GetActiveSiblingsCompleted(this, new Fldr_GetActiveSiblingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_GetActiveSiteCabFldrByParentForUsr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_GetActiveSiteCabFldrByParentForUsr(string AppSessionId, int Com_id, int Usr_id, int Fldr_id) {
            object[] results = this.Invoke("Fldr_GetActiveSiteCabFldrByParentForUsr", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_GetActiveSiteCabFldrByParentForUsrAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id) {
            this.Fldr_GetActiveSiteCabFldrByParentForUsrAsync(AppSessionId, Com_id, Usr_id, Fldr_id, null);
        }
        
        public void Fldr_GetActiveSiteCabFldrByParentForUsrAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, object userState) {
            if ((this.Fldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted == null)) {
                this.Fldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted);
            }
            this.InvokeAsync("Fldr_GetActiveSiteCabFldrByParentForUsr", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id}, this.Fldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted, userState);
        }
        
        private void OnFldr_GetActiveSiteCabFldrByParentForUsrOperationCompleted(object arg) {
            if ((this.Fldr_GetActiveSiteCabFldrByParentForUsrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_GetActiveSiteCabFldrByParentForUsrCompleted(this, new Fldr_GetActiveSiteCabFldrByParentForUsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_QuickFind", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_QuickFind(string AppSessionId, int Com_id, int Usr_id, string Param_foldername, int Param_isAdmin) {
            object[] results = this.Invoke("Fldr_QuickFind", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Param_foldername,
                        Param_isAdmin});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_QuickFindAsync(string AppSessionId, int Com_id, int Usr_id, string Param_foldername, int Param_isAdmin) {
            this.Fldr_QuickFindAsync(AppSessionId, Com_id, Usr_id, Param_foldername, Param_isAdmin, null);
        }
        
        public void Fldr_QuickFindAsync(string AppSessionId, int Com_id, int Usr_id, string Param_foldername, int Param_isAdmin, object userState) {
            if ((this.Fldr_QuickFindOperationCompleted == null)) {
                this.Fldr_QuickFindOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_QuickFindOperationCompleted);
            }
            this.InvokeAsync("Fldr_QuickFind", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Param_foldername,
                        Param_isAdmin}, this.Fldr_QuickFindOperationCompleted, userState);
        }
        
        private void OnFldr_QuickFindOperationCompleted(object arg) {
            if ((this.Fldr_QuickFindCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_QuickFindCompleted(this, new Fldr_QuickFindCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_Search", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_Search(string AppSessionId, int Com_ID, int User_ID, string Search_For, string Having, string Having_Operator, string Keyword_Value, string Name_Value, string From_Date, string To_Date, string Document_Class, string Document_Class_Criteria, int Document_Class_ID, int Attribute_ID, int Attribute_DataType, string Attribute_Operator, string Attribute_FromValue, string Attribute_ToValue, string Extension, string Extension_Value, int Created_By, string Empty_Folder, int LookInFolder_Rec_Id, string SearchWithin, string LookInArchive, string isAdmin, string SessionID, System.Data.DataSet oldSearchResults) {
            object[] results = this.Invoke("Fldr_Search", new object[] {
                        AppSessionId,
                        Com_ID,
                        User_ID,
                        Search_For,
                        Having,
                        Having_Operator,
                        Keyword_Value,
                        Name_Value,
                        From_Date,
                        To_Date,
                        Document_Class,
                        Document_Class_Criteria,
                        Document_Class_ID,
                        Attribute_ID,
                        Attribute_DataType,
                        Attribute_Operator,
                        Attribute_FromValue,
                        Attribute_ToValue,
                        Extension,
                        Extension_Value,
                        Created_By,
                        Empty_Folder,
                        LookInFolder_Rec_Id,
                        SearchWithin,
                        LookInArchive,
                        isAdmin,
                        SessionID,
                        oldSearchResults});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_SearchAsync(string AppSessionId, int Com_ID, int User_ID, string Search_For, string Having, string Having_Operator, string Keyword_Value, string Name_Value, string From_Date, string To_Date, string Document_Class, string Document_Class_Criteria, int Document_Class_ID, int Attribute_ID, int Attribute_DataType, string Attribute_Operator, string Attribute_FromValue, string Attribute_ToValue, string Extension, string Extension_Value, int Created_By, string Empty_Folder, int LookInFolder_Rec_Id, string SearchWithin, string LookInArchive, string isAdmin, string SessionID, System.Data.DataSet oldSearchResults) {
            this.Fldr_SearchAsync(AppSessionId, Com_ID, User_ID, Search_For, Having, Having_Operator, Keyword_Value, Name_Value, From_Date, To_Date, Document_Class, Document_Class_Criteria, Document_Class_ID, Attribute_ID, Attribute_DataType, Attribute_Operator, Attribute_FromValue, Attribute_ToValue, Extension, Extension_Value, Created_By, Empty_Folder, LookInFolder_Rec_Id, SearchWithin, LookInArchive, isAdmin, SessionID, oldSearchResults, null);
        }
        
        public void Fldr_SearchAsync(string AppSessionId, int Com_ID, int User_ID, string Search_For, string Having, string Having_Operator, string Keyword_Value, string Name_Value, string From_Date, string To_Date, string Document_Class, string Document_Class_Criteria, int Document_Class_ID, int Attribute_ID, int Attribute_DataType, string Attribute_Operator, string Attribute_FromValue, string Attribute_ToValue, string Extension, string Extension_Value, int Created_By, string Empty_Folder, int LookInFolder_Rec_Id, string SearchWithin, string LookInArchive, string isAdmin, string SessionID, System.Data.DataSet oldSearchResults, object userState) {
            if ((this.Fldr_SearchOperationCompleted == null)) {
                this.Fldr_SearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_SearchOperationCompleted);
            }
            this.InvokeAsync("Fldr_Search", new object[] {
                        AppSessionId,
                        Com_ID,
                        User_ID,
                        Search_For,
                        Having,
                        Having_Operator,
                        Keyword_Value,
                        Name_Value,
                        From_Date,
                        To_Date,
                        Document_Class,
                        Document_Class_Criteria,
                        Document_Class_ID,
                        Attribute_ID,
                        Attribute_DataType,
                        Attribute_Operator,
                        Attribute_FromValue,
                        Attribute_ToValue,
                        Extension,
                        Extension_Value,
                        Created_By,
                        Empty_Folder,
                        LookInFolder_Rec_Id,
                        SearchWithin,
                        LookInArchive,
                        isAdmin,
                        SessionID,
                        oldSearchResults}, this.Fldr_SearchOperationCompleted, userState);
        }
        
        private void OnFldr_SearchOperationCompleted(object arg) {
            if ((this.Fldr_SearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_SearchCompleted(this, new Fldr_SearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Fldr_GetActiveChildrenByParentForUsr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Fldr_GetActiveChildrenByParentForUsr(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting) {
            object[] results = this.Invoke("Fldr_GetActiveChildrenByParentForUsr", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id,
                        columnNameForSorting,
                        orderForSorting});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Fldr_GetActiveChildrenByParentForUsrAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting) {
            this.Fldr_GetActiveChildrenByParentForUsrAsync(AppSessionId, Com_id, Usr_id, Fldr_id, columnNameForSorting, orderForSorting, null);
        }
        
        public void Fldr_GetActiveChildrenByParentForUsrAsync(string AppSessionId, int Com_id, int Usr_id, int Fldr_id, string columnNameForSorting, char orderForSorting, object userState) {
            if ((this.Fldr_GetActiveChildrenByParentForUsrOperationCompleted == null)) {
                this.Fldr_GetActiveChildrenByParentForUsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFldr_GetActiveChildrenByParentForUsrOperationCompleted);
            }
            this.InvokeAsync("Fldr_GetActiveChildrenByParentForUsr", new object[] {
                        AppSessionId,
                        Com_id,
                        Usr_id,
                        Fldr_id,
                        columnNameForSorting,
                        orderForSorting}, this.Fldr_GetActiveChildrenByParentForUsrOperationCompleted, userState);
        }
        
        private void OnFldr_GetActiveChildrenByParentForUsrOperationCompleted(object arg) {
            if ((this.Fldr_GetActiveChildrenByParentForUsrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Fldr_GetActiveChildrenByParentForUsrCompleted(this, new Fldr_GetActiveChildrenByParentForUsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_IsExisting", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_IsExisting(string AppSessionId, int Com_id, int Dmn_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Atr_IsExisting", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_IsExistingAsync(string AppSessionId, int Com_id, int Dmn_id, byte[] ts) {
            this.Atr_IsExistingAsync(AppSessionId, Com_id, Dmn_id, ts, null);
        }
        
        public void Atr_IsExistingAsync(string AppSessionId, int Com_id, int Dmn_id, byte[] ts, object userState) {
            if ((this.Atr_IsExistingOperationCompleted == null)) {
                this.Atr_IsExistingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_IsExistingOperationCompleted);
            }
            this.InvokeAsync("Atr_IsExisting", new object[] {
                        AppSessionId,
                        Com_id,
                        Dmn_id,
                        ts}, this.Atr_IsExistingOperationCompleted, userState);
        }
        
        private void OnAtr_IsExistingOperationCompleted(object arg) {
            if ((this.Atr_IsExistingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_IsExistingCompleted(this, new Atr_IsExistingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_IsReferredByAnyDoctype", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_IsReferredByAnyDoctype(string AppSessionId, int Com_id, int Atr_id) {
            object[] results = this.Invoke("Atr_IsReferredByAnyDoctype", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_IsReferredByAnyDoctypeAsync(string AppSessionId, int Com_id, int Atr_id) {
            this.Atr_IsReferredByAnyDoctypeAsync(AppSessionId, Com_id, Atr_id, null);
        }
        
        public void Atr_IsReferredByAnyDoctypeAsync(string AppSessionId, int Com_id, int Atr_id, object userState) {
            if ((this.Atr_IsReferredByAnyDoctypeOperationCompleted == null)) {
                this.Atr_IsReferredByAnyDoctypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_IsReferredByAnyDoctypeOperationCompleted);
            }
            this.InvokeAsync("Atr_IsReferredByAnyDoctype", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id}, this.Atr_IsReferredByAnyDoctypeOperationCompleted, userState);
        }
        
        private void OnAtr_IsReferredByAnyDoctypeOperationCompleted(object arg) {
            if ((this.Atr_IsReferredByAnyDoctypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_IsReferredByAnyDoctypeCompleted(this, new Atr_IsReferredByAnyDoctypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_IsReferredByAnyDoc", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_IsReferredByAnyDoc(string AppSessionId, int Com_id, int Atr_id) {
            object[] results = this.Invoke("Atr_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int Atr_id) {
            this.Atr_IsReferredByAnyDocAsync(AppSessionId, Com_id, Atr_id, null);
        }
        
        public void Atr_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int Atr_id, object userState) {
            if ((this.Atr_IsReferredByAnyDocOperationCompleted == null)) {
                this.Atr_IsReferredByAnyDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_IsReferredByAnyDocOperationCompleted);
            }
            this.InvokeAsync("Atr_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id}, this.Atr_IsReferredByAnyDocOperationCompleted, userState);
        }
        
        private void OnAtr_IsReferredByAnyDocOperationCompleted(object arg) {
            if ((this.Atr_IsReferredByAnyDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_IsReferredByAnyDocCompleted(this, new Atr_IsReferredByAnyDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_IsReferredByAnyArchExpr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_IsReferredByAnyArchExpr(string AppSessionId, int Com_id, int Atr_id) {
            object[] results = this.Invoke("Atr_IsReferredByAnyArchExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_IsReferredByAnyArchExprAsync(string AppSessionId, int Com_id, int Atr_id) {
            this.Atr_IsReferredByAnyArchExprAsync(AppSessionId, Com_id, Atr_id, null);
        }
        
        public void Atr_IsReferredByAnyArchExprAsync(string AppSessionId, int Com_id, int Atr_id, object userState) {
            if ((this.Atr_IsReferredByAnyArchExprOperationCompleted == null)) {
                this.Atr_IsReferredByAnyArchExprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_IsReferredByAnyArchExprOperationCompleted);
            }
            this.InvokeAsync("Atr_IsReferredByAnyArchExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id}, this.Atr_IsReferredByAnyArchExprOperationCompleted, userState);
        }
        
        private void OnAtr_IsReferredByAnyArchExprOperationCompleted(object arg) {
            if ((this.Atr_IsReferredByAnyArchExprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_IsReferredByAnyArchExprCompleted(this, new Atr_IsReferredByAnyArchExprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_GetData", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_GetData(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Atr_GetData", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_GetDataAsync(string AppSessionId, int Com_id) {
            this.Atr_GetDataAsync(AppSessionId, Com_id, null);
        }
        
        public void Atr_GetDataAsync(string AppSessionId, int Com_id, object userState) {
            if ((this.Atr_GetDataOperationCompleted == null)) {
                this.Atr_GetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_GetDataOperationCompleted);
            }
            this.InvokeAsync("Atr_GetData", new object[] {
                        AppSessionId,
                        Com_id}, this.Atr_GetDataOperationCompleted, userState);
        }
        
        private void OnAtr_GetDataOperationCompleted(object arg) {
            if ((this.Atr_GetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_GetDataCompleted(this, new Atr_GetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_GetDataByPk(string AppSessionId, int Com_id, int Atr_id) {
            object[] results = this.Invoke("Atr_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_GetDataByPkAsync(string AppSessionId, int Com_id, int Atr_id) {
            this.Atr_GetDataByPkAsync(AppSessionId, Com_id, Atr_id, null);
        }
        
        public void Atr_GetDataByPkAsync(string AppSessionId, int Com_id, int Atr_id, object userState) {
            if ((this.Atr_GetDataByPkOperationCompleted == null)) {
                this.Atr_GetDataByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_GetDataByPkOperationCompleted);
            }
            this.InvokeAsync("Atr_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id}, this.Atr_GetDataByPkOperationCompleted, userState);
        }
        
        private void OnAtr_GetDataByPkOperationCompleted(object arg) {
            if ((this.Atr_GetDataByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_GetDataByPkCompleted(this, new Atr_GetDataByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_GetDataByName", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_GetDataByName(string AppSessionId, int Com_id, string Atr_name) {
            object[] results = this.Invoke("Atr_GetDataByName", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_GetDataByNameAsync(string AppSessionId, int Com_id, string Atr_name) {
            this.Atr_GetDataByNameAsync(AppSessionId, Com_id, Atr_name, null);
        }
        
        public void Atr_GetDataByNameAsync(string AppSessionId, int Com_id, string Atr_name, object userState) {
            if ((this.Atr_GetDataByNameOperationCompleted == null)) {
                this.Atr_GetDataByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_GetDataByNameOperationCompleted);
            }
            this.InvokeAsync("Atr_GetDataByName", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_name}, this.Atr_GetDataByNameOperationCompleted, userState);
        }
        
        private void OnAtr_GetDataByNameOperationCompleted(object arg) {
            if ((this.Atr_GetDataByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_GetDataByNameCompleted(this, new Atr_GetDataByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_GetDataByWhere", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition) {
            object[] results = this.Invoke("Atr_GetDataByWhere", new object[] {
                        AppSessionId,
                        Com_id,
                        whereCondition});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_GetDataByWhereAsync(string AppSessionId, int Com_id, string whereCondition) {
            this.Atr_GetDataByWhereAsync(AppSessionId, Com_id, whereCondition, null);
        }
        
        public void Atr_GetDataByWhereAsync(string AppSessionId, int Com_id, string whereCondition, object userState) {
            if ((this.Atr_GetDataByWhereOperationCompleted == null)) {
                this.Atr_GetDataByWhereOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_GetDataByWhereOperationCompleted);
            }
            this.InvokeAsync("Atr_GetDataByWhere", new object[] {
                        AppSessionId,
                        Com_id,
                        whereCondition}, this.Atr_GetDataByWhereOperationCompleted, userState);
        }
        
        private void OnAtr_GetDataByWhereOperationCompleted(object arg) {
            if ((this.Atr_GetDataByWhereCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_GetDataByWhereCompleted(this, new Atr_GetDataByWhereCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_Export", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_Export(string AppSessionId, int Com_id, int Com_id_from, int[] listAtr_id) {
            object[] results = this.Invoke("Atr_Export", new object[] {
                        AppSessionId,
                        Com_id,
                        Com_id_from,
                        listAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_ExportAsync(string AppSessionId, int Com_id, int Com_id_from, int[] listAtr_id) {
            this.Atr_ExportAsync(AppSessionId, Com_id, Com_id_from, listAtr_id, null);
        }
        
        public void Atr_ExportAsync(string AppSessionId, int Com_id, int Com_id_from, int[] listAtr_id, object userState) {
            if ((this.Atr_ExportOperationCompleted == null)) {
                this.Atr_ExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_ExportOperationCompleted);
            }
            this.InvokeAsync("Atr_Export", new object[] {
                        AppSessionId,
                        Com_id,
                        Com_id_from,
                        listAtr_id}, this.Atr_ExportOperationCompleted, userState);
        }
        
        private void OnAtr_ExportOperationCompleted(object arg) {
            if ((this.Atr_ExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_ExportCompleted(this, new Atr_ExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_InsertUpdateRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_InsertUpdateRecord(string AppSessionId, int Com_id, ref nordetraCompany.TDmsAtrDataTable dataTableAtr, bool unMapIt) {
            object[] results = this.Invoke("Atr_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableAtr,
                        unMapIt});
            dataTableAtr = ((nordetraCompany.TDmsAtrDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsAtrDataTable dataTableAtr, bool unMapIt) {
            this.Atr_InsertUpdateRecordAsync(AppSessionId, Com_id, dataTableAtr, unMapIt, null);
        }
        
        public void Atr_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsAtrDataTable dataTableAtr, bool unMapIt, object userState) {
            if ((this.Atr_InsertUpdateRecordOperationCompleted == null)) {
                this.Atr_InsertUpdateRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_InsertUpdateRecordOperationCompleted);
            }
            this.InvokeAsync("Atr_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableAtr,
                        unMapIt}, this.Atr_InsertUpdateRecordOperationCompleted, userState);
        }
        
        private void OnAtr_InsertUpdateRecordOperationCompleted(object arg) {
            if ((this.Atr_InsertUpdateRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_InsertUpdateRecordCompleted(this, new Atr_InsertUpdateRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Atr_DeleteRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Atr_DeleteRecord(string AppSessionId, int Com_id, int Atr_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Atr_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Atr_DeleteRecordAsync(string AppSessionId, int Com_id, int Atr_id, byte[] ts) {
            this.Atr_DeleteRecordAsync(AppSessionId, Com_id, Atr_id, ts, null);
        }
        
        public void Atr_DeleteRecordAsync(string AppSessionId, int Com_id, int Atr_id, byte[] ts, object userState) {
            if ((this.Atr_DeleteRecordOperationCompleted == null)) {
                this.Atr_DeleteRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtr_DeleteRecordOperationCompleted);
            }
            this.InvokeAsync("Atr_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        Atr_id,
                        ts}, this.Atr_DeleteRecordOperationCompleted, userState);
        }
        
        private void OnAtr_DeleteRecordOperationCompleted(object arg) {
            if ((this.Atr_DeleteRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Atr_DeleteRecordCompleted(this, new Atr_DeleteRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_IsExisting", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_IsExisting(string AppSessionId, int Com_id, int Doctype_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Doctype_IsExisting", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_IsExistingAsync(string AppSessionId, int Com_id, int Doctype_id, byte[] ts) {
            this.Doctype_IsExistingAsync(AppSessionId, Com_id, Doctype_id, ts, null);
        }
        
        public void Doctype_IsExistingAsync(string AppSessionId, int Com_id, int Doctype_id, byte[] ts, object userState) {
            if ((this.Doctype_IsExistingOperationCompleted == null)) {
                this.Doctype_IsExistingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_IsExistingOperationCompleted);
            }
            this.InvokeAsync("Doctype_IsExisting", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id,
                        ts}, this.Doctype_IsExistingOperationCompleted, userState);
        }
        
        private void OnDoctype_IsExistingOperationCompleted(object arg) {
            if ((this.Doctype_IsExistingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_IsExistingCompleted(this, new Doctype_IsExistingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_InsertUpdateRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_InsertUpdateRecord(string AppSessionId, int Com_id, ref nordetraCompany.TDmsDoctypeDataTable dataTableDoctype) {
            object[] results = this.Invoke("Doctype_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctype});
            dataTableDoctype = ((nordetraCompany.TDmsDoctypeDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype) {
            this.Doctype_InsertUpdateRecordAsync(AppSessionId, Com_id, dataTableDoctype, null);
        }
        
        public void Doctype_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype, object userState) {
            if ((this.Doctype_InsertUpdateRecordOperationCompleted == null)) {
                this.Doctype_InsertUpdateRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_InsertUpdateRecordOperationCompleted);
            }
            this.InvokeAsync("Doctype_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctype}, this.Doctype_InsertUpdateRecordOperationCompleted, userState);
        }
        
        private void OnDoctype_InsertUpdateRecordOperationCompleted(object arg) {
            if ((this.Doctype_InsertUpdateRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_InsertUpdateRecordCompleted(this, new Doctype_InsertUpdateRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_UpdateDetails", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_UpdateDetails(string AppSessionId, int Com_id, ref nordetraCompany.TDmsDoctypeDataTable dataTableDoctype, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr) {
            object[] results = this.Invoke("Doctype_UpdateDetails", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctype,
                        dataTableDoctypeAtr});
            dataTableDoctype = ((nordetraCompany.TDmsDoctypeDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_UpdateDetailsAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr) {
            this.Doctype_UpdateDetailsAsync(AppSessionId, Com_id, dataTableDoctype, dataTableDoctypeAtr, null);
        }
        
        public void Doctype_UpdateDetailsAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeDataTable dataTableDoctype, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr, object userState) {
            if ((this.Doctype_UpdateDetailsOperationCompleted == null)) {
                this.Doctype_UpdateDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_UpdateDetailsOperationCompleted);
            }
            this.InvokeAsync("Doctype_UpdateDetails", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctype,
                        dataTableDoctypeAtr}, this.Doctype_UpdateDetailsOperationCompleted, userState);
        }
        
        private void OnDoctype_UpdateDetailsOperationCompleted(object arg) {
            if ((this.Doctype_UpdateDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_UpdateDetailsCompleted(this, new Doctype_UpdateDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_DeleteRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_DeleteRecord(string AppSessionId, int Com_id, int Doctype_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("Doctype_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_DeleteRecordAsync(string AppSessionId, int Com_id, int Doctype_id, byte[] ts) {
            this.Doctype_DeleteRecordAsync(AppSessionId, Com_id, Doctype_id, ts, null);
        }
        
        public void Doctype_DeleteRecordAsync(string AppSessionId, int Com_id, int Doctype_id, byte[] ts, object userState) {
            if ((this.Doctype_DeleteRecordOperationCompleted == null)) {
                this.Doctype_DeleteRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_DeleteRecordOperationCompleted);
            }
            this.InvokeAsync("Doctype_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id,
                        ts}, this.Doctype_DeleteRecordOperationCompleted, userState);
        }
        
        private void OnDoctype_DeleteRecordOperationCompleted(object arg) {
            if ((this.Doctype_DeleteRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_DeleteRecordCompleted(this, new Doctype_DeleteRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetLastOrderNumber", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetLastOrderNumber(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_GetLastOrderNumber", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetLastOrderNumberAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_GetLastOrderNumberAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_GetLastOrderNumberAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_GetLastOrderNumberOperationCompleted == null)) {
                this.Doctype_GetLastOrderNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetLastOrderNumberOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetLastOrderNumber", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_GetLastOrderNumberOperationCompleted, userState);
        }
        
        private void OnDoctype_GetLastOrderNumberOperationCompleted(object arg) {
            if ((this.Doctype_GetLastOrderNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetLastOrderNumberCompleted(this, new Doctype_GetLastOrderNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDoctypeProspect", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDoctypeProspect(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_GetDoctypeProspect", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDoctypeProspectAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_GetDoctypeProspectAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_GetDoctypeProspectAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_GetDoctypeProspectOperationCompleted == null)) {
                this.Doctype_GetDoctypeProspectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDoctypeProspectOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDoctypeProspect", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_GetDoctypeProspectOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDoctypeProspectOperationCompleted(object arg) {
            if ((this.Doctype_GetDoctypeProspectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDoctypeProspectCompleted(this, new Doctype_GetDoctypeProspectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDoctypeAtr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDoctypeAtr(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_GetDoctypeAtr", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDoctypeAtrAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_GetDoctypeAtrAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_GetDoctypeAtrAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_GetDoctypeAtrOperationCompleted == null)) {
                this.Doctype_GetDoctypeAtrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDoctypeAtrOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDoctypeAtr", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_GetDoctypeAtrOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDoctypeAtrOperationCompleted(object arg) {
            if ((this.Doctype_GetDoctypeAtrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDoctypeAtrCompleted(this, new Doctype_GetDoctypeAtrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDoctypeArch", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDoctypeArch(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_GetDoctypeArch", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDoctypeArchAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_GetDoctypeArchAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_GetDoctypeArchAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_GetDoctypeArchOperationCompleted == null)) {
                this.Doctype_GetDoctypeArchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDoctypeArchOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDoctypeArch", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_GetDoctypeArchOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDoctypeArchOperationCompleted(object arg) {
            if ((this.Doctype_GetDoctypeArchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDoctypeArchCompleted(this, new Doctype_GetDoctypeArchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetData", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetData(string AppSessionId, int Com_id) {
            object[] results = this.Invoke("Doctype_GetData", new object[] {
                        AppSessionId,
                        Com_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDataAsync(string AppSessionId, int Com_id) {
            this.Doctype_GetDataAsync(AppSessionId, Com_id, null);
        }
        
        public void Doctype_GetDataAsync(string AppSessionId, int Com_id, object userState) {
            if ((this.Doctype_GetDataOperationCompleted == null)) {
                this.Doctype_GetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDataOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetData", new object[] {
                        AppSessionId,
                        Com_id}, this.Doctype_GetDataOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDataOperationCompleted(object arg) {
            if ((this.Doctype_GetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDataCompleted(this, new Doctype_GetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDataByName", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDataByName(string AppSessionId, int Com_id, string Doctype_name) {
            object[] results = this.Invoke("Doctype_GetDataByName", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDataByNameAsync(string AppSessionId, int Com_id, string Doctype_name) {
            this.Doctype_GetDataByNameAsync(AppSessionId, Com_id, Doctype_name, null);
        }
        
        public void Doctype_GetDataByNameAsync(string AppSessionId, int Com_id, string Doctype_name, object userState) {
            if ((this.Doctype_GetDataByNameOperationCompleted == null)) {
                this.Doctype_GetDataByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDataByNameOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDataByName", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_name}, this.Doctype_GetDataByNameOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDataByNameOperationCompleted(object arg) {
            if ((this.Doctype_GetDataByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDataByNameCompleted(this, new Doctype_GetDataByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDataByPk(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDataByPkAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_GetDataByPkAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_GetDataByPkAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_GetDataByPkOperationCompleted == null)) {
                this.Doctype_GetDataByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDataByPkOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_GetDataByPkOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDataByPkOperationCompleted(object arg) {
            if ((this.Doctype_GetDataByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDataByPkCompleted(this, new Doctype_GetDataByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_GetDataByWhere", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_GetDataByWhere(string AppSessionId, int Com_id, string whereCondition) {
            object[] results = this.Invoke("Doctype_GetDataByWhere", new object[] {
                        AppSessionId,
                        Com_id,
                        whereCondition});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_GetDataByWhereAsync(string AppSessionId, int Com_id, string whereCondition) {
            this.Doctype_GetDataByWhereAsync(AppSessionId, Com_id, whereCondition, null);
        }
        
        public void Doctype_GetDataByWhereAsync(string AppSessionId, int Com_id, string whereCondition, object userState) {
            if ((this.Doctype_GetDataByWhereOperationCompleted == null)) {
                this.Doctype_GetDataByWhereOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_GetDataByWhereOperationCompleted);
            }
            this.InvokeAsync("Doctype_GetDataByWhere", new object[] {
                        AppSessionId,
                        Com_id,
                        whereCondition}, this.Doctype_GetDataByWhereOperationCompleted, userState);
        }
        
        private void OnDoctype_GetDataByWhereOperationCompleted(object arg) {
            if ((this.Doctype_GetDataByWhereCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_GetDataByWhereCompleted(this, new Doctype_GetDataByWhereCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_IsReferredByAnyFldr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_IsReferredByAnyFldr(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_IsReferredByAnyFldr", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_IsReferredByAnyFldrAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_IsReferredByAnyFldrAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_IsReferredByAnyFldrAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_IsReferredByAnyFldrOperationCompleted == null)) {
                this.Doctype_IsReferredByAnyFldrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_IsReferredByAnyFldrOperationCompleted);
            }
            this.InvokeAsync("Doctype_IsReferredByAnyFldr", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_IsReferredByAnyFldrOperationCompleted, userState);
        }
        
        private void OnDoctype_IsReferredByAnyFldrOperationCompleted(object arg) {
            if ((this.Doctype_IsReferredByAnyFldrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_IsReferredByAnyFldrCompleted(this, new Doctype_IsReferredByAnyFldrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_IsReferredByAnyDoc", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_IsReferredByAnyDoc(string AppSessionId, int Com_id, int Doctype_id) {
            object[] results = this.Invoke("Doctype_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int Doctype_id) {
            this.Doctype_IsReferredByAnyDocAsync(AppSessionId, Com_id, Doctype_id, null);
        }
        
        public void Doctype_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int Doctype_id, object userState) {
            if ((this.Doctype_IsReferredByAnyDocOperationCompleted == null)) {
                this.Doctype_IsReferredByAnyDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_IsReferredByAnyDocOperationCompleted);
            }
            this.InvokeAsync("Doctype_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        Doctype_id}, this.Doctype_IsReferredByAnyDocOperationCompleted, userState);
        }
        
        private void OnDoctype_IsReferredByAnyDocOperationCompleted(object arg) {
            if ((this.Doctype_IsReferredByAnyDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_IsReferredByAnyDocCompleted(this, new Doctype_IsReferredByAnyDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/Doctype_Export", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Doctype_Export(string AppSessionId, int Com_id, int Com_id_from, int[] listDoctype_id) {
            object[] results = this.Invoke("Doctype_Export", new object[] {
                        AppSessionId,
                        Com_id,
                        Com_id_from,
                        listDoctype_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void Doctype_ExportAsync(string AppSessionId, int Com_id, int Com_id_from, int[] listDoctype_id) {
            this.Doctype_ExportAsync(AppSessionId, Com_id, Com_id_from, listDoctype_id, null);
        }
        
        public void Doctype_ExportAsync(string AppSessionId, int Com_id, int Com_id_from, int[] listDoctype_id, object userState) {
            if ((this.Doctype_ExportOperationCompleted == null)) {
                this.Doctype_ExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctype_ExportOperationCompleted);
            }
            this.InvokeAsync("Doctype_Export", new object[] {
                        AppSessionId,
                        Com_id,
                        Com_id_from,
                        listDoctype_id}, this.Doctype_ExportOperationCompleted, userState);
        }
        
        private void OnDoctype_ExportOperationCompleted(object arg) {
            if ((this.Doctype_ExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Doctype_ExportCompleted(this, new Doctype_ExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoArchive", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DoArchive(string CertificationKey) {
            object[] results = this.Invoke("DoArchive", new object[] {
                        CertificationKey});
            return ((string)(results[0]));
        }
        
        public void DoArchiveAsync(string CertificationKey) {
            this.DoArchiveAsync(CertificationKey, null);
        }
        
        public void DoArchiveAsync(string CertificationKey, object userState) {
            if ((this.DoArchiveOperationCompleted == null)) {
                this.DoArchiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoArchiveOperationCompleted);
            }
            this.InvokeAsync("DoArchive", new object[] {
                        CertificationKey}, this.DoArchiveOperationCompleted, userState);
        }
        
        private void OnDoArchiveOperationCompleted(object arg) {
            if ((this.DoArchiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoArchiveCompleted(this, new DoArchiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/StopArchive", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string StopArchive(string CertificationKey) {
            object[] results = this.Invoke("StopArchive", new object[] {
                        CertificationKey});
            return ((string)(results[0]));
        }
        
        public void StopArchiveAsync(string CertificationKey) {
            this.StopArchiveAsync(CertificationKey, null);
        }
        
        public void StopArchiveAsync(string CertificationKey, object userState) {
            if ((this.StopArchiveOperationCompleted == null)) {
                this.StopArchiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopArchiveOperationCompleted);
            }
            this.InvokeAsync("StopArchive", new object[] {
                        CertificationKey}, this.StopArchiveOperationCompleted, userState);
        }
        
        private void OnStopArchiveOperationCompleted(object arg) {
            if ((this.StopArchiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopArchiveCompleted(this, new StopArchiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_InsertUpdateRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_InsertUpdateRecord(string AppSessionId, int Com_id, ref nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr) {
            object[] results = this.Invoke("DoctypeAtr_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctypeAtr});
            dataTableDoctypeAtr = ((nordetraCompany.TDmsDoctypeAtrDataTable)(results[1]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr) {
            this.DoctypeAtr_InsertUpdateRecordAsync(AppSessionId, Com_id, dataTableDoctypeAtr, null);
        }
        
        public void DoctypeAtr_InsertUpdateRecordAsync(string AppSessionId, int Com_id, nordetraCompany.TDmsDoctypeAtrDataTable dataTableDoctypeAtr, object userState) {
            if ((this.DoctypeAtr_InsertUpdateRecordOperationCompleted == null)) {
                this.DoctypeAtr_InsertUpdateRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_InsertUpdateRecordOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_InsertUpdateRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        dataTableDoctypeAtr}, this.DoctypeAtr_InsertUpdateRecordOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_InsertUpdateRecordOperationCompleted(object arg) {
            if ((this.DoctypeAtr_InsertUpdateRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_InsertUpdateRecordCompleted(this, new DoctypeAtr_InsertUpdateRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_DeleteRecord", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_DeleteRecord(string AppSessionId, int Com_id, int DoctypeAtr_id, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] ts) {
            object[] results = this.Invoke("DoctypeAtr_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id,
                        ts});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_DeleteRecordAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, byte[] ts) {
            this.DoctypeAtr_DeleteRecordAsync(AppSessionId, Com_id, DoctypeAtr_id, ts, null);
        }
        
        public void DoctypeAtr_DeleteRecordAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, byte[] ts, object userState) {
            if ((this.DoctypeAtr_DeleteRecordOperationCompleted == null)) {
                this.DoctypeAtr_DeleteRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_DeleteRecordOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_DeleteRecord", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id,
                        ts}, this.DoctypeAtr_DeleteRecordOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_DeleteRecordOperationCompleted(object arg) {
            if ((this.DoctypeAtr_DeleteRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_DeleteRecordCompleted(this, new DoctypeAtr_DeleteRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_GetDataByPk", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_GetDataByPk(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            object[] results = this.Invoke("DoctypeAtr_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_GetDataByPkAsync(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            this.DoctypeAtr_GetDataByPkAsync(AppSessionId, Com_id, DoctypeAtr_id, null);
        }
        
        public void DoctypeAtr_GetDataByPkAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, object userState) {
            if ((this.DoctypeAtr_GetDataByPkOperationCompleted == null)) {
                this.DoctypeAtr_GetDataByPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_GetDataByPkOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_GetDataByPk", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id}, this.DoctypeAtr_GetDataByPkOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_GetDataByPkOperationCompleted(object arg) {
            if ((this.DoctypeAtr_GetDataByPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_GetDataByPkCompleted(this, new DoctypeAtr_GetDataByPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_IsReferredByAnyDoc", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_IsReferredByAnyDoc(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            object[] results = this.Invoke("DoctypeAtr_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            this.DoctypeAtr_IsReferredByAnyDocAsync(AppSessionId, Com_id, DoctypeAtr_id, null);
        }
        
        public void DoctypeAtr_IsReferredByAnyDocAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, object userState) {
            if ((this.DoctypeAtr_IsReferredByAnyDocOperationCompleted == null)) {
                this.DoctypeAtr_IsReferredByAnyDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_IsReferredByAnyDocOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_IsReferredByAnyDoc", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id}, this.DoctypeAtr_IsReferredByAnyDocOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_IsReferredByAnyDocOperationCompleted(object arg) {
            if ((this.DoctypeAtr_IsReferredByAnyDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_IsReferredByAnyDocCompleted(this, new DoctypeAtr_IsReferredByAnyDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_IsReferredByArchExpr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_IsReferredByArchExpr(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            object[] results = this.Invoke("DoctypeAtr_IsReferredByArchExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_IsReferredByArchExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            this.DoctypeAtr_IsReferredByArchExprAsync(AppSessionId, Com_id, DoctypeAtr_id, null);
        }
        
        public void DoctypeAtr_IsReferredByArchExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, object userState) {
            if ((this.DoctypeAtr_IsReferredByArchExprOperationCompleted == null)) {
                this.DoctypeAtr_IsReferredByArchExprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_IsReferredByArchExprOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_IsReferredByArchExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id}, this.DoctypeAtr_IsReferredByArchExprOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_IsReferredByArchExprOperationCompleted(object arg) {
            if ((this.DoctypeAtr_IsReferredByArchExprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_IsReferredByArchExprCompleted(this, new DoctypeAtr_IsReferredByArchExprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_IsReferredByNamingExpr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_IsReferredByNamingExpr(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            object[] results = this.Invoke("DoctypeAtr_IsReferredByNamingExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_IsReferredByNamingExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            this.DoctypeAtr_IsReferredByNamingExprAsync(AppSessionId, Com_id, DoctypeAtr_id, null);
        }
        
        public void DoctypeAtr_IsReferredByNamingExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, object userState) {
            if ((this.DoctypeAtr_IsReferredByNamingExprOperationCompleted == null)) {
                this.DoctypeAtr_IsReferredByNamingExprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_IsReferredByNamingExprOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_IsReferredByNamingExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id}, this.DoctypeAtr_IsReferredByNamingExprOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_IsReferredByNamingExprOperationCompleted(object arg) {
            if ((this.DoctypeAtr_IsReferredByNamingExprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_IsReferredByNamingExprCompleted(this, new DoctypeAtr_IsReferredByNamingExprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DoctypeAtr_IsReferredByValExpr", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DoctypeAtr_IsReferredByValExpr(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            object[] results = this.Invoke("DoctypeAtr_IsReferredByValExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void DoctypeAtr_IsReferredByValExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id) {
            this.DoctypeAtr_IsReferredByValExprAsync(AppSessionId, Com_id, DoctypeAtr_id, null);
        }
        
        public void DoctypeAtr_IsReferredByValExprAsync(string AppSessionId, int Com_id, int DoctypeAtr_id, object userState) {
            if ((this.DoctypeAtr_IsReferredByValExprOperationCompleted == null)) {
                this.DoctypeAtr_IsReferredByValExprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoctypeAtr_IsReferredByValExprOperationCompleted);
            }
            this.InvokeAsync("DoctypeAtr_IsReferredByValExpr", new object[] {
                        AppSessionId,
                        Com_id,
                        DoctypeAtr_id}, this.DoctypeAtr_IsReferredByValExprOperationCompleted, userState);
        }
        
        private void OnDoctypeAtr_IsReferredByValExprOperationCompleted(object arg) {
            if ((this.DoctypeAtr_IsReferredByValExprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoctypeAtr_IsReferredByValExprCompleted(this, new DoctypeAtr_IsReferredByValExprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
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

#pragma warning restore 1591
