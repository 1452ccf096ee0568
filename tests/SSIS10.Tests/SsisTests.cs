/*
 * Runs the 2008 package builders and job methods against a live SQL Server and reads back what
 * they stored. Each test calls a builder and checks its returned string, which is "true" on
 * success and text starting "Error:" on failure. It then queries msdb.dbo.sysssispackages or
 * sysjobs through Scalar, which opens a fresh msdb connection for each query and binds a single
 * @name parameter. PackageXml turns the stored package bytes into XML text, and Script takes the
 * ActiveX script text out of that XML. MasterSession and MsdbSession read the session id of a
 * pooled connection before and after the job test, to show that every call returned its
 * connections.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Xunit;

namespace SSIS10.Tests
{
    /// <summary>
    /// The SSIS 2008 jobs against the SQL Server stand-in that scripts/test.sh starts (port
    /// SQLSERVER_PORT, company database COMPANY_DB, registry oitDatabaseServer set to it).
    /// </summary>
    public class SsisTests
    {
        internal static readonly string mstrServer = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330");
        /// <summary>
        /// The destination company database handed to every builder; it falls back to oit_demo when
        /// COMPANY_DB is unset.
        /// </summary>
        internal static readonly string mstrDatabase = Environment.GetEnvironmentVariable("COMPANY_DB") ?? "oit_demo";

        internal static object Scalar(string lstrSql, string lstrName)
        {
            using (SqlConnection lobjConn = new SqlConnection("Data Source=" + mstrServer + ";Initial Catalog=msdb;Integrated Security=SSPI"))
            using (SqlCommand lobjCmd = new SqlCommand(lstrSql, lobjConn))
            {
                lobjConn.Open();
                lobjCmd.Parameters.AddWithValue("@name", lstrName);
                return lobjCmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Gives null both when no row exists (null) and when the column holds SQL NULL
        /// (DBNull.Value), so callers test only for null.
        /// </summary>
        internal static string PackageXml(string lstrName)
        {
            object lobjData = Scalar("SELECT packagedata FROM msdb.dbo.sysssispackages WHERE name = @name", lstrName);
            // packagedata comes back as a byte array and is decoded as UTF-8 text so the
            // assertions can search it as a string.
            return lobjData == null || lobjData == DBNull.Value ? null : Encoding.UTF8.GetString((byte[])lobjData);
        }

        // The server session a new connection gets, as the jobs connect: to oit_master (the web
        // user's login) and, through ADODB, to msdb. The pool gives the same one again as long as
        // every call hands its connections back.
        static object MasterSession()
        {
            // ADO.NET pools connections by their exact connection string, so this text has to
            // match the jobs' own, word for word and in this order, to share their pool.
            using (SqlConnection lobjConn = new SqlConnection("Initial Catalog=oit_master;Integrated Security=SSPI;Trusted_Connection=yes;Data Source=" + mstrServer))
            {
                lobjConn.Open();
                // @@SPID is the server session id. Getting the same value on a later call means
                // the pooled physical connection was reused rather than a new one opened.
                return new SqlCommand("SELECT @@SPID", lobjConn).ExecuteScalar();
            }
        }

        static object MsdbSession()
        {
            // The same check through ADODB with the SQLOLEDB provider, whose session pooling is
            // separate from SqlClient's.
            ADODB.Connection lobjConn = new ADODB.Connection();
            object lobjAffected;
            lobjConn.Open("Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + mstrServer + ";Initial Catalog=msdb;Integrated Security=SSPI", "", "", -1);
            // Close sits in finally so the session goes back to its pool even when Execute throws.
            try { return lobjConn.Execute("SELECT @@SPID", out lobjAffected, -1).Fields[0].Value; }
            finally { lobjConn.Close(); }
        }

        /// <summary>
        /// Returns the ScriptText attribute of the first ActiveX script task found anywhere in the
        /// package. PackageXml returns null for an unknown name, so the package must have been
        /// saved before this is called.
        /// </summary>
        static string Script(string lstrName)
        {
            System.Xml.XmlDocument lxmlPackage = new System.Xml.XmlDocument();
            lxmlPackage.LoadXml(PackageXml(lstrName));
            return lxmlPackage.SelectSingleNode("//InnerObject[@type='ActiveXScriptTask']/@ScriptText").Value;
        }

        [Fact]
        public void SsisMainSQLSavesThePackageWithItsQueryAndTheMappingToOitImpTemp()
        {
            string lstrRet = VELTEVIKSsis_SQL.SsisMainSQL("s", "t10_sql", 42, "SELECT a AS attribute_type FROM t", mstrServer, "", "", mstrDatabase, "SQL", "srcdb", mstrServer, "", "", 1);

            // Builders report success as the string "true", not as a bool or through exceptions.
            Assert.Equal("true", lstrRet);
            string lstrXml = PackageXml("t10_sql");
            // The number passed as the third argument (42) turns up in the saved XML as the
            // argument of the import procedure call, next to the destination table and a column
            // named att_catg.
            Assert.Contains("Sp_OIT_IMP 42", lstrXml);
            Assert.Contains("[dbo].[oit_imp_temp]", lstrXml);
            Assert.Contains("Name=\"att_catg\"", lstrXml);
        }

        [Fact]
        public void SsisMainCSVSavesTheFlatFileConnectionAndFiveColumnsForInterfaceType2()
        {
            // The last argument is 2 here; the test name ties it to the five-column layout, and
            // Column 4 is the column checked for it.
            Assert.Equal("true", VELTEVIKSsis_CSV.SsisMainCSV("s", "t10_csv", 43, mstrServer, "", "", mstrDatabase, "CSV", "/data/in.csv", "", "", "", 2));

            string lstrXml = PackageXml("t10_csv");
            Assert.Contains("ConnectionString=\"/data/in.csv\"", lstrXml);
            Assert.Contains("Name=\"Column 4\"", lstrXml);
            // This package calls oit_sp_imp_1 with its number (43), where the SQL package called
            // Sp_OIT_IMP.
            Assert.Contains("oit_sp_imp_1 43", lstrXml);
            // No user name: Windows authentication; a user name: that SQL login.
            Assert.Contains("Integrated Security=SSPI", lstrXml);
            // Same call, but with the login imp and the password pw in the two slots that followed
            // the server.
            Assert.Equal("true", VELTEVIKSsis_CSV.SsisMainCSV("s", "t10_csvsql", 49, mstrServer, "imp", "pw", mstrDatabase, "CSV", "/data/in.csv", "", "", "", 2));
            lstrXml = PackageXml("t10_csvsql");
            // The login pieces appear in this order in the stored connection string, and
            // Integrated Security is gone from it.
            Assert.Contains("Password=pw;User ID=imp;", lstrXml);
            Assert.DoesNotContain("Integrated Security", lstrXml);
        }

        [Fact]
        public void SsisMainExcelAndXlsxSaveTheHeaderScriptForTheWorkbook()
        {
            // .xls and .xlsx go through separate builders, so both are checked the same way.
            Assert.Equal("true", VELTEVIKSsis_EXCEL.SsisMainExcel("s", "t10_xls", 44, mstrServer, "", "", mstrDatabase, "EXCEL", "/data/in.xls", "", "", "", "Sheet1", 1));
            Assert.Equal("true", VELTEVIKSsis_XLSX.SsisMainExcel_XLSX("s", "t10_xlsx", 45, mstrServer, "", "", mstrDatabase, "EXCEL", "/data/in.xlsx", "", "", "", "Sheet1", 1));

            // The workbook path and the sheet name are written into the script text as quoted
            // literals.
            Assert.Contains("Workbooks.Open(\"/data/in.xls\")", Script("t10_xls"));
            Assert.Contains("Workbooks.Open(\"/data/in.xlsx\")", Script("t10_xlsx"));
            Assert.Contains("Worksheets(\"Sheet1\")", Script("t10_xls"));
            Assert.Contains("Worksheets(\"Sheet1\")", Script("t10_xlsx"));
        }

        [Fact]
        public void SsisMainACCESSLowercasesTheQueryOfTheSource()
        {
            Assert.Equal("true", VELTEVIKSsis_ACCESS.SsisMainACCESS("s", "t10_mdb", 46, "SELECT X FROM Q", mstrServer, "", "", mstrDatabase, "ACCESS", "/data/in.mdb", "", "", "", 1));

            // The mixed-case query "SELECT X FROM Q" is stored as "select x from q".
            Assert.Contains("select x from q", PackageXml("t10_mdb"));
        }

        [Fact]
        public void AnUnknownDestinationDatabaseGivesAnErrorText()
        {
            // Only the destination database is changed, to one that does not exist.
            string lstrRet = VELTEVIKSsis_SQL.SsisMainSQL("s", "t10_bad", 47, "SELECT 1", mstrServer, "", "", "no_such_db", "SQL", "srcdb", mstrServer, "", "", 1);

            Assert.StartsWith("Error:", lstrRet);
            // The failure leaves no package saved under that name.
            Assert.Null(PackageXml("t10_bad"));
        }

        [Fact]
        public void AJobIsCreatedScheduledDisabledEnabledAndDeletedWithItsPackage()
        {
            // Session ids are taken before any call, so they can be compared at the end.
            object lobjMaster = MasterSession(), lobjMsdb = MsdbSession();
            // Clears a job left by an earlier run. Its result is not checked, so this call is
            // allowed to fail when no such job exists.
            VELTEVIKSsis_Job.SsisDelete_JOB("s", "t10_job");
            Assert.Equal("true", VELTEVIKSsis_SQL.SsisMainSQL("s", "t10_job", 48, "SELECT 1", mstrServer, "", "", mstrDatabase, "SQL", "srcdb", mstrServer, "", "", 1));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB("s", "t10_job", ""));
            // Owned by the web application's login (the install makes it).
            Assert.NotNull(Scalar("SELECT name FROM msdb.dbo.sysjobs WHERE name = @name AND owner_login_name = 'oitWebUser'", "t10_job"));
            // Only the "true" result of the schedule call is checked; the numeric schedule
            // settings are not read back.
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB_Shd("s", "t10_job", mstrServer, 4, 1, 1, 0, 0, 0, 20260101, 99991231, 0, 235959));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB_Step1("s", "t10_job", mstrServer, true));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB_Server("s", "t10_job", mstrServer));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisDisable_JOB("s", "t10_job"));
            // The enabled column is checked after each switch: 0 after disabling, 1 after
            // enabling.
            Assert.NotNull(Scalar("SELECT name FROM msdb.dbo.sysjobs WHERE name = @name AND enabled = 0", "t10_job"));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisEnable_JOB("s", "t10_job"));
            Assert.NotNull(Scalar("SELECT name FROM msdb.dbo.sysjobs WHERE name = @name AND enabled = 1", "t10_job"));
            // The job step's command is a dtexec line.
            Assert.StartsWith("dtexec /Ser", (string)Scalar("SELECT s.command FROM msdb.dbo.sysjobsteps s JOIN msdb.dbo.sysjobs j ON j.job_id = s.job_id WHERE j.name = @name", "t10_job"));

            // Deleting the package must remove both the package row and the job with the same
            // name, as the two Null checks below show.
            Assert.Equal("true", VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t10_job", mstrServer, "", ""));

            Assert.Null(PackageXml("t10_job"));
            Assert.Null(Scalar("SELECT job_id FROM msdb.dbo.sysjobs WHERE name = @name", "t10_job"));
            // Every call closed its connections, so none is still held.
            Assert.Equal(lobjMaster, MasterSession());
            Assert.Equal(lobjMsdb, MsdbSession());
        }

        [Fact]
        public void DeletingAnUnknownPackageGivesAnErrorText()
        {
            // The error text names the failing class and method in angle brackets right after
            // "Error:".
            Assert.StartsWith("Error:<VELTEVIKSsis_DeletePackage.SsisDelete_Package>", VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t10_none", mstrServer, "", ""));
        }
    }
}
