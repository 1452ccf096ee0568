using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace sysaVo.Tests
{
    /// <summary>
    /// sysaVo.exe run as setup runs it (deploy folder and /silent), against the stand-ins' state
    /// in a folder of the test's own: file registry, shell folders, services, WMI, ADSI with an
    /// IIS web site and the IIS_IUSRS group.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Static, with the registry path set in the static constructor before any in-process
        /// registry use, which FindOldVersions needs. Child processes instead get the reg folder
        /// under mstrRun.
        /// </summary>
        static readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "sysaVo." + Guid.NewGuid().ToString("N"));
        static readonly string mstrBin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Per-test folder. Dispose deletes only this, not the shared root.
        /// </summary>
        readonly string mstrRun = Path.Combine(mstrRoot, Guid.NewGuid().ToString("N"));
        const string UNINSTALL = "LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall";

        static InstallerTests() { Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(mstrRoot, "reg")); }

        string P(params string[] p) { return Path.Combine(new[] { mstrRun }.Concat(p).ToArray()); }

        static void Entry(string lstrFolder, string lstrXml) { Directory.CreateDirectory(lstrFolder); File.WriteAllText(Path.Combine(lstrFolder, "entry.xml"), lstrXml); }

        public InstallerTests()
        {
            Directory.CreateDirectory(P("deploy", "web"));
            File.Copy(Path.Combine(mstrBin, "kit", "Setup.xml"), P("deploy", "Setup.xml"));
            // Each file holds its own name, so a copied file can be checked by its contents.
            foreach (string f in new[] { "MineNor.exe", "TelvaLin.exe", "MonitoringService.exe", "dorbeRen.exe" }) File.WriteAllText(P("deploy", f), f);
            File.WriteAllText(P("deploy", "web", "web.config"), "<configuration/>");
            Directory.CreateDirectory(P("reg", "ClassesRoot", "*"));
            Directory.CreateDirectory(P("wmi", "Win32_OperatingSystem"));
            File.WriteAllText(P("wmi", "Win32_OperatingSystem", "0.txt"), "Caption=Microsoft Windows 7 Professional\n");
            // The IIS site tree: W3SVC, site 1 (Default Web Site on :80:) and its Root folder. The
            // install adds VELTEVIKWeb below Root.
            Entry(P("adsi", "IIS", "localhost", "W3SVC"), "<entry class='IIsWebService'/>");
            Entry(P("adsi", "IIS", "localhost", "W3SVC", "1"), "<entry class='IIsWebServer'><p name='ServerComment'><v>Default Web Site</v></p><p name='ServerBindings'><v>:80:</v></p></entry>");
            Entry(P("adsi", "IIS", "localhost", "W3SVC", "1", "Root"), "<entry class='IIsWebVirtualDir'/>");
            Directory.CreateDirectory(P("tmp"));
        }

        public void Dispose() { Directory.Delete(mstrRun, true); }

        int Run(params string[] lstrArgs)
        {
            // Runs straight from the build folder. Only deploy and state folders are per test.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "'" + Path.Combine(mstrBin, "sysaVo.exe") + "' " + string.Join(" ", lstrArgs.Select(a => "'" + a + "'")));
            psi.UseShellExecute = false;
            // ProgramFiles points at pf, so the install folder becomes pf\nordetra\.
            foreach (string[] e in new[] { new[] { "MONO_REGISTRY_PATH", "reg" }, new[] { "SHELL_FOLDERS", "shell" }, new[] { "SERVICES_DIR", "services" }, new[] { "WMI_DIR", "wmi" }, new[] { "ADSI_DIR", "adsi" }, new[] { "TMPDIR", "tmp" }, new[] { "ProgramFiles", "pf" } })
                psi.EnvironmentVariables[e[0]] = P(e[1]);
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // The SQL checks wait with no time limit (Connection Timeout=0) for a server they don't find.
                if (!p.WaitForExit(120000)) { p.Kill(); Assert.Fail("sysaVo.exe did not end: " + File.ReadAllText(P("tmp", "nordetraSetupLog.txt"))); }
                return p.ExitCode;
            }
        }

        string Value(string lstrKey, string lstrName)
        {
            string f = P("reg", lstrKey, "values.xml");
            if (!File.Exists(f)) return null;
            XElement v = XElement.Load(f).Elements("value").FirstOrDefault(e => (string)e.Attribute("name") == lstrName);
            return v == null ? null : v.Value;
        }

        [Fact]
        public void SilentInstall_DeploysAndSetsUpAccountWebServicesShortcutsAndSendTo()
        {
            Assert.Equal(0, Run(P("deploy"), "/silent"));
            // The stored path is built with backslashes and a trailing separator, and the asserts
            // compare it as text.
            string lstrInst = P("pf") + "\\nordetra\\";
            Assert.Equal("MineNor.exe", File.ReadAllText(P("pf", "nordetra", "MineNor.exe")));
            Assert.True(File.Exists(P("pf", "nordetra", "web", "web.config")));
            Assert.Equal(lstrInst, Value("LocalMachine/software/wow6432node/nordetra/nordetra/installation", "InstallDir"));
            Assert.Equal("2.1.0", Value("LocalMachine/software/wow6432node/nordetra/nordetra/installation", "SolutionVersion"));
            Assert.Contains("class=\"user\"", File.ReadAllText(P("adsi", "WinNT", Environment.MachineName, "oitWebUser", "entry.xml")));
            Assert.Contains(lstrInst + "VELTEVIKWeb", File.ReadAllText(P("adsi", "IIS", "localhost", "W3SVC", "1", "Root", "VELTEVIKWeb", "entry.xml")));
            // The service file's first line is the executable path.
            Assert.Equal(lstrInst + "MonitoringService.exe", File.ReadAllLines(P("services", "draraRa.service"))[0]);
            Assert.True(File.Exists(P("services", "dorbeRenService.service")));
            Assert.Contains("TargetPath=" + lstrInst + "MineNor.exe", File.ReadAllText(P("shell", "Common Desktop", "nordetra.lnk")));
            Assert.True(File.Exists(P("shell", "Common Programs", "organiseit", "scanner.lnk")));
            Assert.Equal("\"" + lstrInst + "MineNor.exe\" \"%1\"", Value("ClassesRoot/*/shell/send to nordetra/command", ""));
        }

        /// <summary>
        /// The SQL Server checks as the setup's user meets them: the instance named in the registry
        /// (InstalledInstances, here $SQLSERVER_INSTANCE) on this machine (Data Source=<machine>\<instance>,
        /// SQL Server Browser giving the port), Windows authentication, with the web application's login and
        /// user that the install (scripts/createdb.sh) made. Needs the stand-in started with
        /// SQLSERVER_LISTEN=127.0.0.1,$(hostname) and SQLSERVER_INSTANCE (scripts/test.sh).
        /// </summary>
        [Fact]
        public void SilentRun_ChecksDatabaseLoginAndUserOnTheRegisteredInstance()
        {
            string lstrInstance = Environment.GetEnvironmentVariable("SQLSERVER_INSTANCE");
            // Fails at once when the instance name is not set, before any run starts.
            Assert.False(string.IsNullOrEmpty(lstrInstance), "SQLSERVER_INSTANCE: the stand-in's named instance is not set");
            Directory.CreateDirectory(P("reg", "LocalMachine", "software", "microsoft", "microsoft sql server"));
            // InstalledInstances is a string array holding the one instance name.
            File.WriteAllText(P("reg", "LocalMachine", "software", "microsoft", "microsoft sql server", "values.xml"), new XElement("values",
                new XElement("value", new XAttribute("name", "InstalledInstances"), new XAttribute("type", "string-array"), new XElement("string", lstrInstance))).ToString());
            Assert.Equal(0, Run(P("deploy"), "/silent"));
            string lstrLog = File.ReadAllText(P("tmp", "nordetraSetupLog.txt"));
            // The trailing "\n" makes the match cover the whole instance name, not just a prefix.
            Assert.Contains("Information: Database oit_master found on " + lstrInstance + "\n", lstrLog);
            Assert.Contains("Information: Login oitWebUser exists\n", lstrLog);
            Assert.Contains("Information: Database user oitWebUser exists\n", lstrLog);
            Assert.Contains("Information: nordetra 2.1.0 has been installed.", lstrLog);
        }

        [Fact]
        public void OldVersion_IsUninstalledFirst()
        {
            string lstrScript = P("uninst.sh");
            // The script records its arguments and deletes its own uninstall entry, as a real
            // uninstaller would.
            File.WriteAllText(lstrScript, "#!/bin/sh\necho \"$@\" > '" + P("uninstalled") + "'\nrm -r '" + P("reg", UNINSTALL, "{old}") + "'\n");
            // UninstallString is run directly, so the script must be executable.
            Process.Start("chmod", "+x '" + lstrScript + "'").WaitForExit();
            Directory.CreateDirectory(P("reg", UNINSTALL, "{old}"));
            File.WriteAllText(P("reg", UNINSTALL, "{old}", "values.xml"), new XElement("values",
                new XElement("value", new XAttribute("name", "DisplayName"), new XAttribute("type", "string"), "nordetra 1.0"),
                new XElement("value", new XAttribute("name", "UninstallString"), new XAttribute("type", "string"), lstrScript + " /x {old}")).ToString());
            Assert.Equal(0, Run(P("deploy"), "/silent"));
            // Everything after the program path in UninstallString reaches it as arguments.
            Assert.Equal("/x {old}", File.ReadAllText(P("uninstalled")).Trim());
            Assert.True(File.Exists(P("pf", "nordetra", "MineNor.exe")));
        }

        [Fact]
        public void CompareVersion_ComparesPartsAsNumbers()
        {
            Assert.Equal(1, nordetraInstaller.CompareVersion("2.10.0", "2.9.9"));
            Assert.Equal(-1, nordetraInstaller.CompareVersion("1.0.9", "1.0.10"));
            Assert.Equal(0, nordetraInstaller.CompareVersion("2.1.0", "2.1.0"));
        }

        [Fact]
        public void FindOldVersions_TakesNordetraEntriesWithAnUninstaller_Only()
        {
            // Written through the in-process registry that the static constructor pointed at the
            // shared root.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall");
            rk.CreateSubKey("{a}").SetValue("DisplayName", "nordetra 1.0");
            rk.OpenSubKey("{a}", true).SetValue("UninstallString", "msiexec /I{a}");
            rk.CreateSubKey("{b}").SetValue("DisplayName", "nordetra 0.9");
            rk.CreateSubKey("{c}").SetValue("DisplayName", "Other");
            rk.OpenSubKey("{c}", true).SetValue("UninstallString", "x");
            ArrayList lal = new ArrayList();
            new nordetraInstaller().FindOldVersions(lal);
            // Only {a} is taken. {b} has no UninstallString, and {c} is not a nordetra entry. Each
            // entry is given as the full key path below LocalMachine.
            Assert.Equal(new object[] { @"software\WOW6432Node\microsoft\windows\currentversion\uninstall\{a}" }, lal.ToArray());
        }
    }
}
