/*
 * Wraps a set of remote package and job operations as methods on a SOAP client proxy. Each method
 * packs its arguments into an object array, and the SoapHttpClientProtocol base class serializes
 * that array by name. Most operations come in three call styles: a blocking method that returns
 * the first response value as an XmlNode, a Begin/End pair for the IAsyncResult pattern, and Async
 * overloads that report through a completion callback. The Async path stores a SendOrPostCallback
 * in a per-operation member on first use. The base class later calls the matching On...Completed
 * method, which wraps the outcome in a typed event-args object and passes it on only when the
 * matching member, such as at, is non-null. The string given to Invoke, BeginInvoke and
 * InvokeAsync must name a method of this class that carries the SOAP attribute. The array must
 * list the arguments in that method's parameter order.
 */
namespace TrdInfConfigurator.VELTEVIKSecurity {
    
    public partial class VELTEVIKSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void DTSDelete_PackageAsync(string AppSessionId, string Pack_Name, string DestinationServer, string DestinationUserName, string DestinationPassword, object userState) {
            // The callback is built on the first asynchronous delete and kept in
            // DTSDelete_PackageOperationCompleted, so later calls reuse the same delegate. It
            // routes every completion of this operation to OnDTSDelete_PackageOperationCompleted.
            if ((this.DTSDelete_PackageOperationCompleted == null)) {
                this.DTSDelete_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSDelete_PackageOperationCompleted);
            }
            // InvokeAsync returns at once, and the outcome arrives later through the callback with
            // userState attached. The five values are placed in declared parameter order because
            // the serializer matches them by position, not by name. The base class tracks pending
            // calls by userState, so overlapping calls should pass distinct values.
            this.InvokeAsync("DTSDelete_Package", new object[] {
                        AppSessionId,
                        Pack_Name,
                        DestinationServer,
                        DestinationUserName,
                        DestinationPassword}, this.DTSDelete_PackageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous delete finishes, whether it succeeded, failed or was
        /// cancelled. The base class passes an InvokeCompletedEventArgs typed as object, which is
        /// why the cast below is needed.
        /// </summary>
        private void OnDTSDelete_PackageOperationCompleted(object arg) {
            // When at is null nothing is called, and the outcome, including any Error, is dropped
            // unobserved.
            if ((this.at != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged, and this
                // proxy is the sender. A server fault therefore reaches the receiver in Error
                // instead of being thrown.
                this.at(this, new DTSDelete_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSUpdate_Package", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSUpdate_Package(
                    string AppSessionId, 
                    string Pack_Name, 
                    int PackId, 
                    string PackQry, 
                    string DestSrvName, 
                    string DestUsrName, 
                    string DestPwd, 
                    string DestDatabase_Name, 
                    string Source_type, 
                    string SrcDatabase_Name, 
                    string SrcSrvName, 
                    string SrcUsrName, 
                    string SrcPwd, 
                    bool Runnow) {
            // Blocks the calling thread until the response arrives. The fourteen values are
            // serialized in this exact order, with PackId boxed as Int32 and Runnow as Boolean.
            // Swapping two adjacent strings, such as SrcUsrName and SrcPwd, still compiles but
            // sends each value under the other element.
            object[] results = this.Invoke("DTSUpdate_Package", new object[] {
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
                        Runnow});
            // The return value sits at index 0 of results. The cast throws InvalidCastException if
            // that value is not an XmlNode, and yields null if it is null.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSUpdate_Package(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that
            // EndDTSUpdate_Package needs. If callback is given, it runs when the response is in,
            // and asyncState comes back through IAsyncResult.AsyncState.
            return this.BeginInvoke("DTSUpdate_Package", new object[] {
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
                        Runnow}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSUpdate_Package(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure of the
            // exchange, so errors surface here rather than in the Begin call. Pass only the
            // IAsyncResult returned by BeginDTSUpdate_Package.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the blocking method: the first element is cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSUpdate_PackageAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow) {
            // Forwards with a null userState, so completions of overlapping calls made through
            // this overload cannot be told apart by UserState.
            this.DTSUpdate_PackageAsync(AppSessionId, Pack_Name, PackId, PackQry, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, null);
        }
        
        /// <remarks/>
        public void DTSUpdate_PackageAsync(string AppSessionId, string Pack_Name, int PackId, string PackQry, string DestSrvName, string DestUsrName, string DestPwd, string DestDatabase_Name, string Source_type, string SrcDatabase_Name, string SrcSrvName, string SrcUsrName, string SrcPwd, bool Runnow, object userState) {
            // Lazily creates the completion delegate once per proxy instance; every later
            // DTSUpdate_PackageAsync call reuses it.
            if ((this.DTSUpdate_PackageOperationCompleted == null)) {
                this.DTSUpdate_PackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSUpdate_PackageOperationCompleted);
            }
            // The fourteen arguments go out in the same order as in the blocking call. The XmlNode
            // result is not returned here; it arrives inside the event args built by
            // OnDTSUpdate_PackageOperationCompleted.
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
        
        /// <summary>
        /// Completion handler for DTSUpdate_PackageAsync, reached through the stored
        /// SendOrPostCallback with the outcome boxed as object.
        /// </summary>
        private void OnDTSUpdate_PackageOperationCompleted(object arg) {
            // If au is null, the completed update, including a failure in Error, is discarded.
            if ((this.au != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args object receives the raw Results array. Reading the XmlNode from
                // it is left to DTSUpdate_PackageCompletedEventArgs.
                this.au(this, new DTSUpdate_PackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB(string AppSessionId, string Name, string UsrName) {
            // Sends three strings in the order AppSessionId, Name, UsrName and blocks until the
            // reply arrives. For example, ("s1", "Job1", "u1") becomes the array {"s1", "Job1",
            // "u1"}.
            object[] results = this.Invoke("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName});
            // The first response value is cast to XmlNode; any other type throws
            // InvalidCastException here.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB(string AppSessionId, string Name, string UsrName, System.AsyncCallback callback, object asyncState) {
            // The same three values and order as the blocking call, plus the callback and state
            // used by the IAsyncResult pattern.
            return this.BeginInvoke("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginDTSCreate_JOB. Any failure of the request is
            // rethrown at this point.
            object[] results = this.EndInvoke(asyncResult);
            // Unwraps the single return value exactly as DTSCreate_JOB does.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName) {
            // A null userState is passed on, so this overload gives no way to match a completion
            // to a particular call.
            this.DTSCreate_JOBAsync(AppSessionId, Name, UsrName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOBAsync(string AppSessionId, string Name, string UsrName, object userState) {
            // Creates the delegate only once; later DTSCreate_JOBAsync calls find it already set
            // and skip this step.
            if ((this.DTSCreate_JOBOperationCompleted == null)) {
                this.DTSCreate_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOBOperationCompleted);
            }
            // The operation name string must stay equal to the DTSCreate_JOB method name. The base
            // class looks up the SOAP metadata by that string, so a mismatch breaks the call at
            // run time, not at compile time.
            this.InvokeAsync("DTSCreate_JOB", new object[] {
                        AppSessionId,
                        Name,
                        UsrName}, this.DTSCreate_JOBOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous job creation finishes. The arg it receives is an
        /// InvokeCompletedEventArgs.
        /// </summary>
        private void OnDTSCreate_JOBOperationCompleted(object arg) {
            // With av null, the outcome is dropped and no exception is raised on the caller's
            // side.
            if ((this.av != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the four completion values in DTSCreate_JOBCompletedEventArgs, with this
                // proxy as the sender.
                this.av(this, new DTSCreate_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Shd", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Shd(
                    string AppSessionId, 
                    string Name, 
                    string SrvName, 
                    int freq_type, 
                    int freq_interval, 
                    int freq_subday_type, 
                    int freq_subday_interval, 
                    int freq_relative_interval, 
                    int freq_recurrence_factor, 
                    long active_start_date, 
                    long active_end_date, 
                    long active_start_time, 
                    long active_end_time) {
            // Sends thirteen values: three strings, six Int32 values and four Int64 values, in
            // that order. The long parameters are boxed as Int64 and keep that type on the wire.
            // An int argument supplied by a caller is widened to long at the call, before boxing.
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
            // The return value at index 0 becomes the result. Null passes through unchanged, and a
            // non-XmlNode value throws on the cast.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Shd(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time, System.AsyncCallback callback, object asyncState) {
            // Argument order here must match the blocking method exactly. A mismatch between
            // freq_interval and freq_subday_interval, both Int32, would not be caught by the
            // compiler.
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
            // Completes a call started by BeginDTSCreate_JOB_Shd and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast of the first result as in DTSCreate_JOB_Shd.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time) {
            // Forwards all thirteen values with a null userState to the overload below.
            this.DTSCreate_JOB_ShdAsync(AppSessionId, Name, SrvName, freq_type, freq_interval, freq_subday_type, freq_subday_interval, freq_relative_interval, freq_recurrence_factor, active_start_date, active_end_date, active_start_time, active_end_time, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ShdAsync(string AppSessionId, string Name, string SrvName, int freq_type, int freq_interval, int freq_subday_type, int freq_subday_interval, int freq_relative_interval, int freq_recurrence_factor, long active_start_date, long active_end_date, long active_start_time, long active_end_time, object userState) {
            // Lazy one-time setup of the callback that leads to
            // OnDTSCreate_JOB_ShdOperationCompleted.
            if ((this.DTSCreate_JOB_ShdOperationCompleted == null)) {
                this.DTSCreate_JOB_ShdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ShdOperationCompleted);
            }
            // Queues the request and returns immediately. The thirteen boxed values use the same
            // order as the synchronous method.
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
        
        /// <summary>
        /// Completion handler for DTSCreate_JOB_ShdAsync; it translates the general
        /// InvokeCompletedEventArgs into the operation's own args type.
        /// </summary>
        private void OnDTSCreate_JOB_ShdOperationCompleted(object arg) {
            // When aw is null, nothing is called and the outcome is lost.
            if ((this.aw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed on unchanged, so the receiver must check them
                // before reading any result from the args.
                this.aw(this, new DTSCreate_JOB_ShdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSRun_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSRun_JOB(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            // Sends five values: two strings, the Int32 values Job_rec_Id and g_User_id, then
            // DestDatabase_Name. For example, ("s1", "Job1", 12, 3, "Db1") becomes {"s1", "Job1",
            // 12, 3, "Db1"}, with 12 and 3 boxed as Int32.
            object[] results = this.Invoke("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name});
            // The first value of the reply is returned as an XmlNode; the method does not inspect
            // it.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSRun_JOB(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name, System.AsyncCallback callback, object asyncState) {
            // Begins the same five-value request; the result is collected later with
            // EndDTSRun_JOB.
            return this.BeginInvoke("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSRun_JOB(System.IAsyncResult asyncResult) {
            // Waits for and finishes the request started by BeginDTSRun_JOB, rethrowing any error
            // from the exchange.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the reply's first value cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name) {
            // Convenience overload that passes null as userState.
            this.DTSRun_JOBAsync(AppSessionId, Name, Job_rec_Id, g_User_id, DestDatabase_Name, null);
        }
        
        /// <remarks/>
        public void DTSRun_JOBAsync(string AppSessionId, string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name, object userState) {
            // Sets the completion delegate only if it is still null, so repeated calls keep the
            // same instance.
            if ((this.DTSRun_JOBOperationCompleted == null)) {
                this.DTSRun_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSRun_JOBOperationCompleted);
            }
            // Same five values as the blocking call. The reply is delivered to
            // OnDTSRun_JOBOperationCompleted instead of being returned.
            this.InvokeAsync("DTSRun_JOB", new object[] {
                        AppSessionId,
                        Name,
                        Job_rec_Id,
                        g_User_id,
                        DestDatabase_Name}, this.DTSRun_JOBOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the stored callback when the asynchronous run request finishes.
        /// </summary>
        private void OnDTSRun_JOBOperationCompleted(object arg) {
            // If ax is null, the run's outcome, including any error, is not passed anywhere.
            if ((this.ax != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds DTSRun_JOBCompletedEventArgs from the four completion values and calls ax
                // with this proxy as sender.
                this.ax(this, new DTSRun_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            // Sends AppSessionId, Name, Dts_cmd, AppPath and the Boolean optAuto in that order.
            // DTSCreate_JOB_Step1M places FetchType fourth and AppPath fifth, so the two arrays
            // are not interchangeable.
            object[] results = this.Invoke("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto});
            // The single return value is cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step1(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the same request; the arguments keep the order of the blocking
            // method.
            return this.BeginInvoke("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step1(System.IAsyncResult asyncResult) {
            // Ends a BeginDTSCreate_JOB_Step1 call; failures of the request are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            // Same result extraction as DTSCreate_JOB_Step1.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto) {
            // Forwards with a null userState.
            this.DTSCreate_JOB_Step1Async(AppSessionId, Name, Dts_cmd, AppPath, optAuto, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1Async(string AppSessionId, string Name, string Dts_cmd, string AppPath, bool optAuto, object userState) {
            // First asynchronous Step1 call creates the delegate; later calls reuse it.
            if ((this.DTSCreate_JOB_Step1OperationCompleted == null)) {
                this.DTSCreate_JOB_Step1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1OperationCompleted);
            }
            // Queues the request with the same five values and returns at once.
            this.InvokeAsync("DTSCreate_JOB_Step1", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        AppPath,
                        optAuto}, this.DTSCreate_JOB_Step1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of DTSCreate_JOB_Step1Async by casting arg to
        /// InvokeCompletedEventArgs.
        /// </summary>
        private void OnDTSCreate_JOB_Step1OperationCompleted(object arg) {
            // Nothing is raised when ay is null, so the outcome is dropped.
            if ((this.ay != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four completion values are wrapped in DTSCreate_JOB_Step1CompletedEventArgs
                // and handed to ay.
                this.ay(this, new DTSCreate_JOB_Step1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step1M", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step1M(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            // Unlike Step1, this sends five strings and no Boolean: AppSessionId, Name, Dts_cmd,
            // FetchType, AppPath.
            object[] results = this.Invoke("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath});
            // The return value at index 0 is cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step1M(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath, System.AsyncCallback callback, object asyncState) {
            // Starts the Step1M request with the same string order as the blocking call.
            return this.BeginInvoke("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step1M(System.IAsyncResult asyncResult) {
            // Finishes a BeginDTSCreate_JOB_Step1M call and rethrows its error, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the first value as XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath) {
            // Forwards to the userState overload with null.
            this.DTSCreate_JOB_Step1MAsync(AppSessionId, Name, Dts_cmd, FetchType, AppPath, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step1MAsync(string AppSessionId, string Name, string Dts_cmd, string FetchType, string AppPath, object userState) {
            // One-time creation of the Step1M completion delegate.
            if ((this.DTSCreate_JOB_Step1MOperationCompleted == null)) {
                this.DTSCreate_JOB_Step1MOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step1MOperationCompleted);
            }
            // The name string here must match DTSCreate_JOB_Step1M, not DTSCreate_JOB_Step1. The
            // name alone decides which SOAP operation and parameter list the base class uses.
            this.InvokeAsync("DTSCreate_JOB_Step1M", new object[] {
                        AppSessionId,
                        Name,
                        Dts_cmd,
                        FetchType,
                        AppPath}, this.DTSCreate_JOB_Step1MOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called when the asynchronous Step1M request completes.
        /// </summary>
        private void OnDTSCreate_JOB_Step1MOperationCompleted(object arg) {
            // When az is null, the completion is discarded.
            if ((this.az != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState on in
                // DTSCreate_JOB_Step1MCompletedEventArgs.
                this.az(this, new DTSCreate_JOB_Step1MCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Step2", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Step2(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            // Sends five strings in the order AppSessionId, Name, Sp_Cmd, DatabaseName, AppPath
            // and blocks for the reply. All five are strings, so a misordered array would compile
            // without warning.
            object[] results = this.Invoke("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath});
            // The first response value is returned as XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Step2(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath, System.AsyncCallback callback, object asyncState) {
            // Begins the Step2 request; collect the result with EndDTSCreate_JOB_Step2.
            return this.BeginInvoke("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Step2(System.IAsyncResult asyncResult) {
            // Completes the Step2 call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast of results[0] as the blocking method.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath) {
            // Forwards with null userState.
            this.DTSCreate_JOB_Step2Async(AppSessionId, Name, Sp_Cmd, DatabaseName, AppPath, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_Step2Async(string AppSessionId, string Name, string Sp_Cmd, string DatabaseName, string AppPath, object userState) {
            // The delegate for Step2 completions is created once and then reused.
            if ((this.DTSCreate_JOB_Step2OperationCompleted == null)) {
                this.DTSCreate_JOB_Step2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_Step2OperationCompleted);
            }
            // Queues the Step2 request with the same five strings and returns immediately.
            this.InvokeAsync("DTSCreate_JOB_Step2", new object[] {
                        AppSessionId,
                        Name,
                        Sp_Cmd,
                        DatabaseName,
                        AppPath}, this.DTSCreate_JOB_Step2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of DTSCreate_JOB_Step2Async.
        /// </summary>
        private void OnDTSCreate_JOB_Step2OperationCompleted(object arg) {
            // If ba is null, the outcome is not delivered.
            if ((this.ba != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion values in DTSCreate_JOB_Step2CompletedEventArgs with this
                // proxy as sender.
                this.ba(this, new DTSCreate_JOB_Step2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSCreate_JOB_Server", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSCreate_JOB_Server(string AppSessionId, string Name, string SrvName) {
            // Sends AppSessionId, Name and SrvName, in that order, and waits for the reply.
            object[] results = this.Invoke("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName});
            // Casts the reply's first value to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSCreate_JOB_Server(string AppSessionId, string Name, string SrvName, System.AsyncCallback callback, object asyncState) {
            // Starts the same three-string request without blocking.
            return this.BeginInvoke("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSCreate_JOB_Server(System.IAsyncResult asyncResult) {
            // Ends a BeginDTSCreate_JOB_Server call; failures of the exchange surface here.
            object[] results = this.EndInvoke(asyncResult);
            // Returns results[0] as XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName) {
            // Forwards with a null userState.
            this.DTSCreate_JOB_ServerAsync(AppSessionId, Name, SrvName, null);
        }
        
        /// <remarks/>
        public void DTSCreate_JOB_ServerAsync(string AppSessionId, string Name, string SrvName, object userState) {
            // Lazy one-time setup of the Server completion delegate.
            if ((this.DTSCreate_JOB_ServerOperationCompleted == null)) {
                this.DTSCreate_JOB_ServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSCreate_JOB_ServerOperationCompleted);
            }
            // Queues the request; the outcome goes to OnDTSCreate_JOB_ServerOperationCompleted.
            this.InvokeAsync("DTSCreate_JOB_Server", new object[] {
                        AppSessionId,
                        Name,
                        SrvName}, this.DTSCreate_JOB_ServerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous Server request finishes.
        /// </summary>
        private void OnDTSCreate_JOB_ServerOperationCompleted(object arg) {
            // Drops the completion when bb is null.
            if ((this.bb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds DTSCreate_JOB_ServerCompletedEventArgs from the four completion values
                // and calls bb.
                this.bb(this, new DTSCreate_JOB_ServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSEnable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSEnable_JOB(string AppSessionId, string Name) {
            // Sends only AppSessionId and Name. DTSDisable_JOB has the same two-string shape, so
            // the operation string alone decides whether the job is enabled or disabled.
            object[] results = this.Invoke("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name});
            // The first reply value is cast to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSEnable_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            // Starts the enable request with the same two values.
            return this.BeginInvoke("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSEnable_JOB(System.IAsyncResult asyncResult) {
            // Finishes a BeginDTSEnable_JOB call, rethrowing any request failure.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the first value as XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name) {
            // Forwards with null userState.
            this.DTSEnable_JOBAsync(AppSessionId, Name, null);
        }
        
        /// <remarks/>
        public void DTSEnable_JOBAsync(string AppSessionId, string Name, object userState) {
            // Creates the Enable completion delegate on first use.
            if ((this.DTSEnable_JOBOperationCompleted == null)) {
                this.DTSEnable_JOBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDTSEnable_JOBOperationCompleted);
            }
            // The string must remain DTSEnable_JOB. Copying this block for another operation
            // without changing it would silently call enable.
            this.InvokeAsync("DTSEnable_JOB", new object[] {
                        AppSessionId,
                        Name}, this.DTSEnable_JOBOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of DTSEnable_JOBAsync.
        /// </summary>
        private void OnDTSEnable_JOBOperationCompleted(object arg) {
            // If bc is null, the outcome is discarded.
            if ((this.bc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the four completion values on in DTSEnable_JOBCompletedEventArgs.
                this.bc(this, new DTSEnable_JOBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://nordetra.com.au/DTSDisable_JOB", RequestNamespace="http://nordetra.com.au/", ResponseNamespace="http://nordetra.com.au/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode DTSDisable_JOB(string AppSessionId, string Name) {
            // Same two-string request as DTSEnable_JOB, sent under the DTSDisable_JOB operation
            // name.
            object[] results = this.Invoke("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name});
            // The reply's first value is returned as XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDTSDisable_JOB(string AppSessionId, string Name, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the disable request.
            return this.BeginInvoke("DTSDisable_JOB", new object[] {
                        AppSessionId,
                        Name}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Xml.XmlNode EndDTSDisable_JOB(System.IAsyncResult asyncResult) {
            // Completes a BeginDTSDisable_JOB call and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            // Casts results[0] to XmlNode.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void DTSDisable_JOBAsync(string AppSessionId, string Name) {
            // Forwards to the overload that takes a userState, passing null.
            this.DTSDisable_JOBAsync(AppSessionId, Name, null);
        }
    }
}
