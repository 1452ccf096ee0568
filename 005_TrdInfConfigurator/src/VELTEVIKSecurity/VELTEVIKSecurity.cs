#pragma warning disable 1591

namespace TrdInfConfigurator.VELTEVIKSecurity {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VELTEVIKSecuritySoap", Namespace="http://nordetra.com.au/")]
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetSqlVersionOperationCompleted;

        
        private System.Threading.SendOrPostCallback IDeclareOperationCompleted;

        
        private System.Threading.SendOrPostCallback VELTEVIKProcessXmlOperationCompleted;

        
        private System.Threading.SendOrPostCallback VELTEVIKProcessNativeXmlOperationCompleted;

        
        private System.Threading.SendOrPostCallback VELTEVIKGetWindowsUserNameOperationCompleted;

        
        private System.Threading.SendOrPostCallback VELTEVIKGetWindowsUserDomainNameOperationCompleted;

        
        private System.Threading.SendOrPostCallback VELTEVIKGetWindowsMachineNameOperationCompleted;

        
        private System.Threading.SendOrPostCallback GetDatabaseServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMasterConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLoggedCompanyConnectionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasUsrLoggedInOperationCompleted;
        
        private System.Threading.SendOrPostCallback KillSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback VELTEVIKNewSessionOperationCompleted;
        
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

        private System.Threading.SendOrPostCallback VELTEVIKInsertFileOperationCompleted;

        private System.Threading.SendOrPostCallback VELTEVIKInsertFileWithCtgKwdOperationCompleted;

        private System.Threading.SendOrPostCallback GetOperationListOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        private GetSqlVersionCompletedEventHandler getSqlVersionHandler;

        private IDeclareCompletedEventHandler iDeclareHandler;

        private VELTEVIKProcessXmlCompletedEventHandler veltevikProcessXmlHandler;

        private VELTEVIKProcessNativeXmlCompletedEventHandler veltevikProcessNativeXmlHandler;

        private VELTEVIKGetWindowsUserNameCompletedEventHandler veltevikGetWindowsUserNameHandler;

        private VELTEVIKGetWindowsUserDomainNameCompletedEventHandler veltevikGetWindowsUserDomainNameHandler;

        private VELTEVIKGetWindowsMachineNameCompletedEventHandler veltevikGetWindowsMachineNameHandler;

        private GetDatabaseServerCompletedEventHandler getDatabaseServerHandler;

        private GetMasterConnectionStringCompletedEventHandler getMasterConnectionStringHandler;

        private GetCompanyConnectionStringCompletedEventHandler getCompanyConnectionStringHandler;

        private GetLoggedCompanyConnectionStringCompletedEventHandler getLoggedCompanyConnectionStringHandler;

        private HasUsrLoggedInCompletedEventHandler hasUsrLoggedInHandler;

        private KillSessionCompletedEventHandler killSessionHandler;

        private LogoutCompletedEventHandler logoutHandler;

        private VELTEVIKNewSessionCompletedEventHandler veltevikNewSessionHandler;

        private ValidateLoggedUserCompletedEventHandler validateLoggedUserHandler;

        private GetNoOfUsersCompletedEventHandler getNoOfUsersHandler;

        private GetLoggedUserIdCompletedEventHandler getLoggedUserIdHandler;

        private GetLoggedUserTypeCompletedEventHandler getLoggedUserTypeHandler;

        private GetUserNameCompletedEventHandler getUserNameHandler;

        private GetLoggedCompanyFolderNameCompletedEventHandler getLoggedCompanyFolderNameHandler;

        private GetLoggedCompanyFolderPathCompletedEventHandler getLoggedCompanyFolderPathHandler;

        private ResetComUsrProfileCompletedEventHandler resetComUsrProfileHandler;

        private SetProfileVariableCompletedEventHandler setProfileVariableHandler;

        private GetProfileVariableValueCompletedEventHandler getProfileVariableValueHandler;

        private GetCompanyDatabaseNameCompletedEventHandler getCompanyDatabaseNameHandler;

        private GetCompanyNameCompletedEventHandler getCompanyNameHandler;

        private ModifyCurrentUserPasswordCompletedEventHandler modifyCurrentUserPasswordHandler;

