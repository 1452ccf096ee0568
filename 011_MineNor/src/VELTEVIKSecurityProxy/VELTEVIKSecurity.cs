#pragma warning disable 1591

namespace MineNor.VELTEVIKSecurityProxy {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VELTEVIKSecuritySoap", Namespace="http://nordetra.com.au/")]
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetSqlVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback IDeclareOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITProcessXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITProcessNativeXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITGetWindowsUserNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITGetWindowsUserDomainNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITGetWindowsMachineNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMasterConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedCompanyConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasUsrLoggedInOperationCompleted;
        
        private System.Threading.SendOrPostCallback KillSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITNewSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateLoggedUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNoOfUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedUserIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedUserTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedCompanyFolderNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedCompanyFolderPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetComUsrProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetProfileVariableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileVariableValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyDatabaseNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyCurrentUserPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateModifyUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReturnDatabasePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCompanyArchiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateCompanyAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllowedOperationListForCurrentUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllowedOperationListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActualOperationListForCurrentUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllowMoveOperationOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsActualOperationEnabledForCurrentUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsOperationEnabledForCurrentUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSMainCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUpdate_PackageCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSMainEXCELOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUpdate_PackageEXCELOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSMainOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDelete_PackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSUpdate_PackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOBOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOB_ShdOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSRun_JOBOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOB_Step1OperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOB_Step1MOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOB_Step2OperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSCreate_JOB_ServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSEnable_JOBOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDisable_JOBOperationCompleted;
        
        private System.Threading.SendOrPostCallback DTSDelete_JOBOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolder_For_EntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateModifyFolder_For_EntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateModifyFolder_For_AttributeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeEntityIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeSubFolderAttributeIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeAttributeIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeAttributeIdAndAddKeywordToDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachModifyKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddKeywordToDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITInsertFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareEmailListOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITInsertEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITInsertFileWithCtgKwdOperationCompleted;
        
        private System.Threading.SendOrPostCallback OITTestQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOperationListOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public VELTEVIKSecurity() {
            this.Url = global::MineNor.Properties.Settings.Default.MineNor_VELTEVIKSecurityProxy_VELTEVIKSecurity;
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
        
        public event GetSqlVersionCompletedEventHandler GetSqlVersionCompleted;
        
        public event IDeclareCompletedEventHandler IDeclareCompleted;
        
        public event OITProcessXmlCompletedEventHandler OITProcessXmlCompleted;
        
        public event OITProcessNativeXmlCompletedEventHandler OITProcessNativeXmlCompleted;
        
        public event OITGetWindowsUserNameCompletedEventHandler OITGetWindowsUserNameCompleted;
        
        public event OITGetWindowsUserDomainNameCompletedEventHandler OITGetWindowsUserDomainNameCompleted;
        
        public event OITGetWindowsMachineNameCompletedEventHandler OITGetWindowsMachineNameCompleted;
        
        public event GetDatabaseServerCompletedEventHandler GetDatabaseServerCompleted;
        
        public event GetMasterConnectionStringCompletedEventHandler GetMasterConnectionStringCompleted;
        
        public event GetCompanyConnectionStringCompletedEventHandler GetCompanyConnectionStringCompleted;
        
        public event GetLoggedCompanyConnectionStringCompletedEventHandler GetLoggedCompanyConnectionStringCompleted;
        
        public event HasUsrLoggedInCompletedEventHandler HasUsrLoggedInCompleted;
        
        public event KillSessionCompletedEventHandler KillSessionCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event OITNewSessionCompletedEventHandler OITNewSessionCompleted;
        
        public event ValidateLoggedUserCompletedEventHandler ValidateLoggedUserCompleted;
        
        public event GetNoOfUsersCompletedEventHandler GetNoOfUsersCompleted;
    }
}

#pragma warning restore 1591
