/*
 * Checks that the DTS helpers save a CSV package, build a CmdExec job around it and delete the job
 * again, by counting matching rows in msdb after each step. Count runs a scalar query on a master
 * connection, with the name bound as @name. The job step and the server entry refer to the job by
 * name, so they are created after DTSCreate_JOB.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Xunit;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Old;

public class DtsTests
{
    private static int Count(string lstrSql, string lstrName)
    {
        using (SqlConnection lcon = OITDatabase.GetMasterConnectionForWindows())
        {
            SqlCommand lcom = new SqlCommand(lstrSql, lcon);
            lcom.Parameters.AddWithValue("@name", lstrName);
            return Convert.ToInt32(lcom.ExecuteScalar());
        }
    }

    [Fact]
    public void CsvPackageAndJob()
    {
        string lstrSession = AdmTests.Login();
        string lstrServer = OITDatabase.GetDatabaseServer();
        string lstrName = AdmTests.Fresh("Pkg");
        string lstrCsv = Path.Combine(Path.GetTempPath(), lstrName + ".csv");
        // A one-line CSV with the header a,b gives the package a source file that exists.
        File.WriteAllText(lstrCsv, "a,b\r\n");

        // DTSMainCSV (save only), then the job as the configurator builds it: job, step, server.
        Assert.Equal("true", OITDts.DTSMainCSV(lstrSession, lstrName, 1, lstrServer, "", "", "oit_demo", "CSV", lstrCsv, "", "", "", false, "/tmp", 0));
        Assert.Equal(1, Count("select count(*) from msdb..sysdtspackages where name = @name", lstrName));

        Assert.Equal("true", OITDts.DTSCreate_JOB(lstrSession, lstrName, "admin"));
        Assert.Equal("true", OITDts.DTSCreate_JOB_Step1(lstrSession, lstrName, "DTSRun /S 127.0.0.1 /N " + lstrName + " /E", "/tmp", false));
        Assert.Equal("true", OITDts.DTSCreate_JOB_Server(lstrSession, lstrName, lstrServer));
        // The three-way join counts 1 only if the job, its CmdExec step and its server entry all
        // exist.
        Assert.Equal(1, Count("select count(*) from msdb..sysjobs j inner join msdb..sysjobsteps s on s.job_id = j.job_id "
            + "inner join msdb..sysjobservers v on v.job_id = j.job_id where j.name = @name and s.subsystem = 'CmdExec'", lstrName));

        Assert.Equal("true", OITDts.DTSDelete_JOB(lstrSession, lstrName));
        Assert.Equal(0, Count("select count(*) from msdb..sysjobs where name = @name", lstrName));
    }
}