        private CreateModifyUserCompletedEventHandler createModifyUserHandler;

        private ReturnDatabasePathCompletedEventHandler returnDatabasePathHandler;

        private CreateCompanyCompletedEventHandler createCompanyHandler;

        private ValidateCompanyAccessCompletedEventHandler validateCompanyAccessHandler;

        private GetAllowedOperationListForCurrentUserCompletedEventHandler getAllowedOperationListForCurrentUserHandler;

        private GetAllowedOperationListCompletedEventHandler getAllowedOperationListHandler;

        private GetActualOperationListForCurrentUserCompletedEventHandler getActualOperationListForCurrentUserHandler;

        private AllowMoveOperationCompletedEventHandler allowMoveOperationHandler;

        private IsActualOperationEnabledForCurrentUserCompletedEventHandler isActualEnabledForUserCompleted;

        private IsOperationEnabledForCurrentUserCompletedEventHandler isEnabledForUserCompleted;

        private DTSMainCSVCompletedEventHandler dtsMainCsvCompleted;

        private DTSUpdate_PackageCSVCompletedEventHandler dtsUpdatePackageCsvCompleted;

        private DTSMainEXCELCompletedEventHandler dtsMainExcelCompleted;

        private DTSUpdate_PackageEXCELCompletedEventHandler dtsUpdatePackageExcelCompleted;

        private DTSMainCompletedEventHandler dtsMainCompleted;

        private DTSDelete_PackageCompletedEventHandler dtsDeletePackageHandler;

        private DTSUpdate_PackageCompletedEventHandler dtsUpdatePackageCompleted;

        private DTSCreate_JOBCompletedEventHandler dtsCreateJobHandler;

        private DTSCreate_JOB_ShdCompletedEventHandler dtsCreateJobShdHandler;

        private DTSRun_JOBCompletedEventHandler dtsRunJobHandler;

        private DTSCreate_JOB_Step1CompletedEventHandler dtsCreateJobStep1Handler;

        private DTSCreate_JOB_Step1MCompletedEventHandler dtsCreateJobStep1MHandler;

        private DTSCreate_JOB_Step2CompletedEventHandler dtsCreateJobStep2Handler;

        private DTSCreate_JOB_ServerCompletedEventHandler dtsCreateJobServerHandler;

        private DTSEnable_JOBCompletedEventHandler dtsEnableJobHandler;

        private DTSDisable_JOBCompletedEventHandler dtsDisableJobHandler;

        private DTSDelete_JOBCompletedEventHandler dtsDeleteJobHandler;

        private DeleteFolder_For_EntityCompletedEventHandler deleteFolderForEntityHandler;

        private CreateModifyFolder_For_EntityCompletedEventHandler createModifyFolderForEntityHandler;

        private CreateModifyFolder_For_AttributeCompletedEventHandler createModifyFolderForAttributeHandler;

        private ChangeEntityIdCompletedEventHandler changeEntityIdHandler;

        private ChangeSubFolderAttributeIdCompletedEventHandler changeSubFolderAttributeIdHandler;

        private ChangeAttributeIdCompletedEventHandler changeAttributeIdHandler;

        private ChangeAttributeIdAndAddKeywordToDomainCompletedEventHandler changeAttributeIdAndAddKeywordToDomainHandler;

        private AttachModifyKeywordCompletedEventHandler attachModifyKeywordHandler;

        private AddKeywordToDomainCompletedEventHandler addKeywordToDomainHandler;

        private VELTEVIKInsertFileCompletedEventHandler veltevikInsertFileHandler;

        private VELTEVIKInsertFileWithCtgKwdCompletedEventHandler veltevikInsertFileWithCtgKwdHandler;

        private GetOperationListCompletedEventHandler getOperationListHandler;

