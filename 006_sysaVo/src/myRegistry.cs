/*
 * Handles the install-time setup of a Windows program: string values under HKEY_LOCAL_MACHINE's
 * software key, COM registration through regsvr32, an Explorer context-menu verb for all file
 * types, and .lnk shortcuts in the all-users desktop, Programs and Startup folders. Each registry
 * helper chooses between the plain software path and the WOW6432Node path from the pointer size of
 * the running process, opens the key, and closes it in a finally block. GetRegistryValue falls
 * back to SetRegistryValue when a read fails. CreateSendTo reads ProgramLocation through
 * GetRegistryValue, so that value should be written before the verb is created. Shortcut creation
 * and deletion map a fixed set of item names to target folders found with SHGetSpecialFolderPath.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using IWshRuntimeLibrary;

namespace sysaVo
{
    /// <summary>
    /// Holds only constants and static methods and keeps no state between calls, so order matters
    /// only where one method reads a registry value another writes.
    /// </summary>
    class myRegistry
    {
        //  for shortcuts
        public const int CSIDL_DESKTOP = 0x0000;        // <desktop>
        /// <summary>
        /// Folder ids passed as nFolder to SHGetSpecialFolderPath; the shortcut methods below use
        /// only CSIDL_COMMON_DESKTOPDIRECTORY, CSIDL_COMMON_PROGRAMS and CSIDL_COMMON_STARTUP.
        /// </summary>
        public const int CSIDL_INTERNET = 0x0001;        // Internet Explorer (icon on desktop)
        public const int CSIDL_PROGRAMS = 0x0002;        // Start Menu\Programs
        public const int CSIDL_CONTROLS = 0x0003;        // My Computer\Control Panel
        public const int CSIDL_PRINTERS = 0x0004;        // My Computer\Printers
        public const int CSIDL_PERSONAL = 0x0005;        // My Documents
        public const int CSIDL_FAVORITES = 0x0006;        // <user name>\Favorites
        public const int CSIDL_STARTUP = 0x0007;        // Start Menu\Programs\Startup
        public const int CSIDL_RECENT = 0x0008;        // <user name>\Recent
        public const int CSIDL_SENDTO = 0x0009;        // <user name>\SendTo
        public const int CSIDL_BITBUCKET = 0x000a;        // <desktop>\Recycle Bin
        public const int CSIDL_STARTMENU = 0x000b;        // <user name>\Start Menu
        public const int CSIDL_MYDOCUMENTS = CSIDL_PERSONAL; //  Personal was just a silly name for My Documents
        public const int CSIDL_MYMUSIC = 0x000d;        // "My Music" folder
        public const int CSIDL_MYVIDEO = 0x000e;        // "My Videos" folder
        public const int CSIDL_DESKTOPDIRECTORY = 0x0010;        // <user name>\Desktop
        public const int CSIDL_DRIVES = 0x0011;        // My Computer
        public const int CSIDL_NETWORK = 0x0012;        // Network Neighborhood (My Network Places)
        public const int CSIDL_NETHOOD = 0x0013;        // <user name>\nethood
        public const int CSIDL_FONTS = 0x0014;        // windows\fonts
        public const int CSIDL_TEMPLATES = 0x0015;
        public const int CSIDL_COMMON_STARTMENU = 0x0016;        // All Users\Start Menu
        public const int CSIDL_COMMON_PROGRAMS = 0X0017;        // All Users\Start Menu\Programs
        public const int CSIDL_COMMON_STARTUP = 0x0018;        // All Users\Startup
        public const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;        // All Users\Desktop
        public const int CSIDL_APPDATA = 0x001a;        // <user name>\Application Data
        public const int CSIDL_PRINTHOOD = 0x001b;        // <user name>\PrintHood
        public const int CSIDL_LOCAL_APPDATA = 0x001c;        // <user name>\Local Settings\Applicaiton Data (non roaming)
        public const int CSIDL_ALTSTARTUP = 0x001d;        // non localized startup
        public const int CSIDL_COMMON_ALTSTARTUP = 0x001e;        // non localized common startup
        public const int CSIDL_COMMON_FAVORITES = 0x001f;
        public const int CSIDL_INTERNET_CACHE = 0x0020;
        public const int CSIDL_COOKIES = 0x0021;
        public const int CSIDL_HISTORY = 0x0022;
        public const int CSIDL_COMMON_APPDATA = 0x0023;        // All Users\Application Data
        public const int CSIDL_WINDOWS = 0x0024;        // GetWindowsDirectory()
        public const int CSIDL_SYSTEM = 0x0025;        // GetSystemDirectory()
        public const int CSIDL_PROGRAM_FILES = 0x0026;        // C:\Program Files
        public const int CSIDL_MYPICTURES = 0x0027;        // C:\Program Files\My Pictures
        public const int CSIDL_PROFILE = 0x0028;        // USERPROFILE
        public const int CSIDL_SYSTEMX86 = 0x0029;        // x86 system directory on RISC
        public const int CSIDL_PROGRAM_FILESX86 = 0x002a;        // x86 C:\Program Files on RISC
        public const int CSIDL_PROGRAM_FILES_COMMON = 0x002b;        // C:\Program Files\Common
        public const int CSIDL_PROGRAM_FILES_COMMONX86 = 0x002c;        // x86 Program Files\Common on RISC
        public const int CSIDL_COMMON_TEMPLATES = 0x002d;        // All Users\Templates
        public const int CSIDL_COMMON_DOCUMENTS = 0x002e;        // All Users\Documents
        public const int CSIDL_COMMON_ADMINTOOLS = 0x002f;        // All Users\Start Menu\Programs\Administrative Tools
        public const int CSIDL_ADMINTOOLS = 0x0030;        // <user name>\Start Menu\Programs\Administrative Tools
        public const int CSIDL_CONNECTIONS = 0x0031;        // Network and Dial-up Connections
        public const int CSIDL_COMMON_MUSIC = 0x0035;        // All Users\My Music
        public const int CSIDL_COMMON_PICTURES = 0x0036;        // All Users\My Pictures
        public const int CSIDL_COMMON_VIDEO = 0x0037;        // All Users\My Video
        public const int CSIDL_RESOURCES = 0x0038;        // Resource Direcotry
        public const int CSIDL_RESOURCES_LOCALIZED = 0x0039;        // Localized Resource Direcotry
        public const int CSIDL_COMMON_OEM_LINKS = 0x003a;        // Links to All Users OEM specific apps
        public const int CSIDL_CDBURN_AREA = 0x003b;        // USERPROFILE\Local Settings\Application Data\Microsoft\CD Burning
        public const int CSIDL_COMPUTERSNEARME = 0x003d;        // Computers Near Me (computered from Workgroup membership)
        /// <summary>
        /// The flag values sit in bits above every folder id listed here (the highest id is 0x003d
        /// and the lowest flag is 0x0800), so they can be ORed in without collision, e.g.
        /// CSIDL_COMMON_PROGRAMS | CSIDL_FLAG_CREATE gives 0x8017; no call in this class does so.
        /// </summary>
        public const int CSIDL_FLAG_CREATE = 0x8000;        // combine with CSIDL_ value to force folder creation in SHGetFolderPath()
        public const int CSIDL_FLAG_DONT_VERIFY = 0x4000;        // combine with CSIDL_ value to return an unverified folder path
        public const int CSIDL_FLAG_DONT_UNEXPAND = 0x2000;        // combine with CSIDL_ value to avoid unexpanding environment variables
        public const int CSIDL_FLAG_NO_ALIAS = 0x1000;        // combine with CSIDL_ value to insure non-alias versions of the pidl
        public const int CSIDL_FLAG_PER_USER_INIT = 0x0800;        // combine with CSIDL_ value to indicate per-user init (eg. upgrade)

        /// <summary>
        /// Fills lpszPath with the folder path for nFolder; callers here pass a StringBuilder of
        /// capacity 2000, a zero owner handle and fCreate false, and they do not look at the bool
        /// result.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);


        [DllImport("kernel32.dll")]
        static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(string lpFilename);

        [DllImport("kernel32.dll")]
        static extern UIntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("user32.dll")]
        static extern IntPtr CallWindowProc(UIntPtr lpPrevWndFunc, IntPtr hWnd,
                                         uint Msg, UIntPtr wParam, IntPtr lParam);

        #region "Registry Functions"
        /// <summary>
        /// Returns true when the named value can be read from HKLM software plus lstrLocation, with
        /// WOW6432Node inserted in a 64-bit process, and false otherwise; unlike GetRegistryValue
        /// it writes nothing on a miss.
        /// </summary>
        public static bool ExistsRegistryValue(String lstrLocation, String lstrName)
        {
            RegistryKey lobjKey = null;
            String lstrTemp = null;
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this tests the
            // bitness of the running process rather than of Windows; a 32-bit build on 64-bit
            // Windows takes the first branch.
            Boolean bln64bit = (IntPtr.Size == 4) ? false : true;
            try
            {

                if (!bln64bit)
                {
                    try
                    {
                        // Read-only open; a missing key yields null here, the member access on the
                        // next line then throws, and the catch turns that into false.
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, false);
                        // GetValue returns null for an absent value, so ToString throws and the
                        // catch reports false; any present value counts as existing, whatever its
                        // registry type.
                        lstrTemp = lobjKey.GetValue(lstrName).ToString();
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                // A 32 bit program runs in the WOW6432Node when
                // executing on 64 bit hardware
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, false);
                        lstrTemp = lobjKey.GetValue(lstrName).ToString();
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

            }
            finally
            {
                // The finally runs even after the return inside try, so a key that was opened is
                // flushed and closed; it is still null when the open found no key.
                if (lobjKey != null)
                {
                    lobjKey.Flush();
                    lobjKey.Close();
                }
            }
        }

        /// <summary>
        /// Removes the whole "nordetra" subtree under software, or under WOW6432Node in a 64-bit
        /// process. Returns false if that subtree is absent or cannot be opened for writing.
        /// </summary>
        public static bool DeleteRegistry(String lstrLocation)
        {
            RegistryKey lobjKey = null;
            Boolean bln64bit = (IntPtr.Size == 4) ? false : true;
            try
            {
                if (!bln64bit)
                {
                    try
                    {
                        // Write access on the parent is required because DeleteSubKeyTree removes
                        // a child of the key it is called on.
                        lobjKey = Registry.LocalMachine.OpenSubKey("software", true);
                        // Deletes nordetra and every key beneath it; DeleteSubKeyTree throws when
                        // that child is absent, and the catch maps this to false.
                        lobjKey.DeleteSubKeyTree("nordetra");
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                // A 32 bit program runs in the WOW6432Node when
                // executing on 64 bit hardware
                {
                    try
                    {
                        // The same deletion runs one level lower, under WOW6432Node, in a 64-bit
                        // process; the software key outside WOW6432Node is not touched on this
                        // path.
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node", true);
                        lobjKey.DeleteSubKeyTree("nordetra");
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

            }
            finally
            {
                if (lobjKey != null)
                {
                    lobjKey.Flush();
                    lobjKey.Close();
                }
            }
        }

        /// <summary>
        /// Removes one named value and returns true, or returns false when the key cannot be opened
        /// for writing or the value does not exist; single-argument DeleteValue throws for a
        /// missing value, so deleting the same name twice returns true and then false.
        /// </summary>
        public static bool DeleteRegistryValue(String lstrLocation, String lstrName)
        {
            RegistryKey lobjKey = null;
            Boolean bln64bit = (IntPtr.Size == 4) ? false : true;
            try
            {
                if (!bln64bit)
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, true);
                        lobjKey.DeleteValue(lstrName);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                // A 32 bit program runs in the WOW6432Node when
                // executing on 64 bit hardware
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, true);
                        lobjKey.DeleteValue(lstrName);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

            }
            finally
            {
                if (lobjKey != null)
                {
                    lobjKey.Flush();
                    lobjKey.Close();
                }
            }
        }

        /// <summary>
        /// Reads a value as a string and has a side effect on failure: if the key or value is
        /// missing, it writes an empty string there through SetRegistryValue and returns null for
        /// this call. Example: the first read of a missing ProgramLocation returns null and creates
        /// the value as empty, and a second read returns an empty string.
        /// </summary>
        public static String GetRegistryValue(String lstrLocation, String lstrName)
        {
            RegistryKey lobjKey = null;
            String lstrTemp = null;            
            Boolean bln64bit = (IntPtr.Size == 4) ? false : true;
            try
            {

                if (!bln64bit)
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, false);
                        // Non-string values are returned through ToString, so a DWORD holding 5
                        // comes back as the string 5.
                        lstrTemp = lobjKey.GetValue(lstrName).ToString();
                    }
                    catch
                    {
                        // lstrTemp stays null on this path; exceptions from SetRegistryValue are
                        // not caught and leave this method, while the finally still closes any key
                        // that was already opened.
                        SetRegistryValue(lstrLocation, lstrName, "");
                    }
                }
                else
                // A 32 bit program runs in the WOW6432Node when
                // executing on 64 bit hardware
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, false);
                        lstrTemp = lobjKey.GetValue(lstrName).ToString();
                    }catch
                    {
                        SetRegistryValue(lstrLocation, lstrName, "");
                    }
                }
                return lstrTemp;
            }            
            finally
            {
                if (lobjKey != null)
                {
                    lobjKey.Flush();
                    lobjKey.Close();
                }
            }
        }

        /// <summary>
        /// Writes lstrValue as a string value. The key is opened for writing and, when that open
        /// returns null, created with any missing parent keys by CreateSubKey; failures go back to
        /// the caller.
        /// </summary>
        public static void SetRegistryValue(String lstrLocation, String lstrName, String lstrValue)
        {
            RegistryKey lobjKey = null;
            Exception lobErr;
            Boolean bln64bit = (IntPtr.Size == 4) ? false : true;
            try
            {
                if (!bln64bit)
                {                    
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, true);
                        if (lobjKey == null)
                        {
                            // CreateSubKey returns the new key already open for writing, so the
                            // SetValue below works whichever way the key was obtained.
                            lobjKey = Registry.LocalMachine.CreateSubKey("software\\\\" + lstrLocation);                                    
                        }
                        // Passing a string stores a registry string value and replaces any
                        // existing value of the same name, whatever its previous type.
                        lobjKey.SetValue(lstrName, lstrValue);
                    }
                    catch (Exception lobErr1)
                    {
                        lobErr = lobErr1;
                        // Rethrowing hands the exception to the caller, and the outer finally
                        // still flushes and closes the key.
                        throw lobErr;
                    }
                }
                else
                // A 32 bit program runs in the WOW6432Node when
                // executing on 64 bit hardware
                {
                    try
                    {
                        lobjKey = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, true);
                        if (lobjKey == null)
                        {
                            lobjKey = Registry.LocalMachine.CreateSubKey("software\\\\WOW6432Node\\\\" + lstrLocation);                                    
                        }
                        lobjKey.SetValue(lstrName, lstrValue);
                    }
                    catch (Exception lobErr2)
                    {
                        lobErr = lobErr2;
                        throw lobErr;
                    }
                }

            }
            finally
            {
                if (lobjKey != null)
                {
                    lobjKey.Flush();
                    lobjKey.Close();
                }
            }
        }
        #endregion
        /// <summary>
        /// Runs regsvr32 from the system directory with /s, so no dialog reports the outcome;
        /// Process.Start does not wait, so registration may still be running when this returns, and
        /// the exit code is never read.
        /// </summary>
        public static void Register(String lstrFileNmPath)
        {
            // The path is wrapped in quotes so that one containing spaces stays a single argument,
            // e.g. C:\Program Files\app\x.dll is passed as /s "C:\Program Files\app\x.dll".
            Process.Start(Environment.SystemDirectory + @"\regsvr32.exe", "/s \"" + lstrFileNmPath + "\"");
            return;
        }

        /// <summary>
        /// Works like Register with /u added, which makes regsvr32 unregister the file; the call is
        /// equally silent and is not awaited.
        /// </summary>
        public static void UnRegister(String lstrFileNmPath)
        {
            Process.Start(Environment.SystemDirectory + @"\regsvr32.exe", "/s /u \"" + lstrFileNmPath + "\"");
            return;
        }
        #region "Send To"
        /// <summary>
        /// Adds an Explorer context-menu verb for every file type (HKCR\*). Its command runs the
        /// program with the clicked file as the argument, read from the ProgramLocation setting.
        /// </summary>
        public static void CreateSendTo()
        {
            // HKEY_CLASSES_ROOT\* applies to every file type; it is opened writable so the verb
            // key can be added beneath it.
            RegistryKey lrKey = Registry.ClassesRoot.OpenSubKey("*", true);
            // CreateSubKey builds Shell, the verb key and Command in one call and opens them if
            // they already exist, so a second call rewrites the command instead of failing.
            RegistryKey lrSndToKey = lrKey.CreateSubKey("Shell\\Send To nordeTra\\Command");
            // If ProgramLocation is missing, GetRegistryValue returns null and creates the value
            // as empty, so the command becomes an empty quoted program followed by the file
            // argument.
            String lstrLocation = GetRegistryValue(@"nordetra\nordetra", "ProgramLocation");

            // The null name sets the key's default value, which Explorer runs as the command; with
            // ProgramLocation C:\App\n.exe the stored text is "C:\App\n.exe" "%1", and %1 is
            // replaced by the clicked file's path.
            lrSndToKey.SetValue(null, "\"" + lstrLocation + "\" \"%1\"");

            lrSndToKey.Close();
            lrKey.Close();
        }

        /// <summary>
        /// Removes the verb key together with its Command child; DeleteSubKeyTree throws if the
        /// verb is not present and nothing here catches it, so this belongs after a successful
        /// CreateSendTo.
        /// </summary>
        public static void DeleteSendTo()
        {
            RegistryKey lrKey = Registry.ClassesRoot.OpenSubKey("*", true);
            lrKey.DeleteSubKeyTree("Shell\\Send To nordeTra");
            lrKey.Close();
        }
        #endregion

        #region Shortcuts
        /// <summary>
        /// Creates .lnk shortcuts to lstrFileNmPath for a known item name, compared
        /// case-insensitively. nordetra gets one link on the all-users desktop and one in the
        /// all-users Programs\organiseit folder. heretothere and oitstartup go to the all-users
        /// Startup folder. administration, importwizard, configurator and scanner go to
        /// Programs\organiseit. Any other name creates nothing, and a null name throws at ToLower.
        /// </summary>
        public static void CreateShortCut(String lstrItm, String lstrFileNmPath)
        {
            if (lstrItm.ToLower() == "nordetra")
            {
                // The WSH shell object builds shortcut objects in memory; nothing reaches the disk
                // until Save is called.
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_DESKTOPDIRECTORY, false); // get the path for shortcuts

                // Appending the StringBuilder uses its text, and the file name keeps the caller's
                // casing, e.g. NordeTra produces NordeTra.lnk on the common desktop.
                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(sbFolderPath + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();

                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts
                // CreateDirectory returns the folder whether or not it already existed, so
                // repeated installs and the other branches can share organiseit without error.
                DirectoryInfo lofoPath = Directory.CreateDirectory(sbFolderPathPrg + @"\organiseit");

                // The same shell object is reused for the second link, which gets the same target
                // and description as the desktop one.
                lisShortCut = (IWshShortcut)lshSc.CreateShortcut(lofoPath.FullName + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();

            }

            if (lstrItm.ToLower() == "heretothere")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                // Links in the all-users Startup folder are launched when any user logs on, so
                // this target runs at every logon.
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_STARTUP, false); // get the path for shortcuts

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(sbFolderPath + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }

            // This branch and the importwizard, configurator and scanner branches differ only in
            // the .lnk name; each one ensures organiseit exists before saving.
            if (lstrItm.ToLower() == "administration")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts
                DirectoryInfo lofoPath = Directory.CreateDirectory(sbFolderPathPrg + @"\organiseit");

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(lofoPath.FullName + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }

            if (lstrItm.ToLower() == "importwizard")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts
                DirectoryInfo lofoPath = Directory.CreateDirectory(sbFolderPathPrg + @"\organiseit");

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(lofoPath.FullName + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }

            if (lstrItm.ToLower() == "oitstartup")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                // oitstartup is handled like heretothere: one link in the common Startup folder
                // and none in organiseit.
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_STARTUP, false); // get the path for shortcuts

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(sbFolderPath + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }

            if (lstrItm.ToLower() == "configurator")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts
                DirectoryInfo lofoPath = Directory.CreateDirectory(sbFolderPathPrg + @"\organiseit");

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(lofoPath.FullName + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }
            // Each test compares against a different literal, so at most one branch runs per call.
            if (lstrItm.ToLower() == "scanner")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts
                DirectoryInfo lofoPath = Directory.CreateDirectory(sbFolderPathPrg + @"\organiseit");

                IWshShortcut lisShortCut = (IWshShortcut)lshSc.CreateShortcut(lofoPath.FullName + @"\" + lstrItm + ".lnk");
                lisShortCut.TargetPath = lstrFileNmPath;
                lisShortCut.Description = lstrItm;
                lisShortCut.Save();
            }
        }

        /// <summary>
        /// Deletes the .lnk files that CreateShortCut makes for the same name, checking first so a
        /// missing file is not an error. The nordetra folder itself is left in place. Each name
        /// matches one branch at most, so the early returns do not skip other work.
        /// </summary>
        public static void DeleteShortCut(String lstrItm)
        {
            // Mirrors the nordetra branch of CreateShortCut: the desktop link and the
            // Programs\organiseit link are each removed if present.
            if (lstrItm.ToLower() == "nordetra")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_DESKTOPDIRECTORY, false); // get the path for shortcuts

                // File.Delete does not throw for a missing file but does throw when a folder in
                // the path is missing, so the Exists check keeps both cases from being errors.
                if (File.Exists(sbFolderPath + @"\" + lstrItm + ".lnk")) { File.Delete(sbFolderPath + @"\" + lstrItm + ".lnk"); }

                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts

                // The organiseit folder name is written out here as well as in CreateShortCut, so
                // renaming it in only one place would make this look in the wrong folder.
                if (File.Exists(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk")) { File.Delete(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk"); }

            }

            // Only the Startup folder is checked, which matches where CreateShortCut puts this
            // name.
            if (lstrItm.ToLower() == "heretothere")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_STARTUP, false); // get the path for shortcuts

                // Removing the Startup link stops the target from starting at logon; the
                // executable itself is left alone.
                if (File.Exists(sbFolderPath + @"\" + lstrItm + ".lnk")) { File.Delete(sbFolderPath + @"\" + lstrItm + ".lnk"); }
            }

            if (lstrItm.ToLower() == "administration")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts

                if (File.Exists(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk")) { File.Delete(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk"); }
            }
            if (lstrItm.ToLower() == "importwizard")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts

                if (File.Exists(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk")) { File.Delete(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk"); }
                return;
            }
            if (lstrItm.ToLower() == "oitstartup")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPath = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPath, myRegistry.CSIDL_COMMON_STARTUP, false); // get the path for shortcuts

                if (File.Exists(sbFolderPath + @"\" + lstrItm + ".lnk")) { File.Delete(sbFolderPath + @"\" + lstrItm + ".lnk"); }
            }

            if (lstrItm.ToLower() == "configurator")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts

                if (File.Exists(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk")) { File.Delete(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk"); }
                return;
            }
            // A name with no branch, or a link that is already gone, returns without error.
            if (lstrItm.ToLower() == "scanner")
            {
                IWshShell lshSc = new WshShellClass();
                StringBuilder sbFolderPathPrg = new StringBuilder(2000);
                SHGetSpecialFolderPath((IntPtr)0, sbFolderPathPrg, myRegistry.CSIDL_COMMON_PROGRAMS, false); // get the path for shortcuts

                if (File.Exists(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk")) { File.Delete(sbFolderPathPrg + @"\organiseit\" + lstrItm + ".lnk"); }
                return;
            }
        }
        #endregion
    }
}
