using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MonitoringService.Tests
{
    /// <summary>
    /// Runs MonitoringService.exe under mono-service, as it runs here, against the SQL Server
    /// stand-in ($SQLSERVER_PORT, default 14330) with the product's database and the web
    /// application ($WEB_PORT, default 8080), as scripts/test.sh starts them. Each test watches a
    /// folder of its own (InfWinFldr_WindowsFolder, MonitoringType 2) and has its own registry,
    /// event log and SMTP sink (error mails go to 127.0.0.1:25).
    /// </summary>
    public class MonitoringServiceTests : IDisposable
    {
        static readonly string SqlPort = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330";
        static readonly string WebPort = Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080";
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "draraRa." + Guid.NewGuid().ToString("N"));
        readonly List<string> mlstMails = new List<string>();
        int mintWinFldrId;
        string mstrOthers;
        TcpListener mtcpSink;

        public MonitoringServiceTests()
        {
            Directory.CreateDirectory(Path.Combine(mstrRoot, "watch"));
        }

        public void Dispose()
        {
            if (mtcpSink != null) mtcpSink.Stop();
            if (mintWinFldrId != 0) Sql("oit_master", "delete from InfWinFldr_WindowsFolder where WinFldr_id = " + mintWinFldrId);
            if (mstrOthers != null) Sql("oit_master", "update InfWinFldr_WindowsFolder set IsActive = 1 where WinFldr_id in (" + mstrOthers + ")");
            Directory.Delete(mstrRoot, true);
        }

        static object Sql(string lstrDb, string lstrSql)
        {
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=" + lstrDb + ";Integrated Security=SSPI;"))
            {
                c.Open();
                return new SqlCommand(lstrSql, c).ExecuteScalar();
            }
        }

        /// <summary>The watched folder: data files (application 1) or descriptor files (2) for the company Demo, into a new folder of the given type.
        /// It is the only active one while the test runs: the service watches every active folder, and other tests' folders
        /// (other applications, other locations) would be watched, or stop the loading, too.</summary>
        int WatchDataFolder(string lstrFolderType, int lintAppId = 1)
        {
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=oit_master;Integrated Security=SSPI;"))
            {
                c.Open();
                List<string> llstIds = new List<string>();
                using (SqlDataReader r = new SqlCommand("select WinFldr_id from InfWinFldr_WindowsFolder where IsActive = 1", c).ExecuteReader())
                    while (r.Read()) llstIds.Add(r[0].ToString());
                if (llstIds.Count > 0)
                {
                    mstrOthers = string.Join(",", llstIds);
                    new SqlCommand("update InfWinFldr_WindowsFolder set IsActive = 0 where WinFldr_id in (" + mstrOthers + ")", c).ExecuteNonQuery();
                }
            }
            if (Convert.ToInt32(Sql("oit_master", "select count(*) from InfApp_Application where App_id = " + lintAppId)) == 0)
                Sql("oit_master", "insert into InfApp_Application (App_id, App_name, App_type, IsActive) values (" + lintAppId + ", 'nordetra', '" + lintAppId + "', 1)");
            if (Convert.ToInt32(Sql("oit_demo", "select count(*) from TDmsDoctype where Doctype_name = 'Unknown'")) == 0)
                Sql("oit_demo", "insert into TDmsDoctype (Doctype_name) values ('Unknown')");
            Sql("oit_demo", "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_Type) values ('draraRa test', 1, '" + lstrFolderType + "')");
            int lintRecId = Convert.ToInt32(Sql("oit_demo", "select max(Rec_ID) from OIT_Folder"));
            Sql("oit_master", "insert into InfWinFldr_WindowsFolder (App_id, Com_id, OIT_Folder, Usr_id, Location, IsActive) values (" + lintAppId + ", 1, " +
                lintRecId + ", 1, '" + Path.Combine(mstrRoot, "watch") + "', 1)");
            mintWinFldrId = Convert.ToInt32(Sql("oit_master", "select max(WinFldr_id) from InfWinFldr_WindowsFolder"));
            return lintRecId;
        }

        /// <summary>A descriptor file: which file of "Data Files" goes into which company folder.</summary>
        void Descriptor(string lstrName, string lstrTarget, int lintFolder, string lstrDesc)
        {
            Directory.CreateDirectory(Watched("Data Files"));
            File.WriteAllText(Watched(lstrName), "<NewDataSet><FileAttributes><DataFile_TargetName>" + lstrTarget + "</DataFile_TargetName><Com_id>1</Com_id><Folder_id>" +
                lintFolder + "</Folder_id><File_Description>" + lstrDesc + "</File_Description></FileAttributes></NewDataSet>");
        }

        void SmtpSink()
        {
            // System.Web.Mail on Mono always sends to port 25; another test's sink may hold it for a while.
            TcpListener l = mtcpSink = new TcpListener(IPAddress.Loopback, 25);
            for (int i = 0; ; i++)
            {
                try { l.Start(); break; }
                catch (SocketException) { if (i == 120) throw; Thread.Sleep(1000); }
            }
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient c = l.AcceptTcpClient())
                        using (StreamReader r = new StreamReader(c.GetStream()))
                        using (StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            w.WriteLine("220 sink");
                            string lstrLine, lstrMail = null;
                            while ((lstrLine = r.ReadLine()) != null)
                            {
                                if (lstrMail != null)
                                {
                                    if (lstrLine == ".") { lock (mlstMails) mlstMails.Add(lstrMail); lstrMail = null; w.WriteLine("250 queued"); }
                                    else lstrMail += lstrLine + "\n";
                                }
                                else if (lstrLine.StartsWith("DATA")) { lstrMail = ""; w.WriteLine("354 go"); }
                                else if (lstrLine.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                else w.WriteLine("250 ok");
                            }
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Starts the service under mono-service, runs lacnWhile, stops it with SIGTERM.</summary>
        string[] RunService(Action lacnWhile, string lstrRestartTime = "23:59")
        {
            string lstrKey = Path.Combine(mstrRoot, "reg/LocalMachine/software/wow6432node/nordetra/nordetra");
            Directory.CreateDirectory(lstrKey);
            new XElement("values", new[] { "MonitoringType=2", "oitDatabaseServer=127.0.0.1," + SqlPort, "ConnectionType=tcp",
                "SmtpServer=127.0.0.1", "ErrorEmailFrom=draraRa@example.com", "ErrorEmail1=admin@example.com", "MonitoringRestartTime=" + lstrRestartTime }
                .Select(p => new XElement("value", new XAttribute("name", p.Split('=')[0]), new XAttribute("type", "string"), p.Substring(p.IndexOf('=') + 1))))
                .Save(Path.Combine(lstrKey, "values.xml"));
            string lstrBin = Path.Combine(mstrRoot, "bin");
            Directory.CreateDirectory(lstrBin);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MonitoringService.exe"), Path.Combine(lstrBin, "MonitoringService.exe"));
            File.WriteAllText(Path.Combine(lstrBin, "MonitoringService.exe.config"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MonitoringService.exe.config")).Replace("127.0.0.1:8080", "127.0.0.1:" + WebPort));
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(mstrRoot, "lock") + " -d:" + lstrBin + " MonitoringService.exe");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mstrRoot, "reg");
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(mstrRoot, "eventlog");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Stopped even when lacnWhile fails: a service left running would watch on for later tests.
                try { lacnWhile(); }
                finally { Process.Start("kill", "-TERM " + p.Id).WaitForExit(); }
                Assert.True(p.WaitForExit(60000));
            }
            string lstrLog = Path.Combine(mstrRoot, "eventlog", "veltevikEventLog");
            return Directory.Exists(lstrLog) ? Directory.GetFiles(lstrLog).Select(f => File.ReadAllText(f).TrimEnd('\0')).ToArray() : new string[0];
        }

        static void WaitFor(Func<bool> lfnDone, int lintSeconds)
        {
            for (int i = 0; i < lintSeconds * 2 && !lfnDone(); i++) Thread.Sleep(500);
        }

        string Watched(string lstrName) { return Path.Combine(mstrRoot, "watch", lstrName); }

        [Fact]
        public void DataFileDroppedInTheWatchedFolder_LandsAsADocument()
        {
            WatchDataFolder("FOLDER");
            string lstrFile = Watched("report" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            string[] larrLog = RunService(() =>
            {
                Thread.Sleep(8000);
                File.WriteAllText(lstrFile, "monthly figures");
                WaitFor(() => !File.Exists(lstrFile), 60);
            });
            Assert.Empty(larrLog);
            Assert.False(File.Exists(lstrFile));
            Assert.Equal("monthly figures", Sql("oit_demo", "select cast(File_Data as varchar(100)) from OIT_File where File_Path = '" + lstrFile + "'"));
        }

        [Fact]
        public void FileTheServerRefuses_GoesToErrorFiles_WithAMail()
        {
            SmtpSink();
            WatchDataFolder("CABINET");    // files cannot be put into a cabinet
            File.WriteAllText(Watched("refused.txt"), "x");
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("refused.txt")) && mlstMails.Count > 0, 60));
            Assert.False(File.Exists(Watched("refused.txt")));
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "errorfiles"), "refused.txt*"));
            Assert.Contains("is not of type <Folder>", Assert.Single(larrLog));
            Assert.Contains("is not of type <Folder>", Assert.Single(mlstMails));
        }

        [Fact]
        public void DescriptorFile_PutsItsDataFileIntoTheFolderItNames()
        {
            int lintFolder = WatchDataFolder("FOLDER", 2);
            string lstrDesc = "Invoice " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Watched("Data Files"));
            File.WriteAllText(Watched("Data Files/inv.txt"), "invoice body");
            Descriptor("inv.xml", "inv.txt", lintFolder, lstrDesc);
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("inv.xml")), 60));
            Assert.Empty(larrLog);
            Assert.False(File.Exists(Watched("Data Files/inv.txt")));
            Assert.Equal(lintFolder, Convert.ToInt32(Sql("oit_demo", "select Folder_Rec_ID from OIT_File where File_Description = '" + lstrDesc + "'")));
        }

        [Fact]
        public void DescriptorNamingAFileOutsideDataFiles_IsRefused()
        {
            int lintFolder = WatchDataFolder("FOLDER", 2);
            File.WriteAllText(Watched("secret.txt"), "not to be imported");
            Descriptor("bad.xml", "../secret.txt", lintFolder, "bad");
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("bad.xml")), 30));
            Assert.True(larrLog.Any(l => l.Contains("leads outside folder")), string.Join("|", larrLog));
            Assert.True(File.Exists(Watched("secret.txt")));
        }

        [Fact]
        public void DailyRebuild_WatchesAFolderThatAppearedSinceTheStart()
        {
            WatchDataFolder("FOLDER");
            Directory.Delete(Path.Combine(mstrRoot, "watch"));
            while (DateTime.Now.Second > 45) Thread.Sleep(1000);
            DateTime ldtRestart = DateTime.Now.AddMinutes(1);
            string lstrFile = Watched("late.txt");
            RunService(() =>
            {
                Thread.Sleep(5000);
                Directory.CreateDirectory(Path.Combine(mstrRoot, "watch"));
                while (DateTime.Now < ldtRestart.AddSeconds(10 - ldtRestart.Second)) Thread.Sleep(1000);
                File.WriteAllText(lstrFile, "after the rebuild");
                WaitFor(() => !File.Exists(lstrFile), 60);
            }, ldtRestart.ToString("HH:mm"));
            Assert.Equal("after the rebuild", Sql("oit_demo", "select cast(File_Data as varchar(100)) from OIT_File where File_Path = '" + lstrFile + "'"));
        }

        [Fact]
        public void WatchedFolderMissing_IsReportedAndTheServiceKeepsRunning()
        {
            WatchDataFolder("FOLDER");
            Directory.Delete(Path.Combine(mstrRoot, "watch"));
            string[] larrLog = RunService(() => Thread.Sleep(8000));
            // Without a mail server the failed mail is logged too.
            Assert.True(larrLog.Any(l => l.Contains("Error:<MonitoringService.watch2>The directory name")), string.Join("|", larrLog));
            Directory.CreateDirectory(Path.Combine(mstrRoot, "watch"));
        }
    }
}