        /// <remarks/>
        public VELTEVIKSecurity() {
            this.Url = global::TrdInfConfigurator.Properties.Settings.Default.veltevikTrdInfConfigurator_VELTEVIKSecurity_VELTEVIKSecurity;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetSqlVersionCompletedEventHandler GetSqlVersionCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getSqlVersionHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getSqlVersionHandler -= value;
            }
        }
        
        /// <remarks/>
        public event IDeclareCompletedEventHandler IDeclareCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.iDeclareHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.iDeclareHandler -= value;
            }
        }

        /// <remarks/>
        public event VELTEVIKProcessXmlCompletedEventHandler VELTEVIKProcessXmlCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikProcessXmlHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikProcessXmlHandler -= value;
            }
        }

        /// <remarks/>
        public event VELTEVIKProcessNativeXmlCompletedEventHandler VELTEVIKProcessNativeXmlCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikProcessNativeXmlHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikProcessNativeXmlHandler -= value;
            }
        }

        /// <remarks/>
        public event VELTEVIKGetWindowsUserNameCompletedEventHandler VELTEVIKGetWindowsUserNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikGetWindowsUserNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikGetWindowsUserNameHandler -= value;
            }
        }

        /// <remarks/>
        public event VELTEVIKGetWindowsUserDomainNameCompletedEventHandler VELTEVIKGetWindowsUserDomainNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikGetWindowsUserDomainNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikGetWindowsUserDomainNameHandler -= value;
            }
        }

        /// <remarks/>
        public event VELTEVIKGetWindowsMachineNameCompletedEventHandler VELTEVIKGetWindowsMachineNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikGetWindowsMachineNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikGetWindowsMachineNameHandler -= value;
            }
        }

        /// <remarks/>
        public event GetDatabaseServerCompletedEventHandler GetDatabaseServerCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getDatabaseServerHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getDatabaseServerHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetMasterConnectionStringCompletedEventHandler GetMasterConnectionStringCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getMasterConnectionStringHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getMasterConnectionStringHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetCompanyConnectionStringCompletedEventHandler GetCompanyConnectionStringCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getCompanyConnectionStringHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getCompanyConnectionStringHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetLoggedCompanyConnectionStringCompletedEventHandler GetLoggedCompanyConnectionStringCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getLoggedCompanyConnectionStringHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getLoggedCompanyConnectionStringHandler -= value;
            }
        }
        
        /// <remarks/>
        public event HasUsrLoggedInCompletedEventHandler HasUsrLoggedInCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.hasUsrLoggedInHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.hasUsrLoggedInHandler -= value;
            }
        }
        
        /// <remarks/>
        public event KillSessionCompletedEventHandler KillSessionCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.killSessionHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.killSessionHandler -= value;
            }
        }
        
        /// <remarks/>
        public event LogoutCompletedEventHandler LogoutCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.logoutHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.logoutHandler -= value;
            }
        }
        
        /// <remarks/>
        public event VELTEVIKNewSessionCompletedEventHandler VELTEVIKNewSessionCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.veltevikNewSessionHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.veltevikNewSessionHandler -= value;
            }
        }
        
        /// <remarks/>
        public event ValidateLoggedUserCompletedEventHandler ValidateLoggedUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.validateLoggedUserHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.validateLoggedUserHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetNoOfUsersCompletedEventHandler GetNoOfUsersCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getNoOfUsersHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getNoOfUsersHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetLoggedUserIdCompletedEventHandler GetLoggedUserIdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getLoggedUserIdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getLoggedUserIdHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetLoggedUserTypeCompletedEventHandler GetLoggedUserTypeCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getLoggedUserTypeHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getLoggedUserTypeHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetUserNameCompletedEventHandler GetUserNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUserNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUserNameHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetLoggedCompanyFolderNameCompletedEventHandler GetLoggedCompanyFolderNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getLoggedCompanyFolderNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getLoggedCompanyFolderNameHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetLoggedCompanyFolderPathCompletedEventHandler GetLoggedCompanyFolderPathCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getLoggedCompanyFolderPathHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getLoggedCompanyFolderPathHandler -= value;
            }
        }
        
        /// <remarks/>
        public event ResetComUsrProfileCompletedEventHandler ResetComUsrProfileCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.resetComUsrProfileHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.resetComUsrProfileHandler -= value;
            }
        }
        
        /// <remarks/>
        public event SetProfileVariableCompletedEventHandler SetProfileVariableCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setProfileVariableHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setProfileVariableHandler -= value;
            }
        }
        
        /// <remarks/>
        public event GetProfileVariableValueCompletedEventHandler GetProfileVariableValueCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getProfileVariableValueHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getProfileVariableValueHandler -= value;
            }
        }

        /// <remarks/>
        public event GetCompanyDatabaseNameCompletedEventHandler GetCompanyDatabaseNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getCompanyDatabaseNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getCompanyDatabaseNameHandler -= value;
            }
        }

        /// <remarks/>
        public event GetCompanyNameCompletedEventHandler GetCompanyNameCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getCompanyNameHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getCompanyNameHandler -= value;
            }
        }

        /// <remarks/>
        public event ModifyCurrentUserPasswordCompletedEventHandler ModifyCurrentUserPasswordCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.modifyCurrentUserPasswordHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.modifyCurrentUserPasswordHandler -= value;
            }
        }

        /// <remarks/>
        public event CreateModifyUserCompletedEventHandler CreateModifyUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createModifyUserHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createModifyUserHandler -= value;
            }
        }

        /// <remarks/>
        public event ReturnDatabasePathCompletedEventHandler ReturnDatabasePathCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.returnDatabasePathHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.returnDatabasePathHandler -= value;
            }
        }

        /// <remarks/>
        public event CreateCompanyCompletedEventHandler CreateCompanyCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createCompanyHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createCompanyHandler -= value;
            }
        }

        /// <remarks/>
        public event ValidateCompanyAccessCompletedEventHandler ValidateCompanyAccessCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.validateCompanyAccessHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.validateCompanyAccessHandler -= value;
            }
        }

        /// <remarks/>
        public event GetAllowedOperationListForCurrentUserCompletedEventHandler GetAllowedOperationListForCurrentUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAllowedOperationListForCurrentUserHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAllowedOperationListForCurrentUserHandler -= value;
            }
        }

        /// <remarks/>
        public event GetAllowedOperationListCompletedEventHandler GetAllowedOperationListCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAllowedOperationListHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAllowedOperationListHandler -= value;
            }
        }

        /// <remarks/>
        public event GetActualOperationListForCurrentUserCompletedEventHandler GetActualOperationListForCurrentUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getActualOperationListForCurrentUserHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getActualOperationListForCurrentUserHandler -= value;
            }
        }

        /// <remarks/>
        public event AllowMoveOperationCompletedEventHandler AllowMoveOperationCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.allowMoveOperationHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.allowMoveOperationHandler -= value;
            }
        }

        /// <remarks/>
        public event IsActualOperationEnabledForCurrentUserCompletedEventHandler IsActualOperationEnabledForCurrentUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.isActualEnabledForUserCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.isActualEnabledForUserCompleted -= value;
            }
        }

        /// <remarks/>
        public event IsOperationEnabledForCurrentUserCompletedEventHandler IsOperationEnabledForCurrentUserCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.isEnabledForUserCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.isEnabledForUserCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSMainCSVCompletedEventHandler DTSMainCSVCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsMainCsvCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsMainCsvCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSUpdate_PackageCSVCompletedEventHandler DTSUpdate_PackageCSVCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsUpdatePackageCsvCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsUpdatePackageCsvCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSMainEXCELCompletedEventHandler DTSMainEXCELCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsMainExcelCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsMainExcelCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSUpdate_PackageEXCELCompletedEventHandler DTSUpdate_PackageEXCELCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsUpdatePackageExcelCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsUpdatePackageExcelCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSMainCompletedEventHandler DTSMainCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsMainCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsMainCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSDelete_PackageCompletedEventHandler DTSDelete_PackageCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsDeletePackageHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsDeletePackageHandler -= value;
            }
        }

        /// <remarks/>
        public event DTSUpdate_PackageCompletedEventHandler DTSUpdate_PackageCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsUpdatePackageCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsUpdatePackageCompleted -= value;
            }
        }

        /// <remarks/>
        public event DTSCreate_JOBCompletedEventHandler DTSCreate_JOBCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobHandler -= value;
            }
        }

        /// <remarks/>
        public event DTSCreate_JOB_ShdCompletedEventHandler DTSCreate_JOB_ShdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dtsCreateJobShdHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dtsCreateJobShdHandler -= value;
            }
        }
    }
}

#pragma warning restore 1591
