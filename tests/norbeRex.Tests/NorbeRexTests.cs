/*
 * Runs norbeRex.exe with mode arguments against a file registry of its own and checks the registry
 * values, config files and event log folders it leaves. SetValue and GetValue write and read a
 * key's values.xml the way Mono's file registry stores it, and Key maps a key path under the test
 * root. Run starts the program under mono with its registry and event log moved there and expects
 * exit code 0. Each test seeds keys or files, runs one or two modes and compares the results.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace norbeRex.Tests
{
    /// <summary>
    /// Runs norbeRex.exe as the setup programs do, against a file registry of its own
    /// (MONO_REGISTRY_PATH). Mono keeps each key as a lower-case folder with its values in
    /// values.xml; the 64-bit process writes software\WOW6432Node\nordetra\nordetra.
    /// </summary>
    public class NorbeRexTests : IDisposable
    {
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "norbeRex." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the 64-bit settings key as Mono stores it on disk, in lower case.
        /// </summary>
        const string SETTINGS = "LocalMachine/software/wow6432node/nordetra/nordetra";

        public void Dispose() { Directory.Delete(mstrRoot, true); }

        string Key(string lstrKey) { return Path.Combine(mstrRoot, "reg", lstrKey); }

        void SetValue(string lstrKey, string lstrName, string lstrValue)
        {
            Directory.CreateDirectory(Key(lstrKey));
            // Each seeded key also gets Other=kept, so a test can tell the removal of one value
            // from the loss of the whole file or key.
            File.WriteAllText(Path.Combine(Key(lstrKey), "values.xml"),
                new XElement("values", new XElement("value", new XAttribute("name", lstrName), new XAttribute("type", "string"), lstrValue),
                                       new XElement("value", new XAttribute("name", "Other"), new XAttribute("type", "string"), "kept")).ToString());
        }

        string GetValue(string lstrKey, string lstrName)
        {
            string lstrFile = Path.Combine(Key(lstrKey), "values.xml");
            // A missing values.xml and a missing value both read as null, so Assert.Null cannot
            // tell them apart.
            if (!File.Exists(lstrFile)) return null;
            // The string cast gives null when the name attribute is missing, so such elements
            // never match.
            XElement lxeValue = XElement.Load(lstrFile).Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == lstrName);
            return lxeValue == null ? null : lxeValue.Value;
        }

        void Run(params string[] lstrArgs)
        {
            string lstrExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "norbeRex.exe");
            // The exe path and each name:value argument are each wrapped in single quotes.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "'" + lstrExe + "' " + string.Join(" ", lstrArgs.Select(a => "'" + a + "'")));
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mstrRoot, "reg");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(mstrRoot, "eventlog");
            using (Process p = Process.Start(psi))
            {
                // Closing stdin at once makes any console read by the program see end of input
                // instead of waiting.
                p.StandardInput.Close();
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void Mode1_WritesSettings_AndPointsInstalledConfigsAtTheWebAddress()
        {
            // The trailing '/' lets the paths below be built by plain string concatenation.
            string lstrInstall = Path.Combine(mstrRoot, "inst") + "/";
            SetValue(SETTINGS + "/installation", "InstallDir", lstrInstall);
            Directory.CreateDirectory(lstrInstall + "veltevikStartUp");
            Directory.CreateDirectory(lstrInstall + "veltevikMonitoring");
            File.WriteAllText(lstrInstall + "veltevikStartUp/draraRa.exe.config", "<add value=\"HTTP://localhost/VELTEVIKWeb/OITSecurity.asmx\" />");
            File.WriteAllText(lstrInstall + "veltevikStartUp/dorbeRen.exe.config", "<add value=\"http://localhost/VELTEVIKWeb/x\" />");
            File.WriteAllText(lstrInstall + "veltevikMonitoring/draraRa.exe.config", "old");

            Run("mode:1", @"ProgramLocation:C:\Apps\TelvaLin.exe", "veltevikWebSecurityURL:http://127.0.0.1:8080/veltevikWeb/OITSecurity.asmx");

            Assert.Equal(@"C:\Apps\TelvaLin.exe", GetValue(SETTINGS, "ProgramLocation"));
            Assert.Equal("http://127.0.0.1:8080/veltevikWeb/OITSecurity.asmx", GetValue(SETTINGS, "veltevikWebSecurityURL"));
            // The startup config was seeded with an upper-case address. After mode 1, the
            // monitoring copy must hold that text with the address replaced by the given security
            // URL, and its old content must be gone.
            Assert.Equal("<add value=\"http://127.0.0.1:8080/veltevikWeb/OITSecurity.asmx\" />", File.ReadAllText(lstrInstall + "veltevikMonitoring/draraRa.exe.config"));
            // No dorbeRen folder may appear under the install directory.
            Assert.False(Directory.Exists(lstrInstall + "dorbeRen"));
        }

        [Fact]
        public void Mode1_Path_CreatesTheEventLogAndItsSource()
        {
            Directory.CreateDirectory(Path.Combine(mstrRoot, "pdf", "bin"));

            // pdfwrite.txt is expected in veltevikPDFPrinter, one level above the given bin
            // folder. The event log and its source are expected as nested folders under the event
            // log root.
            Run("mode:1", "Path:" + Path.Combine(mstrRoot, "pdf", "bin"));

            Assert.True(File.Exists(Path.Combine(mstrRoot, "pdf", "veltevikPDFPrinter", "pdfwrite.txt")));
            Assert.True(Directory.Exists(Path.Combine(mstrRoot, "eventlog", "veltevikEventLog", "veltevikEventLog")));
        }

        [Fact]
        public void Mode2_RemovesEveryUsersOutlookKey_OnlyWhenTheFirstValueIs0()
        {
            Directory.CreateDirectory(Key("Users/s-1-5-21-1/software/nordetra/office/outlook"));
            Directory.CreateDirectory(Key("Users/s-1-5-21-2/software/nordetra/office/outlook"));

            // OutlookAddIn is 1 here, so the users' outlook keys must stay even though a later
            // value is 0.
            Run("mode:2", "OutlookAddIn:1", "Other:0");
            Assert.True(Directory.Exists(Key("Users/s-1-5-21-1/software/nordetra/office/outlook")));

            Run("mode:2", "OutlookAddIn:0");
            // The value is also written to the settings key.
            Assert.Equal("0", GetValue(SETTINGS, "OutlookAddIn"));
            Assert.False(Directory.Exists(Key("Users/s-1-5-21-1/software/nordetra/office/outlook")));
            Assert.False(Directory.Exists(Key("Users/s-1-5-21-2/software/nordetra/office/outlook")));
        }

        [Fact]
        public void Mode5_WritesMachineData_AndClearsEveryUsersWorkingFolder()
        {
            SetValue("Users/s-1-5-21-1/software/nordetra/nordetra", "UserWorkingFolder", "/home/u1/work");
            SetValue("Users/s-1-5-21-2/software/nordetra/nordetra", "UserWorkingFolder", "/home/u2/work");

            // The comma and the port stay part of one string value.
            Run("mode:5", "oitDatabaseServer:127.0.0.1,1433");

            Assert.Equal("127.0.0.1,1433", GetValue(SETTINGS, "oitDatabaseServer"));
            Assert.Null(GetValue("Users/s-1-5-21-1/software/nordetra/nordetra", "UserWorkingFolder"));
            Assert.Null(GetValue("Users/s-1-5-21-2/software/nordetra/nordetra", "UserWorkingFolder"));
            // Only UserWorkingFolder is cleared: the key and its Other value remain.
            Assert.Equal("kept", GetValue("Users/s-1-5-21-1/software/nordetra/nordetra", "Other"));
        }
    }
}
