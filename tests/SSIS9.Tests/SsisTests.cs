/*
 * Repeats the 2008 checks against the 2005 builders, with the same helpers. Scalar reads one value
 * from msdb by @name. MasterSession and MsdbSession capture pooled session ids, and the first test
 * compares them again at its end. Success is still the string "true", but failures come out as
 * exceptions. So leftover cleanup is wrapped in a try/catch, and the unknown-package test expects
 * a throw. Only the presence of a package row is checked, never its XML.
 */
using System;
using System.Data.SqlClient;
using Xunit;

namespace SSIS9.Tests
{
    /// <summary>
    /// The SSIS 2005 jobs against the SQL Server stand-in that scripts/test.sh starts; unlike the
    /// 2008 ones they throw on failure.
    /// </summary>
    public class SsisTests
    {
        static readonly string mstrServer = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330");
        static readonly string mstrDatabase = Environment.GetEnvironmentVariable("COMPANY_DB") ?? "oit_demo";

        static object Scalar(string lstrSql, string lstrName)
        {
            using (SqlConnection lobjConn = new SqlConnection("Data Source=" + mstrServer + ";Initial Catalog=msdb;Integrated Security=SSPI"))
            using (SqlCommand lobjCmd = new SqlCommand(lstrSql, lobjConn))
            {
                lobjConn.Open();
                lobjCmd.Parameters.AddWithValue("@name", lstrName);
                return lobjCmd.ExecuteScalar();
            }
        }

        // The server session a new connection gets, as the jobs connect: to oit_master (the web
        // user's login) and, through ADODB, to msdb. The pool gives the same one again as long as
        // every call hands its connections back.
        static object MasterSession()
        {
            // The connection string must match the jobs' text exactly, because ADO.NET pools by
            // the exact string.
            using (SqlConnection lobjConn = new SqlConnection("Initial Catalog=oit_master;Integrated Security=SSPI;Trusted_Connection=yes;Data Source=" + mstrServer))
            {
                lobjConn.Open();
                return new SqlCommand("SELECT @@SPID", lobjConn).ExecuteScalar();
            }
        }

        static object MsdbSession()
        {
            ADODB.Connection lobjConn = new ADODB.Connection();
            object lobjAffected;
            lobjConn.Open("Provider=SQLOLEDB.1;Persist Security Info=true;Data Source=" + mstrServer + ";Initial Catalog=msdb;Integrated Security=SSPI", "", "", -1);
            // Close in finally returns the OLE DB session to its pool even when Execute throws.
            try { return lobjConn.Execute("SELECT @@SPID", out lobjAffected, -1).Fields[0].Value; }
            finally { lobjConn.Close(); }
        }

        [Fact]
        public void SsisMainACCESSSavesThePackageAndDeleteRemovesItWithItsJob()
        {
            object lobjMaster = MasterSession(), lobjMsdb = MsdbSession();
            // These builders throw when the job does not exist, so a missing leftover job is
            // ignored here.
            try { VELTEVIKSsis_Job.SsisDelete_JOB("s", "t9_mdb"); } catch (Exception) { }
            Assert.Equal("true", VELTEVIKSsis_ACCESS.SsisMainACCESS("s", "t9_mdb", 52, "SELECT * FROM q", mstrServer, "", "", mstrDatabase, "ACCESS", "/data/in.mdb", "", "", "", 2));
            // Only the presence of the package row is checked.
            Assert.NotNull(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_mdb"));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB("s", "t9_mdb", ""));

            // This must remove the package and the job created just above, as the two Null checks
            // below show.
            Assert.Equal("true", VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t9_mdb", mstrServer, "", ""));

            Assert.Null(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_mdb"));
            Assert.Null(Scalar("SELECT job_id FROM msdb.dbo.sysjobs WHERE name = @name", "t9_mdb"));
            // Every call closed its connections, so none is still held.
            Assert.Equal(lobjMaster, MasterSession());
            Assert.Equal(lobjMsdb, MsdbSession());
        }

        [Fact]
        public void SsisMainCSVSavesTheFlatFilePackage()
        {
            // Interface type 1 here, where the ACCESS test above used 2.
            Assert.Equal("true", VELTEVIKSsis_CSV.SsisMainCSV("s", "t9_csv", 53, mstrServer, "", "", mstrDatabase, "CSV", "/data/in.csv", "", "", "", 1));
            Assert.NotNull(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_csv"));
        }

        [Fact]
        public void DeletingAnUnknownPackageThrows()
        {
            // ThrowsAny passes for Exception or any type derived from it, so the kind of failure
            // is left open.
            Assert.ThrowsAny<Exception>(() => VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t9_none", mstrServer, "", ""));
        }
    }
}
