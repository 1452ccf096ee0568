/*
 * Installs and removes the registry entries, COM registrations, context-menu command and shortcuts
 * for the nordetra components under HKEY_LOCAL_MACHINE, HKEY_CLASSES_ROOT and the all-users shell
 * folders. The value helpers pick a registry path from the process bitness: a 64-bit process goes
 * to software\WOW6432Node directly, and a 32-bit process opens software and relies on Windows
 * redirection, so both reach the 32-bit software view on 64-bit Windows. GetRegistryValue falls
 * back on SetRegistryValue, which seeds a missing value with an empty string so that a later
 * non-overwriting set can still fill it. Shortcut creation and deletion both resolve folders
 * through SHGetSpecialFolderPath with the CSIDL constants declared here. Registration runs
 * regsvr32 or regasm as a child process and waits for it to exit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Text;
namespace selriLor
{
    class myRegistry
    {
        /// <summary>
        /// Shell folder identifiers passed as nFolder to SHGetSpecialFolderPath. This class itself
        /// passes CSIDL_COMMON_DESKTOPDIRECTORY, CSIDL_COMMON_PROGRAMS and CSIDL_COMMON_STARTUP.
        /// </summary>
        public const int CSIDL_DESKTOP = 0x0000;
        public const int CSIDL_INTERNET = 0x0001;
        public const int CSIDL_PROGRAMS = 0x0002;
        public const int CSIDL_CONTROLS = 0x0003;
        public const int CSIDL_PRINTERS = 0x0004;
        public const int CSIDL_PERSONAL = 0x0005;
        public const int CSIDL_FAVORITES = 0x0006;
        public const int CSIDL_STARTUP = 0x0007;
        public const int CSIDL_RECENT = 0x0008;
        public const int CSIDL_SENDTO = 0x0009;
        public const int CSIDL_BITBUCKET = 0x000a;
        public const int CSIDL_STARTMENU = 0x000b;
        /// <summary>
        /// Same value as CSIDL_PERSONAL, so the two names address one folder.
        /// </summary>
        public const int CSIDL_MYDOCUMENTS = 0x0005; // Personal was tooltip text;fixed:5/29/98
        public const int CSIDL_MYMUSIC = 0x000d;
        public const int CSIDL_MYVIDEO = 0x000e;
        public const int CSIDL_DESKTOPDIRECTORY = 0x0010;
        public const int CSIDL_DRIVES = 0x0011;
        public const int CSIDL_NETWORK = 0x0012;
        public const int CSIDL_NETHOOD = 0x0013;
        public const int CSIDL_FONTS = 0x0014;
        public const int CSIDL_TEMPLATES = 0x0015;
        public const int CSIDL_COMMON_STARTMENU = 0x0016;
        public const int CSIDL_COMMON_PROGRAMS = 0X0017;
        public const int CSIDL_COMMON_STARTUP = 0x0018;
        public const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;
        public const int CSIDL_APPDATA = 0x001a;
        public const int CSIDL_PRINTHOOD = 0x001b;
        public const int CSIDL_LOCAL_APPDATA = 0x001c;
        public const int CSIDL_ALTSTARTUP = 0x001d; // non localized startup
        public const int CSIDL_COMMON_ALTSTARTUP = 0x001e; // non localized common startup
        public const int CSIDL_COMMON_FAVORITES = 0x001f;
        public const int CSIDL_INTERNET_CACHE = 0x0020;
        public const int CSIDL_COOKIES = 0x0021;
        public const int CSIDL_HISTORY = 0x0022;
        public const int CSIDL_COMMON_APPDATA = 0x0023;
        public const int CSIDL_WINDOWS = 0x0024;
        public const int CSIDL_SYSTEM = 0x0025;
        public const int CSIDL_PROGRAM_FILES = 0x0026;
        public const int CSIDL_MYPICTURES = 0x0027;
        public const int CSIDL_PROFILE = 0x0028;
        public const int CSIDL_SYSTEMX86 = 0x0029;
        public const int CSIDL_PROGRAM_FILESX86 = 0x002a;
        public const int CSIDL_PROGRAM_FILES_COMMON = 0x002b;
        public const int CSIDL_PROGRAM_FILES_COMMONX86 = 0x002c;
        public const int CSIDL_COMMON_TEMPLATES = 0x002d;
        public const int CSIDL_COMMON_DOCUMENTS = 0x002e;
        public const int CSIDL_COMMON_ADMINTOOLS = 0x002f;
        public const int CSIDL_ADMINTOOLS = 0x0030;
        public const int CSIDL_CONNECTIONS = 0x0031; // network and dial-up connections
        public const int CSIDL_COMMON_MUSIC = 0x0035; // "My Music" folder - Obsolete
        public const int CSIDL_COMMON_PICTURES = 0x0036; // "My Pictures" folder - Obsolete
        public const int CSIDL_COMMON_VIDEO = 0x0037; // "My Videos" folder - Obsolete
        public const int CSIDL_RESOURCES = 0x0038; // Resource Direcotry
        public const int CSIDL_RESOURCES_LOCALIZED = 0x0039; // Localized Resource Direcotry
        public const int CSIDL_COMMON_OEM_LINKS = 0x003a; // Links to All Users OEM specific apps - Obsolete
        public const int CSIDL_CDBURN_AREA = 0x003b; // USERPROFILE\Local Settings\Application Data\Microsoft\CD Burning
        public const int CSIDL_COMPUTERSNEARME = 0x003d; // Computers Near Me (computered from Workgroup membership

        // combine with CSIDL_ value to insure non-existant folders are created or that
        // existing folder's path is returned
        public const int CSIDL_FLAG_CREATE = 0x8000;
        /// <summary>
        /// Every flag sits at 0x0800 or above, higher than any folder id here (the highest is
        /// 0x003d), so a flag can be ORed onto an id without changing it.
        /// </summary>
        public const int CSIDL_FLAG_DONT_VERIFY = 0x4000;
        public const int CSIDL_FLAG_DONT_UNEXPAND = 0x2000;
        public const int CSIDL_FLAG_NO_ALIAS = 0x1000;
        public const int CSIDL_FLAG_PER_USER_INIT = 0x0800;

        /// <summary>
        /// Writes the folder path for nFolder into lpszPath. Callers in this class pass a
        /// 2000-character StringBuilder and fCreate false, so a folder that does not exist is not
        /// created by this call.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            [Out]System.Text.StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFilename);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("user32.dll")]
        private static extern IntPtr CallWindowProc(UIntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegDisableReflectionKey(IntPtr hBase);
		
		
        /// <summary>
        /// Returns true only when the key opens and the named value is present. A value holding an
        /// empty string still counts as present, because only a null value makes ToString throw.
        /// </summary>
        public static bool ExistsRegistryValue(string lstrLocation,string lstrName)
        {
            RegistryKey key = null;

            try
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. It decides between
                // the plain software path and the explicit WOW6432Node path.
                if (IntPtr.Size==4)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\" + lstrLocation,false);
                        // The result is discarded and the call exists only to throw. A missing key
                        // gives a null key, and a missing value gives null from GetValue; in both
                        // cases the catch returns false.
                        key.GetValue(lstrName).ToString();

                        return true;
                    }
                    catch
                    { return false; }
                }
                else
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\WOW6432Node\\" + lstrLocation, false);
                        key.GetValue(lstrName).ToString();

                        return true;
                    }
                    catch
                    { return false; }
                }
            }
            finally
            {
                // Runs after either return, so the key is closed whether the lookup succeeded or
                // threw.
                if (key != null)
                {
                    key.Flush();
                    key.Close();
                }
            }
        }


        /// <summary>
        /// Removes the whole "nordetra" subtree from the view that matches the process bitness.
        /// lstrLocation is not consulted. Returns false when the delete throws, for example when
        /// the subtree is absent or access is denied.
        /// </summary>
        public static bool DeleteRegistry(string lstrLocation)
        {
            RegistryKey key = null;

            try
            {
                if (IntPtr.Size == 4)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software", true);
                        // Removes nordetra together with every subkey and value beneath it. It
                        // throws, and the method returns false, if the subtree is absent.
                        key.DeleteSubKeyTree("nordetra");

                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // The 64-bit branch opens the WOW6432Node view so that it removes the same
                        // 32-bit subtree the 32-bit branch reaches through redirection.
                        key = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node", true);
                        key.DeleteSubKeyTree("nordetra");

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
                if (key != null)
                {
                    key.Flush();
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Deletes one named value under software plus lstrLocation in the bitness-matched view. It
        /// returns false when the key cannot be opened for writing or the value does not exist,
        /// since DeleteValue throws for a missing name.
        /// </summary>
        public static bool DeleteRegistryValue(string lstrLocation, string lstrName)
        {
            RegistryKey key = null;

            try
            {
                if (IntPtr.Size == 4)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, true);
                        key.DeleteValue(lstrName);

                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, true);
                        key.DeleteValue(lstrName);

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
                if (key != null)
                {
                    key.Flush();
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Reads a value as a string. On any failure it creates the key and an empty value through
        /// SetRegistryValue and returns null, so the first read of an absent setting yields null
        /// and later reads yield an empty string.
        /// </summary>
        public static string GetRegistryValue(string lstrLocation, string lstrName)
        {
            RegistryKey key = null;
            string lstrValue=null;

            try
            {
                if (IntPtr.Size == 4)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, false);
                        lstrValue = key.GetValue(lstrName).ToString();
                    }
                    catch
                    {
                        // overwrite is false, so a value that exists but could not be read is left
                        // as it is. Only an absent or empty value is written as an empty string.
                        SetRegistryValue(lstrLocation, lstrName, "", false);
                    }
                }
                else
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, false);
                        lstrValue = key.GetValue(lstrName).ToString();
                    }
                    catch
                    {
                        SetRegistryValue(lstrLocation, lstrName, "", false);
                    }
                }

                // lstrValue stays null when the read threw, so callers must handle null as well as
                // an empty string.
                return lstrValue;
            }
            finally
            {
                if (key != null)
                {
                    key.Flush();
                    key.Close();
                }
            }
        }
        /// <summary>
        /// Writes a string value and creates the key path if needed. overwrite only guards values
        /// that already hold non-empty text. For example, existing "C:\app" with overwrite false
        /// stays "C:\app", while existing "" or an absent value is replaced either way.
        /// </summary>
        public static void SetRegistryValue(string lstrLocation, string lstrName, string lstrValue, bool overwrite)
        {
            RegistryKey key = null;

            try
            {
                if (IntPtr.Size == 4)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\" + lstrLocation, true);
                        // OpenSubKey returns null for a missing key rather than throwing, so a
                        // missing key takes the create branch and the new value is written
                        // unconditionally.
                        if (key == null)
                        {
                            key = Registry.LocalMachine.CreateSubKey("software\\\\" + lstrLocation);
                            key.SetValue(lstrName, lstrValue);
                        }
                        else
                        {
                            object O = key.GetValue(lstrName);

                            // An empty existing value is treated as unset, which is what lets
                            // values seeded by GetRegistryValue be filled later without overwrite.
                            if (O == null || O.ToString()=="")
                                key.SetValue(lstrName, lstrValue);
                            else if (overwrite)
                                key.SetValue(lstrName, lstrValue);
                        }

                        // This flush runs in the 32-bit branch only. Both branches are flushed
                        // again in the finally block.
                        key.Flush();
                    }
                    catch (Exception grEx)
                    {
                        // Exceptions are passed to the caller rather than swallowed, unlike the
                        // other helpers here, which return false or null.
                        throw grEx;
                    }
                }
                else
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey("software\\\\WOW6432Node\\\\" + lstrLocation, true);
                        if (key == null)
                        {
                            key = Registry.LocalMachine.CreateSubKey("software\\\\WOW6432Node\\\\" + lstrLocation);
                            key.SetValue(lstrName, lstrValue);
                        }
                        else
                        {
                            object O = key.GetValue(lstrName);

                            if (O == null || O.ToString()=="")
                                key.SetValue(lstrName, lstrValue);
                            else if (overwrite)
                                key.SetValue(lstrName, lstrValue);
                        }
                    }
                    catch (Exception grEx)
                    {
                        throw grEx;
                    }
                }
            }
            finally
            {
                // Closes whichever key was opened or created, including when the write threw.
                if (key != null)
                {
                    key.Flush();
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Runs the system regsvr32 with /s, which suppresses its dialog boxes, on the quoted path,
        /// and blocks until it exits. The exit code is not read.
        /// </summary>
        public static void Register(string lstrFileNmPath)
        {
            Process process = Process.Start(Environment.SystemDirectory + "\\regsvr32.exe", "/s \"" + lstrFileNmPath + "\"");
            process.WaitForExit();
        }

        /// <summary>
        /// Registers a .NET assembly for COM through the regasm in the Framework v2.0.50727 folder
        /// under the Windows directory, and exports a type library named after the file. The call
        /// blocks until regasm exits.
        /// </summary>
        public static void RegisterAsm(string lstrFileNmPath)
        {
            FileInfo fInfo = new FileInfo(lstrFileNmPath);
            string lstrFileNm;

            lstrFileNm = fInfo.Name;

            // The type library name is the text before the first dot of the file name. For
            // example, C:\lib\Foo.Bar.dll gives Name Foo.Bar.dll, lstr[0] is Foo, and the argument
            // becomes /tlb:Foo.tlb.
            string[] lstr = lstrFileNm.Split('.');

            // The Hashtable from GetEnvironmentVariables is looked up by exact key, so both
            // spellings are tried. If neither exists, objWinDir stays null and ToString throws
            // NullReferenceException.
            object objWinDir = Environment.GetEnvironmentVariables()["windir"];
            if (objWinDir == null)
                objWinDir = Environment.GetEnvironmentVariables()["WINDIR"];

            Process process = Process.Start(objWinDir.ToString() + "\\Microsoft.NET\\Framework\\v2.0.50727\\regasm.exe", "/silent \"" + lstrFileNmPath + "\" /tlb:" + lstr[0] + ".tlb");
            process.WaitForExit();
        }
        /// <summary>
        /// Same as Register with /u added, so regsvr32 unregisters the file silently. The call
        /// waits for the process to exit.
        /// </summary>
        public static void UnRegister(string lstrFileNmPath)
        {
            Process process = Process.Start(Environment.SystemDirectory + "\\regsvr32.exe", "/s /u \"" + lstrFileNmPath + "\"");
            process.WaitForExit();
        }

        /// <summary>
        /// Runs regasm with /unregister against the same fixed framework folder. No type library
        /// argument is given, so the .tlb written by RegisterAsm is not named in this call.
        /// </summary>
        public static void UnRegisterAsm(string lstrFileNmPath)
        {
            object objWinDir = Environment.GetEnvironmentVariables()["windir"];
            if (objWinDir == null)
                objWinDir = Environment.GetEnvironmentVariables()["WINDIR"];

            Process process = Process.Start(objWinDir.ToString() + "\\Microsoft.NET\\Framework\\v2.0.50727\\regasm.exe", "/unregister /silent \"" + lstrFileNmPath + "\"");
            process.WaitForExit();
        }

        /// <summary>
        /// Adds a Send To nordetra command to the Explorer context menu of every file type by
        /// writing under HKEY_CLASSES_ROOT\*. CreateSubKey creates the missing intermediate keys,
        /// and returns the existing key if the entry is already there.
        /// </summary>
        public static void CreateSendTo(string lstrProgramLocation)
        {
            RegistryKey regKeySendTo = Registry.ClassesRoot.OpenSubKey("*", true);
            RegistryKey regKeyCommand = regKeySendTo.CreateSubKey(@"Shell\Send To nordetra\Command");
            
            // A null name sets the key's default value, which Explorer runs as the command line.
            // It replaces %1 with the selected file's path, so the program receives that path as
            // its argument.
            regKeyCommand.SetValue(null, "\"" + lstrProgramLocation + "\" \"%1\"");

            regKeyCommand.Close();
            regKeySendTo.Close();
        }

        /// <summary>
        /// Removes the whole Send To nordetra key, including its Command subkey. DeleteSubKeyTree
        /// throws ArgumentException if the entry is absent, and nothing here catches it.
        /// </summary>
        public static void DeleteSendTo()
        {
            RegistryKey regKeySendTo = Registry.ClassesRoot.OpenSubKey("*", true);
            regKeySendTo.DeleteSubKeyTree(@"Shell\Send To nordetra");

            regKeySendTo.Close();
        }


        /// <summary>
        /// Creates .lnk files in the all-users shell folders, chosen by the item name without
        /// regard to case. Items that go under Programs are placed in a "nordetra" subfolder. The
        /// .lnk is named after the item itself. An unrecognised item name creates nothing.
        /// </summary>
        public static void CreateShortCut(string lstrItm, string lstrFileNmPath)
        {
            IWshRuntimeLibrary.WshShell wsh;
            IWshRuntimeLibrary.IWshShortcut sc;

            StringBuilder lstrFoldPath;

            // The nordetra item gets two shortcuts: one on the all-users desktop and one in the
            // Programs\nordetra folder.
            if (lstrItm.ToLower() == "nordetra")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);

                // The return value is not checked. If the call fails, the buffer may stay empty
                // and the shortcut path would start with a backslash.
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_DESKTOPDIRECTORY, false);
                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(lstrFoldPath + @"\" + lstrItm + ".lnk");
                
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;

                // The .lnk file is written to disk only by Save. CreateShortcut on its own returns
                // an unsaved shortcut object, or one loaded from an existing file of that name.
                sc.Save();


                // The buffer is emptied so that it can be filled again with the Programs folder
                // path.
                lstrFoldPath.Remove(0, lstrFoldPath.Length);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                // CreateDirectory returns the existing folder without error when nordetra is
                // already there, so repeated installs do not fail at this step.
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();                               
            }

            // The item ifs are separate rather than chained, but the names differ, so at most one
            // branch runs for a given lstrItm.
            if (lstrItm.ToLower() == "oitnew")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();
            }


            // Startup items go straight into the all-users Startup folder, not a subfolder, so
            // Windows starts the target at each user's logon.
            if (lstrItm.ToLower() == "heretothere")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_STARTUP, false);

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(lstrFoldPath + @"\" + lstrItm + ".lnk");
                
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;

                sc.Save();                
            }

            if (lstrItm.ToLower() == "administration")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();             
            }

            if (lstrItm.ToLower() == "importwizard")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();
            }

            if (lstrItm.ToLower() == "oitstartup")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_STARTUP, false);

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(lstrFoldPath + @"\" + lstrItm + ".lnk");

                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;

                sc.Save();                
            }
           
            if (lstrItm.ToLower() == "configurator")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();
            }
          
            if (lstrItm.ToLower() == "scanner")
            {
                wsh = new IWshRuntimeLibrary.WshShellClass();
                lstrFoldPath = new StringBuilder(2000);
                
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);
                DirectoryInfo DInfo = Directory.CreateDirectory(lstrFoldPath + "\\nordetra");

                sc = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(DInfo.FullName + @"\" + lstrItm + ".lnk");
                sc.TargetPath = lstrFileNmPath;
                sc.Description = lstrItm;
                sc.Save();
            }
        }

        /// <summary>
        /// Removes the shortcuts that CreateShortCut makes, matching the item name without regard
        /// to case. Every file delete first checks File.Exists, so an absent link is skipped
        /// without error.
        /// </summary>
        public static void DeleteShortCut(string lstrItm)
        {
            StringBuilder lstrFoldPath;           

            // all deletes the entire Programs\nordetra folder and everything in it, including
            // oitnew, which has no branch of its own here. Desktop and Startup links are not
            // touched by this branch.
            if (lstrItm.ToLower() == "all")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (Directory.Exists(lstrFoldPath + "\\nordetra"))
                    Directory.Delete(lstrFoldPath + "\\nordetra", true);
            }

            // Mirrors the two links that CreateShortCut makes for nordetra: the desktop one first,
            // then the one in Programs\nordetra. The Programs\nordetra folder itself is left in
            // place.
            if (lstrItm.ToLower() == "nordetra")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_DESKTOPDIRECTORY, false);

                if (File.Exists(lstrFoldPath + @"\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + @"\" + lstrItm + ".lnk");

                // The buffer is cleared before the second folder lookup, as in CreateShortCut.
                lstrFoldPath.Remove(0, lstrFoldPath.Length);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (File.Exists(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk");
            }

            // Startup links are looked up directly in the all-users Startup folder, matching where
            // CreateShortCut placed them.
            if (lstrItm.ToLower() == "heretothere")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_STARTUP, false);

                if (File.Exists(lstrFoldPath + @"\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + @"\" + lstrItm + ".lnk");
            }

            if (lstrItm.ToLower() == "administration")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (File.Exists(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk");
            }

            if (lstrItm.ToLower() == "importwizard")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (File.Exists(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk");
            }

            if (lstrItm.ToLower() == "oitstartup")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_STARTUP, false);

                if (File.Exists(lstrFoldPath + @"\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + @"\" + lstrItm + ".lnk");
            }

            if (lstrItm.ToLower() == "configurator")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (File.Exists(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk");
            }

            if (lstrItm.ToLower() == "scanner")
            {
                lstrFoldPath = new StringBuilder(2000);
                SHGetSpecialFolderPath(IntPtr.Zero, lstrFoldPath, myRegistry.CSIDL_COMMON_PROGRAMS, false);

                if (File.Exists(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk"))
                    File.Delete(lstrFoldPath + "\\nordetra\\" + lstrItm + ".lnk");
            }
        }
    }
}
