/*
 * Starts MonitoringService.exe as a separate process and checks what it does with files dropped
 * into a watched folder: rows in oit_demo, files under success and errorfiles, event log entries
 * and mails. Each test instance works under its own temporary root. The setup helpers insert
 * configuration rows, deactivate the other active folders, and queue in mlstRestore the SQL that
 * Dispose runs to undo that. RunService builds the registry, binary folder and environment under
 * the root, runs the test's action while the process lives, then sends SIGTERM and returns the
 * event log. Parallel runs are off because tests share the active-folder rows and port 25.
 */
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
    /// folder of its own (InfWinFldr_WindowsFolder, MonitoringType 2; XML operation files:
    /// WinFld_WindowsFolders, MonitoringType 1) and has its own registry and event log; error mails
    /// go to 127.0.0.1:25, where a test's SMTP sink receives them when it gets the shared port.
    /// </summary>
    public class MonitoringServiceTests : IDisposable
    {
        /// <summary>
        /// The same port goes into the service's oitDatabaseServer value in RunService, so the
        /// tests and the service talk to one server.
        /// </summary>
        static readonly string SqlPort = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330";
        static readonly string WebPort = Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080";
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own root holding watch, bin,
        /// reg, eventlog and the lock file; Dispose deletes it recursively.
        /// </summary>
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "draraRa." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Written by the SMTP sink's background thread and read by Mailed; both lock on this list.
        /// </summary>
        readonly List<string> mlstMails = new List<string>();
        /// <summary>
        /// Id of the watched-folder row made by the last Watch* helper; WatchXmlFolder also uses it
        /// for its push rows.
        /// </summary>
        int mintWinFldrId;
        /// <summary>
        /// Dispose runs each entry in order against oit_master, so only that database's changes are
        /// queued here.
        /// </summary>
        readonly List<string> mlstRestore = new List<string>();
        /// <summary>
        /// Set only when SmtpSink got port 25. Stopping it in Dispose frees the port for the next
        /// test and makes the accept loop throw, which ends the sink thread.
        /// </summary>
        TcpListener mtcpSink;

        public MonitoringServiceTests()
        {
            // Tests that need a missing watched folder delete this directory again before starting
            // the service.
            Directory.CreateDirectory(Path.Combine(mstrRoot, "watch"));
        }

        public void Dispose()
        {
            // The sink is stopped before the database is restored and before the root is deleted.
            if (mtcpSink != null) mtcpSink.Stop();
            foreach (string lstrSql in mlstRestore) Sql("oit_master", lstrSql);
            Directory.Delete(mstrRoot, true);
        }

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row, or null
        /// when there are no rows. Callers that insert ignore the result.
        /// </summary>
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
            // Other folders are deactivated before this one is inserted, so the new row stays
            // active while the rest are switched off.
            OnlyThisFolderActive("InfWinFldr_WindowsFolder", "WinFldr_id", "IsActive");
            // The application row is inserted only when missing. App_type gets the id itself, so
            // application 2 is type '2'.
            if (Convert.ToInt32(Sql("oit_master", "select count(*) from InfApp_Application where App_id = " + lintAppId)) == 0)
                Sql("oit_master", "insert into InfApp_Application (App_id, App_name, App_type, IsActive) values (" + lintAppId + ", 'nordetra', '" + lintAppId + "', 1)");
            if (Convert.ToInt32(Sql("oit_demo", "select count(*) from TDmsDoctype where Doctype_name = 'Unknown'")) == 0)
                Sql("oit_demo", "insert into TDmsDoctype (Doctype_name) values ('Unknown')");
            Sql("oit_demo", "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_Type) values ('draraRa test', 1, '" + lstrFolderType + "')");
            // max(Rec_ID) picks the row just inserted only because no other insert runs in
            // between; tests run one at a time.
            int lintRecId = Convert.ToInt32(Sql("oit_demo", "select max(Rec_ID) from OIT_Folder"));
            Sql("oit_master", "insert into InfWinFldr_WindowsFolder (App_id, Com_id, OIT_Folder, Usr_id, Location, IsActive) values (" + lintAppId + ", 1, " +
                lintRecId + ", 1, '" + Path.Combine(mstrRoot, "watch") + "', 1)");
            mintWinFldrId = Convert.ToInt32(Sql("oit_master", "select max(WinFldr_id) from InfWinFldr_WindowsFolder"));
            // This folder row is deleted at the end, unlike the other helpers, which only
            // deactivate their rows.
            mlstRestore.Add("delete from InfWinFldr_WindowsFolder where WinFldr_id = " + mintWinFldrId);
            // Returns the OIT_Folder id, which the descriptor tests use as the target folder.
            return lintRecId;
        }

        /// <summary>Deactivates the active folders of the table until the test ends.</summary>
        void OnlyThisFolderActive(string lstrTable, string lstrId, string lstrActive)
        {
            // Reads the ids of the active rows, sets them inactive in one update, and queues the
            // update that turns exactly those ids back on. Example: ids 3 and 7 active gives "...
            // = 0 where id in (3,7)" now and "... = 1 where id in (3,7)" in Dispose.
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=oit_master;Integrated Security=SSPI;"))
            {
                c.Open();
                List<string> llstIds = new List<string>();
                // The reader is closed by its using before the update runs on the same connection;
                // the connection is opened without MARS, so it cannot run a command while a reader
                // is open.
                using (SqlDataReader r = new SqlCommand("select " + lstrId + " from " + lstrTable + " where " + lstrActive + " = 1", c).ExecuteReader())
                    while (r.Read()) llstIds.Add(r[0].ToString());
                // With no active rows nothing is updated or queued, since "in ()" would be invalid
                // SQL.
                if (llstIds.Count > 0)
                {
                    string lstrIds = string.Join(",", llstIds);
                    new SqlCommand("update " + lstrTable + " set " + lstrActive + " = 0 where " + lstrId + " in (" + lstrIds + ")", c).ExecuteNonQuery();
                    mlstRestore.Add("update " + lstrTable + " set " + lstrActive + " = 1 where " + lstrId + " in (" + lstrIds + ")");
                }
            }
        }

        static int Insert(string lstrDb, string lstrSql)
        {
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=" + lstrDb + ";Integrated Security=SSPI;"))
            {
                c.Open();
                new SqlCommand(lstrSql, c).ExecuteNonQuery();
                return Convert.ToInt32(new SqlCommand("select @@IDENTITY", c).ExecuteScalar());
            }
        }

        /// <summary>A new folder of the company Demo, for the XML jobs' folders and files.</summary>
        static int NewFolder(string lstrType)
        {
            // Eight hex characters of a Guid keep folder names from repeated runs apart under the
            // same parent, folder 1.
            return Insert("oit_demo", "insert into OIT_Folder (Folder_Name, Folder_Parent, Folder_Type) values ('draraRa " + Guid.NewGuid().ToString("N").Substring(0, 8) + "', 1, '" + lstrType + "')");
        }

        /// <summary>The watched folder (InfWinFldr_WindowsFolder, MonitoringType 2) of a new application of the given App_type
        /// (4: native XML) with the converter Xslt/Identity.xslt; but for native XML, a push that, for a Customer Insert from
        /// database crm, imports the customer's name and keeps its folder under lintSite (as 005 stores it); lbolWithFile: then
        /// puts the customer's file (attributes file, desc) into the customer's folder, its id listed under the customer's id.</summary>
        void WatchXmlFolder(string lstrAppType, int lintSite, bool lbolWithFile = false)
        {
            OnlyThisFolderActive("InfWinFldr_WindowsFolder", "WinFldr_id", "IsActive");
            // App_id is given explicitly, so a random id from 1000 to 999999 avoids clashing with
            // earlier runs' applications.
            int lintApp = new Random().Next(1000, 1000000);
            Sql("oit_master", "insert into InfApp_Application (App_id, App_name, App_type, IsActive) values (" + lintApp + ", 'crm', '" + lstrAppType + "', 1)");
            Sql("oit_master", "insert into InfAppVer_ApplicationVersion (App_id, Version) values (" + lintApp + ", '1.0')");
            // The converter row ties version 1.0 of this application to Identity.xslt, which
            // RunService copies into bin/Xslt.
            int lintXsl = Insert("oit_master", "insert into InfXsl_Converter (App_id, Version, Xsl_file) values (" + lintApp + ", '1.0', 'Identity.xslt')");
            mintWinFldrId = Insert("oit_master", "insert into InfWinFldr_WindowsFolder (App_id, Com_id, OIT_Folder, Usr_id, Xsl_id, Location, IsActive) values (" +
                lintApp + ", 1, " + lintSite + ", 1, " + lintXsl + ", '" + Path.Combine(mstrRoot, "watch") + "', 1)");
            // Deactivated, not deleted, at the end, since push rows below refer to this folder.
            mlstRestore.Add("update InfWinFldr_WindowsFolder set IsActive = 0 where WinFldr_id = " + mintWinFldrId);
            // Type "4" (native XML) needs no push, so the chain of rows below is built only for
            // other types.
            if (lstrAppType == "4") return;
            // Chain for one push: entity type Customer, its action type Insert, the source
            // database 'crm', the push for company 1 and this folder, the push-to-source link,
            // then the action tying the push to Insert.
            int lintEty = Insert("oit_master", "insert into InfEtyType_EntityType (App_id, Version, EtyType_name) values (" + lintApp + ", '1.0', 'Customer')");
            int lintActType = Insert("oit_master", "insert into InfActType_ActionType (EtyType_id, ActType_name) values (" + lintEty + ", 'Insert')");
            int lintSrc = Insert("oit_master", "insert into InfSrcDb_SourceDb (App_id, SrcDb_name) values (" + lintApp + ", 'crm')");
            int lintPsh = Insert("oit_master", "insert into InfPsh_Push (Com_id, WinFldr_id) values (1, " + mintWinFldrId + ")");
            Sql("oit_master", "insert into InfPshSrcDb_PushSourceDb (Psh_id, SrcDb_id, WinFldr_id) values (" + lintPsh + ", " + lintSrc + ", " + mintWinFldrId + ")");
            int lintAct = Insert("oit_master", "insert into InfAct_Action (Psh_id, ActType_id) values (" + lintPsh + ", " + lintActType + ")");
            // Each row holds the reaction type name followed by its parameter expressions p1 to p9
            // in order. The "fetch(x)" values name attribute ids of the dropped XML built by
            // Customer (id, name, file, desc), and the second row passes lintSite as a literal.
            string[][] larrReactions = {
                new[] { "InfImportAttribute", "", "1", "Customer", "Folder", "fetch(name)", "fetch(id)", "", "", "" },
                new[] { "InfSynchronizeFolder", "", "1", "Customer", "fetch(id)", lintSite.ToString(), "", "1", "", "0" },
                new[] { "InfInsertFileForEntity", "", "1", "Customer", "fetch(id)", "", "fetch(file)", "fetch(desc)", "Unknown", "fetch(id)" } };
            // Only the first two reactions unless lbolWithFile; OrderOfExecution is i + 1, so
            // reactions run 1, 2 and then 3.
            for (int i = 0; i < (lbolWithFile ? 3 : 2); i++)
            {
                // Every reaction gets a new reaction type row, and every parameter a new
                // type-parameter row named p1, p2 and so on. Example: in the second reaction, j =
                // 5 stores lintSite with OrderOfParam 5 under type parameter 'p5'.
                int lintType = Insert("oit_master", "insert into InfReactType_ReactionType (ReactType_name) values ('" + larrReactions[i][0] + "')");
                int lintReact = Insert("oit_master", "insert into InfReact_Reaction (Act_id, ReactType_id, OrderOfExecution) values (" + lintAct + ", " + lintType + ", " + (i + 1) + ")");
                for (int j = 1; j < larrReactions[i].Length; j++)
                    Sql("oit_master", "insert into InfReactParam_ReactionParameter (React_id, ReactTypeParam_id, ParamExpr, OrderOfParam) values (" + lintReact + ", " +
                        Insert("oit_master", "insert into InfReactTypeParam_ReactionTypeParameter (ReactType_id, ReactTypeParam_name) values (" + lintType + ", 'p" + j + "')") +
                        ", '" + larrReactions[i][j] + "', " + j + ")");
            }
        }

        /// <summary>The watched folder (WinFld_WindowsFolders, MonitoringType 1) of a new third-party application with the entity
        /// type Customer and its "Any Database" mapping; its XSLT is Xslt/Identity.xslt beside the service, and its push puts
        /// the customers' folders under lintSite (pull lintPull), as 005 stores them.</summary>
        void WatchOperationFolder(int lintSite, int lintPull)
        {
            OnlyThisFolderActive("WinFld_WindowsFolders", "WinFld_id", "WinFld_isactive");
            // The XSLT path points at the copy that RunService places under bin, which exists only
            // once the service is started.
            int lintApp = Insert("oit_master", "insert into TrdApp_TrdApplication (TrdApp_nm, TrdApp_xslt) values ('crm', '" + Path.Combine(mstrRoot, "bin", "Xslt", "Identity.xslt") + "')");
            // This method inserts no mapping row itself; it reads the 'Any Database' row of the
            // new application. Convert.ToInt32 turns a null result, meaning no row, into 0.
            int lintDb = Convert.ToInt32(Sql("oit_master", "select TrdPrtyDb_id from TrdPrtyDb_DbMappings where TrdApp_id = " + lintApp + " and TrdPrtyDb_nm = 'Any Database'"));
            int lintEty = Insert("oit_master", "insert into TrdEty_TrdEntity (TrdApp_id, TrdEty_nm) values (" + lintApp + ", 'Customer')");
            // Flags dbfromxml and isdata are 0 and the row is active; Rec_ID is the site under
            // which customers' folders go.
            int lintWinFld = Insert("oit_master", "insert into WinFld_WindowsFolders (WinFld_nmpath, Com_id, Usr_id, Rec_ID, TrdApp_id, WinFld_dbfromxml, WinFld_isdata, WinFld_xslt, WinFld_isactive) values ('" +
                Path.Combine(mstrRoot, "watch") + "', 1, 1, " + lintSite + ", " + lintApp + ", 0, 0, '" + Path.Combine(mstrRoot, "bin", "Xslt", "Identity.xslt") + "', 1)");
            mlstRestore.Add("update WinFld_WindowsFolders set WinFld_isactive = 0 where WinFld_id = " + lintWinFld);
            // Imp_rec_id carries lintPull, which the keyword test later uses to find its row in
            // oit_imp_keyword.
            Sql("oit_master", "insert into PshDtls_PushDetails (WinFld_id, TrdApp_id, TrdEty_id, TrdPrtyDb_id, Com_id, Rec_ID, PshDtls_fldclr, Imp_rec_id, PshDtls_isactive) values (" +
                lintWinFld + ", " + lintApp + ", " + lintEty + ", " + lintDb + ", 1, " + lintSite + ", 1, " + lintPull + ", 1)");
        }

        /// <summary>A descriptor file: which file of "Data Files" goes into which company folder.</summary>
        void Descriptor(string lstrName, string lstrTarget, int lintFolder, string lstrDesc)
        {
            // The descriptor's target name is relative to "Data Files"; Com_id 1 is the company
            // and Folder_id the folder it goes into.
            Directory.CreateDirectory(Watched("Data Files"));
            File.WriteAllText(Watched(lstrName), "<NewDataSet><FileAttributes><DataFile_TargetName>" + lstrTarget + "</DataFile_TargetName><Com_id>1</Com_id><Folder_id>" +
                lintFolder + "</Folder_id><File_Description>" + lstrDesc + "</File_Description></FileAttributes></NewDataSet>");
        }

        /// <summary>Receives the error mails on 127.0.0.1:25 (System.Web.Mail on Mono always sends there). Port 25 is shared
        /// with other runs: when another sink keeps it for a minute, the mails go there and false is returned.</summary>
        bool SmtpSink()
        {
            // Retries once a second while another process holds the port: attempts 0 to 60, about
            // a minute, then gives up and returns false so callers skip the mail checks.
            TcpListener l = new TcpListener(IPAddress.Loopback, 25);
            for (int i = 0; ; i++)
            {
                try { l.Start(); break; }
                catch (SocketException) { if (i == 60) return false; Thread.Sleep(1000); }
            }
            mtcpSink = l;
            // A minimal SMTP server serving one connection at a time. It greets with 220, answers
            // 250 to every command, switches to data mode on DATA and stores the body when a line
            // holds only a dot. The loop ends when Dispose stops the listener and Accept throws.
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
                                // In data mode each line is appended with "\n" until the lone dot
                                // line, which stores the body and leaves data mode.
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
            return true;
        }

        bool Mailed(string lstrText)
        {
            // Matches a substring in any mail body received so far.
            lock (mlstMails) return mlstMails.Any(m => m.Contains(lstrText));
        }

        /// <summary>Starts the service under mono-service, runs lacnWhile, stops it with SIGTERM.</summary>
        string[] RunService(Action lacnWhile, string lstrRestartTime = "23:59", int lintMonitoringType = 2)
        {
            // MONO_REGISTRY_PATH points Mono's registry at the root's reg folder, so the service's
            // registry reads land in this test's own values.xml.
            string lstrKey = Path.Combine(mstrRoot, "reg/LocalMachine/software/wow6432node/nordetra/nordetra");
            Directory.CreateDirectory(lstrKey);
            // Each "name=value" becomes a string value element; the name is taken before the first
            // '=' and the value after it. Example: "MonitoringRestartTime=23:59" gives name
            // MonitoringRestartTime and value 23:59.
            new XElement("values", new[] { "MonitoringType=" + lintMonitoringType, "oitDatabaseServer=127.0.0.1," + SqlPort, "ConnectionType=tcp",
                "SmtpServer=127.0.0.1", "ErrorEmailFrom=draraRa@example.com", "ErrorEmail1=admin@example.com", "MonitoringRestartTime=" + lstrRestartTime }
                .Select(p => new XElement("value", new XAttribute("name", p.Split('=')[0]), new XAttribute("type", "string"), p.Substring(p.IndexOf('=') + 1))))
                .Save(Path.Combine(lstrKey, "values.xml"));
            // File.Copy throws when the target exists, so RunService can run only once per test
            // instance.
            string lstrBin = Path.Combine(mstrRoot, "bin");
            Directory.CreateDirectory(lstrBin);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MonitoringService.exe"), Path.Combine(lstrBin, "MonitoringService.exe"));
            Directory.CreateDirectory(Path.Combine(lstrBin, "Xslt"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xslt", "Identity.xslt"), Path.Combine(lstrBin, "Xslt", "Identity.xslt"));
            // The copied config points at the web application on WebPort.
            File.WriteAllText(Path.Combine(lstrBin, "MonitoringService.exe.config"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MonitoringService.exe.config")).Replace("127.0.0.1:8080", "127.0.0.1:" + WebPort));
            // --no-daemon keeps the service in the started process, so its id receives the SIGTERM
            // below. The lock file lives in the root and bin is the working directory.
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(mstrRoot, "lock") + " -d:" + lstrBin + " MonitoringService.exe");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mstrRoot, "reg");
            // Mono's local event log writes entries as files under the root's eventlog folder,
            // which EventLog reads.
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(mstrRoot, "eventlog");
            // MONO_IOMAP=all lets Mono map Windows-style paths (backslashes, letter case) onto
            // this file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Stopped even when lacnWhile fails: a service left running would watch on for later tests.
                try { lacnWhile(); }
                finally { Process.Start("kill", "-TERM " + p.Id).WaitForExit(); }
                // After SIGTERM the service gets 60 seconds to exit. The event log is read only
                // after it has stopped writing.
                Assert.True(p.WaitForExit(60000));
            }
            return EventLog();
        }

        /// <summary>The service's event log entries so far.</summary>
        string[] EventLog()
        {
            string lstrLog = Path.Combine(mstrRoot, "eventlog", "veltevikEventLog");
            // Each entry is one file; trailing NUL characters are trimmed. No log folder means no
            // entries, so Assert.Empty on the log checks that nothing was reported.
            return Directory.Exists(lstrLog) ? Directory.GetFiles(lstrLog).Select(f => File.ReadAllText(f).TrimEnd('\0')).ToArray() : new string[0];
        }

        /// <summary>True once the event log, and the mail when the test holds the SMTP sink, tell of lstrText
        /// (the service is not stopped while it still writes them).</summary>
        bool Reported(string lstrText, bool lbolSink)
        {
            // When the test holds no sink, mail cannot be checked and the log entry alone counts.
            return EventLog().Any(l => l.Contains(lstrText)) && (!lbolSink || Mailed(lstrText));
        }

        static void WaitFor(Func<bool> lfnDone, int lintSeconds)
        {
            // Checks before each sleep, so a met condition returns at once. Example: 60 seconds
            // allows up to 120 checks 500 ms apart. On timeout it returns silently and the
            // caller's asserts fail.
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
                // Gives the service time to start watching before the file appears.
                Thread.Sleep(8000);
                File.WriteAllText(lstrFile, "monthly figures");
                WaitFor(() => !File.Exists(lstrFile), 60);
            });
            // An empty event log means the import reported no error.
            Assert.Empty(larrLog);
            Assert.False(File.Exists(lstrFile));
            // File_Path holds the full path the file had in the watched folder.
            Assert.Equal("monthly figures", Sql("oit_demo", "select cast(File_Data as varchar(100)) from OIT_File where File_Path = '" + lstrFile + "'"));
        }

        [Fact]
        public void XmlOperationFile_MakesTheCustomersFolderAndItsKeyword()
        {
            // The pull id is random and is looked up again in oit_imp_keyword below.
            int lintSite = NewFolder("SITE"), lintPull = new Random().Next(1000, 1000000);
            WatchOperationFolder(lintSite, lintPull);
            string lstrName = "Acme " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Empty(RunOnDroppedFile("customers.xml", "<VELTEVIK>" + Operation("CreateModifyFolder_For_Entity", "EntityId", "C1", "FolderName", lstrName, "MarkAsKeyword", "0") +
                Operation("AddKeywordToDomain", "EntityId", "C1", "CategoryValue", "Region", "KeywordValue", "North") + "</VELTEVIK>", lintMonitoringType: 1));
            // The processed XML file ends up in the watched folder's success subfolder.
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "success")));
            // The customer's folder sits in the letter folder "A" under the site.
            Assert.Equal(1, FolderCount(Convert.ToInt32(Sql("oit_demo", "select Rec_ID from OIT_Folder where Folder_Parent = " + lintSite + " and Folder_Name = 'A'")), lstrName));
            Assert.Equal("North", Sql("oit_demo", "select keyword from oit_imp_keyword where imp_rec_id = " + lintPull + " and identity_col = 'C1' and category = 'Region'"));
        }

        [Fact]
        public void XmlForProcessXml_MakesTheCustomersFolder()
        {
            int lintSite = NewFolder("SITE");
            // Type "3" gets the push chain, so the customer's folder is made by the push
            // reactions.
            WatchXmlFolder("3", lintSite);
            string lstrName = "Acme " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Empty(RunOnDroppedFile("customers.xml", Customer("crm", lstrName)));
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "success")));
            // For this path the folder sits directly under the site, without a letter folder.
            Assert.Equal(1, FolderCount(lintSite, lstrName));
        }

        [Fact]
        public void NativeXml_PutsTheFileItListsIntoItsFolder()
        {
            int lintFolder = NewFolder("FOLDER");
            WatchXmlFolder("4", lintFolder);
            string lstrData = Path.Combine(mstrRoot, "note.txt"), lstrDesc = "Note " + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(lstrData, "native note");
            // FileList sets delete="1", so the source file is expected to be gone afterwards.
            Assert.Empty(RunOnDroppedFile("files.xml", FileList(lstrData, lstrDesc, lintFolder)));
            Assert.False(File.Exists(lstrData));
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "success")));
            Assert.Equal(lintFolder, Convert.ToInt32(Sql("oit_demo", "select Folder_Rec_ID from OIT_File where File_Description = '" + lstrDesc + "'")));
        }

        [Fact]
        public void FileTheServerRefuses_GoesToErrorFiles_WithAMail()
        {
            // The sink is taken before the service starts so that the first error mail can reach
            // it.
            bool lbolSink = SmtpSink();
            WatchDataFolder("CABINET");    // files cannot be put into a cabinet
            // Written before the service starts, so the service finds it among the folder's
            // existing files.
            File.WriteAllText(Watched("refused.txt"), "x");
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("refused.txt")) && Reported("is not of type <Folder>", lbolSink), 60));
            Assert.False(File.Exists(Watched("refused.txt")));
            // The pattern allows a suffix after the original name on the errorfiles copy.
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "errorfiles"), "refused.txt*"));
            Assert.Contains(larrLog, l => l.Contains("is not of type <Folder>"));
            Assert.True(!lbolSink || Mailed("is not of type <Folder>"));
        }

        /// <summary>Runs the service on a file written into the watched folder while it runs (lintTimes times, one after
        /// the other), until the file is gone and lstrMail is reported (Reported); returns the event log.</summary>
        string[] RunOnDroppedFile(string lstrName, string lstrText, string lstrMail = null, int lintMonitoringType = 2, int lintTimes = 1)
        {
            // The sink is taken only when a mail is expected.
            bool lbolSink = lstrMail != null && SmtpSink();
            string[] larrLog = RunService(() =>
            {
                Thread.Sleep(5000);
                for (int i = 0; i < lintTimes; i++)
                {
                    // Each round writes the same name again after the previous one is gone or the
                    // wait has run out.
                    File.WriteAllText(Watched(lstrName), lstrText);
                    WaitFor(() => !File.Exists(Watched(lstrName)) && (lstrMail == null || Reported(lstrMail, lbolSink)), 60);
                }
            }, lintMonitoringType: lintMonitoringType);
            Assert.False(File.Exists(Watched(lstrName)));
            if (lstrMail != null)
            {
                // The joined log is the failure message, to show what was reported instead.
                Assert.True(larrLog.Any(l => l.Contains(lstrMail)), string.Join("|", larrLog));
                Assert.True(!lbolSink || Mailed(lstrMail));
            }
            return larrLog;
        }

        /// <summary>
        /// Turns name/value pairs into child elements after a fixed EntityType of Customer.
        /// Example: Operation("X", "EntityId", "C1") gives
        /// "&lt;X&gt;&lt;EntityType&gt;Customer&lt;/EntityType&gt;&lt;EntityId&gt;C1&lt;/EntityId&gt;&lt;/X&gt;".
        /// An odd count of parameters throws on the missing value.
        /// </summary>
        static string Operation(string lstrName, params string[] larrParams)
        {
            string lstrXml = "<" + lstrName + "><EntityType>Customer</EntityType>";
            for (int i = 0; i < larrParams.Length; i += 2) lstrXml += "<" + larrParams[i] + ">" + larrParams[i + 1] + "</" + larrParams[i] + ">";
            return lstrXml + "</" + lstrName + ">";
        }

        static string Customer(string lstrDb, string lstrName, string lstrMore = "")
        {
            // Attribute ids id and name match fetch(id) and fetch(name) in WatchXmlFolder's
            // reactions; lstrMore can add file and desc.
            return "<OIT><data><application database=\"" + lstrDb + "\"/><entity type=\"Customer\" action=\"Insert\"/>" +
                "<attribute id=\"id\" value=\"C1\"/><attribute id=\"name\" value=\"" + lstrName + "\"/>" + lstrMore + "</data></OIT>";
        }

        static string FileList(string lstrData, string lstrDesc, int lintFolder)
        {
            // Starttype recid means location holds an OIT_Folder id.
            return "<listoffiles><file><source namepath=\"" + lstrData + "\" description=\"" + lstrDesc + "\" delete=\"1\"/>" +
                "<destination starttype=\"recid\" location=\"" + lintFolder + "\" targetdb=\"\"/></file></listoffiles>";
        }

        int FolderCount(int lintParent, string lstrName)
        {
            return Convert.ToInt32(Sql("oit_demo", "select count(*) from OIT_Folder where Folder_Parent = " + lintParent + " and Folder_Name = '" + lstrName + "'"));
        }

        /// <summary>
        /// File names only, without paths. Throws when the errorfiles folder has not been made.
        /// </summary>
        string[] ErrorFiles() { return Directory.GetFiles(Path.Combine(mstrRoot, "watch", "errorfiles")).Select(Path.GetFileName).ToArray(); }

        [Fact]
        public void XmlOperationTheServerRefuses_GoesToErrorFiles_AndTheOperationsAfterItAreNotRun()
        {
            int lintSite = NewFolder("SITE");
            WatchOperationFolder(lintSite, new Random().Next(1000, 1000000));
            string lstrName = "Acme " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A keyword for a customer that has no folder yet, then its folder; the same file comes twice.
            string[] larrLog = RunOnDroppedFile("customers.xml", "<VELTEVIK>" + Operation("AddKeywordToDomain", "EntityId", "C1", "CategoryValue", "Region", "KeywordValue", "North") +
                Operation("CreateModifyFolder_For_Entity", "EntityId", "C1", "FolderName", lstrName, "MarkAsKeyword", "0") + "</VELTEVIK>",
                "Keyword cannot be added to the domain because EntityId does-not exist", 1, 2);
            Assert.Contains("customers.xmlveltevik.xml", ErrorFiles());
            // Three entries: the fixed-name file and two more, checked by SavedCopiesReported.
            Assert.Equal(3, ErrorFiles().Length);
            SavedCopiesReported(larrLog, "Keyword cannot be added to the domain because EntityId does-not exist");
            // No folder was made, so the operation after the failing one was not run in either
            // round.
            Assert.Equal(0, Convert.ToInt32(Sql("oit_demo", "select count(*) from OIT_Folder where Folder_Name = '" + lstrName + "'")));
        }

        /// <summary>Each copy of a failed source in errorfiles is named in a log entry with the reason.</summary>
        void SavedCopiesReported(string[] larrLog, string lstrReason)
        {
            // The fixed-name file and .lck files are skipped. Every other entry must appear in
            // some log entry together with the reason.
            foreach (string lstrCopy in ErrorFiles().Where(f => f != "customers.xmlveltevik.xml" && !f.EndsWith(".lck")))
                Assert.True(larrLog.Any(l => l.Contains(lstrReason) && l.Contains(lstrCopy)), lstrCopy + ": " + string.Join("|", larrLog));
        }

        [Fact]
        public void XmlOperationOfAnUnknownName_IsRefusedWithItsReason()
        {
            WatchOperationFolder(NewFolder("SITE"), new Random().Next(1000, 1000000));
            RunOnDroppedFile("customers.xml", "<VELTEVIK>" + Operation("RemoveCustomer", "EntityId", "C1") + "</VELTEVIK>", "because Operation is not a valid operation", 1);
            // One round leaves two entries in errorfiles.
            Assert.Equal(2, ErrorFiles().Length);
        }

        [Fact]
        public void XmlForProcessXmlTheServerRefuses_GoesToErrorFiles()
        {
            int lintSite = NewFolder("SITE");
            WatchXmlFolder("3", lintSite);
            // 'erp' is not a registered source database (only 'crm' is), so the push refuses the
            // file in both rounds.
            string[] larrLog = RunOnDroppedFile("customers.xml", Customer("erp", "Acme"), "Specified source database is inactive or it's entry is missing", lintTimes: 2);
            Assert.Contains("customers.xmlveltevik.xml", ErrorFiles());
            Assert.Equal(3, ErrorFiles().Length);
            SavedCopiesReported(larrLog, "Specified source database is inactive or it's entry is missing");
            Assert.Equal(0, FolderCount(lintSite, "Acme"));
        }

        [Fact]
        public void XmlForProcessXmlNamingAFileNotThereYet_ResumesAtThatOperationWhenItComes()
        {
            int lintSite = NewFolder("CABINET");    // the customers' folders are of type Folder, which take files
            WatchXmlFolder("3", lintSite, true);
            // The third reaction files documents under the document type 'Unknown', which must
            // exist.
            if (Convert.ToInt32(Sql("oit_demo", "select count(*) from TDmsDoctype where Doctype_name = 'Unknown'")) == 0)
                Sql("oit_demo", "insert into TDmsDoctype (Doctype_name) values ('Unknown')");
            string lstrName = "Acme " + Guid.NewGuid().ToString("N").Substring(0, 8), lstrDesc = "Order " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] larrLog = RunService(() =>
            {
                Thread.Sleep(5000);
                // The XML names order.txt, which is not in the watched folder yet.
                File.WriteAllText(Watched("orders.xml"), Customer("crm", lstrName, "<attribute id=\"file\" value=\"order.txt\"/><attribute id=\"desc\" value=\"" + lstrDesc + "\"/>"));
                Thread.Sleep(10000);
                // Ten seconds later the XML is still there: the service keeps it waiting for the
                // named file and does not fail it.
                Assert.True(File.Exists(Watched("orders.xml")));
                // The named file arrives in the watched folder under the relative name the XML
                // gave.
                File.WriteAllText(Watched("order.txt"), "order body");
                WaitFor(() => !File.Exists(Watched("orders.xml")), 60);
            });
            Assert.True(larrLog.Length == 0, string.Join("|", larrLog));
            Assert.Single(Directory.GetFiles(Path.Combine(mstrRoot, "watch", "success")));
            // The customer's folder was made once: the second pass started at the file's operation.
            Assert.Equal(1, FolderCount(lintSite, lstrName));
            Assert.Equal("order body", Sql("oit_demo", "select cast(File_Data as varchar(100)) from OIT_File where File_Description = '" + lstrDesc + "'"));
            // The ids of the files put in are listed for the application, in output under the XML file's name.
            Assert.Contains("<Handle>C1</Handle>", File.ReadAllText(Path.Combine(mstrRoot, "watch", "output", "orders.xml")));
        }

        [Fact]
        public void XmlForProcessXmlNamingAFileThatNeverCame_GoesToErrorFilesEachTime()
        {
            WatchXmlFolder("3", NewFolder("CABINET"), true);
            string[] larrLog = RunService(() =>
            {
                Thread.Sleep(5000);
                for (int i = 0; i < 2; i++)
                {
                    // Written two days ago, so the file it names is no longer waited for.
                    File.WriteAllText(Path.Combine(mstrRoot, "customers.xml"), Customer("crm", "Acme", "<attribute id=\"file\" value=\"never.txt\"/><attribute id=\"desc\" value=\"Order\"/>"));
                    // The old time is set before the move so that the service never sees the file
                    // with a new timestamp.
                    File.SetLastWriteTime(Path.Combine(mstrRoot, "customers.xml"), DateTime.Now.AddDays(-2));
                    File.Move(Path.Combine(mstrRoot, "customers.xml"), Watched("customers.xml"));
                    WaitFor(() => !File.Exists(Watched("customers.xml")), 60);
                }
            });
            // Five entries after two rounds; each entry other than the fixed-name file and .lck
            // files must be logged with the reason.
            Assert.Equal(5, ErrorFiles().Length);
            SavedCopiesReported(larrLog, "Last failed operation number <");
        }

        [Fact]
        public void FilesArrivingWhileTheServiceStarts_AreAllTaken()
        {
            WatchDataFolder("FOLDER");
            // A backlog of empty files, which the service passes over, so that listing them at the start takes a while.
            Process.Start(new ProcessStartInfo("sh", "-c \"seq 50000 | sed s/$/.old/ | xargs touch\"") { WorkingDirectory = Watched(""), UseShellExecute = false }).WaitForExit();
            RunService(() =>
            {
                // No initial wait, so the 300 writes 50 ms apart (about 15 seconds) overlap the
                // service's start listing of the backlog.
                for (int i = 0; i < 300; i++) { File.WriteAllText(Watched("new" + i + ".txt"), "x"); Thread.Sleep(50); }
                WaitFor(() => Directory.GetFiles(Watched(""), "new*").Length == 0, 120);
            });
            Assert.Empty(Directory.GetFiles(Watched(""), "new*"));
        }

        [Fact]
        public void NativeXmlNamingAMissingFolder_GoesToErrorFiles()
        {
            int lintFolder = NewFolder("FOLDER");
            WatchXmlFolder("4", lintFolder);
            string lstrData = Path.Combine(mstrRoot, "note.txt");
            File.WriteAllText(lstrData, "native note");
            // Adding 100000 to the new folder's id is used as a folder id that does not exist.
            string[] larrLog = RunOnDroppedFile("files.xml", FileList(lstrData, "Note", lintFolder + 100000), "Target Folder specified is inactive or is deleted");
            // The log names the failing method in its error prefix.
            Assert.Contains(larrLog, l => l.Contains("Error:<MonitoringService.ProcessNativeXmlFile2>"));
            Assert.Single(ErrorFiles());
            // The source file stays where it was, since the import failed.
            Assert.True(File.Exists(lstrData));
        }

        [Fact]
        public void NativeXmlListingAFileNotThereYet_WaitsForIt()
        {
            int lintFolder = NewFolder("FOLDER");
            WatchXmlFolder("4", lintFolder);
            string lstrData = Path.Combine(mstrRoot, "late.txt"), lstrDesc = "Late " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] larrLog = RunService(() =>
            {
                Thread.Sleep(5000);
                File.WriteAllText(Watched("files.xml"), FileList(lstrData, lstrDesc, lintFolder));
                Thread.Sleep(10000);
                // The XML is still waiting for its listed file ten seconds later.
                Assert.True(File.Exists(Watched("files.xml")));
                File.WriteAllText(lstrData, "came later");
                WaitFor(() => !File.Exists(Watched("files.xml")), 60);
            });
            Assert.Empty(larrLog);
            Assert.Equal(lintFolder, Convert.ToInt32(Sql("oit_demo", "select Folder_Rec_ID from OIT_File where File_Description = '" + lstrDesc + "'")));
        }

        [Fact]
        public void DescriptorFile_PutsItsDataFileIntoTheFolderItNames()
        {
            // Application 2 watches descriptor files; the returned id is the target folder.
            int lintFolder = WatchDataFolder("FOLDER", 2);
            string lstrDesc = "Invoice " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Watched("Data Files"));
            File.WriteAllText(Watched("Data Files/inv.txt"), "invoice body");
            Descriptor("inv.xml", "inv.txt", lintFolder, lstrDesc);
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("inv.xml")), 60));
            Assert.Empty(larrLog);
            // The data file is removed from "Data Files" once imported.
            Assert.False(File.Exists(Watched("Data Files/inv.txt")));
            Assert.Equal(lintFolder, Convert.ToInt32(Sql("oit_demo", "select Folder_Rec_ID from OIT_File where File_Description = '" + lstrDesc + "'")));
        }

        [Fact]
        public void DescriptorNamingAFileOutsideDataFiles_IsRefused()
        {
            int lintFolder = WatchDataFolder("FOLDER", 2);
            File.WriteAllText(Watched("secret.txt"), "not to be imported");
            // "../secret.txt" resolves to the watched folder itself, outside "Data Files", so the
            // service must refuse it.
            Descriptor("bad.xml", "../secret.txt", lintFolder, "bad");
            string[] larrLog = RunService(() => WaitFor(() => !File.Exists(Watched("bad.xml")), 30));
            Assert.True(larrLog.Any(l => l.Contains("leads outside folder")), string.Join("|", larrLog));
            // The file outside "Data Files" is left untouched.
            Assert.True(File.Exists(Watched("secret.txt")));
        }

        [Fact]
        public void DailyRebuild_WatchesAFolderThatAppearedSinceTheStart()
        {
            WatchDataFolder("FOLDER");
            // The folder is absent when the service starts, so only the restart can pick it up.
            Directory.Delete(Path.Combine(mstrRoot, "watch"));
            while (DateTime.Now.Second > 45) Thread.Sleep(1000);
            // HH:mm drops the seconds. Waiting until second 45 or earlier keeps the restart at
            // least about 15 seconds away. Example: at 10:00:30 the restart time is "10:01", 30
            // seconds ahead.
            DateTime ldtRestart = DateTime.Now.AddMinutes(1);
            string lstrFile = Watched("late.txt");
            RunService(() =>
            {
                Thread.Sleep(5000);
                Directory.CreateDirectory(Path.Combine(mstrRoot, "watch"));
                while (DateTime.Now < ldtRestart.AddSeconds(10 - ldtRestart.Second)) Thread.Sleep(1000);
                // Written only after second 10 of the restart minute, reached by the loop above.
                // Example: ldtRestart 10:01:30 waits until 10:01:10.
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
