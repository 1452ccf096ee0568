/*
 * Runs one component's install or uninstall steps, which are described by rows in tables of the
 * shared Program.setupDataSet. ExecuteSteps_Install and ExecuteSteps_UnInstall read the "step"
 * rows in order and hand each one to ExecuteStep. ExecuteStep dispatches on the subaction to an
 * ExecuteStep_* method, which filters its own table ("deploy", "register" or "shortcut") by comid
 * and by the row filter from getFilterOsBit. Paths in those rows are expanded by getResolvedToken
 * before any file, registry or process work is done. Each table's DefaultView filter and sort are
 * shared state that every call resets before it loops. Removal steps skip any entry that another
 * existing component also lists.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using Microsoft.Win32;

namespace selriLor
{
    class myXmlInterface
    {
        /// <summary>
        /// Builds a DataView RowFilter that keeps rows meant for the current OS and bitness. It
        /// checks which of the "os" and "bit" columns the table has, then looks for known
        /// substrings in mySystem.GetOS() and mySystem.GetOSBit(). For example, OS text containing
        /// "Windows 7" with bit text containing "64" keeps rows whose os is win7 or na and whose
        /// bit is 64 or na.
        /// </summary>
        public static string getFilterOsBit(DataTable dt)
        {

            string osInfo = mySystem.GetOS();
            string bitInfo = mySystem.GetOSBit();

            // Stays null when the table has neither column, or when the OS text matches none of
            // the branches below.
            string filter = null;

            if ((dt.Columns.IndexOf("os") > -1) && (dt.Columns.IndexOf("bit") > -1))
            {
                // The first matching branch wins, and the order matters. In this branch, XP is
                // tested first, then 2003, 2000, vista, 7, 8, 2008/2011 and 2012. The os-only
                // branch below tests 2003 and 2000 last.
                if ((osInfo.IndexOf("Windows XP", StringComparison.OrdinalIgnoreCase) > -1) || (osInfo.IndexOf("Windows(R) XP", StringComparison.OrdinalIgnoreCase) > -1))
                {
                    // Any bit text without "32" is treated as 64-bit, so only two bit values are
                    // ever produced.
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        // Each filter accepts four combinations: exact os and exact bit, na os
                        // with exact bit, both na, and exact os with na bit. A value of na marks a
                        // row as valid for any OS or any bitness.
                        filter = "(((os='Windows XP')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='Windows XP')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='Windows XP')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='Windows XP')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("2003", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='2003')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='2003')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='2003')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='2003')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("2000", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='2000')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='2000')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='2000')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='2000')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("vista", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='vista')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='vista')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='vista')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='vista')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("windows 7", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='win7')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='win7')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='win7')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='win7')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("windows 8", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='win8')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='win8')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='win8')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='win8')and(bit='na')))";
                    }
                }
                else if ((osInfo.IndexOf("2008", StringComparison.OrdinalIgnoreCase) > -1) || (osInfo.IndexOf("2011", StringComparison.OrdinalIgnoreCase) > -1))
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='2008')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='2008')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='2008')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='2008')and(bit='na')))";
                    }
                }
                else if (osInfo.IndexOf("2012", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    if (bitInfo.IndexOf("32") > -1)
                    {
                        filter = "(((os='2012')and(bit='32'))or((os='na')and(bit='32'))or((os='na')and(bit='na'))or((os='2012')and(bit='na')))";
                    }
                    else
                    {
                        filter = "(((os='2012')and(bit='64'))or((os='na')and(bit='64'))or((os='na')and(bit='na'))or((os='2012')and(bit='na')))";
                    }
                }
            }
            else if ((dt.Columns.IndexOf("os") > -1))
            {

                if ((osInfo.IndexOf("Windows XP", StringComparison.OrdinalIgnoreCase) > -1) || (osInfo.IndexOf("Windows(R) XP", StringComparison.OrdinalIgnoreCase) > -1))
                {
                    filter = "((os='Windows XP')or(os='na'))";
                }
                else if (osInfo.IndexOf("vista", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='vista')or(os='na'))";
                }
                else if (osInfo.IndexOf("windows 7", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='win7')or(os='na'))";
                }
                else if (osInfo.IndexOf("windows 8", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='win8')or(os='na'))";
                }
                else if ((osInfo.IndexOf("2008", StringComparison.OrdinalIgnoreCase) > -1) || (osInfo.IndexOf("2011", StringComparison.OrdinalIgnoreCase) > -1))
                {
                    filter = "((os='2008')or(os='na'))";
                }
                else if (osInfo.IndexOf("2012", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='2012')or(os='na'))";
                }
                else if (osInfo.IndexOf("2003", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='2003')or(os='na'))";
                }
                else if (osInfo.IndexOf("2000", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    filter = "((os='2000')or(os='na'))";
                }
            }
            else if ((dt.Columns.IndexOf("bit") > -1))
            {
                if (bitInfo.IndexOf("32") > -1)
                {
                    filter = "((bit='32')or(bit='na'))";
                }
                else
                {
                    filter = "((bit='64')or(bit='na'))";
                }
            }
            // When this null result is assigned directly to a RowFilter, as getResolvedToken does,
            // it removes filtering and all rows stay visible.
            return filter;
        }

        /// <summary>
        /// Builds a path from the special folder CSIDL_WINDOWS plus "system32" or "syswow64".
        /// </summary>
        public static string getSystem32()
        {

            // Preallocated buffer, with room for 2000 characters, that the native call writes the
            // folder path into.
            System.Text.StringBuilder sbPath = new System.Text.StringBuilder(2000);

            string system32 = null;

            // Fills sbPath with the Windows folder. The final false asks the shell not to create
            // the folder if it is missing.
            myRegistry.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, myRegistry.CSIDL_WINDOWS, false);

            int intPtrSize = 4;

            // Because intPtrSize is set to 4 just above, this branch is taken, and the result is
            // the Windows folder plus \system32, for example C:\Windows\system32.
            if (intPtrSize == 4)
            {
                system32 = sbPath + @"\system32";
            }
            else
            {
                system32 = sbPath + @"\syswow64";
            }

            return system32;
        }

        /// <summary>
        /// Registers lstrFileNmPath under the App Paths registry key, then writes a shortcut named
        /// lstrItm.lnk into location that points at lstrFileNmPath. It is called by
        /// ExecuteStep_CreateShortcuts once tokens have been resolved.
        /// </summary>
        public static void CreateShortCut(string lstrItm, string lstrFileNmPath, string location)
        {
            // FileInfo is used only to split the target into its file name, which names the App
            // Paths key, and its folder, which becomes the Path value.
            System.IO.FileInfo fi = new System.IO.FileInfo(lstrFileNmPath);

            // Register the application path.
            if (System.IntPtr.Size == 4)
            {
                // A 32-bit process writes the plain key. For a target of C:\App\tool.exe, this
                // creates a key named tool.exe whose default value is the full path and whose Path
                // value is C:\App.
                RegistryKey appPathKey = Registry.LocalMachine.CreateSubKey(@"Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + fi.Name);
                appPathKey.SetValue("", lstrFileNmPath);
                appPathKey.SetValue("Path", fi.DirectoryName);
                appPathKey.Close();
            }
            else
            {
                // A 64-bit process writes under Wow6432Node instead, with the same default and
                // Path values.
                RegistryKey appPathKey = Registry.LocalMachine.CreateSubKey(@"Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + fi.Name);
                appPathKey.SetValue("", lstrFileNmPath);
                appPathKey.SetValue("Path", fi.DirectoryName);
                appPathKey.Close();
            }

            // Create a new instance of the Shell Class.
            WshShell autoshell = new WshShellClass();

            // Setting the Shortcuts FullName (path).
            System.IO.Directory.CreateDirectory(location);
            // The directory is created first so that Save has a folder to write into.
            // CreateDirectory does nothing if the folder already exists.
            IWshShortcut myShortcut = (IWshShortcut)autoshell.CreateShortcut(location + @"\" + lstrItm + @".lnk");

            // Set some properties of the Shortcut.
            myShortcut.TargetPath = lstrFileNmPath;
            myShortcut.Description = lstrItm;

            // Save the new Shortcut.
            myShortcut.Save();
        }

        /// <summary>
        /// Expands a comma-separated token string into a single value. Each piece has :sourcedir,
        /// :installdir, :system32 and three CSIDL placeholders replaced. A piece that starts with
        /// '&gt;' is instead replaced by quoted /column:value switches taken from the table it
        /// names.
        /// </summary>
        public static String getResolvedToken(string DeployKitLoc, string InstallLoc, string token)
        {

            string returnVal = null;

            // The pieces are joined back with no separator, so commas disappear from the result.
            // For example, "a,b" becomes "ab".
            string[] tokens = token.Split(',');

            for (int i = 0; i < tokens.Length; i++)
            {

                // A null DeployKitLoc leaves :sourcedir untouched. InstallLoc has no such guard
                // and must not be null.
                if (DeployKitLoc != null)
                {
                    // Substring drops the last character, which strips a trailing separator. For
                    // example, "C:\Kit\" becomes "C:\Kit", so ":sourcedir\x" yields "C:\Kit\x". An
                    // empty location makes Substring throw. String.Replace is case-sensitive, so
                    // ":SourceDir" is not matched.
                    tokens[i] = tokens[i].Replace(":sourcedir", DeployKitLoc.Substring(0, DeployKitLoc.Length - 1));
                }
                tokens[i] = tokens[i].Replace(":installdir", InstallLoc.Substring(0, InstallLoc.Length - 1));
                // getSystem32 runs a native lookup again for every piece.
                tokens[i] = tokens[i].Replace(":system32", getSystem32());

                // One buffer is reused for the three folder lookups. Each call refills it before
                // ToString reads it, so each placeholder gets its own folder.
                System.Text.StringBuilder sbPath = new System.Text.StringBuilder(2000);

                myRegistry.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, myRegistry.CSIDL_COMMON_DESKTOPDIRECTORY, false);
                tokens[i] = tokens[i].Replace(":CSIDL_COMMON_DESKTOPDIRECTORY", sbPath.ToString());
                myRegistry.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, myRegistry.CSIDL_COMMON_STARTUP, false);
                tokens[i] = tokens[i].Replace(":CSIDL_COMMON_STARTUP", sbPath.ToString());
                myRegistry.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                tokens[i] = tokens[i].Replace(":CSIDL_COMMON_PROGRAMS", sbPath.ToString());


                // The table check runs after the path replacements. An empty piece, for example
                // from "a,,b", has no first character, so this index throws.
                if (tokens[i][0] == '>')
                {
                    string tableName = tokens[i].Substring(1);

                    // The indexer returns null for an unknown table name, which then fails on the
                    // next line.
                    DataTable ds = Program.setupDataSet.Tables[tableName];

                    // This changes the named table's shared DefaultView, and the filter stays in
                    // place after this method returns.
                    ds.DefaultView.RowFilter = getFilterOsBit(ds);

                    string sstrReplace = null;
                    // The loop runs only for j = 0 and breaks after it, so only the first visible
                    // row is used. If the filter leaves no rows, indexing row 0 throws.
                    for (int j = 0; j < 1; j++)
                    {
                        for (int k = 0; k < ds.Columns.Count; k++)
                        {
                            if (ds.Columns[k].ColumnMapping != MappingType.Hidden)
                            {
                                if (sstrReplace != null)
                                    sstrReplace = sstrReplace + " ";
                                // Hidden columns are skipped. For visible columns name and port
                                // holding x and 8080, the result is "/name:x" "/port:8080", each
                                // part in quotes and separated by one space.
                                sstrReplace = sstrReplace + "\"" + "/" + ds.Columns[k].ColumnName + ":" + ds.DefaultView[j][k].ToString() + "\"";
                            }
                        }
                        break;
                    }
                    // If every column is hidden, sstrReplace is still null, and this piece adds
                    // nothing to the result.
                    tokens[i] = sstrReplace;

                }
                // Adding null to a string in C# yields the string, so returnVal needs no initial
                // value.
                returnVal = returnVal + tokens[i];
            }
            return returnVal;
        }

        /// <summary>
        /// Copies the directories and files listed in the "deploy" table for Component, in
        /// ascending order, and registers files as each row asks. Per-file errors are swallowed, so
        /// one failed file does not stop the rest.
        /// </summary>
        public static bool ExecuteStep_Copy(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["deploy"];

            // Both the filter and the sort are reset here. ExecuteStep calls Cleanup just before
            // this method, and Cleanup leaves the same DefaultView sorted as "order desc".
            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);
            setupDataSet.DefaultView.Sort = "order";

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                // Only the exact, case-sensitive unit values "directory" and "file" do anything.
                // Rows with any other unit are skipped.
                if (drvItm["unit"].ToString() == "directory")
                {
                    String ResolvedSource = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["source"].ToString());
                    String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());

                    myMisc.CopyDirectory2(ResolvedSource, ResolvedTarget);
                }
                else if (drvItm["unit"].ToString() == "file")
                {
                    String ResolvedSource = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["source"].ToString());
                    String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());

                    // The target's parent folder is created before the copy in both overwrite
                    // branches. Create does nothing if the folder already exists.
                    System.IO.FileInfo fi = new System.IO.FileInfo(ResolvedTarget);
                    fi.Directory.Create();

                    // Check Overwrite and do the appropriate.
                    if (drvItm["overwite"].ToString() == "no")
                    {
                        // This branch handles only overwite equal to "no"; any other value,
                        // including an empty cell, takes the overwrite branch. An existing target
                        // is left as it is. A failure while copying or registering is caught and
                        // ignored.
                        if (!File.Exists(ResolvedTarget))
                        {
                            try
                            {
                                System.IO.File.Copy(ResolvedSource, ResolvedTarget, false);
                                if (drvItm["register"].ToString() == "yes")
                                {
                                    myRegistry.Register(ResolvedTarget);
                                }
                                else if (drvItm["register"].ToString() == "regasm")
                                {
                                    myRegistry.RegisterAsm(ResolvedTarget);
                                }
                            }
                            catch
                            {
                                // Do nothing.
                            }
                        }
                    }
                    else
                    {
                        // SetAttributes clears read-only and similar flags so that File.Copy can
                        // replace the file. The old file is unregistered before it is replaced.
                        // These calls sit outside the try, so their exceptions reach the caller.
                        if (File.Exists(ResolvedTarget))
                        {
                            // First Unregister the existing file if it is to be registered and then overwrite.
                            System.IO.File.SetAttributes(ResolvedTarget, System.IO.FileAttributes.Normal);
                            if (drvItm["register"].ToString() == "yes")
                            {
                                myRegistry.UnRegister(ResolvedTarget);
                            }
                            else if (drvItm["register"].ToString() == "regasm")
                            {
                                myRegistry.UnRegisterAsm(ResolvedTarget);
                            }
                        }
                        // Registration runs only after a successful copy. A failure in either the
                        // copy or the registration is ignored.
                        try
                        {
                            System.IO.File.Copy(ResolvedSource, ResolvedTarget, true);
                            if (drvItm["register"].ToString() == "yes")
                            {
                                myRegistry.Register(ResolvedTarget);
                            }
                            else if (drvItm["register"].ToString() == "regasm")
                            {
                                myRegistry.RegisterAsm(ResolvedTarget);
                            }
                        }
                        catch
                        {
                            // Do nothing.
                        }
                    }
                }
            }
            // Always returns true, because failures either throw or are swallowed.
            return true;
        }

        /// <summary>
        /// Removes this component's deploy entries in descending order. An entry is skipped when
        /// another component that still exists lists the same target. Directories go through
        /// myMisc.DeleteDirectory; files are unregistered and then deleted.
        /// </summary>
        public static bool ExecuteStep_Delete(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {
            DataTable setupDataSet = Program.setupDataSet.Tables["deploy"];

            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);
            // Descending order handles rows with higher order values first, the reverse of the
            // order ExecuteStep_Copy uses.
            setupDataSet.DefaultView.Sort = "order desc";

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                bool bAttachedComponents = false;

                System.Data.DataRowView drvItm = setupDataSet.DefaultView[j];

                // A separate DataView is used so that this lookup does not change the DefaultView
                // being iterated by the outer loop.
                DataView dv = new DataView(setupDataSet);

                // The match uses the raw target text, not the resolved path. Two rows whose text
                // differs but that resolve to the same path are not treated as shared.
                dv.RowFilter = "(comid<>'" + Component + "')and(target='" + drvItm["target"].ToString() + "')and" + getFilterOsBit(setupDataSet);

                for (int i = 0; i < dv.Count; i++)
                {
                    // A single existing component that lists the same target is enough to keep the
                    // entry.
                    if (myComponent.ComponentExists(dv[i]["comid"].ToString()))
                    {
                        bAttachedComponents = true;
                        break;
                    }
                }

                if (!bAttachedComponents)
                {

                    if (drvItm["unit"].ToString() == "directory")
                    {
                        String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());
                        myMisc.DeleteDirectory(ResolvedTarget);
                    }
                    else if (drvItm["unit"].ToString() == "file")
                    {
                        String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());

                        // Only files whose row says overwite "yes" are removed. Rows marked "no"
                        // leave the file in place. Unregistering happens before the delete, while
                        // the file is still there.
                        if (drvItm["overwite"].ToString() == "yes" && File.Exists(ResolvedTarget))
                        {
                            if (drvItm["register"].ToString() == "yes")
                            {
                                myRegistry.UnRegister(ResolvedTarget);
                            }
                            else if (drvItm["register"].ToString() == "regasm")
                            {
                                myRegistry.UnRegisterAsm(ResolvedTarget);
                            }
                            File.Delete(ResolvedTarget);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like ExecuteStep_Delete, except that directories go through
        /// myMisc.CleanupDirectory. ExecuteStep runs this just before ExecuteStep_Copy for a copy
        /// step.
        /// </summary>
        public static bool ExecuteStep_Cleanup(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {
            DataTable setupDataSet = Program.setupDataSet.Tables["deploy"];

            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);
            // Sorted in reverse so that rows with higher order values are handled first.
            // ExecuteStep_Copy later re-sorts the same DefaultView to ascending.
            setupDataSet.DefaultView.Sort = "order desc";

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                bool bAttachedComponents = false;

                System.Data.DataRowView drvItm = setupDataSet.DefaultView[j];

                DataView dv = new DataView(setupDataSet);

                dv.RowFilter = "(comid<>'" + Component + "')and(target='" + drvItm["target"].ToString() + "')and" + getFilterOsBit(setupDataSet);

                for (int i = 0; i < dv.Count; i++)
                {
                    if (myComponent.ComponentExists(dv[i]["comid"].ToString()))
                    {
                        bAttachedComponents = true;
                        break;
                    }
                }

                if (!bAttachedComponents)
                {

                    if (drvItm["unit"].ToString() == "directory")
                    {
                        String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());
                        // Only the directory call differs from ExecuteStep_Delete. The file
                        // handling below is the same.
                        myMisc.CleanupDirectory(ResolvedTarget);
                    }
                    else if (drvItm["unit"].ToString() == "file")
                    {
                        String ResolvedTarget = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["target"].ToString());

                        if (drvItm["overwite"].ToString() == "yes" && File.Exists(ResolvedTarget))
                        {
                            if (drvItm["register"].ToString() == "yes")
                            {
                                myRegistry.UnRegister(ResolvedTarget);
                            }
                            else if (drvItm["register"].ToString() == "regasm")
                            {
                                myRegistry.UnRegisterAsm(ResolvedTarget);
                            }
                            File.Delete(ResolvedTarget);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Registers each file listed in the "register" table for Component. The registerwith value
        /// selects regsvr-style, regasm-style or oitAddin handling.
        /// </summary>
        public static bool ExecuteStep_Register(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["register"];

            // No Sort is set here, so rows are handled in the order the view presents them.
            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                String ResolvedFile = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["file"].ToString());

                // Check Overwrite and do the appropriate.
                if (drvItm["registerwith"].ToString() == "regsvr")
                {
                    // "regsvr" and "regasm" must match exactly. "oitAddin" is compared in any
                    // letter case. Rows with other registerwith values are skipped.
                    myRegistry.Register(ResolvedFile);
                }
                else if (drvItm["registerwith"].ToString() == "regasm")
                {
                    myRegistry.RegisterAsm(ResolvedFile);
                }
                else if (drvItm["registerwith"].ToString().ToLower() == "oitAddin".ToLower())
                {
                    // A pointer size of 4 means a 32-bit process, which runs belreNix32.exe; any
                    // other size runs belreNix64.exe.
                    if (System.IntPtr.Size == 4)
                    {
                        // The locations are joined without adding a separator, so they must
                        // already end in one. For example, C:\App\ gives
                        // C:\App\oitAddin\belreNix32.exe.
                        string sstrAddinExe = InstallLoc + @"oitAddin\belreNix32.exe";

                        // Arguments are install, the kit's oitAddin folder and the install's
                        // oitAddin folder, each in quotes. The call blocks until the tool exits,
                        // and its exit code is not read.
                        System.Diagnostics.Process tmpret = System.Diagnostics.Process.Start(sstrAddinExe, " \"install\" \"" + DeployKitLoc + "oitAddin\" \"" + InstallLoc + "oitAddin\"");
                        tmpret.WaitForExit();
                    }
                    else
                    {
                        string sstrAddinExe = InstallLoc + @"oitAddin\belreNix64.exe";

                        System.Diagnostics.Process tmpret = System.Diagnostics.Process.Start(sstrAddinExe, " \"install\" \"" + DeployKitLoc + "oitAddin\" \"" + InstallLoc + "oitAddin\"");
                        tmpret.WaitForExit();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Undoes ExecuteStep_Register for Component. A file is skipped when another existing
        /// component lists the same file text in the "register" table.
        /// </summary>
        public static bool ExecuteStep_UnRegister(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["register"];

            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                bool bAttachedComponents = false;

                DataView dv = new DataView(setupDataSet);

                // Sharing is decided on the raw file text before token resolution, using a
                // separate view so that the DefaultView loop is not disturbed.
                dv.RowFilter = "(comid<>'" + Component + "')and(file='" + drvItm["file"].ToString() + "')and" + getFilterOsBit(setupDataSet);

                for (int i = 0; i < dv.Count; i++)
                {
                    if (myComponent.ComponentExists(dv[i]["comid"].ToString()))
                    {
                        bAttachedComponents = true;
                        break;
                    }
                }

                if (!bAttachedComponents)
                {

                    String ResolvedFile = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["file"].ToString());

                    // Check Overwrite and do the appropriate.
                    if (drvItm["registerwith"].ToString() == "regsvr")
                    {
                        myRegistry.UnRegister(ResolvedFile);
                    }
                    else if (drvItm["registerwith"].ToString() == "regasm")
                    {
                        myRegistry.UnRegisterAsm(ResolvedFile);
                    }
                    else if (drvItm["registerwith"].ToString().ToLower() == "oitAddin".ToLower())
                    {

                        // The uninstall tool runs only if the matching 32-bit or 64-bit executable
                        // exists.
                        if (System.IntPtr.Size == 4)
                        {
                            if (File.Exists(InstallLoc + @"oitAddin\belreNix32.exe"))
                            {
                                Process uninstAddin = System.Diagnostics.Process.Start(InstallLoc + @"oitAddin\belreNix32.exe", " \"uinstall\" \"" + InstallLoc + "oitAddin\"");
                                uninstAddin.WaitForExit();
                            }
                        }
                        else
                        {
                            if (File.Exists(InstallLoc + @"oitAddin\belreNix64.exe"))
                            {
                                Process uninstAddin = System.Diagnostics.Process.Start(InstallLoc + @"oitAddin\belreNix64.exe", " \"uinstall\" \"" + InstallLoc + "oitAddin\"");
                                uninstAddin.WaitForExit();
                            }
                        }
                        // The folder is cleared only after the tool has exited, so its own
                        // executable can be deleted too.
                        if (Directory.Exists(InstallLoc + "oitAddin"))
                        {
                            DirectoryInfo di = new DirectoryInfo(InstallLoc + "oitAddin");
                            // Only top-level files are deleted. Directory.Delete without recursion
                            // throws if a subfolder remains.
                            foreach (FileInfo file in di.GetFiles())
                            {
                                file.Delete();
                            }
                            Directory.Delete(InstallLoc + "oitAddin");
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Creates each shortcut listed in the "shortcut" table for Component by calling
        /// CreateShortCut with resolved file and location paths. Unlike the removal steps, it does
        /// no check for sharing with other components.
        /// </summary>
        public static bool ExecuteStep_CreateShortcuts(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["shortcut"];

            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                String ResolvedFile = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["file"].ToString());
                String ResolvedLocation = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["location"].ToString());

                // Any existing link with the same name is removed before the new one is written.
                if (File.Exists(ResolvedLocation + @"\" + drvItm["item"].ToString() + ".lnk"))
                {
                    File.Delete(ResolvedLocation + @"\" + drvItm["item"].ToString() + ".lnk");
                }
                CreateShortCut(drvItm["item"].ToString(), ResolvedFile, ResolvedLocation);
            }
            return true;
        }

        /// <summary>
        /// Deletes this component's shortcut links unless another existing component lists a
        /// shortcut with the same item.
        /// </summary>
        public static bool ExecuteStep_DeleteShortcuts(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["shortcut"];

            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                System.Data.DataRowView drvItm = setupDataSet.DefaultView[j];



                bool bAttachedComponents = false;

                DataView dv = new DataView(setupDataSet);

                // Sharing is keyed on the item text only. Another component's row with the same
                // item keeps the link even if its location differs.
                dv.RowFilter = "(comid<>'" + Component + "')and(item='" + drvItm["item"].ToString() + "')and" + getFilterOsBit(setupDataSet);

                for (int i = 0; i < dv.Count; i++)
                {
                    if (myComponent.ComponentExists(dv[i]["comid"].ToString()))
                    {
                        bAttachedComponents = true;
                        break;
                    }
                }

                if (!bAttachedComponents)
                {
                    String ResolvedFile = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["file"].ToString());
                    String ResolvedLocation = getResolvedToken(DeployKitLoc, InstallLoc, drvItm["location"].ToString());

                    // Only the .lnk file is removed. The App Paths registry entry written by
                    // CreateShortCut is left untouched.
                    if (File.Exists(ResolvedLocation + @"\" + drvItm["item"].ToString() + ".lnk"))
                    {
                        File.Delete(ResolvedLocation + @"\" + drvItm["item"].ToString() + ".lnk");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the executable named by the step row's own params column and waits for it to exit.
        /// This step reads no other table.
        /// </summary>
        public static bool ExecuteStep_Execute(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {

            String ResolvedParams = getResolvedToken(DeployKitLoc, InstallLoc, drvStep["params"].ToString());

            string sstrSubParams = drvStep["subparams"].ToString();

            string ResolvedSubParams = null;

            // A subparams value of "na" means no arguments. Any other value goes through
            // getResolvedToken.
            if (sstrSubParams == "na")
            {
                ResolvedSubParams = null;
            }
            else
            {
                ResolvedSubParams = getResolvedToken(DeployKitLoc, InstallLoc, sstrSubParams);
            }


            // If setup is silent then passes silent option to oitPDFPrinterInstall
            System.IO.FileInfo fiParams = new System.IO.FileInfo(ResolvedParams);
            // Only the file-name part is compared, and letter case is ignored. Other executables
            // get no installtype option.
            if (fiParams.Name.ToLower() == "oitPDFPrinterInstall.exe".ToLower())
            {
                if (Program.dsInit == null)
                {
                    // A null Program.dsInit selects verbose, and any other value selects silent.
                    // When subparams was "na", null += yields just the option text, for example "
                    // \"/installtype:silent\"".
                    ResolvedSubParams += " \"/installtype:verbose\"";
                }
                else
                {
                    ResolvedSubParams += " \"/installtype:silent\"";
                }
            }


            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo(ResolvedParams);
            processStartInfo.Arguments = ResolvedSubParams;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = processStartInfo;


            // The log writer is closed and cleared before the child process starts. It is reopened
            // only after the child exits, so if Start throws, Program.swr stays null.
            Program.swr.Close();
            Program.swr = null;

            process.Start();
            process.WaitForExit();

            String Path = System.IO.Path.GetTempPath();

            // AppendText creates the log file in the temp folder if it is missing, and otherwise
            // adds to its end.
            Program.swr = File.AppendText(Path + "\\organiseitSetupLog.txt");

            return true;
        }

        /// <summary>
        /// Sends one step row to the handler named by its subaction. It always returns true.
        /// </summary>
        public static bool ExecuteStep(string Component, string DeployKitLoc, string InstallLoc, DataRowView drvStep)
        {
            // A copy step first runs Cleanup on the component's earlier entries and then copies
            // the new ones.
            if (drvStep["subaction"].ToString() == "copy")
            {
                ExecuteStep_Cleanup(Component, DeployKitLoc, InstallLoc, drvStep);
                ExecuteStep_Copy(Component, DeployKitLoc, InstallLoc, drvStep);
            }

            // This chain starts a separate if, so "copy" matches none of its branches. A subaction
            // matching no branch does nothing.
            if (drvStep["subaction"].ToString() == "delete")
            {
                ExecuteStep_Delete(Component, DeployKitLoc, InstallLoc, drvStep);
            }
            else if (drvStep["subaction"].ToString() == "execute")
            {
                ExecuteStep_Execute(Component, DeployKitLoc, InstallLoc, drvStep);
            }
            else if (drvStep["subaction"].ToString() == "register")
            {
                ExecuteStep_Register(Component, DeployKitLoc, InstallLoc, drvStep);
            }
            else if (drvStep["subaction"].ToString() == "unregister")
            {
                ExecuteStep_UnRegister(Component, DeployKitLoc, InstallLoc, drvStep);
            }
            else if (drvStep["subaction"].ToString() == "shortcutscreate")
            {
                ExecuteStep_CreateShortcuts(Component, DeployKitLoc, InstallLoc, drvStep);
            }
            else if (drvStep["subaction"].ToString() == "shortcutsdelete")
            {
                ExecuteStep_DeleteShortcuts(Component, DeployKitLoc, InstallLoc, drvStep);
            }

            return true;
        }

        /// <summary>
        /// Runs the component's install steps in ascending order. Before each step, it shows the
        /// step's subaction on elabInfo.
        /// </summary>
        public static bool ExecuteSteps_Install(string Component, string DeployKitLoc, string InstallLoc, System.Windows.Forms.Label elabInfo, System.Windows.Forms.PictureBox pictureBox1)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["step"];

            // Resets the shared "step" DefaultView to this component's install rows before
            // looping.
            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and(action='install')";
            setupDataSet.DefaultView.Sort = "order";

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                // Inc the progress bar.
                elabInfo.Text = "Step: " + drvItm["subaction"].ToString();
                // Refresh repaints both controls at once, so the step name is shown before that
                // step's work starts.
                elabInfo.Refresh();
                pictureBox1.Refresh();

                ExecuteStep(Component, DeployKitLoc, InstallLoc, drvItm);
            }

            return true;
        }

        /// <summary>
        /// Runs the component's uninstall steps in ascending order, with no UI updates.
        /// </summary>
        public static bool ExecuteSteps_UnInstall(string Component, string DeployKitLoc, string InstallLoc)
        {

            DataTable setupDataSet = Program.setupDataSet.Tables["step"];

            // Uses the same step table as install, selecting rows by action='uninstall'.
            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and(action='uninstall')";
            setupDataSet.DefaultView.Sort = "order";

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                ExecuteStep(Component, DeployKitLoc, InstallLoc, drvItm);

            }
            return true;
        }

        /// <summary>
        /// Returns true when the process or service named in the row is not running. A running
        /// service is stopped here when the row's autostop is "yes". InstallLoc is not read.
        /// </summary>
        public static bool IsProcessStopped(string InstallLoc, DataRowView drvProcessCheck)
        {
            if (drvProcessCheck["processtype"].ToString() == "executable")
            {

                // GetProcessesByName matches the process name without its extension. Any process
                // with that name counts as running.
                Process[] localByName = Process.GetProcessesByName(drvProcessCheck["process"].ToString());
                if (localByName.Length > 0)  // Process Exists Intentionally.
                {
                    return false;
                }
                return true;
            }
            else if (drvProcessCheck["processtype"].ToString() == "service")
            {
                // A service that myWinSrv reports as absent counts as stopped.
                if (myWinSrv.Exists(drvProcessCheck["process"].ToString()))
                {
                    // Check If Service is Stopped.
                    ServiceController winserv = new ServiceController(drvProcessCheck["process"].ToString());
                    if (winserv.Status != ServiceControllerStatus.Stopped)
                    {
                        if (drvProcessCheck["autostop"].ToString() == "yes")  // Shoudl we Stop the Service.
                        {
                            try
                            {
                                // Waits up to 10 seconds. A timeout from WaitForStatus, or a
                                // failed Stop, is caught below and reported as not stopped.
                                TimeSpan timeout = new TimeSpan(0, 0, 0, 10);
                                winserv.Stop();
                                winserv.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // Any other processtype value is reported as not stopped.
                return false;
            }
        }

        /// <summary>
        /// Checks every processcheck row for Component and returns a text list of the processes
        /// still running, or null if none are. Checking can stop services whose autostop is "yes".
        /// </summary>
        public static string HaveAllComponentProcessesStopped(string Component, string InstallLoc, System.Collections.ArrayList tmp)
        {
            string sstrReturn = null;

            DataTable setupDataSet = Program.setupDataSet.Tables["processcheck"];


            setupDataSet.DefaultView.RowFilter = "(comid='" + Component + "')and" + getFilterOsBit(setupDataSet);

            for (int j = 0; j < setupDataSet.DefaultView.Count; j++)
            {
                DataRowView drvItm = setupDataSet.DefaultView[j];

                bool bstopped = IsProcessStopped(InstallLoc, drvItm);

                if (bstopped == false)
                {
                    // tmp is supplied by the caller and holds lowercased names already reported,
                    // so a name is listed only once across calls. "Foo" and "foo" count as the
                    // same name.
                    if (tmp.IndexOf(drvItm["process"].ToString().ToLower()) < 0)
                    {
                        tmp.Add(drvItm["process"].ToString().ToLower());

                        // Each entry starts with "\n\r". For example, a running service foo adds
                        // "\n\rfoo (service)".
                        sstrReturn = sstrReturn + "\n\r" + drvItm["process"] + " (" + drvItm["processtype"] + ")";
                    }

                }
            }

            // Null means every process checked was found stopped.
            return sstrReturn;
        }

    }
}
