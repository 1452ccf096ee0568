/*
 * Tests the login, session, licence, profile, database and folder-rights operations of the
 * security and administration SOAP services against a running web application. Every call goes
 * through Soap.X, which returns the X answer element; the tests read its T and C children. Most
 * tests first get a session id from Soap.Login and pass it as AppSessionId, while the OITAdm calls
 * and a few others take no session. The tests share server-side state: the administrator's
 * sessions and password, and a registry value. They depend on the assembly-wide switch below to
 * run one after another.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using Xunit;
using static veltevikWeb.Tests.Soap;

// Logins of one administrator in parallel transactions deadlock in the database; run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace veltevikWeb.Tests
{
    /// <summary>OITSecurity and OITAdm jobs called over SOAP on the running web application.</summary>
    public class SecurityTests
    {
        [Fact]
        public void LoginSession_NewValidateUserCompanyKillLogout()
        {
            // Login(null) skips ValidateCompanyAccess, so this session has no company until the
            // call at ValidateCompanyAccess below picks "Demo".
            string lstrSid = Login(null);
            Assert.Equal("true", X("OITSecurity", "HasUsrLoggedIn", "AppSessionId", lstrSid).C());
            // The services' other names and spelling, as 010 and 008 call them.
            Assert.Equal("true", X("../VELTEVIKWeb/VELTEVIKSecurity", "HasUsrLoggedIn", "AppSessionId", lstrSid).C());
            // The administrator seeded in the database is user id 1, with type "SU" and name
            // "Administrator".
            Assert.Equal("1", X("OITSecurity", "GetLoggedUserId", "AppSessionId", lstrSid).C());
            Assert.Equal("SU", X("OITSecurity", "GetLoggedUserType", "AppSessionId", lstrSid).C());
            Assert.Equal("Administrator", X("OITSecurity", "GetUserName", "AppSessionId", lstrSid, "Usr_id", 1).C());
            // AnyOtherSessions is asked by login name, not by session, and answers "true" because
            // the session above is open.
            Assert.Equal("true", X("OITSecurity", "AnyOtherSessions", "Usr_login", "admin").C());
            Assert.Equal("true", X("OITSecurity", "ValidateCompanyAccess", "AppSessionId", lstrSid, "Com_nm", "Demo").C());
            // The connection string is split on ';' and its second entry on '='. For example,
            // "Data Source=s;Initial Catalog=oit_demo;..." yields "oit_demo", so this depends on
            // Initial Catalog being the second key.
            Assert.Equal("oit_demo", X("OITSecurity", "GetLoggedCompanyConnectionString", "AppSessionId", lstrSid, "ConnectionType", "").C().Split(';')[1].Split('=')[1]);

            // A second session of the same administrator, ended from the first one by KillSession.
            string lstrOther = Login(null);
            Assert.Equal("true", X("OITSecurity", "KillSession", "AppSessionId", lstrSid, "KillAppSession", lstrOther).C());
            // The killed session now gets C "00001", the same code that a never-issued session
            // gets in NotLoggedIn_Refused00001.
            Assert.Equal("00001", X("OITSecurity", "HasUsrLoggedIn", "AppSessionId", lstrOther).C());
            // Logout ends the caller's own session the same way KillSession ended the other one.
            Assert.Equal("true", X("OITSecurity", "Logout", "AppSessionId", lstrSid).C());
            Assert.Equal("00001", X("OITSecurity", "HasUsrLoggedIn", "AppSessionId", lstrSid).C());
        }

        [Fact]
        public void ValidateLoggedUser_WrongPassword_RefusedAndSessionGone()
        {
            // OITNewSession alone opens a session for the login without checking any password; the
            // bool is sent as "false".
            string lstrSid = X("OITSecurity", "OITNewSession", "lstr_login", "admin", "Licensed", false).C();
            XmlElement x = X("OITSecurity", "ValidateLoggedUser", "AppSessionId", lstrSid, "Usr_pwd", "wrong");
            // A wrong password answers T "0" with code "00011" in C.
            Assert.Equal("0", x.T());
            Assert.Equal("00011", x.C());
            // The refused session is not left open: asking about it afterwards gives "00001".
            Assert.Equal("00001", X("OITSecurity", "HasUsrLoggedIn", "AppSessionId", lstrSid).C());
        }

        [Fact]
        public void NotLoggedIn_Refused00001()
        {
            // A fresh Guid was never issued as a session. This call answers T "-1"; the calls
            // below check only C.
            XmlElement x = X("OITSecurity", "GetSqlVersion", "AppSessionId", Guid.NewGuid().ToString());
            Assert.Equal("-1", x.T());
            Assert.Equal("00001", x.C());
            Assert.Equal("00001", X("OITDms", "Doctype_GetData", "AppSessionId", "x", "Com_id", 1).C());
            Assert.Equal("00001", X("VELTEVIKCmn", "Dmn_GetData", "AppSessionId", "x", "Com_id", 1).C());
            // An empty int[] still sends an empty listDmn_id element, because Call's loop simply
            // writes no children.
            Assert.Equal("00001", X("VELTEVIKCmn", "Dmn_Export", "AppSessionId", "x", "Com_id", 1, "Com_id_from", 1, "listDmn_id", new int[0]).C());
            // A company the user may not use is refused too.
            Assert.Equal("00001", X("OITDms", "Doctype_GetData", "AppSessionId", Login(), "Com_id", 99999).C());
        }

        [Fact]
        public void IDeclare_VersionGate()
        {
            // The installer records the solution version (006/017: Installation\SolutionVersion).
            using (var rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\WOW6432Node\nordetra\nordetra\Installation"))
                rk.SetValue("SolutionVersion", "1.0.0.0");
            // A known executable name with matching solution and application versions answers "1".
            Assert.Equal("1", X("OITSecurity", "IDeclare", "AppExeNm", "MineNor", "SlnVer", "1.0.0.0", "AppVer", "1.0.0.0").C());
            // The same solution version with an older AppVer answers "-4".
            Assert.Equal("-4", X("OITSecurity", "IDeclare", "AppExeNm", "MineNor", "SlnVer", "1.0.0.0", "AppVer", "0.9.0.0").C());
            // An unknown executable name answers "-2" even when both versions match.
            Assert.Equal("-2", X("OITSecurity", "IDeclare", "AppExeNm", "Unknown", "SlnVer", "1.0.0.0", "AppVer", "1.0.0.0").C());
        }

        [Fact]
        public void Licence_NoKey_NoUsersAndNoNewUser()
        {
            // With an empty licence key, the user count answers "0".
            Assert.Equal("0", X("OITSecurity", "GetNoOfUsers", "licenseKey", "").C());
            // Usr_id -1 with a new login asks to create user "clerk"; this licence state refuses
            // it with T "0" and C "00244".
            XmlElement x = X("OITSecurity", "CreateModifyUser", "AppSessionId", Login(), "Usr_id", -1, "Usr_login", "clerk", "Usr_pwd", "p",
                "Usr_nm", "Clerk", "Usr_desc", "", "Com_id", 1, "isActive", 1, "doModifyPassword", 1);
            Assert.Equal("0", x.T());
            Assert.Equal("00244", x.C());
        }

        [Fact]
        public void UsersCompanies_PasswordNamesAndCompanyRows()
        {
            string lstrSid = Login();
            // The new password is the same "oit123" that Login validates with, so later logins
            // still succeed.
            Assert.Equal("true", X("OITSecurity", "ModifyCurrentUserPassword", "AppSessionId", lstrSid, "Usr_pwd", "oit123").C());
            Assert.Equal("oit_demo", X("OITSecurity", "GetCompanyDatabaseName", "AppSessionId", lstrSid, "ComId", 1).C());
            Assert.Equal("Demo", X("OITSecurity", "GetCompanyName", "AppSessionId", lstrSid, "com_db", "oit_demo").C());
            // The OITAdm calls take no session; Table() parses the DataSet carried in C and
            // returns its first table.
            Assert.Equal("oit_demo", X("OITAdm", "Com_GetDataByPk", "Com_id", 1).Table().Rows[0]["Com_db"]);
            Assert.Equal("Demo", X("OITAdm", "Usr_GetAccessibleCompanies", "Usr_id", 1).Table().Rows[0]["com_nm"]);
        }

        [Fact]
        public void ProfileVariables_SetGetReset()
        {
            string lstrSid = Login();
            Assert.Equal("Windows", X("OITSecurity", "GetProfileVariableValue", "AppSessionId", lstrSid, "Var_nm", "AuthenticationType").C());
            // Set and then read back, so the profile round-trip is checked on the same session.
            Assert.Equal("true", X("OITSecurity", "SetProfileVariable", "AppSessionId", lstrSid, "Var_nm", "SlnVersion", "Var_val", "1.0.0.0").C());
            Assert.Equal("1.0.0.0", X("OITSecurity", "GetProfileVariableValue", "AppSessionId", lstrSid, "Var_nm", "SlnVersion").C());
            // The reset is checked only by its "true" answer; no value is read back after it.
            Assert.Equal("true", X("OITSecurity", "ResetComUsrProfile", "AppSessionId", lstrSid, "Com_id", 1, "Usr_id", 1).C());
        }

        [Fact]
        public void DatabaseInfoAndServerEnvironment()
        {
            string lstrSid = Login();
            // The server name begins with the loopback address and a comma, the form that carries
            // a port. It is reused below as dbsrv.
            string lstrServer = X("OITSecurity", "GetDatabaseServer", "AppSessionId", lstrSid).C();
            Assert.StartsWith("127.0.0.1,", lstrServer);
            // The version must begin with digits and a dot, such as "15.".
            Assert.Matches(@"^\d+\.", X("OITSecurity", "GetSqlVersion", "AppSessionId", lstrSid).C());
            Assert.Contains("Initial Catalog=oit_master", X("OITSecurity", "GetMasterConnectionString", "AppSessionId", lstrSid, "ConnectionType", "").C());
            Assert.Contains("Initial Catalog=oit_demo", X("OITSecurity", "GetCompanyConnectionString", "AppSessionId", lstrSid, "com_id", 1).C());
            // Only T is checked, because the path depends on the machine.
            Assert.Equal("1", X("OITSecurity", "ReturnDatabasePath", "AppSessionId", lstrSid).T());
            // A query on an existing table answers "true". The next call, against a missing table,
            // answers T "-1" instead.
            Assert.Equal("true", X("OITSecurity", "OITTestQuery", "AppSessionId", lstrSid, "dbsrv", lstrServer, "db", "oit_demo", "qry", "select count(*) from OIT_Folder").C());
            Assert.Equal("-1", X("OITSecurity", "OITTestQuery", "AppSessionId", lstrSid, "dbsrv", lstrServer, "db", "oit_demo", "qry", "select x from no_such_table").T());
            // These calls take no session. The user name must equal the test process's own, so the
            // tests and the web application must run under the same account.
            Assert.Equal(Environment.UserName, X("OITSecurity", "OITGetWindowsUserName").C());
            Assert.Equal("1", X("OITSecurity", "OITGetWindowsUserDomainName").T());
            Assert.NotEqual("", X("OITSecurity", "OITGetWindowsMachineName").C());
        }

        [Fact]
        public void FolderRights_TheAdministratorsOnTheRootFolder()
        {
            // The company came with the default role's operations for its administrator on its root;
            // another user has none.
            string lstrSid = Login();
            // Operation ids 1 to 15, comma-separated without spaces, the way the services join
            // them.
            string lstrAll = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15";
            // Folder 1 is the company's root: its path is a single backslash.
            Assert.Equal("nordetra", X("OITSecurity", "GetLoggedCompanyFolderName", "AppSessionId", lstrSid, "lintFldId", 1).C());
            Assert.Equal("\\", X("OITSecurity", "GetLoggedCompanyFolderPath", "AppSessionId", lstrSid, "lintFldId", 1).C());
            Assert.Equal(lstrAll, X("OITSecurity", "GetAllowedOperationListForCurrentUser", "AppSessionId", lstrSid, "Rec_id", 1).C());
            // User 2 has no operations on the root, so the list is the empty string.
            Assert.Equal("", X("OITSecurity", "GetAllowedOperationList", "AppSessionId", lstrSid, "Com_id", 1, "Usr_id", 2, "Rec_id", 1).C());
            // For the administrator, the actual operations equal the allowed ones.
            Assert.Equal(lstrAll, X("OITSecurity", "GetActualOperationListForCurrentUser", "AppSessionId", lstrSid, "Rec_id", 1).C());
            Assert.Equal("true", X("OITSecurity", "IsActualOperationEnabledForCurrentUser", "AppSessionId", lstrSid, "Rec_id", 1, "Opr_id", 1).C());
            // Moving record 1 onto itself is allowed.
            Assert.Equal("true", X("OITSecurity", "AllowMoveOperation", "AppSessionId", lstrSid, "current_recid", 1, "target_recid", 1).C());
            Assert.Equal("", X("OITSecurity", "GetOperationList", "Com_id", 1, "Usr_id", 2, "Fldr_id", 1).C());
        }

        [Fact]
        public void SqlAgentJobs_DtsAndSsis()
        {
            string lstrSid = Login();
            // Each pair is a service and an operation prefix; for example, "DTS" forms
            // "DTSCreate_JOB" on OITSecurity.
            foreach (string[] svc in new[] { new[] { "OITSecurity", "DTS" }, new[] { "VELTEVIKSsis", "Ssis" } })
            {
                // Eight hex digits of a new Guid keep job names unique across reruns, for example
                // "SsisJob1a2b3c4d".
                string lstrJob = svc[1] + "Job" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Assert.Equal("true", X(svc[0], svc[1] + "Create_JOB", "AppSessionId", lstrSid, "Name", lstrJob, "UsrName", "sa").C());
                Assert.Equal("true", X(svc[0], svc[1] + "Create_JOB_Server", "AppSessionId", lstrSid, "Name", lstrJob, "SrvName", "127.0.0.1").C());
                Assert.Equal("true", X(svc[0], svc[1] + "Disable_JOB", "AppSessionId", lstrSid, "Name", lstrJob).C());
                Assert.Equal("true", X(svc[0], svc[1] + "Enable_JOB", "AppSessionId", lstrSid, "Name", lstrJob).C());
                Assert.Equal("true", X(svc[0], svc[1] + "Delete_JOB", "AppSessionId", lstrSid, "Name", lstrJob).C());
                // Deleting the same job a second time must not answer "true". Only inequality is
                // asserted, since the failure text is not fixed.
                Assert.NotEqual("true", X(svc[0], svc[1] + "Delete_JOB", "AppSessionId", lstrSid, "Name", lstrJob).C());
            }
        }
    }
}
