using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;
using evvoDor.BLL.Msc;
using static veltevikWeb.Tests.Soap;

namespace veltevikWeb.Tests
{
    /// <summary>
    /// Import packages and their SQL Agent jobs over SOAP: VELTEVIKSsis.Ssis* (SSIS 2005 or 2008,
    /// as the server's version says) and OITSecurity.DTS* (SQL 2000 DTS), checked in msdb.
    /// </summary>
    public class ImportPackageTests
    {
        static object Msdb(string lstrSql, string lstrName)
        {
            using (SqlConnection lcon = OITDatabase.GetMasterConnectionForWindows())
            {
                SqlCommand lcom = new SqlCommand(lstrSql, lcon);
                lcom.Parameters.AddWithValue("@name", lstrName);
                object lobj = lcom.ExecuteScalar();
                return lobj is byte[] ? Encoding.UTF8.GetString((byte[])lobj) : lobj;
            }
        }

        /// <summary>
        /// Prefix plus the first 8 hex digits of a new GUID, e.g. "ssis" + "3f2a9c01". Names from
        /// earlier runs never match.
        /// </summary>
        static string Fresh(string lstrPrefix) { return lstrPrefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        // A failure: SSIS 2008 answers its "Error:" text, SSIS 2005 and DTS throw (T is not 1).
        static bool Failed(XmlElement x) { return x.T() != "1" || x.C().StartsWith("Error:"); }

        // The destination columns the data flow's input columns are mapped to, sorted.
        static string Mapped(string lstrXml)
        {
            XmlDocument lxml = new XmlDocument();
            lxml.LoadXml(lstrXml);
            var llst = new System.Collections.Generic.List<string>();
            // An ExternalMetadataColumnID of '0' means the input column is not mapped, so only
            // mapped columns are listed.
            foreach (XmlElement c in lxml.SelectNodes("//PipeInputColumn[@ExternalMetadataColumnID!='0']"))
                llst.Add(((XmlElement)lxml.SelectSingleNode("//PipeExtColumn[@ID='" + c.GetAttribute("ExternalMetadataColumnID") + "']")).GetAttribute("Name"));
            // Ordinal sort keeps the expected string independent of culture and of column order in
            // the package.
            llst.Sort(StringComparer.Ordinal);
            return string.Join(" ", llst);
        }

        /// <summary>
        /// Each source is built, checked in msdb and deleted in the same pass, so no package
        /// outlives its case.
        /// </summary>
        [Fact]
        public void SsisPackages_SavedInMsdbWithSourceAndSteps_JobStepsSchedule_Deleted()
        {
            string lstrSid = Login();
            string lstrSrv = OITDatabase.GetDatabaseServer();
            // Servers below major version 10 keep SSIS packages in sysdtspackages90; newer ones
            // use sysssispackages.
            string lstrStore = OITDatabase.GetSQLVersionMajor(null, null) < 10 ? "msdb..sysdtspackages90" : "msdb..sysssispackages";
            // method, query, source (file or database), sheet, what the saved package must show.
            // Sources are not opened while a package is built (DelayValidation), so a missing file is saved too.
            string[][] larrCases = {
                new[] { "SsisMainCSV", null, "/data/missing.csv", null, "ConnectionString=\"/data/missing.csv\"" },
                new[] { "SsisMainExcel", null, "/data/in.xls", "Sheet1", "Data Source=/data/in.xls;" },
                new[] { "SsisMainExcel_XLSX", null, "/data/in.xlsx", "Sheet1", "Data Source=/data/in.xlsx;" },
                new[] { "SsisMainACCESS", "SELECT A FROM Q", "/data/in.mdb", null, "Data Source=/data/in.mdb;" },
                new[] { "SsisMainSQL", "SELECT a AS attribute_type FROM t", "oit_demo", null, "select a as attribute_type from t" } };
            // PackId is 60 + i, so each case checks its own import call, e.g. the SQL case at
            // index 4 expects "Sp_OIT_IMP 64".
            for (int i = 0; i < larrCases.Length; i++)
            {
                string[] c = larrCases[i];
                string lstrName = Fresh("ssis");
                // Source_type is the method name after "SsisMain", e.g. "SsisMainExcel_XLSX" gives
                // "Excel_XLSX".
                XmlElement x = X("VELTEVIKSsis", c[0], "AppSessionId", lstrSid, "Pack_Name", lstrName, "PackId", 60 + i, "PackQry", c[1],
                    "DestSrvName", lstrSrv, "DestUsrName", "", "DestPwd", "", "DestDatabase_Name", "oit_demo", "Source_type", c[0].Substring(8),
                    "SrcDatabase_Name", c[2], "SrcSrvName", lstrSrv, "SrcUsrName", "", "SrcPwd", "", "XlsSheetName", c[3], "InfTy", 2);
                // The method name is added on both sides so a failure shows which case answered.
                Assert.Equal(c[0] + " true", c[0] + " " + x.C());
                string lstrXml = (string)Msdb("select packagedata from " + lstrStore + " where name = @name", lstrName);
                Assert.Contains(c[4], lstrXml);
                Assert.Contains("Sp_OIT_IMP " + (60 + i), lstrXml);
                Assert.Contains("[dbo].[oit_imp_temp]", lstrXml);
                // Interface type 2 maps att_id too.
                Assert.Equal("att_catg att_id att_type att_value identity_col imp_rec_id", Mapped(lstrXml));

                // Only the SQL case gets a job, which is why only its delete below succeeds.
                if (c[0] == "SsisMainSQL")
                {
                    // The package's job: a dtexec step and a schedule; deleting the package deletes them.
                    Assert.Equal("true", X("VELTEVIKSsis", "SsisCreate_JOB", "AppSessionId", lstrSid, "Name", lstrName, "UsrName", "").C());
                    Assert.Equal("true", X("VELTEVIKSsis", "SsisCreate_JOB_Step1", "AppSessionId", lstrSid, "Name", lstrName, "SrvName", lstrSrv, "optAuto", true).C());
                    // In SQL Agent, freq_type 4 is a daily schedule. An end date of 99991231
                    // leaves it open-ended.
                    Assert.Equal("true", X("VELTEVIKSsis", "SsisCreate_JOB_Shd", "AppSessionId", lstrSid, "Name", lstrName, "SrvName", lstrSrv, "freq_type", 4,
                        "freq_interval", 1, "freq_subday_type", 1, "freq_subday_interval", 0, "freq_relative_interval", 0, "freq_recurrence_factor", 0,
                        "active_start_date", 20260101, "active_end_date", 99991231, "active_start_time", 0, "active_end_time", 235959).C());
                    Assert.Contains(lstrName, (string)Msdb("select s.command from msdb..sysjobsteps s inner join msdb..sysjobs j on j.job_id = s.job_id where j.name = @name", lstrName));
                    Assert.Equal(4, Convert.ToInt32(Msdb("select c.freq_type from msdb..sysschedules c inner join msdb..sysjobschedules s on s.schedule_id = c.schedule_id "
                        + "inner join msdb..sysjobs j on j.job_id = s.job_id where j.name = @name", lstrName)));
                }
                // The package goes first; a package without a job is then answered as a failure.
                Assert.Equal(c[0] != "SsisMainSQL", Failed(X("VELTEVIKSsis", "SsisDelete_Package", "AppSessionId", lstrSid, "Pack_Name", lstrName,
                    "DestinationServer", lstrSrv, "DestinationUserName", "", "DestinationPassword", "")));
                // The package row is gone even where the delete answered a failure for the missing
                // job.
                Assert.Null(Msdb("select name from " + lstrStore + " where name = @name", lstrName));
                Assert.Null(Msdb("select name from msdb..sysjobs where name = @name", lstrName));
                // A second delete of the same name is a failure.
                Assert.True(Failed(X("VELTEVIKSsis", "SsisDelete_Package", "AppSessionId", lstrSid, "Pack_Name", lstrName, "DestinationServer", lstrSrv,
                    "DestinationUserName", "", "DestinationPassword", "")));
            }
        }

        /// <summary>
        /// Each DTS source is saved, updated to a second version and deleted. Unknown names are
        /// then refused for both delete and update.
        /// </summary>
        [Fact]
        public void DtsPackages_SavedUpdatedDeleted_UnknownPackageRefused()
        {
            string lstrSid = Login();
            string lstrSrv = OITDatabase.GetDatabaseServer();
            // A real CSV file with one header line. The same path is reused in the refused update
            // at the end.
            string lstrCsv = Path.Combine(Path.GetTempPath(), Fresh("imp") + ".csv");
            File.WriteAllText(lstrCsv, "a,b\r\n");
            // method, update method, source, query, sheet
            string[][] larrCases = {
                new[] { "DTSMainCSV", "DTSUpdate_PackageCSV", lstrCsv, null, null },
                new[] { "DTSMainEXCEL", "DTSUpdate_PackageEXCEL", "/data/in.xls", null, "Sheet1" },
                new[] { "DTSMain", "DTSUpdate_Package", "/data/in.mdb", "select a from q", null } };
            foreach (string[] c in larrCases)
            {
                string lstrName = Fresh("dts");
                Assert.Equal("true", X("OITSecurity", c[0], "AppSessionId", lstrSid, "Pack_Name", lstrName, "PackId", 70, "PackQry", c[3],
                    "DestSrvName", lstrSrv, "DestUsrName", "", "DestPwd", "", "DestDatabase_Name", "oit_demo", "Source_type", c[0] == "DTSMainCSV" ? "CSV" : c[0] == "DTSMain" ? "ACCESS" : null,
                    "SrcDatabase_Name", c[2], "SrcSrvName", "", "SrcUsrName", "", "SrcPwd", "", "XlsSheetName", c[4], "Runnow", false, "AppPath", "/tmp", "InfTy", 1).C());
                // The Access case is checked by its query text, the others by their source path.
                Assert.Contains(c[3] ?? c[2], (string)Msdb("select packagedata from msdb..sysdtspackages where name = @name", lstrName));

                // The update saves a newer version with the new source.
                Assert.Equal("true", X("OITSecurity", c[1], "AppSessionId", lstrSid, "Pack_Name", lstrName, "PackId", 71, "PackQry", c[3] == null ? null : "select b from q",
                    "DestSrvName", lstrSrv, "DestUsrName", "", "DestPwd", "", "DestDatabase_Name", "oit_demo", "Source_type", c[0] == "DTSMain" ? "ACCESS" : null,
                    "SrcDatabase_Name", c[2] + ".new", "SrcSrvName", "", "SrcUsrName", "", "SrcPwd", "", "Runnow", false).C());
                // The update adds a row rather than replacing one, so two versions exist under the
                // name.
                Assert.Equal(2, Convert.ToInt32(Msdb("select count(*) from msdb..sysdtspackages where name = @name", lstrName)));
                // ExecuteScalar takes the first row, so ordering by createdate desc reads the
                // newest version.
                string lstrNew = (string)Msdb("select packagedata from msdb..sysdtspackages where name = @name order by createdate desc", lstrName);
                Assert.Contains(c[2] + ".new", lstrNew);

                Assert.Equal("true", X("OITSecurity", "DTSDelete_Package", "AppSessionId", lstrSid, "Pack_Name", lstrName, "DestinationServer", lstrSrv,
                    "DestinationUserName", "", "DestinationPassword", "").C());
                // The delete removes every version under the name.
                Assert.Equal(0, Convert.ToInt32(Msdb("select count(*) from msdb..sysdtspackages where name = @name", lstrName)));
            }
            string lstrNone = Fresh("none");
            Assert.True(Failed(X("OITSecurity", "DTSDelete_Package", "AppSessionId", lstrSid, "Pack_Name", lstrNone, "DestinationServer", lstrSrv,
                "DestinationUserName", "", "DestinationPassword", "")));
            Assert.True(Failed(X("OITSecurity", "DTSUpdate_PackageCSV", "AppSessionId", lstrSid, "Pack_Name", lstrNone, "PackId", 1, "DestSrvName", lstrSrv,
                "DestDatabase_Name", "oit_demo", "SrcDatabase_Name", lstrCsv, "Runnow", false)));
        }

        /// <summary>
        /// The job is built in order: job, DTSRun step, import step, schedule, target server. It is
        /// then run, deleted and refused.
        /// </summary>
        [Fact]
        public void DtsJob_StepsScheduleServerRun_UnknownJobRefused()
        {
            string lstrSid = Login();
            string lstrSrv = OITDatabase.GetDatabaseServer();
            string lstrName = Fresh("dtsjob");
            Assert.Equal("true", X("OITSecurity", "DTSCreate_JOB", "AppSessionId", lstrSid, "Name", lstrName, "UsrName", "admin").C());
            Assert.Equal("true", X("OITSecurity", "DTSCreate_JOB_Step1M", "AppSessionId", lstrSid, "Name", lstrName, "Dts_cmd", "DTSRun /S 127.0.0.1 /N " + lstrName + " /E",
                "FetchType", "A", "AppPath", "/tmp").C());
            Assert.Equal("true", X("OITSecurity", "DTSCreate_JOB_Step2", "AppSessionId", lstrSid, "Name", lstrName, "Sp_Cmd", "exec Sp_OIT_IMP 72",
                "DatabaseName", "oit_demo", "AppPath", "/tmp").C());
            Assert.Equal("true", X("OITSecurity", "DTSCreate_JOB_Shd", "AppSessionId", lstrSid, "Name", lstrName, "SrvName", lstrSrv, "freq_type", 4,
                "freq_interval", 1, "freq_subday_type", 1, "freq_subday_interval", 0, "freq_relative_interval", 0, "freq_recurrence_factor", 0,
                "active_start_date", 20260101, "active_end_date", 99991231, "active_start_time", 0, "active_end_time", 235959).C());
            Assert.Equal("true", X("OITSecurity", "DTSCreate_JOB_Server", "AppSessionId", lstrSid, "Name", lstrName, "SrvName", lstrSrv).C());
            // Step 1 goes on to step 2 (the import procedure in the company database).
            Assert.Equal("4 2 TSQL oit_demo", (string)Msdb("select concat(a.on_success_action, ' ', a.on_success_step_id, ' ', b.subsystem, ' ', b.database_name) "
                + "from msdb..sysjobsteps a inner join msdb..sysjobsteps b on b.job_id = a.job_id and b.step_id = 2 inner join msdb..sysjobs j on j.job_id = a.job_id "
                + "where a.step_id = 1 and j.name = @name", lstrName));
            // The schedule is attached enabled.
            Assert.Equal(1, Convert.ToInt32(Msdb("select s.enabled from msdb..sysjobschedules s inner join msdb..sysjobs j on j.job_id = s.job_id where j.name = @name", lstrName)));

            // Run now: the call waits for the job's outcome on the server (here the DTSRun step cannot run, so it reports "false").
            Assert.Equal("false", X("OITSecurity", "DTSRun_JOB", "AppSessionId", lstrSid, "Name", lstrName, "Job_rec_Id", 1, "g_User_id", 1, "DestDatabase_Name", "oit_demo").C());
            // In SQL Agent, a last_run_outcome of 0 means failed, which matches the "false"
            // answer.
            Assert.Equal(0, Convert.ToInt32(Msdb("select v.last_run_outcome from msdb..sysjobservers v inner join msdb..sysjobs j on j.job_id = v.job_id where j.name = @name", lstrName)));

            Assert.Equal("true", X("OITSecurity", "DTSDelete_JOB", "AppSessionId", lstrSid, "Name", lstrName).C());
            // After deletion, running the job is a failure.
            Assert.True(Failed(X("OITSecurity", "DTSRun_JOB", "AppSessionId", lstrSid, "Name", lstrName, "Job_rec_Id", 1, "g_User_id", 1, "DestDatabase_Name", "oit_demo")));
        }
    }
}
