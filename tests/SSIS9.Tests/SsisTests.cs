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
        /// <summary>
        /// Same defaults as the 2008 tests: port 14330 and database oit_demo.
        /// </summary>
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

        [Fact]
        public void SsisMainACCESSSavesThePackageAndDeleteRemovesItWithItsJob()
        {
            // The 2005 delete throws when there is no job, so this clean-up swallows the
            // exception.
            try { VELTEVIKSsis_Job.SsisDelete_JOB("s", "t9_mdb"); } catch (Exception) { }
            Assert.Equal("true", VELTEVIKSsis_ACCESS.SsisMainACCESS("s", "t9_mdb", 52, "SELECT * FROM q", mstrServer, "", "", mstrDatabase, "ACCESS", "/data/in.mdb", "", "", "", 2));
            Assert.NotNull(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_mdb"));
            Assert.Equal("true", VELTEVIKSsis_Job.SsisCreate_JOB("s", "t9_mdb", ""));

            // As in the 2008 version, the package's job goes along with it.
            Assert.Equal("true", VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t9_mdb", mstrServer, "", ""));

            Assert.Null(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_mdb"));
            Assert.Null(Scalar("SELECT job_id FROM msdb.dbo.sysjobs WHERE name = @name", "t9_mdb"));
        }

        [Fact]
        public void SsisMainCSVSavesTheFlatFilePackage()
        {
            Assert.Equal("true", VELTEVIKSsis_CSV.SsisMainCSV("s", "t9_csv", 53, mstrServer, "", "", mstrDatabase, "CSV", "/data/in.csv", "", "", "", 1));
            Assert.NotNull(Scalar("SELECT id FROM msdb.dbo.sysssispackages WHERE name = @name", "t9_csv"));
        }

        [Fact]
        public void DeletingAnUnknownPackageThrows()
        {
            // The 2008 version returns "Error:" text for this case; this one throws.
            Assert.ThrowsAny<Exception>(() => VELTEVIKSsis_DeletePackage.SsisDelete_Package("s", "t9_none", mstrServer, "", ""));
        }
    }
}
