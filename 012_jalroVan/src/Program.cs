/*
 * Removes a fixed set of installation entries from the Windows registry once the user confirms
 * with Y. Main works in three passes over one shared RegistryKey variable. For each braced ID, it
 * deletes uninstall entries under HKEY_LOCAL_MACHINE and under every loaded hive in HKEY_USERS.
 * For each packed ID, it deletes installer product keys under the classes, current-user and
 * userdata trees. Finally, it deletes the product's own installation key in both registry views.
 * Every delete comes after a read-only open that serves as an existence check, and any exception
 * during the passes ends the run with an abort message.
 */
using System;
using System.Linq;
using System.Collections;
using Microsoft.Win32;

namespace jalroVan
{
    class Program
    {
        /// <summary>
        /// Reads no arguments and runs the whole cleanup in one pass; every opened key is closed
        /// before its tree is deleted, and the userdata subkey names are copied out before that key
        /// is closed.
        /// </summary>
        static void Main(string[] args)
        {
            // Welcome message and confirmation
            Console.WriteLine("This will clean the nordetra installation keys from registry.\n\rDo you wish to continue? Y/N");

            // Passing true intercepts the key so it is not echoed after the prompt, and a single
            // keystroke answers without Enter.
            ConsoleKeyInfo confirmation = Console.ReadKey(true);
            // Any key other than y or Y, including Enter or N, returns before a single registry
            // key is read or touched.
            if (confirmation.KeyChar.ToString().ToLower() != "y")
            {
                return;
            }
            Console.WriteLine("Filling intallation ids to be removed.");

            // Please define the product IDs to be removed below.
            // The ids in here must be read from the 'software\microsoft\windows\currentversion\uninstall key' in case of versions installed with WiX
            ArrayList installationIDs = new ArrayList();
            // Entries are stored as objects in the ArrayList and turned back into text by the path
            // concatenations below, so each must match the subkey name exactly, braces included,
            // or every probe for it returns null.
            installationIDs.Add("{3529C9E6-0E41-4E13-BF9D-0EAD5E8AC249}");
            installationIDs.Add("{0FB3DD3F-0B8C-4E77-B446-15A892481F23}");
            installationIDs.Add("{FA525C88-7B86-48CB-8692-D8D21659CBFB}");
            installationIDs.Add("{0812932B-EFF1-4042-9271-9F28D522429D}");
            installationIDs.Add("{0E40DADE-3116-4F54-9AFE-EC76C7753335}");

            // The ids in here are product ids in the packed format in which they are stored in the installer key
            ArrayList shortInstallationIDs = new ArrayList();
            // These feed only the second loop; nothing in the code derives them from the braced
            // list above, which holds five entries against these four, so each list is used
            // exactly as written.
            shortInstallationIDs.Add("B23921801FFE24042917F9825D2224D9");
            shortInstallationIDs.Add("6E9C925314E031E4FBD9E0DAE5A82C94");
            shortInstallationIDs.Add("F3DD3BF0C8B077E44B64518A2984F132");
            shortInstallationIDs.Add("88C525AF68B7BC8468298D2D6195BCBF");

            // One variable serves every probe; each handle is closed before the matching delete,
            // so no handle stays open while its tree is removed.
            RegistryKey key = null;

            
            // Wraps all three passes, so an exception from any probe or delete outside the inner
            // try lands in the handler at the end; keys deleted before the failure stay deleted.
            try
            {
            // For each braced ID, eight machine-wide paths are checked, then the same eight under
            // every loaded user hive. The forms are the bare ID, the ID with a fixed name prefix,
            // and both of those inside an 'Uninstall Information' subkey, each in the native and
            // WOW6432Node views.
            for (int i = 0; i < installationIDs.Count; i++)
            {
                try
                {
                    // An exception from this or any later delete (for example, access denied when
                    // not elevated) prints the abort message and ends the program.
                    key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\uninstall\" + installationIDs[i], false);
                    
                    // The read-only open serves only as an existence test: the one-argument
                    // DeleteSubKeyTree throws ArgumentException for a missing subkey, which would
                    // abort the whole run, so absent entries are skipped instead.
                    if (key != null)
                    {
                        key.Close();
                        Registry.LocalMachine.DeleteSubKeyTree(@"software\microsoft\windows\currentversion\uninstall\" + installationIDs[i]);
                    }
                }

                catch (Exception ex)
                {
                    // Prints the exception type and message, then waits for a key press so the
                    // output can be read before the process ends; nothing deleted for earlier IDs
                    // is restored.
                    Console.WriteLine(ex.GetType().ToString());
                    Console.WriteLine(ex.Message);
                    Console.WriteLine("jalroVan will abort!!!");
                    Console.ReadKey();
                    return;
                }



                // WOW6432Node holds the 32-bit registry view on 64-bit Windows, so entries written
                // by 32-bit installers turn up here rather than at the native path probed above.
                key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\" + installationIDs[i]);
                }

                // Here the fixed prefix is joined directly to the ID to form one subkey name, so
                // prefix_ plus the ID is looked up rather than the bare ID.
                key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i]);
                }

