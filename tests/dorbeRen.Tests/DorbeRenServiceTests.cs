/*
 * Runs the built dorbeRen.exe as a real service process and checks the texts it writes to its
 * event log. Each test first writes registry values with SetRegistry. RunService then copies the
 * executable and its DLLs into a bin folder of their own, rewrites the web service address in the
 * config, and starts mono-service with the registry and event log moved under the per-test root.
 * It waits, sends SIGTERM and reads the log entries back in order. The tests compare those texts
 * with the expected start, stop, error or wait messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace dorbeRen.Tests
{
    /// <summary>
    /// Runs dorbeRen.exe the way it runs here, under mono-service, with a registry, event log and
    /// config of its own. The web application is found on 127.0.0.1:$WEB_PORT (default 8080, as
    /// scripts/web.sh starts it).
    /// </summary>
    public class DorbeRenServiceTests : IDisposable
    {
        /// <summary>
        /// This temp root holds the registry, the lock file and the event log. xUnit builds a new
        /// instance for each test, so no two tests share it.
        /// </summary>
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "dorbeRen." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This separate folder is the service's working directory (-d). It holds the copied
        /// executable, its DLLs and the rewritten config.
        /// </summary>
        readonly string mstrBin = Path.Combine(Path.GetTempPath(), "dorbeRen." + Guid.NewGuid().ToString("N") + ".bin");

        public void Dispose()
        {
            Directory.Delete(mstrRoot, true);
            Directory.Delete(mstrBin, true);
        }

        static string WebUrl
        {
            get { return "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/veltevikWeb"; }
        }

        void SetRegistry(params string[] larrPairs)
        {
            // Mono's file registry stores a key as nested lower-case folders under
            // MONO_REGISTRY_PATH, with the key's values in values.xml. RunService points
            // MONO_REGISTRY_PATH at mstrRoot/reg, so the service sees this folder as its registry.
            string lstrKey = Path.Combine(mstrRoot, "reg/LocalMachine/software/wow6432node/nordetra/nordetra");
            Directory.CreateDirectory(lstrKey);
            // Each pair is split at its first '=': the name is the text before it and the value is
            // everything after it. For example, "ArchivalStartTime=10:30" gives the name
            // ArchivalStartTime and the value 10:30. A pair without '=' gets its whole text as
            // both name and value, because IndexOf returns -1 and Substring(0) keeps everything.
            new XElement("values", larrPairs.Select(p => new XElement("value", new XAttribute("name", p.Split('=')[0]),
                new XAttribute("type", "string"), p.Substring(p.IndexOf('=') + 1)))).Save(Path.Combine(lstrKey, "values.xml"));
        }

        /// <summary>Starts the service, waits, stops it with SIGTERM as a shutdown does; returns the event log texts.</summary>
        string[] RunService(string lstrDmsUrl, int lintSeconds)
        {
            Directory.CreateDirectory(mstrBin);
            // Copies every DLL beside the test assembly, plus dorbeRen.exe. File.Copy does not
            // overwrite, so a second call of RunService within one test would throw here.
            foreach (string lstrFile in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Concat(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dorbeRen.exe") }))
                File.Copy(lstrFile, Path.Combine(mstrBin, Path.GetFileName(lstrFile)));
            // The config is the project's App.config, found five folders above the test output.
            // Its default service address is replaced by the one under test, so a test can point
            // the service at a closed port.
            File.WriteAllText(Path.Combine(mstrBin, "dorbeRen.exe.config"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "008_dorbeRen", "App.config"))
                    .Replace("http://127.0.0.1:8080/veltevikWeb/VELTEVIKDms.asmx", lstrDmsUrl));
            string lstrLock = Path.Combine(mstrRoot, "dorbeRen.lock");
            // --no-daemon keeps mono-service in the foreground, so p is the service itself and the
            // SIGTERM below reaches it. -l names the lock file and -d the working directory.
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lstrLock + " -d:" + mstrBin + " dorbeRen.exe");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mstrRoot, "reg");
            // The local: prefix makes Mono's EventLog write each entry as a file under this
            // folder, which the end of this method reads back.
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(mstrRoot, "eventlog");
            // MONO_IOMAP=all lets Mono resolve file paths case-insensitively and with backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // This is a fixed wait: the expected entries appear only if the service gets far
                // enough within lintSeconds.
                Thread.Sleep(lintSeconds * 1000);
                // Waiting for kill only ensures the signal was sent. The following WaitForExit
                // then gives the service up to a minute to log its stop and exit.
                Process.Start("kill", "-TERM " + p.Id).WaitForExit();
                Assert.True(p.WaitForExit(60000));
            }
            string lstrLog = Path.Combine(mstrRoot, "eventlog", "veltevikEventLog");
            // If the service wrote no entry, the folder does not exist and an empty array is
            // returned.
            if (!Directory.Exists(lstrLog)) return new string[0];
            // Entries are files named by number and sorted numerically, so 10.log comes after
            // 9.log. In each file, the lines after the ReplacementStrings header are joined with
            // \n, and trailing NUL and space padding is trimmed, which leaves the message text.
            return Directory.GetFiles(lstrLog, "*.log").OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f)))
                .Select(f => string.Join("\n", File.ReadAllLines(f).SkipWhile(l => !l.StartsWith("ReplacementStrings")).Skip(1)).TrimEnd('\0', ' ')).ToArray();
        }

        [Fact]
        public void StartedWithoutStartTime_ArchivesAtOnce_AndStopsArchivingOnStop()
        {
            SetRegistry("ConsiderStartTime=no");
            // ConsiderStartTime=no lets archiving start at once. The 15 seconds leave room for the
            // call to the running web application before the stop.
            string[] larrLog = RunService(WebUrl + "/VELTEVIKDms.asmx", 15);
            Assert.Equal(new[] { "Start Archiving called successfully", "Stop Archiving called successfully" }, larrLog);
        }

        [Fact]
        public void WebServiceUnreachable_IsLoggedAsArchivingError()
        {
            SetRegistry("ConsiderStartTime=no");
            // Nothing is expected to listen on port 9 on loopback, so both expected entries carry
            // a ConnectFailure error.
            string[] larrLog = RunService("http://127.0.0.1:9/veltevikWeb/VELTEVIKDms.asmx", 8);
            Assert.Equal(2, larrLog.Length);
            Assert.All(larrLog, l => Assert.StartsWith("Error while Archiving:\nError: ConnectFailure", l));
        }

        [Theory]
        [InlineData(60, 60)]            // later today
        [InlineData(-60, 23 * 60)]      // already past today: tomorrow at that time
        public void ConsideringStartTime_WaitsUntilTheArchivalStartTime(int lintOffsetMinutes, int lintExpectedMinutes)
        {
            // With an offset of -60, the HH:mm time lies an hour in the past, so the next
            // occurrence is tomorrow, about 23*60 = 1380 minutes away. With +60 it is about 60
            // minutes away.
            DateTime ldtStart = DateTime.Now.AddMinutes(lintOffsetMinutes);
            SetRegistry("ArchivalStartTime=" + ldtStart.ToString("HH:mm"));
            string[] larrLog = RunService("http://127.0.0.1:9/veltevikWeb/VELTEVIKDms.asmx", 5);
            Assert.StartsWith("Archiving will start after ", larrLog[0]);
            // The minutes are the first word after the prefix. They are parsed with the invariant
            // culture so that a '.' decimal point reads correctly under any culture.
            double ldblMinutes = double.Parse(larrLog[0].Substring("Archiving will start after ".Length).Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
            // The range allows 2 minutes below and 1 above, because HH:mm drops the seconds and
            // time passes before the service computes its wait. For example, an expected 60
            // accepts 58 to 61.
            Assert.InRange(ldblMinutes, lintExpectedMinutes - 2, lintExpectedMinutes + 1);
            // No archiving before that time: the only other entry is the stop's.
            Assert.Equal(2, larrLog.Length);
        }
    }
}
