/*
 * Runs jalroVan.exe in a pseudo-terminal against a file registry of its own and checks which
 * registry keys it deletes. The constructor creates a folder for every key in mstrRemoved and
 * mstrKept. Run starts the program under script, with MONO_REGISTRY_PATH and HOME under the test
 * root, types one answer key and returns the terminal output. The tests check, through folder
 * existence, that the answer Y deletes the mstrRemoved keys but not the mstrKept ones, and that
 * another answer deletes nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace jalroVan.Tests
{
    /// <summary>
    /// Runs jalroVan.exe as the user does, in a terminal (Console.ReadKey needs one), against a
    /// file registry of its own: MONO_REGISTRY_PATH holds the machine and user hives, HOME the
    /// current user's. Mono keeps each key as a lower-case folder.
    /// </summary>
    public class JalroVanTests : IDisposable
    {
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "jalroVan." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// These are the keys the program is expected to delete on Y. Each is written as a hive
        /// prefix and a key path joined by '|'; Key lowers the path's mixed case.
        /// </summary>
        static readonly string[] mstrRemoved = {
            LM + @"software\microsoft\windows\currentversion\uninstall\{3529C9E6-0E41-4E13-BF9D-0EAD5E8AC249}",
            LM + @"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield_{0E40DADE-3116-4F54-9AFE-EC76C7753335}",
            LM + @"software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\{0FB3DD3F-0B8C-4E77-B446-15A892481F23}",
            LM + @"software\Classes\installer\Products\6E9C925314E031E4FBD9E0DAE5A82C94",
            LM + @"software\microsoft\windows\currentversion\installer\userdata\S-1-5-18\Products\F3DD3BF0C8B077E44B64518A2984F132\InstallProperties",
            LM + @"software\WOW6432Node\nordetra\nordetra\installation",
            LM + @"software\nordetra\nordetra\installation",
            HKU + @"S-1-5-21-7\software\microsoft\windows\currentversion\uninstall\{FA525C88-7B86-48CB-8692-D8D21659CBFB}",
            HKCU + @"software\microsoft\installer\Products\B23921801FFE24042917F9825D2224D9" };

        /// <summary>
        /// These look like the keys above but must survive: a sibling uninstall entry with a
        /// different identifier, and a settings key next to the installation key.
        /// </summary>
        static readonly string[] mstrKept = {
            LM + @"software\microsoft\windows\currentversion\uninstall\{11111111-0E41-4E13-BF9D-0EAD5E8AC249}",
            LM + @"software\WOW6432Node\nordetra\nordetra\settings" };

        public JalroVanTests()
        {
            foreach (string lstrKey in mstrRemoved) Directory.CreateDirectory(Key(lstrKey));
            foreach (string lstrKey in mstrKept) Directory.CreateDirectory(Key(lstrKey));
        }

        public void Dispose() { Directory.Delete(mstrRoot, true); }

        /// <summary>
        /// The part before '|' is the hive folder below mstrRoot: the machine and user hives sit
        /// under reg (MONO_REGISTRY_PATH), and the current user's hive under home/.mono/registry
        /// (HOME).
        /// </summary>
        const string LM = @"reg/LocalMachine|", HKU = @"reg/Users|", HKCU = @"home/.mono/registry/CurrentUser|";

        string Key(string lstrKey)
        {
            string[] lstrParts = lstrKey.Split('|');
            // For example, LM + @"software\Classes\x" becomes
            // mstrRoot/reg/LocalMachine/software/classes/x. Only the key path is lowered; the hive
            // part keeps its case.
            return Path.Combine(mstrRoot, lstrParts[0], lstrParts[1].ToLower().Replace('\\', '/'));
        }

        string Run(string lstrAnswer)
        {
            string lstrExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jalroVan.exe");
            // script runs the command in a pseudo-terminal: -q keeps it quiet, -e passes on the
            // command's exit code and -c gives the command. The typescript goes to /dev/null.
            ProcessStartInfo psi = new ProcessStartInfo("script", "-qec \"mono '" + lstrExe + "'\" /dev/null");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mstrRoot, "reg");
            psi.EnvironmentVariables["HOME"] = Path.Combine(mstrRoot, "home");
            psi.EnvironmentVariables["TERM"] = "xterm";
            using (Process p = Process.Start(psi))
            {
                // The answer is written without a newline, because Console.ReadKey takes a single
                // key.
                p.StandardInput.Write(lstrAnswer);
                p.StandardInput.Flush();
                string lstrOut = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000));
                return lstrOut;
            }
        }

        [Fact]
        public void AnswerY_RemovesTheProductsRegistrationsOnly()
        {
            string lstrOut = Run("Y");

            Assert.Contains("Filling intallation ids to be removed.", lstrOut);
            foreach (string lstrKey in mstrRemoved) Assert.False(Directory.Exists(Key(lstrKey)), lstrKey);
            foreach (string lstrKey in mstrKept) Assert.True(Directory.Exists(Key(lstrKey)), lstrKey);
        }

        [Fact]
        public void AnswerOtherThanY_TouchesNothing()
        {
            string lstrOut = Run("n");

            Assert.Contains("Do you wish to continue? Y/N", lstrOut);
            // The removal message must not appear for an answer other than Y.
            Assert.DoesNotContain("Filling", lstrOut);
            foreach (string lstrKey in mstrRemoved) Assert.True(Directory.Exists(Key(lstrKey)), lstrKey);
        }
    }
}
