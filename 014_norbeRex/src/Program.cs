/*
 * Applies settings passed on the command line to the machine registry and to installed
 * configuration files. Main reads a mode from the text after the first colon of the first
 * argument, then splits each later argument at its first colon into a name and a value and mostly
 * stores the pair under software\nordetra\nordetra in HKEY_LOCAL_MACHINE through SetRegistryValue.
 * SetRegistryValue and GetRegistryValue choose between the plain software path and its WOW6432Node
 * twin by process bitness, falling back to the other path when the first fails. Mode 1 can also
 * write a pdfwrite option file, set up an event log, and rebuild four config files around a web
 * URL. Modes 2 and 5 additionally remove per-user registry data from every hive under HKEY_USERS.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;


namespace norbeRex
{
    class Program
    {
        #region Registry Functions

        /// <summary>
        /// Retrieves Value from Local Machine Registry
        /// <param name="lstrLocation"> Path in Registry </param>
        /// <param name="lstrName"> Registry Key </param>
        /// </summary>
        public static String GetRegistryValue(RegistryKey rk, String lstrLocation, String lstrName)
        {
            RegistryKey lrkRegistry32 = null;
            RegistryKey lrkRegistry64 = null;

            try
            {
                String lstrValue = null;

                // IntPtr.Size is 4 only in a 32-bit process, where software\ is the natural view;
                // HKEY_CURRENT_USER also takes this branch because it is read at the plain path
                // first in any process.
                if (IntPtr.Size == 4 || rk == Registry.CurrentUser)    // 32-bit
                {
                    try
                    {
                        lrkRegistry32 = rk.OpenSubKey(@"software\" + lstrLocation);
                        // A missing key leaves the RegistryKey null and a missing value makes
                        // GetValue return null, so either case throws here and lands in the catch
                        // with lstrValue still null.
                        lstrValue = lrkRegistry32.GetValue(lstrName).ToString();
                    }
                    catch (Exception)
                    {
                        // For the current user there is no WOW6432Node fallback; the method
                        // returns null at once.
                        if (rk == Registry.CurrentUser)
                            return lstrValue;
                        try
                        {
                            lrkRegistry64 = rk.OpenSubKey(@"software\WOW6432Node\" + lstrLocation);
                            lstrValue = lrkRegistry64.GetValue(lstrName).ToString();
                        }
                        catch (Exception)
                        {
                            // When neither path holds the value, an empty string is written for
                            // next time, but this call still returns null.
                            SetRegistryValue(rk, lstrLocation, lstrName, "");
                        }
                    }
                }
                else
                {
                    try
                    {
                        // In a 64-bit process the WOW6432Node path is tried first, since that is
                        // the place a 32-bit process sees as software\ under registry redirection.
                        lrkRegistry32 = rk.OpenSubKey(@"software\WOW6432Node\" + lstrLocation);
                        lstrValue = lrkRegistry32.GetValue(lstrName).ToString();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            lrkRegistry64 = rk.OpenSubKey(@"software\" + lstrLocation);
                            lstrValue = lrkRegistry64.GetValue(lstrName).ToString();
                        }
                        catch (Exception)
                        {
                            SetRegistryValue(rk, lstrLocation, lstrName, "");
                        }
                    }
                }
                return lstrValue;
            }
            finally
            {
                // Both keys are closed whichever path succeeded, including after the early return
                // for the current user.
                if (lrkRegistry32 != null) lrkRegistry32.Close();
                if (lrkRegistry64 != null) lrkRegistry64.Close();
            }
        }

        /// <summary>
        /// Deleted Registry for all current Users
        /// <param name="lstrLocation"> Path in Registry </param>
        /// </summary>
        public static void DeleteRegistryKeyAllUsers(String lstrLocation)
        {
            // Each name is a hive currently listed under HKEY_USERS, so the deletion reaches only
            // those hives and not user profiles that are not listed there.
            String[] keys = Registry.Users.GetSubKeyNames();
            foreach (String key in keys)
            {
                try
                {
                    // The false argument makes a missing key a no-op; DeleteSubKey removes only a
                    // key with no subkeys, so other cases throw and are reported here before the
                    // loop moves to the next hive.
                    Registry.Users.DeleteSubKey(key + @"\software\" + lstrLocation, false);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("An error occured while saving changes to registry." + Environment.NewLine + Ex.Message, "norbeRex", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Deletes Value for every user registry
        /// <param name="lstrLocation"> Path in Registry </param>
        /// <param name="lstrValue"> Value to Delete in Registry </param>
        /// </summary>
        public static void DeleteRegistryValueAllUsers(String lstrLocation, String lstrValue)
        {
            String[] keys = Registry.Users.GetSubKeyNames();
            foreach (String key in keys)
            {
                RegistryKey rkRegistry = null;
                try
                {
                    // Opened writable so DeleteValue is allowed; a hive without this path yields
                    // null and is skipped.
                    rkRegistry = Registry.Users.OpenSubKey(key + @"\software\" + lstrLocation, true);
                    // With false, a hive that has the key but not the value is left alone without
                    // an error.
                    if (rkRegistry != null) rkRegistry.DeleteValue(lstrValue, false);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("An error occured while saving changes to registry." + Environment.NewLine + Ex.Message, "norbeRex", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    if (rkRegistry != null) rkRegistry.Close();
                }
            }
        }

        /// <summary>
        /// Sets Value to Local Machine Registry
        /// <param name="lstrLocation"> Path in Registry </param>
        /// <param name="lstrName"> Registry Key </param>
        /// <param name="lstrValue"> Registry Value </param>
        /// </summary>
        public static void SetRegistryValue(RegistryKey rk, String lstrLocation, String lstrName, String lstrValue)
        {
            RegistryKey lrkRegistry32 = null;
            RegistryKey lrkRegistry64 = null;

            try
            {
                if (IntPtr.Size == 4 || rk == Registry.CurrentUser)    // 32-bit
                {
                    try
                    {
                        // The key is opened writable and created when absent, so the first write
                        // for a new location succeeds.
                        lrkRegistry32 = rk.OpenSubKey(@"software\" + lstrLocation, true);
                        if (lrkRegistry32 == null) lrkRegistry32 = rk.CreateSubKey(@"software\" + lstrLocation);
                        lrkRegistry32.SetValue(lstrName, lstrValue);
                    }
                    catch (Exception)
                    {
                        // Unlike GetRegistryValue, a failure for the current user also falls back
                        // to the WOW6432Node path.
                        try
                        {
                            lrkRegistry64 = rk.OpenSubKey(@"software\WOW6432Node\" + lstrLocation, true);
                            if (lrkRegistry64 == null) lrkRegistry64 = rk.CreateSubKey(@"software\WOW6432Node\" + lstrLocation);
                            lrkRegistry64.SetValue(lstrName, lstrValue);
                        }
                        catch (Exception e2)
                        {
                            // A failure on both paths propagates to the caller after the finally
                            // block closes any opened key.
                            throw e2;
                        }
                    }
                }
                else
                {
                    try
                    {
                        lrkRegistry32 = rk.OpenSubKey(@"software\WOW6432Node\" + lstrLocation, true);
                        if (lrkRegistry32 == null) lrkRegistry32 = rk.CreateSubKey(@"software\WOW6432Node\" + lstrLocation);
                        lrkRegistry32.SetValue(lstrName, lstrValue);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            lrkRegistry64 = rk.OpenSubKey(@"software\" + lstrLocation, true);
                            if (lrkRegistry64 == null) lrkRegistry64 = rk.CreateSubKey(@"software\" + lstrLocation);
                            lrkRegistry64.SetValue(lstrName, lstrValue);
                        }
                        catch (Exception e2)
                        {
                            throw e2;
                        }
                    }
                }
            }
            finally
            {
                if (lrkRegistry32 != null) lrkRegistry32.Close();
                if (lrkRegistry64 != null) lrkRegistry64.Close();
            }
        }

        #endregion


        /// <summary>
        /// Replaces every occurrence of oldValue using the given comparison, which String.Replace
        /// does not accept here. For example "aXbxc" with "x" to "-" under OrdinalIgnoreCase:
        /// matches at 1 and 3 give "a", "-", "b", "-", then the tail "c", so "a-b-c".
        /// </summary>
        public static string ReplaceString(string str, string oldValue, string newValue, StringComparison comparison)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            int previousIndex = 0;
            int index = str.IndexOf(oldValue, comparison);
            while (index != -1)
            {
                sb.Append(str.Substring(previousIndex, index - previousIndex));
                sb.Append(newValue);
                // Resuming the search after the end of the match keeps matches from overlapping:
                // "aaa" with "aa" is replaced once, leaving the final "a".
                index += oldValue.Length;

                previousIndex = index;
                index = str.IndexOf(oldValue, index, comparison);
            }
            // Copies the text after the last match, or the whole string when nothing matched.
            sb.Append(str.Substring(previousIndex));

            return sb.ToString();
        }

        /// <summary>
        /// Writes pdfwrite.txt into a veltevikPDFPrinter folder placed beside the given path, in
        /// its parent directory.
        /// </summary>
        private static void GeneratePDFWrite(String Path)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(Path);
                // The folder is made beside the given path: for C:\App\Bin the file becomes
                // C:\App\veltevikPDFPrinter\pdfwrite.txt. A path with no parent makes Parent null
                // and the error is printed by the catch.
                Directory.CreateDirectory(di.Parent.FullName + "\\veltevikPDFPrinter");
                String lstrFilePath = di.Parent.FullName + "\\veltevikPDFPrinter\\pdfwrite.txt";
                // CreateText replaces any existing pdfwrite.txt rather than appending.
                StreamWriter writer = System.IO.File.CreateText(lstrFilePath);
                // The first line lists two quoted search folders, lib and fonts under the new
                // folder, separated by a semicolon.
                writer.WriteLine("-I\"" + di.Parent.FullName + "\\veltevikPDFPrinter\\veltevikPDF\\lib\";\"" + di.Parent.FullName + "\\veltevikPDFPrinter\\veltevikPDF\\fonts\"");
                writer.WriteLine("-sDEVICE=pdfwrite");
                writer.WriteLine("-r600");
                writer.WriteLine("-dNOPAUSE");
                writer.WriteLine("-dSAFER");
                writer.WriteLine("-sPAPERSIZE=letter");
                writer.WriteLine("-dCompatibilityLevel=1.4");
                writer.WriteLine("-dPDFSETTINGS=/prepress");
                writer.Flush();
                writer.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + Environment.NewLine + ex.Message);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
            }
        }

        private static void CreateEventLog()
        {
            try
            {
                // The log and its source are created first when they do not exist yet, so that
                // the overflow policy and size can be set. Any error is printed to the console
                // and waits for a key press.
                if (!EventLog.SourceExists("veltevikEventLog"))
                    EventLog.CreateEventSource("veltevikEventLog", "veltevikEventLog");
                EventLog veltevikLog = new EventLog("veltevikEventLog");
                // OverwriteAsNeeded with zero retention days lets new entries replace the oldest
                // once the 2 MB limit is reached.
                veltevikLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                //Set the maximum size in rentention file to 2 Megabytes
                veltevikLog.MaximumKilobytes = 2 * 1024;

                //Optionally, look at the values of the log policy as it now stands
                OverflowAction overflowAction = veltevikLog.OverflowAction;
                int daysToRetain = veltevikLog.MinimumRetentionDays;

                // The source is set before WriteEntry, because writing needs a source. That
                // source is registered under this log above.
                veltevikLog.Source = "veltevikEventLog";
                // Writes an information entry with event ID 1 and category 1; creating the source
                // above needs administrative rights, and a failure there is reported by the catch.
                veltevikLog.WriteEntry("TEST String", EventLogEntryType.Information, 1/*event Id*/, 1);
                veltevikLog = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error:" + Environment.NewLine + ex.Message);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
            }
        }

        public static void UpdateConfig(string filename, string webURL)
        {
            try
            {
                StreamReader sr = File.OpenText(filename);
                string fileText = sr.ReadToEnd();
                sr.Close();

                // Drops the last 16 characters of the URL before it is substituted; a 40-character
                // URL keeps its first 24, and one shorter than 16 throws and is reported by the
                // catch.
                webURL = webURL.Substring(0, webURL.Length - 16);

                // Every occurrence of the localhost placeholder is replaced, matching
                // case-insensitively under the current culture.
                fileText = ReplaceString(fileText, "http://localhost/VELTEVIKWeb/", webURL, StringComparison.CurrentCultureIgnoreCase);

                // The file is rewritten in full with the edited text.
                StreamWriter sw = File.CreateText(filename);
                sw.Write(fileText);
                sw.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error updating file: " + filename + Environment.NewLine + ex.Message);
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey();
            }
        }

        static void Main(string[] args)
        {
            // At least one argument is required, in the form name:mode; only the text after the
            // first colon is used.
            String s = args[0];
            String[] Result = s.Split(':');
            Result[1] = args[0].Substring(Result[0].Length + 1);
            // Modes 1, 2, 4, 5 and 6 are handled; any other mode value does nothing.
            if (Result[1].ToLower() == "1")
            {
                for (int i = 1; i < args.Length; i++)
                {
                    // Will return input
                    String d = args[i];
                    String[] Res = d.Split(':');
                    Res[1] = args[i].Substring(Res[0].Length + 1);
                    // The name is compared case-insensitively; a Path argument is not stored in
                    // the registry but drives the file and event log setup instead.
                    if (Res[0].ToLower() == "Path".ToLower())
                    {
                        GeneratePDFWrite(Res[1]);
                        // Runs once for each Path argument given.
                        CreateEventLog();
                    }
                    else
                    {
                        SetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra", Res[0], Res[1]);
                    }

                    // This name is stored in the registry by the branch above and also rewrites
                    // the config files below with its value.
                    if (Res[0].ToLower() == "veltevikWebSecurityURL".ToLower())
                    {
                        //DraraRa
                        string InstallDir = GetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra\Installation", "InstallDir");
                        // InstallDir is joined without a separator, so it must end with a
                        // backslash; a null result joins as empty and gives a relative path.
                        string FileConfig = InstallDir + @"veltevikMonitoring\draraRa.exe.config";
                        if (File.Exists(FileConfig))
                        {
                            // Clearing read-only first lets File.Copy overwrite the target, which
                            // it refuses for a read-only destination.
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            // Starts again from the veltevikStartUp template, so the localhost
                            // placeholder is present for UpdateConfig to replace on every run.
                            File.Copy(InstallDir + @"veltevikStartUp\draraRa.exe.config", FileConfig, true);
                            // The copy carries the template's attributes, so they are cleared
                            // again for UpdateConfig to write the file.
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            UpdateConfig(FileConfig, Res[1]);
                        }


                        //MonitoringConfigurator
                        FileConfig = InstallDir + @"veltevikMonitoring\MonitoringConfigurator.exe.config";
                        // Each of the four config files is rebuilt only if it already exists, in
                        // the same three steps as above.
                        if (File.Exists(FileConfig))
                        {
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            File.Copy(InstallDir + @"veltevikStartUp\MonitoringConfigurator.exe.config", FileConfig, true);
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            UpdateConfig(FileConfig, Res[1]);
                        }

                        //dorbeRen
                        FileConfig = InstallDir + @"dorbeRen\dorbeRen.exe.config";
                        if (File.Exists(FileConfig))
                        {
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            File.Copy(InstallDir + @"veltevikStartUp\dorbeRen.exe.config", FileConfig, true);
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            UpdateConfig(FileConfig, Res[1]);
                        }

                        //veltevikClient
                        FileConfig = InstallDir + @"veltevikApplication\veltevikNew.exe.config";
                        if (File.Exists(FileConfig))
                        {
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            File.Copy(InstallDir + @"veltevikStartUp\veltevikNew.exe.config", FileConfig, true);
                            File.SetAttributes(FileConfig, FileAttributes.Normal);
                            UpdateConfig(FileConfig, Res[1]);
                        }
                    }

                }
            }
            else if (Result[1].ToLower() == "2")
            {
                // The value of the first pair after the mode is taken as the Outlook flag; with no
                // pairs it stays "0".
                String str_outlook_value = "0";
                for (int i = 1; i < args.Length; i++)
                {
                    // Will return input
                    String d = args[i];
                    String[] Res = d.Split(':');
                    Res[1] = args[i].Substring(Res[0].Length + 1);
                    if (i == 1)
                        str_outlook_value = Res[1];
                    SetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra", Res[0], Res[1]);
                }

                // If Outlook is Disabled then remove Outlook for all Users
                if (str_outlook_value == "0")
                {
                    // Runs after all pairs are stored, removing the Outlook key from each listed
                    // user hive.
                    DeleteRegistryKeyAllUsers(@"nordetra\Office\Outlook");
                }
            }
            // Update Session Data
            else if (Result[1].ToLower() == "4")
            {
                for (int i = 1; i < args.Length; i++)
                {
                    // Will return input
                    String d = args[i];
                    String[] Res = d.Split(':');
                    Res[1] = args[i].Substring(Res[0].Length + 1);
                    SetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra", Res[0], Res[1]);
                }
            }
            // Delete Machine Data
            else if (Result[1].ToLower() == "5")
            {
                for (int i = 1; i < args.Length; i++)
                {
                    // Will return input
                    String d = args[i];
                    String[] Res = d.Split(':');
                    Res[1] = args[i].Substring(Res[0].Length + 1);
                    SetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra", Res[0], Res[1]);
                }

                // After storing the pairs, the per-user UserWorkingFolder value is removed from
                // every listed hive.
                DeleteRegistryValueAllUsers(@"nordetra\nordetra", "UserWorkingFolder");

            }
            // Update Storage Type
            else if (Result[1].ToLower() == "6")
            {
                // Stores each pair exactly as mode 4 does, with no further steps.
                for (int i = 1; i < args.Length; i++)
                {
                    // Will return input
                    String d = args[i];
                    String[] Res = d.Split(':');
                    Res[1] = args[i].Substring(Res[0].Length + 1);
                    SetRegistryValue(Registry.LocalMachine, @"nordetra\nordetra", Res[0], Res[1]);
                }

            }
        }
    }
}
