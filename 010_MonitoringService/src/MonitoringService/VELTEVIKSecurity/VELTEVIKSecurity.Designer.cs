#pragma warning disable 1591

namespace MonitoringService.VELTEVIKSecurity {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void DTSUpdate_PackageAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            if ((this.DTSUpdate_PackageOperationCompleted == null)) {
                this.DTSUpdate_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageOperationCompleted);
            }
            this.InvokeAsync("DTSUpdate_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        PackId,
                        PackQry,
                        DestSrvName,
                        DestUsrName,
                        DestPwd,
                        DestDatabase_Name,
                        Source_type,
                        SrcDatabase_Name,
                        SrcSrvName,
                        SrcUsrName,
                        SrcPwd,
                        Runnow}, this.DTSUpdate_PackageOperationCompleted, userState);
        }
        
        private void OnDTSUpdate_PackageOperationCompleted(object arg) {
            if ((this.ba != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ba(this, new DTSUpdate_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB(string AppSessionId, string Name, string UsrName) {
            object[] results = this.Invoke("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB(string AppSessionId, string Name, string UsrName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName) {
            this.DTSCreate_JOBAsync(AppSessionId, Name, UsrName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName, object userState) {
            if ((this.DTSCreate_JOBOperationCompleted == null)) {
                this.DTSCreate_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOBOperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName}, this.DTSCreate_JOBOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOBOperationCompleted(object arg) {
            if ((this.bb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bb(this, new DTSCreate_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Shd", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time) {
            object[] results = this.Invoke("DTSCreate_JOB_Shd", new object[] {
                        AppSessionId,
                        Name,
                        SrvName,
                        freq_type,
                        freq_interval,
                        freq_subday_type,
                        freq_subday_interval,
                        freq_relative_interval,
                        freq_recurrence_factor,
                        active_start_date,
                        active_end_date,
                        active_start_time,
                        active_end_time});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB_Shd", new object[] {
                        AppSessionId,
                        Name,
                        SrvName,
                        freq_type,
                        freq_interval,
                        freq_subday_type,
                        freq_subday_interval,
                        freq_relative_interval,
                        freq_recurrence_factor,
                        active_start_date,
                        active_end_date,
                        active_start_time,
                        active_end_time}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Shd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time) {
            this.DTSCreate_JOB_ShdAsync(AppSessionId, Name, SrvName, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time, object userState) {
            if ((this.DTSCreate_JOB_ShdOperationCompleted == null)) {
                this.DTSCreate_JOB_ShdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ShdOperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB_Shd", new object[] {
                        AppSessionId,
                        Name,
                        SrvName,
                        freq_type,
                        freq_interval,
                        freq_subday_type,
                        freq_subday_interval,
                        freq_relative_interval,
                        freq_recurrence_factor,
                        active_start_date,
                        active_end_date,
                        active_start_time,
                        active_end_time}, this.DTSCreate_JOB_ShdOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_ShdOperationCompleted(object arg) {
            if ((this.bc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bc(this, new DTSCreate_JOB_ShdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSRun_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSRun_JOB(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            object[] results = this.Invoke("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSRun_JOB(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSRun_JOB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            this.DTSRun_JOBAsync(AppSessionId, Name, Job_rec_Id, g_User_id, DestDatabase_Name, null);
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name, object userState) {
            if ((this.DTSRun_JOBOperationCompleted == null)) {
                this.DTSRun_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSRun_JOBOperationCompleted);
            }
            this.InvokeAsync("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name}, this.DTSRun_JOBOperationCompleted, userState);
        }
        
        private void OnDTSRun_JOBOperationCompleted(object arg) {
            if ((this.bd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bd(this, new DTSRun_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            object[] results = this.Invoke("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step1(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            this.DTSCreate_JOB_Step1Async(AppSessionId, Name, Dts_cmd, AppPath, optAuto, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto, object userState) {
            if ((this.DTSCreate_JOB_Step1OperationCompleted == null)) {
                this.DTSCreate_JOB_Step1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1OperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto}, this.DTSCreate_JOB_Step1OperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step1OperationCompleted(object arg) {
            if ((this.be != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.be(this, new DTSCreate_JOB_Step1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1M", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1M(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            object[] results = this.Invoke("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step1M(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step1M(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            this.DTSCreate_JOB_Step1MAsync(AppSessionId, Name, Dts_cmd, FetchType, AppPath, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath, object userState) {
            if ((this.DTSCreate_JOB_Step1MOperationCompleted == null)) {
                this.DTSCreate_JOB_Step1MOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1MOperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath}, this.DTSCreate_JOB_Step1MOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step1MOperationCompleted(object arg) {
            if ((this.bf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bf(this, new DTSCreate_JOB_Step1MCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step2", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step2(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            object[] results = this.Invoke("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step2(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            this.DTSCreate_JOB_Step2Async(AppSessionId, Name, Sp_Cmd, DatabaseName, AppPath, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath, object userState) {
            if ((this.DTSCreate_JOB_Step2OperationCompleted == null)) {
                this.DTSCreate_JOB_Step2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step2OperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath}, this.DTSCreate_JOB_Step2OperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_Step2OperationCompleted(object arg) {
            if ((this.bg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bg(this, new DTSCreate_JOB_Step2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Server", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Server(string AppSessionId, string Name, string SrvName) {
            object[] results = this.Invoke("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Server(string AppSessionId, string Name, string SrvName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Server(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName) {
            this.DTSCreate_JOB_ServerAsync(AppSessionId, Name, SrvName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName, object userState) {
            if ((this.DTSCreate_JOB_ServerOperationCompleted == null)) {
                this.DTSCreate_JOB_ServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ServerOperationCompleted);
            }
            this.InvokeAsync("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName}, this.DTSCreate_JOB_ServerOperationCompleted, userState);
        }
        
        private void OnDTSCreate_JOB_ServerOperationCompleted(object arg) {
            if ((this.bh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bh(this, new DTSCreate_JOB_ServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSEnable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSEnable_JOB(string AppSessionId, string Name) {
            object[] results = this.Invoke("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSEnable_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSEnable_JOB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name) {
            this.DTSEnable_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name, object userState) {
            if ((this.DTSEnable_JOBOperationCompleted == null)) {
                this.DTSEnable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSEnable_JOBOperationCompleted);
            }
            this.InvokeAsync("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSEnable_JOBOperationCompleted, userState);
        }
        
        private void OnDTSEnable_JOBOperationCompleted(object arg) {
            if ((this.bi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bi(this, new DTSEnable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDisable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDisable_JOB(string AppSessionId, string Name) {
            object[] results = this.Invoke("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSDisable_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSDisable_JOB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name) {
            this.DTSDisable_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name, object userState) {
            if ((this.DTSDisable_JOBOperationCompleted == null)) {
                this.DTSDisable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDisable_JOBOperationCompleted);
            }
            this.InvokeAsync("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDisable_JOBOperationCompleted, userState);
        }
        
        private void OnDTSDisable_JOBOperationCompleted(object arg) {
            if ((this.bj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bj(this, new DTSDisable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDelete_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDelete_JOB(string AppSessionId, string Name) {
            object[] results = this.Invoke("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSDelete_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSDelete_JOB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name) {
            this.DTSDelete_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSDelete_JOBAsync(string AppSessionId, string Name, object userState) {
            if ((this.DTSDelete_JOBOperationCompleted == null)) {
                this.DTSDelete_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_JOBOperationCompleted);
            }
            this.InvokeAsync("DTSDelete_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSDelete_JOBOperationCompleted, userState);
        }
        
        private void OnDTSDelete_JOBOperationCompleted(object arg) {
            if ((this.bk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bk(this, new DTSDelete_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DeleteFolder_For_Entity", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFolder_For_Entity(
                    string CertificationKey, 
                    int PullId, 
                    int lintVELTEVIKComId, 
                    int loginusr_id, 
                    int lintParentRecId, 
                    string EntityId, 
                    bool IsAuto) {
            object[] results = this.Invoke("DeleteFolder_For_Entity", new object[] {
                        CertificationKey,
                        PullId,
                        lintVELTEVIKComId,
                        loginusr_id,
                        lintParentRecId,
                        EntityId,
                        IsAuto});
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591
