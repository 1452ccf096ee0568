/*
 * Exercises the administration business layer directly: logging sessions in and out, company
 * access, changing a password, profile variables, user licensing, creating a company and its
 * archive, and declaring the application version. Most tests start from Login, which creates and
 * validates a session for the built-in administrator. They then call the TAdm* and OITSession
 * methods with that session id and check either the results or the AppErrorCode of the
 * OITException thrown. All tests share one master database and the registry, so the assembly
 * attribute turns off parallel runs. Tests that change shared data use fresh names from Fresh or
 * put the old value back.
 */
using System;
using Xunit;
using evvoDor;
using evvoDor.BLL.Adm;
using evvoDor.BLL.Old;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdmTests
{
    // A logged-in session of the built-in administrator, as the login form makes it:
    // OITNewSession, then ValidateLoggedUser (TAdmUsr.ValidateAndDoLogin); the first login gives the
    // administrator's empty password the initial oit123.
    internal static string Login(string lstrPwd = "oit123")
    {
        string lstrSession = OITSession.NewSession(null, null, "admin", false, "127.0.0.1");
        // This call is what marks the session as logged in. A session that was only created stays
        // logged out, as WrongPasswordIsRefused shows.
        TAdmUsr.ValidateAndDoLogin(null, null, lstrSession, lstrPwd);
        return lstrSession;
    }

    internal static string Fresh(string lstrPrefix)
    {
        // Eight hex digits of a new Guid make each name unique per run, so Fresh("pw") gives a
        // name like pw3f9a1c02. CreateCompanyAndArchive relies on the prefix length when it cuts
        // the name.
        return lstrPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    [Fact]
    public void LoginAndLogout()
    {
        string lstrSession = Login();
        Assert.True(OITSession.HasUserLoggedIn(null, null, lstrSession));
        // The built-in administrator is expected to have the user id 1.
        Assert.Equal("1", OITSession.GetSessionVariableValue(null, null, lstrSession, "usr_id"));
        // Opening the first company (ValidateCompanyAccess) puts it in the session.
        TAdmCom.ValidateCompanyAccess(null, null, lstrSession, "Demo");
        // This is checked only after ValidateCompanyAccess, since that call is what puts the
        // company into the session.
        Assert.True(OITSession.HasUserLoggedInNew(null, null, lstrSession, 1));
        // An unknown company name must throw with code 00014 rather than return quietly.
        OITException e = Assert.Throws<OITException>(() => TAdmCom.ValidateCompanyAccess(null, null, lstrSession, "NoSuchCompany"));
        Assert.Equal("00014", e.AppErrorCode);
        OITSession.Logout(null, null, lstrSession);
        Assert.False(OITSession.HasUserLoggedIn(null, null, lstrSession));
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        string lstrSession = OITSession.NewSession(null, null, "admin", false, "127.0.0.1");
        OITException e = Assert.Throws<OITException>(() => TAdmUsr.ValidateAndDoLogin(null, null, lstrSession, "wrong"));
        Assert.Equal("00011", e.AppErrorCode);
        // A failed password check must leave the session logged out.
        Assert.False(OITSession.HasUserLoggedIn(null, null, lstrSession));
    }

    [Fact]
    public void ChangePassword()
    {
        // A user of its own (the licence refuses new users through CreateModifyUser), so the
        // administrator's password, used by other tests, stays as it is.
        string lstrLogin = Fresh("pw");
        using (System.Data.SqlClient.SqlConnection lcon = evvoDor.BLL.Msc.OITDatabase.GetMasterConnectionForWindows())
        {
            // The row is inserted with only the login and the name, so the new user's password is
            // empty.
            new System.Data.SqlClient.SqlCommand("insert into oit_master..usr_users (usr_login, usr_nm) values ('" + lstrLogin + "', 'Test')", lcon).ExecuteNonQuery();
        }
        // Its password is empty: a wrong first login is refused, the first with the initial oit123
        // sets it.
        string lstrSession = OITSession.NewSession(null, null, lstrLogin, false, "127.0.0.1");
        Assert.Throws<OITException>(() => TAdmUsr.ValidateAndDoLogin(null, null, lstrSession, "wrong"));
        // A new session is taken for the valid login after the refused one.
        lstrSession = OITSession.NewSession(null, null, lstrLogin, false, "127.0.0.1");
        TAdmUsr.ValidateAndDoLogin(null, null, lstrSession, "oit123");
        // Changes the password of the user logged in through this session, not the
        // administrator's.
        TAdmUsr.ModifyCurrentUserPassword(null, null, lstrSession, "new456");

        string lstrSession2 = OITSession.NewSession(null, null, lstrLogin, false, "127.0.0.1");
        // After the change, the initial password must be refused and the new one accepted.
        Assert.Throws<OITException>(() => TAdmUsr.ValidateAndDoLogin(null, null, lstrSession2, "oit123"));
        TAdmUsr.ValidateAndDoLogin(null, null, lstrSession2, "new456");
        Assert.True(OITSession.HasUserLoggedIn(null, null, lstrSession2));
    }

    [Fact]
    public void UnknownSessionVariable()
    {
        string lstrSession = Login();
        // No company was opened in this session, so reading com_id is expected to throw code
        // 00004.
        OITException e = Assert.Throws<OITException>(() => OITSession.GetSessionVariableValue(null, null, lstrSession, "com_id"));
        Assert.Equal("00004", e.AppErrorCode);
    }

    [Fact]
    public void SetAndReadProfileVariable()
    {
        string lstrSession = Login();
        string lstrVal = Fresh("err");
        // LastError also holds the machines checksum (OITLicense.RegisterMachine): put it back.
        string lstrOld = TAdmVar.GetDataByName(null, null, "LastError")[0].GetValue(null, null, -1, 1);
        TAdmVar.SetProfileVariable(null, null, lstrSession, "LastError", lstrVal);
        Assert.Equal(lstrVal, TAdmVar.GetDataByName(null, null, "LastError")[0].GetValue(null, null, -1, 1));
        TAdmVar.SetProfileVariable(null, null, lstrSession, "LastError", lstrOld);
        // An unknown variable name must throw code 00005 instead of creating the variable.
        OITException e = Assert.Throws<OITException>(() => TAdmVar.SetProfileVariable(null, null, lstrSession, "NoSuchVariable", "x"));
        Assert.Equal("00005", e.AppErrorCode);
    }

    [Fact]
    public void LicenceRefusesNewActiveUser()
    {
        string lstrSession = Login();
        string lstrLogin = Fresh("u");
        OITException e = Assert.Throws<OITException>(() => TAdmUsr.CreateModifyUser(null, null, lstrSession,
            -1, lstrLogin, "pwd", "User", "desc", 1, 1, 1));
        Assert.Equal("00244", e.AppErrorCode);
        // The refused call must leave no user row behind: looking up the login finds nothing.
        Assert.Equal(0, TAdmUsr.GetDataByLogin(null, null, lstrLogin).Count);
    }

    [Fact]
    public void CreateCompanyAndArchive()
    {
        string lstrSession = Login();
        string lstrDb = Fresh("oit_t");
        // lstrDb is "oit_t" plus eight hex digits, so Substring(6) skips the first hex digit. For
        // example, oit_t3f9a1c02 gives f9a1c02.
        TAdmCom.CreateCompany(null, null, lstrSession, lstrDb, lstrDb.Substring(6), lstrDb, "/tmp", "/tmp");
        nordetraMaster.Com_CompanyDataTable ldtCom = TAdmCom.GetDataByDatabase(null, null, lstrDb);
        Assert.Equal(1, ldtCom.Count);
        // A company made by CreateCompany is expected to have type L, and its archive (checked
        // below) type A.
        Assert.Equal("L", ldtCom[0].Com_type);
        // The administrator who created the company (user 1) must have access to it.
        Assert.True(ldtCom[0].IsAccessibleToUsr(1));
        TAdmCom.ValidateCompanyAccess(null, null, lstrSession, lstrDb);
        Assert.Equal(lstrDb, OITSession.GetSessionVariableValue(null, null, lstrSession, "com_db"));

        string lstrArch = lstrDb + "a";
        // The archive's database name is lstrDb plus "a". Its code is the three characters from
        // index 6 plus "A", for example f9aA for oit_t3f9a1c02.
        TAdmCom.CreateCompanyArchive(null, null, lstrSession, ldtCom[0].Com_id, lstrArch, lstrDb.Substring(6, 3) + "A", lstrArch, "/tmp", "/tmp");
        nordetraMaster.Com_CompanyDataTable ldtArch = TAdmCom.GetDataByDatabase(null, null, lstrArch);
        Assert.Equal("A", ldtArch[0].Com_type);
        // Creating the archive links it back: the original company's Archive_Com_ID must equal the
        // archive's Com_id.
        Assert.Equal(ldtArch[0].Com_id, TAdmCom.GetDataByPk(null, null, ldtCom[0].Com_id)[0].Archive_Com_ID);
    }

    [Fact]
    public void IDeclareChecksTheApplicationVersion()
    {
        // The installed solution version, as the setup writes it.
        using (Microsoft.Win32.RegistryKey lkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("software\\WOW6432Node\\nordetra\\nordetra\\Installation"))
        {
            lkey.SetValue("SolutionVersion", "1.0.0.0");
        }
        string lstrSlnVer = OITLicense.GetSlnVer();
        Assert.Equal("1.0.0.0", lstrSlnVer);
        // Each call changes one input against the case that returns "1": an older application
        // version gives "-4", and an unknown application name gives "-2".
        Assert.Equal("1", OITLicense.IDeclare(null, null, "MineNor", lstrSlnVer, "1.0.0.0"));
        Assert.Equal("-4", OITLicense.IDeclare(null, null, "MineNor", lstrSlnVer, "0.9.0.0"));
        Assert.Equal("-2", OITLicense.IDeclare(null, null, "NoSuchApp", lstrSlnVer, "1.0.0.0"));
    }
}
