/*
 * Exposes an ASP.NET web service with operations for sessions and login, licensing, company and
 * user administration, folder permissions, DTS packages and jobs, and storing files and emails.
 * Most operations take an AppSessionId and often refuse it through OITSession.HasUserLoggedIn with
 * OITException "00001". They read the logged-in company and user from the session keys "com_id"
 * and "usr_id", and return an XmlDocument that OITCommunicator builds from the result or from the
 * caught exception. The certification-key operations compare a fixed key instead and return plain
 * strings, where "Error:" marks a failure. Sessions are opened by OITNewSession and logged in by
 * ValidateLoggedUser, and gated calls pass only while HasUserLoggedIn accepts the session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Data.SqlClient;
using System.Collections.Generic;
using evvoDor.BLL.Old;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Dms;
using static evvoDor.nordetraMaster;

    /// <summary>
    /// Each public method marked WebMethod becomes a SOAP operation. The Namespace value only
    /// qualifies the XML names in the messages, and the binding declares conformance to WS-I Basic
    /// Profile 1.1.
    /// </summary>
    [WebService(Namespace = "http://nordetra.com.au/")]
    [WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
    public class OITSecurity : System.Web.Services.WebService
    {
        /// <summary>
        /// The ASMX runtime creates an instance for each request through this parameterless
        /// constructor. The class keeps no fields, so every call takes its state from the arguments
        /// or from the session store behind OITSession.
        /// </summary>
        public OITSecurity()
        {
        }

        /// <summary>
        /// WebMethod(true) turns on ASP.NET session state for the operation. Methods marked plain
        /// WebMethod, such as the Windows name queries below, run without it.
        /// </summary>
        [WebMethod(true)]
        public XmlDocument GetSqlVersion(string AppSessionId)
        {
            try
            {
                // This is the gate used throughout the class. HasUserLoggedIn decides from
                // AppSessionId alone, and a false result becomes OITException "00001", which the
                // catch below turns into the reply like any other error.
                if (!OITSession.HasUserLoggedIn(null,null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Most data-layer calls here receive null for their first two arguments. The value
                // GetSQLVersion returns goes to GetSuccessMessage unchanged.
                return OITCommunicator.GetSuccessMessage(
                    OITDatabase.GetSQLVersion(null,null));
            }
            catch (Exception exc)
            {
                // Every exception, including the login refusal above, ends up here, so the
                // operation replies with an XmlDocument instead of letting the error reach the
                // SOAP layer as a fault.
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument IDeclare(string AppExeNm, string SlnVer, string AppVer)
        {
            try
            {
                // These are the versions of this service itself: the solution version from
                // OITLicense and the version compiled into this assembly, four dot-separated
                // numbers such as 1.0.0.0.
                string sCurrentSlnVer = OITLicense.GetSlnVer();
                string sCurrentAppVer = typeof(OITSecurity).Assembly.GetName().Version.ToString();
                // The service first declares itself under the fixed name "OITWeb". Only a result
                // of "1" or "2" lets the caller's application be declared next.
                string r = OITLicense.IDeclare(null, null, "OITWeb", sCurrentSlnVer, sCurrentAppVer);
                if (r == "1" || r == "2")
                {
                    // The caller's executable is declared with the server's solution version and
                    // the caller's AppVer, and this second result is what the caller receives.
                    r = OITLicense.IDeclare(null, null, AppExeNm, sCurrentSlnVer, AppVer);
                }
                else
                {
                    // A failure from the service's own declaration is shifted by 100 before it is
                    // returned, so "-3" goes back as "-103". Any other value, such as "0" or "-6",
                    // is returned as it came.
                    if (r == "-1") r = "-101";
                    if (r == "-2") r = "-102";
                    if (r == "-3") r = "-103";
                    if (r == "-4") r = "-104";
                    if (r == "-5") r = "-105";
                }
                // Negative codes are still sent as a success message. Only a thrown exception
                // takes the GetReturnMessage path.
                return OITCommunicator.GetSuccessMessage(r);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public string OITProcessXml(string CertificationKey, int WinFldr_id, string strXml, string XmlFileName, int startFromOperation)
        {
            // Certification-key operations skip the session check. The key must equal this string
            // exactly, since C# string inequality is ordinal and case-sensitive, or an error
            // string is returned without touching the data layer.
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to OITProcessXml could not pass the Certification Test";
            // There is no try/catch here. The string from DraraRa.OITProcessXml is returned as is,
            // and an exception from it reaches the caller as a SOAP fault rather than an error
            // string.
            return DraraRa.OITProcessXml(WinFldr_id, strXml, XmlFileName, startFromOperation);
        }

        [WebMethod(true)]
        public string OITProcessNativeXml(string CertificationKey, int WinFldr_id, string strXml)
        {
            // This uses the same key gate as OITProcessXml; only the message text names this
            // operation.
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to OITProcessNativeXml could not pass the Certification Test";
            // This variant forwards only the folder id and the XML text, with no file name or
            // start operation.
            return DraraRa.OITProcessNativeXml(WinFldr_id, strXml);
        }


        /// <summary>
        /// These three environment queries run without session state, and none of them checks a
        /// login.
        /// </summary>
        [WebMethod]
        public XmlDocument OITGetWindowsUserName()
        {
            try
            {
                // Environment.UserName is the account of the server thread handling the request,
                // not the remote caller's account.
                return OITCommunicator.GetSuccessMessage(
                    System.Environment.UserName
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod]
        public XmlDocument OITGetWindowsUserDomainName()
        {
            try
            {
                // The domain name also comes from the server's running account.
                return OITCommunicator.GetSuccessMessage(
                    System.Environment.UserDomainName
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod]
        public XmlDocument OITGetWindowsMachineName()
        {
            try
            {
                // The machine name is resolved through DNS, and the host name DNS reports is
                // returned, which can be fully qualified. A resolution failure is caught below and
                // returned as an error message.
                return OITCommunicator.GetSuccessMessage(
                    System.Net.Dns.GetHostByName(System.Environment.MachineName).HostName
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod]
        public XmlDocument GetDatabaseServer(string AppSessionId)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");
                    throw excOIT;
                }
                // The session is used only for the login check, and the server name from
                // OITDatabase is the whole payload.
                return OITCommunicator.GetSuccessMessage(
                    OITDatabase.GetDatabaseServer());
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod]
        public XmlDocument GetMasterConnectionString(string AppSessionId, string ConnectionType)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // ConnectionType is forwarded unchanged. GetMasterConnectionStringForClient
                // decides what each type yields.
                return OITCommunicator.GetSuccessMessage(
                    OITDatabase.GetMasterConnectionStringForClient(null, null, ConnectionType));
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod]
        public XmlDocument GetCompanyConnectionString(string AppSessionId, int com_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");
                    throw excOIT;
                }
                // The company comes from the com_id argument, not from the session. This overload
                // call passes no connection type, unlike the one in
                // GetLoggedCompanyConnectionString.
                return OITCommunicator.GetSuccessMessage(
                    OITDatabase.GetComConnectionStringForClient(null, null, com_id));
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod]
        public XmlDocument GetLoggedCompanyConnectionString(string AppSessionId, string ConnectionType)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // The company is the one stored in the session under "com_id". If that value comes
                // back null, Convert.ToInt32 yields 0, and a non-numeric value throws
                // FormatException into the catch.
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                return OITCommunicator.GetSuccessMessage(
                    OITDatabase.GetComConnectionStringForClient(null, null,com_id, ConnectionType));
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod]
        public XmlDocument HasUsrLoggedIn(string AppSessionId)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Success always carries "true". A session that is not logged in gets the "00001"
                // error reply instead of "false".
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument KillSession(string AppSessionId, string KillAppSession)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // AppSessionId is the caller's own session and must be logged in. KillAppSession
                // names the session to end, and both go to OITSession.KillSession.
                OITSession.KillSession(null, null,AppSessionId, KillAppSession);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument Logout(string AppSessionId)
        {
            try
            {
                // No login check comes first, so an expired or unknown session id reaches
                // OITSession.Logout directly, and any error it raises is returned as a message.
                OITSession.Logout(null, null,AppSessionId);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument OITNewSession(string lstr_login, bool Licensed)
        {
            try
            {
                // The client address is read from the current HTTP request and trimmed before it
                // is handed to NewSession.
                string sClientIP = HttpContext.Current.Request.UserHostAddress.Trim();
                // Whatever NewSession returns for the login string and the Licensed flag is the
                // whole success payload.
                string res = OITSession.NewSession(null, null,lstr_login, Licensed, sClientIP);
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }


        [WebMethod(true)]
        public XmlDocument AnyOtherSessions(string Usr_login)
        {
            try
            {
                // No session id is needed here: the check is by login name alone, and the bool is
                // sent as the string "true" or "false".
                bool r=TAdmUsr.AnyOtherSessions(null,null,Usr_login);
                if (r)
                    return OITCommunicator.GetSuccessMessage("true");
                else 
                    return OITCommunicator.GetSuccessMessage("false");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument ValidateLoggedUser(string AppSessionId, string Usr_pwd)
        {
            try
            {
                // ValidateAndDoLogin works on an existing session id with the given password. If
                // it returns without throwing, the reply is "true".
                TAdmUsr.ValidateAndDoLogin(null, null,AppSessionId, Usr_pwd);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                // On any failure the session is cleaned up before the error is reported: expired
                // sessions are removed and this one is logged out. Errors from the cleanup are
                // swallowed so the reply still carries the original exception.
                try
                {
                    OITSession.RemoveExpiredSessions(null, null,AppSessionId);
                    OITSession.Logout(null, null,AppSessionId);
                }
                catch
                {
                }
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetNoOfUsers(string licenseKey)
        {
            try
            {
				// This takes a license key instead of a session id and needs no login. The count
				// from OITLicense.GetNoOfUsers is returned as is.
				return OITCommunicator.GetSuccessMessage(OITLicense.GetNoOfUsers(licenseKey));
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetLoggedUserId(string AppSessionId)
        {
            try
            {
                // There is no HasUserLoggedIn call, so the reply is whatever "usr_id" holds in the
                // session converted to int. A null value gives 0, and a non-numeric one gives an
                // error reply.
                return OITCommunicator.GetSuccessMessage(
                    Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"))
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument GetLoggedUserType(string AppSessionId)
        {
            try
            {
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                // The user is fetched by primary key. If no row comes back, dtCurrUser[0] throws
                // and the catch returns the error.
                Usr_UsersDataTable dtCurrUser = TAdmUsr.GetDataByPk(null, null,usr_id);
                // A null Usr_type is sent as an empty string. Reading the typed-dataset property
                // of a null column directly would throw instead.
                if (dtCurrUser[0].IsUsr_typeNull())
                    return OITCommunicator.GetSuccessMessage("");
                return OITCommunicator.GetSuccessMessage(dtCurrUser[0].Usr_type);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument GetUserName(string AppSessionId, int Usr_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // The user is chosen by the Usr_id argument, not by the session, and only the
                // Usr_nm column of the first row is returned.
                Usr_UsersDataTable tblUsr = TAdmUsr.GetDataByPk(null, null,Usr_id);
                return OITCommunicator.GetSuccessMessage(
                    tblUsr[0].Usr_nm
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument GetLoggedCompanyFolderName(string AppSessionId, int lintFldId)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // TDmsFldr calls take the company id first and then the two nulls. The folder must
                // exist in the session's company, or indexing row 0 below throws into the catch.
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                return OITCommunicator.GetSuccessMessage(
                    TDmsFldr.GetDataByPk(com_id, null,null,lintFldId)[0].Folder_Name);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetLoggedCompanyFolderPath(string AppSessionId, int lintFldId)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                // The path string from TDmsFldr.GetFolderPath for the session's company is
                // returned unchanged.
                string ParentFldrPAth = TDmsFldr.GetFolderPath(com_id, null,null,lintFldId);
                return OITCommunicator.GetSuccessMessage(ParentFldrPAth);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument ResetComUsrProfile(string AppSessionId, int Com_id, int Usr_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Both ids come from the arguments, so the reset applies to whichever company and
                // user the caller names, not to the session's own.
                TAdmVar.ResetComUsrProfile(null, null,Com_id, Usr_id);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument SetProfileVariable(string AppSessionId, String Var_nm,
            string Var_val)
        {
            try
            {
                // There is no login check here. The session id goes to TAdmVar.SetProfileVariable
                // with the name and value, and any error it raises is returned as a message.
                TAdmVar.SetProfileVariable(null, null,AppSessionId, Var_nm, Var_val);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetProfileVariableValue(string AppSessionId, String Var_nm)
        {
            try
            {
                // Both ids start at -1 and keep that value if reading or converting the session
                // value throws. Each id is read in its own try, so a failure on one does not lose
                // the other.
                int com_id = -1;
                int usr_id = -1;
                try
                {
                    com_id = Convert.ToInt32(
                        OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                }
                catch (Exception)
                { }
                try
                {
                    usr_id = Convert.ToInt32(
                        OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                }
                catch (Exception)
                { }
                // The variable is found by name, and its first row is asked for the value for the
                // company and user pair, for example (-1, -1) when the session holds neither. An
                // unknown name leaves the table empty, and the indexing error is returned by the
                // outer catch.
                return OITCommunicator.GetSuccessMessage(
                    TAdmVar.GetDataByName(null, null,Var_nm)[0].GetValue(null, null,com_id, usr_id)
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument GetCompanyDatabaseName(string AppSessionId, int ComId)
        {
            try
            {
                // The company is looked up by ComId without calling HasUserLoggedIn, and only the
                // Com_db column of the first row is returned.
                return OITCommunicator.GetSuccessMessage(
                    TAdmCom.GetDataByPk(null, null,ComId)[0].Com_db
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument GetCompanyName(string AppSessionId, string com_db)
        {
            try
            {
                // This is the reverse lookup of GetCompanyDatabaseName: the company is found by
                // its database name and its Com_nm is returned, again without a login check.
                return OITCommunicator.GetSuccessMessage(
                    TAdmCom.GetDataByDatabase(null, null,com_db)[0].Com_nm
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument ModifyCurrentUserPassword(string AppSessionId, string Usr_pwd)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // The session id, not a user id, tells TAdmUsr.ModifyCurrentUserPassword whose
                // password to change.
                TAdmUsr.ModifyCurrentUserPassword(null, null,AppSessionId, Usr_pwd);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument CreateModifyUser(string AppSessionId, int Usr_id, string Usr_login,
            string Usr_pwd, string Usr_nm, string Usr_desc, int Com_id, int isActive,
            int doModifyPassword)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // All arguments are passed as given, including the isActive and doModifyPassword
                // integers. The int that TAdmUsr.CreateModifyUser returns becomes the payload.
                int NewUsr_id=TAdmUsr.CreateModifyUser(null, null,AppSessionId,
                                        Usr_id, Usr_login,
                                        Usr_pwd, Usr_nm, Usr_desc,Com_id,isActive,doModifyPassword);
                return OITCommunicator.GetSuccessMessage(NewUsr_id);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument ReturnDatabasePath(string AppSessionId)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Only the path that OITDatabase.ReturnDatabasePath reports is returned; the
                // session is used just for the gate.
                return OITCommunicator.GetSuccessMessage(
                            OITDatabase.ReturnDatabasePath(null,null)
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument CreateCompany(string AppSessionId, string Com_nm,
            string Com_abr, string Com_dbnm, string Com_dbpath, string Com_logpath)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // The naming and file-location arguments go straight to TAdmCom.CreateCompany with
                // the session id. The reply is "true" only if that call returns without throwing.
                TAdmCom.CreateCompany(null, null,AppSessionId, Com_nm, Com_abr, Com_dbnm, Com_dbpath, Com_logpath);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument CreateCompanyArchive(string AppSessionId, int live_com_id, string Com_nm,
            string Com_abr, string Com_dbnm, string Com_dbpath, string Com_logpath)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // This works like CreateCompany, with live_com_id passed ahead of the naming
                // arguments.
                TAdmCom.CreateCompanyArchive(null, null,AppSessionId, live_com_id, Com_nm, Com_abr, Com_dbnm, Com_dbpath, Com_logpath);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument ValidateCompanyAccess(string AppSessionId, string Com_nm)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Validation is signalled through exceptions. If TAdmCom.ValidateCompanyAccess
                // returns, the reply is "true", and any exception it throws comes back as an error
                // message.
                TAdmCom.ValidateCompanyAccess(null, null,AppSessionId, Com_nm);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetAllowedOperationListForCurrentUser(string AppSessionId, int Rec_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // Company and user are read from the session, so the list is for the logged-in
                // user. GetAllowedOperationList below takes them as arguments instead.
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));

                string lstrOpr;
                // The operation list is a string built by TDmsFldr and passed through unchanged.
                lstrOpr = TDmsFldr.GetAllowedOperationList(
                    com_id, null,null,usr_id, Rec_id);
                return OITCommunicator.GetSuccessMessage(
                    lstrOpr);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetAllowedOperationList(string AppSessionId,
            int Com_id, int Usr_id, int Rec_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }

                string lstrOpr;
                // Com_id and Usr_id come from the caller. The login check only requires a
                // logged-in session, so the list returned can be for a different company and user
                // than the session's.
                lstrOpr = TDmsFldr.GetAllowedOperationList(
                    Com_id, null,null,Usr_id, Rec_id);
                return OITCommunicator.GetSuccessMessage(
                    lstrOpr);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument GetActualOperationListForCurrentUser(string AppSessionId, int Rec_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                string lstrOpr;
                // This uses GetActualOperationList rather than GetAllowedOperationList; both take
                // the same company, user and record arguments.
                lstrOpr = TDmsFldr.GetActualOperationList(
                    com_id, null,null,usr_id, Rec_id);
                return OITCommunicator.GetSuccessMessage(
                    lstrOpr);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument AllowMoveOperation(string AppSessionId, int current_recid, int target_recid)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                bool lboolOpr;
                // Both record ids go to TDmsFldr.AllowMoveOperation together with the session's
                // company and user, and the bool reply is sent as "true" or "false".
                lboolOpr = TDmsFldr.AllowMoveOperation(com_id, null,null,usr_id, current_recid, target_recid);
                if (lboolOpr)
                    return OITCommunicator.GetSuccessMessage("true");
                else
                    return OITCommunicator.GetSuccessMessage("false");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument IsActualOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                bool lboolOpr;
                // This checks one Opr_id on one Rec_id through IsActualOperationEnabled.
                // IsOperationEnabledForCurrentUser below makes the same check through
                // IsOperationEnabled.
                lboolOpr = TDmsFldr.IsActualOperationEnabled(
                    com_id, null,null,usr_id, Rec_id, Opr_id);
                if (lboolOpr)
                    return OITCommunicator.GetSuccessMessage("true");
                else
                    return OITCommunicator.GetSuccessMessage("false");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument IsOperationEnabledForCurrentUser(string AppSessionId, int Rec_id, int Opr_id)
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                int com_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "com_id"));
                int usr_id = Convert.ToInt32(OITSession.GetSessionVariableValue(null, null,AppSessionId, "usr_id"));
                bool lboolOpr;
                // The company and user come from the session as above, and only the TDmsFldr
                // method differs from the previous operation.
                lboolOpr = TDmsFldr.IsOperationEnabled(
                    com_id, null,null,usr_id, Rec_id, Opr_id);
                if (lboolOpr)
                    return OITCommunicator.GetSuccessMessage("true");
                else
                    return OITCommunicator.GetSuccessMessage("false");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSMainCSV(
            string AppSessionId,
              string Pack_Name,
              int PackId,
              string DestSrvName,
              string DestUsrName,
              string DestPwd,
              string DestDatabase_Name,
              string Source_type,
              string SrcDatabase_Name,
              string SrcSrvName,
              string SrcUsrName,
              string SrcPwd,
              bool Runnow,
              string AppPath,	
              int InfTy
            )
        {
            try
            {
                string res;
                // DTS operations make no login check here. AppSessionId goes to OITDts along with
                // the other arguments in the same order, and OITDts's string result is the reply.
                res = OITDts.DTSMainCSV(
                    AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, Source_type, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, Runnow, AppPath, InfTy);
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSUpdate_PackageCSV(
            string AppSessionId,
              string Pack_Name,
              int PackId,
              string DestSrvName,
              string DestUsrName,
              string DestPwd,
              string DestDatabase_Name,
              string SrcDatabase_Name,
              string SrcSrvName,
              string SrcUsrName,
              string SrcPwd,
              bool Runnow
            )
        {
            try
            {
                string res;
                // The CSV update takes no Source_type, AppPath or InfTy, unlike DTSMainCSV.
                res = OITDts.DTSUpdate_PackageCSV
                       (AppSessionId,
                      Pack_Name,
                      PackId,
                      DestSrvName,
                      DestUsrName,
                      DestPwd,
                      DestDatabase_Name,
                      SrcDatabase_Name,
                      SrcSrvName,
                      SrcUsrName,
                      SrcPwd,
                      Runnow
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSMainEXCEL(
            string AppSessionId,
              string Pack_Name,
              int PackId,
              string DestSrvName,
              string DestUsrName,
              string DestPwd,
              string DestDatabase_Name,	
              string SrcDatabase_Name,
              string SrcSrvName,
              string SrcUsrName,
              string SrcPwd,
              string XlsSheetName,
              bool Runnow,
              string AppPath,	
              int InfTy
            )
        {
            try
            {
                string res;
                // The Excel variant adds XlsSheetName and drops Source_type. Every argument is
                // positional and most are strings, so the compiler cannot catch two swapped
                // values; the order must match OITDts.DTSMainEXCEL exactly.
                res = OITDts.DTSMainEXCEL(AppSessionId, Pack_Name, PackId, DestSrvName, DestUsrName, DestPwd, DestDatabase_Name, SrcDatabase_Name, SrcSrvName, SrcUsrName, SrcPwd, XlsSheetName, Runnow, AppPath, InfTy);
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSUpdate_PackageEXCEL(
            string AppSessionId,
              string Pack_Name,
              int PackId,
              string DestSrvName,
              string DestUsrName,
              string DestPwd,
              string DestDatabase_Name,
              string SrcDatabase_Name,
              string SrcSrvName,
              string SrcUsrName,
              string SrcPwd,
              bool Runnow
            )
        {
            try
            {
                string res;
                // This takes the same argument list as DTSUpdate_PackageCSV and routes it to the
                // Excel update in OITDts.
                res = OITDts.DTSUpdate_PackageEXCEL
                       (AppSessionId,
                      Pack_Name,
                      PackId,
                      DestSrvName,
                      DestUsrName,
                      DestPwd,
                      DestDatabase_Name,
                      SrcDatabase_Name,
                      SrcSrvName,
                      SrcUsrName,
                      SrcPwd,
                      Runnow
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }

        [WebMethod(true)]
        public XmlDocument DTSMain(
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
              bool Runnow,
              string AppPath,
              int InfTy 
            )
        {
            try
            {
                string res;
                // General package creation also carries PackQry, placed right after PackId.
                res = OITDts.DTSMain(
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
                      Runnow,
                      AppPath,	
                      InfTy
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSDelete_Package(
            string AppSessionId,
              string Pack_Name,
              string DestinationServer,
              string DestinationUserName,
              string DestinationPassword
            )
        {
            try
            {
                string res;
                // Deletion identifies the package by name, together with the destination server
                // and its user name and password.
                res = OITDts.DTSDelete_Package(
                       AppSessionId,
                      Pack_Name,
                      DestinationServer,
                      DestinationUserName,
                      DestinationPassword
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSUpdate_Package(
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
              bool Runnow
            )
        {
            try
            {
                string res;
                // This takes the same arguments as DTSMain except AppPath and InfTy.
                res = OITDts.DTSUpdate_Package(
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
                      Runnow
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB(
            string AppSessionId,
            string Name,
            string UsrName
            )
        {
            try
            {
                string res;
                // Job creation needs only the job name and a user name.
                res = OITDts.DTSCreate_JOB(
                       AppSessionId,
                      Name,
                      UsrName
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB_Shd(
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
                     long active_end_time
            )
        {
            try
            {
                string res;
                // The freq_* integers and the active_* long values are forwarded without any
                // conversion or range check here.
                res = OITDts.DTSCreate_JOB_Shd(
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
                        active_end_time
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSRun_JOB(
            string AppSessionId,
            string Name, int Job_rec_Id, int g_User_id, string DestDatabase_Name
            )
        {
            try
            {
                string res;
                // Running a job carries the job record id, a user id and the destination database
                // name along with the job name.
                res = OITDts.DTSRun_JOB(AppSessionId, Name, Job_rec_Id, g_User_id, DestDatabase_Name);
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB_Step1(
            string AppSessionId,
            string Name,
            string Dts_cmd,
            string AppPath,	
            bool optAuto
            )
        {
            try
            {
                string res;
                // The optAuto flag is forwarded after AppPath.
                res = OITDts.DTSCreate_JOB_Step1(
                       AppSessionId,
                      Name,
                      Dts_cmd,
                      AppPath,
                      optAuto
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB_Step1M(
            string AppSessionId,
            string Name,
            string Dts_cmd,
                     string FetchType,
                     string AppPath
            )
        {
            try
            {
                string res;
                // Step1M takes a FetchType string where Step1 takes the optAuto flag.
                res = OITDts.DTSCreate_JOB_Step1M(
                       AppSessionId,
                      Name,
                      Dts_cmd,
                      FetchType,
                      AppPath
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB_Step2(
            string AppSessionId,
            string Name,
            string Sp_Cmd,
            string DatabaseName,
                     string AppPath
            )
        {
            try
            {
                string res;
                // Step2 forwards Sp_Cmd and DatabaseName ahead of AppPath.
                res = OITDts.DTSCreate_JOB_Step2(
                       AppSessionId,
                      Name,
                      Sp_Cmd,
                      DatabaseName,
                      AppPath
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSCreate_JOB_Server(
            string AppSessionId,
            string Name,
            string SrvName
            )
        {
            try
            {
                string res;
                // This forwards only the job name and a server name.
                res = OITDts.DTSCreate_JOB_Server(
                       AppSessionId,
                      Name,
                      SrvName
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSEnable_JOB(
            string AppSessionId,
            string Name
            )
        {
            try
            {
                string res;
                // Enable, disable and delete each identify the job by Name alone and return
                // OITDts's string.
                res = OITDts.DTSEnable_JOB(
                       AppSessionId,
                      Name
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSDisable_JOB(
            string AppSessionId,
            string Name
            )
        {
            try
            {
                string res;
                res = OITDts.DTSDisable_JOB(
                       AppSessionId,
                      Name
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public XmlDocument DTSDelete_JOB(
            string AppSessionId,
            string Name
            )
        {
            try
            {
                string res;
                res = OITDts.DTSDelete_JOB(
                       AppSessionId,
                      Name
                    );
                return OITCommunicator.GetSuccessMessage(res);
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        [WebMethod(true)]
        public string DeleteFolder_For_Entity(
        string CertificationKey, int PullId,
        int lintOITComId, int loginusr_id,
        int lintParentRecId,
        string EntityId,
        bool IsAuto
        )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to DeleteFolder_For_Entity could not pass the Certification Test";
            // The folder and keyword operations below share one shape: a key check, then a direct
            // call into XMLType1 with the remaining arguments in the same order. Its string is
            // returned, and nothing is caught here.
            return evvoDor.BLL.Xml.XMLType1.DeleteFolder_For_Entity(PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, IsAuto);
        }
        [WebMethod(true)]
        public string CreateModifyFolder_For_Entity(
        string CertificationKey, int PullId,
        int lintOITComId, int loginusr_id,
        int lintParentRecId,
        string EntityId, string lstrFolderName, int TemplateId, int lintFolderColor,
            bool lbolMarkAsKeyword, bool IsAuto
        )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to CreateModifyFolder_For_Entity could not pass the Certification Test";
            // TemplateId, lintFolderColor and lbolMarkAsKeyword are forwarded as given, between
            // the folder name and IsAuto.
            return evvoDor.BLL.Xml.XMLType1.CreateModifyFolder_For_Entity(PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, lstrFolderName, TemplateId, lintFolderColor, lbolMarkAsKeyword, IsAuto);
        }
        [WebMethod(true)]
        public string CreateModifyFolder_For_Attribute(
        string CertificationKey, int PullId,
        int lintOITComId, int loginusr_id,
        int lintParentRecId,
        string EntityId, string lstrAttributeIdPath, string lstrAttributeValuePath,
        int lintFolderColor,
            bool lbolMarkAsKeyword, bool IsAuto
        )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to CreateModifyFolder_For_Attribute could not pass the Certification Test";
            // Attribute folders are addressed by the attribute id path and value path strings
            // instead of a folder name.
            return evvoDor.BLL.Xml.XMLType1.CreateModifyFolder_For_Attribute(PullId, lintOITComId, loginusr_id, lintParentRecId, EntityId, lstrAttributeIdPath, lstrAttributeValuePath, lintFolderColor, lbolMarkAsKeyword, IsAuto);
        }
        [WebMethod(true)]
        public string ChangeEntityId(string CertificationKey, int PullId, int lintOITComId,
            int loginusr_id,
            string EntityIdOld, string EntityIdNew, bool IsAuto)
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to ChangeEntityId could not pass the Certification Test";
            // An entity rename carries the old and new ids. PullId and the company come first, as
            // in every XMLType1 call here.
            return evvoDor.BLL.Xml.XMLType1.ChangeEntityId(
            PullId, lintOITComId,
            loginusr_id, EntityIdOld, EntityIdNew, IsAuto);
        }
        [WebMethod(true)]
        public string ChangeSubFolderAttributeId(string CertificationKey, int PullId, int lintOITComId,
            int loginusr_id,
            string EntityId,
            string AttributeIdOld, string AttributeIdNew)
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to ChangeSubFolderAttributeId could not pass the Certification Test";
            // Unlike ChangeAttributeId, this takes no Category and no IsAuto flag.
            return evvoDor.BLL.Xml.XMLType1.ChangeSubFolderAttributeId(
            PullId, lintOITComId,
            loginusr_id,
            EntityId,
            AttributeIdOld, AttributeIdNew);
        }
        [WebMethod(true)]
        public string ChangeAttributeId(string CertificationKey, int PullId, int lintOITComId, int loginusr_id,
            string EntityId, string Category,
            string AttributeIdOld, string AttributeIdNew, bool IsAuto)
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to ChangeAttributeId could not pass the Certification Test";
            // The Category sits between EntityId and the old and new attribute ids.
            return evvoDor.BLL.Xml.XMLType1.ChangeAttributeId(
            PullId, lintOITComId,
            loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, IsAuto);
        }
        [WebMethod(true)]
        public string ChangeAttributeIdAndAddKeywordToDomain(string CertificationKey, int PullId,
            int lintOITComId, int loginusr_id,
            string EntityId, string Category,
            string AttributeIdOld, string AttributeIdNew, string Keyword, bool IsAuto)
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to ChangeAttributeIdAndAddKeywordToDomain could not pass the Certification Test";
            // This matches ChangeAttributeId, with Keyword added just before IsAuto.
            return evvoDor.BLL.Xml.XMLType1.ChangeAttributeIdAndAddKeywordToDomain(
            PullId, lintOITComId,
            loginusr_id, EntityId, Category, AttributeIdOld, AttributeIdNew, Keyword, IsAuto);
        }
        [WebMethod(true)]
        public string AttachModifyKeyword(string CertificationKey,
            int PullId, int lintOITComId,
            int loginusr_id,
            string EntityId, string lstrKeywordId, string lstrCategoryValue, string lstrKeywordValue,
            bool IsAuto
            )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to AttachModifyKeyword could not pass the Certification Test";
            // The keyword id, category value and keyword value are forwarded in that order.
            return evvoDor.BLL.Xml.XMLType1.AttachModifyKeyword(
            PullId, lintOITComId,
            loginusr_id, EntityId, lstrKeywordId, lstrCategoryValue, lstrKeywordValue, IsAuto);
        }
        [WebMethod(true)]
        public string AddKeywordToDomain(string CertificationKey,
            int PullId, int lintOITComId,
            int loginusr_id,
            string EntityId,
            string lstrAttributeId, string lstrCategoryValue, string lstrKeywordValue, bool IsAuto
            )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to AddKeywordToDomain could not pass the Certification Test";
            // Two nulls are appended after IsAuto when calling XMLType1.AddKeywordToDomain.
            return evvoDor.BLL.Xml.XMLType1.AddKeywordToDomain(
            PullId, lintOITComId,
            loginusr_id, EntityId,
                lstrAttributeId, lstrCategoryValue, lstrKeywordValue, IsAuto, null, null);
        }
        [WebMethod(true)]
        public string OITInsertFile(
            string CertificationKey, //Only the service can communicate with the Database
            int loginusr_id,
            int lintOITComId,
            int lintOITRecId,
            string lstrFileNmPath,
            string lstrFileDesc,
            bool IsAuto

            )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to OITInsertFile could not pass the Certification Test";
            // The fixed literal "Unknown" is passed after the description. OITInsertEmail treats a
            // result from this same call that starts with "Error:" as a failure, and here the
            // result is returned unchanged.
            return evvoDor.BLL.Dms.TDmsFile.InsertFile(
                loginusr_id,
                lintOITComId,
                lintOITRecId,
                lstrFileNmPath,
                lstrFileDesc,
                "Unknown", IsAuto
            );
        }
        #region InsertFile Utilis
        /// <summary>
        /// Each of the nine characters \ / : * ? " &lt; &gt; | becomes a space, so the length is
        /// kept: "a/b:c" gives "a b c". Other characters, including control characters, stay as
        /// they are, and a null input throws NullReferenceException. Without WebMethod it is not
        /// exposed as a SOAP operation.
        /// </summary>
        public static string ReturnValidFileFolderName(string lstrTmp)
        {
            string lstrFileName;
            lstrFileName = lstrTmp;
            lstrFileName = lstrFileName.Replace('\\', ' ');
            lstrFileName = lstrFileName.Replace('/', ' ');
            lstrFileName = lstrFileName.Replace(':', ' ');
            lstrFileName = lstrFileName.Replace('*', ' ');
            lstrFileName = lstrFileName.Replace('?', ' ');
            lstrFileName = lstrFileName.Replace('"', ' ');
            lstrFileName = lstrFileName.Replace('<', ' ');
            lstrFileName = lstrFileName.Replace('>', ' ');
            lstrFileName = lstrFileName.Replace('|', ' ');
            return lstrFileName;
        }
        #endregion
        [WebMethod(true)]
        public string[] PrepareEmailList(
            string CertificationKey, //Only the service can communicate with the Database
            int loginusr_id,
            int UsrEmlAc_id,
            string[] id
            )
        {
            // Unlike the other key-gated methods, a wrong key throws instead of returning an error
            // string, because the method returns a string array.
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                throw new Exception("Error: Call to PrepareEmailList could not pass the Certification Test");
            // These are declared outside the try so the finally block can close whatever is still
            // open.
            SqlConnection conMaster = null;
            SqlCommand cmdMaster = null;
            SqlDataReader dataReaderMaster = null;
            // This collects the ids not yet logged for the email account, in the order they
            // arrive.
            List<string> LstrFinal = new List<string>();
            try
            {
                // One connection serves every lookup in the loop. An empty id array still opens
                // the connection, and finally closes it.
                conMaster = OITDatabase.GetMasterConnectionForWindows();
                for (int i = 0; i < id.Length; i++)
                {
                    string lstrSql;
                    // Parameters keep the account id and message id out of the SQL text. A null id
                    // is sent as DBNull.
                    lstrSql = "select DownloadedMsgId from UsrEmlAcMsgLog_MsgLog where (UsrEmlAc_id = @UsrEmlAc_id" +
                        ")and(DownloadedMsgId = @DownloadedMsgId" +
                        ")";
                    cmdMaster = new SqlCommand(lstrSql, conMaster);
                    cmdMaster.Parameters.AddWithValue("@UsrEmlAc_id", UsrEmlAc_id);
                    cmdMaster.Parameters.AddWithValue("@DownloadedMsgId", (object)id[i] ?? DBNull.Value);
                    dataReaderMaster = cmdMaster.ExecuteReader();
                    // No row means the message id is not logged for this account yet, so it is
                    // kept. Nothing is written here, so a duplicate id in the array is checked
                    // again and kept again.
                    if (!dataReaderMaster.Read())
                    {
                        LstrFinal.Add(id[i]);
                    }
                    // The reader is closed on every pass because, without MARS, a SqlConnection
                    // allows only one open reader at a time. Setting it to null stops the finally
                    // block from closing it a second time.
                    dataReaderMaster.Close();
                    dataReaderMaster.Dispose();
                    dataReaderMaster = null;
                }
                return LstrFinal.ToArray();
            }
            catch
            {
                // The exception is rethrown unchanged, and the finally block still releases the
                // reader, command and connection.
                throw;
            }
            finally
            {
                if (dataReaderMaster != null)
                {
                    dataReaderMaster.Close();
                    dataReaderMaster = null;
                }
                if (cmdMaster != null)
                {
                    cmdMaster.Dispose();
                    cmdMaster = null;
                }
                if (conMaster != null)
                {
                    conMaster.Close();
                    conMaster.Dispose();
                    conMaster = null;
                }
            }
        }

        [WebMethod(true)]
        public string OITInsertEmail(
            string CertificationKey, //Only the service can communicate with the Database
            int loginusr_id,
            int UsrEmlAc_id,
            int? lintOITComId,
            int? lintOITRecId,
            string lstrFileNmPath,
            string lstrFileDesc,
            string id,
            bool IsAuto

            )
        {
            // The result is a string rather than an XmlDocument. Every exception is caught at the
            // end and returned with the same "Error:" prefix.
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to OITInsertEmail could not pass the Certification Test";
            SqlConnection conMaster = null;
            SqlCommand cmdMaster = null;
            SqlDataReader dataReaderMaster = null;
            try
            {
                //Check Repetition
                conMaster = OITDatabase.GetMasterConnectionForWindows();
                // This is the same lookup as PrepareEmailList: a message id already logged for
                // this account is not stored again.
                string lstrSql = "select DownloadedMsgId from UsrEmlAcMsgLog_MsgLog where (UsrEmlAc_id = @UsrEmlAc_id" +
                    ")and(DownloadedMsgId = @DownloadedMsgId" +
                    ")";
                cmdMaster = new SqlCommand(lstrSql, conMaster);
                cmdMaster.Parameters.AddWithValue("@UsrEmlAc_id", UsrEmlAc_id);
                cmdMaster.Parameters.AddWithValue("@DownloadedMsgId", (object)id ?? DBNull.Value);
                dataReaderMaster = cmdMaster.ExecuteReader();
                // An already-logged message returns "true" straight away, the same value a fresh
                // raw insert gives, so a repeat looks like success. The finally block closes the
                // reader and connection left open.
                if (dataReaderMaster.Read())
                {
                    return "true";
                }
                // The lookup resources are closed here instead of in finally because the branches
                // below open their own connections.
                if (dataReaderMaster != null)
                {
                    dataReaderMaster.Close();
                    dataReaderMaster = null;
                }
                if (cmdMaster != null)
                {
                    cmdMaster.Dispose();
                    cmdMaster = null;
                }
                if (conMaster != null)
                {
                    conMaster.Close();
                    conMaster.Dispose();
                    conMaster = null;
                }

                string lstrTmp = "";
                // Both ids must be present for the email to be filed as a document. If either one
                // is null, the raw file goes into UsrEml_UsrEmail instead.
                if ((lintOITComId != null) && (lintOITRecId != null))
                {
                    // The description is passed to InsertFile, so the characters
                    // ReturnValidFileFolderName removes are replaced with spaces first.
                    lstrFileDesc = ReturnValidFileFolderName(lstrFileDesc);
                    lstrTmp = evvoDor.BLL.Dms.TDmsFile.InsertFile(
                        loginusr_id,
                        lintOITComId.Value,
                        lintOITRecId.Value,
                        lstrFileNmPath,
                        lstrFileDesc,
                        "Unknown", IsAuto
                    );
                }
                else
                {
                    conMaster = OITDatabase.GetMasterConnectionForWindows();
                    // The whole file is read into memory and stored as a single parameter value
                    // alongside the account id.
                    System.IO.FileStream fs = new System.IO.FileStream
                       (lstrFileNmPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    byte[] FileData = new byte[fs.Length];
                    fs.Read(FileData, 0, FileData.Length);
                    System.Int64 FileSize = fs.Length;
                    fs.Close();
                    lstrSql = "insert into UsrEml_UsrEmail ";
                    lstrSql += "(UsrEmlAc_id, UsrEml_email) ";
                    lstrSql += " VALUES ( " + " '" + UsrEmlAc_id + "', ";
                    lstrSql += "@UsrEml_email)";
                    cmdMaster = new SqlCommand(lstrSql, conMaster);
                    cmdMaster.Parameters.AddWithValue("@UsrEml_email", FileData);
                    cmdMaster.ExecuteNonQuery();
                    // A raw insert that returns without throwing counts as "true".
                    lstrTmp = "true";
                    if (cmdMaster != null)
                    {
                        cmdMaster.Dispose();
                        cmdMaster = null;
                    }
                    if (conMaster != null)
                    {
                        conMaster.Close();
                        conMaster.Dispose();
                        conMaster = null;
                    }
                }
                // The length test guards Substring(0, 6). "true" has only 4 characters and skips
                // the check, while "Error: no file" is returned at once, before the message id is
                // logged, so a later call tries the same message again.
                if (lstrTmp.Length > 5)
                    if (lstrTmp.Substring(0, 6) == "Error:")
                        return lstrTmp;
                // The message id is recorded only after a successful store, and this record is
                // what the repetition check at the top looks for.
                conMaster = OITDatabase.GetMasterConnectionForWindows();
                lstrSql = "insert into UsrEmlAcMsgLog_MsgLog (UsrEmlAc_id, DownloadedMsgId) values (" +
                    "@UsrEmlAc_id" +
                    ",@DownloadedMsgId" +
                    ")";
                cmdMaster = new SqlCommand(lstrSql, conMaster);
                cmdMaster.Parameters.AddWithValue("@UsrEmlAc_id", UsrEmlAc_id);
                cmdMaster.Parameters.AddWithValue("@DownloadedMsgId", (object)id ?? DBNull.Value);
                cmdMaster.ExecuteNonQuery();
                if (cmdMaster != null)
                {
                    cmdMaster.Dispose();
                    cmdMaster = null;
                }
                if (conMaster != null)
                {
                    conMaster.Close();
                    conMaster.Dispose();
                    conMaster = null;
                }
                // The value returned is InsertFile's result, or "true" from the raw path.
                return lstrTmp;
            }
            catch (Exception exc)
            {
                // Any exception becomes an "Error: " string with its message, the same prefix the
                // check above looks for.
                return "Error: " + exc.Message;
            }
            finally
            {
                // This closes whatever an early return or an exception left open. The blocks above
                // set each object to null after closing it, so nothing is closed twice.
                if (dataReaderMaster != null)
                {
                    dataReaderMaster.Close();
                    dataReaderMaster = null;
                }
                if (cmdMaster != null)
                {
                    cmdMaster.Dispose();
                    cmdMaster = null;
                }
                if (conMaster != null)
                {
                    conMaster.Close();
                    conMaster.Dispose();
                    conMaster = null;
                }
            }
        }
        [WebMethod(true)]
        public string OITInsertFileWithCtgKwd(
            string CertificationKey, //Only the service can communicate with the Database
            int loginusr_id,
            int lintOITComId,
            int lintOITRecId,
            string lstrFileNmPath,
            string lstrFileDesc,
            DataSet ldsCtgKwd, bool IsAuto

            )
        {
            if (CertificationKey != "CERTIFICATION_KEY_PLACEHOLDER")
                return "Error: Call to OITInsertFileWithCtgKwd could not pass the Certification Test";
            // A null DataSet is passed on as a null table. Otherwise only the first table is used,
            // and a DataSet with no tables throws here, where nothing catches it.
            DataTable ldt = null;
            if (ldsCtgKwd != null)
                ldt = ldsCtgKwd.Tables[0];
            // After IsAuto, two nulls and the string "0" are passed as fixed arguments.
            return evvoDor.BLL.Dms.TDmsFile.InsertFileWithCtgKwd(
                loginusr_id,
                lintOITComId,
                lintOITRecId,
                lstrFileNmPath,
                lstrFileDesc,
                ldt, IsAuto, null, null, "0"
            );
        }
        [WebMethod(true)]
        public XmlDocument OITTestQuery(string AppSessionId, string dbsrv,
        string db,
        string qry,
        string userid,
        string pwd
        )
        {
            try
            {
                if (!OITSession.HasUserLoggedIn(null, null,AppSessionId))
                {
                    OITException excOIT = new OITException(
                        "00001");									
                    throw excOIT;
                }
                // TestQuery receives the server, database, query text and credentials from the
                // caller. If it returns without an exception, the test has passed, so the reply is
                // only ever "true" or an error message.
                OITDts.TestQuery(AppSessionId, dbsrv, db, qry, userid, pwd);
                return OITCommunicator.GetSuccessMessage("true");
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
        /// <summary>
        /// There is no session state or login check here. The DataObjectMethod attribute marks this
        /// as the default Select method for designer tools such as ObjectDataSource and does not
        /// change how the SOAP call runs.
        /// </summary>
        [WebMethod]
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public XmlDocument GetOperationList(int Com_id, int Usr_id, int Fldr_id)
        {
            try
            {
                // This TDmsFldr.GetOperationList overload takes company, user and folder ids with
                // no null arguments, unlike the other TDmsFldr calls in the class.
                return OITCommunicator.GetSuccessMessage(
                    TDmsFldr.GetOperationList(Com_id, Usr_id, Fldr_id)
                    );
            }
            catch (Exception exc)
            {
                return OITCommunicator.GetReturnMessage(exc);
            }
        }
    }
