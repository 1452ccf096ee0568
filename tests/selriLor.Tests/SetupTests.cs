/*
 * Runs selriLor.exe under mono as setup would, against a temporary root that holds the program
 * files, a kit built from the sample Setup.xml, and separate folders for registry, shell folders,
 * services, WMI and temp. Environment variables point the process at those folders. Each fact then
 * reads back the files, values.xml registry entries and shortcuts the process left behind.
 * Install, uninstall and repair go through the real process. The later facts call internal static
 * methods by reflection instead. xUnit builds a new instance for each fact, so every fact gets its
 * own root, and Dispose deletes it.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace selriLor.Tests
{
    /// <summary>
    /// selriLor.exe run as setup runs it, on a kit the test builds from the sample Setup.xml, with
    /// its own file registry, shell folders, service folder and WMI folder (the stand-ins' state).
    /// </summary>
    public class SetupTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form has no dashes, so every instance gets a different folder under the
        /// system temp path and facts never share installed files or registry state.
        /// </summary>
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "selriLor." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The test output folder, where the built program, its libraries, norbeRex.exe and the kit
        /// samples are copied from.
        /// </summary>
        static readonly string mstrBin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A registry key written as a relative path with forward slashes; P and Value turn each
        /// segment into a nested folder under "reg".
        /// </summary>
        const string INSTALLATION = "LocalMachine/software/wow6432node/nordetra/nordetra/installation";

        /// <summary>
        /// Joins the root with any number of segments, so P("app", "x") gives root/app/x and P()
        /// gives the root itself.
        /// </summary>
        string P(params string[] p) { return Path.Combine(new[] { mstrRoot }.Concat(p).ToArray()); }

        public SetupTests()
        {
            // The program and its libraries go to "app" next to Setup.xml, while the component
            // payloads go under "kit". Both the install fact and the repair fact read from those
            // two places.
            Directory.CreateDirectory(P("app"));
            foreach (string f in new[] { "selriLor.exe", "selriLor.exe.config", "libwin32.so", "Management.dll", "ServiceProcess.dll", "Interop.IWshRuntimeLibrary.dll", "Microsoft.Web.Administration.dll" })
                File.Copy(Path.Combine(mstrBin, f), P("app", f));
            File.Copy(Path.Combine(mstrBin, "kit", "Setup.xml"), P("app", "Setup.xml"));
            Directory.CreateDirectory(P("kit", "MainApplication"));
            File.Copy(Path.Combine(mstrBin, "kit", "OITInit.xml"), P("kit", "OITInit.xml"));
            File.Copy(Path.Combine(mstrBin, "norbeRex.exe"), P("kit", "MainApplication", "norbeRex.exe"));
            File.WriteAllText(P("kit", "MainApplication", "MineNor.exe"), "main");
            Directory.CreateDirectory(P("kit", "Scanner", "doc"));
            File.WriteAllText(P("kit", "Scanner", "TelvaLin.exe"), "scan");
            File.WriteAllText(P("kit", "Scanner", "doc", "readme.txt"), "doc");
            Directory.CreateDirectory(P("reg", "ClassesRoot", "*"));
            Directory.CreateDirectory(P("wmi", "Win32_OperatingSystem"));
            // Instance 0 of Win32_OperatingSystem with a Caption line; the setup's OS filter reads
            // it, and the unknown-Windows fact overwrites it.
            File.WriteAllText(P("wmi", "Win32_OperatingSystem", "0.txt"), "Caption=Microsoft Windows 7 Professional\n");
            Directory.CreateDirectory(P("tmp"));
        }

        /// <summary>
        /// Recursive delete removes everything the constructor and the process created, installed
        /// files included.
        /// </summary>
        public void Dispose() { Directory.Delete(mstrRoot, true); }

        int Run(params string[] lstrArgs)
        {
            // Each argument is wrapped in single quotes, so a path is passed to mono as one token.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "'" + P("app", "selriLor.exe") + "' " + string.Join(" ", lstrArgs.Select(a => "'" + a + "'")));
            psi.UseShellExecute = false;
            // Each pair maps a variable to a folder under the root, for example SERVICES_DIR to
            // root/services. The spawned process therefore never touches the real registry or
            // shell folders.
            foreach (string[] e in new[] { new[] { "MONO_REGISTRY_PATH", "reg" }, new[] { "SHELL_FOLDERS", "shell" }, new[] { "SERVICES_DIR", "services" }, new[] { "WMI_DIR", "wmi" }, new[] { "TMPDIR", "tmp" }, new[] { "windir", "windir" } })
                psi.EnvironmentVariables[e[0]] = P(e[1]);
            // mono's IO map lets the backslash-separated and case-varying Windows paths the
            // program and tests use resolve on this file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Waits at most 120000 ms (two minutes); a hang fails the fact here instead of
                // blocking the run.
                Assert.True(p.WaitForExit(120000));
                return p.ExitCode;
            }
        }

        string Value(string lstrKey, string lstrName)
        {
            // Each key folder holds one values.xml with value elements. Null comes back both when
            // the key was never written and when the name is absent, so the asserts can use
            // Assert.Null for removed entries. The empty name selects the key's default value.
            string f = P("reg", lstrKey, "values.xml");
            if (!File.Exists(f)) return null;
            XElement v = XElement.Load(f).Elements("value").FirstOrDefault(e => (string)e.Attribute("name") == lstrName);
            return v == null ? null : v.Value;
        }

        void Install()
        {
            // Kit and install paths end in a backslash because the program joins paths with that
            // separator. Exit code 0 is required for the install to count as successful.
            Assert.Equal(0, Run("x", "/i", "/silent", P("kit") + "\\", P("inst") + "\\"));
        }

        [Fact]
        public void Install_CopiesRunsAndLinksEachComponent()
        {
            Install();
            Assert.Equal("main", File.ReadAllText(P("inst", "MainApplication", "MineNor.exe")));
            Assert.Equal("doc", File.ReadAllText(P("inst", "Scanner", "doc", "readme.txt")));
            // The shortcut is a text file whose TargetPath joins the install root with
            // backslash-separated segments.
            Assert.Contains("TargetPath=" + P("inst") + "\\MainApplication\\MineNor.exe", File.ReadAllText(P("shell", "Common Desktop", "nordetra.lnk")));
            Assert.True(File.Exists(P("shell", "Common Programs", "nordetra", "scanner.lnk")));
            Assert.Equal("1", Value(INSTALLATION, "MainApplication"));
            Assert.Equal("1", Value(INSTALLATION, "Scanner"));
            Assert.Equal("2.1.0", Value(INSTALLATION, "SolutionVersion"));
            // the execute step ran the settings writer
            Assert.Equal("1", Value("LocalMachine/software/wow6432node/nordetra/nordetra", "OverridePushEmailOnSend"));
            // The verb command quotes the installed exe and passes "%1", so the value must match
            // exactly: "<inst>\MainApplication\MineNor.exe" "%1".
            Assert.Equal("\"" + P("inst") + "\\MainApplication\\MineNor.exe\" \"%1\"", Value("ClassesRoot/*/shell/send to nordetra/command", ""));
        }

        [Fact]
        public void Uninstall_RemovesComponentsMarkersAndSetupXml()
        {
            // a script step of the main application's uninstall, which must run once
            XDocument xd = XDocument.Load(P("app", "Setup.xml"));
            // The step is saved into app/Setup.xml before installing, because uninstall is run
            // without a kit and reads only that file.
            xd.Root.Add(new XElement("step", new XElement("comid", "MainApplication"), new XElement("action", "uninstall"), new XElement("subaction", "execute"), new XElement("order", "3"),
                new XElement("params", "/bin/sh"), new XElement("subparams", "-c \"echo run >> " + P("uninstalled.txt") + "\"")));
            xd.Save(P("app", "Setup.xml"));
            Install();
            // Uninstall takes no paths, and this fact expects exit code 1 from it.
            Assert.Equal(1, Run("/u"));
            // The shell command appends one line per run, so a single "run" line proves the step
            // executed exactly once.
            Assert.Equal(new[] { "run" }, File.ReadAllLines(P("uninstalled.txt")));
            Assert.False(Directory.Exists(P("inst", "MainApplication")));
            Assert.False(File.Exists(P("shell", "Common Desktop", "nordetra.lnk")));
            Assert.Null(Value(INSTALLATION, "MainApplication"));
            Assert.Null(Value(INSTALLATION, "Installed"));
            Assert.False(File.Exists(P("app", "Setup.xml")));
        }

        [Fact]
        public void Repair_PutsBackWhatIsMissing()
        {
            Install();
            File.Delete(P("inst", "Scanner", "TelvaLin.exe"));
            // Repair is given only the kit path; the install location comes from the earlier
            // install.
            Assert.Equal(0, Run("x", "/r", "/silent", P("kit") + "\\"));
            // The deleted file comes back with the kit's content, while untouched files are left
            // as they are.
            Assert.Equal("scan", File.ReadAllText(P("inst", "Scanner", "TelvaLin.exe")));
        }

        [Fact]
        public void Uninstall_OfAnUnknownWindows_StopsAtTheFilter()
        {
            Install();
            // A Caption that no row of the sample Setup.xml names, so the filter leaves no steps
            // to run.
            File.WriteAllText(P("wmi", "Win32_OperatingSystem", "0.txt"), "Caption=Debian GNU/Linux 12\n");
            // The exit code is not checked here; only the untouched files, Setup.xml and the
            // registry marker are asserted.
            Run("/u");
            Assert.True(File.Exists(P("inst", "MainApplication", "MineNor.exe")));
            Assert.True(File.Exists(P("app", "Setup.xml")));
            Assert.Equal("1", Value(INSTALLATION, "MainApplication"));
        }

        // Rules, through the program's own classes.
        static Type T(string n) { return typeof(selriLor).Assembly.GetType("selriLor." + n); }
        /// <summary>
        /// Looks up a static method of any visibility by name alone. A TargetInvocationException is
        /// unwrapped so that Assert.Throws and failures show the method's own exception.
        /// </summary>
        static object Call(string lstrType, string lstrMethod, params object[] args)
        {
            try { return T(lstrType).GetMethod(lstrMethod, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void CompareVersion_ComparesPartsAsNumbers()
        {
            // Parts are compared as numbers: 10 > 9 gives 1, where a plain string comparison of
            // "2.10.0" and "2.9.5" would give -1.
            Assert.Equal(1, Call("Program", "CompareVersion", "2.10.0", "2.9.5"));
            Assert.Equal(-1, Call("Program", "CompareVersion", "2.1.0", "2.1.1"));
            Assert.Equal(0, Call("Program", "CompareVersion", "2.1.0", "2.1.0"));
        }

        [Fact]
        public void OsBitFilter_KeepsRowsOfThisWindowsAndBitness_OrNa()
        {
            // Sets the variable in the test process itself, because the filter runs in-process and
            // reads the WMI folder through it.
            Environment.SetEnvironmentVariable("WMI_DIR", P("wmi"));
            // Fills Program's static swr field with a writer in tmp, so code that writes to it has
            // a target.
            T("Program").GetField("swr").SetValue(null, new StreamWriter(P("tmp", "log.txt")));
            DataTable ldt = new DataTable();
            ldt.Columns.Add("os"); ldt.Columns.Add("bit"); ldt.Columns.Add("id");
            foreach (string[] r in new[] { new[] { "win7", "64", "a" }, new[] { "win7", "32", "b" }, new[] { "na", "na", "c" }, new[] { "vista", "na", "d" }, new[] { "na", "64", "e" } })
                ldt.Rows.Add(r);
            // The returned filter string is applied to the view. The kept rows are a (win7/64), c
            // (na/na) and e (na/64), while b (32 bit) and d (vista) drop out. So a row passes when
            // its os and bit each match the current system or are "na".
            ldt.DefaultView.RowFilter = (string)Call("myXmlInterface", "getFilterOsBit", ldt);
            Assert.Equal(new[] { "a", "c", "e" }, ldt.DefaultView.Cast<DataRowView>().Select(r => (string)r["id"]).ToArray());
        }

        [Fact]
        public void AddUserToGroup2_AddsTheGivenUser_WhenAnotherUserIsAlreadyAMember()
        {
            // Directory entries live under ADSI_DIR as WinNT/<machine>/<name>/entry.xml. The group
            // starts with one member, so the fact covers adding a second one.
            Environment.SetEnvironmentVariable("ADSI_DIR", P("adsi"));
            foreach (string[] e in new[] { new[] { "IIS_IUSRS", "<entry class='group'><p name='Members'><v>WinNT://pc/oitWebUser</v></p></entry>" }, new[] { "oitWebUser", "<entry class='user'/>" }, new[] { "webUser2", "<entry class='user'/>" } })
            {
                Directory.CreateDirectory(P("adsi", "WinNT", "pc", e[0]));
                File.WriteAllText(P("adsi", "WinNT", "pc", e[0], "entry.xml"), e[1]);
            }
            Call("myUsrMgt", "AddUserToGroup2", "pc", "pc", "webUser2");
            Assert.Contains("WinNT://pc/webUser2", File.ReadAllText(P("adsi", "WinNT", "pc", "IIS_IUSRS", "entry.xml")));
        }

        [Fact]
        public void ResolvedToken_ReplacesFolders_AndJoinsCommaParts()
        {
            Environment.SetEnvironmentVariable("SHELL_FOLDERS", P("shell"));
            // The token ":sourcedir/a.exe" becomes "/k/a.exe" and ":installdir/b" becomes "/i/b".
            // The comma-separated parts are joined with no separator, giving "/k/a.exe/i/b".
            Assert.Equal("/k/a.exe/i/b", Call("myXmlInterface", "getResolvedToken", "/k/", "/i/", ":sourcedir/a.exe,:installdir/b"));
            // Passing a null kit folder still works when the token does not use it. The CSIDL
            // token maps to SHELL_FOLDERS/"Common Startup", and the trailing "\x" is kept as
            // written.
            Assert.Equal(P("shell") + "/Common Startup\\x", Call("myXmlInterface", "getResolvedToken", null, "/i/", ":CSIDL_COMMON_STARTUP\\x"));
        }
    }
}