                key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i]);
                }

                // These four probes repeat the bare and prefixed forms one level deeper, inside
                // the 'Uninstall Information' subkey of the uninstall key, again in both views.
                key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i]);
                }

                key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i]);
                }

                key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i]);
                }


                key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i], false);
                if (key != null)
                {
                    key.Close();
                    Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i]);
                }

                // HKEY_USERS lists only hives that are currently loaded, so entries in profiles
                // whose hive is not loaded are not reached; the list is fetched again for each ID.
                string[] userSideIDs = Registry.Users.GetSubKeyNames(); 
                for (int j = 0; j < userSideIDs.Length; j++)
                {
                    // Each hive name is prefixed to the same relative paths used above; any hive
                    // lacking the path returns null and is skipped without error.
                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield_" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\" + installationIDs[i]);
                    }

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i]);
                    }

                  

                    key = Registry.Users.OpenSubKey(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.Users.DeleteSubKeyTree(userSideIDs[j] + @"\software\WOW6432Node\microsoft\windows\currentversion\uninstall\InstallShield Uninstall Information\InstallShield_" + installationIDs[i]);
                    }
                }
            }

            // Second pass: each packed ID is used as given as a subkey name under the installer
            // Products keys of several trees, with the same probe-then-delete pattern.
            for (int i = 0; i < shortInstallationIDs.Count; i++)
            {
                // HKEY_CLASSES_ROOT is a merged view over the machine and current-user Classes
                // keys, so a key removed through it may already be gone when the LocalMachine
                // probe below runs; the null check covers that.
                key = Registry.ClassesRoot.OpenSubKey(@"installer\Products\" + shortInstallationIDs[i], false);               
                    if (key != null)
                    {
                        key.Close();
                        Registry.ClassesRoot.DeleteSubKeyTree(@"installer\Products\" + shortInstallationIDs[i]);
                    }

                    key = Registry.LocalMachine.OpenSubKey(@"software\Classes\installer\Products\" + shortInstallationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.LocalMachine.DeleteSubKeyTree(@"software\Classes\installer\Products\" + shortInstallationIDs[i]);
                    }


                    key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\Classes\installer\Products\" + shortInstallationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\Classes\installer\Products\" + shortInstallationIDs[i]);
                    }

                    // CurrentUser reaches only the account running the tool, unlike the HKEY_USERS
                    // loop in the first pass, which visits every loaded hive.
                    key = Registry.CurrentUser.OpenSubKey(@"software\microsoft\installer\Products\" + shortInstallationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.CurrentUser.DeleteSubKeyTree(@"software\microsoft\installer\Products\" + shortInstallationIDs[i]);
                    }

                    key = Registry.CurrentUser.OpenSubKey(@"software\WOW6432Node\microsoft\installer\Products\" + shortInstallationIDs[i], false);
                    if (key != null)
                    {
                        key.Close();
                        Registry.CurrentUser.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\installer\Products\" + shortInstallationIDs[i]);
                    }

                    // The key is opened without a writable flag, so it is read-only. Its subkey
                    // names are copied into userIDs before Close so the variable can be reused for
                    // the probes; if the key is absent, the whole block is skipped.
                    key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\installer\userdata");
                    if (key != null)
                    {
                        string[] userIDs = key.GetSubKeyNames();
                        key.Close();

                        for (int j = 0; j < userIDs.Length; j++)
                        {
                            // The path is built as userdata, then the enumerated subkey, then
                            // Products, then the packed ID. With three subkeys under userdata and
                            // four packed IDs, this probe runs twelve times over the pass.
                            key = Registry.LocalMachine.OpenSubKey(@"software\microsoft\windows\currentversion\installer\userdata\"
                                    + userIDs[j] + @"\Products\" + shortInstallationIDs[i]);

                            if (key != null)
                            {
                                key.Close();
                                Registry.LocalMachine.DeleteSubKeyTree(@"software\microsoft\windows\currentversion\installer\userdata\"
                                        + userIDs[j] + @"\Products\" + shortInstallationIDs[i]);
                            }
                        }
                    }

                    // Runs the same enumeration in the WOW6432Node view; this userIDs is a
                    // separate block-scoped array, independent of the one above.
                    key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\installer\userdata");
                    if (key != null)
                    {
                        string[] userIDs = key.GetSubKeyNames();
                        key.Close();

                        for (int j = 0; j < userIDs.Length; j++)
                        {
                            key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\microsoft\windows\currentversion\installer\userdata\"
                                    + userIDs[j] + @"\Products\" + shortInstallationIDs[i]);

                            if (key != null)
                            {
                                key.Close();
                                Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\microsoft\windows\currentversion\installer\userdata\"
                                        + userIDs[j] + @"\Products\" + shortInstallationIDs[i]);
                            }
                        }
                    }

            }


            // Runs once, after both loops: removes the product's installation key first in the
            // 32-bit view and then in the native view, each only if present.
            key = Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\nordetra\nordetra\installation", false); ;
            if (key != null)
            {
                key.Close();
                Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\nordetra\nordetra\installation");
            }

            key = Registry.LocalMachine.OpenSubKey(@"software\nordetra\nordetra\installation", false); ;
            if (key != null)
            {
                key.Close();
                Registry.LocalMachine.DeleteSubKeyTree(@"software\nordetra\nordetra\installation");
            }
            }
            catch (Exception ex)
            {
                // Handles failures from any probe or delete outside the inner try, with the same
                // output and key wait as that handler; on success, Main instead returns with no
                // message or pause.
                Console.WriteLine(ex.GetType().ToString());
                Console.WriteLine(ex.Message);
                Console.WriteLine("jalroVan will abort!!!");
                Console.ReadKey();
                return;
            }
        }
    }
}
